/*
 * Interop declarations for OLE drag and drop, compound storage over global memory, and global
 * memory and atom functions. The storage calls chain: CreateILockBytesOnHGlobal yields the byte
 * array that StgCreateDocfileOnILockBytes builds a storage on, and GetHGlobalFromILockBytes
 * returns that array's backing memory. Global blocks follow the GlobalAlloc, GlobalLock,
 * GlobalUnlock, GlobalFree order, and RegisterDragDrop pairs with RevokeDragDrop for the same
 * window handle.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Security;

namespace Native.Ole {
	/// <summary>
	/// Skips the runtime's unmanaged-code permission stack walk on each call into these imports.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	internal static class NativeMethods {
		/// <summary>
		/// Its IID is OLE's IDropSource, so an object implementing it can serve as a drag source;
		/// PreserveSig keeps each method returning its raw HRESULT.
		/// </summary>
		[ComImport]

		[Guid("00000121-0000-0000-C000-000000000046")]

		[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
		public interface IProgressCallback {
			[PreserveSig]

			int ReportFeedback(int escapePressed, [In] [MarshalAs(UnmanagedType.U4)]
				int keyState);

			[PreserveSig]

			int QueryContinue([In] [MarshalAs(UnmanagedType.U4)]
				int effect);
		}

		/// <summary>
		/// Its IID is OLE's IDropTarget; an implementation passed to RegisterDragDrop receives drag
		/// events for that window.
		/// </summary>
		[ComImport]

		[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]

		[Guid("00000122-0000-0000-C000-000000000046")]
		public interface IDragTarget {
			/// <summary>
			/// point holds both screen coordinates packed into one 64-bit value; effect arrives as
			/// the allowed effects and goes back as the chosen one.
			/// </summary>
			[PreserveSig]

			int Enter([In] [MarshalAs(UnmanagedType.Interface)]
				object dataObject, [In] [MarshalAs(UnmanagedType.U4)]
				int keyState, [In] [MarshalAs(UnmanagedType.U8)]
				long point, [In] [Out] ref int effect);

			[PreserveSig]

			int Over([In] [MarshalAs(UnmanagedType.U4)]
				int keyState, [In] [MarshalAs(UnmanagedType.U8)]
				long point, [In] [Out] ref int effect);

			[PreserveSig]

			int Leave();

			[PreserveSig]

			int Drop([In] [MarshalAs(UnmanagedType.Interface)]
				object dataObject, [In] [MarshalAs(UnmanagedType.U4)]
				int keyState, [In] [MarshalAs(UnmanagedType.U8)]
				long point, [In] [Out] ref int effect);
		}

		/// <summary>
		/// With PreserveSig false, a failing HRESULT becomes an exception; a zero hGlobal allocates
		/// new memory, and deleteOnRelease frees it on final release.
		/// </summary>
		[DllImport("ole32.dll", PreserveSig = false)]
		public static extern Aspose.Windows.Forms.ILockBytes CreateILockBytesOnHGlobal(IntPtr hGlobal, bool deleteOnRelease);

		/// <summary>
		/// mode takes STGM flags and reserved must be zero.
		/// </summary>
		[DllImport("ole32.dll", CharSet = CharSet.Unicode, PreserveSig = false)]
		public static extern Aspose.Windows.Forms.IStorage StgCreateDocfileOnILockBytes(Aspose.Windows.Forms.ILockBytes lockBytes, uint mode, uint reserved);

		/// <summary>
		/// If the byte array was created with deleteOnRelease true, this handle is freed once the
		/// array is released.
		/// </summary>
		[DllImport("ole32.dll", CharSet = CharSet.Auto, PreserveSig = false)]
		public static extern IntPtr GetHGlobalFromILockBytes(Aspose.Windows.Forms.ILockBytes lockBytes);

		/// <summary>
		/// Returns an HRESULT instead of throwing; OLE must be initialised on the calling thread.
		/// </summary>
		[DllImport("ole32.dll", ExactSpelling = true, CharSet = CharSet.Auto)]
		public static extern int RegisterDragDrop(HandleRef handle, IDragTarget dropTarget);

		[DllImport("ole32.dll", ExactSpelling = true, CharSet = CharSet.Auto)]
		public static extern int RevokeDragDrop(HandleRef handle);

		/// <summary>
		/// Returns zero on failure, with the code readable through Marshal.GetLastWin32Error
		/// because SetLastError is set.
		/// </summary>
		[DllImport("kernel32.dll", CharSet = CharSet.Auto, SetLastError = true)]
		public static extern short GlobalAddAtom(string atomName);

		/// <summary>
		/// Returns IntPtr.Zero on failure; a movable block must be locked to get a usable pointer.
		/// </summary>
		[DllImport("kernel32.dll", ExactSpelling = true, CharSet = CharSet.Auto)]
		public static extern IntPtr GlobalAlloc(int flags, int size);

		[DllImport("kernel32.dll", ExactSpelling = true, CharSet = CharSet.Auto)]
		public static extern short GlobalDeleteAtom(short atom);

		/// <summary>
		/// Returns IntPtr.Zero on success and the handle itself on failure.
		/// </summary>
		[DllImport("kernel32.dll", ExactSpelling = true, CharSet = CharSet.Auto)]
		public static extern IntPtr GlobalFree(HandleRef handle);

		[DllImport("kernel32.dll", ExactSpelling = true, CharSet = CharSet.Auto)]
		public static extern IntPtr GlobalLock(HandleRef handle);

		/// <summary>
		/// On failure returns IntPtr.Zero and leaves the old block allocated, so the old handle
		/// must be kept until the result is checked.
		/// </summary>
		[DllImport("kernel32.dll", ExactSpelling = true, CharSet = CharSet.Auto)]
		public static extern IntPtr GlobalReAlloc(HandleRef handle, int size, int flags);

		[DllImport("kernel32.dll", ExactSpelling = true, CharSet = CharSet.Auto)]
		public static extern int GlobalSize(HandleRef handle);

		/// <summary>
		/// Decrements the lock count; false once it reaches zero is not by itself an error.
		/// </summary>
		[DllImport("kernel32.dll", ExactSpelling = true, CharSet = CharSet.Auto)]
		public static extern bool GlobalUnlock(HandleRef handle);

		/// <summary>
		/// Frees the medium's contents by its storage type, or releases pUnkForRelease when set.
		/// </summary>
		[DllImport("ole32.dll", ExactSpelling = true, CharSet = CharSet.Auto)]
		public static extern void ReleaseStgMedium(ref STGMEDIUM medium);
	}
}
