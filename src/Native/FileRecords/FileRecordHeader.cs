/*
 * Sequential Unicode layout of the file record fields, so the whole struct marshals to native code
 * as one fixed-size block.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using FILETIME = System.Runtime.InteropServices.ComTypes.FILETIME;

namespace Native.FileRecords {
	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
	internal struct FileRecordHeader {
		public uint Flags;

		public Guid Id;

		public oM1h5E6EeeUM7D9lxAm.lk Owner;

		public k85UauGJH6fgktZohlG.DAMG7MGvVvwQyZaFDSB Permissions;

		public uint Attributes;

		public FILETIME CreatedTime;

		public FILETIME AccessedTime;

		public FILETIME ModifiedTime;

		public uint VolumeSerial;

		public uint FileIndexLow;

		/// <summary>
		/// FileName becomes an inline buffer of 260 UTF-16 characters; a longer string is cut to
		/// 259 characters plus the terminator.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
		public string FileName;
	}
}
