/*
 * Worker running states; the default value 0 is Stopped.
 */
namespace Mimic.Abstractions.Models.Enums;

public enum ERunningStateBackupWorker
{
    Stopped = 0,
    Running = 1,
    Waitting = 2
}
