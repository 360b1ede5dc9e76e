/*
 * Delegate passing a sender and a value as an untyped object.
 */
namespace Events.Simple {
	internal delegate void ValueChangedHandler(object sender, object value);
}
