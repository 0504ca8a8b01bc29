using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using obsario.Model.Models.Invoices;
using obsario.Model.QueryOptions;

namespace obsario.Model.Provider;

/// <summary>
/// Contract for supplier invoices: reading and listing, duplicates, accounting, attachments,
/// payments, reminders, validation recall and scanning.
/// </summary>
public interface IInvoiceProvider
{
    /// <summary>
    /// Get existing invoice by ID
    /// </summary>
    InvoiceModel GetInvoice(int ID, SupplierInvoiceGetQueryOptions queryOptions = null);

    /// <summary>
    /// Get invoices matching queryOptions
    /// </summary>
    List<InvoiceDisplayModel> GetModels(SupplierInvoiceQueryOptions options);

    /// <summary>
    /// Count invoices by status for filter options
    /// </summary>
    List<ReportsStatusCount> CountInvoicesByStatus(SupplierInvoiceQueryOptions options);

    /// <summary>
    /// Get summary for several invoices
    /// </summary>
    Task<InvoiceSummaryReport> ToPaySummaryAsync(SupplierInvoiceQueryOptions options);

    /// <summary>
    /// Duplicate detection is split into three calls: FindSimilarInvoices searches,
    /// SaveSimilarInvoices stores a group, and ReadDuplicate reads back the pair of an invoice ID
    /// and a duplicate expense ID.
    /// </summary>
    List<InvoiceDuplicateModel> FindSimilarInvoices(InvoiceDuplicateQueryOptions query);

    List<InvoiceDuplicateModel> ReadDuplicate(int invoiceID, long duplicateExpenseID);

    void SaveSimilarInvoices(List<InvoiceDuplicateModel> group);

    /// <summary>
    /// Get accounting lines matching queryOptions
    /// </summary>
    List<InvoiceAccountingDisplayModel> GetAccountingModels(ExpenseReportAccountingsQueryOptions options);

    Task DeleteAccountingAsync(int accountingID);

    void Transfer(InvoiceTransferApprovalQueryOptions options);

    List<InvoiceModel> GetAccountingInvoices(int accountingID);

    int? FindPreviousInvoiceID(int referenceInvoiceID);

    InternalMailConversationModel GetInvoiceConversation(long detailExpenseId);

    /// <summary>
    /// Add or Update attachment to an invoice TMP, removes all old if not added or updated.
    /// </summary>
    Task<InvoiceDocumentModel> SaveOrUpdateAttachmentAsync(InvoiceDocumentModel invoiceDocument);

    Task<bool> DeleteAttachmentAsync(int invoiceAttachmentID);

    List<InvoicePaymentDisplayModel> GetPaymentModels(InvoicePaymentsQueryOptions options);

    /// <summary>
    /// Takes both the payment date, which may be null, and an explicit now, so the caller supplies
    /// the clock value rather than the provider reading it. Returns a pair of ints.
    /// </summary>
    Tuple<int, int> CreateInvoicePayment(DateTime? paymentDate, DateTime now, List<int> invoiceIds,
        DateTime? requestedExecutionDate, int? companyAccountNumberID);

    void CreateInvoicePaymentDocument(InvoicePaymentDocumentModel paymentDoc);

    List<AccountingExportFileModel> GetPaymentFiles(int paymentID);

    List<InvoiceModel> GetPaymentInvoices(int paymentID);

    Task DeletePaymentAsync(int paymentID);

    void SetInvoiceDueReminder(int invoiceId);

    /// <summary>
    /// The delay is nullable, so callers can pass no delay.
    /// </summary>
    void SetNextDueReminderDate(int invoiceId, int? delay);

    Task CreateNewConnectorAttemptAsync(string documentID);

    /// <summary>
    /// Recalls a validation request
    /// </summary>
    List<ExpenseReportValidationStepModel> Recall(int invoiceID, string comment, DateTime date, string uniqueID,
        int? realUserID);

    /// <summary>
    /// Saves the informations (Sender email + Mail Subject) of a processed invoice mail
    /// </summary>
    /// <returns>the invoice processed mail informations</returns>
    InvoiceMailInformationModel SaveInvoiceMailInformations(string senderEmail, string subject);

    InvoiceModel GetEmptyInvoice(int companyID, int reportTypeID);

    /// <summary>
    /// Takes an invoice to fill, plus the company and a tax flag that can change what is extracted
    /// from the stream.
    /// </summary>
    Task<InvoiceModel> ScanInvoice(string fileName, string fileType, InvoiceModel invoice, MemoryStream stream, int companyID, bool taxActivated);
}
