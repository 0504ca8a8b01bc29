/*
 * Holds the card issuing settings for one country: the brand and its variant, the issuing and IBAN
 * countries, the currency, the onboarding type, and the physical and virtual configuration profile
 * ids. IsNlIban is true only when the IBAN country code equals NL exactly, so a lower-case or null
 * value gives false.
 */
using obsario.Attributes;
using obsario.Framework.Model;

namespace obsario.Model
{
    [SkipTypeScriptGeneration]
    public class CardCountryConfigurationModel : obsarioModel
    {
        public const string NL_COUNTRY_CODE = "NL";

        public string Brand { get; set; }
        public string BrandVariant { get; set; }
        public bool CanCreateIban { get; set; }
        public string CountryIsoCode { get; set; }
        public string Currency { get; set; }
        public string Iban { get; set; }
        public string IbanCountryIsoCode { get; set; }
        public int Id { get; set; }
        public string IssuingCountryIsoCode { get; set; }
        public string Name { get; set; }
        public string OnboardingType { get; set; }
        public string PhysicalConfigurationProfilId { get; set; }
        public string VirtualConfigurationProfilId { get; set; }
        public CountryModel Country { get; set;}
        public bool IsNlIban => IbanCountryIsoCode == NL_COUNTRY_CODE;
    }
}
