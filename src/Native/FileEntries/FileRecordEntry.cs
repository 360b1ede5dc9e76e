/*
 * Record of a file's flags, identifier, owner, permissions, attributes, three FILETIME stamps and
 * name; unlike FileRecordHeader it carries no StructLayout or MarshalAs attributes.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices.ComTypes;

namespace Native.FileEntries {
	internal struct FileRecordEntry {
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

		public string FileName;
	}
}
