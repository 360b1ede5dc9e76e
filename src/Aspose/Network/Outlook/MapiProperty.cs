namespace Aspose.Network.Outlook
{
	/// <summary>
	/// Represents one MAPI property value.
	/// </summary>
	public class MapiProperty
	{
		private bool isSigned;
		private byte[] data;

		/// <summary>
		/// Gets or sets a value indicating whether the value is signed.
		/// </summary>
		public bool IsSigned
		{
			get { return isSigned; }
			set { isSigned = value; }
		}

		/// <summary>
		/// Gets or sets the value's bytes, at most 8.
		/// </summary>
		public byte[] Data
		{
			get { return data; }
			set { data = value; }
		}
	}
}
