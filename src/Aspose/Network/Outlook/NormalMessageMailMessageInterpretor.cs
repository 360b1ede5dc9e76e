namespace Aspose.Network.Outlook
{
	/// <summary>
	/// Represents the NormalMessageMailMessageInterpretor class.
	/// </summary>
	public class NormalMessageMailMessageInterpretor : MailMessageInterpretor
	{
		#region Methods

		/// <summary>
		/// Clones the mail message interpretor.
		/// </summary>
		/// <returns>The cloned MailMessageInterpretor.</returns>
		public override MailMessageInterpretor Clone()
		{
			// Nothing is copied from this instance, so the clone always starts with a fresh
			// constructor state.
			return new NormalMessageMailMessageInterpretor();
		}
		#endregion
	}
}
