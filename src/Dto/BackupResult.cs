/*
 * Describes one backup run: its identifier, timing and overall error state, plus a result per step
 * recording file name, details, size, backup type, timing and the step's own error state.
 */
using Mimic.Abstractions.Models.Enums;

namespace Mimic.Abstractions.Models.Dto;

public class BackupResult
{
    public string Identifiant  { get; set; }
    public long StartTicks  { get; set; }
    public long StopTicks  { get; set; }
    public EErrorState ErrorState { get; set; }

    /// <summary>
    /// Starts as an empty list, so steps can be added without a null check.
    /// </summary>
    public List<BackupStepResult> BackupStepResults { get; set; } = new List<BackupStepResult>();
}

public class BackupStepResult
{
    public string FileName { get; set; }
    public string Infos { get; set; }
    public long FileSize { get; set; }
    public EBackupType BackupType { get; set; }
    public long StartTicks  { get; set; }
    public long StopTicks  { get; set; }
    public EErrorState ErrorState { get; set; }
    
}
