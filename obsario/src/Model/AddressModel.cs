/*
 * Holds a postal address with its country ID and country object. The country object is marked to
 * be skipped in comparison.
 */
namespace obsario.Model
{
    using obsario.Attributes;

    [DeepComparable]
    public class AddressModel : obsarioModel
    {
        public string AdditionalInfo { get; set; }

        public string City { get; set; }

        public int CountryID { get; set; }

        public int Id { get; set; }

        public string StreetAndNumber { get; set; }

        public string ZipCode { get; set; }

        [SkipComparison]
        public CountryModel AddressCountry { get; set; }

        /// <summary>
        /// Joins street, zip code, city and country name with single spaces. A null part adds
        /// nothing, so a missing country leaves a trailing space, as in "1 Main St 12345
        /// Springfield ".
        /// </summary>
        public override string ToString()
        {
            return StreetAndNumber + " " + ZipCode + " " + City + " " + AddressCountry?.Name;
        }
    }
}
