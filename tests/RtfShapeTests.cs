/*
 * Builds \shp groups as text and checks the shape entries, tiles, objects and lines that
 * RtfReader.Read makes from them. Shape slots start at 1. The last test drives FieldParser token
 * by token on a cursor that has first been set as RenderConstants.DefaultContext.
 */
using System.Drawing;
using System.Drawing.Imaging;
using App.Rendering;
using App.TextLayout;
using Xunit;

namespace Library.Tests
{
	public class RtfShapeTests
	{
		private static string Shape(string place, params string[] properties)
		{
			// Each name=value entry becomes an \sp pair split at the first '='. An entry with no
			// '=' is copied in as it is, so raw groups passed here must contain no '='.
			string text = @"{\shp{\*\shpinst" + place;
			foreach (string property in properties)
			{
				int equals = property.IndexOf('=');
				text += equals < 0 ? property : @"{\sp{\sn " + property.Substring(0, equals) + @"}{\sv " + property.Substring(equals + 1) + "}}";
			}
			return text + "}}";
		}

		private const string Place = @"\shpleft1000\shptop2000\shpright4000\shpbottom3000";

		[Fact]
		public void RectangleGivesAShapeEntryWithItsPlaceColoursAndLineWidth()
		{
			LayoutState document = RtfReader.Read(@"{\rtf1 " + Shape(Place, "shapeType=1", "fillColor=255", "lineColor=16711680", "lineWidth=25400") + "}");
			Assert.Equal(1, document.ShapeCount);
			LayoutState.ShapeEntry shape = document.Shapes[1];
			Assert.True(shape.InUse);
			Assert.Equal(1000, shape.Left);
			Assert.Equal(2000, shape.Top);
			Assert.Equal(3000, shape.Width);
			Assert.Equal(1000, shape.Height);
			// Colours keep red in the low byte, so 255 is red and 16711680 is blue. 25400 EMU,
			// which is two points, gives 40 twips.
			Assert.Equal(Color.Red.ToArgb(), shape.FillColor.ToArgb());
			Assert.Equal(Color.Blue.ToArgb(), shape.LineColor.ToArgb());
			Assert.Equal(40, shape.LineWidth);
			Assert.Equal(1024, shape.Flags & 1024);
			// The first line refers to the shape by its slot number.
			Assert.Equal(1, document.Lines[0].Shape);
		}

		[Fact]
		public void LineFromVerticesTakesArrowheadsFlipsAndHiding()
		{
			LayoutState.ShapeEntry line = RtfReader.Read(Shape(@"\shpleft100\shptop200", "pVerticies=8;2;(10,20);(110,70)", "lineEndArrowhead=1", "fFlipH=1", "fFlipV=0", "fLine=0")).Shapes[1];
			// The vertices are added to the anchor: top is 200 + 20 = 220 and height is 70 - 20 =
			// 50. fFlipH takes the left edge from the right vertex, 100 + 110 = 210, so the width
			// becomes -100.
			Assert.Equal(210, line.Left);
			Assert.Equal(-100, line.Width);
			Assert.Equal(220, line.Top);
			Assert.Equal(50, line.Height);
			Assert.Equal(1, line.Arrowheads);
			Assert.Equal(262144, line.Flags & 262144);

			LayoutState.ShapeEntry rectangle = RtfReader.Read(Shape(Place, "shapeType=1", "fLine=0", "lineWidth=25400")).Shapes[1];
			// With fLine=0 the rectangle loses bit 1024, and its width stays at 20 twips rather
			// than the 40 that 25400 gives.
			Assert.Equal(0, rectangle.Flags & 1024);
			Assert.Equal(20, rectangle.LineWidth);
		}

		[Fact]
		public void TextBoxTextReachesTheDocument()
		{
			LayoutState document = RtfReader.Read(Shape(Place, "shapeType=202", @"{\shptxt Hello {\b box}}"));
			// A type 202 text box adds no shape, and its text, without the bold markup, joins the
			// document text.
			Assert.Equal(0, document.ShapeCount);
			Assert.Equal("Hello box", document.Lines[0].Text);

			document = RtfReader.Read(Shape(Place, "shapeType=1", @"{\shptxt Boxed}"));
			// A rectangle that carries text leaves shape slot 1 and tile 1 unused and keeps only
			// the text.
			Assert.False(document.Shapes[1].InUse);
			Assert.Equal(0, document.CurrentShape);
			Assert.False(document.Tiles[1].InUse);
			Assert.Equal("Boxed", document.Lines[0].Text);
		}

