/*
 * Error codes carried by ErrorResponse; NotSet is zero, so a response without a code reads as
 * NotSet.
 */
namespace Galratix.Auth.Public
{
    public enum ErrorCode
    {
        NotSet = 0,
        /// <summary>
        /// Later members take implicit values counting up from 1, so inserting or reordering
        /// members renumbers every code after that point.
        /// </summary>
        Unknown,
        NullValue,
        OneValueOfRequired,
        NullOrEmptyValue,
        BadValue,
        BadRangeValue,
        InvalidCredentials,
        NotFound,
        PasswordExpired,
        NoLicenceFound,
        UserAlreadyHasLicence,
        TokenExpired,
        PasswordRulesNotMatched,
        Unauthorized,
        ValidationError,
        InternalServerError,
        SsoLoginError,
        FakeMailError,
        ErreurRacine,
        BadLoginForCurrentDomaine,
        TokenError,
        AccountNotExist,
    }
}
