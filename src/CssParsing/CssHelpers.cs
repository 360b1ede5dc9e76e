namespace CssParsing
{
	internal static class CssHelpers
	{
		/// <summary>
		/// The HTML font sizes 1 to 7 in points plus one, so that (HtmlFontSizes[3] - 1) * 20 is the
		/// medium size, 240 twips.
		/// </summary>
		internal static int[] HtmlFontSizes = new int[] { 0, 9, 11, 13, 15, 19, 25, 37 };

		/// <summary>
		/// Takes the percentage flag of the sizes that are stored as returned; nothing reads it.
		/// </summary>
		internal static bool IgnoredPercent;

		internal static void ClearBits(ref int flags, int bits)
		{
			flags &= ~bits;
		}

		internal class ElementContext
		{
			/// <summary>
			/// The width that percentages refer to, in twips.
			/// </summary>
			internal int Width;
		}

		/// <summary>
		/// What TryParseStyle reads from a style text. Sizes are twips; Flags and BoxFlags hold a
		/// flag bit for each property found.
		/// </summary>
		internal class StyleDeclaration
		{
			internal int Flags;
			internal int BoxFlags;
			internal int TextEffects;
			internal string FontFamily;
			internal int FontSize;
			internal int LetterSpacing;
			internal int MarginLeft;
			internal int MarginRight;
			internal int MarginTop;
			internal int MarginBottom;
			internal int TextIndent;
			internal System.Drawing.Color Color;
			internal System.Drawing.Color BackgroundColor;
			internal int VerticalAlign;
			internal int TextAlign;
			internal int Width;
			internal int Height;
			internal int PaddingLeft;
			internal int PaddingRight;
			internal int PaddingTop;
			internal int PaddingBottom;
			internal int BorderWidth;
			internal System.Drawing.Color BorderColor;
			internal int BorderTopWidth;
			internal System.Drawing.Color BorderTopColor;
			internal int BorderBottomWidth;
			internal System.Drawing.Color BorderBottomColor;
			internal int BorderLeftWidth;
			internal System.Drawing.Color BorderLeftColor;
			internal int BorderRightWidth;
			internal System.Drawing.Color BorderRightColor;
		}
	}
}
