/*
 * Extends the logger with a settable ApplicationLogLevel and a parameterless SetupChannels call.
 */
namespace Elnono.PellaNia.Framework.Core.Diagnostics
{
    public interface ILoggingService
        : ILogger
    {
        LoggingLevel ApplicationLogLevel { get; set; }
        void SetupChannels();
    }
}
