/*
 * Names a worker and attaches free-form string tags, which start out empty.
 */
namespace Mimic.Abstractions.Models.Dto;

public class InfoBackupWorker
{
    public string? Name { get; set; }
    public string? Identifiant { get; set; }

    public Dictionary<string, string> Tags { get; set; } = [];
}
