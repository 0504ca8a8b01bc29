/*
 * Loads, saves and deletes supplier invoices, each held as an invoice record with one header
 * expense (Detail) and a list of line expenses (Lines), and maps list, accounting, payment and
 * conversation data for display. Save runs inside one transaction scope: it creates the first
 * validation step for a new invoice, saves the invoice, then the header, then each line, and
 * finally recomputes the similar-invoice records from the saved amounts, supplier and date. Delete
 * checks a permission, reads the invoice before removing it, and recomputes the similar-invoice
 * records only when the header carries a clone alert. Display models get sanitized message HTML
 * and, for users who must not see critical data, a masked supplier IBAN.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using obsario.Exceptions;
using obsario.Model;
using obsario.Provider;
using obsario.Validation;
using System.Threading.Tasks;
using obsario.common;
using obsario.SharedConfiguration;
using obsario.Model.Models.Invoices;
using System.Diagnostics;
using System.Transactions;
using obsario.Model.Enum;
using Newtonsoft.Json;
using System.IO;
using obsario.Model.QueryOptions;
using obsario.Model.Provider;

namespace obsario.Manager
{
    public class InvoiceManager : BaseManager, IInvoiceManager
    {
        /// <summary>
        /// Used for the pay and delete permission checks, as the creator of the first validation
        /// step, and to decide IBAN masking.
        /// </summary>
        private readonly ConnectedUser connectedUser;
        private readonly IAppManager appManager;
        private readonly IReportManager reportManager;
        private readonly IExpenseManager expenseManager;
        private readonly IInvoiceProvider invoiceProvider;
        private readonly IExpenseProvider expenseProvider;
        private readonly IDocumentProvider documentProvider;
        private readonly IDbProvider dbProvider;
        private readonly IAxeProvider axeProvider;
        private readonly IReportProvider reportProvider;
        private readonly BusinessLogic businessLogic;
        private readonly IInternalMailManager internalMailManager;
        private readonly IGlobalSettings globalSettings;

        public InvoiceManager(ConnectedUser connectedUser,
                                IAppManager appManager,
                                IReportManager reportManager,
                                IExpenseManager expenseManager,
                                IExpenseProvider expenseProvider,
                                IDocumentProvider documentProvider,
                                IDbProvider dbProvider,
                                IAxeProvider axeProvider,
                                IInvoiceProvider invoiceProvider,
                                IReportProvider reportProvider,
                                BusinessLogic businessLogic,
                                IInternalMailManager internalMailManager,
                                IGlobalSettings globalSettings)
        {
            this.connectedUser = connectedUser;
            this.appManager = appManager;
            this.reportManager = reportManager;
            this.expenseManager = expenseManager;
            this.expenseProvider = expenseProvider;
            this.documentProvider = documentProvider;
            this.invoiceProvider = invoiceProvider;
            this.dbProvider = dbProvider;
            this.axeProvider = axeProvider;
            this.reportProvider = reportProvider;
            this.businessLogic = businessLogic;
            this.internalMailManager = internalMailManager;
            this.globalSettings = globalSettings;
        }

        /// <summary>
        /// Both expense queries use the invoice ID as ReportID; the one with Details set yields the
        /// header, and its first result (or null when there is none) becomes Detail, while the
        /// other query's full result becomes Lines.
        /// </summary>
        public InvoiceModel Get(int invoiceId)
        {
            var invoice = invoiceProvider.GetInvoice(invoiceId, null);
            invoice.Detail = expenseManager.GetExpenses(new ExpenseQueryOptions()
            {
                ReportID = invoice.ID,
                Details = true,
                LoadAxeValues = true,
                IncludeReceipts = true,
                Module = AppModules.Invoices
            }).FirstOrDefault();
            invoice.Lines = expenseManager.GetExpenses(new ExpenseQueryOptions()
            {
                ReportID = invoice.ID,
                LoadAxeValues = true,
                Module = AppModules.Invoices

            });
            return invoice;
        }

        /// <summary>
        /// Checks the payment permission before anything is written, so a refused user causes no
        /// save; the same instance is returned.
        /// </summary>
        public InvoiceModel SaveInvoiceAfterPaymentAction(InvoiceModel invoice)
        {
            var watch = Stopwatch.StartNew();

            businessLogic.EnsureConnectedUserCanPayInvoice(connectedUser);
            reportProvider.Save(invoice);
            watch.Stop();

            return invoice;
        }

        /// <summary>
        /// Required joins an ambient transaction if one exists, and async flow lets the scope
        /// follow awaits; if any step throws before Complete, disposing the scope rolls back every
        /// save below.
        /// </summary>
        public Guid? Save(InvoiceModel invoice, int? realUserID)
        {
            using (var tx = new TransactionScope(TransactionScopeOption.Required, new TransactionOptions() { IsolationLevel = IsolationLevel.ReadUncommitted }, TransactionScopeAsyncFlowOption.Enabled))
            {
                // Only a new invoice (ID 0) gets its initial validation step; an existing invoice
                // keeps its steps untouched.
                if (invoice.ID == 0)
                {
                    initSteps(invoice, realUserID);
                }

                if (invoice.Lines?.Any() == true)
                {
                    invoice.InvoiceLinesDesignationsSummary = UpdateInvoiceLinesDesignationsSummary(invoice);
                }

                // The invoice is saved before its expenses because saveDetailOrLine copies
                // invoice.ID into each expense's report link and reads it after this call.
                reportManager.SaveInvoice(invoice);
                // Detail must be non-null here, since saveDetailOrLine writes to it directly.
                saveDetailOrLine(invoice, invoice.Detail, expenseType: "InvoiceHeader");

                // A null Lines becomes an empty list so the loop and the later line-amount sum in
                // similarInvoiceQuery both work.
                invoice.Lines = invoice.Lines ?? new List<ExpenseModel>();
                foreach (var line in invoice.Lines)
                {
                    saveDetailOrLine(invoice, line, expenseType: "InvoiceLine", detailExpense: invoice.Detail);
                }

                // Run after all lines are saved, so the duplicate search uses the final date,
                // name, supplier and total.
                var invoiceDuplicateQueryOptions = similarInvoiceQuery(invoice);
                var foundSimilarInvoices = invoiceProvider.FindSimilarInvoices(invoiceDuplicateQueryOptions);
                invoiceProvider.SaveSimilarInvoices(foundSimilarInvoices);

                // Read inside the scope, before Complete, so the returned audit group ID belongs
                // to this transaction's changes.
                var auditEntriesGroupID = dbProvider.GetAuditEntriesGroupID();
                tx.Complete();
                return auditEntriesGroupID;
            }
        }

        /// <summary>
        /// Keeps lines with an amount and a description, keeps the first line of each description,
        /// orders by absolute amount and joins the top three with newlines. Example: A 100, B -250,
        /// A 50, C 10, D 80 gives A 100, B -250, C 10, D 80, ordered B, A, D, so the result is
        /// "B\nA\nD".
        /// </summary>
        public string UpdateInvoiceLinesDesignationsSummary(InvoiceModel invoice)
        {
            var allFinalDesignationWord = invoice.Lines
                .Where(e => e.AmountTTC.HasValue && !string.IsNullOrEmpty(e.Description))
                // Distinct by a field
                .GroupBy(e => e.Description, e => e)
                .Select(g => g.First())
                .OrderByDescending(e => Math.Abs(e.AmountTTC.Value))
                .Take(3).Select(e => e.Description)
                .ToArray();

            return string.Join("\n", allFinalDesignationWord);
        }

        public List<InvoiceDisplayModel> GetModels(SupplierInvoiceQueryOptions options)
        {
            var invoiceModels = invoiceProvider.GetModels(options);
            // Each model is changed in place, so the returned list holds the sanitized and
            // possibly masked values.
            invoiceModels.ForEach(prepareDisplayModel);

            return invoiceModels;
        }

        public List<ReportsStatusCount> Count(SupplierInvoiceQueryOptions options)
        {
            return invoiceProvider.CountInvoicesByStatus(options);
        }

        public async Task<InvoiceSummaryReport> ToPaySummaryAsync(SupplierInvoiceQueryOptions options)
        {
            return await invoiceProvider.ToPaySummaryAsync(options);
        }

        /// <summary>
        /// First throws if the status list has no SupplierValidationRequired entry; the new
        /// single-step list replaces any steps already set on the invoice.
        /// </summary>
        private void initSteps(InvoiceModel invoice, int? realUserID)
        {
            var supplierValidationStatus = appManager.GetStatus().First(s => s.Code == StatusCode.SupplierValidationRequired);
            var supplierValidationStep = reportManager.CreateFirstStep(supplierValidationStatus, connectedUser.ID, realUserID);

            invoice.ExpenseReportValidationSteps = new List<ExpenseReportValidationStepModel>() { supplierValidationStep };
        }

        /// <summary>
        /// The header gets only DetailExpenseReportID and a line gets only ExpenseReportID, the
        /// other link being set to null. New expenses get a reference: "#0" for the header, and for
        /// a line its 1-based position in invoice.Lines, so the third line becomes "#3".
        /// </summary>
        private void saveDetailOrLine(InvoiceModel invoice, ExpenseModel expense, string expenseType, ExpenseModel detailExpense = null)
        {
            expense.ExpenseType = expenseType;
            expense.ExpenseReportID = expenseType == "InvoiceLine" ? (int?)invoice.ID : null;
            expense.DetailExpenseReportID = expenseType == "InvoiceHeader" ? (int?)invoice.ID : null;
            if (expense.ID == 0)
            {
                expense.Reference = expenseType == "InvoiceHeader" ? "#0" : $"#{invoice.Lines.IndexOf(expense) + 1}";
            }

            // For invoices from the Uipath source whose taxes fail the business check, the taxes
            // are dropped rather than saved.
            if (invoice.Source == InvoiceSource.Uipath && BusinessLogic.InvoiceHasBadTaxesAmount(expense))
            {
                expense.ExpenseTaxes = null;
            }

            expenseManager.SaveBusinessLogic(expense);
            // Runs after SaveBusinessLogic and before the provider save, so the values it sets are
            // the ones stored.
            fillRequiredAccountingFields(invoice, expense, detailExpense);
            expenseProvider.Save(expense);
        }

        /// <summary>
        /// Every expense takes the invoice date and is marked reimbursable; only lines, which pass
        /// the header as detailExpense, also copy their amount into both reimbursable amounts and
        /// take the header's currencies and conversion rates.
        /// </summary>
        private void fillRequiredAccountingFields(InvoiceModel invoice, ExpenseModel expense, ExpenseModel detailExpense)
        {
            expense.ExpenseDate = invoice.InvoiceDate;
            expense.IsReimbursable = true; // Comptabilité classique
            if (detailExpense != null)
            {
                expense.AmountReimbursableEffective = expense.AmountTTC; // Comptabilité classique
                expense.AmountReimbursableCalculated = expense.AmountTTC; // Comptabilité classique
                expense.DeviseID = detailExpense.DeviseID;
                expense.ImputCompanyDeviseID = detailExpense.ImputCompanyDeviseID;
                expense.ImputCompanyDeviseConvRate = detailExpense.ImputCompanyDeviseConvRate;
                expense.UserDeviseID = detailExpense.UserDeviseID;
                expense.UserDeviseConvRate = detailExpense.UserDeviseConvRate;
            }
        }

        public List<int> Delete(ReportIDModel report)
        {
            if (!connectedUser.Can("CanDeleteSupplierInvoice", null))
            {
                throw new obsarioException(obsarioErrorCode.CannotDeleteReport);
            }

            // Read before deletion, because the duplicate recompute below needs the invoice's data
            // after the report is gone.
            var invoice = Get(report.ID);
            var reportIDs = reportManager.Delete(report);

            // Only an invoice whose header has a clone alert can affect other invoices'
            // similar-invoice records, so only then are they recomputed.
            if (invoice.Detail?.AlertCloneExpenseID != null)
            {
                var invoiceDuplicateQueryOptions = similarInvoiceQuery(invoice);
                var foundSimilarInvoices = invoiceProvider.FindSimilarInvoices(invoiceDuplicateQueryOptions);
                invoiceProvider.SaveSimilarInvoices(foundSimilarInvoices);
            }
            return reportIDs;
        }

        public List<InvoiceAccountingDisplayModel> GetAccountingModels(ExpenseReportAccountingsQueryOptions options)
        {
            // One shared placeholder user, with only a first name, is set as the accounter on
            // every auto-accounted row.
            var automaticAccountingUser = new UserModel()
            {
                FirstName = "Automatic Accounting"
            };

            var accountingModels = invoiceProvider.GetAccountingModels(options);

            foreach (var invoiceAccounting in accountingModels.Where(a => a.IsAutoAccounting.GetValueOrDefault()))
            {
                invoiceAccounting.InvoiceAccounter = automaticAccountingUser;
            }

            return accountingModels;
        }

        public List<InvoicePaymentDisplayModel> GetPaymentModels(InvoicePaymentsQueryOptions options)
        {
            return invoiceProvider.GetPaymentModels(options);
        }

        public int? FindPreviousInvoiceID(int referenceInvoiceID)
        {
            return invoiceProvider.FindPreviousInvoiceID(referenceInvoiceID);
        }

        /// <summary>
        /// When no conversation is found the model is returned with only a null Conversation;
        /// otherwise each message is sanitized in place before Messages and Mentions are filled.
        /// </summary>
        public obsario.Model.InternalMailMetaConversationModel GetInvoiceConversation(long detailExpenseId)
        {
            var responseModel = new obsario.Model.InternalMailMetaConversationModel();
            responseModel.Conversation = invoiceProvider.GetInvoiceConversation(detailExpenseId);

            if (responseModel.Conversation != null)
            {
                foreach (var message in responseModel.Conversation.Messages)
                {
                    message.Message = common.Helpers.HtmlHelper.Sanitize(message.Message);
                }
                responseModel.Messages = responseModel.Conversation.Messages;

                // Collects the user IDs from every notification of every message, skipping
                // notifications without a user.
                var mentionedUserIds = responseModel
                    .Messages
                    .SelectMany(m => m.Notifications)
                    .Where(n => n.UserID.HasValue)
                    .Select(n => n.UserID.Value);

                var mentionedUsers = internalMailManager.GetUsersById(mentionedUserIds);
                responseModel.Mentions = new obsario.Model.InternalMailMentionsModel
                {
                    MentionUsers = mentionedUsers
                };
            }

            return responseModel;
        }

        public InvoiceMailInformationModel SaveInvoiceMailInformations(string senderAddress, string subject)
        {
            return invoiceProvider.SaveInvoiceMailInformations(senderAddress, subject);
        }

        /// <summary>
        /// Builds a blank invoice for the company and report type, fills it by scanning the stream,
        /// then saves it through Save with no real user, so the new invoice gets its first
        /// validation step.
        /// </summary>
        public async Task<InvoiceModel> CreateAndLinkInvoiceFromPurchaseRequest(string fileName, MemoryStream ms, string fileType, int purchaseRequestId, int companyId, int reportTypeId)
        {
            var emptyInvoice = invoiceProvider.GetEmptyInvoice(companyId, reportTypeId);
            var invoice = await invoiceProvider.ScanInvoice(fileName, fileType, emptyInvoice, ms, companyId, true);

            Save(invoice, null);

            return invoice;
        }

        #region Invoice duplicate checking methods

        /// <summary>
        /// Finds the company's axe with code "Supplier", then the header's value for that axe;
        /// SupplierCode stays null when the header has no such value. The total sums line amounts
        /// with nulls skipped, so lines of 120, null and 30 give 150, and no lines give 0.
        /// </summary>
        private InvoiceDuplicateQueryOptions similarInvoiceQuery(InvoiceModel invoice)
        {
            var supplierAxe = axeProvider.GetAxeBySpecificCode("Supplier", invoice.CompanyID);
            var supplierAxeValeurID = invoice.Detail?.ExpensesAxesValeurs?.FirstOrDefault(eav => eav.AxeID == supplierAxe.ID)?.AxeValeurID;
            var supplier = supplierAxeValeurID.HasValue ? axeProvider.GetAxeValeur<SupplierModel>(supplierAxeValeurID.Value) : null;

            return new InvoiceDuplicateQueryOptions()
            {
                InvoiceDate = invoice.InvoiceDate,
                InvoiceName = invoice.Name,
                SupplierCode = supplier?.Code,
                TotalAmountWithTax = invoice.Lines.Sum(l => l.AmountTTC)
            };
        }

        public List<InvoiceDuplicateModel> FindSimilarInvoices(InvoiceDuplicateQueryOptions query)
        {
            return invoiceProvider.FindSimilarInvoices(query);
        }

        public List<InvoiceDuplicateModel> ReadDuplicate(int invoiceID, long duplicateExpenseID)
        {
            return invoiceProvider.ReadDuplicate(invoiceID, duplicateExpenseID);
        }

        #endregion

        #region Invoice Attachmemt CRUD

        /// <summary>
        /// The limit applies only to new attachments (Id 0): with 10 attachments already stored a
        /// new one throws, with 9 it is saved, and updates to existing attachments are never
        /// counted.
        /// </summary>
        public async Task<InvoiceDocumentModel> SaveOrUpdateAttachmentAsync(InvoiceDocumentModel invoiceDocument)
        {
            bool addingNew = invoiceDocument.Id == 0;
            if (addingNew)
            {
                var nbAttachments = await documentProvider.CountInvoiceAttachmentAsync(invoiceDocument.InvoiceID);
                if (nbAttachments >= 10)
                {
                    throw new obsarioException("The number of attachments is limited to 10.");
                }
            }

            return await invoiceProvider.SaveOrUpdateAttachmentAsync(invoiceDocument);
        }

        public async Task<bool> DeleteAttachmentAsync(int invoiceAttachmentID)
        {
            return await invoiceProvider.DeleteAttachmentAsync(invoiceAttachmentID);
        }

        #endregion

        /// <summary>
        /// Message HTML is sanitized before display, and the notified users are looked up from the
        /// last message's notifications that have a user.
        /// </summary>
        private void prepareDisplayModel(InvoiceDisplayModel invoice)
        {
            if (invoice.LastMessage != null)
            {
                invoice.LastMessage.Message = common.Helpers.HtmlHelper.Sanitize(invoice.LastMessage.Message);
            }
            invoice.NotifiationUsers = internalMailManager.GetUsersById(invoice.LastMessage?.Notifications?.Where(x => x.UserID.HasValue).Select(x => x.UserID.Value));

            if (connectedUser.MustHideCriticalData(globalSettings.Features.HideCriticalData))
            {
                // The IBAN is replaced by asterisks of the same length, so a 27-character IBAN
                // shows 27 asterisks; a null, empty or whitespace value is left as it is.
                invoice.SupplierIban = !string.IsNullOrWhiteSpace(invoice.SupplierIban) ? new string('*', invoice.SupplierIban.Length) : invoice.SupplierIban;
            }
        }
    }
}
