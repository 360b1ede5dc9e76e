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
			LayoutState.ShapeEntry shape = document.LnWMxCLQE0[1];
			Assert.True(shape.VqCt5BN2Q);
			Assert.Equal(1000, shape.XJhYOlAFp);
			Assert.Equal(2000, shape.nrwDUaqsV);
			Assert.Equal(3000, shape.y0Upjp0yF);
			Assert.Equal(1000, shape.IsbQZWB7U);
			Assert.Equal(Color.Red.ToArgb(), shape.TfFvQ4aDG.ToArgb());
			Assert.Equal(Color.Blue.ToArgb(), shape.Rpc1NdNtX.ToArgb());
			Assert.Equal(40, shape.W0SacaJDj);
			Assert.Equal(1024, shape.cvwub9iHy & 1024);
			Assert.Equal(1, document.E0VcU8vuLN[0].leaDmtPJh);
		}

		[Fact]
		public void LineFromVerticesTakesArrowheadsFlipsAndHiding()
		{
			LayoutState.ShapeEntry line = RtfReader.Read(Shape(@"\shpleft100\shptop200", "pVerticies=8;2;(10,20);(110,70)", "lineEndArrowhead=1", "fFlipH=1", "fFlipV=0", "fLine=0")).LnWMxCLQE0[1];
			Assert.Equal(210, line.XJhYOlAFp);
			Assert.Equal(-100, line.y0Upjp0yF);
			Assert.Equal(220, line.nrwDUaqsV);
			Assert.Equal(50, line.IsbQZWB7U);
			Assert.Equal(1, line.xli3pGqNU);
			Assert.Equal(262144, line.cvwub9iHy & 262144);

			LayoutState.ShapeEntry rectangle = RtfReader.Read(Shape(Place, "shapeType=1", "fLine=0", "lineWidth=25400")).LnWMxCLQE0[1];
			Assert.Equal(0, rectangle.cvwub9iHy & 1024);
			Assert.Equal(20, rectangle.W0SacaJDj);
		}

		[Fact]
		public void TextBoxTextReachesTheDocument()
		{
			LayoutState document = RtfReader.Read(Shape(Place, "shapeType=202", @"{\shptxt Hello {\b box}}"));
			Assert.Equal(0, document.ShapeCount);
			Assert.Equal("Hello box", document.E0VcU8vuLN[0].Text);

			document = RtfReader.Read(Shape(Place, "shapeType=1", @"{\shptxt Boxed}"));
			Assert.False(document.LnWMxCLQE0[1].VqCt5BN2Q);
			Assert.Equal(0, document.dQXxLfV1mv);
			Assert.False(document.Tiles[1].InUse);
			Assert.Equal("Boxed", document.E0VcU8vuLN[0].Text);
		}

		[Fact]
		public void FillPicturesNamedPicturesAndObjects()
		{
			string png = RtfPictureTests.Hex(RtfPictureTests.Encode(10, 10, ImageFormat.Png));
			LayoutState document = RtfReader.Read(Shape(@"\shpleft0\shptop0\shpright1500\shpbottom750", "shapeType=1", "fillType=3", @"fillBlip={\pict\pngblip " + png + "}"));
			LayoutState.ShapeEntry shape = document.LnWMxCLQE0[1];
			Assert.Equal(8388608, shape.cvwub9iHy & 8388608);
			LayoutState.TileInfo fill = document.Tiles[shape.cgd];
			Assert.Equal(1500, fill.Width);
			Assert.Equal(750, fill.Height);
			Assert.Equal(100, fill.H6tGdFA2M);
			Assert.Equal(50, fill.GbUbM0If4);
			Assert.Empty(document.Objects);

			document = RtfReader.Read(Shape("", @"pibName=""C:\\pics\\logo.png""", @"pib={\pict\pngblip " + png + "}", @"{\object\objemb{\*\objdata 0102030405}}", "wzDescription=Logo"));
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
			LayoutState.ShapeEntry shape = document.LnWMxCLQE0[1];
			Assert.Equal(200, shape.XJhYOlAFp);
			Assert.Equal(100, shape.nrwDUaqsV);
			Assert.Equal(500, shape.y0Upjp0yF);
			Assert.Equal(300, shape.IsbQZWB7U);
			Assert.Equal(8 | 1073741824 | 32 | 16777216, shape.cvwub9iHy & (8 | 1073741824 | 32 | 16777216 | 1 | 64));

			shape = RtfReader.Read(Shape(Place, "shapeType=1", "posh=1", "posrelh=1")).LnWMxCLQE0[1];
			Assert.Equal(0, shape.XJhYOlAFp);
			Assert.Equal(1, shape.cvwub9iHy & 1);
		}

		[Fact]
		public void WatermarkTakesItsPictureOutOfTheTextAdjusted()
		{
			string png = RtfPictureTests.Hex(RtfPictureTests.Encode(4, 4, ImageFormat.Png));
			LayoutState document = RtfReader.Read(Shape(Place, "shapeType=75", @"pib={\pict\pngblip " + png + "}", "pictureBrightness=16384", "wzName=WordPictureWatermark3") + @"{\pict\pngblip " + png + "}");
			Assert.Equal(1, document.ShapeCount);
			Assert.Equal(2, document.Objects.Count);
			Assert.Equal(1, document.cqn);
			Assert.Equal(4194304, document.LnWMxCLQE0[1].cvwub9iHy & 4194304);
			Assert.True(document.cqo);
			Color adjusted = ((Bitmap)document.Tiles[document.LnWMxCLQE0[1].NilMcdEuT].Image).GetPixel(0, 0);
			Assert.Equal(255, adjusted.R);
			Assert.Equal(63, adjusted.G);
			Assert.Equal("", document.E0VcU8vuLN[0].Text);
		}

		[Fact]
		public void NestedShapeTypeIsIgnoredAndAnUnclosedGroupGivesOne()
		{
			Assert.Equal(0, RtfReader.Read(@"{\shpgrp" + Shape(Place, "shapeType=1") + "}").ShapeCount);

			FieldParser parser = new FieldParser();
			RenderConstants.Cursor cursor = new RenderConstants.Cursor(@"{\shp{\*\shpinst\shpleft0{\sp{\sn shapeType}{\sv 1}}");
			RenderConstants.bJvZwXtH6J = cursor;
			parser.TokenizeRtf(cursor);
			parser.TokenizeRtf(cursor);
			Assert.Equal(1, parser.ReadShape(cursor));

			cursor = new RenderConstants.Cursor(@"{\rtf1{\shp{\*\shpinst\shpleft0}}}");
			RenderConstants.bJvZwXtH6J = cursor;
			for (int token = 0; token < 4; token++)
			{
				parser.TokenizeRtf(cursor);
			}
			cursor.chj[1].mOph2ETbs0 |= 536870912;
			Assert.Equal(0, parser.ReadShape(cursor));
			Assert.Equal(180, cursor.chj[0].sOHhFEMst0.IyHMjDgGZ);
			Assert.Equal(0, cursor.chj[1].sOHhFEMst0.IyHMjDgGZ);
		}
	}
}
