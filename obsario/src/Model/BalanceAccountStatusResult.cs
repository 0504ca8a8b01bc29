/*
 * Account status, verification status, and a flag for invalid capabilities.
 */
using obsario.Attributes;

namespace obsario.Model
{
    [SkipTypeScriptResourceGeneration]
    public sealed class BalanceAccountStatusResult
    {
        public string Status { get; set; }
        public string VerificationStatus { get; set; }
        public bool HasCapabilitiesInvalid { get; set; }
    }
}
