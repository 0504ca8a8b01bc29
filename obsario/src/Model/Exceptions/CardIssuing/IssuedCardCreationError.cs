/*
 * Error codes for failed issued-card creation, including address validation codes, along with the
 * postalCode and stateOrProvince field names listed next to them.
 */
namespace obsario.Model.Exceptions.CardIssuing
{
    public static class IssuedCardCreationError
    {
        #region Properties

        public const string LimitReached = "CARD_ISSUING_ISSUED_CARD_LIMIT_REACHED";

        public const string ConfigurationError = "CARD_ISSUING_ISSUED_CARD_CONFIGURATION_ERROR";

        /// <summary>
        /// Has the same value as IssuedCardUpdateError.InternalError, so the two codes compare
        /// equal.
        /// </summary>
        public const string Misc = "CARD_INTERNAL_ERROR";

        public const string NoActiveBalanceAccount = "CARD_ISSUING_NO_BALANCE_ACCOUNT_SUBTITLE";

        public const string InvalidPostalCode = "CARD_ISSUING_INVALID_POSTAL_CODE_ERROR";

        public const string InvalidStateOrProvince = "CARD_ISSUING_INVALID_STATE_OR_PROVINCE_ERROR";

        public const string PostalCodeField = "postalCode";

        public const string StateOrProvinceField = "stateOrProvince";

        #endregion
    }
}
