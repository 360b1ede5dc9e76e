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
		internal void ParseRtfToken(int token, ref RenderConstants.CharacterInfo state, object owner, RenderConstants.InputBuffer buffer, RenderConstants.Cursor context)
		{
			int tile = AllocateTile();
			if (tile == -1)
			{
				return;
			}
			int shape = 0;
			if (buffer.vr1h01fwI == 11 || XDGtLL6XPo(context.chh & 16384))
			{
				LayoutState.FrameCount++;
				LayoutState.Frames = ResizeArray(LayoutState.Frames, Math.Max(LayoutState.Frames.Length, LayoutState.FrameCount * 2));
				LayoutState.Frames[LayoutState.FrameCount] = state.sOHhFEMst0;
				shape = ++LayoutState.ShapeCount;
				LayoutState.LnWMxCLQE0 = ResizeArray(LayoutState.LnWMxCLQE0, Math.Max(LayoutState.LnWMxCLQE0.Length, shape * 2));
				LayoutState.ShapeEntry entry = default(LayoutState.ShapeEntry);
				entry.VqCt5BN2Q = true;
				entry.XJhYOlAFp = entry.UmvrgaZDF = state.sOHhFEMst0.v90hmtCJm;
				entry.nrwDUaqsV = state.sOHhFEMst0.chr;
				entry.y0Upjp0yF = state.sOHhFEMst0.xwYYAgDpT;
				entry.IsbQZWB7U = state.sOHhFEMst0.F3Hb8Gl73;
				entry.NilMcdEuT = tile;
				LayoutState.LnWMxCLQE0[shape] = entry;
			}
			if (buffer.vr1h01fwI == 11)
			{
				LayoutState.Tiles[tile].chc |= 128;
				LayoutState.Tiles[tile].sV8KuYpjI = shape;
				LayoutState.dQXxLfV1mv = shape;
			}
			else
			{
				if (buffer.Image != null)
				{
					buffer.GoalWidth = buffer.ScaleX > 0 ? ZsPhYSOQus(buffer.GoalWidth, buffer.ScaleX, 100) : buffer.GoalWidth;
					buffer.GoalHeight = buffer.ScaleY > 0 ? ZsPhYSOQus(buffer.GoalHeight, buffer.ScaleY, 100) : buffer.GoalHeight;
					AttachPicture(ref state, buffer, tile);
				}
				LayoutState.Objects.Add(new LayoutState.ObjectInfo { Tile = tile, Control = buffer.Control });
				LayoutState.WyeNhGQe65 = LayoutState.Objects.Count - 1;
				if (shape > 0)
				{
					context.u1Ihhknv5b = shape;
					context.chi |= 8;
				}
			}
			AddObjectLine(context, tile, shape);
		}

		/// <summary>
		/// Adds a line that holds one object, drawn by the tile, and puts the cursor on it.
		/// </summary>
		private void AddObjectLine(RenderConstants.Cursor cursor, int tile, int shape)
		{
			cursor.chm = AddLine(new LayoutState.LineInfo { Text = new string(LayoutState.nLMMMwedxc, 1), Tiles = new int[] { tile }, chu = 1, leaDmtPJh = shape });
			cursor.Z1RhtNOCkK = 0;
		}

		private int AddLine(LayoutState.LineInfo line)
		{
			LayoutState.E0VcU8vuLN = ResizeArray(LayoutState.E0VcU8vuLN, Math.Max(LayoutState.E0VcU8vuLN.Length, LayoutState.cmi * 2 + 1));
			LayoutState.E0VcU8vuLN[LayoutState.cmi] = line;
			return LayoutState.cmi++;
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
		internal void A6rhQvygMV(int tile)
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
			LayoutState.Tiles[tile].H6tGdFA2M = picture.Image.Width;
			LayoutState.Tiles[tile].GbUbM0If4 = picture.Image.Height;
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
			int pixelWidth = Math.Max(1, ZsPhYSOQus(width, LayoutState.PixelUnit, 1440));
			int pixelHeight = Math.Max(1, keepAspectRatio ? ZsPhYSOQus(pixelWidth, image.Height, image.Width) : ZsPhYSOQus(height, LayoutState.PixelUnit, 1440));
			LayoutState.Tiles[tile].Image = new Bitmap(image, pixelWidth, pixelHeight);
			LayoutState.Tiles[tile].H6tGdFA2M = pixelWidth;
			LayoutState.Tiles[tile].GbUbM0If4 = pixelHeight;
		}

		/// <summary>
		/// Gives the tile a size and scales its image to it.
		/// </summary>
		internal void clf(int tile, int width, int height, bool keepAspectRatio)
		{
			LayoutState.Tiles[tile].Width = width;
			LayoutState.Tiles[tile].Height = height;
			ResizeTile(tile, height, width, keepAspectRatio);
		}

		/// <summary>
		/// Draws the tile with the adjusted image, where there is one.
		/// </summary>
		internal void clx(int tile)
		{
			if (LayoutState.TWqiOqyYfe != null)
			{
				LayoutState.Tiles[tile].Image = new Bitmap(LayoutState.TWqiOqyYfe);
			}
		}

		/// <summary>
		/// Keeps in LayoutState.TWqiOqyYfe a copy of the tile's image with brightness added and
		/// contrast applied, both in 65536ths.
		/// </summary>
		internal void v90hmtCJm(int tile, int brightness, int contrast)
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
			if (LayoutState.TWqiOqyYfe != null)
			{
				LayoutState.TWqiOqyYfe.Dispose();
			}
			LayoutState.TWqiOqyYfe = bitmap;
		}

		/// <summary>
		/// The line's tile indices.
		/// </summary>
		internal int[] ckt(int line)
		{
			return LayoutState.E0VcU8vuLN[line].Tiles;
		}

		/// <summary>
		/// The line's text.
		/// </summary>
		internal string w0mpYUQqi(int line)
		{
			return LayoutState.E0VcU8vuLN[line].Text;
		}

		/// <summary>
		/// Edits a line; 'D' deletes count characters from the column. A line whose object is
		/// deleted no longer holds it.
		/// </summary>
		internal void FJAbQ544dU(int line, int column, int count, char mode)
		{
			string text = LayoutState.E0VcU8vuLN[line].Text;
			LayoutState.E0VcU8vuLN[line].Text = text.Remove(column, Math.Min(count, text.Length - column));
			if (LayoutState.E0VcU8vuLN[line].chu == 1 && LayoutState.E0VcU8vuLN[line].Text.Length == 0)
			{
				LayoutState.E0VcU8vuLN[line].chu = 0;
				LayoutState.E0VcU8vuLN[line].Tiles = new int[0];
			}
		}

		/// <summary>
		/// Puts the cursor's waiting text at the end of the document's last text line.
		/// </summary>
		internal void QEDhDxp4NN(RenderConstants.Cursor cursor)
		{
			if (cursor.KQg6AjIJx.Length == 0)
			{
				return;
			}
			if (LayoutState.cmi == 0 || LayoutState.E0VcU8vuLN[LayoutState.cmi - 1].chu == 1)
			{
				AddLine(new LayoutState.LineInfo { Text = "", Tiles = new int[0] });
			}
			LayoutState.E0VcU8vuLN[LayoutState.cmi - 1].Text += cursor.KQg6AjIJx;
			cursor.KQg6AjIJx = "";
			cursor.afqiIfhxA = 0;
		}

		/// <summary>
		/// Reads a text box's text, up to the end of its group, into the document; 0 when read, 1
		/// when the RTF text ends first.
		/// </summary>
		internal int hshLacZ0r(RenderConstants.Cursor cursor)
		{
			int depth = cursor.xli3pGqNU;
			while (TokenizeRtf(cursor))
			{
				if (cursor.KdS7ixMmf && cursor.xli3pGqNU < depth)
				{
					QEDhDxp4NN(cursor);
					return 0;
				}
				if (cursor.cyE52nfcx && cursor.IsIgnorable)
				{
					H2lhitsHHn(cursor);
				}
				else if (!cursor.cyE52nfcx && !cursor.UmvrgaZDF && !cursor.KdS7ixMmf)
				{
					cursor.KQg6AjIJx += cursor.uuFUXYDrM;
					cursor.afqiIfhxA += cursor.KeywordLength;
				}
			}
			return 1;
		}

		/// <summary>
		/// Sets the direction of the current line shape: flipped horizontally it runs from its
		/// right end, flipped vertically from its bottom end, as a negative width or height.
		/// </summary>
		internal void hckhaJ9bC3(RenderConstants.Cursor cursor, bool flipH, bool flipV)
		{
			int shape = LayoutState.dQXxLfV1mv;
			if (shape <= 0)
			{
				return;
			}
			if (flipH != LayoutState.LnWMxCLQE0[shape].y0Upjp0yF < 0)
			{
				LayoutState.LnWMxCLQE0[shape].XJhYOlAFp += LayoutState.LnWMxCLQE0[shape].y0Upjp0yF;
				LayoutState.LnWMxCLQE0[shape].y0Upjp0yF = -LayoutState.LnWMxCLQE0[shape].y0Upjp0yF;
			}
			if (flipV != LayoutState.LnWMxCLQE0[shape].IsbQZWB7U < 0)
			{
				LayoutState.LnWMxCLQE0[shape].nrwDUaqsV += LayoutState.LnWMxCLQE0[shape].IsbQZWB7U;
				LayoutState.LnWMxCLQE0[shape].IsbQZWB7U = -LayoutState.LnWMxCLQE0[shape].IsbQZWB7U;
			}
		}

		/// <summary>
		/// A picture name as a file name: trimmed, without quotes.
		/// </summary>
		internal void rJhDA2O7UE(string name, out string fileName)
		{
			fileName = name.Trim().Trim('"');
		}

		/// <summary>
		/// The index of the named picture with that name, 0 when there is none.
		/// </summary>
		internal int cur(string name)
		{
			return LayoutState.PictureNames.IndexOf(name) + 1;
		}

		/// <summary>
		/// Registers a named picture and gives its index.
		/// </summary>
		internal int OCcRbgHDy(RenderConstants.Cursor cursor, string name)
		{
			int index = cur(name);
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
		internal byte[] w0mpYUQqi(RenderConstants.Cursor cursor, out int length)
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
		internal void x7cv55qAV(RenderConstants.Cursor cursor, byte[] data, int type, int length, int display, bool update)
		{
			int tile = AllocateTile();
			if (tile == -1)
			{
				return;
			}
			LayoutState.Objects.Add(new LayoutState.ObjectInfo { Tile = tile, Data = ResizeArray(data, length), Type = type, Display = display, Update = update });
			LayoutState.WyeNhGQe65 = LayoutState.Objects.Count - 1;
			AddObjectLine(cursor, tile, 0);
		}
	}
}
