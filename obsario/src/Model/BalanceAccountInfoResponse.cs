/*
 * Currency code, balance figures and status for a balance account; each amount is nullable, so a
 * missing value stays distinct from zero.
 */
using obsario.Attributes;

namespace obsario.Model
{
    [SkipTypeScriptResourceGeneration]
    public class BalanceAccountInfoResponse
    {
        public string CurrencyCode { get; set; }
        public long? BalanceAvailable { get; set; }
        public long? Balance { get; set; }
        public long? Reserved { get; set; }
        public string Status { get; set; }
    }
}
