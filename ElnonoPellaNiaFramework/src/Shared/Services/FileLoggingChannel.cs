/*
 * Writes log entries to a dated file in the MyDocuments folder through a producer–consumer queue.
 * Log calls only enqueue a closure under a lock and pulse the monitor. One background loop,
 * started from the constructor, deletes matching files older than LogMaxDayAge days, fixes the
 * filename, writes a start banner and then drains the queue forever. Formatting failures become
 * error entries, and write failures go to WriteToDebug.
 */
using Elnono.PellaNia.Framework.Core.Diagnostics;
using Elnono.PellaNia.Framework.Shared.Storage;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;

namespace Elnono.PellaNia.Framework.Shared.Services
{
	public class FileLoggingChannel : ILoggingChannel
	{
		public string Name { get; private set; }

		public bool Enabled { get; set; }

		public LoggingLevel Level { get; set; }

		public string Filename { get; private set; }

		const string LogName = "Default";
		/// <summary>
		/// Compared with TotalDays since midnight of the file's date: yesterday's file, 1 to 2 days
		/// old, is kept, while a file dated two days back is removed once today's time is past
		/// midnight.
		/// </summary>
		const int LogMaxDayAge = 2;
		readonly string _logDirectoryPath = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
		/// <summary>
		/// Holds deferred text builders, so formatting happens on the writer loop; it is also the
		/// lock and Monitor object shared by QueueLog and WriteLogThreadAsync.
		/// </summary>
		private readonly Queue<Func<string>> _queue = new Queue<Func<string>>();

		public FileLoggingChannel(string name)
		{
			Name = name;
			Enabled = true;
			Level = LoggingLevel.Verbose;
			Task.Run(() => WriteLogThreadAsync());
		}

		public virtual void LogVerbose(string eventString, params object[] args)
		{
			QueueLog(LoggingLevel.Verbose, null, eventString, args);
		}

		public virtual void LogInformation(string eventString, params object[] args)
		{
			QueueLog(LoggingLevel.Information, null, eventString, args);
		}

		public virtual void LogWarning(string eventString, params object[] args)
		{
			LogWarning(null, eventString, args);
		}

		public virtual void LogWarning(Exception exception, string eventString, params object[] args)
		{
			QueueLog(LoggingLevel.Warning, exception, eventString, args);
		}

		public virtual void LogError(string eventString, params object[] args)
		{
			LogError(null, eventString, args);
		}

		public virtual void LogError(Exception exception, string eventString, params object[] args)
		{
			QueueLog(LoggingLevel.Error, exception, eventString, args);
		}

		public virtual void LogCritical(string eventString, params object[] args)
		{
			LogCritical(null, eventString, args);
		}

		public virtual void LogCritical(Exception exception, string eventString, params object[] args)
		{
			QueueLog(LoggingLevel.Critical, exception, eventString, args);
		}

		protected virtual void QueueLog(LoggingLevel level, Exception exception, string eventString, params object[] args)
		{
			if (!Enabled || Level > level)
			{
				return;
			}

            // Captured on the calling thread because the closure runs later on the writer task;
            // outside any task CurrentId is null and 0 is logged.
            var id = Task.CurrentId ?? 0;

            lock (_queue)
			{
				_queue.Enqueue(() => CreateLogText(level, id, exception, eventString, args));
                // Wakes the writer if it is blocked in Monitor.Wait on an empty queue.
                Monitor.Pulse(_queue);                
			}
		}

		protected virtual string CreateFilename()
		{
			// Gives yyyy_MM_dd_Default.log from the local date; GetLogFileRegex must keep matching
			// this shape for the cleanup to find the files.
			return string.Format("{0:yyyy_MM_dd}_{1}.log", DateTime.Now, LogName);
		}

		/// <summary>
		/// Runs on the writer loop, so DateTime.Now here is the time of writing, not of the call. A
		/// line reads "&lt;time&gt; | Warning | Task[3]: message", with exception text appended
		/// when present. Placeholders that don't fit args throw FormatException, which WriteToLog
		/// turns into an error entry.
		/// </summary>
		protected virtual string CreateLogText(LoggingLevel level, int taskId, Exception exception, string eventString, params object[] args)
		{
			var text = new StringBuilder();

			text.Append(DateTime.Now.ToString("G"));
			text.Append(" | ");
			text.Append(level);
			text.Append(" | ");
			text.Append("Task[").Append(taskId).Append("]");
			text.Append(": ");
			text.AppendFormat(eventString, args);
	        if (exception != null)
	        {
		        text.AppendLine("Exception: ");
				text.Append(exception);
				text.Append(exception.StackTrace);
	        }
	        text.AppendLine();

			return text.ToString();
		}

