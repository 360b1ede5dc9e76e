/*
 * Contract exposing added and removed events typed as FileEventHandler.
 */
using Events.Handlers;

namespace Events.Contracts {
	internal interface IFileEvents {
		event FileEventHandler ItemAdded;

		event FileEventHandler ItemRemoved;
	}
}
