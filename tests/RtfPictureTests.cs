/*
 * Builds RTF \pict groups from images encoded with System.Drawing and checks what RtfReader.Read
 * makes of them. It checks each tile's pixel size, its size in twips and its format, and the
 * object that points at the tile. The shape tests reuse Encode and Hex.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Text;
using App.Rendering;
using App.TextLayout;
using Xunit;

namespace Library.Tests
{
	public class RtfPictureTests
	{
		internal static byte[] Encode(int width, int height, ImageFormat format)
		{
			using (Bitmap bitmap = new Bitmap(width, height))
			using (MemoryStream stream = new MemoryStream())
			{
				// The red corner pixel lets a test confirm that the image was actually decoded,
				// not just sized.
				bitmap.SetPixel(0, 0, Color.Red);
				bitmap.Save(stream, format);
				return stream.ToArray();
			}
		}

		internal static string Hex(byte[] data)
		{
			StringBuilder text = new StringBuilder();
			foreach (byte b in data)
			{
				text.Append(b.ToString("x2"));
				if (text.Length % 64 == 0)
				{
					text.Append("\r\n");
				}
			}
			return text.ToString();
		}

		private static LayoutState.TileInfo OnlyPicture(LayoutState document)
		{
			Assert.Single(document.Objects);
			return document.Tiles[document.Objects[0].Tile];
		}

		[Fact]
		public void PngInHexBecomesADocumentPicture()
		{
			LayoutState document = RtfReader.Read(@"{\rtf1 text {\pict\pngblip\picw20\pich10 " + Hex(Encode(20, 10, ImageFormat.Png)) + "} more}");
			LayoutState.TileInfo tile = OnlyPicture(document);
			Assert.Equal(20, tile.PixelWidth);
			Assert.Equal(10, tile.PixelHeight);
			// 20 by 10 pixels at 15 twips a pixel give 300 by 150 twips.
			Assert.Equal(300, tile.Width);
			Assert.Equal(150, tile.Height);
			Assert.Equal(Color.Red.ToArgb(), ((Bitmap)tile.Image).GetPixel(0, 0).ToArgb());
			Assert.Equal(0, document.CurrentObject);
			// The picture stands in the text as U+FFFC, the object replacement character.
			Assert.Equal("\uFFFC", document.Lines[0].Text);
		}

		[Fact]
		public void PictureKindsAndGoalSizes()
		{
			byte[] jpeg = Encode(8, 4, ImageFormat.Jpeg);
			char[] raw = Array.ConvertAll(jpeg, b => (char)b);
			// \bin carries its byte count and then the raw bytes, one char per byte.
			LayoutState document = RtfReader.Read(@"{\pict\jpegblip\picwgoal1000\pichgoal500\bin" + jpeg.Length + " " + new string(raw) + "}");
			LayoutState.TileInfo tile = OnlyPicture(document);
			Assert.Equal(8, tile.PixelWidth);
			Assert.Equal(1000, tile.Width);
			Assert.Equal(500, tile.Height);

			byte[] bmp = Encode(6, 3, ImageFormat.Bmp);
			// Dropping the 14-byte file header leaves a DIB. Its 6 by 3 pixels give 90 by 45
			// twips, which the 50% and 200% scales turn into 45 by 90.
			byte[] dib = new byte[bmp.Length - 14];
			Array.Copy(bmp, 14, dib, 0, dib.Length);
			tile = OnlyPicture(RtfReader.Read(@"{\pict\dibitmap0\picscalex50\picscaley200 " + Hex(dib) + "}"));
			Assert.Equal(6, tile.PixelWidth);
			Assert.Equal(45, tile.Width);
			Assert.Equal(90, tile.Height);

			tile = OnlyPicture(RtfReader.Read(@"{\pict\wbitmap0\picw16\pich2\wbmbitspixel1\wbmplanes1\wbmwidthbytes4 ff00ff00 ff00ff00}"));
			Assert.Equal(PixelFormat.Format1bppIndexed, tile.Image.PixelFormat);
			Assert.Equal(16, tile.PixelWidth);

			// A Windows metafile: its header and end record; the GDI stand-in gives it a handle.
			tile = OnlyPicture(RtfReader.Read(@"{\pict\wmetafile8\picw2000\pich1000 0100090000030c000000000003000000000003000000 0000}"));
			Assert.NotEqual(IntPtr.Zero, tile.MetafileHandle);
			Assert.Equal(2000, tile.Width);
			Assert.Equal(1000, tile.Height);
		}

		[Fact]
		public void ControlAndDescription()
		{
			LayoutState document = RtfReader.Read(@"{\pict\ssctl " + Hex(Encoding.ASCII.GetBytes("Edit\0")) + "}");
			Assert.Equal("TextBox", document.Objects[0].Control.TypeName);

			document = RtfReader.Read(@"{\pict{\*\picprop{\sp{\sn wzDescription}{\sv A red \'e9dot}}}\pngblip " + Hex(Encode(2, 2, ImageFormat.Png)) + "}");
			Assert.Equal("A red \u00e9dot", document.Objects[0].Description);
		}

		[Fact]
		public void BadPicturesGiveNoPicture()
		{
			Assert.Empty(RtfReader.Read(@"{\pict\pngblip 0102030405}").Objects);
			// Rows of 2 bytes cannot hold the 20 one-bit pixels that \picw20 asks for. The other
			// cases give bytes that are not a PNG, no data at all, and a DIB too short for its
			// header.
			Assert.Empty(RtfReader.Read(@"{\pict\wbitmap0\picw20\pich2\wbmbitspixel1\wbmplanes1\wbmwidthbytes2 ff00ff00}").Objects);
			Assert.Empty(RtfReader.Read(@"{\pict\pngblip\picw20}").Objects);
			Assert.Empty(RtfReader.Read(@"{\pict\dibitmap0 0102}").Objects);
		}
	}
}
