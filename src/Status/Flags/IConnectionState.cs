/*
 * Read-only contract reporting connection and readiness flags plus a status text.
 */
namespace Status.Flags {
	internal interface IConnectionState {
		bool IsConnected { get; }

		bool IsReady { get; }

		string StatusText { get; }
	}
}
