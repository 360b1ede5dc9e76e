namespace Aspose.Network.Logging
{
	/// <summary>
	/// Takes logging entries and writes them somewhere.
	/// </summary>
	public interface IAppender
	{
		/// <summary>
		/// Appends the specified <see cref="LogEntry"/>.
		/// </summary>
		/// <param name="entry">A <see cref="LogEntry"/> to be appended.</param>
		void Append(LogEntry entry);
	}
}
