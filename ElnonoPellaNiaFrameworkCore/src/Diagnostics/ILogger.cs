/*
 * Declares a logging contract with one method per severity, each taking an event string plus
 * params arguments, with an extra Exception overload for the higher severities.
 */
using System;

namespace Elnono.PellaNia.Framework.Core.Diagnostics
{
    public interface ILogger
    {
        void LogVerbose(string eventString, params object[] args);
        void LogInformation(string eventString, params object[] args);
        /// <summary>
        /// Only Warning, Error and Critical accept an Exception; Verbose and Information do not.
        /// </summary>
        void LogWarning(Exception exception, string eventString, params object[] args);
        void LogWarning(string eventString, params object[] args);
        void LogError(Exception exception, string eventString, params object[] args);
        void LogError(string eventString, params object[] args);
        void LogCritical(Exception exception, string eventString, params object[] args);
        void LogCritical(string eventString, params object[] args);
    }
}
