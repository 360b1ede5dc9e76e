/*
 * Contract that receives documents to store or to discard.
 */
namespace Events.Documents {
	internal interface IDocumentSink {
		void Store(duxXGUMmD9OioieH7B5.FA8kkJMHDuBaBGKPZfu document);

		void Discard(duxXGUMmD9OioieH7B5.FA8kkJMHDuBaBGKPZfu document);
	}
}
