using System;
using System.Drawing;
using App.Rendering;

namespace JkbwinuxfxxSKCnrRLW
{
	/// <summary>
	/// The operations that put what is read into the document.
	/// </summary>
	internal partial class SearchBase
	{
		/// <summary>
		/// Puts a picture, or a shape (buffer vr1h01fwI 11), into the document at the cursor
		/// given as context. A shape gets a frame and a shape table entry from the state's frame
		/// and becomes the current shape; a picture becomes the current object, and one read in a
		/// shape gets a shape table entry too.
		/// </summary>
		internal void InsertPicture(int token, ref RenderConstants.CharacterInfo state, object owner, RenderConstants.InputBuffer buffer, RenderConstants.Cursor context)
		{
			int tile = AllocateTile();
			if (tile == -1)
			{
				return;
			}
			int shape = 0;
			if (buffer.vr1h01fwI == 11 || IsSet(context.ShapeFlags & 16384))
			{
				LayoutState.FrameCount++;
				LayoutState.Frames = ResizeArray(LayoutState.Frames, Math.Max(LayoutState.Frames.Length, LayoutState.FrameCount * 2));
				LayoutState.Frames[LayoutState.FrameCount] = state.Frame;
				shape = ++LayoutState.ShapeCount;
				LayoutState.Shapes = ResizeArray(LayoutState.Shapes, Math.Max(LayoutState.Shapes.Length, shape * 2));
				LayoutState.ShapeEntry entry = default(LayoutState.ShapeEntry);
				entry.InUse = true;
				entry.Left = entry.BaseLeft = state.Frame.Left;
				entry.Top = state.Frame.Top;
				entry.Width = state.Frame.Width;
				entry.Height = state.Frame.Height;
				entry.Tile = tile;
				LayoutState.Shapes[shape] = entry;
			}
			if (buffer.vr1h01fwI == 11)
			{
				LayoutState.Tiles[tile].Flags |= 128;
				LayoutState.Tiles[tile].Shape = shape;
				LayoutState.CurrentShape = shape;
			}
			else
			{
				if (buffer.Image != null)
				{
					buffer.GoalWidth = buffer.ScaleX > 0 ? ConvertUnits(buffer.GoalWidth, buffer.ScaleX, 100) : buffer.GoalWidth;
					buffer.GoalHeight = buffer.ScaleY > 0 ? ConvertUnits(buffer.GoalHeight, buffer.ScaleY, 100) : buffer.GoalHeight;
					AttachPicture(ref state, buffer, tile);
				}
				LayoutState.Objects.Add(new LayoutState.ObjectInfo { Tile = tile, Control = buffer.Control });
				LayoutState.CurrentObject = LayoutState.Objects.Count - 1;
				if (shape > 0)
				{
					context.PictureShape = shape;
					context.PictureFlags |= 8;
				}
			}
			AddObjectLine(context, tile, shape);
		}

		/// <summary>
		/// Adds a line that holds one object, drawn by the tile, and puts the cursor on it.
		/// </summary>
		private void AddObjectLine(RenderConstants.Cursor cursor, int tile, int shape)
		{
			cursor.ObjectLine = AddLine(new LayoutState.LineInfo { Text = new string(LayoutState.ObjectChar, 1), Tiles = new int[] { tile }, ObjectCount = 1, Shape = shape });
			cursor.ObjectColumn = 0;
		}

		private int AddLine(LayoutState.LineInfo line)
		{
			LayoutState.Lines = ResizeArray(LayoutState.Lines, Math.Max(LayoutState.Lines.Length, LayoutState.LineCount * 2 + 1));
			LayoutState.Lines[LayoutState.LineCount] = line;
			return LayoutState.LineCount++;
		}

		/// <summary>
		/// Takes a free tile; -1 when none is free.
		/// </summary>
		internal int AllocateTile()
		{
			for (int tile = 1; tile < LayoutState.Tiles.Length; tile++)
			{
				if (!LayoutState.Tiles[tile].InUse)
				{
					LayoutState.Tiles[tile] = default(LayoutState.TileInfo);
					LayoutState.Tiles[tile].InUse = true;
					return tile;
				}
			}
			return -1;
		}

		/// <summary>
		/// Frees a tile.
		/// </summary>
		internal void FreeTile(int tile)
		{
			LayoutState.Tiles[tile] = default(LayoutState.TileInfo);
		}

