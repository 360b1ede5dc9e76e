namespace Aspose.Network.Outlook
{
	/// <summary>
	/// The base of the mail message interpretors.
	/// </summary>
	public abstract class MailMessageInterpretor
	{
		/// <summary>
		/// Clones the mail message interpretor.
		/// </summary>
		/// <returns>The cloned MailMessageInterpretor.</returns>
		public abstract MailMessageInterpretor Clone();
	}
}
