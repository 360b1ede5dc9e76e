using System;

namespace Aspose.Network.Logging
{
	/// <summary>
	/// One logging entry: when it was made and its message.
	/// </summary>
	public class LogEntry
	{
		private DateTime time;
		private string message;

		/// <summary>
		/// Initializes a new instance of the <see cref="LogEntry"/> class, made now.
		/// </summary>
		/// <param name="message">The message of the entry.</param>
		public LogEntry(string message)
		{
			this.time = DateTime.Now;
			this.message = message;
		}

		/// <summary>
		/// Gets the time the entry was made.
		/// </summary>
		public DateTime Time
		{
			get { return time; }
		}

		/// <summary>
		/// Gets the message of the entry.
		/// </summary>
		public string Message
		{
			get { return message; }
		}
	}
}
