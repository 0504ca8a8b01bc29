/*
 * Links an invoice payment to a stored document within a company, with an optional export file
 * reference and the export format name.
 */
namespace obsario.Model
{
    public class InvoicePaymentDocumentModel : obsarioModel
    {
        public int CompanyID { get; set; }
        public string DocumentID { get; set; }
        public int? ExportAccFileID { get; set; }

        public string ExportFileFormatTypeName { get; set; }
        public int ID { get; set; }
        public int InvoicePaymentID { get; set; }
    }
}
