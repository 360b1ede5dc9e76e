using System.Collections.Specialized;
using System.IO;

namespace Aspose.Network.Outlook
{
	/// <summary>
	/// The base of the MAPI property streams.
	/// </summary>
	public abstract class MapiPropertyStream
	{
		private MapiPropertyCollection properties = new MapiPropertyCollection();

		/// <summary>
		/// Gets the properties, keyed by their property tags, in the order they were added.
		/// </summary>
		public MapiPropertyCollection Properties
		{
			get { return properties; }
		}

		/// <summary>
		/// Gets the little-endian bytes of a value.
		/// </summary>
		/// <param name="value">The value.</param>
		/// <returns>The 8 bytes of the value, lowest first.</returns>
		public static byte[] GetBytes(long value)
		{
			byte[] bytes = new byte[8];
			for (int i = 0; i < 8; i++)
			{
				bytes[i] = (byte)(value >> (8 * i));
			}
			return bytes;
		}

		/// <summary>
		/// Gets the stream's bytes.
		/// </summary>
		/// <returns>The bytes of the stream content.</returns>
		public byte[] ToBytes()
		{
			return GetContent().ToArray();
		}

		/// <summary>
		/// Gets the stream content, only the stream not include the headers.
		/// </summary>
		/// <returns>The stream content.</returns>
		protected abstract MemoryStream GetContent();
	}

	/// <summary>
	/// MAPI properties keyed by their property tags, kept in the order they were added.
	/// </summary>
	public class MapiPropertyCollection : OrderedDictionary
	{
		/// <summary>
		/// Gets or sets the property with the specified tag.
		/// </summary>
		/// <param name="tag">The property tag.</param>
		public MapiProperty this[long tag]
		{
			get { return (MapiProperty)base[(object)tag]; }
			set { base[(object)tag] = value; }
		}
	}
}
