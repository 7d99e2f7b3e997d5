/*
 * Lists backup running states; Stopped is zero, so a RunningState property that is never set reads
 * as Stopped.
 */
namespace Mimic.Abstractions.Models.Enums;

public enum ERunningStateBackup
{
    Stopped,
    Running,
    Waitting,
}
