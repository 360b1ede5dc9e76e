namespace CssParsing
{
	internal static class DecodeTables
	{
		/// <summary>
		/// The value of the property read last.
		/// </summary>
		internal static string TJAYQX4ZsQ;

		/// <summary>
		/// The font table; the first entry is the default font.
		/// </summary>
		internal static FontEntry[] xs5t0OODr5 = new FontEntry[] { new FontEntry { A1VDXrsyd = 12 } };

		internal class FontEntry
		{
			/// <summary>
			/// The font size in points.
			/// </summary>
			internal int A1VDXrsyd;
		}
	}
}
