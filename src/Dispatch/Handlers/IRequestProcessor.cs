/*
 * Contract for handling one request by writing into a response object.
 */
namespace Dispatch.Handlers {
	internal interface IRequestProcessor {
		void Process(uk3ZTRSUkQaM4FNG7ox.jxK2rYSkXLYMTIBPNUK request, w0fjyYSWXtsqWrMUjeY.T6SCQcSaRyhj2FpyQpy response);
	}
}
