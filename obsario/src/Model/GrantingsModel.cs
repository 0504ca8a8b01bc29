/*
 * Identifies a granting entity by EntityID and adds display details. EntityID is the only property
 * not marked SkipComparison, and the class carries two DeepComparable attributes, naming
 * AxeValeurGranting and VehiculeGranting.
 */
namespace obsario.Model
{
    using obsario.Attributes;

    [SkipTypeScriptResourceGeneration]
    [DeepComparable("AxeValeurGranting")]
    [DeepComparable("VehiculeGranting")]
    public class GrantingsModel
    { 
        public int EntityID { get; set; }

        [SkipComparison]
        public string EntityCode { get; set; }

        [SkipComparison]
        public string Name { get; set; }

        [SkipComparison]
        public string Mail { get; set; }

        [SkipComparison]
        public string Path { get; set; }

        [SkipComparison]
        public int UserCount { get; set; }

        [SkipComparison]
        public string Type { get; set; }
    }
}
