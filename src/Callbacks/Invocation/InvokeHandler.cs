/*
 * Delegate taking a call's arguments as one object array, returning one result.
 */
namespace Callbacks.Invocation {
	internal delegate object InvokeHandler(object[] args);
}
