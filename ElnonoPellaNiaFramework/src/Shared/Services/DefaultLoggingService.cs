/*
 * Fans each log call out to a list of channels, filtering twice: first against the service-wide
 * ApplicationLogLevel, then against each channel's own Level. The constructor fills the list
 * through SetupChannels, which by default adds a debug channel and a file channel named "Default"
 * set to Verbose. Every Log method follows the same pattern and differs only in the level it tests
 * and the channel method it calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Elnono.PellaNia.Framework.Core.Diagnostics;

namespace Elnono.PellaNia.Framework.Shared.Services
{
    public class DefaultLoggingService : ILoggingService
    {
        private readonly IList<ILoggingChannel> _channels;

        public LoggingLevel ApplicationLogLevel { get; set; }

        public DefaultLoggingService(LoggingLevel level = LoggingLevel.Information)
        {
            ApplicationLogLevel = level;

            // Must be assigned before SetupChannels runs, because SetupChannels adds to this list.
            _channels = new List<ILoggingChannel>();

            SetupChannels();
        }

        /// <summary>
        /// Called from the base constructor, so an override runs before the derived class's
        /// constructor body; an override that does not call this version replaces both default
        /// channels.
        /// </summary>
        public virtual void SetupChannels()
        {
            _channels.Add(new DebugLoggingChannel());
            _channels.Add(new FileLoggingChannel("Default") { Enabled = true, Level = LoggingLevel.Verbose });
        }

        public void LogVerbose(string eventString, params object[] args)
        {
            // A message goes out only when its level is not below ApplicationLogLevel in the
            // enum's ordering, and then only to channels whose Level is at or below the message
            // level. This double test repeats in every Log method below.
            if (ApplicationLogLevel > LoggingLevel.Verbose) return;

            foreach (var channel in _channels.Where(c => c.Level <= LoggingLevel.Verbose))
                channel.LogVerbose(eventString, args);
        }

        public void LogInformation(string eventString, params object[] args)
        {
            if (ApplicationLogLevel > LoggingLevel.Information) return;

            foreach (var channel in _channels.Where(c => c.Level <= LoggingLevel.Information))
                channel.LogInformation(eventString, args);
        }

        public void LogWarning(Exception exception, string eventString, params object[] args)
        {
            if (ApplicationLogLevel > LoggingLevel.Warning) return;

            foreach (var channel in _channels.Where(c => c.Level <= LoggingLevel.Warning))
                channel.LogWarning(exception, eventString, args);
        }

        public void LogWarning(string eventString, params object[] args)
        {
            if (ApplicationLogLevel > LoggingLevel.Warning) return;

            foreach (var channel in _channels.Where(c => c.Level <= LoggingLevel.Warning))
                channel.LogWarning(eventString, args);
        }

        public void LogError(Exception exception, string eventString, params object[] args)
        {
            if (ApplicationLogLevel > LoggingLevel.Error) return;

            foreach (var channel in _channels.Where(c => c.Level <= LoggingLevel.Error))
                channel.LogError(exception, eventString, args);
        }

        public void LogError(string eventString, params object[] args)
        {
            if (ApplicationLogLevel > LoggingLevel.Error) return;

            foreach (var channel in _channels.Where(c => c.Level <= LoggingLevel.Error))
                channel.LogError(eventString, args);
        }

        public void LogCritical(Exception exception, string eventString, params object[] args)
        {
            if (ApplicationLogLevel > LoggingLevel.Critical) return;

            foreach (var channel in _channels.Where(c => c.Level <= LoggingLevel.Critical))
                channel.LogCritical(exception, eventString, args);
        }

        public void LogCritical(string eventString, params object[] args)
        {
            if (ApplicationLogLevel > LoggingLevel.Critical) return;

            foreach (var channel in _channels.Where(c => c.Level <= LoggingLevel.Critical))
                channel.LogCritical(eventString, args);
        }
    }
}
