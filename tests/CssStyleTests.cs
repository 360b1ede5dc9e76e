/*
 * Checks that CssCellStyler.TryParseStyle turns inline style text into a StyleDeclaration. Lengths
 * come out in twips, at 20 a point and 15 a pixel. Percentages are taken of the context's Width,
 * and recognised properties raise bits in Flags, BoxFlags and TextEffects. Parse fails the test
 * whenever parsing reports false.
 */
using System.Drawing;
using CssParsing;
using Xunit;

namespace Library.Tests
{
	public class CssStyleTests
	{
		private static CssHelpers.StyleDeclaration Parse(string css, int width = 9000)
		{
			CssHelpers.StyleDeclaration declaration;
			CssHelpers.ElementContext context = new CssHelpers.ElementContext { Width = width };
			Assert.True(new CssCellStyler().TryParseStyle(context, css, css.Length, out declaration));
			return declaration;
		}

		[Fact]
		public void StyleTextFillsTheDeclaration()
		{
			// Worked values: 12pt gives 240 twips, 25% of 9000 gives 2250, and 1px gives 15.
			// Center is TextAlign 1, and bold sets bit 2 of TextEffects.
			CssHelpers.StyleDeclaration style = Parse("font-family: Arial, sans-serif; font-size: 12pt; font-weight: bold; color: #ff0000; margin-left: 25%; border: 1px solid blue; text-align: center; visibility: hidden");
			Assert.Equal("Arial", style.FontFamily);
			Assert.Equal(240, style.FontSize);
			Assert.Equal(2, style.TextEffects & 2);
			Assert.Equal(Color.FromArgb(255, 0, 0).ToArgb(), style.Color.ToArgb());
			Assert.Equal(2250, style.MarginLeft);
			Assert.Equal(15, style.BorderWidth);
			Assert.Equal(Color.Blue.ToArgb(), style.BorderColor.ToArgb());
			Assert.Equal(1, style.TextAlign);
			// This must be the exact set of bits these properties raise, with visibility: hidden
			// adding HiddenFlag. Any extra or missing bit fails the test.
			int flags = 128 | 64 | 32 | 256 | 1 | 4194304 | 8388608 | 65536 | CellStyleBase.HiddenFlag;
			Assert.Equal(flags, style.Flags);
		}

		[Fact]
		public void PropertiesAreFoundByTheirWholeName()
		{
			CssHelpers.StyleDeclaration style = Parse("background-color: #00f; border-top: 2pt solid rgb(0, 128, 0); line-height: 20px");
			// These bits must stay clear, so a property whose name begins like a shorter one is
			// not taken for it.
			Assert.Equal(0, style.Flags & (256 | 4194304 | 8388608 | 262144));
			Assert.Equal(Color.FromArgb(0, 0, 255).ToArgb(), style.BackgroundColor.ToArgb());
			Assert.Equal(40, style.BorderTopWidth);
			Assert.Equal(Color.FromArgb(0, 128, 0).ToArgb(), style.BorderTopColor.ToArgb());
			Assert.Equal(3, style.BoxFlags);
		}

		[Fact]
		public void PercentagesAreScaledByTheElementWidthAndLengthsAreTwips()
		{
			CssHelpers.StyleDeclaration style = Parse("margin-right: 10%; margin-top: 1in; margin-bottom: 1cm; text-indent: 2em; width: 50%", 6000);
			// With Width 6000, 10% gives 600. 1in is 1440 twips and 1cm rounds to 567. 2em with no
			// font size uses 240 twips per em, giving 480. A width percentage is kept as a
			// negative percent.
			Assert.Equal(600, style.MarginRight);
			Assert.Equal(1440, style.MarginTop);
			Assert.Equal(567, style.MarginBottom);
			Assert.Equal(480, style.TextIndent);
			Assert.Equal(-50, style.Width);
		}

		[Fact]
		public void BorderStyleKeepsTheWidthsOfTheSidesItDraws()
		{
			Assert.Equal(4194304, Parse("border: 1px; border-style: solid").Flags & 4194304);
			Assert.Equal(0, Parse("border: 1px; border-style: none").Flags & 4194304);
			// Read in CSS side order, these values give top 1, bottom 4, left 16 and right 64, and
			// none or hidden leaves a side's bit clear. For example, "solid none" draws top and
			// bottom, giving 5.
			Assert.Equal(5, Parse("border: 1px; border-style: solid none").BoxFlags & 85);
			Assert.Equal(81, Parse("border: 1px; border-style: dotted dashed hidden").BoxFlags & 85);
			Assert.Equal(68, Parse("border: 1px; border-style: none double groove hidden").BoxFlags & 85);
			CssHelpers.StyleDeclaration style = Parse("border: 2px solid red; border-style: solid solid solid solid");
			Assert.Equal(85, style.BoxFlags & 85);
			Assert.Equal(30, style.BorderRightWidth);
			Assert.Equal(Color.Red.ToArgb(), style.BorderRightColor.ToArgb());
		}

		[Fact]
		public void EmLetterSpacingUsesTheFontSizeOrTheDefaultFont()
		{
			Assert.Equal(360, Parse("font-size: 18pt; letter-spacing: 1em").LetterSpacing);
			Assert.Equal(120, Parse("letter-spacing: 0.5em").LetterSpacing);

			System.Globalization.CultureInfo culture = System.Threading.Thread.CurrentThread.CurrentCulture;
			// Under a decimal-comma culture, "0.5" must still read as one half. The old culture is
			// put back in finally so later tests on this thread are not affected.
			System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
			try
			{
				Assert.Equal(120, Parse("letter-spacing: 0.5em").LetterSpacing);
				Assert.Equal(0, Parse("letter-spacing: em").LetterSpacing);
			}
			finally
			{
				System.Threading.Thread.CurrentThread.CurrentCulture = culture;
			}
		}

		[Fact]
		public void EmptyStyleTextLeavesEveryFlagClear()
		{
			CssHelpers.StyleDeclaration style = Parse("");
			Assert.Equal(0, style.Flags);
			Assert.Equal(0, style.BoxFlags);
			Assert.Equal(0, style.TextEffects);
		}
	}
}
