using System.Runtime.InteropServices;

namespace App.Rendering
{
	/// <summary>
	/// The 40-byte BITMAPINFOHEADER that DIB data starts with.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	internal struct BitmapInfoHeader
	{
		internal int Size;
		internal int Width;
		internal int Height;
		internal short Planes;
		internal short BitCount;
		internal int Compression;
		internal int SizeImage;
		internal int XPelsPerMeter;
		internal int YPelsPerMeter;
		internal int ColorsUsed;
		internal int ColorsImportant;
	}

	/// <summary>
	/// The 14-byte header of a BMP file.
	/// </summary>
	internal struct BitmapFileHeader
	{
		internal ushort Type;
		internal uint FileSize;
		internal ushort Reserved1;
		internal ushort Reserved2;
		internal uint BitsOffset;

		/// <summary>
		/// The header as a BMP file stores it, little-endian.
		/// </summary>
		internal byte[] ToBytes()
		{
			byte[] bytes = new byte[14];
			uint[] values = { Type, FileSize, Reserved1, Reserved2, BitsOffset };
			int[] sizes = { 2, 4, 2, 2, 4 };
			int offset = 0;
			for (int i = 0; i < values.Length; i++)
			{
				for (int j = 0; j < sizes[i]; j++)
				{
					bytes[offset++] = (byte)(values[i] >> (8 * j));
				}
			}
			return bytes;
		}
	}
}
