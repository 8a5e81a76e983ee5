/*
 * Five severities with implicit values 0 to 4, Verbose lowest and Critical highest.
 */
namespace Elnono.PellaNia.Framework.Core.Diagnostics
{
    public enum LoggingLevel
    {
        Verbose,
        Information,
        Warning,
        Error,
        Critical
    }
}
