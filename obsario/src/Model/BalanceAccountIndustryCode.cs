/*
 * Code and description of an industry classification, both set by the constructor and still
 * writable afterwards through public setters.
 */
using obsario.Attributes;

namespace obsario.Model
{
    [SkipTypeScriptResourceGeneration]
    public class BalanceAccountIndustryCode
    {
        public BalanceAccountIndustryCode(string code, string description)
        {
            Code = code;
            Description = description;
        }

        public string Code { get; set; }
        public string Description { get; set; }
    }
}