		/// <summary>
		/// Puts the picture's image into the tile, at its goal size; false when it has none.
		/// </summary>
		internal bool AttachPicture(ref RenderConstants.CharacterInfo state, RenderConstants.InputBuffer picture, int tile)
		{
			if (picture.Image == null)
			{
				return false;
			}
			LayoutState.Tiles[tile].Image = picture.Image;
			LayoutState.Tiles[tile].MetafileHandle = picture.MetafileHandle;
			LayoutState.Tiles[tile].PixelWidth = picture.Image.Width;
			LayoutState.Tiles[tile].PixelHeight = picture.Image.Height;
			LayoutState.Tiles[tile].Width = picture.GoalWidth;
			LayoutState.Tiles[tile].Height = picture.GoalHeight;
			return true;
		}

		/// <summary>
		/// Scales the tile's image to a size in twips; keeping the aspect ratio, the height
		/// follows the width.
		/// </summary>
		internal void ResizeTile(int tile, int height, int width, bool keepAspectRatio)
		{
			Image image = LayoutState.Tiles[tile].Image;
			int pixelWidth = Math.Max(1, ConvertUnits(width, LayoutState.PixelUnit, 1440));
			int pixelHeight = Math.Max(1, keepAspectRatio ? ConvertUnits(pixelWidth, image.Height, image.Width) : ConvertUnits(height, LayoutState.PixelUnit, 1440));
			LayoutState.Tiles[tile].Image = new Bitmap(image, pixelWidth, pixelHeight);
			LayoutState.Tiles[tile].PixelWidth = pixelWidth;
			LayoutState.Tiles[tile].PixelHeight = pixelHeight;
		}

		/// <summary>
		/// Gives the tile a size and scales its image to it.
		/// </summary>
		internal void SetTileSize(int tile, int width, int height, bool keepAspectRatio)
		{
			LayoutState.Tiles[tile].Width = width;
			LayoutState.Tiles[tile].Height = height;
			ResizeTile(tile, height, width, keepAspectRatio);
		}

		/// <summary>
		/// Draws the tile with the adjusted image, where there is one.
		/// </summary>
		internal void ApplyAdjustedImage(int tile)
		{
			if (LayoutState.AdjustedImage != null)
			{
				LayoutState.Tiles[tile].Image = new Bitmap(LayoutState.AdjustedImage);
			}
		}

		/// <summary>
		/// Keeps in LayoutState.AdjustedImage a copy of the tile's image with brightness added and
		/// contrast applied, both in 65536ths.
		/// </summary>
		internal void AdjustImage(int tile, int brightness, int contrast)
		{
			Bitmap bitmap = new Bitmap(LayoutState.Tiles[tile].Image);
			Func<int, int> adjust = value => Math.Max(0, Math.Min(255, (int)((value - 127.5) * contrast / 65536 + 127.5 + brightness * 255.0 / 65536)));
			for (int y = 0; y < bitmap.Height; y++)
			{
				for (int x = 0; x < bitmap.Width; x++)
				{
					Color color = bitmap.GetPixel(x, y);
					bitmap.SetPixel(x, y, Color.FromArgb(color.A, adjust(color.R), adjust(color.G), adjust(color.B)));
				}
			}
			if (LayoutState.AdjustedImage != null)
			{
				LayoutState.AdjustedImage.Dispose();
			}
			LayoutState.AdjustedImage = bitmap;
		}

		/// <summary>
		/// The line's tile indices.
		/// </summary>
		internal int[] GetLineTiles(int line)
		{
			return LayoutState.Lines[line].Tiles;
		}

		/// <summary>
		/// The line's text.
		/// </summary>
		internal string GetLineText(int line)
		{
			return LayoutState.Lines[line].Text;
		}

		/// <summary>
		/// Edits a line; 'D' deletes count characters from the column. A line whose object is
		/// deleted no longer holds it.
		/// </summary>
		internal void EditLine(int line, int column, int count, char mode)
		{
			string text = LayoutState.Lines[line].Text;
			LayoutState.Lines[line].Text = text.Remove(column, Math.Min(count, text.Length - column));
			if (LayoutState.Lines[line].ObjectCount == 1 && LayoutState.Lines[line].Text.Length == 0)
			{
				LayoutState.Lines[line].ObjectCount = 0;
				LayoutState.Lines[line].Tiles = new int[0];
			}
		}

