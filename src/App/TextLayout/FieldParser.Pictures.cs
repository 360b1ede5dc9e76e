/*
 * Turns an embedded picture group from the token stream into an image and places it in the layout.
 * ReadPicture drives the loop and feeds property keywords to ApplyPictureKeyword. On the first
 * data token it calls ReadPictureData to gather the bytes, then CreatePicture to decode them and
 * work out sizes. BuildBitmapFile supplies a file header for raw device-independent bitmaps. The
 * picture is inserted or tiled only when the group closes, so the parsed state is carried in one
 * InputBuffer across the whole group.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using App.Rendering;
using JkbwinuxfxxSKCnrRLW;

namespace App.TextLayout
{
	internal partial class FieldParser : SearchBase
	{
		private const int PictureKindDib = 0;
		private const int PictureKindMetafile = 1;
		private const int PictureKindControl = 2;
		private const int PictureKindBitmap = 4;
		private const int PictureKindJpeg = 5;
		private const int PictureKindEnhancedMetafile = 9;
		private const int PictureKindPng = 10;
		private const int FileHeaderSize = 14;
		private const int DataChunkSize = 8192;

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal int ReadPicture(RenderConstants.Cursor cursor)
		{
			// The group's own depth; a closing brace that leaves the depth at or above this value
			// belongs to a nested group and is passed over.
			int startDepth = cursor.Depth;
			int binaryLength = 0;
			bool pictureRead = false;
			bool isBinary = false;
			string description = "";
			string propertyName = "";
			RenderConstants.InputBuffer picture = default(RenderConstants.InputBuffer);
			// Kind starts at -1 so that data with no kind keyword matches none of the named kinds
			// in CreatePicture.
			picture.Kind = -1;
			while (TokenizeRtf(cursor))
			{
				if (cursor.IsGroupStart)
				{
					continue;
				}
				if (cursor.IsGroupEnd)
				{
					if (cursor.Depth >= startDepth)
					{
						continue;
					}
					// A group that closes before any data was decoded yields no picture.
					if (!pictureRead)
					{
						return 0;
					}
					// When this frame option bit is clear the picture is inserted directly; when
					// it is set the picture goes into a newly allocated tile instead.
					if (!IsSet(cursor.States[cursor.Depth].Frame.Options & 8388608))
					{
						InsertPicture(6, ref cursor.States[cursor.Depth], null, picture, RenderConstants.DefaultContext);
					}
					else
					{
						int tileIndex = AllocateTile();
						if (tileIndex == -1)
						{
							return 0;
						}
						if (!AttachPicture(ref cursor.States[cursor.Depth], picture, tileIndex))
						{
							return 0;
						}
						cursor.States[cursor.Depth].Frame.TileIndex = tileIndex;
						// When frames exist, the tile takes the width and height of the frame at
						// index FrameCount before it is resized; ResizeTile receives height before
						// width.
						if (LayoutState.FrameCount > 0)
						{
							LayoutState.Tiles[tileIndex].Width = LayoutState.Frames[LayoutState.FrameCount].Width;
							LayoutState.Tiles[tileIndex].Height = LayoutState.Frames[LayoutState.FrameCount].Height;
							ResizeTile(tileIndex, LayoutState.Tiles[tileIndex].Height, LayoutState.Tiles[tileIndex].Width, false);
						}
					}
					if (LayoutState.CurrentObject >= 0 && description.Length > 0)
					{
						LayoutState.SetDescription(LayoutState.CurrentObject, false, ref description);
					}
					// The text buffer is reset to 16384 on every successful close, after the
					// description has been stored.
					cursor.TextBuffer = RenderConstants.ResetBuffer(ref cursor.TextBuffer, 16384);
					return 0;
				}
				// After the data is read, every token up to the closing brace is skipped.
				if (pictureRead)
				{
					continue;
				}
				if (cursor.IsControlWord)
				{
					if (CompareKeyword(cursor.Keyword, "bin") != 0)
					{
						// A value token is read as the description only when the last property
						// name was wzDescription; any other value group is skipped in
						// ApplyPictureKeyword.
						if (CompareKeyword(cursor.Keyword, "sv") == 0 && CompareKeyword(propertyName, "wzDescription") == 0)
						{
							int result = ReadText(cursor, out description);
							if (result > 0)
							{
								return result;
							}
						}
						else
						{
							ApplyPictureKeyword(cursor, ref picture, ref propertyName);
						}
						continue;
					}
					// The bin parameter gives an exact byte count, and clearing KeywordLength
					// keeps ReadPictureData from pushing the keyword back as data.
					binaryLength = (int)cursor.RawParameter;
					isBinary = true;
					cursor.KeywordLength = 0;
				}
				ReadPictureData(cursor, ref picture, isBinary, binaryLength);
				if (!CreatePicture(cursor, ref picture, startDepth))
				{
					return 0;
				}
				pictureRead = true;
			}
			// A return of 1 means the tokenizer ran out before the group closed.
			return 1;
		}

		private void ApplyPictureKeyword(RenderConstants.Cursor cursor, ref RenderConstants.InputBuffer picture, ref string propertyName)
		{
			if (CompareKeyword(cursor.Keyword, "wmetafile") == 0)
			{
				picture.Kind = PictureKindMetafile;
			}
			else if (CompareKeyword(cursor.Keyword, "emfblip") == 0)
			{
				picture.Kind = PictureKindEnhancedMetafile;
			}
			else if (CompareKeyword(cursor.Keyword, "dibitmap") == 0)
			{
				picture.Kind = PictureKindDib;
			}
			else if (CompareKeyword(cursor.Keyword, "wbitmap") == 0)
			{
				picture.Kind = PictureKindBitmap;
			}
			else if (CompareKeyword(cursor.Keyword, "jpegblip") == 0)
			{
				picture.Kind = PictureKindJpeg;
			}
			else if (CompareKeyword(cursor.Keyword, "pngblip") == 0)
			{
				// Without this layout option the PNG kind is not set; the cursor is flagged
				// instead and the kind stays as it was.
				if (IsSet(LayoutState.Options & 268435456))
				{
					picture.Kind = PictureKindPng;
				}
				else
				{
					cursor.Options |= 4;
				}
			}
			else if (CompareKeyword(cursor.Keyword, "ssctl") == 0)
			{
				picture.Kind = PictureKindControl;
			}
			else if (CompareKeyword(cursor.Keyword, "picw") == 0)
			{
				picture.Width = cursor.Parameter;
			}
			else if (CompareKeyword(cursor.Keyword, "pich") == 0)
			{
				picture.Height = cursor.Parameter;
			}
			else if (CompareKeyword(cursor.Keyword, "picwgoal") == 0)
			{
				picture.GoalWidth = cursor.Parameter;
			}
			else if (CompareKeyword(cursor.Keyword, "piccropl") == 0)
			{
				picture.CropLeft = cursor.Parameter;
			}
			else if (CompareKeyword(cursor.Keyword, "piccropr") == 0)
			{
				picture.CropRight = cursor.Parameter;
			}
			else if (CompareKeyword(cursor.Keyword, "pichgoal") == 0)
			{
				picture.GoalHeight = cursor.Parameter;
			}
			else if (CompareKeyword(cursor.Keyword, "piccropt") == 0)
			{
				picture.CropTop = cursor.Parameter;
			}
			else if (CompareKeyword(cursor.Keyword, "piccropb") == 0)
			{
				picture.CropBottom = cursor.Parameter;
			}
			else if (CompareKeyword(cursor.Keyword, "picscalex") == 0)
			{
				picture.ScaleX = cursor.Parameter;
			}
			else if (CompareKeyword(cursor.Keyword, "picscaley") == 0)
			{
				picture.ScaleY = cursor.Parameter;
			}
			else if (CompareKeyword(cursor.Keyword, "wbmbitspixel") == 0)
			{
				picture.BitsPerPixel = cursor.Parameter;
			}
			else if (CompareKeyword(cursor.Keyword, "wbmplanes") == 0)
			{
				picture.Planes = cursor.Parameter;
			}
			else if (CompareKeyword(cursor.Keyword, "wbmwidthbytes") == 0)
			{
				picture.Stride = cursor.Parameter;
			}
			else if (CompareKeyword(cursor.Keyword, "sspicalign") == 0)
			{
				picture.Alignment = cursor.Parameter;
			}
			else if (CompareKeyword(cursor.Keyword, "sn") == 0)
			{
				ReadText(cursor, out propertyName);
			}
			else if (CompareKeyword(cursor.Keyword, "sv") == 0)
			{
				SkipGroup(cursor);
			}
			else if (CompareKeyword(cursor.Keyword, "picprop") != 0 && CompareKeyword(cursor.Keyword, "sp") != 0 && cursor.IsIgnorable)
			{
				SkipGroup(cursor);
			}
		}

		private void ReadPictureData(RenderConstants.Cursor cursor, ref RenderConstants.InputBuffer picture, bool isBinary, int binaryLength)
		{
			// The token already read is pushed back in reverse order, so the hex reader gets its
			// characters again in their first order.
			for (int i = cursor.KeywordLength - 1; i >= 0; i--)
			{
				cursor.CurrentChar = cursor.Keyword[i];
				UngetChar(cursor);
			}
			int capacity = 0;
			int length = 0;
			picture.Data = null;
			while (isBinary ? ReadBinaryByte(cursor) : ReadHexByte(cursor))
			{
				// The buffer grows in 8192-byte steps; for 10000 bytes it goes to 8192, then
				// 16384, and is cut to 10000 at the end.
				if (length >= capacity)
				{
					if (picture.Data == null)
					{
						picture.Data = new byte[DataChunkSize];
					}
					else
					{
						picture.Data = ResizeArray(picture.Data, capacity + DataChunkSize);
					}
					capacity += DataChunkSize;
				}
				picture.Data[length] = (byte)cursor.CurrentChar;
				length++;
				// With a bin count, reading stops once that many bytes are taken; hex reading runs
				// until the reader reports a character that is not data.
				if (binaryLength > 0 && length >= binaryLength)
				{
					break;
				}
			}
			picture.DataLength = length;
			picture.Data = ResizeArray(picture.Data, length);
			// The character that stopped the reader is pushed back; a \bin count is met with no
			// such character.
			if (binaryLength <= 0 || length < binaryLength)
			{
				UngetChar(cursor);
			}
		}

		private bool CreatePicture(RenderConstants.Cursor cursor, ref RenderConstants.InputBuffer picture, int startDepth)
		{
			int length = picture.DataLength;
			// A control picture has no image: its data up to the first NUL byte is the type name,
			// and it returns at once with no size set.
			if (picture.Kind == PictureKindControl)
			{
				picture.Control = new RenderConstants.ControlInfo();
				picture.Control.TypeName = "";
				for (int i = 0; i < length; i++)
				{
					char ch = (char)picture.Data[i];
					if (ch == '\0')
					{
						break;
					}
					picture.Control.TypeName = string.Concat(picture.Control.TypeName, new string(ch, 1));
				}
				if (CompareKeyword(picture.Control.TypeName, "Edit") == 0)
				{
					picture.Control.TypeName = "TextBox";
				}
				return true;
			}
			if (picture.Kind == PictureKindBitmap)
			{
				if (picture.Planes != 1 || picture.BitsPerPixel != 1)
				{
					return false;
				}
				// Long arithmetic keeps Stride times Height from overflowing; for a width of 100
				// the stride must be at least (100 + 7) / 8 = 13.
				if (picture.Width <= 0 || picture.Height <= 0 || picture.Stride <= 0 || picture.Stride < (picture.Width + 7L) / 8 || (long)picture.Stride * picture.Height > length)
				{
					return false;
				}
				IntPtr bits = IntPtr.Zero;
				try
				{
					bits = Marshal.AllocCoTaskMem(length);
					Marshal.Copy(picture.Data, 0, bits, length);
					// The Bitmap reads its pixels from the unmanaged copy, so the copy is kept in
					// picture.Bits instead of being freed here; it is freed only when construction
					// fails.
					picture.Image = new Bitmap(picture.Width, picture.Height, picture.Stride, PixelFormat.Format1bppIndexed, bits);
					picture.Bits = bits;
				}
				catch (Exception)
				{
					Marshal.FreeCoTaskMem(bits);
					return false;
				}
			}
			else
			{
				MemoryStream stream;
				if (picture.Kind == PictureKindDib)
				{
					// Raw device-independent bitmap data has no file header, so one is added to
					// give Image.FromStream a complete bitmap file.
					byte[] fileData = BuildBitmapFile(picture.Data);
					if (fileData == null)
					{
						return false;
					}
					stream = new MemoryStream(fileData);
				}
				else
				{
					stream = new MemoryStream(picture.Data);
				}
				try
				{
					if (picture.Kind == PictureKindMetafile || picture.Kind == PictureKindEnhancedMetafile)
					{
						picture.Image = new Metafile(stream);
					}
					else
					{
						picture.Image = Image.FromStream(stream);
					}
				}
				catch (Exception)
				{
					return false;
				}
			}
			LayoutState.HorizontalUnit = LayoutState.DefaultHorizontalUnit;
			LayoutState.VerticalUnit = LayoutState.DefaultVerticalUnit;
			Image image = picture.Image;
			// The format comes from the decoded image, but the two metafile kinds are set to Wmf
			// or Emf explicitly.
			picture.FormatId = image.RawFormat.Guid;
			if (picture.Kind == PictureKindMetafile)
			{
				picture.FormatId = ImageFormat.Wmf.Guid;
			}
			if (picture.Kind == PictureKindEnhancedMetafile)
			{
				picture.FormatId = ImageFormat.Emf.Guid;
			}
			if (picture.FormatId == ImageFormat.Wmf.Guid || picture.FormatId == ImageFormat.Emf.Guid)
			{
				if (picture.Kind == PictureKindMetafile)
				{
					// Only the Windows metafile kind gets a native handle; when no handle exists
					// the image size is scaled by 1440 / 2540, so 2540 becomes 1440.
					picture.MetafileHandle = NativeMethods.CreateMetafile(picture.Data.Length, picture.Data);
				}
				if (picture.MetafileHandle == IntPtr.Zero)
				{
					picture.Width = (int)(image.Width * 1440f / 2540f);
					picture.Height = (int)(image.Height * 1440f / 2540f);
				}
			}
			else
			{
				// Other images are converted from pixel units through ConvertUnits with 1440 and
				// the layout's pixel unit.
				picture.Height = ConvertUnits(image.Height, 1440, LayoutState.PixelUnit);
				picture.Width = ConvertUnits(image.Width, 1440, LayoutState.PixelUnit);
			}
			// Every picture that reaches this point is marked as the DIB kind, whatever its source
			// format.
			picture.Kind = PictureKindDib;
			// A goal size of zero means none was given, so the natural size found above is used.
			if (picture.GoalWidth == 0)
			{
				picture.GoalWidth = picture.Width;
				if (LayoutState.HorizontalUnit != LayoutState.DefaultHorizontalUnit)
				{
					picture.GoalWidth = ConvertUnits(picture.GoalWidth, LayoutState.DefaultHorizontalUnit, LayoutState.HorizontalUnit);
				}
			}
			if (picture.GoalHeight == 0)
			{
				picture.GoalHeight = picture.Height;
				if (LayoutState.VerticalUnit != LayoutState.DefaultVerticalUnit)
				{
					picture.GoalHeight = ConvertUnits(picture.GoalHeight, LayoutState.DefaultVerticalUnit, LayoutState.VerticalUnit);
				}
			}
			// If a goal is still zero, the frame of the state at the group's start depth supplies
			// both goals when its flag bit is set; otherwise the picture is rejected.
			if (picture.GoalWidth == 0 || picture.GoalHeight == 0)
			{
				RenderConstants.CharacterInfo info = cursor.States[startDepth];
				if (IsSet(info.Flags & 33554432))
				{
					picture.GoalWidth = info.Frame.Width;
					picture.GoalHeight = info.Frame.Height;
				}
				if (picture.GoalWidth == 0 || picture.GoalHeight == 0)
				{
					return false;
				}
			}
			return true;
		}

		private byte[] BuildBitmapFile(byte[] data)
		{
			BitmapInfoHeader infoHeader = default(BitmapInfoHeader);
			IntPtr buffer = IntPtr.Zero;
			try
			{
				buffer = Marshal.AllocCoTaskMem(Marshal.SizeOf(infoHeader));
				// Data shorter than the header makes the copy throw, and the method then frees the
				// buffer and returns null.
				Marshal.Copy(data, 0, buffer, Marshal.SizeOf(infoHeader));
				infoHeader = (BitmapInfoHeader)Marshal.PtrToStructure(buffer, typeof(BitmapInfoHeader));
				Marshal.FreeCoTaskMem(buffer);
			}
			catch (Exception)
			{
				Marshal.FreeCoTaskMem(buffer);
				return null;
			}
			// The pixel offset is the header size plus the colour table, 4 bytes per entry.
			int headerSize = infoHeader.Size;
			int bitsOffset;
			// An explicit colour count wins below 24 bits; otherwise 1, 4 and 8 bits per pixel
			// imply 2, 16 and 256 entries. For 8 bits with a 40-byte header this gives 40 + 1024 =
			// 1064.
			if (infoHeader.ColorsUsed > 0 && infoHeader.BitCount < 24)
			{
				bitsOffset = headerSize + infoHeader.ColorsUsed * 4;
			}
			else if (infoHeader.BitCount == 1)
			{
				bitsOffset = headerSize + 2 * 4;
			}
			else if (infoHeader.BitCount == 4)
			{
				bitsOffset = headerSize + 16 * 4;
			}
			else if (infoHeader.BitCount == 8)
			{
				bitsOffset = headerSize + 256 * 4;
			}
			else
			{
				bitsOffset = headerSize;
			}
			BitmapFileHeader fileHeader = default(BitmapFileHeader);
			fileHeader.Type = 19778;
			// Both the file size and the pixel offset count the 14-byte file header, so an offset
			// of 1064 is written as 1078.
			fileHeader.FileSize = (uint)(data.Length + FileHeaderSize);
			fileHeader.Reserved1 = 0;
			fileHeader.Reserved2 = 0;
			fileHeader.BitsOffset = (uint)(bitsOffset + FileHeaderSize);
			byte[] headerBytes = fileHeader.ToBytes();
			// The result is the 14 header bytes followed by the original data, unchanged.
			byte[] fileData = new byte[FileHeaderSize + data.Length];
			for (int i = 0; i < FileHeaderSize; i++)
			{
				fileData[i] = headerBytes[i];
			}
			for (int i = 0; i < data.Length; i++)
			{
				fileData[FileHeaderSize + i] = data[i];
			}
			return fileData;
		}
	}
}
