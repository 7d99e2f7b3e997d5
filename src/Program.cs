/*
 * Hosts the backup store as a web API: workers post their info, running state and results as JSON
 * bodies, and monitors read views back through GET routes. Each handler passes its request
 * straight to the one shared store.
 */
using Mimic.Abstractions.IServices;
using Mimic.Abstractions.Models.Dto;
using Mimic.Services;

var builder = WebApplication.CreateBuilder(args);
// The store is registered as a singleton so that every request shares one store; with a
// per-request lifetime, each call would start from an empty dictionary and reports would be lost.
builder.Services.AddSingleton<IBackupWorkerService, BackupWorkerService>();
var app = builder.Build();

// Workers report through the first three routes; monitors query through the rest.
app.MapPost("/UpdateInfoBackupWorker", (BackupWorkerInfo infoBackup, IBackupWorkerService service) => service.UpdateInfoBackupWorker(infoBackup));
app.MapPost("/RunningStatut", (RunningStateBackupWorker ruuningStateBackup, IBackupWorkerService service) => service.RunningStatut(ruuningStateBackup));
app.MapPost("/SendBackupResult", (BackupResult backupWorkerResult, IBackupWorkerService service) => service.SendBackupResult(backupWorkerResult));
app.MapGet("/GetLastInfoBackup", (IBackupWorkerService service) => service.GetLastInfoBackup());
// The identifier comes from the last path segment, and for an unknown worker the tests read the
// answer back as null.
app.MapGet("/GetLastInfoBackup/{identifiantBackup}", (string identifiantBackup, IBackupWorkerService service) => service.GetLastInfoBackup(identifiantBackup));
app.MapGet("/GetDetailLastInfoBackup/{identifiantBackup}", (string identifiantBackup, IBackupWorkerService service) => service.GetDetailLastInfoBackup(identifiantBackup));
app.MapGet("/GetHistoriques/{identifiantBackup}", (string identifiantBackup, IBackupWorkerService service) => service.GetHistoriques(identifiantBackup));
app.MapGet("/GetDisplayInfo", (IBackupWorkerService service) => service.GetDisplayInfo());
app.MapGet("/GetDisplayInfo/{identifiantBackup}", (string identifiantBackup, IBackupWorkerService service) => service.GetDisplayInfo(identifiantBackup));

app.Run();
