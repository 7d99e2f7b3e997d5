/*
 * Describes one file's outcome within a run: its name, free-text Infos, size, backup type, tick
 * span and error state.
 */
using Mimic.Abstractions.Models.Enums;

namespace Mimic.Abstractions.Models.Dto;

public class FileInfoResult
{
    public string? FileName { get; set; }

    public string? Infos { get; set; }

    public long FileSize { get; set; }

    public EBackupType BackupType { get; set; }

    public long StartTicks { get; set; }

    public long StopTicks { get; set; }

    public EErrorState ErrorState { get; set; }
}
