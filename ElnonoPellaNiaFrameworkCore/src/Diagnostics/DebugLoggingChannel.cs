/*
 * Writes log events to the MvvmCross trace at verbose detail under one fixed tag. Every method
 * formats a line as level word, current task id and event text, then hands it to IMvxTrace with
 * the caller's args. The exception overloads add the exception text and, for AppException, its
 * failure detail through GetFailure. Warning maps to the Warning trace level; Error and Critical
 * both map to Error.
 */
using System;
using System.Threading.Tasks;
using Cirrious.CrossCore;
using Cirrious.CrossCore.Platform;
using Elnono.PellaNia.Framework.Core.ErrorHandling;

namespace Elnono.PellaNia.Framework.Core.Diagnostics
{
    public class DebugLoggingChannel : ILoggingChannel, ILogger
    {
        /// <summary>
        /// Tag passed with every trace call so these lines can be picked out of the trace output.
        /// </summary>
        private const string MvxTracePrefix = "hudaf";

        private readonly IMvxTrace _mvxTrace;

        public string Name { get; private set; }
        public bool Enabled { get; private set; }
        public LoggingLevel Level { get; private set; }

        public DebugLoggingChannel()
        {
            // Use this logging channel to catch up debug logging information
            Name = "Debug Channel";
            Enabled = true;
            Level = LoggingLevel.Verbose;
            // Resolved once here, so IMvxTrace must already be registered with Mvx before this
            // channel is constructed.
            _mvxTrace = Mvx.Resolve<IMvxTrace>();
        }

        #region ILogger

        public void LogVerbose(string eventString, params object[] args)
        {
            // Task.CurrentId is null outside a task, so "?? 0" prints Task[0] in that case.
            _mvxTrace.Trace(MvxTraceLevel.Diagnostic, MvxTracePrefix, string.Format(" VERBOSE: Task[{0}]: {1}", Task.CurrentId ?? 0, eventString), args);
        }

        public void LogInformation(string eventString, params object[] args)
        {
            // Here CurrentId has no "?? 0" fallback, so outside a task the brackets come out empty
            // as "Task[]".
            _mvxTrace.Trace(MvxTraceLevel.Diagnostic, MvxTracePrefix, string.Format(" INFO: Task[{0}]: {1}", Task.CurrentId, eventString), args);
        }

        public void LogWarning(Exception exception, string eventString, params object[] args)
        {
            // "as" yields null for any exception that is not an AppException, and GetFailure then
            // returns an empty string, so the line ends with a trailing space.
            var failure = GetFailure(exception as AppException);
            _mvxTrace.Trace(MvxTraceLevel.Warning, MvxTracePrefix, string.Format(" WARNING: Task[{0}]: {1} => Error: {2} {3}", Task.CurrentId ?? 0, eventString, exception, failure), args);
        }

        public void LogWarning(string eventString, params object[] args)
        {
            _mvxTrace.Trace(MvxTraceLevel.Warning, MvxTracePrefix, string.Format(" WARNING: Task[{0}]: {1}", Task.CurrentId ?? 0, eventString), args);
        }

        public void LogError(Exception exception, string eventString, params object[] args)
        {
            var failure = GetFailure(exception as AppException);
            _mvxTrace.Trace(MvxTraceLevel.Error, MvxTracePrefix, string.Format(" ERROR: Task[{0}]: {1} => Error: {2} {3}", Task.CurrentId ?? 0, eventString, exception, failure), args);
        }

        public void LogError(string eventString, params object[] args)
        {
            _mvxTrace.Trace(MvxTraceLevel.Error, MvxTracePrefix, string.Format(" ERROR: Task[{0}]: {1}", Task.CurrentId ?? 0, eventString), args);
        }

        public void LogCritical(Exception exception, string eventString, params object[] args)
        {
            var failure = GetFailure(exception as AppException);
            // Critical uses MvxTraceLevel.Error, the same as LogError; only the " CRITICAL:" word
            // tells them apart.
            _mvxTrace.Trace(MvxTraceLevel.Error, MvxTracePrefix, string.Format(" CRITICAL: Task[{0}]: {1} => Error: {2} {3}", Task.CurrentId ?? 0, eventString, exception, failure), args);
        }

        public void LogCritical(string eventString, params object[] args)
        {
            _mvxTrace.Trace(MvxTraceLevel.Error, MvxTracePrefix, string.Format(" CRITICAL: Task[{0}]: {1}", Task.CurrentId ?? 0, eventString), args);
        }

        #endregion


        #region Private Helpers

        /// <summary>
        /// Returns empty for null or for an empty failure text; otherwise "Failure: " plus the
        /// text, for example "Failure: 401".
        /// </summary>
        private static string GetFailure(AppException appException)
        {
            if (appException == null)
                return string.Empty;

            var failure = appException.GetFailure();
            return string.IsNullOrEmpty(failure) ? string.Empty : string.Format("Failure: {0}", failure);
        }

        #endregion
    }
}
