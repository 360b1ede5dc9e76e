/*
 * Delegate reporting an FTP transfer status and the byte count transferred.
 */
using Aspose.Network.Ftp;

namespace Events.Progress {
	internal delegate void ProgressHandler(TransferStatus status, long bytesTransferred);
}
