/*
 * Enumerates the phases passed to IProbatingTracer.Trace, with explicit values 0 to 11 so each
 * number stays fixed if members move.
 */
namespace obsario.Services
{
	public enum LogPhase
	{
		MobileToServerReceiptReception = 0,
		ServerHashVerificationSuccess = 1,
		ServerHashVerificationFailed = 2,
		JpgToPdfTransformation = 3,
		ServerPdfReady = 4,
		DocumentSigned = 5,
		DocumentSignedError = 6,
		Timestamping = 7,
		TimestampingError = 8,
		HashPeriodicVerificationSuccess = 9,
		HashPeriodicVerificationFailure = 10,
		Info = 11,
	}
}
