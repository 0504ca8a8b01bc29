/*
 * Card holder as listed for a balance account, with name, company, country, currency code, email
 * and avatar id. The formatted name is computed on each read through CardHolderName.FormalName.
 * CardholderRegionInfo carries the SkipTypeScriptProperty attribute.
 */
using obsario.Attributes;

namespace obsario.Model
{
    [SkipTypeScriptResourceGeneration]
    public sealed class CardHolderModel
    {
        public int BalanceAccountId { get; set; }

        public int CardHolderId { get; set; }

        public string FirstName { get; set; }

        public string LastName { get; set; }

        public string CompanyName { get; set; }

        /// <summary>
        /// A new CardHolderName is made on each read, so the getter throws ArgumentNullException
        /// when either name is null or whitespace. Otherwise first name "Ab" and last name "Cd"
        /// give "CD Ab".
        /// </summary>
        public string CardHolderName => new CardHolderName(FirstName, LastName).FormalName;

        public CountryModel Country { get; set; }

        public string CurrencyIsoCode { get; set; }

        public string Email { get; set; }

        public string AvatarId { get; set; }

        [SkipTypeScriptProperty]
        public CardholderRegionInfo CardholderRegionInfo { get; set; }
    }
}
