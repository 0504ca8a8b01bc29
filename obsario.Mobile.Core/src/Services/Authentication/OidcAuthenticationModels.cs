/*
 * Data used by the sign-in code: an info object with the provider settings and tokens that get
 * stored, and an immutable result that reports success or an error message.
 */
namespace obsario.Mobile.Core.Services.Authentication
{
    public class OidcAuthenticationInfo
    {
        public string? Authority { get; set; }

        public string? ClientId { get; set; }

        public string? Scope { get; set; }

        public string? IdentityToken { get; set; }

        public string? AccessToken { get; set; }

        public string? RefreshToken { get; set; }
    }

    public class OidcAuthenticationResult
    {
        public bool IsSuccess { get; init; }

        public bool IsFailure => !IsSuccess;

        public string Error { get; init; }

        /// <summary>
        /// The constructor is private, so results come only from Success, whose Error is empty, or
        /// from Failure, which carries the provider's message.
        /// </summary>
        private OidcAuthenticationResult(bool isSuccess, string error)
        {
            IsSuccess = isSuccess;
            Error = error;
        }

        public static OidcAuthenticationResult Failure(string error) => new(isSuccess: false, error);

        public static OidcAuthenticationResult Success()
        {
            return new OidcAuthenticationResult(isSuccess: true, string.Empty);
        }

    }
}
