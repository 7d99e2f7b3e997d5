/*
 * Carries one run's outcome: its Identifiant, start and stop ticks, an overall error state, and
 * per-file results.
 */
using Mimic.Abstractions.Models.Enums;

namespace Mimic.Abstractions.Models.Dto;

public class BackupWorkerResult
{
    public string? Identifiant { get; set; }

    public long StartTicks { get; set; }

    public long StopTicks { get; set; }

    public EErrorState ErrorState { get; set; }

    /// <summary>
    /// Starts as an empty collection, so readers can enumerate it without a null check unless null
    /// is assigned.
    /// </summary>
    public IEnumerable<FileInfoResult> FileInfoResults { get; set; } = [];
}
