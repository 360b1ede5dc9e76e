namespace Aspose.Network.Logging
{
	/// <summary>
	/// A basic <see cref="IAppender"/> implementation intended for debug output; 
	/// it currently discards every logging entry.
	/// </summary>
	public class DebugAppender : Appender
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="DebugAppender"/> class.
		/// </summary>
		public DebugAppender()
		{
		}

		/// <summary>
		/// Accepts the specified log <see cref="LogEntry"/> without writing it anywhere.
		/// </summary>
		/// <param name="entry">A <see cref="LogEntry"/> to be appended.</param>
		public override void Append(LogEntry entry)
		{
		}
	}
}
