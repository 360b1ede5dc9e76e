using System;
using System.Drawing;
using System.Globalization;

namespace CssParsing
{
	internal class CellStyleBase
	{
		/// <summary>
		/// The flag bit of visibility: hidden.
		/// </summary>
		internal const int HiddenFlag = 524288;

		private static readonly string[] BorderStyles = { "none", "hidden", "dotted", "dashed", "solid", "double", "groove", "ridge", "inset", "outset" };

		/// <summary>
		/// Finds a property by its whole name in a style text and gives its value, trimmed.
		/// </summary>
		internal bool TryGetProperty(string css, string name, out string value)
		{
			foreach (string declaration in css.Split(';'))
			{
				int colon = declaration.IndexOf(':');
				if (colon > 0 && EqualsIgnoreCase(declaration.Substring(0, colon).Trim(), name))
				{
					value = declaration.Substring(colon + 1).Trim();
					return true;
				}
			}
			value = null;
			return false;
		}

		internal bool EqualsIgnoreCase(string a, string b)
		{
			return CompareIgnoreCase(a, b) == 0;
		}

		internal int CompareIgnoreCase(string a, string b)
		{
			return string.Compare(a, b, StringComparison.OrdinalIgnoreCase);
		}

		/// <summary>
		/// The whole number that the text starts with, 0 when there is none.
		/// </summary>
		internal int ParseInt(string text)
		{
			text = text.Trim();
			int end = text.StartsWith("-") ? 1 : 0;
			while (end < text.Length && char.IsDigit(text[end]))
			{
				end++;
			}
			int number;
			return int.TryParse(text.Substring(0, end), out number) ? number : 0;
		}

		internal int PixelsToTwips(int pixels)
		{
			return pixels * 15;
		}

		internal bool IsSet(int bits)
		{
			return bits != 0;
		}

		/// <summary>
		/// A length in twips; a percentage gives its number negated and sets isPercent, or 0 where
		/// percentages are not allowed. A negative length gives 0 where negatives are not allowed.
		/// </summary>
		internal int ParseLength(string value, bool allowPercent, bool allowNegative, ref bool isPercent)
		{
			isPercent = false;
			value = value.Trim().ToLowerInvariant();
			int unitStart = value.Length;
			while (unitStart > 0 && (char.IsLetter(value[unitStart - 1]) || value[unitStart - 1] == '%'))
			{
				unitStart--;
			}
			double number;
			if (!double.TryParse(value.Substring(0, unitStart), NumberStyles.Float, CultureInfo.InvariantCulture, out number))
			{
				return 0;
			}
			double twips;
			switch (value.Substring(unitStart))
			{
			case "%":
				isPercent = allowPercent;
				return allowPercent ? -(int)number : 0;
			case "pt":
				twips = number * 20;
				break;
			case "in":
				twips = number * 1440;
				break;
			case "cm":
				twips = number * 1440 / 2.54;
				break;
			case "mm":
				twips = number * 144 / 2.54;
				break;
			case "em":
				twips = number * DecodeTables.Fonts[0].Size * 20;
				break;
			default:
				twips = number * 15;
				break;
			}
			return twips < 0 && !allowNegative ? 0 : (int)Math.Round(twips);
		}

		/// <summary>
		/// Rounds a length in twips to whole pixels.
		/// </summary>
		internal int RoundToPixels(int twips)
		{
			return PixelsToTwips((int)Math.Round(twips / 15.0));
		}

		/// <summary>
		/// A colour: #rrggbb, #rgb, rgb(r, g, b) or a colour name.
		/// </summary>
		internal Color ParseColor(string text)
		{
			text = text.Trim();
			if (text.StartsWith("#") && text.Length == 4)
			{
				text = "#" + text[1] + text[1] + text[2] + text[2] + text[3] + text[3];
			}
			if (text.StartsWith("#") && text.Length == 7)
			{
				int rgb;
				if (int.TryParse(text.Substring(1), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out rgb))
				{
					return Color.FromArgb(rgb >> 16, (rgb >> 8) & 255, rgb & 255);
				}
			}
			else if (text.StartsWith("rgb(", StringComparison.OrdinalIgnoreCase) && text.EndsWith(")"))
			{
				string[] parts = text.Substring(4, text.Length - 5).Split(',');
				if (parts.Length == 3)
				{
					return Color.FromArgb(ParseInt(parts[0]) & 255, ParseInt(parts[1]) & 255, ParseInt(parts[2]) & 255);
				}
			}
			else
			{
				Color named = Color.FromName(text);
				if (named.IsKnownColor)
				{
					return named;
				}
			}
			return Color.Empty;
		}

		/// <summary>
		/// Reads a border shorthand such as "1px solid red": its width and colour, in any order
		/// with the style. A style that draws nothing gives the width 0.
		/// </summary>
		internal void ParseBorder(CssHelpers.ElementContext context, string text, out bool hasWidth, out int width, out bool hasColor, out Color color)
		{
			hasWidth = hasColor = false;
			width = 0;
			color = Color.Empty;
			bool isPercent = false;
			int start = 0;
			int parentheses = 0;
			for (int i = 0; i <= text.Length; i++)
			{
				if (i < text.Length && (text[i] != ' ' || parentheses > 0))
				{
					parentheses += text[i] == '(' ? 1 : text[i] == ')' ? -1 : 0;
					continue;
				}
				string token = text.Substring(start, i - start);
				start = i + 1;
				if (token.Length == 0 || IsDrawnBorderStyle(context, token))
				{
					continue;
				}
				if (Array.IndexOf(BorderStyles, token.ToLowerInvariant()) >= 0)
				{
					hasWidth = true;
					width = 0;
				}
				else if (EqualsIgnoreCase(token, "thin") || EqualsIgnoreCase(token, "medium") || EqualsIgnoreCase(token, "thick"))
				{
					hasWidth = true;
					width = EqualsIgnoreCase(token, "thin") ? 15 : EqualsIgnoreCase(token, "medium") ? 45 : 75;
				}
				else if (char.IsDigit(token[0]) || token[0] == '.')
				{
					hasWidth = true;
					width = ParseLength(token, false, false, ref isPercent);
				}
				else
				{
					color = ParseColor(token);
					hasColor = !color.IsEmpty;
				}
			}
		}

		/// <summary>
		/// Whether a border style draws: false for none, hidden and what is no border style.
		/// </summary>
		internal bool IsDrawnBorderStyle(CssHelpers.ElementContext context, string style)
		{
			int index = Array.IndexOf(BorderStyles, style.Trim().ToLowerInvariant());
			return index >= 2;
		}
	}
}
