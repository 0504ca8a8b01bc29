/*
 * Declares the invoice workflow actions: approving one or many invoices, disputing and leaving a
 * dispute, submitting, transferring, recalling, paying in bulk and removing accountings or
 * payments. Dispute, ExitDisputeAsync, Approve and Recall return the resulting list of validation
 * steps and take an optional realUserID.
 */
using System.Collections.Generic;
using obsario.Model;
using obsario.Model.QueryOptions;
using System.Threading.Tasks;
using obsario.Model.Models.Invoices;

namespace obsario.Manager
{
    public interface IInvoiceWorkflowManager
    {
        bool ChangeSuppliersApprover(int axeID, int ID, int previousApproverID, WorkflowStepModel newStep);
        List<ExpenseReportValidationStepModel> Dispute(int invoiceID, string disputeType, string reason, int? realUserID);
        Task<List<ExpenseReportValidationStepModel>> ExitDisputeAsync(int invoiceID, string exitType, string reason, int? realUserID);
        List<ExpenseReportValidationStepModel> Approve(int invoiceID, int? realUserID);
        List<BulkApprovalResultModel> BulkApprove(int[] invoiceIDs, int? realUserID);
        /// <summary>
        /// BulkPay returns a single payment display model for the whole ID list; paiementDate is
        /// required while bankTransferDate may be null.
        /// </summary>
        InvoicePaymentDisplayModel BulkPay(List<int> invoiceIDs, System.DateTime paiementDate, System.DateTime? bankTransferDate, CompanyAccountNumberModel companyAccountNumber, int? realUserID);
        Task SubmitAsync(ReportIDModel reportIDModel);
        void Transfer(InvoiceTransferApprovalQueryOptions options);
        Task DeleteAccountingAsync(int accountingID);
        Task DeletePaymentAsync(int paymentID);
        List<AccountingExportFileModel> GetPaymentFiles(int paymentID);
        Task CreateNewConnectorAttemptAsync(string documentID);
        void RecallValidate(int invoiceID);
        /// <summary>
        /// Recall needs a comment, a date and a uniqueID besides the invoice, whereas
        /// RecallValidate takes only the invoice ID.
        /// </summary>
        List<ExpenseReportValidationStepModel> Recall(int invoiceID, int? realUserID, string comment, System.DateTime date, string uniqueID);
    }
}
