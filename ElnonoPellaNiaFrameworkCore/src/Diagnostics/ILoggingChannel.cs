/*
 * Extends the logger with a read-only name, enabled flag and level.
 */
namespace Elnono.PellaNia.Framework.Core.Diagnostics
{
    public interface ILoggingChannel
        : ILogger
    {
        string Name { get; }
        bool Enabled { get; }
        LoggingLevel Level { get; }
    }
}
