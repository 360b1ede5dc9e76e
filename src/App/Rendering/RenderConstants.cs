using System;
using System.Collections.Generic;
using System.Drawing;

namespace App.Rendering
{
	internal static class RenderConstants
	{
		/// <summary>
		/// The default fill colour of a text box.
		/// </summary>
		internal static Color DefaultTextBoxFill = Color.White;

		/// <summary>
		/// The context passed to InsertPicture: the cursor being read.
		/// </summary>
		internal static Cursor DefaultContext;

		internal static string ResetBuffer(ref string buffer, int capacity)
		{
			buffer = "";
			return buffer;
		}

		internal static void ClearBits(ref int flags, int bits)
		{
			flags &= ~bits;
		}

		/// <summary>
		/// The RTF text being read, the position in it and the token read last.
		/// </summary>
		internal class Cursor
		{
			internal string Text;
			internal int Position;
			internal Stack<int> PushedBack = new Stack<int>();
			/// <summary>
			/// The character read last; -1 at the end of the text.
			/// </summary>
			internal int CurrentChar;
			/// <summary>
			/// The group depth, and the state of each level.
			/// </summary>
			internal int Depth;
			internal CharacterInfo[] States = new CharacterInfo[64];
			/// <summary>
			/// The token: a group start, a group end, a control word, or text.
			/// </summary>
			internal bool IsGroupStart;
			internal bool IsGroupEnd;
			internal bool IsControlWord;
			internal bool IsIgnorable;
			/// <summary>
			/// The control word's letters, or the text read.
			/// </summary>
			internal string Keyword = "";
			internal int KeywordLength;
			internal int Parameter;
			internal long RawParameter;
			/// <summary>
			/// Text waiting to be put into the document, and its count of characters.
			/// </summary>
			internal string TextBuffer = "";
			internal int TextLength;
			/// <summary>
			/// The line and column of the object put into the document last.
			/// </summary>
			internal int ObjectLine;
			internal int ObjectColumn;
			internal int Options;
			internal int ShapeFlags;
			internal int PictureFlags;
			internal int FormatFlags;
			internal int FirstLevel;
			internal GroupInfo Group;
			/// <summary>
			/// The shape table entry of the picture read last in a shape; PictureFlags bit 8 is set with it.
			/// </summary>
			internal int PictureShape;
			internal int TextBoxLevel;
			internal int TextBoxShape;

			internal Cursor(string text)
			{
				Text = text;
			}
		}

		/// <summary>
		/// The state of one group level.
		/// </summary>
		internal struct CharacterInfo
		{
			internal FrameInfo Frame;
			internal GroupInfo Group;
			internal int Flags;
			internal bool IsOwned;
			internal int ShapeOptions;
			internal int ShapeLevel;
			internal int ShapeFlags;
			internal int ShapeIndex;
			internal int TextLeft;
			internal int TextRotation;
		}

		/// <summary>
		/// The frame of a level: its place and size in twips, line and fill, and flags.
		/// </summary>
		internal struct FrameInfo
		{
			internal int Options;
			internal int Left;
			internal int Top;
			internal int Width;
			internal int Height;
			internal int LineWidth;
			internal Color LineColor;
			internal Color FillColor;
			internal int Filled;
			internal int IyHMjDgGZ;
			internal int Wrap;
			internal int WrapSide;
			internal int ZOrder;
			internal int Alignment;
			internal int ShapeType;
			internal int TileIndex;
		}

		/// <summary>
		/// Group coordinates: the group's left, top, width and height in twips, and its origin
		/// and size in group units.
		/// </summary>
		internal struct GroupInfo
		{
			internal int Left;
			internal int Top;
			internal int Width;
			internal int Height;
			internal int OriginX;
			internal int OriginY;
			internal int UnitWidth;
			internal int UnitHeight;
		}

		/// <summary>
		/// One picture or shape being read.
		/// </summary>
		internal struct InputBuffer
		{
			internal int Kind;
			internal int vr1h01fwI;
			internal int O7ORgcBiD;
			internal int Width;
			internal int Height;
			internal int GoalWidth;
			internal int GoalHeight;
			internal int CropLeft;
			internal int CropRight;
			internal int CropTop;
			internal int CropBottom;
			internal int ScaleX;
			internal int ScaleY;
			internal int BitsPerPixel;
			internal int Planes;
			internal int Stride;
			internal int Alignment;
			internal byte[] Data;
			internal int DataLength;
			internal ControlInfo Control;
			internal Image Image;
			internal IntPtr Bits;
			internal Guid FormatId;
			internal IntPtr MetafileHandle;
		}

		internal class ControlInfo
		{
			internal string TypeName;
		}
	}
}
