/*
 * Kinds of backup a step performs; the default value 0 is Undefined.
 */
namespace Mimic.Abstractions.Models.Enums;

public enum EBackupType
{
    Undefined = 0,
    Data = 1,
    Postgres = 2,
    MySQL = 3,
    ShCommand = 4
}
