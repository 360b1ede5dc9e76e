namespace Aspose.Network.Logging
{
	/// <summary>
	/// The base of the appenders: an <see cref="IAppender"/> with the <see cref="LogFormatter"/>
	/// that turns its entries into text.
	/// </summary>
	public abstract class Appender : IAppender
	{
		private LogFormatter formatter = new LogFormatter();

		/// <summary>
		/// Gets or sets the formatter that turns entries into text.
		/// </summary>
		public LogFormatter Formatter
		{
			get { return formatter; }
			set { formatter = value; }
		}

		/// <summary>
		/// Appends the specified <see cref="LogEntry"/>.
		/// </summary>
		/// <param name="entry">A <see cref="LogEntry"/> to be appended.</param>
		public abstract void Append(LogEntry entry);
	}
}
