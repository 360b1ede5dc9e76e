/*
 * Checks ToRoman: the bool chooses upper or lower case, zero gives an empty string, and for 12345
 * only 2345 is written in letters, after a leading "!".
 */
using App.RomanNumerals;
using Xunit;

namespace Library.Tests
{
	public class RomanNumeralTests
	{
		[Fact]
		public void ToRomanWritesNumbersInUpperAndLowerCase()
		{
			RomanNumeralConverter converter = new RomanNumeralConverter();
			Assert.Equal("MCMXCIV", converter.ToRoman(1994, true));
			Assert.Equal("xlii", converter.ToRoman(42, false));
			Assert.Equal("MMMCDIX", converter.ToRoman(3409, true));
		}

		[Fact]
		public void ToRomanGivesNothingForZeroAndMarksDigitsPastThousands()
		{
			RomanNumeralConverter converter = new RomanNumeralConverter();
			Assert.Equal("", converter.ToRoman(0, true));
			Assert.Equal("!MMCCCXLV", converter.ToRoman(12345, true));
		}
	}
}
