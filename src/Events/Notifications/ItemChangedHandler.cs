/*
 * Event-style delegate taking a sender and an item-change argument object.
 */
namespace Events.Notifications {
	internal delegate void ItemChangedHandler(object sender, ObCDhpRcUEPAfa0uIHv.ks e);
}
