/*
 * Plain data holder pairing a worker's Name and Identifiant with its error state and running
 * state.
 */
using Mimic.Abstractions.Models.Enums;

namespace Mimic.Abstractions.Models.Dto;

public class BackupWorkerInfoMin
{
    public string? Name { get; set; }
    public string? Identifiant { get; set; }

    public EErrorState ErrorState { get; set; }

    public ERunningStateBackup RunningState { get; set; }
}
