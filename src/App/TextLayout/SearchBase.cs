using System;
using System.Drawing;
using System.Text;
using App.Rendering;

namespace JkbwinuxfxxSKCnrRLW
{
	/// <summary>
	/// The RTF reading helpers, and the document that reading fills.
	/// </summary>
	internal partial class SearchBase
	{
		internal LayoutState LayoutState = new LayoutState();

		/// <summary>
		/// Reads one token; false at the end of the text. Line breaks are skipped.
		/// </summary>
		internal bool TokenizeRtf(RenderConstants.Cursor cursor)
		{
			cursor.IsGroupStart = cursor.IsGroupEnd = cursor.IsControlWord = cursor.IsIgnorable = false;
			cursor.Keyword = "";
			cursor.KeywordLength = cursor.Parameter = 0;
			cursor.RawParameter = 0;
			do
			{
				if (!ReadChar(cursor))
				{
					return false;
				}
			}
			while (cursor.CurrentChar == '\r' || cursor.CurrentChar == '\n');
			if (cursor.CurrentChar == '{')
			{
				cursor.Depth++;
				if (cursor.Depth >= cursor.States.Length)
				{
					cursor.States = ResizeArray(cursor.States, cursor.States.Length * 2);
				}
				cursor.States[cursor.Depth] = cursor.States[cursor.Depth - 1];
				cursor.IsGroupStart = true;
				return true;
			}
			if (cursor.CurrentChar == '}')
			{
				cursor.Depth--;
				cursor.IsGroupEnd = true;
				return true;
			}
			StringBuilder text = new StringBuilder();
			if (cursor.CurrentChar != '\\')
			{
				// Text runs to the next group or control word.
				while (cursor.CurrentChar >= 0 && cursor.CurrentChar != '{' && cursor.CurrentChar != '}' && cursor.CurrentChar != '\\')
				{
					if (cursor.CurrentChar != '\r' && cursor.CurrentChar != '\n')
					{
						text.Append((char)cursor.CurrentChar);
					}
					ReadChar(cursor);
				}
				UngetChar(cursor);
				cursor.Keyword = text.ToString();
				cursor.KeywordLength = text.Length;
				return true;
			}
			cursor.IsControlWord = true;
			if (!ReadChar(cursor))
			{
				return false;
			}
			if (cursor.CurrentChar == '*')
			{
				bool read = TokenizeRtf(cursor);
				cursor.IsIgnorable = true;
				return read;
			}
			if (!char.IsLetter((char)cursor.CurrentChar))
			{
				// A control symbol; \'hh carries its byte as the parameter.
				cursor.Keyword = new string((char)cursor.CurrentChar, 1);
				if (cursor.CurrentChar == '\'' && ReadHexByte(cursor))
				{
					cursor.Parameter = cursor.CurrentChar;
				}
				return true;
			}
			while (cursor.CurrentChar >= 0 && char.IsLetter((char)cursor.CurrentChar))
			{
				text.Append((char)cursor.CurrentChar);
				ReadChar(cursor);
			}
			cursor.Keyword = text.ToString();
			cursor.KeywordLength = text.Length;
			text.Length = 0;
			if (cursor.CurrentChar == '-')
			{
				text.Append('-');
				ReadChar(cursor);
			}
			while (cursor.CurrentChar >= 0 && char.IsDigit((char)cursor.CurrentChar))
			{
				text.Append((char)cursor.CurrentChar);
				ReadChar(cursor);
			}
			long.TryParse(text.ToString(), out cursor.RawParameter);
			cursor.Parameter = (int)cursor.RawParameter;
			if (cursor.CurrentChar != ' ')
			{
				UngetChar(cursor);
			}
			return true;
		}

		private bool ReadChar(RenderConstants.Cursor cursor)
		{
			if (cursor.PushedBack.Count > 0)
			{
				cursor.CurrentChar = cursor.PushedBack.Pop();
				return true;
			}
			if (cursor.Position >= cursor.Text.Length)
			{
				cursor.CurrentChar = -1;
				return false;
			}
			cursor.CurrentChar = cursor.Text[cursor.Position++];
			return true;
		}

		/// <summary>
		/// Pushes CurrentChar back, to be read again; nothing at the end of the text.
		/// </summary>
		internal void UngetChar(RenderConstants.Cursor cursor)
		{
			if (cursor.CurrentChar >= 0)
			{
				cursor.PushedBack.Push(cursor.CurrentChar);
			}
		}

