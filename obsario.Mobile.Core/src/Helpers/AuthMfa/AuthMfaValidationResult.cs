/*
 * Immutable outcome of an MFA or biometric check, created only through the Success, Failure and
 * Canceled factories because the constructor is private. Exactly one of the three flags is true
 * for each instance, and only Failure sets ErrorMessage.
 */
namespace obsario.Mobile.Core.Helpers.AuthMfa
{
    public class AuthMfaValidationResult
    {
        private readonly MfaValidationStatus validationStatus;

        public bool IsSuccess => validationStatus == MfaValidationStatus.Success;

        public bool IsFailure => validationStatus == MfaValidationStatus.Failure;

        public bool IsCancelled => validationStatus == MfaValidationStatus.Canceled;

        public string ErrorMessage { get; }

        private AuthMfaValidationResult(MfaValidationStatus validationStatus, string errorMessage = null)
        {
            this.validationStatus = validationStatus;
            ErrorMessage = errorMessage;
        }

        public static AuthMfaValidationResult Success()
        {
            return new AuthMfaValidationResult(MfaValidationStatus.Success);
        }

        public static AuthMfaValidationResult Failure(string errorMessage)
        {
            return new AuthMfaValidationResult(MfaValidationStatus.Failure, errorMessage);
        }

        public static AuthMfaValidationResult Canceled()
        {
            return new AuthMfaValidationResult(MfaValidationStatus.Canceled);
        }
    }
}
