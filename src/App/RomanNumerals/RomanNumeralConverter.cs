/*
 * Converts a non-negative int to a Roman numeral by splitting it into decimal digits and mapping
 * each digit through a table chosen by its place. Thousands become repeated "M", higher places
 * become "!", and the result is lowercased on request.
 */
using System;
using JkbwinuxfxxSKCnrRLW;
namespace App.RomanNumerals
{
	internal partial class RomanNumeralConverter : SearchBase
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal string ToRoman(int num, bool upper)
		{
			string text = "";
			int position = 1;
			// Digits are consumed least significant first and prepended, with position as the
			// position; zero or negative input skips the loop and yields an empty string.
			while (num > 0)
			{
				// Splits off the lowest digit without the % operator: for 347, quotient is 34 and
				// digit is 7.
				int quotient = num / 10;
				int digit = num - 10 * quotient;
				num = quotient;
				switch (position)
				{
				// Units run only on the first pass while text is still empty, so these cases
				// assign rather than prepend.
				case 1:
					switch (digit)
					{
					case 1:
						text = "I";
						break;
					case 2:
						text = "II";
						break;
					case 3:
						text = "III";
						break;
					case 4:
						text = "IV";
						break;
					case 5:
						text = "V";
						break;
					case 6:
						text = "VI";
						break;
					case 7:
						text = "VII";
						break;
					case 8:
						text = "VIII";
						break;
					case 9:
						text = "IX";
						break;
					}
					break;
				// In every place a zero digit matches no case and leaves text unchanged, so 205
				// gives "CCV".
				case 2:
					switch (digit)
					{
					case 1:
						text = "X" + text;
						break;
					case 2:
						text = "XX" + text;
						break;
					case 3:
						text = "XXX" + text;
						break;
					case 4:
						text = "XL" + text;
						break;
					case 5:
						text = "L" + text;
						break;
					case 6:
						text = "LX" + text;
						break;
					case 7:
						text = "LXX" + text;
						break;
					case 8:
						text = "LXXX" + text;
						break;
					case 9:
						text = "XC" + text;
						break;
					}
					break;
				case 3:
					switch (digit)
					{
					case 1:
						text = "C" + text;
						break;
					case 2:
						text = "CC" + text;
						break;
					case 3:
						text = "CCC" + text;
						break;
					case 4:
						text = "CD" + text;
						break;
					case 5:
						text = "D" + text;
						break;
					case 6:
						text = "DC" + text;
						break;
					case 7:
						text = "DCC" + text;
						break;
					case 8:
						text = "DCCC" + text;
						break;
					case 9:
						text = "CM" + text;
						break;
					}
					break;
				case 4:
					// Prepends one "M" per unit of the digit with no upper limit, so 3000 gives
					// "MMM".
					while (digit-- > 0)
					{
						text = "M" + text;
					}
					break;
				// Each digit past thousands adds one "!" whatever its value, even zero. 12345 with
				// upper case gives "!MMCCCXLV".
				default:
					text = "!" + text;
					break;
				}
				position++;
			}
			// Lowercasing once at the end keeps the tables upper case only.
			if (!upper)
			{
				text = text.ToLower();
			}
			return text;
		}
	}
}
