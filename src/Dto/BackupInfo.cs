/*
 * Extends the minimal backup summary with start and stop values and a list of per-step results.
 */
using Mimic.Abstractions.Models.Enums;

namespace Mimic.Abstractions.Models.Dto;

public class BackupInfo : BackupInfoMin
{
    public long StartTicks { get; set; }
    public long StopTicks { get; set; }

    public IEnumerable<BackupStepResult> FileInfoResults { get; set; } = Array.Empty<BackupStepResult>();
}
