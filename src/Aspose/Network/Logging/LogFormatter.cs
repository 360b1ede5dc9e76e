using System;

namespace Aspose.Network.Logging
{
	/// <summary>
	/// Turns a <see cref="LogEntry"/> into one line of text.
	/// </summary>
	public class LogFormatter
	{
		/// <summary>
		/// Formats the specified <see cref="LogEntry"/>.
		/// </summary>
		/// <param name="entry">A <see cref="LogEntry"/> to be formatted.</param>
		/// <returns>The entry's time and message, ending in a line break.</returns>
		public virtual string Format(LogEntry entry)
		{
			return entry.Time.ToString("yyyy-MM-dd HH:mm:ss") + " " + entry.Message + Environment.NewLine;
		}
	}
}
