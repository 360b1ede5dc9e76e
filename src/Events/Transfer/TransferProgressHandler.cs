/*
 * Delegate with the same arguments as ProgressHandler plus an integer percent value.
 */
using System.Runtime.CompilerServices;
using Aspose.Network.Ftp;

namespace Events.Transfer {
	internal delegate void TransferProgressHandler(TransferStatus status, long bytesTransferred, int percent);
}
