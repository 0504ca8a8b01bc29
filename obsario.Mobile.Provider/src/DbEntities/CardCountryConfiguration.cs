/*
 * Maps rows of the CardCountryConfigurations table keyed by Id; every other column is a string
 * except the CanCreateIban flag.
 */
using SQLite;

namespace obsario.Mobile.Provider.DbEntities
{
    [Table("CardCountryConfigurations")]
    public class CardCountryConfiguration
    {
		[PrimaryKey]
		public int Id { get; set; }

		public string Name { get; set; }

        public string CountryIsoCode { get; set; }

        public string OnboardingType { get; set; }

        public string IssuingCountryIsoCode { get; set; }

        /// <summary>
        /// CanCreateIban is a plain bool, so an unset value stores false.
        /// </summary>
        public bool CanCreateIban{ get; set; }

        /// <summary>
        /// IbanCountryIsoCode and Iban are independent strings; the type does not tie them to
        /// CanCreateIban.
        /// </summary>
        public string IbanCountryIsoCode { get; set; }

        public string Currency { get; set; }

        public string Brand { get; set; }

        public string BrandVariant { get; set; }

        public string PhysicalConfigurationProfilId { get; set; }

        public string VirtualConfigurationProfilId { get; set; }

		public string Iban { get; set; }
    }
}
