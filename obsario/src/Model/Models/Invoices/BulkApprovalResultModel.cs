/*
 * Outcome of approving one invoice within a bulk approval.
 */
namespace obsario.Model.Models.Invoices
{
    public class BulkApprovalResultModel
    {
        public int InvoiceID { get; set; }
        public bool Success { get; set; }
    }
}
