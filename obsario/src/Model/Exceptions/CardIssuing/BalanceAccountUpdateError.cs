/*
 * Groups string constants for balance account update failures: error codes for not-found, internal
 * and per-country tax number errors, plus a field name and per-country field messages.
 */
namespace obsario.Model.Exceptions.CardIssuing
{
    public sealed class BalanceAccountUpdateError
    {
        public const string NotFound = "BALANCE_ACCOUNT_NOT_FOUND";
        public const string InternalError = "BALANCE_ACCOUNT_INTERNAL_ERROR";

        public const string TaxNumberESError = "BALANCE_ACCOUNT_TAX_NUMBER_SPAIN_ERROR";
        public const string TaxNumberDEError = "BALANCE_ACCOUNT_TAX_NUMBER_DEUTSCH_ERROR";
        public const string TaxNumberFRError = "BALANCE_ACCOUNT_TAX_NUMBER_FRANCE_ERROR";

        /// <summary>
        /// Holds a field path string, unlike the other constants, which are error codes or field
        /// messages.
        /// </summary>
        public const string TaxNumberESFieldName = "individual.taxInformation.number";
        public const string TaxNumberESFieldMessage = "Not valid for ES";
        public const string TaxNumberDEFieldMessage = "DE tax ID number";
        public const string TaxNumberFRFieldMessage = "FR tax ID number";
    }
}
