/*
 * Names and identifies a backup worker, with free-form string tags that start empty.
 */
namespace Mimic.Abstractions.Models.Dto;

public class BackupWorkerInfo
{
    public string Name  { get; set; }
    public string Identifiant  { get; set; }
    public Dictionary<string, string> Tags { get; set; } = new Dictionary<string, string>();
    
}
