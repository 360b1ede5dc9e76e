using System.Text;
using System.IO;

namespace Aspose.Network.Outlook
{
	/// <summary>
	/// Represents the MapiRecipientPropertyStream class.
	/// </summary>
	public class MapiRecipientPropertyStream : MapiPropertyStream
	{
		#region Methods

		/// <summary>
		/// Gets the stream content, only the stream not include the headers.
		/// </summary>
		/// <returns>The stream content.</returns>
		protected override MemoryStream GetContent()
		{
			MemoryStream stream = new MemoryStream();

			stream.Write(new byte[8], 0, 8); //reserved

			foreach (long key in Properties.Keys)
			{
				MapiProperty propertyValue = Properties[key];

				stream.Write(MapiPropertyStream.GetBytes(key), 0, 4);

				if (propertyValue.IsSigned)
				{
					// 0x06 marks a signed value and 0x02 an unsigned one; with the zero bytes
					// after it, the flag fills four bytes.
					stream.WriteByte(0x06);
					stream.WriteByte(0);
					stream.WriteByte(0);
				}
				else
				{
					stream.WriteByte(0x02);
					stream.WriteByte(0);
					stream.WriteByte(0);
				}

				stream.WriteByte(0);
				// The data comes first, then zero padding up to 8 bytes, so a 4-byte value gets
				// 4 trailing zeros, giving 16 bytes per entry.
				stream.Write(propertyValue.Data, 0, propertyValue.Data.Length);
				for (int i = 8 - propertyValue.Data.Length; i > 0; i--)
				{
					stream.WriteByte(0);
				}
			}

			return stream;
		}
		#endregion
	}
}
