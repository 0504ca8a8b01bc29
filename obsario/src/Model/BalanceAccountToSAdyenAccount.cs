/*
 * Read and request shapes for terms-of-service acceptance. The read side holds the document, its
 * id and the signatory's name and external id; the request sends back only the two ids.
 */
using obsario.Attributes;

namespace obsario.Model
{
    [SkipTypeScriptResourceGeneration]
    public sealed class BalanceAccountToSAdyenAccount
    {
        public string Document { get; set; }
        public string TermsOfServiceDocumentId { get; set; }
        public string Signatory { get; set; }
        public string SignatoryExternalId { get; set; }
    }

    [SkipTypeScriptResourceGeneration]
    public sealed class BalanceAccountToSAdyenAccountRequest
    {
        public string TermsOfServiceDocumentId { get; set; }
        public string SignatoryExternalId { get; set; }
    }
}
