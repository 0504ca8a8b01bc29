/*
 * Three outcomes of a multi-factor check: success, failure or cancellation.
 */
namespace obsario.Mobile.Core.Helpers.AuthMfa
{
	internal enum MfaValidationStatus
	{
		Success,
		Failure,
		Canceled
	}
}
