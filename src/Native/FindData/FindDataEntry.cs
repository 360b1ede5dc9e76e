/*
 * Record of a file's length, three timestamps, attributes, flags and identifiers.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Native.FindData {
	internal struct FindDataEntry {
		/// <summary>
		/// AlternateName marshals as a pointer to a null-terminated UTF-16 string, not an inline
		/// buffer.
		/// </summary>
		[MarshalAs(UnmanagedType.LPWStr)]

		public string AlternateName;

		public VxArYdmonrI0D8StdHs.BiMACimqqppTqqNvP2P Kind;

		public long Length;

		public FILETIME Created;

		public FILETIME Accessed;

		public FILETIME Modified;

		public uint Attributes;

		public b3cgZVKejn8TFO8teWj.pRmh6s8zj2RrSjnWP2m Reserved;

		public Guid Id;

		public uint Flags;

		public uint Extra;
	}
}
