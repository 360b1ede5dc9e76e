using System;
using System.Runtime.InteropServices;

namespace App.Rendering
{
	internal static class NativeMethods
	{
		[DllImport("gdi32.dll")]
		private static extern IntPtr SetMetaFileBitsEx(uint size, byte[] bits);

		/// <summary>
		/// Makes a Windows metafile from its bits; IntPtr.Zero when that fails.
		/// </summary>
		internal static IntPtr CreateMetafile(int size, byte[] bits)
		{
			return SetMetaFileBitsEx((uint)size, bits);
		}
	}
}
