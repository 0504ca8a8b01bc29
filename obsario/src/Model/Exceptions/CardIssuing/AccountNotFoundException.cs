using obsario.Exceptions;

namespace obsario.Model.Exceptions.CardIssuing
{
    /// <summary>
    /// Carries obsarioErrorCode.Unknown, so clients see an unknown error code with the
    /// ACCOUNT_NOT_FOUND message.
    /// </summary>
    public sealed class AccountNotFoundException : obsarioException
    {
        public AccountNotFoundException()
            : base(obsarioErrorCode.Unknown, "ACCOUNT_NOT_FOUND")
        {

        }
    }
}
