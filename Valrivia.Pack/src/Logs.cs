using System;
using System.Diagnostics;

namespace Valrivia.Pack {
	/// <summary>
	/// Log message to System log. for Service log
	/// </summary>
	public static class Logs {
		/// <summary>
		/// Adding log for Exception
		/// </summary>
		/// <param name="e">Exception</param>
		/// <param name="source">for log title</param>
		public static void Write(Exception e, string source) {
			try {
				string message = source + ":\r\n" + e.Message + "\r\n" + e.StackTrace + "\r\n";
				// Only the inner exception's stack trace is added, not its message.
				if (e.InnerException != null)
					message += e.InnerException.StackTrace;
				// Any failure, such as lacking rights to create the source, is swallowed, so
				// logging never throws.
				if (!EventLog.SourceExists("VALRIVIA.PACK"))
					EventLog.CreateEventSource("VALRIVIA.PACK", "Application");
				EventLog.WriteEntry("VALRIVIA.PACK", message, EventLogEntryType.Error);
			}
			catch {
			}
		}

		public static void Write(Exception e) {
			Write(e, "");
		}
	}
}
