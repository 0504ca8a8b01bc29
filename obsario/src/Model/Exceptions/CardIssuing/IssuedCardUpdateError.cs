/*
 * Error codes for issued-card updates; InternalError holds the same string as
 * IssuedCardCreationError.Misc.
 */
namespace obsario.Model.Exceptions.CardIssuing
{
    public static class IssuedCardUpdateError
    {
        #region Properties

        public const string NotFound = "CARD_NOT_FOUND";

        public const string InternalError = "CARD_INTERNAL_ERROR";

        #endregion
    }
}
