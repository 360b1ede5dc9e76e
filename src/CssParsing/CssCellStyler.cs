/*
 * Reads a fixed list of CSS properties from the first length characters of an inline style string
 * and turns each one into fields of a new StyleDeclaration. Bits in its Flags or BoxFlags record
 * which fields were given. Every property is fetched by TryGetProperty into the shared
 * DecodeTables.Value and then converted: keywords to numbers, points times 20, pixels through
 * PixelsToTwips, percentages scaled by context.Width, colours through ParseColor and borders
 * through ParseBorder. The order of the blocks matters: font-size must come before letter-spacing,
 * background-color after background, and border-style after every border width.
 */
using System;

namespace CssParsing
{
	internal partial class CssCellStyler : CellStyleBase
	{
		/// <summary>
		/// Every call builds a fresh declaration and returns true. A style with none of the known
		/// properties gives an empty declaration with no bits set. Properties not in this list are
		/// ignored.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal bool TryParseStyle(CssHelpers.ElementContext context, string css, int length, out CssHelpers.StyleDeclaration declaration)
		{
			bool isPercent = false;
			// These four locals receive the outputs of every ParseBorder call below. Each call
			// overwrites them, and ParseBorder's hasWidth and hasColor decide which of them are
			// copied into the declaration.
			bool hasWidth;
			int borderWidth;
			bool hasColor;
			System.Drawing.Color borderColor;

			// A new declaration starts with zero flags, so each OR below only adds bits found in
			// this style text.
			declaration = new CssHelpers.StyleDeclaration();
			// length must not exceed css.Length, or Substring throws ArgumentOutOfRangeException.
			// Text past length is never searched.
			css = css.Substring(0, length);

			// Every lookup writes into DecodeTables.Value, so each block must read the value
			// before the next lookup replaces it.
			if (TryGetProperty(css, "font-family", out DecodeTables.Value))
			{
				// Only the first name in the family list is kept, cut at the first comma and
				// limited to 33 characters. For example, "Arial, sans-serif" keeps "Arial", with
				// the space before the second name dropped along with it.
				int valueLength = DecodeTables.Value.Length;
				int end = 0;
				while (end < valueLength && DecodeTables.Value[end] != ',')
				{
					end++;
				}
				if (end > 33)
				{
					end = 33;
				}
				DecodeTables.Value = DecodeTables.Value.Substring(0, end);
				declaration.FontFamily = DecodeTables.Value;
				declaration.Flags |= 128;
			}

			if (TryGetProperty(css, "font-style", out DecodeTables.Value))
			{
				// Both italic and oblique map to the same effect bit. Other values, such as
				// normal, set nothing.
				if (EqualsIgnoreCase(DecodeTables.Value, "italic") || EqualsIgnoreCase(DecodeTables.Value, "oblique"))
				{
					declaration.TextEffects |= 4;
					declaration.Flags |= 8;
				}
			}

			if (TryGetProperty(css, "font-weight", out DecodeTables.Value))
			{
				// The weights 600, 700 and 800 count as bold only when written exactly, so "900"
				// or "bold " leave the weight unset.
				if (EqualsIgnoreCase(DecodeTables.Value, "bold")
					|| EqualsIgnoreCase(DecodeTables.Value, "bolder")
					|| EqualsIgnoreCase(DecodeTables.Value, "600")
					|| EqualsIgnoreCase(DecodeTables.Value, "700")
					|| EqualsIgnoreCase(DecodeTables.Value, "800"))
				{
					declaration.TextEffects |= 2;
					declaration.Flags |= 32;
				}
			}

			if (TryGetProperty(css, "font-size", out DecodeTables.Value))
			{
				// The keyword sizes step from the base by factors of 1.25, and the result is
				// truncated. For example, a base of 240 would give small = 192, x-small = 153 and
				// large = 300.
				int baseSize = (CssHelpers.HtmlFontSizes[3] - 1) * 20;
				double scale = 1.25;
				if (EqualsIgnoreCase(DecodeTables.Value, "xx-small"))
				{
					declaration.FontSize = (int)(baseSize / scale / scale / scale);
					declaration.Flags |= 64;
				}
				else if (EqualsIgnoreCase(DecodeTables.Value, "x-small"))
				{
					declaration.FontSize = (int)(baseSize / scale / scale);
					declaration.Flags |= 64;
				}
				else if (EqualsIgnoreCase(DecodeTables.Value, "small"))
				{
					declaration.FontSize = (int)(baseSize / scale);
					declaration.Flags |= 64;
				}
				else if (EqualsIgnoreCase(DecodeTables.Value, "medium"))
				{
					declaration.FontSize = baseSize;
					declaration.Flags |= 64;
				}
				else if (EqualsIgnoreCase(DecodeTables.Value, "large"))
				{
					declaration.FontSize = (int)(baseSize * scale);
					declaration.Flags |= 64;
				}
				else if (EqualsIgnoreCase(DecodeTables.Value, "x-large"))
				{
					declaration.FontSize = (int)(baseSize * scale * scale);
					declaration.Flags |= 64;
				}
				else if (EqualsIgnoreCase(DecodeTables.Value, "xx-large"))
				{
					declaration.FontSize = (int)(baseSize * scale * scale * scale);
					declaration.Flags |= 64;
				}
				else
				{
					// A value that ends in none of pt, px or % leaves FontSize unchanged and sets
					// no flag. The checks against sizeLength guard Substring on values shorter
					// than the unit.
					int sizeLength = DecodeTables.Value.Length;
					if (sizeLength - 2 >= 0 && EqualsIgnoreCase(DecodeTables.Value.Substring(sizeLength - 2), "pt"))
					{
						DecodeTables.Value = DecodeTables.Value.Substring(0, sizeLength - 2);
						// Points are multiplied by 20, so "12pt" gives 240.
						declaration.FontSize = ParseInt(DecodeTables.Value) * 20;
						declaration.Flags |= 64;
					}
					else if (sizeLength - 2 >= 0 && EqualsIgnoreCase(DecodeTables.Value.Substring(sizeLength - 2), "px"))
					{
						DecodeTables.Value = DecodeTables.Value.Substring(0, sizeLength - 2);
						int pixels = ParseInt(DecodeTables.Value);
						declaration.FontSize = PixelsToTwips(pixels);
						declaration.Flags |= 64;
					}
					else if (sizeLength - 1 >= 0 && EqualsIgnoreCase(DecodeTables.Value.Substring(sizeLength - 1), "%"))
					{
						DecodeTables.Value = DecodeTables.Value.Substring(0, sizeLength - 1);
						// A percentage is stored negated to mark it as relative. "150%" gives
						// -150, which the em spacing below turns back into a share of the default
						// font.
						declaration.FontSize = -ParseInt(DecodeTables.Value);
						declaration.Flags |= 64;
					}
				}
			}

			if (TryGetProperty(css, "letter-spacing", out DecodeTables.Value))
			{
				// Unlike font-size, this value is trimmed first, so trailing spaces do not hide
				// the unit. A value shorter than two characters is ignored.
				DecodeTables.Value = DecodeTables.Value.Trim();
				int spacingLength = DecodeTables.Value.Length;
				if (spacingLength - 2 >= 0)
				{
					if (EqualsIgnoreCase(DecodeTables.Value.Substring(spacingLength - 2), "pt"))
					{
						DecodeTables.Value = DecodeTables.Value.Substring(0, spacingLength - 2);
						declaration.LetterSpacing = ParseInt(DecodeTables.Value) * 20;
						declaration.Flags |= 134217728;
					}
					else if (EqualsIgnoreCase(DecodeTables.Value.Substring(spacingLength - 2), "px"))
					{
						DecodeTables.Value = DecodeTables.Value.Substring(0, spacingLength - 2);
						int pixels = ParseInt(DecodeTables.Value);
						declaration.LetterSpacing = PixelsToTwips(pixels);
						declaration.Flags |= 134217728;
					}
					else if (EqualsIgnoreCase(DecodeTables.Value.Substring(spacingLength - 2), "em"))
					{
						// Em spacing uses the font-size found earlier in this same text; a
						// percentage, stored negated, scales the default font. Font-size must
						// therefore stay parsed before letter-spacing. The number is read with a
						// point for decimals, and one that does not read gives 0.
						DecodeTables.Value = DecodeTables.Value.Substring(0, spacingLength - 2);
						double ems;
						double.TryParse(DecodeTables.Value, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out ems);
						int fontSize;
						if (IsSet(declaration.Flags & 64))
						{
							// For example, with a default Fonts[0].Size of 12 and FontSize -150,
							// this gives 12 * 20 * 150 / 100 = 360. Then "0.5em" gives 180.
							fontSize = declaration.FontSize < 0 ? DecodeTables.Fonts[0].Size * 20 * -declaration.FontSize / 100 : declaration.FontSize;
						}
						else
						{
							fontSize = DecodeTables.Fonts[0].Size * 20;
						}
						declaration.LetterSpacing = (int)(fontSize * ems);
						declaration.Flags |= 134217728;
					}
				}
			}

			// Only small-caps is recognised. The comparison ignores case.
			if (TryGetProperty(css, "font-variant", out DecodeTables.Value) && EqualsIgnoreCase(DecodeTables.Value, "small-caps"))
			{
				declaration.TextEffects |= 131072;
				declaration.Flags |= 16;
			}

			if (TryGetProperty(css, "text-decoration", out DecodeTables.Value))
			{
				// Both checks use StartsWith with the default comparison, so only the start of the
				// value counts. "underline line-through" sets only underline, and a leading
				// "line-through" sets only strike-through.
				if (DecodeTables.Value.StartsWith("underline"))
				{
					declaration.TextEffects |= 1;
					declaration.Flags |= 1024;
				}
				if (DecodeTables.Value.StartsWith("line-through"))
				{
					declaration.TextEffects |= 8;
					declaration.Flags |= 2048;
				}
			}

			// HiddenFlag is used here instead of a literal bit, so its value comes from the class.
			if (TryGetProperty(css, "visibility", out DecodeTables.Value) && EqualsIgnoreCase(DecodeTables.Value, "hidden"))
			{
				declaration.TextEffects |= 64;
				declaration.Flags |= HiddenFlag;
			}

			if (TryGetProperty(css, "margin-left", out DecodeTables.Value))
			{
				// The two true arguments are passed the same way for every margin and indent.
				// ParseLength reports a percentage through isPercent and returns it negated.
				int marginLeft = ParseLength(DecodeTables.Value, true, true, ref isPercent);
				if (isPercent)
				{
					// The percentage is negated, then scaled by the context width. A returned -25
					// with a width of 9000 gives 9000 * 25 / 100 = 2250 before RoundToPixels.
					// isPercent is shared by every margin and the indent, so each call needs to
					// leave it set or cleared.
					marginLeft = context.Width * -marginLeft / 100;
					marginLeft = RoundToPixels(marginLeft);
				}
				declaration.MarginLeft = marginLeft;
				declaration.Flags |= 1;
			}

			if (TryGetProperty(css, "margin-right", out DecodeTables.Value))
			{
				int marginRight = ParseLength(DecodeTables.Value, true, true, ref isPercent);
				if (isPercent)
				{
					// The right, top and bottom margins all scale against context.Width, including
					// the vertical ones.
					marginRight = context.Width * -marginRight / 100;
					marginRight = RoundToPixels(marginRight);
				}
				declaration.MarginRight = marginRight;
				declaration.Flags |= 2;
			}

			if (TryGetProperty(css, "margin-top", out DecodeTables.Value))
			{
				int marginTop = ParseLength(DecodeTables.Value, true, true, ref isPercent);
				if (isPercent)
				{
					marginTop = context.Width * -marginTop / 100;
					marginTop = RoundToPixels(marginTop);
				}
				declaration.MarginTop = marginTop;
				declaration.Flags |= 1048576;
			}

			if (TryGetProperty(css, "margin-bottom", out DecodeTables.Value))
			{
				int marginBottom = ParseLength(DecodeTables.Value, true, true, ref isPercent);
				if (isPercent)
				{
					marginBottom = context.Width * -marginBottom / 100;
					marginBottom = RoundToPixels(marginBottom);
				}
				declaration.MarginBottom = marginBottom;
				declaration.Flags |= 2097152;
			}

			if (TryGetProperty(css, "color", out DecodeTables.Value))
			{
				// Each colour value is handed whole to ParseColor. No keyword is filtered here,
				// unlike the background checks below.
				declaration.Color = ParseColor(DecodeTables.Value);
				declaration.Flags |= 256;
			}

			// transparent is skipped so that it neither sets a colour nor the 512 bit. If
			// background-color is also present, its block runs second and overwrites this colour.
			if (TryGetProperty(css, "background", out DecodeTables.Value) && CompareIgnoreCase(DecodeTables.Value, "transparent") != 0)
			{
				declaration.BackgroundColor = ParseColor(DecodeTables.Value);
				declaration.Flags |= 512;
			}

			if (TryGetProperty(css, "background-color", out DecodeTables.Value) && CompareIgnoreCase(DecodeTables.Value, "transparent") != 0)
			{
				declaration.BackgroundColor = ParseColor(DecodeTables.Value);
				declaration.Flags |= 512;
			}

			if (TryGetProperty(css, "vertical-align", out DecodeTables.Value))
			{
				// VerticalAlign is reset to 0 before matching. super and sub leave it at 0 and set
				// text effects and their own flags instead. An unknown keyword also leaves 0 but
				// sets no flag.
				declaration.VerticalAlign = 0;
				if (EqualsIgnoreCase(DecodeTables.Value, "baseline"))
				{
					declaration.VerticalAlign = 4;
					declaration.Flags |= 4096;
				}
				else if (EqualsIgnoreCase(DecodeTables.Value, "top"))
				{
					declaration.VerticalAlign = 1;
					declaration.Flags |= 4096;
				}
				else if (EqualsIgnoreCase(DecodeTables.Value, "bottom"))
				{
					declaration.VerticalAlign = 2;
					declaration.Flags |= 4096;
				}
				else if (EqualsIgnoreCase(DecodeTables.Value, "middle"))
				{
					declaration.VerticalAlign = 3;
					declaration.Flags |= 4096;
				}
				else if (EqualsIgnoreCase(DecodeTables.Value, "super"))
				{
					declaration.TextEffects |= 16;
					declaration.Flags |= 8192;
				}
				else if (EqualsIgnoreCase(DecodeTables.Value, "sub"))
				{
					declaration.TextEffects |= 32;
					declaration.Flags |= 16384;
				}
			}

			if (TryGetProperty(css, "text-transform", out DecodeTables.Value))
			{
				// capitalize and uppercase share one effect bit, and lowercase or none set
				// nothing.
				if (EqualsIgnoreCase(DecodeTables.Value, "capitalize") || EqualsIgnoreCase(DecodeTables.Value, "uppercase"))
				{
					declaration.TextEffects |= 65536;
					declaration.Flags |= 32768;
				}
			}

			// Every value other than right, center and justify, including left and unknown words,
			// is stored as 1024. The 65536 flag is set whenever text-align is present.
			if (TryGetProperty(css, "text-align", out DecodeTables.Value))
			{
				if (EqualsIgnoreCase(DecodeTables.Value, "right"))
				{
					declaration.TextAlign |= 2;
				}
				else if (EqualsIgnoreCase(DecodeTables.Value, "center"))
				{
					declaration.TextAlign |= 1;
				}
				else if (EqualsIgnoreCase(DecodeTables.Value, "justify"))
				{
					declaration.TextAlign |= 2048;
				}
				else
				{
					declaration.TextAlign |= 1024;
				}
				declaration.Flags |= 65536;
			}

			if (TryGetProperty(css, "text-indent", out DecodeTables.Value))
			{
				int indent = ParseLength(DecodeTables.Value, true, true, ref isPercent);
				if (isPercent)
				{
					indent = context.Width * -indent / 100;
					indent = RoundToPixels(indent);
				}
				declaration.TextIndent = indent;
				declaration.Flags |= 4;
			}

			if (TryGetProperty(css, "width", out DecodeTables.Value))
			{
				// Percentages for width, height and the paddings go into
				// CssHelpers.IgnoredPercent. Their negated number is kept as returned, without
				// scaling by context.Width.
				declaration.Width = ParseLength(DecodeTables.Value, true, true, ref CssHelpers.IgnoredPercent);
				declaration.Flags |= 131072;
			}

			if (TryGetProperty(css, "height", out DecodeTables.Value))
			{
				declaration.Height = ParseLength(DecodeTables.Value, true, true, ref CssHelpers.IgnoredPercent);
				declaration.Flags |= 262144;
			}

			if (TryGetProperty(css, "padding-left", out DecodeTables.Value))
			{
				declaration.PaddingLeft = ParseLength(DecodeTables.Value, true, true, ref CssHelpers.IgnoredPercent);
				declaration.BoxFlags |= 256;
			}

			if (TryGetProperty(css, "padding-right", out DecodeTables.Value))
			{
				declaration.PaddingRight = ParseLength(DecodeTables.Value, true, true, ref CssHelpers.IgnoredPercent);
				declaration.BoxFlags |= 512;
			}

			if (TryGetProperty(css, "padding-top", out DecodeTables.Value))
			{
				declaration.PaddingTop = ParseLength(DecodeTables.Value, true, true, ref CssHelpers.IgnoredPercent);
				declaration.BoxFlags |= 1024;
			}

			if (TryGetProperty(css, "padding-bottom", out DecodeTables.Value))
			{
				declaration.PaddingBottom = ParseLength(DecodeTables.Value, true, true, ref CssHelpers.IgnoredPercent);
				declaration.BoxFlags |= 2048;
			}

			if (TryGetProperty(css, "border", out DecodeTables.Value))
			{
				// The shorthand border fills BorderWidth and BorderColor. border-style below can
				// copy them onto each side.
				ParseBorder(context, DecodeTables.Value, out hasWidth, out borderWidth, out hasColor, out borderColor);
				if (hasWidth)
				{
					declaration.BorderWidth = borderWidth;
					declaration.Flags |= 4194304;
				}
				if (hasColor)
				{
					declaration.BorderColor = borderColor;
					declaration.Flags |= 8388608;
				}
			}

			if (TryGetProperty(css, "border-top", out DecodeTables.Value))
			{
				// Each side uses its own pair of BoxFlags bits: width and colour are 1 and 2 for
				// top, 4 and 8 for bottom, 16 and 32 for left, 64 and 128 for right.
				ParseBorder(context, DecodeTables.Value, out hasWidth, out borderWidth, out hasColor, out borderColor);
				if (hasWidth)
				{
					declaration.BorderTopWidth = borderWidth;
					declaration.BoxFlags |= 1;
				}
				if (hasColor)
				{
					declaration.BorderTopColor = borderColor;
					declaration.BoxFlags |= 2;
				}
			}

			if (TryGetProperty(css, "border-bottom", out DecodeTables.Value))
			{
				ParseBorder(context, DecodeTables.Value, out hasWidth, out borderWidth, out hasColor, out borderColor);
				if (hasWidth)
				{
					declaration.BorderBottomWidth = borderWidth;
					declaration.BoxFlags |= 4;
				}
				if (hasColor)
				{
					declaration.BorderBottomColor = borderColor;
					declaration.BoxFlags |= 8;
				}
			}

			if (TryGetProperty(css, "border-left", out DecodeTables.Value))
			{
				ParseBorder(context, DecodeTables.Value, out hasWidth, out borderWidth, out hasColor, out borderColor);
				if (hasWidth)
				{
					declaration.BorderLeftWidth = borderWidth;
					declaration.BoxFlags |= 16;
				}
				if (hasColor)
				{
					declaration.BorderLeftColor = borderColor;
					declaration.BoxFlags |= 32;
				}
			}

			if (TryGetProperty(css, "border-right", out DecodeTables.Value))
			{
				ParseBorder(context, DecodeTables.Value, out hasWidth, out borderWidth, out hasColor, out borderColor);
				if (hasWidth)
				{
					declaration.BorderRightWidth = borderWidth;
					declaration.BoxFlags |= 64;
				}
				if (hasColor)
				{
					declaration.BorderRightColor = borderColor;
					declaration.BoxFlags |= 128;
				}
			}

			// Border widths are made to depend on the style. The width flags are cleared first and
			// set again only for sides whose style IsDrawnBorderStyle accepts. Bits 85 are the four side
			// width bits 1|4|16|64 (top, bottom, left, right), so a rejected style such as none
			// leaves that side without a width.
			if (TryGetProperty(css, "border-style", out DecodeTables.Value))
			{
				bool hadBorderWidth = IsSet(declaration.Flags & 4194304);
				bool hadSideWidths = IsSet(declaration.BoxFlags & 85);
				CssHelpers.ClearBits(ref declaration.Flags, 4194304);
				CssHelpers.ClearBits(ref declaration.BoxFlags, 85);
				// The shorthand is copied to all four sides only when no side width was given.
				// That way the per-side bits set in cases 2 to 4 point at real widths.
				if (hadBorderWidth && !hadSideWidths)
				{
					declaration.BorderRightWidth = declaration.BorderWidth;
					declaration.BorderLeftWidth = declaration.BorderWidth;
					declaration.BorderBottomWidth = declaration.BorderWidth;
					declaration.BorderTopWidth = declaration.BorderWidth;
					declaration.BorderRightColor = declaration.BorderColor;
					declaration.BorderLeftColor = declaration.BorderColor;
					declaration.BorderBottomColor = declaration.BorderColor;
					declaration.BorderTopColor = declaration.BorderColor;
				}

				// The value is split on single spaces only, so two spaces in a row give an empty
				// entry and change the count. A count above four matches no case, which leaves
				// every width bit cleared.
				string[] styles = DecodeTables.Value.Split(new char[] { ' ' });
				switch (styles.Length)
				{
				case 1:
					// With one style, the bits that were present before are restored as they were.
					// A rejected style keeps them all cleared.
					if (IsDrawnBorderStyle(context, styles[0]))
					{
						if (hadBorderWidth)
						{
							declaration.Flags |= 4194304;
						}
						if (hadSideWidths)
						{
							declaration.BoxFlags |= 85;
						}
					}
					break;
				case 2:
					// With two styles, the first covers top and bottom (1|4 = 5) and the second
					// covers left and right (16|64 = 80). In cases 2 to 4 the shorthand bit
					// 4194304 stays cleared.
					if (IsDrawnBorderStyle(context, styles[0]))
					{
						declaration.BoxFlags |= 5;
					}
					if (IsDrawnBorderStyle(context, styles[1]))
					{
						declaration.BoxFlags |= 80;
					}
					break;
				case 3:
					// With three styles, the order is top, then left and right together, then
					// bottom.
					if (IsDrawnBorderStyle(context, styles[0]))
					{
						declaration.BoxFlags |= 1;
					}
					if (IsDrawnBorderStyle(context, styles[1]))
					{
						declaration.BoxFlags |= 80;
					}
					if (IsDrawnBorderStyle(context, styles[2]))
					{
						declaration.BoxFlags |= 4;
					}
					break;
				case 4:
					// With four styles, the order is top, right, bottom, left, matching the bits
					// 1, 64, 4 and 16.
					if (IsDrawnBorderStyle(context, styles[0]))
					{
						declaration.BoxFlags |= 1;
					}
					if (IsDrawnBorderStyle(context, styles[1]))
					{
						declaration.BoxFlags |= 64;
					}
					if (IsDrawnBorderStyle(context, styles[2]))
					{
						declaration.BoxFlags |= 4;
					}
					if (IsDrawnBorderStyle(context, styles[3]))
					{
						declaration.BoxFlags |= 16;
					}
					break;
				}
			}

			// Only values starting with "always" set the page-break bits. Other values are
			// ignored.
			if (TryGetProperty(css, "page-break-before", out DecodeTables.Value) && DecodeTables.Value.StartsWith("always"))
			{
				declaration.Flags |= 33554432;
			}

			if (TryGetProperty(css, "page-break-after", out DecodeTables.Value) && DecodeTables.Value.StartsWith("always"))
			{
				declaration.Flags |= 67108864;
			}

			// Parsing never reports failure here. The result is always true, even when no property
			// matched.
			return true;
		}
	}
}
