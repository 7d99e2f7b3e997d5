/*
 * Drives the back end over HTTP through an in-memory test host, posting as a worker would and
 * checking what the query routes return. xUnit builds a new instance of the class for each test,
 * so each test gets its own factory, host and singleton store, and no reports carry over from one
 * test to the next.
 */
using System.Net.Http.Json;
using Microsoft.AspNetCore.Mvc.Testing;
using Mimic.Abstractions.Models.Dto;
using Mimic.Abstractions.Models.Enums;
using Xunit;

namespace Mimic.BackEnd.Tests;

/// <summary>
/// Each test starts the back end afresh and goes through its routes, as workers and monitors do.
/// </summary>
public class BackupWorkerServiceTests : IDisposable
{
    private readonly WebApplicationFactory<Program> _factory = new();
    private readonly HttpClient _client;

    public BackupWorkerServiceTests() => _client = _factory.CreateClient();

    public void Dispose() => _factory.Dispose();

    /// <summary>
    /// EnsureSuccessStatusCode throws on a non-success status, so a rejected report fails the test
    /// at once instead of surfacing later as a wrong query result.
    /// </summary>
    private async Task Post(string route, object body) =>
        (await _client.PostAsJsonAsync(route, body)).EnsureSuccessStatusCode();

    private Task<T?> Get<T>(string route) => _client.GetFromJsonAsync<T>(route);

    [Fact]
    public async Task UpdateInfoBackupWorker_KeepsTheLastInfoOfEachWorker()
    {
        await Post("/UpdateInfoBackupWorker", new BackupWorkerInfo { Name = "first", Identifiant = "w1" });
        await Post("/UpdateInfoBackupWorker", new BackupWorkerInfo { Name = "second", Identifiant = "w2" });
        await Post("/UpdateInfoBackupWorker", new BackupWorkerInfo
        {
            Name = "first renamed", Identifiant = "w1", Tags = { ["site"] = "paris" }
        });

        // w1 was posted twice but counts once, and its second info replaced the first as a whole,
        // name and tags together.
        Assert.Equal(2, (await Get<BackupWorkerInfo[]>("/GetDisplayInfo"))!.Length);
        var info = await Get<BackupWorkerInfo>("/GetDisplayInfo/w1");
        Assert.Equal("first renamed", info!.Name);
        Assert.Equal("paris", info.Tags["site"]);
    }

    [Fact]
    public async Task RunningStatut_KeepsTheLastState()
    {
        await Post("/RunningStatut", new RunningStateBackupWorker { Identifiant = "w1", RunningState = ERunningStateBackupWorker.Waitting });
        await Post("/RunningStatut", new RunningStateBackupWorker { Identifiant = "w1", RunningState = ERunningStateBackupWorker.Running });

        // Only the last posted state is kept.
        Assert.Equal(ERunningStateBackupWorker.Running, (await Get<BackupInfoMin>("/GetLastInfoBackup/w1"))!.RunningState);
    }

    [Fact]
    public async Task SendBackupResult_KeepsEveryRunInOrder()
    {
        await Post("/SendBackupResult", new BackupResult
        {
            Identifiant = "w1", StartTicks = 1, StopTicks = 2, ErrorState = EErrorState.Error,
            BackupStepResults = { new BackupStepResult { FileName = "db.sql", ErrorState = EErrorState.Error } }
        });
        await Post("/SendBackupResult", new BackupResult { Identifiant = "w1", StartTicks = 3, StopTicks = 4 });
        await Post("/SendBackupResult", new BackupResult { Identifiant = "w2", ErrorState = EErrorState.Warning });

        // The detail view uses only the last run, which carries no step results even though the
        // first run had one.
        var detail = await Get<BackupInfo>("/GetDetailLastInfoBackup/w1");
        Assert.Equal((3, 4), (detail!.StartTicks, detail.StopTicks));
        Assert.Empty(detail.FileInfoResults);

        var historiques = (await Get<BackupInfo[]>("/GetHistoriques/w1"))!;
        // History keeps the runs in the order they were posted, each with its own error state and
        // steps.
        Assert.Equal(new long[] { 1, 3 }, historiques.Select(run => run.StartTicks));
        Assert.Equal(EErrorState.Error, historiques[0].ErrorState);
        Assert.Equal("db.sql", Assert.Single(historiques[0].FileInfoResults).FileName);

        var last = (await Get<BackupInfoMin[]>("/GetLastInfoBackup"))!;
        // The list is sorted because dictionary order is not relied on. w1's last run sets no
        // ErrorState and is expected to read as Ok, while w2 is known only through its result.
        Assert.Equal(new[] { EErrorState.Ok, EErrorState.Warning }, last.OrderBy(w => w.Identifiant).Select(w => w.ErrorState));
    }

    [Fact]
    public async Task Queries_AnswerForUnknownAndPartlyKnownWorkers()
    {
        // Unknown workers give null on the single-worker routes but an empty array for the
        // history.
        Assert.Null(await Get<BackupInfoMin>("/GetLastInfoBackup/nobody"));
        Assert.Null(await Get<BackupInfo>("/GetDetailLastInfoBackup/nobody"));
        Assert.Null(await Get<BackupWorkerInfo>("/GetDisplayInfo/nobody"));
        Assert.Empty((await Get<BackupInfo[]>("/GetHistoriques/nobody"))!);

        await Post("/RunningStatut", new RunningStateBackupWorker { Identifiant = "w3", RunningState = ERunningStateBackupWorker.Running });
        // w3 exists only through its running state: having no info gives a null name, and having
        // no run gives Ok and an empty step list.
        var detail = await Get<BackupInfo>("/GetDetailLastInfoBackup/w3");
        Assert.Null(detail!.Name);
        Assert.Equal(EErrorState.Ok, detail.ErrorState);
        Assert.Empty(detail.FileInfoResults);
        // The display list leaves w3 out because it has posted no info.
        Assert.Empty((await Get<BackupWorkerInfo[]>("/GetDisplayInfo"))!);
    }
}
