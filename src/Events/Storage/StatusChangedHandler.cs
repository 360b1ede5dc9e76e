/*
 * Event-style delegate taking a sender and a status argument object.
 */
namespace Events.Storage {
	internal delegate void StatusChangedHandler(object sender, RU8FKRwcHh0G9EFgOJA.kz e);
}