		static Regex GetLogFileRegex()
		{
			const string dateFormatRegex = "([0-9]{4})_((0[1-9])|(1[0-2]))_((0[1-9])|([1-2][0-9])|(3[01]))_";
			return new Regex($"{dateFormatRegex}{LogName}.log");
		}

		async Task RemoveOldLogfiles()
		{
			try
			{
				var storageFiles = Directory.GetFiles(_logDirectoryPath);

				var logFileRegex = GetLogFileRegex();

				foreach (var storageFile in storageFiles.Where(storageFile => logFileRegex.IsMatch(storageFile)))
				{
					await DeleteIfTooOld(storageFile);
				}
			}
			catch (Exception ex)
			{
				// A single failure, such as a date that int.Parse or DateTime rejects, ends the
				// cleanup for all remaining files.
				WriteToDebug(
					$"FileLoggingChannel: An exception of type {ex} occured while deleting old logfiles");
			}
		}

		async Task DeleteIfTooOld(string storageFile)
		{
			// The text after the last '/' is the file name; its first three '_'-separated parts
			// are read as year, month and day.
			var splittedFilename = storageFile.Split('/');
			if (splittedFilename.Length < 1)
				return;
			var splittedDate = splittedFilename[splittedFilename.Length - 1].Split('_');
			if (splittedDate.Length < 3)
				return;

			var date = new DateTime(int.Parse(splittedDate[0]), int.Parse(splittedDate[1]), int.Parse(splittedDate[2]));
			if ((DateTime.Now - date).TotalDays > LogMaxDayAge)
			{
				File.Delete(storageFile);
				WriteToDebug(
					$"FileLoggingChannel: Removed old log {storageFile}.");
			}
        }

        protected virtual async Task WriteLogThreadAsync()
		{
			WriteToDebug("FileLoggingChannel: Initialize logthread.");
			await RemoveOldLogfiles();

			// Computed once, so entries keep going to the file named for the start date even after
			// midnight.
			Filename = CreateFilename();
			var path = Path.Combine(_logDirectoryPath, Filename);

			var file = new StorageFile(path);

			WriteToDebug(string.Format("FileLoggingChannel: Initialize logfile \"{0}\"", file.Path));
			await WriteStartLog(file);

			while (true)
			{
				Func<string> func = null;
				lock (_queue)
				{
                    if (_queue.Count < 1)
                    {
                        // Wait releases the lock while blocked and takes it back when QueueLog
                        // pulses.
                        Monitor.Wait(_queue);
                    }

                    func = _queue.Dequeue();
				}

				// no item found
				if (func == null)
				{
					continue;
				}

                // Written outside the lock, so callers can keep enqueuing during the append.
                await WriteToLog(file, func);
			}
		}

		protected virtual async Task WriteStartLog(IStorageFile file)
		{
			await WriteToLog(file, () =>
			{
				var text = new StringBuilder();

				text.AppendLine();
				text.AppendLine("-----------------------------------------------------------------------------");
				text.Append("Application start @ ");
				text.AppendLine(DateTime.Now.ToString("G"));
				text.AppendLine("-----------------------------------------------------------------------------");

				return text.ToString();
			});
		}

		/// <summary>
		/// Appends the log to the logfile.
		/// This method writes only one log per call!
		/// </summary>
		/// <param name="file">The logfile to which the log will be appended.</param>
		/// <param name="func"> A function to create the Logtext.</param>
		protected virtual async Task WriteToLog(IStorageFile file, Func<string> func)
		{
			string entry;

			try
			{
				entry = func();
			}
			catch (Exception ex)
			{
				var error = new StringBuilder();
				error.Append(DateTime.Now.ToString("G"));
				error.Append("|");
				error.Append("There was an error while trying to create the log message");
                error.AppendLine(ex.ToString());
				error.AppendLine(ex.Message);
				error.Append(ex.StackTrace);

				entry = error.ToString();
			}

			try
			{
				File.AppendAllText(file.Path, entry);
			}
			catch (Exception ex)
			{
				// WriteToDebug has an empty body here, so these messages are dropped unless a
				// subclass overrides it.
				WriteToDebug("There was an error while trying to write the logfile");
                WriteToDebug(ex.ToString());
                WriteToDebug(ex.Message);
				WriteToDebug(ex.StackTrace);
			}
		}

		protected virtual void WriteToDebug(string text)
		{
		}
	}
}
