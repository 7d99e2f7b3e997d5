/*
 * Async contract for backup workers: three methods take worker info, running state and run results
 * in, while the rest read back summaries, details, history and display info, with overloads
 * covering either all backups or a single identifier.
 */
using Mimic.Abstractions.Models.Dto;

namespace Mimic.Abstractions.IServices;

public interface IBackupWorkerService
{
    Task UpdateInfoBackupWorker(BackupWorkerInfo infoBackup);
    Task RunningStatut(RunningStateBackupWorker ruuningStateBackup);
    Task SendBackupResult(BackupResult backupWorkerResult);
    Task<IEnumerable<BackupInfoMin>> GetLastInfoBackup();
    Task<BackupInfoMin> GetLastInfoBackup(string identifiantBackup);
    Task<BackupInfo> GetDetailLastInfoBackup(string identifiantBackup);
    Task<IEnumerable<BackupInfo>> GetHistoriques(string identifiantBackup);
    Task<IEnumerable<BackupWorkerInfo>> GetDisplayInfo();
    Task<BackupWorkerInfo> GetDisplayInfo(string identifiantBackup);
}
