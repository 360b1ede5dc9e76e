/*
 * Read-only contract reporting an item's version, revision, state flags and metadata.
 */
namespace Status.Contracts {
	internal interface IStreamInfo {
		int ItemVersion { get; }

		int ItemRevision { get; }

		bool IsAvailable { get; }

		bool IsLocked { get; }

		bool IsDirty { get; }

		int ItemFlags { get; }

		wQ8WnckMai3kmB3MsSX.lKtKBYkU1iV86K6RvRw Metadata { get; }
	}
}
