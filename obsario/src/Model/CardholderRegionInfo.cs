/*
 * Country and currency of a card holder's region: country id and name, currency id and currency
 * symbol.
 */
using obsario.Attributes;

namespace obsario.Model
{
    [SkipTypeScriptGeneration]
    public class CardholderRegionInfo
    {
        public int CountryId { get; set; }
        public string CountryName { get; set; }
        public long DeviseId { get; set; }
        public string CurrencySymbol { get; set; }
    }
}
