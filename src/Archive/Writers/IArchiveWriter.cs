/*
 * Contract for a writer that opens named entries and streams, writes headers and raw byte ranges,
 * then flushes and closes; entries and streams come back through out parameters.
 */
using System.IO;

namespace Archive.Writers {
	internal interface IArchiveWriter {
		void Flush();

		void OpenEntry(string name, dt.m7NHaf7AfGY1KRGMd6U options, out qM0EltsWGN6jemYPkls.pj8ZmysagJBWlTsb0dJ entry);

		void WriteHeader(cQhuCcrRh1I4wYvaGbp.utO8oZr3M6Q4RIIZoYL header);

		void ReadEntry(dfRJbjrnvVxX3l86wKj.WkABhPr6bE3Amah3W7g source, string name, out Mf5SgnssmRGXIHQOYFG.hi entry);

		void WriteBytes(byte[] buffer, int offset, int count);

		void Close();

		void OpenStream(bool create, string name, out cm.eNfNBsrl7N0fZgixwKB entry, out Stream stream);
	}
}
