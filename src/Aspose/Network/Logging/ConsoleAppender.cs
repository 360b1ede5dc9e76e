using System;

namespace Aspose.Network.Logging
{
	/// <summary>
	/// A basic <see cref="IAppender"/> implementation that writes logging entries to the 
	/// standard output stream.
	/// </summary>
	public class ConsoleAppender : Appender
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="ConsoleAppender"/> class.
		/// </summary>
		public ConsoleAppender()
		{
		}

		/// <summary>
		/// Writes the formatted <see cref="LogEntry"/> to the standard output stream.
		/// </summary>
		/// <param name="entry">A <see cref="LogEntry"/> to be appended.</param>
		public override void Append(LogEntry entry)
		{
			// Write appends no newline, so any line break between entries must come from the
			// formatter's output.
			Console.Write(Formatter.Format(entry));
		}
	}
}