		/// <summary>
		/// Reads two hex digits, white space skipped, into CurrentChar; false at any other
		/// character, which stays in CurrentChar.
		/// </summary>
		internal bool ReadHexByte(RenderConstants.Cursor cursor)
		{
			int value = 0;
			for (int i = 0; i < 2; i++)
			{
				do
				{
					if (!ReadChar(cursor))
					{
						return false;
					}
				}
				while (char.IsWhiteSpace((char)cursor.CurrentChar));
				int digit = Uri.IsHexDigit((char)cursor.CurrentChar) ? Uri.FromHex((char)cursor.CurrentChar) : -1;
				if (digit < 0)
				{
					return false;
				}
				value = value * 16 + digit;
			}
			cursor.CurrentChar = value;
			return true;
		}

		internal bool ReadBinaryByte(RenderConstants.Cursor cursor)
		{
			if (!ReadChar(cursor))
			{
				return false;
			}
			cursor.CurrentChar &= 255;
			return true;
		}

		/// <summary>
		/// Reads the text of the current group, with \\ \{ \} and \'hh decoded, up to the brace
		/// that closes it; 0 when read, 1 when the text ends first.
		/// </summary>
		internal int ReadText(RenderConstants.Cursor cursor, out string text)
		{
			StringBuilder value = new StringBuilder();
			int nesting = 0;
			text = "";
			while (ReadChar(cursor))
			{
				int ch = cursor.CurrentChar;
				if (ch == '}' && nesting-- == 0)
				{
					UngetChar(cursor);
					text = value.ToString();
					return 0;
				}
				if (ch == '{')
				{
					nesting++;
				}
				else if (ch == '\\')
				{
					if (!ReadChar(cursor))
					{
						break;
					}
					if (cursor.CurrentChar == '\\' || cursor.CurrentChar == '{' || cursor.CurrentChar == '}')
					{
						value.Append((char)cursor.CurrentChar);
					}
					else if (cursor.CurrentChar == '\'' && ReadHexByte(cursor))
					{
						value.Append((char)cursor.CurrentChar);
					}
					else
					{
						// Another control word is left out, with its delimiting space.
						while (ReadChar(cursor) && (char.IsLetterOrDigit((char)cursor.CurrentChar) || cursor.CurrentChar == '-'))
						{
						}
						if (cursor.CurrentChar != ' ')
						{
							UngetChar(cursor);
						}
					}
				}
				else if (ch != '\r' && ch != '\n')
				{
					value.Append((char)ch);
				}
			}
			return 1;
		}

		/// <summary>
		/// Skips to the end of the current group, its closing brace included.
		/// </summary>
		internal void SkipGroup(RenderConstants.Cursor cursor)
		{
			int depth = cursor.Depth;
			while (cursor.Depth >= depth && TokenizeRtf(cursor))
			{
			}
		}

		internal int CompareKeyword(string a, string b)
		{
			return string.CompareOrdinal(a, b);
		}

		internal bool IsSet(int bits)
		{
			return bits != 0;
		}

		internal bool IsClear(int bits)
		{
			return bits == 0;
		}

		/// <summary>
		/// The whole number in the text, 0 when there is none.
		/// </summary>
		internal int ParseInt(string text)
		{
			int value;
			return int.TryParse(text.Trim(), out value) ? value : 0;
		}

		internal T[] ResizeArray<T>(T[] array, int length)
		{
			T[] resized = new T[length];
			if (array != null)
			{
				Array.Copy(array, resized, Math.Min(array.Length, length));
			}
			return resized;
		}

		/// <summary>
		/// value * numerator / denominator; the value itself when the denominator is 0.
		/// </summary>
		internal int ConvertUnits(int value, int numerator, int denominator)
		{
			return denominator == 0 ? value : (int)((long)value * numerator / denominator);
		}

		/// <summary>
		/// EMUs to twips.
		/// </summary>
		internal int EmuToTwips(int emu)
		{
			return emu / 635;
		}

		/// <summary>
		/// An RTF colour number, 0x00BBGGRR, to a colour.
		/// </summary>
		internal Color ColorFromRtf(int color)
		{
			return Color.FromArgb(color & 255, (color >> 8) & 255, (color >> 16) & 255);
		}

		/// <summary>
		/// Twips to horizontal units.
		/// </summary>
		internal double TwipsToHorizontalUnits(int twips)
		{
			return (double)twips * LayoutState.HorizontalUnit / 1440;
		}

		/// <summary>
		/// Pixels to horizontal units.
		/// </summary>
		internal int PixelsToHorizontalUnits(int pixels)
		{
			return ConvertUnits(pixels, LayoutState.HorizontalUnit, LayoutState.PixelUnit);
		}

		/// <summary>
		/// Pixels to vertical units.
		/// </summary>
		internal int PixelsToVerticalUnits(int pixels)
		{
			return ConvertUnits(pixels, LayoutState.VerticalUnit, LayoutState.PixelUnit);
		}
	}
}
