/*
 * A discount percentage per pair of option reference and partner. Unlike the other plan models, it
 * has no ID property.
 */
using obsario.Attributes;


namespace obsario.Model
{
    [SkipTypeScriptResourceGeneration]
    public class PlanOptionPartnerSpecificDiscountModel: obsarioModel
    {
        public int PlanOptionReferenceID { get; set; }
        public int PartnerID { get; set; }
        public decimal DiscountPrecentage { get; set; }
    }
}
