/*
 * Private native limit constants; the Assert stops unmanaged-code permission stack walks here.
 */
using System.Security.Permissions;

namespace Native.Security {
	[SecurityPermission(SecurityAction.Assert, Flags = SecurityPermissionFlag.UnmanagedCode)]
	internal static class NativeLimits {
		private const int MaxPath = 260;

		private const int InvalidHandle = -1;

		private const int MaxBufferLength = 256;
	}
}
