/*
 * Writes messages to the Windows event log under one source, and can also show them in a topmost
 * message box. The single instance must get Initialize first; until then every write shows an
 * error box and drops the entry. The typed Write and WriteWithBox helpers all lead into InnerWrite
 * or InnerWriteWithBox. The Put overloads do the same work on a BackgroundWorker, so the caller
 * does not wait.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using ZenroTo.Core.UI;

namespace ZenroTo.Core.Event {
	public class Logging {
		/// <summary>
		/// The custom log that a newly created source is registered under.
		/// </summary>
		private const string EventLogName = "NORNELINEvents";
		private string _caption;
		private string _source;
		/// <summary>
		/// Set by Initialize and never cleared.
		/// </summary>
		private bool isInitialized;

		private static readonly Lazy<Logging> lazy =
			new Lazy<Logging>(() => new Logging());

		public static Logging Instance {
			get { return lazy.Value; }
		}

		private Logging() {}

		public void Initialize(string source, string errorBoxCaption) {
			_caption = errorBoxCaption;
			_source = source;

			// A source that is already registered keeps the log it has; only a new source is tied
			// to EventLogName.
			if (!EventLog.SourceExists(source)) {
				EventLog.CreateEventSource(source, EventLogName);
			}

			isInitialized = true;
		}

		public void Write(EventLogEntryType type, string text, params string[] details) {
			InnerWrite(type, text, details);
		}

		public void WriteWithBox(EventLogEntryType type, string text, params string[] details) {
			InnerWriteWithBox(type, text, details);
		}

		public void WriteError(string text, params string[] details) {
			Write(EventLogEntryType.Error, text, details);
		}

		public void WriteWarning(string text, params string[] details) {
			Write(EventLogEntryType.Warning, text, details);
		}

		public void WriteInformation(string text, params string[] details) {
			Write(EventLogEntryType.Information, text, details);
		}

		public void WriteErrorWithBox(string text, params string[] details) {
			WriteWithBox(EventLogEntryType.Error, text, details);
		}

		public void WriteWarningWithBox(string text, params string[] details) {
			WriteWithBox(EventLogEntryType.Warning, text, details);
		}

		public void WriteInformationWithBox(string text, params string[] details) {
			WriteWithBox(EventLogEntryType.Information, text, details);
		}

		public void Put(Exception ex, params string[] details) {
			var worker = new BackgroundWorker();
			worker.DoWork += (sender, args) => {
								// The log gets the full exception text with its stack trace, while
								// the box shows only ex.Message under the caption from Initialize.
								InnerWrite(EventLogEntryType.Error, ex.ToString(), details);
								TopMostMessageBox.Show(ex.Message, _caption, MessageBoxIcon.Error, details);
							};
			worker.RunWorkerAsync();
		}

		public void Put(string exMessage, string details, EventLogEntryType logType = EventLogEntryType.Error) {
			var worker = new BackgroundWorker();
			// Unlike the exception overload, this one writes the log entry only and shows no box.
			worker.DoWork += (sender, args) => { InnerWrite(logType, exMessage, details); };
			worker.RunWorkerAsync();
		}

		private void InnerWrite(EventLogEntryType type, string text, params string[] details) {
			if (!isInitialized) {
				ShowNotInitializeError();
				return;
			}

			// Puts each detail on its own line below the text: text "Failed" with details "a" and
			// "b" gives "Failed\na\nb".
			string fulltext = details.Aggregate(text,
				(str, next) => string.Format("{0}\n{1}", str, next));

			// Keeps entries from several BackgroundWorker threads from being written at the same
			// time.
			lock (this) {
				EventLog.WriteEntry(_source, fulltext, type);
			}
		}

		private void InnerWriteWithBox(EventLogEntryType type, string text, params string[] details) {
			if (!isInitialized) {
				ShowNotInitializeError();
				return;
			}

			MessageBoxIcon icon;
			// Maps the entry type to a box icon; the two audit types take the information and
			// error icons.
			switch (type) {
				case EventLogEntryType.Information:
				case EventLogEntryType.SuccessAudit:
					icon = MessageBoxIcon.Information;
					break;
				case EventLogEntryType.Warning:
					icon = MessageBoxIcon.Warning;
					break;
				case EventLogEntryType.Error:
				case EventLogEntryType.FailureAudit:
					icon = MessageBoxIcon.Error;
					break;
				default:
					icon = MessageBoxIcon.None;
					break;
			}

			TopMostMessageBox.Show(text, _caption, icon, details);

			string fulltext = details.Aggregate(text,
				(str, next) => string.Format("{0}\n{1}", str, next));

			lock (this) {
				EventLog.WriteEntry(_source, fulltext, type);
			}
		}

		private void ShowNotInitializeError() {
			TopMostMessageBox.ShowError("Initialize Logging Singleton before use Event logging",
				"Logging Error");
		}
	}
}