		/// <summary>
		/// Puts the cursor's waiting text at the end of the document's last text line.
		/// </summary>
		internal void FlushText(RenderConstants.Cursor cursor)
		{
			if (cursor.TextBuffer.Length == 0)
			{
				return;
			}
			if (LayoutState.LineCount == 0 || LayoutState.Lines[LayoutState.LineCount - 1].ObjectCount == 1)
			{
				AddLine(new LayoutState.LineInfo { Text = "", Tiles = new int[0] });
			}
			LayoutState.Lines[LayoutState.LineCount - 1].Text += cursor.TextBuffer;
			cursor.TextBuffer = "";
			cursor.TextLength = 0;
		}

		/// <summary>
		/// Reads a text box's text, up to the end of its group, into the document; 0 when read, 1
		/// when the RTF text ends first.
		/// </summary>
		internal int ReadTextBox(RenderConstants.Cursor cursor)
		{
			int depth = cursor.Depth;
			while (TokenizeRtf(cursor))
			{
				if (cursor.IsGroupEnd && cursor.Depth < depth)
				{
					FlushText(cursor);
					return 0;
				}
				if (cursor.IsControlWord && cursor.IsIgnorable)
				{
					SkipGroup(cursor);
				}
				else if (!cursor.IsControlWord && !cursor.IsGroupStart && !cursor.IsGroupEnd)
				{
					cursor.TextBuffer += cursor.Keyword;
					cursor.TextLength += cursor.KeywordLength;
				}
			}
			return 1;
		}

		/// <summary>
		/// Sets the direction of the current line shape: flipped horizontally it runs from its
		/// right end, flipped vertically from its bottom end, as a negative width or height.
		/// </summary>
		internal void FlipLine(RenderConstants.Cursor cursor, bool flipH, bool flipV)
		{
			int shape = LayoutState.CurrentShape;
			if (shape <= 0)
			{
				return;
			}
			if (flipH != LayoutState.Shapes[shape].Width < 0)
			{
				LayoutState.Shapes[shape].Left += LayoutState.Shapes[shape].Width;
				LayoutState.Shapes[shape].Width = -LayoutState.Shapes[shape].Width;
			}
			if (flipV != LayoutState.Shapes[shape].Height < 0)
			{
				LayoutState.Shapes[shape].Top += LayoutState.Shapes[shape].Height;
				LayoutState.Shapes[shape].Height = -LayoutState.Shapes[shape].Height;
			}
		}

		/// <summary>
		/// A picture name as a file name: trimmed, without quotes.
		/// </summary>
		internal void GetPictureFileName(string name, out string fileName)
		{
			fileName = name.Trim().Trim('"');
		}

		/// <summary>
		/// The index of the named picture with that name, 0 when there is none.
		/// </summary>
		internal int FindPictureName(string name)
		{
			return LayoutState.PictureNames.IndexOf(name) + 1;
		}

		/// <summary>
		/// Registers a named picture and gives its index.
		/// </summary>
		internal int RegisterPicture(RenderConstants.Cursor cursor, string name)
		{
			int index = FindPictureName(name);
			if (index > 0)
			{
				return index;
			}
			LayoutState.PictureNames.Add(name);
			return LayoutState.PictureNames.Count;
		}

		/// <summary>
		/// Reads the hex data of \objdata; the length is the count of bytes read.
		/// </summary>
		internal byte[] ReadObjectData(RenderConstants.Cursor cursor, out int length)
		{
			byte[] data = new byte[0];
			length = 0;
			while (ReadHexByte(cursor))
			{
				if (length == data.Length)
				{
					data = ResizeArray(data, length + 8192);
				}
				data[length++] = (byte)cursor.CurrentChar;
			}
			UngetChar(cursor);
			return ResizeArray(data, length);
		}

		/// <summary>
		/// Puts an OLE object into the document at the cursor and makes it the current object.
		/// </summary>
		internal void InsertObject(RenderConstants.Cursor cursor, byte[] data, int type, int length, int display, bool update)
		{
			int tile = AllocateTile();
			if (tile == -1)
			{
				return;
			}
			LayoutState.Objects.Add(new LayoutState.ObjectInfo { Tile = tile, Data = ResizeArray(data, length), Type = type, Display = display, Update = update });
			LayoutState.CurrentObject = LayoutState.Objects.Count - 1;
			AddObjectLine(cursor, tile, 0);
		}
	}
}
