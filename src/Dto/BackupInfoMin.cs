/*
 * Minimal backup summary holding name, identifier, error state and running state, which BackupInfo
 * inherits.
 */
using Mimic.Abstractions.Models.Enums;

namespace Mimic.Abstractions.Models.Dto;

public class BackupInfoMin
{
    public string Name { get; set; }
    public string Identifiant { get; set; }
    public EErrorState ErrorState { get; set; }
    public ERunningStateBackupWorker RunningState { get; set; }
}
