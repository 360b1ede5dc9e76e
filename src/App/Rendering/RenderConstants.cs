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
		internal static Color jccX3ebnr0 = Color.White;

		/// <summary>
		/// The context passed to ParseRtfToken: the cursor being read.
		/// </summary>
		internal static Cursor bJvZwXtH6J;

		internal static string ResetBuffer(ref string buffer, int capacity)
		{
			buffer = "";
			return buffer;
		}

		internal static void NANh1kErLQ(ref int flags, int bits)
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
			internal int xli3pGqNU;
			internal CharacterInfo[] chj = new CharacterInfo[64];
			/// <summary>
			/// The token: a group start, a group end, a control word, or text.
			/// </summary>
			internal bool UmvrgaZDF;
			internal bool KdS7ixMmf;
			internal bool cyE52nfcx;
			internal bool IsIgnorable;
			/// <summary>
			/// The control word's letters, or the text read.
			/// </summary>
			internal string uuFUXYDrM = "";
			internal int KeywordLength;
			internal int iUyXUSNxr;
			internal long RawParameter;
			/// <summary>
			/// Text waiting to be put into the document, and its count of characters.
			/// </summary>
			internal string KQg6AjIJx = "";
			internal int afqiIfhxA;
			/// <summary>
			/// The line and column of the object put into the document last.
			/// </summary>
			internal int chm;
			internal int Z1RhtNOCkK;
			internal int Options;
			internal int chh;
			internal int chi;
			internal int ZDT2i3LgW;
			internal int cho;
			internal GroupInfo chn;
			/// <summary>
			/// The shape table entry of the picture read last in a shape; chi bit 8 is set with it.
			/// </summary>
			internal int u1Ihhknv5b;
			internal int U9ugRqHVv;
			internal int seghPFpVRH;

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
			internal FrameInfo sOHhFEMst0;
			internal GroupInfo iIXhGN4Urn;
			internal int mOph2ETbs0;
			internal bool u1Ihhknv5b;
			internal int o6yh1bI7mZ;
			internal int hE3hHtEkPm;
			internal int seghPFpVRH;
			internal int puYh9QKl2U;
			internal int C0oh8CgwSt;
			internal int gh2hcP8IPb;
		}

		/// <summary>
		/// The frame of a level: its place and size in twips, line and fill, and flags.
		/// </summary>
		internal struct FrameInfo
		{
			internal int leaDmtPJh;
			internal int v90hmtCJm;
			internal int chr;
			internal int xwYYAgDpT;
			internal int F3Hb8Gl73;
			internal int nI6QmQBfe;
			internal Color FACUeKjFs;
			internal Color chs;
			internal int kdEZQVbAr;
			internal int IyHMjDgGZ;
			internal int cbCKMPUZd;
			internal int jTZfPr6gH;
			internal int hOXNZmuZl;
			internal int GApaqAemp;
			internal int pXFTRtmQv;
			internal int BV0xWxlOr;
		}

		/// <summary>
		/// Group coordinates: the group's left, top, width and height in twips, and its origin
		/// and size in group units.
		/// </summary>
		internal struct GroupInfo
		{
			internal int vr1h01fwI;
			internal int XJhYOlAFp;
			internal int VqCt5BN2Q;
			internal int BFyTp2Y9D;
			internal int nrwDUaqsV;
			internal int y0Upjp0yF;
			internal int BYSdWrl5L;
			internal int IsbQZWB7U;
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
