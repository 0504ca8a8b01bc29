/*
 * Delegate type that turns one AutoSubmissionAttempt into a string;
 * IMailService.SendAutoSubmissionResult receives one as its currencyFormatter.
 */
namespace obsario.Services
{
	using obsario.Model;

	public delegate string SubmissionAttemptFormatter(AutoSubmissionAttempt attempt);
}
