/*
 * Carries an invoice transfer approval request: the invoice, the manager, the optional transfer
 * and real transfer users, and a comment.
 */
using obsario.Attributes;

namespace obsario.Model.QueryOptions
{
    [SkipTypeScriptResourceGeneration]
    public class InvoiceTransferApprovalQueryOptions
    {
        public int InvoiceID { get; set; }
        public int ManagerID { get; set; }
        public int? TransferUserID { get; set; }
        public int? RealTransferUserID { get; set; }
        public string Comment { get; set; }
    }
}
