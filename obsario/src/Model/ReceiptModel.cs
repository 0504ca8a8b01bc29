/*
 * Links one receipt to its expense by ExpenseID and to a stored document by Document_ID; it holds
 * no logic.
 */
using System.Linq;
using obsario.Attributes;

namespace obsario.Model
{
    /// <summary>
    /// The sync condition keeps a receipt only when its expense belongs to {UserID}, is not deleted
    /// and is not an InvoiceHeader or InvoiceLine. Its expense report must also not be deleted, and
    /// may be matched through ExpenseReportID or DetailExpenseReportID.
    /// </summary>
    [obsario.Attributes.SkipTypeScriptResourceGeneration]
    [obsario.Attributes.SyncEntity]
    [obsario.Attributes.SyncInitialCondition(@"exists (select * from [Expenses] inner join [ExpenseReports] on [ExpenseReports].[ID] = [Expenses].[ExpenseReportID] or Expenses.DetailExpenseReportID = ExpenseReports.ID where [Expenses].[ID] = [Receipts].[ExpenseID] and [Expenses].AffectedUserID = {UserID} and [Expenses].[Deleted] is null and [Expenses].ExpenseType NOT IN ('InvoiceHeader', 'InvoiceLine') and [ExpenseReports].[Deleted] is null)")]
    public class ReceiptModel : obsarioModel
    {
        [SyncEntityField]
        [SyncEntityReference(typeof(ExpenseModel))]
        public long ExpenseID { get; set; } = default(long);
        [SyncEntityField] [SyncEntityIdentifier]
        public long ID { get; set; } = default(long);
        [SyncEntityField]
        public string Size { get; set; } = default(string);
        /// <summary>
        /// Loaded document object. Nothing in this class keeps it in step with Document_ID, so
        /// either can be set without the other.
        /// </summary>
        public DocumentModel Document { get; set; }
        [SyncEntityField]
        [SyncEntityReference(typeof(DocumentModel))]
        public string Document_ID { get; set; } //references DocumentModel
    }
}
