/*
 * Pairs a backup identifier with its current running state.
 */
using Mimic.Abstractions.Models.Enums;

namespace Mimic.Abstractions.Models.Dto;

public class RunningStateBackupWorker
{
    public string Identifiant { get; set; }
    public ERunningStateBackupWorker RunningState { get; set; }
}
