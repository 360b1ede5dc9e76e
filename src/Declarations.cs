using System.Runtime.InteropServices;

// Types that the declarations under Events, Archive, Dispatch, Documents, Resolution, Status and
// Native name only in a signature or a field.

namespace A6fc23jWVEnwSRdZ8g5 {
	/// <summary>
	/// The entry that FileEventHandler passes.
	/// </summary>
	internal class kg {
	}
}

namespace xghCs4jeH4XDY48ShqP {
	/// <summary>
	/// The notification that NotificationHandler passes.
	/// </summary>
	internal class n0MBg2LzYbi0RtUL5bu {
	}
}

namespace ObCDhpRcUEPAfa0uIHv {
	/// <summary>
	/// The arguments of ItemChangedHandler.
	/// </summary>
	internal class ks {
	}
}

namespace RU8FKRwcHh0G9EFgOJA {
	/// <summary>
	/// The arguments of StatusChangedHandler.
	/// </summary>
	internal class kz {
	}
}

namespace wHMjCehCc7iPPaMVhan {
	/// <summary>
	/// The arguments of StreamEventHandler.
	/// </summary>
	internal class es {
	}
}

namespace rix7vQjnieOHXRO8AWs {
	/// <summary>
	/// The result that ResultHandler passes.
	/// </summary>
	internal class kh {
	}
}

namespace Aspose.Network.Ftp {
	/// <summary>
	/// The status that the transfer progress handlers pass.
	/// </summary>
	public enum TransferStatus {
	}
}

namespace dt {
	/// <summary>
	/// The options of IArchiveWriter.OpenEntry.
	/// </summary>
	internal class m7NHaf7AfGY1KRGMd6U {
	}
}

namespace qM0EltsWGN6jemYPkls {
	/// <summary>
	/// The entry that IArchiveWriter.OpenEntry gives.
	/// </summary>
	internal class pj8ZmysagJBWlTsb0dJ {
	}
}

namespace cQhuCcrRh1I4wYvaGbp {
	/// <summary>
	/// The header that IArchiveWriter.WriteHeader takes.
	/// </summary>
	internal class utO8oZr3M6Q4RIIZoYL {
	}
}

namespace dfRJbjrnvVxX3l86wKj {
	/// <summary>
	/// The source that IArchiveWriter.ReadEntry reads from.
	/// </summary>
	internal class WkABhPr6bE3Amah3W7g {
	}
}

namespace Mf5SgnssmRGXIHQOYFG {
	/// <summary>
	/// The entry that IArchiveWriter.ReadEntry gives.
	/// </summary>
	internal class hi {
	}
}

namespace cm {
	/// <summary>
	/// The entry that IArchiveWriter.OpenStream gives.
	/// </summary>
	internal class eNfNBsrl7N0fZgixwKB {
	}
}

namespace uk3ZTRSUkQaM4FNG7ox {
	/// <summary>
	/// The request that IRequestProcessor.Process takes.
	/// </summary>
	internal class jxK2rYSkXLYMTIBPNUK {
	}
}

namespace w0fjyYSWXtsqWrMUjeY {
	/// <summary>
	/// The response that IRequestProcessor.Process writes to.
	/// </summary>
	internal class T6SCQcSaRyhj2FpyQpy {
	}
}

namespace duxXGUMmD9OioieH7B5 {
	/// <summary>
	/// The document that IDocumentSink stores or discards.
	/// </summary>
	internal class FA8kkJMHDuBaBGKPZfu {
	}
}

namespace cz {
	/// <summary>
	/// What IResolver.Resolve gives.
	/// </summary>
	internal class Bh1TuIddRV8uFPoi1wX {
	}
}

namespace xL8wfufUu2AN7abrOvi {
	/// <summary>
	/// The kind that IResolver.Resolve takes.
	/// </summary>
	internal class ur2HJafkLivpM9EprBK {
	}
}

namespace wQ8WnckMai3kmB3MsSX {
	/// <summary>
	/// The metadata of IStreamInfo.
	/// </summary>
	internal class lKtKBYkU1iV86K6RvRw {
	}
}

namespace oM1h5E6EeeUM7D9lxAm {
	/// <summary>
	/// The size of a file descriptor record (SIZEL).
	/// </summary>
	internal struct lk {
		public int Width;

		public int Height;
	}
}

namespace k85UauGJH6fgktZohlG {
	/// <summary>
	/// The point of a file descriptor record (POINTL).
	/// </summary>
	internal struct DAMG7MGvVvwQyZaFDSB {
		public int X;

		public int Y;
	}
}

namespace VxArYdmonrI0D8StdHs {
	/// <summary>
	/// The storage type of a storage statistics record (STGTY), 32 bits.
	/// </summary>
	internal enum BiMACimqqppTqqNvP2P {
	}
}

namespace b3cgZVKejn8TFO8teWj {
	/// <summary>
	/// The lock type of a storage statistics record (LOCKTYPE), 32 bits.
	/// </summary>
	internal enum pRmh6s8zj2RrSjnWP2m {
	}
}

namespace Aspose.Windows.Forms {
	/// <summary>
	/// The COM interface ILockBytes; nothing here calls its methods.
	/// </summary>
	[ComImport]
	[Guid("0000000A-0000-0000-C000-000000000046")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	internal interface ILockBytes {
	}

	/// <summary>
	/// The COM interface IStorage; nothing here calls its methods.
	/// </summary>
	[ComImport]
	[Guid("0000000B-0000-0000-C000-000000000046")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	internal interface IStorage {
	}
}
