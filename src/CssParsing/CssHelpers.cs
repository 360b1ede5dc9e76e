namespace CssParsing
{
	internal static class CssHelpers
	{
		/// <summary>
		/// The HTML font sizes 1 to 7 in points plus one, so that (B9dfVYxkMv[3] - 1) * 20 is the
		/// medium size, 240 twips.
		/// </summary>
		internal static int[] B9dfVYxkMv = new int[] { 0, 9, 11, 13, 15, 19, 25, 37 };

		/// <summary>
		/// Takes the percentage flag of the sizes that are stored as returned; nothing reads it.
		/// </summary>
		internal static bool X4rTUteBfG;

		internal static void dgc(ref int flags, int bits)
		{
			flags &= ~bits;
		}

		internal class ElementContext
		{
			/// <summary>
			/// The width that percentages refer to, in twips.
			/// </summary>
			internal int jRRhcSfggp;
		}

		/// <summary>
		/// What TryParseStyle reads from a style text. Sizes are twips; bPIQqlqkr and djh hold a
		/// flag bit for each property found.
		/// </summary>
		internal class StyleDeclaration
		{
			internal int bPIQqlqkr;
			internal int djh;
			internal int tb98shIe9;
			internal string djj;
			internal int ObQAdV1al;
			internal int diz;
			internal int djc;
			internal int gAmjHJsSt;
			internal int YtvWACHsu;
			internal int dji;
			internal int djb;
			internal System.Drawing.Color eGHNfxjSh;
			internal System.Drawing.Color xuktewrns;
			internal int djk;
			internal int alq2FH5jq;
			internal int djl;
			internal int dja;
			internal int dje;
			internal int djf;
			internal int rFwqyVQLN;
			internal int djd;
			internal int k5icBEn7A;
			internal System.Drawing.Color Pf7Y8pEHy;
			internal int diy;
			internal System.Drawing.Color pBwUe4w33;
			internal int isPJ07Ikn;
			internal System.Drawing.Color A1VDXrsyd;
			internal int vD3TgZ5Od;
			internal System.Drawing.Color iS3fo4qpB;
			internal int bOsMsW7QD;
			internal System.Drawing.Color b22dmvwn8;
		}
	}
}
