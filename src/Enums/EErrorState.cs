/*
 * Severity levels ordered Ok to Critical, with implicit values 0 to 3.
 */
namespace Mimic.Abstractions.Models.Enums;

public enum EErrorState
{
    Ok,
    Warning,
    Error,
    Critical
}
