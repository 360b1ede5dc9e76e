/*
 * Delegate called with one entry object; IFileEvents declares its events with it.
 */
using System.Runtime.CompilerServices;

namespace Events.Handlers {
	internal delegate void FileEventHandler(A6fc23jWVEnwSRdZ8g5.kg entry);
}
