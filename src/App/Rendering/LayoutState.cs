using System;
using System.Collections.Generic;
using System.Drawing;

namespace App.Rendering
{
	/// <summary>
	/// The document that reading fills: its lines, the tiles that hold pictures, the frames and
	/// shape table of shapes, and objects. Tables where 0 means none are 1-based.
	/// </summary>
	internal class LayoutState
	{
		internal const int MaxTiles = 256;

		internal int Options;
		/// <summary>
		/// Pixels and document units per inch.
		/// </summary>
		internal int PixelUnit = 96;
		internal int HorizontalUnit = 1440;
		internal int VerticalUnit = 1440;
		internal int DefaultHorizontalUnit = 1440;
		internal int DefaultVerticalUnit = 1440;

		internal TileInfo[] Tiles = new TileInfo[MaxTiles];
		internal RenderConstants.FrameInfo[] Frames = new RenderConstants.FrameInfo[8];
		internal int FrameCount;
		/// <summary>
		/// The shape table, its count and the current entry.
		/// </summary>
		internal ShapeEntry[] Shapes = new ShapeEntry[8];
		internal int ShapeCount;
		internal int CurrentShape;
		/// <summary>
		/// The lines and their count.
		/// </summary>
		internal LineInfo[] Lines = new LineInfo[8];
		internal int LineCount;
		/// <summary>
		/// The objects and the current one, -1 when none.
		/// </summary>
		internal List<ObjectInfo> Objects = new List<ObjectInfo>();
		internal int CurrentObject = -1;
		/// <summary>
		/// The named pictures; an index is 1-based.
		/// </summary>
		internal List<string> PictureNames = new List<string>();
		/// <summary>
		/// The character that stands for an object in a line.
		/// </summary>
		internal char ObjectChar = '\uFFFC';
		/// <summary>
		/// The watermark's shape table entry, and its image adjusted for brightness and contrast.
		/// </summary>
		internal int WatermarkShape;
		internal bool WatermarkAdjusted;
		internal Image AdjustedImage;
		internal int cph;
		internal int cqa;
		internal int hRuJEMLrfN;
		internal Color X23cQoCmPP;
		internal Color vHtQEwDe3v;

		internal void SetDescription(int index, bool append, ref string description)
		{
			Objects[index].Description = append ? Objects[index].Description + description : description;
		}

		internal void SetPictureName(int index, bool append, ref string name)
		{
			PictureNames[index - 1] = append ? PictureNames[index - 1] + name : name;
		}

		internal struct TileInfo
		{
			internal bool InUse;
			internal Image Image;
			internal IntPtr MetafileHandle;
			/// <summary>
			/// The size in twips, and the image's size in pixels.
			/// </summary>
			internal int Width;
			internal int Height;
			internal int PixelWidth;
			internal int PixelHeight;
			/// <summary>
			/// Flags (128: a drawn shape), and that shape's table entry.
			/// </summary>
			internal int Flags;
			internal int Shape;
		}

		/// <summary>
		/// An entry of the shape table: place and size in twips, line and fill, and flags.
		/// </summary>
		internal struct ShapeEntry
		{
			internal bool InUse;
			internal int Left;
			internal int BaseLeft;
			internal int Top;
			internal int Width;
			internal int Height;
			internal Color LineColor;
			internal Color FillColor;
			internal int Filled;
			internal int LineWidth;
			internal int Flags;
			internal int Arrowheads;
			internal int AdjustValue;
			internal int Adjust2Value;
			/// <summary>
			/// The tile of its picture, and of its fill picture.
			/// </summary>
			internal int Tile;
			internal int FillTile;
		}

		/// <summary>
		/// A line: its text, and its tiles. ObjectCount is 1 for a line that holds one object, and
		/// Shape is then its shape table entry.
		/// </summary>
		internal struct LineInfo
		{
			internal string Text;
			internal int[] Tiles;
			internal int ObjectCount;
			internal int Shape;
			internal int Flags;
			internal int Width;
		}

		internal class ObjectInfo
		{
			internal int Tile;
			internal string Description = "";
			internal RenderConstants.ControlInfo Control;
			internal byte[] Data;
			internal int Type;
			internal int Display;
			internal bool Update;
		}
	}
}
