/*
 * Outcome of paying one invoice within a bulk payment.
 */
namespace obsario.Model.Models.Invoices
{
    public class BulkPayInvoiceResultModel
    {
        public int InvoiceID { get; set; }
        public bool Success { get; set; }
    }
}
