/*
 * Records one connector attempt for an invoice payment document, with request and response times,
 * the raw response text, a nullable outcome and the user. The type is excluded from TypeScript
 * generation.
 */
using obsario.Attributes;

namespace obsario.Model
{
    [SkipTypeScriptGeneration]
    public class InvoicePaymentDocumentConnectorAttemptModel : obsarioModel
    {
        public int? CompanyBankTransferId { get; set; }
        public int ExportAccFileID { get; set; }
        public int ID { get; set; }
        public int InvoicePaymentDocumentID { get; set; }
        public System.DateTime? RequestDate { get; set; }
        public string Response { get; set; }
        public System.DateTime? ResponseDate { get; set; }
        public bool? Success { get; set; }
        public int UserID { get; set; }
    }
}
