/*
 * Event-style delegate taking a sender and a stream event argument.
 */
namespace Events.Streams {
	internal delegate void StreamEventHandler(object sender, wHMjCehCc7iPPaMVhan.es e);
}
