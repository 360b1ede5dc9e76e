/*
 * Same fields as FileRecordHeader, but with no CharSet given, so the 260-element inline FileName
 * buffer marshals in the default ANSI character set.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using FILETIME = System.Runtime.InteropServices.ComTypes.FILETIME;

namespace Native.FileSnapshots {
	internal struct FileRecordSnapshot {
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

		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
		public string FileName;
	}
}
