namespace CssParsing
{
	internal static class DecodeTables
	{
		/// <summary>
		/// The value of the property read last.
		/// </summary>
		internal static string Value;

		/// <summary>
		/// The font table; the first entry is the default font.
		/// </summary>
		internal static FontEntry[] Fonts = new FontEntry[] { new FontEntry { Size = 12 } };

		internal class FontEntry
		{
			/// <summary>
			/// The font size in points.
			/// </summary>
			internal int Size;
		}
	}
}
