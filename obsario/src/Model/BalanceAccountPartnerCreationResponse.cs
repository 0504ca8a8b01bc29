/*
 * Identifiers, onboarding URL and status returned when a balance account is created with the
 * partner, all kept as strings.
 */
using obsario.Attributes;

namespace obsario.Model
{
    [SkipTypeScriptResourceGeneration]
    public class BalanceAccountPartnerCreationResponse
    {
        public string BalanceAccountId { get; set; }
        public string AccountHolderId { get; set; }
        public string OnBoardingUrl { get; set; }
        public string Status { get; set; }
        public string LegalEntityId { get; set; }
    }
}
