/*
 * Delegate called with a single notification object, returning nothing.
 */
namespace Events.Dragging {
	internal delegate void NotificationHandler(xghCs4jeH4XDY48ShqP.n0MBg2LzYbi0RtUL5bu notification);
}
