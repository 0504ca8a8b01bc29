/*
 * Groups the values for a mail about an account that is not onboarded: account, legal entity,
 * company, country, onboarding type and the recipient's name and address, with no behavior.
 */
using obsario.Attributes;

namespace obsario.Model
{
    [SkipTypeScriptGeneration]
    public class NotOnboardedBalanceAccountMailParameters
    {
        public int AccountID { get; set; }
        public string AccountName { get; set; }
        public int LegalEntityId { get; set; }
        public string CompanyName { get; set; }
        public int CountryId { get; set; }
        public string CountryName { get; set; }
        public string OnboardingType { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string MailAddress { get; set; }
    }
}
