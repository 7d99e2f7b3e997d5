/*
 * Keeps, for each worker identifier, the latest info, the latest running state and every backup
 * result that workers post, and builds the monitors' views from that store. The reporting methods
 * go through Report, which creates a worker's entry the first time it is seen and updates it under
 * a lock on the dictionary. The query methods go through Read, which takes the same lock.
 * ToInfoMin and ToInfo fill in Ok, zero ticks, an empty step list or a null name for anything a
 * worker has not reported yet.
 */
using Mimic.Abstractions.IServices;
using Mimic.Abstractions.Models.Dto;
using Mimic.Abstractions.Models.Enums;

namespace Mimic.Services;

/// <summary>
/// Keeps what the workers report in memory for the life of the process, under one lock, and
/// answers the monitors from it.
/// </summary>
public class BackupWorkerService : IBackupWorkerService
{
    /// <summary>
    /// Keys use the default ordinal, case-sensitive string comparison, so "w1" and "W1" are
    /// separate workers; the dictionary also serves as the lock object.
    /// </summary>
    private readonly Dictionary<string, Worker> _workers = new();

    public Task UpdateInfoBackupWorker(BackupWorkerInfo infoBackup) =>
        Report(infoBackup.Identifiant, worker => worker.Info = infoBackup);

    public Task RunningStatut(RunningStateBackupWorker ruuningStateBackup) =>
        Report(ruuningStateBackup.Identifiant, worker => worker.RunningState = ruuningStateBackup.RunningState);

    public Task SendBackupResult(BackupResult backupWorkerResult) =>
        Report(backupWorkerResult.Identifiant, worker => worker.Results.Add(backupWorkerResult));

    public Task<IEnumerable<BackupInfoMin>> GetLastInfoBackup() =>
        Read<IEnumerable<BackupInfoMin>>(() => _workers.Select(pair => ToInfoMin(pair.Key, pair.Value)).ToArray());

    public Task<BackupInfoMin> GetLastInfoBackup(string identifiantBackup) =>
        Read(() => _workers.TryGetValue(identifiantBackup, out var worker) ? ToInfoMin(identifiantBackup, worker) : null!);

    public Task<BackupInfo> GetDetailLastInfoBackup(string identifiantBackup) =>
        Read(() => _workers.TryGetValue(identifiantBackup, out var worker)
            ? ToInfo(identifiantBackup, worker, worker.Results.LastOrDefault())
            : null!);

    public Task<IEnumerable<BackupInfo>> GetHistoriques(string identifiantBackup) =>
        Read<IEnumerable<BackupInfo>>(() => _workers.TryGetValue(identifiantBackup, out var worker)
            ? worker.Results.Select(run => ToInfo(identifiantBackup, worker, run)).ToArray()
            : Array.Empty<BackupInfo>());

    public Task<IEnumerable<BackupWorkerInfo>> GetDisplayInfo() =>
        Read<IEnumerable<BackupWorkerInfo>>(() => _workers.Values.Select(worker => worker.Info).OfType<BackupWorkerInfo>().ToArray());

    public Task<BackupWorkerInfo> GetDisplayInfo(string identifiantBackup) =>
        Read(() => _workers.GetValueOrDefault(identifiantBackup)?.Info!);

    /// <summary>
    /// A worker is known once it has reported through any of the three reporting methods.
    /// </summary>
    private Task Report(string identifiant, Action<Worker> update)
    {
        lock (_workers)
        {
            if (!_workers.TryGetValue(identifiant, out var worker))
                _workers[identifiant] = worker = new Worker();
            update(worker);
        }
        return Task.CompletedTask;
    }

    private Task<T> Read<T>(Func<T> read)
    {
        // The whole read, array building included, runs inside the lock, so a query never sees a
        // report half applied; the returned Task is already completed.
        lock (_workers)
            return Task.FromResult(read());
    }

    private static BackupInfoMin ToInfoMin(string identifiant, Worker worker) => new()
    {
        Name = worker.Info?.Name!,
        Identifiant = identifiant,
        ErrorState = worker.Results.LastOrDefault()?.ErrorState ?? EErrorState.Ok,
        RunningState = worker.RunningState
    };

    private static BackupInfo ToInfo(string identifiant, Worker worker, BackupResult? run) => new()
    {
        Name = worker.Info?.Name!,
        Identifiant = identifiant,
        ErrorState = run?.ErrorState ?? EErrorState.Ok,
        RunningState = worker.RunningState,
        StartTicks = run?.StartTicks ?? 0,
        StopTicks = run?.StopTicks ?? 0,
        FileInfoResults = run?.BackupStepResults ?? []
    };

    /// <summary>
    /// What one worker has reported: its last info and running state, and its runs in the order received.
    /// </summary>
    private sealed class Worker
    {
        public BackupWorkerInfo? Info { get; set; }
        public ERunningStateBackupWorker RunningState { get; set; }
        public List<BackupResult> Results { get; } = new();
    }
}
