/*
 * Declares the supplier-invoice operations. It covers reading, saving and deleting invoices, and
 * listing, counting and summarising them through query options. It also covers duplicate lookup,
 * the invoice conversation, attachments, accounting and payment listings, mail information, and
 * creating an invoice from a purchase-request file.
 */
using obsario.Model.Models.Invoices;
using obsario.Model.QueryOptions;
using System.Threading.Tasks;
using obsario.Model;
using System.Collections.Generic;
using System.IO;
using Mivoza.Pdf.Graphics;

namespace obsario.Manager
{
    public interface IInvoiceManager
    {
        InvoiceModel Get(int invoiceId);
        /// <summary>
        /// Save takes the invoice and an optional realUserID and returns a nullable Guid, so
        /// callers must handle a null result.
        /// </summary>
        System.Guid? Save(InvoiceModel invoice, int? realUserID);
        List<int> Delete(ReportIDModel report);
        List<InvoiceDisplayModel> GetModels(SupplierInvoiceQueryOptions options);
        List<ReportsStatusCount> Count(SupplierInvoiceQueryOptions options);
        Task<InvoiceSummaryReport> ToPaySummaryAsync(SupplierInvoiceQueryOptions options);
        List<obsario.Model.Models.Invoices.InvoiceDuplicateModel> FindSimilarInvoices(InvoiceDuplicateQueryOptions query);
        /// <summary>
        /// ReadDuplicate pairs an int invoice ID with a long expense ID, so the two identifiers use
        /// different integer widths.
        /// </summary>
        List<InvoiceDuplicateModel> ReadDuplicate(int invoiceID, long duplicateExpenseID);
        List<InvoiceAccountingDisplayModel> GetAccountingModels(ExpenseReportAccountingsQueryOptions options);
        int? FindPreviousInvoiceID(int referenceInvoiceID);
        InternalMailMetaConversationModel GetInvoiceConversation(long detailExpenseId);
        Task<InvoiceDocumentModel> SaveOrUpdateAttachmentAsync(InvoiceDocumentModel invoiceDocument);
        Task<bool> DeleteAttachmentAsync(int invoiceAttachmentID);
        List<InvoicePaymentDisplayModel> GetPaymentModels(InvoicePaymentsQueryOptions options);
        InvoiceModel SaveInvoiceAfterPaymentAction(InvoiceModel invoice);
        InvoiceMailInformationModel SaveInvoiceMailInformations(string senderAddress, string subject);
        /// <summary>
        /// The file arrives as a name, a MemoryStream and a type string, together with the purchase
        /// request, company and report type IDs used for the new invoice.
        /// </summary>
        Task<InvoiceModel> CreateAndLinkInvoiceFromPurchaseRequest(string fileName, MemoryStream ms, string fileType, int purchaseRequestId, int companyId, int reportTypeId);
    }
}
