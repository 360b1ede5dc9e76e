using System;

namespace CssParsing
{
	internal partial class CssCellStyler : CellStyleBase
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal bool TryParseStyle(CssHelpers.ElementContext context, string css, int length, out CssHelpers.StyleDeclaration declaration)
		{
			bool isPercent = false;
			bool hasWidth;
			int borderWidth;
			bool hasColor;
			System.Drawing.Color borderColor;

			// Each call starts from a fresh declaration. The method always returns true, and an
			// empty or unmatched text leaves every flag clear.
			declaration = new CssHelpers.StyleDeclaration();
			// Only the first length characters are read. Substring throws if length exceeds the
			// text.
			css = css.Substring(0, length);

			if (DImW2V8Nf(css, "font-family", out DecodeTables.TJAYQX4ZsQ))
			{
				int valueLength = DecodeTables.TJAYQX4ZsQ.Length;
				int end = 0;
				// Only the first family before a comma is kept, cut to 33 characters. "Arial,
				// sans-serif" gives "Arial". Quotes and spaces are kept as written.
				while (end < valueLength && DecodeTables.TJAYQX4ZsQ[end] != ',')
				{
					end++;
				}
				if (end > 33)
				{
					end = 33;
				}
				DecodeTables.TJAYQX4ZsQ = DecodeTables.TJAYQX4ZsQ.Substring(0, end);
				declaration.djj = DecodeTables.TJAYQX4ZsQ;
				declaration.bPIQqlqkr |= 128;
			}

			if (DImW2V8Nf(css, "font-style", out DecodeTables.TJAYQX4ZsQ))
			{
				if (w0mpYUQqi(DecodeTables.TJAYQX4ZsQ, "italic") || w0mpYUQqi(DecodeTables.TJAYQX4ZsQ, "oblique"))
				{
					declaration.tb98shIe9 |= 4;
					declaration.bPIQqlqkr |= 8;
				}
			}

			if (DImW2V8Nf(css, "font-weight", out DecodeTables.TJAYQX4ZsQ))
			{
				if (w0mpYUQqi(DecodeTables.TJAYQX4ZsQ, "bold")
					|| w0mpYUQqi(DecodeTables.TJAYQX4ZsQ, "bolder")
					|| w0mpYUQqi(DecodeTables.TJAYQX4ZsQ, "600")
					|| w0mpYUQqi(DecodeTables.TJAYQX4ZsQ, "700")
					|| w0mpYUQqi(DecodeTables.TJAYQX4ZsQ, "800"))
				{
					declaration.tb98shIe9 |= 2;
					declaration.bPIQqlqkr |= 32;
				}
			}

			if (DImW2V8Nf(css, "font-size", out DecodeTables.TJAYQX4ZsQ))
			{
				// Keyword sizes step by a factor of 1.25 around the base. With a base of 240:
				// xx-small 122, small 192, large 300, xx-large 468, with fractions truncated.
				int baseSize = (CssHelpers.B9dfVYxkMv[3] - 1) * 20;
				double scale = 1.25;
				if (w0mpYUQqi(DecodeTables.TJAYQX4ZsQ, "xx-small"))
				{
					declaration.ObQAdV1al = (int)(baseSize / scale / scale / scale);
					declaration.bPIQqlqkr |= 64;
				}
				else if (w0mpYUQqi(DecodeTables.TJAYQX4ZsQ, "x-small"))
				{
					declaration.ObQAdV1al = (int)(baseSize / scale / scale);
					declaration.bPIQqlqkr |= 64;
				}
				else if (w0mpYUQqi(DecodeTables.TJAYQX4ZsQ, "small"))
				{
					declaration.ObQAdV1al = (int)(baseSize / scale);
					declaration.bPIQqlqkr |= 64;
				}
				else if (w0mpYUQqi(DecodeTables.TJAYQX4ZsQ, "medium"))
				{
					declaration.ObQAdV1al = baseSize;
					declaration.bPIQqlqkr |= 64;
				}
				else if (w0mpYUQqi(DecodeTables.TJAYQX4ZsQ, "large"))
				{
					declaration.ObQAdV1al = (int)(baseSize * scale);
					declaration.bPIQqlqkr |= 64;
				}
				else if (w0mpYUQqi(DecodeTables.TJAYQX4ZsQ, "x-large"))
				{
					declaration.ObQAdV1al = (int)(baseSize * scale * scale);
					declaration.bPIQqlqkr |= 64;
				}
				else if (w0mpYUQqi(DecodeTables.TJAYQX4ZsQ, "xx-large"))
				{
					declaration.ObQAdV1al = (int)(baseSize * scale * scale * scale);
					declaration.bPIQqlqkr |= 64;
				}
				else
				{
					int sizeLength = DecodeTables.TJAYQX4ZsQ.Length;
					if (sizeLength - 2 >= 0 && w0mpYUQqi(DecodeTables.TJAYQX4ZsQ.Substring(sizeLength - 2), "pt"))
					{
						DecodeTables.TJAYQX4ZsQ = DecodeTables.TJAYQX4ZsQ.Substring(0, sizeLength - 2);
						// Points are scaled by 20, the same unit as the keyword sizes. "12pt"
						// gives 240.
						declaration.ObQAdV1al = KioheeXgkr(DecodeTables.TJAYQX4ZsQ) * 20;
						declaration.bPIQqlqkr |= 64;
					}
					else if (sizeLength - 2 >= 0 && w0mpYUQqi(DecodeTables.TJAYQX4ZsQ.Substring(sizeLength - 2), "px"))
					{
						DecodeTables.TJAYQX4ZsQ = DecodeTables.TJAYQX4ZsQ.Substring(0, sizeLength - 2);
						int pixels = KioheeXgkr(DecodeTables.TJAYQX4ZsQ);
						declaration.ObQAdV1al = VELhJGUYZM(pixels);
						declaration.bPIQqlqkr |= 64;
					}
					else if (sizeLength - 1 >= 0 && w0mpYUQqi(DecodeTables.TJAYQX4ZsQ.Substring(sizeLength - 1), "%"))
					{
						DecodeTables.TJAYQX4ZsQ = DecodeTables.TJAYQX4ZsQ.Substring(0, sizeLength - 1);
						// A percentage is stored negated to set it apart from absolute sizes.
						// "150%" gives -150.
						declaration.ObQAdV1al = -KioheeXgkr(DecodeTables.TJAYQX4ZsQ);
						declaration.bPIQqlqkr |= 64;
					}
				}
			}

			if (DImW2V8Nf(css, "letter-spacing", out DecodeTables.TJAYQX4ZsQ))
			{
				DecodeTables.TJAYQX4ZsQ = DecodeTables.TJAYQX4ZsQ.Trim();
				int spacingLength = DecodeTables.TJAYQX4ZsQ.Length;
				if (spacingLength - 2 >= 0)
				{
					if (w0mpYUQqi(DecodeTables.TJAYQX4ZsQ.Substring(spacingLength - 2), "pt"))
					{
						DecodeTables.TJAYQX4ZsQ = DecodeTables.TJAYQX4ZsQ.Substring(0, spacingLength - 2);
						declaration.diz = KioheeXgkr(DecodeTables.TJAYQX4ZsQ) * 20;
						declaration.bPIQqlqkr |= 134217728;
					}
					else if (w0mpYUQqi(DecodeTables.TJAYQX4ZsQ.Substring(spacingLength - 2), "px"))
					{
						DecodeTables.TJAYQX4ZsQ = DecodeTables.TJAYQX4ZsQ.Substring(0, spacingLength - 2);
						int pixels = KioheeXgkr(DecodeTables.TJAYQX4ZsQ);
						declaration.diz = VELhJGUYZM(pixels);
						declaration.bPIQqlqkr |= 134217728;
					}
					else if (w0mpYUQqi(DecodeTables.TJAYQX4ZsQ.Substring(spacingLength - 2), "em"))
					{
						// Em spacing uses the font-size found earlier in this same text; a
						// percentage, stored negated, scales the default font. Font-size must
						// therefore stay parsed before letter-spacing. The number is read with a
						// point for decimals, and one that does not read gives 0.
						DecodeTables.TJAYQX4ZsQ = DecodeTables.TJAYQX4ZsQ.Substring(0, spacingLength - 2);
						double ems;
						double.TryParse(DecodeTables.TJAYQX4ZsQ, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out ems);
						int fontSize;
						if (C9ih2OU8Gh(declaration.bPIQqlqkr & 64))
						{
							fontSize = declaration.ObQAdV1al < 0 ? DecodeTables.xs5t0OODr5[0].A1VDXrsyd * 20 * -declaration.ObQAdV1al / 100 : declaration.ObQAdV1al;
						}
						else
						{
							fontSize = DecodeTables.xs5t0OODr5[0].A1VDXrsyd * 20;
						}
						declaration.diz = (int)(fontSize * ems);
						declaration.bPIQqlqkr |= 134217728;
					}
				}
			}

			if (DImW2V8Nf(css, "font-variant", out DecodeTables.TJAYQX4ZsQ) && w0mpYUQqi(DecodeTables.TJAYQX4ZsQ, "small-caps"))
			{
				declaration.tb98shIe9 |= 131072;
				declaration.bPIQqlqkr |= 16;
			}

			if (DImW2V8Nf(css, "text-decoration", out DecodeTables.TJAYQX4ZsQ))
			{
				// StartsWith means "underline line-through" sets only the underline. Each keyword
				// is honoured only at the start.
				if (DecodeTables.TJAYQX4ZsQ.StartsWith("underline"))
				{
					declaration.tb98shIe9 |= 1;
					declaration.bPIQqlqkr |= 1024;
				}
				if (DecodeTables.TJAYQX4ZsQ.StartsWith("line-through"))
				{
					declaration.tb98shIe9 |= 8;
					declaration.bPIQqlqkr |= 2048;
				}
			}

			if (DImW2V8Nf(css, "visibility", out DecodeTables.TJAYQX4ZsQ) && w0mpYUQqi(DecodeTables.TJAYQX4ZsQ, "hidden"))
			{
				declaration.tb98shIe9 |= 64;
				declaration.bPIQqlqkr |= rFRJ7ubibL;
			}

			if (DImW2V8Nf(css, "margin-left", out DecodeTables.TJAYQX4ZsQ))
			{
				int marginLeft = cxp(DecodeTables.TJAYQX4ZsQ, true, true, ref isPercent);
				if (isPercent)
				{
					// The percentage is negated, then scaled by the context width. A returned -25
					// with a width of 9000 gives 9000 * 25 / 100 = 2250 before d1VhD9V6NU.
					// isPercent is shared by every margin and the indent, so each call needs to
					// leave it set or cleared.
					marginLeft = context.jRRhcSfggp * -marginLeft / 100;
					marginLeft = d1VhD9V6NU(marginLeft);
				}
				declaration.djc = marginLeft;
				declaration.bPIQqlqkr |= 1;
			}

			if (DImW2V8Nf(css, "margin-right", out DecodeTables.TJAYQX4ZsQ))
			{
				int marginRight = cxp(DecodeTables.TJAYQX4ZsQ, true, true, ref isPercent);
				if (isPercent)
				{
					marginRight = context.jRRhcSfggp * -marginRight / 100;
					marginRight = d1VhD9V6NU(marginRight);
				}
				declaration.gAmjHJsSt = marginRight;
				declaration.bPIQqlqkr |= 2;
			}

			if (DImW2V8Nf(css, "margin-top", out DecodeTables.TJAYQX4ZsQ))
			{
				int marginTop = cxp(DecodeTables.TJAYQX4ZsQ, true, true, ref isPercent);
				if (isPercent)
				{
					marginTop = context.jRRhcSfggp * -marginTop / 100;
					marginTop = d1VhD9V6NU(marginTop);
				}
				declaration.YtvWACHsu = marginTop;
				declaration.bPIQqlqkr |= 1048576;
			}

			if (DImW2V8Nf(css, "margin-bottom", out DecodeTables.TJAYQX4ZsQ))
			{
				int marginBottom = cxp(DecodeTables.TJAYQX4ZsQ, true, true, ref isPercent);
				if (isPercent)
				{
					marginBottom = context.jRRhcSfggp * -marginBottom / 100;
					marginBottom = d1VhD9V6NU(marginBottom);
				}
				declaration.dji = marginBottom;
				declaration.bPIQqlqkr |= 2097152;
			}

			if (DImW2V8Nf(css, "color", out DecodeTables.TJAYQX4ZsQ))
			{
				declaration.eGHNfxjSh = PBVJMMRqv(DecodeTables.TJAYQX4ZsQ);
				declaration.bPIQqlqkr |= 256;
			}

			if (DImW2V8Nf(css, "background", out DecodeTables.TJAYQX4ZsQ) && unhobvoj0(DecodeTables.TJAYQX4ZsQ, "transparent") != 0)
			{
				declaration.xuktewrns = PBVJMMRqv(DecodeTables.TJAYQX4ZsQ);
				declaration.bPIQqlqkr |= 512;
			}

			// Both properties write the same field, so background-color wins over background when
			// both are present.
			if (DImW2V8Nf(css, "background-color", out DecodeTables.TJAYQX4ZsQ) && unhobvoj0(DecodeTables.TJAYQX4ZsQ, "transparent") != 0)
			{
				declaration.xuktewrns = PBVJMMRqv(DecodeTables.TJAYQX4ZsQ);
				declaration.bPIQqlqkr |= 512;
			}

			if (DImW2V8Nf(css, "vertical-align", out DecodeTables.TJAYQX4ZsQ))
			{
				// The alignment is reset first. An unknown keyword leaves 0 with no flag set.
				// super and sub set text bits instead and also leave 0 here.
				declaration.djk = 0;
				if (w0mpYUQqi(DecodeTables.TJAYQX4ZsQ, "baseline"))
				{
					declaration.djk = 4;
					declaration.bPIQqlqkr |= 4096;
				}
				else if (w0mpYUQqi(DecodeTables.TJAYQX4ZsQ, "top"))
				{
					declaration.djk = 1;
					declaration.bPIQqlqkr |= 4096;
				}
				else if (w0mpYUQqi(DecodeTables.TJAYQX4ZsQ, "bottom"))
				{
					declaration.djk = 2;
					declaration.bPIQqlqkr |= 4096;
				}
				else if (w0mpYUQqi(DecodeTables.TJAYQX4ZsQ, "middle"))
				{
					declaration.djk = 3;
					declaration.bPIQqlqkr |= 4096;
				}
				else if (w0mpYUQqi(DecodeTables.TJAYQX4ZsQ, "super"))
				{
					declaration.tb98shIe9 |= 16;
					declaration.bPIQqlqkr |= 8192;
				}
				else if (w0mpYUQqi(DecodeTables.TJAYQX4ZsQ, "sub"))
				{
					declaration.tb98shIe9 |= 32;
					declaration.bPIQqlqkr |= 16384;
				}
			}

			if (DImW2V8Nf(css, "text-transform", out DecodeTables.TJAYQX4ZsQ))
			{
				if (w0mpYUQqi(DecodeTables.TJAYQX4ZsQ, "capitalize") || w0mpYUQqi(DecodeTables.TJAYQX4ZsQ, "uppercase"))
				{
					declaration.tb98shIe9 |= 65536;
					declaration.bPIQqlqkr |= 32768;
				}
			}

			if (DImW2V8Nf(css, "text-align", out DecodeTables.TJAYQX4ZsQ))
			{
				if (w0mpYUQqi(DecodeTables.TJAYQX4ZsQ, "right"))
				{
					declaration.alq2FH5jq |= 2;
				}
				else if (w0mpYUQqi(DecodeTables.TJAYQX4ZsQ, "center"))
				{
					declaration.alq2FH5jq |= 1;
				}
				else if (w0mpYUQqi(DecodeTables.TJAYQX4ZsQ, "justify"))
				{
					declaration.alq2FH5jq |= 2048;
				}
				else
				{
					// Every other value, including left, selects 1024. The alignment flag is set
					// even then. Bits are ORed, so this never clears an earlier alignment.
					declaration.alq2FH5jq |= 1024;
				}
				declaration.bPIQqlqkr |= 65536;
			}

			if (DImW2V8Nf(css, "text-indent", out DecodeTables.TJAYQX4ZsQ))
			{
				int indent = cxp(DecodeTables.TJAYQX4ZsQ, true, true, ref isPercent);
				if (isPercent)
				{
					indent = context.jRRhcSfggp * -indent / 100;
					indent = d1VhD9V6NU(indent);
				}
				declaration.djb = indent;
				declaration.bPIQqlqkr |= 4;
			}

			if (DImW2V8Nf(css, "width", out DecodeTables.TJAYQX4ZsQ))
			{
				// Unlike margins and indent, these sizes are stored as returned and are not
				// resolved against the element width.
				declaration.djl = cxp(DecodeTables.TJAYQX4ZsQ, true, true, ref CssHelpers.X4rTUteBfG);
				declaration.bPIQqlqkr |= 131072;
			}

			if (DImW2V8Nf(css, "height", out DecodeTables.TJAYQX4ZsQ))
			{
				declaration.dja = cxp(DecodeTables.TJAYQX4ZsQ, true, true, ref CssHelpers.X4rTUteBfG);
				declaration.bPIQqlqkr |= 262144;
			}

			if (DImW2V8Nf(css, "padding-left", out DecodeTables.TJAYQX4ZsQ))
			{
				declaration.dje = cxp(DecodeTables.TJAYQX4ZsQ, true, true, ref CssHelpers.X4rTUteBfG);
				declaration.djh |= 256;
			}

			if (DImW2V8Nf(css, "padding-right", out DecodeTables.TJAYQX4ZsQ))
			{
				declaration.djf = cxp(DecodeTables.TJAYQX4ZsQ, true, true, ref CssHelpers.X4rTUteBfG);
				declaration.djh |= 512;
			}

			if (DImW2V8Nf(css, "padding-top", out DecodeTables.TJAYQX4ZsQ))
			{
				declaration.rFwqyVQLN = cxp(DecodeTables.TJAYQX4ZsQ, true, true, ref CssHelpers.X4rTUteBfG);
				declaration.djh |= 1024;
			}

			if (DImW2V8Nf(css, "padding-bottom", out DecodeTables.TJAYQX4ZsQ))
			{
				declaration.djd = cxp(DecodeTables.TJAYQX4ZsQ, true, true, ref CssHelpers.X4rTUteBfG);
				declaration.djh |= 2048;
			}

			if (DImW2V8Nf(css, "border", out DecodeTables.TJAYQX4ZsQ))
			{
				string border = DecodeTables.TJAYQX4ZsQ;
				jZGPZZQB9(context, border, out hasWidth, out borderWidth, out hasColor, out borderColor);
				if (hasWidth)
				{
					declaration.k5icBEn7A = borderWidth;
					declaration.bPIQqlqkr |= 4194304;
				}
				if (hasColor)
				{
					declaration.Pf7Y8pEHy = borderColor;
					declaration.bPIQqlqkr |= 8388608;
				}
			}

			// Side borders come after the shorthand, so they replace its values side by side.
			// Their width and colour bits pair up per side: top 1/2, bottom 4/8, left 16/32, right
			// 64/128.
			if (DImW2V8Nf(css, "border-top", out DecodeTables.TJAYQX4ZsQ))
			{
				string borderTop = DecodeTables.TJAYQX4ZsQ;
				jZGPZZQB9(context, borderTop, out hasWidth, out borderWidth, out hasColor, out borderColor);
				if (hasWidth)
				{
					declaration.diy = borderWidth;
					declaration.djh |= 1;
				}
				if (hasColor)
				{
					declaration.pBwUe4w33 = borderColor;
					declaration.djh |= 2;
				}
			}

			if (DImW2V8Nf(css, "border-bottom", out DecodeTables.TJAYQX4ZsQ))
			{
				string borderBottom = DecodeTables.TJAYQX4ZsQ;
				jZGPZZQB9(context, borderBottom, out hasWidth, out borderWidth, out hasColor, out borderColor);
				if (hasWidth)
				{
					declaration.isPJ07Ikn = borderWidth;
					declaration.djh |= 4;
				}
				if (hasColor)
				{
					declaration.A1VDXrsyd = borderColor;
					declaration.djh |= 8;
				}
			}

			if (DImW2V8Nf(css, "border-left", out DecodeTables.TJAYQX4ZsQ))
			{
				string borderLeft = DecodeTables.TJAYQX4ZsQ;
				jZGPZZQB9(context, borderLeft, out hasWidth, out borderWidth, out hasColor, out borderColor);
				if (hasWidth)
				{
					declaration.vD3TgZ5Od = borderWidth;
					declaration.djh |= 16;
				}
				if (hasColor)
				{
					declaration.iS3fo4qpB = borderColor;
					declaration.djh |= 32;
				}
			}

			if (DImW2V8Nf(css, "border-right", out DecodeTables.TJAYQX4ZsQ))
			{
				string borderRight = DecodeTables.TJAYQX4ZsQ;
				jZGPZZQB9(context, borderRight, out hasWidth, out borderWidth, out hasColor, out borderColor);
				if (hasWidth)
				{
					declaration.bOsMsW7QD = borderWidth;
					declaration.djh |= 64;
				}
				if (hasColor)
				{
					declaration.b22dmvwn8 = borderColor;
					declaration.djh |= 128;
				}
			}

			// Border widths are made to depend on the style. The width flags are cleared first and
			// set again only for sides whose style leaaDmtPJh accepts. Bits 85 are the four side
			// width bits 1|4|16|64 (top, bottom, left, right), so a rejected style such as none
			// leaves that side without a width.
			if (DImW2V8Nf(css, "border-style", out DecodeTables.TJAYQX4ZsQ))
			{
				bool hadBorderWidth = C9ih2OU8Gh(declaration.bPIQqlqkr & 4194304);
				bool hadSideWidths = C9ih2OU8Gh(declaration.djh & 85);
				CssHelpers.dgc(ref declaration.bPIQqlqkr, 4194304);
				CssHelpers.dgc(ref declaration.djh, 85);
				// When only the shorthand border gave a width, it is copied to all four sides
				// first. This way the sides that get their flag back have a value to go with it.
				if (hadBorderWidth && !hadSideWidths)
				{
					declaration.bOsMsW7QD = declaration.k5icBEn7A;
					declaration.vD3TgZ5Od = declaration.k5icBEn7A;
					declaration.isPJ07Ikn = declaration.k5icBEn7A;
					declaration.diy = declaration.k5icBEn7A;
					declaration.b22dmvwn8 = declaration.Pf7Y8pEHy;
					declaration.iS3fo4qpB = declaration.Pf7Y8pEHy;
					declaration.A1VDXrsyd = declaration.Pf7Y8pEHy;
					declaration.pBwUe4w33 = declaration.Pf7Y8pEHy;
				}

				string styleValue = DecodeTables.TJAYQX4ZsQ;
				// The split is on single spaces, so a double space adds an empty token and changes
				// the count. A count above four matches no case, which leaves every width flag
				// cleared.
				string[] styles = styleValue.Split(new char[] { ' ' });
				switch (styles.Length)
				{
				case 1:
					if (leaDmtPJh(context, styles[0]))
					{
						if (hadBorderWidth)
						{
							declaration.bPIQqlqkr |= 4194304;
						}
						if (hadSideWidths)
						{
							declaration.djh |= 85;
						}
					}
					break;
				// Two tokens: the first sets top and bottom (1|4 = 5), the second sets left and
				// right (16|64 = 80).
				case 2:
					if (leaDmtPJh(context, styles[0]))
					{
						declaration.djh |= 5;
					}
					if (leaDmtPJh(context, styles[1]))
					{
						declaration.djh |= 80;
					}
					break;
				// Three tokens: top, then left and right together, then bottom.
				case 3:
					if (leaDmtPJh(context, styles[0]))
					{
						declaration.djh |= 1;
					}
					if (leaDmtPJh(context, styles[1]))
					{
						declaration.djh |= 80;
					}
					if (leaDmtPJh(context, styles[2]))
					{
						declaration.djh |= 4;
					}
					break;
				// Four tokens run clockwise: top, right, bottom, left.
				case 4:
					if (leaDmtPJh(context, styles[0]))
					{
						declaration.djh |= 1;
					}
					if (leaDmtPJh(context, styles[1]))
					{
						declaration.djh |= 64;
					}
					if (leaDmtPJh(context, styles[2]))
					{
						declaration.djh |= 4;
					}
					if (leaDmtPJh(context, styles[3]))
					{
						declaration.djh |= 16;
					}
					break;
				}
			}

			if (DImW2V8Nf(css, "page-break-before", out DecodeTables.TJAYQX4ZsQ) && DecodeTables.TJAYQX4ZsQ.StartsWith("always"))
			{
				declaration.bPIQqlqkr |= 33554432;
			}

			if (DImW2V8Nf(css, "page-break-after", out DecodeTables.TJAYQX4ZsQ) && DecodeTables.TJAYQX4ZsQ.StartsWith("always"))
			{
				declaration.bPIQqlqkr |= 67108864;
			}

			return true;
		}
	}
}
