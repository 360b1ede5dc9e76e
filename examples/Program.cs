/*
 * Runs the logging, recipient-property, RTF, CSS and Roman numeral parts one after another and
 * prints what each gives back. No state passes from one section to the next.
 */
using System;
using App.Rendering;
using App.RomanNumerals;
using App.TextLayout;
using Aspose.Network.Logging;
using Aspose.Network.Outlook;
using CssParsing;

namespace Example
{
	/// <summary>
	/// Uses each part of the library once, as a caller would, and prints what it got.
	/// </summary>
	internal static class Program
	{
		private static void Main()
		{
			ConsoleAppender appender = new ConsoleAppender();
			appender.Append(new LogEntry("Example started."));
			appender.Append(new LogEntry("Logging through a ConsoleAppender."));

			MapiRecipientPropertyStream stream = new MapiRecipientPropertyStream();
			// Properties are keyed by long tags. ToBytes writes 8 zero bytes and then 16 bytes for
			// each property, so these two entries print as 40 bytes, which BitConverter.ToString
			// joins with dashes.
			stream.Properties[0x0FFE0003L] = new MapiProperty { IsSigned = true, Data = BitConverter.GetBytes(6) };
			stream.Properties[0x3A40000BL] = new MapiProperty { IsSigned = false, Data = new byte[] { 1 } };
			Console.WriteLine("Recipient property stream: " + BitConverter.ToString(stream.ToBytes()));

			// A 2 by 1 pixel DIB, and a rectangle filled red with a blue line 2 points wide.
			string rtf = @"{\rtf1 {\pict\dibitmap0\picwgoal600\pichgoal300 "
				+ "280000000200000001000000010018000000000008000000130b0000130b00000000000000000000"
				+ "0000ff00ff000000}"
				+ @"{\shp{\*\shpinst\shpleft1440\shptop720\shpright4320\shpbottom2160"
				+ @"{\sp{\sn shapeType}{\sv 1}}{\sp{\sn fillColor}{\sv 255}}{\sp{\sn lineColor}{\sv 16711680}}"
				+ @"{\sp{\sn lineWidth}{\sv 25400}}}}}";
			LayoutState document = RtfReader.Read(rtf);
			// A picture is reached through its object, whose Tile is an index into document.Tiles.
			LayoutState.TileInfo picture = document.Tiles[document.Objects[0].Tile];
			Console.WriteLine("Picture: {0} x {1} pixels, shown {2} x {3} twips", picture.PixelWidth, picture.PixelHeight, picture.Width, picture.Height);
			// Shapes are stored from slot 1, so ShapeCount is also the slot of the last shape
			// read.
			LayoutState.ShapeEntry shape = document.Shapes[document.ShapeCount];
			Console.WriteLine("Shape: left {0}, top {1}, width {2}, height {3} twips; fill {4}, line {5}, line width {6} twips",
				shape.Left, shape.Top, shape.Width, shape.Height, shape.FillColor.Name, shape.LineColor.Name, shape.LineWidth);

			string css = "font-family: Georgia, serif; font-size: 14pt; color: #008000; margin-left: 10%; border: 2px solid navy";
			CssHelpers.StyleDeclaration style;
			// The result of TryParseStyle is ignored here. With Width 9000 the 10% margin comes
			// out as 900 twips, 14pt as 280 twips and the 2px border as 30 twips.
			new CssCellStyler().TryParseStyle(new CssHelpers.ElementContext { Width = 9000 }, css, css.Length, out style);
			Console.WriteLine("Style: font {0}, size {1} twips, colour {2}, left margin {3} twips, border {4} twips {5}",
				style.FontFamily, style.FontSize, style.Color.Name, style.MarginLeft, style.BorderWidth, style.BorderColor.Name);

			RomanNumeralConverter converter = new RomanNumeralConverter();
			// Prints MMXXVI and XLIX, and with false it prints the lowercase xiv.
			Console.WriteLine("Roman numerals: {0}, {1}, {2}", converter.ToRoman(2026, true), converter.ToRoman(49, true), converter.ToRoman(14, false));
		}
	}
}