		[Fact]
		public void FillPicturesNamedPicturesAndObjects()
		{
			string png = RtfPictureTests.Hex(RtfPictureTests.Encode(10, 10, ImageFormat.Png));
			LayoutState document = RtfReader.Read(Shape(@"\shpleft0\shptop0\shpright1500\shpbottom750", "shapeType=1", "fillType=3", @"fillBlip={\pict\pngblip " + png + "}"));
			LayoutState.ShapeEntry shape = document.Shapes[1];
			Assert.Equal(8388608, shape.Flags & 8388608);
			LayoutState.TileInfo fill = document.Tiles[shape.FillTile];
			// The fill picture is sized to the shape, 1500 by 750 twips, which at 15 twips a pixel
			// is 100 by 50 pixels rather than the PNG's 10 by 10. It is not listed among the
			// objects.
			Assert.Equal(1500, fill.Width);
			Assert.Equal(750, fill.Height);
			Assert.Equal(100, fill.PixelWidth);
			Assert.Equal(50, fill.PixelHeight);
			Assert.Empty(document.Objects);

			document = RtfReader.Read(Shape("", @"pibName=""C:\\pics\\logo.png""", @"pib={\pict\pngblip " + png + "}", @"{\object\objemb{\*\objdata 0102030405}}", "wzDescription=Logo"));
			// The quotes are removed and each RTF "\\" becomes a single backslash.
			Assert.Equal(new[] { @"C:\pics\logo.png" }, document.PictureNames);
			Assert.Single(document.Objects);
			Assert.Equal(new byte[] { 1, 2, 3, 4, 5 }, document.Objects[0].Data);
			Assert.Equal(1, document.Objects[0].Type);
			Assert.Equal("Logo", document.Objects[0].Description);
		}

		[Fact]
		public void RelativePlacesAndPositioning()
		{
			LayoutState document = RtfReader.Read(Shape("", "relLeft=200", "relTop=100", "relRight=700", "relBottom=400", "shapeType=1", "posh=2", "posrelh=2", "posrelv=1", "fLayoutInCell=1"));
			LayoutState.ShapeEntry shape = document.Shapes[1];
			Assert.Equal(200, shape.Left);
			Assert.Equal(100, shape.Top);
			Assert.Equal(500, shape.Width);
			Assert.Equal(300, shape.Height);
			// The rel values replace the \shp edges. The test expects these four bits set and bits
			// 1 and 64 clear.
			Assert.Equal(8 | 1073741824 | 32 | 16777216, shape.Flags & (8 | 1073741824 | 32 | 16777216 | 1 | 64));

			shape = RtfReader.Read(Shape(Place, "shapeType=1", "posh=1", "posrelh=1")).Shapes[1];
			// With posh=1 and posrelh=1, Left is 0 instead of 1000 and bit 1 is set.
			Assert.Equal(0, shape.Left);
			Assert.Equal(1, shape.Flags & 1);
		}

		[Fact]
		public void WatermarkTakesItsPictureOutOfTheTextAdjusted()
		{
			string png = RtfPictureTests.Hex(RtfPictureTests.Encode(4, 4, ImageFormat.Png));
			LayoutState document = RtfReader.Read(Shape(Place, "shapeType=75", @"pib={\pict\pngblip " + png + "}", "pictureBrightness=16384", "wzName=WordPictureWatermark3") + @"{\pict\pngblip " + png + "}");
			Assert.Equal(1, document.ShapeCount);
			Assert.Equal(2, document.Objects.Count);
			Assert.Equal(1, document.WatermarkShape);
			Assert.Equal(4194304, document.Shapes[1].Flags & 4194304);
			Assert.True(document.WatermarkAdjusted);
			Color adjusted = ((Bitmap)document.Tiles[document.Shapes[1].Tile].Image).GetPixel(0, 0);
			// The red pixel keeps R at 255 while G rises from 0 to 63, showing that the watermark
			// picture was changed.
			Assert.Equal(255, adjusted.R);
			Assert.Equal(63, adjusted.G);
			Assert.Equal("", document.Lines[0].Text);
		}

		[Fact]
		public void NestedShapeTypeIsIgnoredAndAnUnclosedGroupGivesOne()
		{
			// A shape inside \shpgrp is not counted.
			Assert.Equal(0, RtfReader.Read(@"{\shpgrp" + Shape(Place, "shapeType=1") + "}").ShapeCount);

			FieldParser parser = new FieldParser();
			RenderConstants.Cursor cursor = new RenderConstants.Cursor(@"{\shp{\*\shpinst\shpleft0{\sp{\sn shapeType}{\sv 1}}");
			RenderConstants.DefaultContext = cursor;
			parser.TokenizeRtf(cursor);
			parser.TokenizeRtf(cursor);
			// After two tokens, ReadShape on this unclosed group still returns 1.
			Assert.Equal(1, parser.ReadShape(cursor));

			cursor = new RenderConstants.Cursor(@"{\rtf1{\shp{\*\shpinst\shpleft0}}}");
			RenderConstants.DefaultContext = cursor;
			for (int token = 0; token < 4; token++)
			{
				parser.TokenizeRtf(cursor);
			}
			cursor.States[1].Flags |= 536870912;
			// With bit 536870912 set on state 1 after four tokens, ReadShape returns 0.
			Assert.Equal(0, parser.ReadShape(cursor));
			Assert.Equal(180, cursor.States[0].Frame.IyHMjDgGZ);
			Assert.Equal(0, cursor.States[1].Frame.IyHMjDgGZ);
		}
	}
}
