/*
 * Satisfies both logging interfaces while discarding every event, so it can stand in wherever a
 * logger is required but no output is wanted.
 */
using System;

namespace Elnono.PellaNia.Framework.Core.Diagnostics
{
    public class NoLoggingChannel : ILoggingChannel, ILogger
    {
        #region ILoggingChannel

        /// <summary>
        /// These are never assigned, so Name stays null, Enabled false and Level the zero value of
        /// LoggingLevel.
        /// </summary>
        public string Name { get; private set; }
        public bool Enabled { get; private set; }
        public LoggingLevel Level { get; private set; }

        #endregion


        #region ILogger

        public void LogVerbose(string eventString, params object[] args)
        {
        }

        public void LogInformation(string eventString, params object[] args)
        {
        }

        public void LogWarning(Exception exception, string eventString, params object[] args)
        {
        }

        public void LogWarning(string eventString, params object[] args)
        {
        }

        public void LogError(Exception exception, string eventString, params object[] args)
        {
        }

        public void LogError(string eventString, params object[] args)
        {
        }

        public void LogCritical(Exception exception, string eventString, params object[] args)
        {
        }

        public void LogCritical(string eventString, params object[] args)
        {
        }

        #endregion
    }
}
