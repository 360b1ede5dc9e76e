/*
 * Delegate called with a single result object, returning nothing.
 */
namespace Events.Tracking {
	internal delegate void ResultHandler(rix7vQjnieOHXRO8AWs.kh result);
}
