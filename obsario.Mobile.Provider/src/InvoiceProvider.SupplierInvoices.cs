/*
 * Serves supplier invoices from the local SQLite database. Here an invoice is an expense report
 * whose type has the SupplierInvoices master type, paired with an Invoices row of the same ID.
 * GetInvoice assembles a full model from the report provider, the Invoices row, the header expense
 * and the line expenses. List views go through invoiceRows, a single SQL query over the whole
 * account, and toDisplay; GetModels then filters and sorts in memory, and the counting, summary,
 * duplicate and previous-invoice methods all build on that list. The other methods write payments,
 * accountings, attachments, reminders and approval transfers with direct SQL.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using SQLite;
using ZendaNoFramework;
using obsario.Model;
using obsario.Model.Models.Invoices;
using obsario.Model.QueryOptions;
using obsario.Provider;
using obsario.Services;
using obsario.Mobile.Provider.AutoMapper;
using obsario.Mobile.Provider.DbEntities;

namespace obsario.Mobile.Provider
{
    /// <summary>
    /// Supplier invoices: an expense report of master type SupplierInvoices with its Invoices row
    /// (same ID), its detail expense and lines, attachments and payments.
    /// </summary>
    public partial class InvoiceProvider : SqlBaseProvider
    {
        /// <summary>
        /// Compared with ExpenseReportTypes.MasterType in invoiceRows to decide which reports are
        /// supplier invoices.
        /// </summary>
        const string masterType = "SupplierInvoices";

        [InjectField]
        private IDbProvider dbProvider;

        [InjectField]
        private ConnectedUser connectedUser;

        [InjectField]
        private IReportProvider reportProvider;

        public InvoiceModel GetInvoice(int ID, SupplierInvoiceGetQueryOptions queryOptions = null)
        {
            var db = dbProvider.Get();
            var row = db.Find<Invoice>(ID);
            var report = reportProvider.Get(ID);
            // Both the Invoices row and the report must exist; if either is missing the result is
            // null.
            if (row == null || report == null)
                return null;
            // Order matters here. The report fields are mapped first, the Invoices row is applied
            // on top, and the status is set last from the report's actual validation step.
            var invoice = report.CopyTo<InvoiceModel>();
            invoice.ExpenseReportValidationSteps = report.ExpenseReportValidationSteps;
            EntityCopy.CopyInto(row, invoice);
            invoice.StatusCode = report.GetActualStatus();
            // The detail expense is the first live expense whose DetailExpenseReportID is the
            // invoice ID, or null when there is none. Lines are the live expenses attached through
            // ExpenseReportID.
            invoice.Detail = DefaultMapper.Mapper.MapToExpenseModel(db.Table<Expense>().Where(e => e.DetailExpenseReportID == ID && e.Deleted == null).ToList()).FirstOrDefault();
            invoice.Lines = DefaultMapper.Mapper.MapToExpenseModel(db.Table<Expense>().Where(e => e.ExpenseReportID == ID && e.Deleted == null).ToList()).ToList();
            // Attachments and their documents are loaded only when IncludeInvoiceDocument is true,
            // with one document lookup per attachment.
            if (queryOptions?.IncludeInvoiceDocument == true)
            {
                invoice.Attachments = db.Table<InvoiceDocument>().Where(d => d.InvoiceID == ID).ToList().Select(d =>
                {
                    var attachment = d.CopyTo<InvoiceDocumentModel>();
                    attachment.AttachedDocument = DC.Resolve<IDocumentProvider>().Get(d.DocumentID);
                    return attachment;
                }).ToList();
            }
            // Mail information is looked up only when the Invoices row points to one. It stays
            // null if that row is gone.
            if (row.InvoiceMailInformationId != null)
                invoice.MailInformation = db.Find<InvoiceMailInformation>(row.InvoiceMailInformationId.Value)?.CopyTo<InvoiceMailInformationModel>();
            return invoice;
        }

        public InvoiceModel GetEmptyInvoice(int companyID, int reportTypeID)
        {
            // Builds a new, unsaved invoice with ID 0: the connected user is both affected user
            // and creator, the dates are today, the status is Draft, and the detail expense shares
            // the report type. Nothing is written to the database.
            return new InvoiceModel()
            {
                CompanyID = companyID,
                ExpenseReportTypeID = reportTypeID,
                AffectedUserID = connectedUser.ID,
                CreationUserID = connectedUser.ID,
                InvoiceDate = DateTime.Today,
                StatusCode = StatusCode.Draft,
                Detail = new ExpenseModel() { ExpenseReportTypeID = reportTypeID, AffectedUserID = connectedUser.ID, ExpenseDate = DateTime.Today },
                Lines = new List<ExpenseModel>(),
                Attachments = new List<InvoiceDocumentModel>(),
            };
        }

        /// <summary>
        /// Flat row read by invoiceRows. sqlite-net maps columns to properties by name, so each
        /// property must keep matching a column alias in that query.
        /// </summary>
        class InvoiceRow
        {
            public int ID { get; set; }
            public string Name { get; set; }
            public int CompanyID { get; set; }
            public int AffectedUserID { get; set; }
            public DateTime CreationDate { get; set; }
            public DateTime InvoiceDate { get; set; }
            public DateTime? DueDate { get; set; }
            public DateTime? ComputedDueDate { get; set; }
            public DateTime? AccountingDate { get; set; }
            public DateTime? PaymentDate { get; set; }
            public DateTime? PostingDate { get; set; }
            public string PaymentMethodType { get; set; }
            public string Type { get; set; }
            public int Source { get; set; }
            public int? InvoicePaymentID { get; set; }
            public decimal? TaxAmount { get; set; }
            public decimal? TaxExcludedAmount { get; set; }
            public decimal? DepositAmountTTC { get; set; }
            public string InvoiceLinesDesignationsSummary { get; set; }
            /// <summary>
            /// Null when the report has no live step flagged as the actual status.
            /// </summary>
            public int? StatusCode { get; set; }
            public long? HeaderExpenseID { get; set; }
            public decimal? TotalAmount { get; set; }
            public decimal? CompanyTotalAmount { get; set; }
            public long? CurrencyID { get; set; }
            public long? AlertCloneExpenseID { get; set; }
            public int? SupplierID { get; set; }
        }

        List<InvoiceRow> invoiceRows(SQLiteConnection db)
        {
            // A single query covers the whole account. Status comes from the live validation step
            // flagged IsActualStatus, totals from the live detail expense, and the supplier from
            // that expense's value on the axis with specific code Supplier. The company amount is
            // AmountTTC times the conversion rate, or times 1 when the rate is null; for example,
            // 120 at rate 0.9 gives 108. The left join keeps invoices with no live detail expense,
            // leaving their amounts and header ID null.
            return db.Query<InvoiceRow>(
                "select r.ID, r.Name, r.CompanyID, r.AffectedUserID, r.CreationDate, i.InvoiceDate, i.DueDate, i.ComputedDueDate, i.AccountingDate, i.PaymentDate, i.PostingDate, " +
                "i.PaymentMethodType, i.Type, i.Source, i.InvoicePaymentID, i.TaxAmount, i.TaxExcludedAmount, i.DepositAmountTTC, i.InvoiceLinesDesignationsSummary, " +
                "(select s.Code from ExpenseReportValidationSteps v inner join Status s on s.ID = v.StatusID where v.ExpenseReportID = r.ID and v.IsActualStatus = 1 and v.Deleted is null) as StatusCode, " +
                "d.ID as HeaderExpenseID, d.AmountTTC as TotalAmount, d.AmountTTC * coalesce(d.ImputCompanyDeviseConvRate, 1) as CompanyTotalAmount, d.DeviseID as CurrencyID, d.AlertCloneExpenseID, " +
                "(select eav.AxeValeurID from ExpensesAxesValeurs eav inner join Axes ax on ax.ID = eav.AxeID where eav.ExpenseID = d.ID and ax.SpecificCode = 'Supplier') as SupplierID " +
                "from ExpenseReports r inner join Invoices i on i.ID = r.ID inner join ExpenseReportTypes t on t.ID = r.ExpenseReportTypeID " +
                "left join Expenses d on d.DetailExpenseReportID = r.ID and d.Deleted is null " +
                "where r.Deleted is null and t.MasterType = ? and t.AccountID = ?", masterType, connectedUser.AccountID);
        }

        InvoiceDisplayModel toDisplay(SQLiteConnection db, InvoiceRow row)
        {
            // One supplier lookup per invoice row.
            var supplier = row.SupplierID != null ? db.Find<AxeValeur>(row.SupplierID.Value) : null;
            // A missing status falls back to Draft before the cast to the enum.
            var status = (StatusCode)(row.StatusCode ?? (int)StatusCode.Draft);
            // Payment status is Paid once a payment date is set, PaymentProcessing when the
            // invoice is linked to a payment but has no date, and ToPay otherwise. HeaderExpenseID
            // becomes 0 when there is no detail expense.
            return new InvoiceDisplayModel()
            {
                ID = row.ID,
                InvoiceID = row.ID,
                InvoiceName = row.Name,
                InvoiceDate = row.InvoiceDate,
                DueDate = row.DueDate,
                ComputedDueDate = row.ComputedDueDate,
                AccountingDate = row.AccountingDate,
                PaymentDate = row.PaymentDate,
                PostingDate = row.PostingDate,
                PaymentMethodType = row.PaymentMethodType,
                Type = row.Type,
                Source = (byte)row.Source,
                StatusCode = status,
                SupplierTradCode = supplier?.TradCode,
                SupplierCode = supplier?.Code,
                SupplierName = supplier?.Code,
                CurrencyID = row.CurrencyID,
                TotalAmount = row.TotalAmount,
                CompanyTotalAmount = row.CompanyTotalAmount,
                TaxAmount = row.TaxAmount,
                TaxExcludedAmount = row.TaxExcludedAmount,
                DepositAmountTTC = row.DepositAmountTTC,
                CreationDate = row.CreationDate,
                HeaderExpenseID = row.HeaderExpenseID ?? 0,
                CompanyID = row.CompanyID,
                AlertCloneExpenseID = row.AlertCloneExpenseID,
                IsPaid = row.PaymentDate != null,
                InvoiceLinesDesignationsSummary = row.InvoiceLinesDesignationsSummary,
                InvoiceStatus = status.ToString(),
                PaymentStatus = row.PaymentDate != null ? "Paid" : row.InvoicePaymentID != null ? "PaymentProcessing" : "ToPay",
            };
        }

        public List<InvoiceDisplayModel> GetModels(SupplierInvoiceQueryOptions options)
        {
            var db = dbProvider.Get();
            // Every invoice of the account is read and mapped before any filtering. Each call
            // therefore costs one full query plus one supplier lookup per invoice, and all filters
            // run in memory.
            IEnumerable<InvoiceDisplayModel> models = invoiceRows(db).Select(r => toDisplay(db, r));
            // Null options means no filtering, only sorting.
            if (options != null)
            {
                if (options.CompanyID != null)
                    models = models.Where(m => m.CompanyID == options.CompanyID);
                // InvoiceStatus holds the StatusCode enum name set in toDisplay, so status filters
                // must use those names.
                if (options.InvoiceStatuses?.Any() == true)
                    models = models.Where(m => options.InvoiceStatuses.Contains(m.InvoiceStatus));
                if (!string.IsNullOrEmpty(options.PaymentStatus))
                    models = models.Where(m => m.PaymentStatus == options.PaymentStatus);
                if (options.PaymentMethodTypes?.Any() == true)
                    models = models.Where(m => options.PaymentMethodTypes.Contains(m.PaymentMethodType));
                if (!string.IsNullOrEmpty(options.InvoiceType))
                    models = models.Where(m => m.Type == options.InvoiceType);
                // Both period bounds are inclusive and compare full DateTime values. An invoice
                // dated 10:00 on the PeriodTo day is excluded when PeriodTo is midnight.
                if (options.PeriodFrom != null)
                    models = models.Where(m => m.InvoiceDate >= options.PeriodFrom.Value);
                if (options.PeriodTo != null)
                    models = models.Where(m => m.InvoiceDate <= options.PeriodTo.Value);
            }
            // Newest invoice date first; ties fall back to the higher ID first.
            return models.OrderByDescending(m => m.InvoiceDate).ThenByDescending(m => m.ID).ToList();
        }

        public List<ReportsStatusCount> CountInvoicesByStatus(SupplierInvoiceQueryOptions options)
        {
            // Gives one count per distinct pair of invoice status and payment status among the
            // filtered invoices. Pairs with no invoices do not appear.
            return GetModels(options).GroupBy(m => new { m.InvoiceStatus, m.PaymentStatus })
                .Select(g => new ReportsStatusCount() { InvoiceStatus = g.Key.InvoiceStatus, PaymentStatus = g.Key.PaymentStatus, Count = g.Count() }).ToList();
        }

        public Task<InvoiceSummaryReport> ToPaySummaryAsync(SupplierInvoiceQueryOptions options)
        {
            // Unpaid means no payment date, so invoices linked to a payment that is still
            // processing count as to pay.
            var toPay = GetModels(options).Where(m => !m.IsPaid).ToList();
            // The computed due date takes precedence over the entered one. An invoice with neither
            // date is never overdue because comparing null gives false, and an invoice due today
            // is not overdue yet.
            var overdue = toPay.Where(m => (m.ComputedDueDate ?? m.DueDate) < DateTime.Today).ToList();
            // Everything is computed synchronously, so the returned Task is already completed.
            // Sums of nullable decimals skip null amounts.
            return Task.FromResult(new InvoiceSummaryReport()
            {
                InvoicesCount = toPay.Count,
                TotalCompanyAmount = toPay.Sum(m => m.CompanyTotalAmount),
                OverdueInvoicesCount = overdue.Count,
                OverdueTotalCompanyAmount = overdue.Sum(m => m.CompanyTotalAmount),
                OverdueInvoiceDetail = overdue.Select(m => new { m.ID, m.InvoiceName, m.DueDate, m.CompanyTotalAmount }).ToList(),
            });
        }

        public int? FindPreviousInvoiceID(int referenceInvoiceID)
        {
            var db = dbProvider.Get();
            // The previous invoice is the highest lower ID with the same supplier among the
            // account's invoices. The result is null when the reference is unknown or nothing
            // precedes it. Two invoices without a supplier match each other, since both
            // SupplierIDs are null.
            var rows = invoiceRows(db);
            var reference = rows.FirstOrDefault(r => r.ID == referenceInvoiceID);
            if (reference == null)
                return null;
            return rows.Where(r => r.ID < referenceInvoiceID && r.SupplierID == reference.SupplierID).OrderByDescending(r => r.ID).FirstOrDefault()?.ID;
        }

        public List<InvoiceDuplicateModel> FindSimilarInvoices(InvoiceDuplicateQueryOptions query)
        {
            var result = new List<InvoiceDuplicateModel>();
            // Every invoice of the account is compared, including the one the query describes if
            // it is already saved. ReadDuplicate removes that invoice afterwards.
            foreach (var model in GetModels(null))
            {
                // The name match ignores case and needs a non-empty query name. The
                // amount-and-date match needs both query values and compares only the day, so
                // 10:00 and 18:00 on the same day match. An invoice with a null TotalAmount never
                // matches on amount.
                var duplicate = new InvoiceDuplicateModel()
                {
                    Invoice = model,
                    SameInvoiceNumber = !string.IsNullOrEmpty(query.InvoiceName) && string.Equals(model.InvoiceName, query.InvoiceName, StringComparison.OrdinalIgnoreCase),
                    SameAmountAndDate = query.TotalAmountWithTax != null && query.InvoiceDate != null && model.TotalAmount == query.TotalAmountWithTax && model.InvoiceDate.Date == query.InvoiceDate.Value.Date,
                    SameSupplier = !string.IsNullOrEmpty(query.SupplierCode) && model.SupplierCode == query.SupplierCode,
                };
                // SameSupplier is reported on each candidate, but on its own it does not make an
                // invoice a candidate.
                if (duplicate.SameInvoiceNumber || duplicate.SameAmountAndDate)
                    result.Add(duplicate);
            }
            return result;
        }

        /// <summary>
        /// The duplicate alert is read: the invoice's header expense no longer points to the duplicate.
        /// </summary>
        public List<InvoiceDuplicateModel> ReadDuplicate(int invoiceID, long duplicateExpenseID)
        {
            var db = dbProvider.Get();
            // The alert is cleared only when the header expense points at this duplicate expense.
            // Similar invoices are then recomputed from the invoice's current values, excluding
            // the invoice itself. An unknown invoice ID gives an empty list.
            db.Execute("update Expenses set AlertCloneExpenseID = null where DetailExpenseReportID = ? and AlertCloneExpenseID = ?", invoiceID, duplicateExpenseID);
            var invoice = GetModels(null).FirstOrDefault(m => m.ID == invoiceID);
            return invoice == null ? new List<InvoiceDuplicateModel>() : FindSimilarInvoices(new InvoiceDuplicateQueryOptions()
            {
                InvoiceName = invoice.InvoiceName,
                TotalAmountWithTax = invoice.TotalAmount,
                SupplierCode = invoice.SupplierCode,
                InvoiceDate = invoice.InvoiceDate,
            }).Where(d => d.Invoice.ID != invoiceID).ToList();
        }

        public void SaveSimilarInvoices(List<InvoiceDuplicateModel> group)
        {
            var db = dbProvider.Get();
            // The first invoice of the group is the reference; an empty group changes nothing.
            var first = group.FirstOrDefault()?.Invoice;
            if (first == null)
                return;
            // Every other invoice's header expense is pointed at the first invoice's header
            // expense. An invoice without a header expense has HeaderExpenseID 0 and matches no
            // row.
            foreach (var duplicate in group.Skip(1))
                db.Execute("update Expenses set AlertCloneExpenseID = ? where ID = ?", first.HeaderExpenseID, duplicate.Invoice.HeaderExpenseID);
        }

        public List<ExpenseReportValidationStepModel> Recall(int invoiceID, string comment, DateTime date, string uniqueID, int? realUserID)
        {
            // The recall itself is delegated to the report provider. The live steps are then
            // reread, so the result includes whatever the recall wrote.
            reportProvider.Recall(invoiceID, comment, date, uniqueID, realUserID);
            var steps = dbProvider.Get().Table<ExpenseReportValidationStep>().Where(s => s.ExpenseReportID == invoiceID && s.Deleted == null).ToList();
            return DefaultMapper.Mapper.MapToExpenseReportValidationStepModel(steps).ToList();
        }

        /// <summary>
        /// The actual step is handed to the manager, with who transferred it and why.
        /// </summary>
        public void Transfer(InvoiceTransferApprovalQueryOptions options)
        {
            // Only the live step flagged as the actual status is reassigned; other steps keep
            // their validator. An invoice with no such step is left unchanged.
            dbProvider.Get().Execute("update ExpenseReportValidationSteps set HaveToBeValidatedUserID = ?, TransferUserID = ?, RealTransferUserID = ?, CommentTransfer = ?, LastModificationDate = ? " +
                "where ExpenseReportID = ? and IsActualStatus = 1 and Deleted is null",
                options.ManagerID, options.TransferUserID, options.RealTransferUserID, options.Comment, DateTime.Now, options.InvoiceID);
        }

        public InternalMailConversationModel GetInvoiceConversation(long detailExpenseId)
        {
            // Uses the newest live conversation on the expense. sqlite-net's ExecuteScalar gives 0
            // when no row matches, which is turned into null.
            var id = dbProvider.Get().ExecuteScalar<int>("select ID from InternalMailConversations where ExpenseID = ? and Deleted is null order by CreationDate desc", detailExpenseId);
            return id == 0 ? null : DC.Resolve<IInternalMailProvider>().GetConversation(id, false);
        }

        public InvoiceMailInformationModel SaveInvoiceMailInformations(string senderEmail, string subject)
        {
            var db = dbProvider.Get();
            // Always inserts a new row; existing rows with the same sender and subject are not
            // reused.
            var row = new InvoiceMailInformation() { Id = db.Next<InvoiceMailInformation>(i => i.Id), SenderEmail = senderEmail, Subject = subject };
            db.Insert(row);
            return row.CopyTo<InvoiceMailInformationModel>();
        }

        public Task<InvoiceDocumentModel> SaveOrUpdateAttachmentAsync(InvoiceDocumentModel invoiceDocument)
        {
            var db = dbProvider.Get();
            // Id 0 means the row is new: it is inserted with an ID from db.Next, and that ID is
            // written back into the model, which is returned as passed.
            var row = invoiceDocument.CopyTo<InvoiceDocument>();
            if (row.Id == 0)
            {
                row.Id = db.Next<InvoiceDocument>(d => d.Id);
                db.Insert(row);
                invoiceDocument.Id = row.Id;
            }
            else
                db.Update(row);
            return Task.FromResult(invoiceDocument);
        }

        public Task<bool> DeleteAttachmentAsync(int invoiceAttachmentID)
        {
            // Hard delete that returns true only when a row with that Id existed. Only the
            // attachment row is removed here.
            return Task.FromResult(dbProvider.Get().Execute("delete from InvoiceDocuments where Id = ?", invoiceAttachmentID) > 0);
        }

        public Tuple<int, int> CreateInvoicePayment(DateTime? paymentDate, DateTime now, List<int> invoiceIds, DateTime? requestedExecutionDate, int? companyAccountNumberID)
        {
            var db = dbProvider.Get();
            // Payment numbers run per account: one more than the highest existing number, deleted
            // payments included, or 1 for the first. For example, 7 follows 6. Both the ID and the
            // number are computed before the transaction starts.
            var payment = new InvoicePayment()
            {
                ID = db.Next<InvoicePayment>(p => p.ID),
                CreationDate = now,
                UserID = connectedUser.ID,
                AccountID = connectedUser.AccountID,
                PaymentNumber = db.ExecuteScalar<int>("select coalesce(max(PaymentNumber), 0) + 1 from InvoicePayments where AccountID = ?", connectedUser.AccountID),
                RequestExecutionDate = requestedExecutionDate,
                PaymentDate = paymentDate,
                CompanyAccountNumberID = companyAccountNumberID,
            };
            // The payment and each invoice's link to it are written in one transaction. An invoice
            // ID that does not exist matches no row. Every linked invoice takes the payment date,
            // and a null date leaves it PaymentProcessing in toDisplay.
            db.RunInTransaction(() =>
            {
                db.Insert(payment);
                foreach (var invoiceId in invoiceIds)
                    db.Execute("update Invoices set InvoicePaymentID = ?, PaymentDate = ? where ID = ?", payment.ID, paymentDate, invoiceId);
            });
            return Tuple.Create(payment.ID, payment.PaymentNumber);
        }

        public void CreateInvoicePaymentDocument(InvoicePaymentDocumentModel paymentDoc)
        {
            var db = dbProvider.Get();
            var row = paymentDoc.CopyTo<InvoicePaymentDocument>();
            row.ID = db.Next<InvoicePaymentDocument>(d => d.ID);
            db.Insert(row);
            // The new ID is written back into the passed model.
            paymentDoc.ID = row.ID;
        }

        public Task DeletePaymentAsync(int paymentID)
        {
            var db = dbProvider.Get();
            // Soft-deletes the payment and fully unlinks its invoices, clearing their payment date
            // as well, so toDisplay shows them as ToPay again.
            db.Execute("update InvoicePayments set Deleted = ? where ID = ?", DateTime.Now, paymentID);
            db.Execute("update Invoices set InvoicePaymentID = null, PaymentDate = null where InvoicePaymentID = ?", paymentID);
            return Task.CompletedTask;
        }

        public List<InvoiceModel> GetPaymentInvoices(int paymentID)
        {
            // Invoices are matched on the link alone, without checking whether the payment is
            // deleted. IDs that GetInvoice cannot build are dropped.
            var ids = dbProvider.Get().Table<Invoice>().Where(i => i.InvoicePaymentID == paymentID).ToList().Select(i => i.ID).ToList();
            return ids.Select(id => GetInvoice(id)).Where(i => i != null).ToList();
        }

        public List<AccountingExportFileModel> GetPaymentFiles(int paymentID)
        {
            return dbProvider.Get().Table<InvoicePaymentDocument>().Where(d => d.InvoicePaymentID == paymentID).ToList()
                .Select(d => new AccountingExportFileModel()).ToList();
        }

        public List<InvoicePaymentDisplayModel> GetPaymentModels(InvoicePaymentsQueryOptions options)
        {
            var db = dbProvider.Get();
            // Payments are sorted by number, highest first, before paging. For example, Start 20
            // with Limit 10 gives the 21st to 30th highest numbers. Each display model costs one
            // document count query.
            IEnumerable<InvoicePayment> payments = db.Table<InvoicePayment>().Where(p => p.AccountID == connectedUser.AccountID && p.Deleted == null).OrderByDescending(p => p.PaymentNumber).ToList();
            if (options?.Start != null)
                payments = payments.Skip(options.Start.Value);
            if (options?.Limit != null)
                payments = payments.Take(options.Limit.Value);
            return payments.Select(p => new InvoicePaymentDisplayModel()
            {
                ID = p.ID,
                PaymentNumber = p.PaymentNumber,
                CreationDate = p.CreationDate,
                PaymentDate = p.PaymentDate,
                FilesCount = db.Table<InvoicePaymentDocument>().Count(d => d.InvoicePaymentID == p.ID),
                InvoicePayerID = p.UserID,
                PaymentSummaryID = p.PaymentNumber.ToString(),
            }).ToList();
        }

        public List<InvoiceAccountingDisplayModel> GetAccountingModels(ExpenseReportAccountingsQueryOptions options)
        {
            var db = dbProvider.Get();
            // distinct lists an accounting once even when several invoices belong to it, and only
            // accountings linked to at least one invoice appear. Date filters and then paging run
            // in memory after the query.
            IEnumerable<ExpenseReportAccounting> accountings = db.Query<ExpenseReportAccounting>(
                "select distinct a.* from ExpenseReportAccountings a inner join ExpenseReports r on r.ExpenseReportAccountingID = a.ID inner join Invoices i on i.ID = r.ID " +
                "where a.AccountID = ? and a.Deleted is null order by a.AccountingNumber desc", connectedUser.AccountID);
            if (options?.DateMin != null)
                accountings = accountings.Where(a => a.AccountingDate >= options.DateMin);
            if (options?.DateMax != null)
                accountings = accountings.Where(a => a.AccountingDate <= options.DateMax);
            if (options?.Start != null)
                accountings = accountings.Skip(options.Start.Value);
            if (options?.Limit != null)
                accountings = accountings.Take(options.Limit.Value);
            return accountings.Select(a => new InvoiceAccountingDisplayModel()
            {
                ID = a.ID,
                AccountingNumber = a.AccountingNumber,
                CreationDate = a.CreationDate,
                AccountingDate = a.AccountingDate,
                IsAutoAccounting = a.IsAutoAccounting,
                InvoiceAccounterID = a.UserID,
            }).ToList();
        }

        public List<InvoiceModel> GetAccountingInvoices(int accountingID)
        {
            // Takes every report linked to the accounting that has an Invoices row; the report
            // type is not checked. IDs that GetInvoice cannot build are dropped.
            var ids = dbProvider.Get().QueryScalars<int>("select r.ID from ExpenseReports r inner join Invoices i on i.ID = r.ID where r.ExpenseReportAccountingID = ?", accountingID);
            return ids.Select(id => GetInvoice(id)).Where(i => i != null).ToList();
        }

        public Task DeleteAccountingAsync(int accountingID)
        {
            var db = dbProvider.Get();
            // Reports are unlinked first, then the accounting is soft-deleted. Nothing else on the
            // reports is changed.
            db.Execute("update ExpenseReports set ExpenseReportAccountingID = null where ExpenseReportAccountingID = ?", accountingID);
            db.Execute("update ExpenseReportAccountings set Deleted = ? where ID = ?", DateTime.Now, accountingID);
            return Task.CompletedTask;
        }

        public Task CreateNewConnectorAttemptAsync(string documentID)
        {
            var db = dbProvider.Get();
            // An attempt is recorded only for a known payment document, so an unknown document ID
            // does nothing. A missing ExportAccFileID is written as 0.
            var document = db.Table<InvoicePaymentDocument>().Where(d => d.DocumentID == documentID).FirstOrDefault();
            if (document != null)
            {
                db.Insert(new InvoicePaymentDocumentConnectorAttempt()
                {
                    ID = db.Next<InvoicePaymentDocumentConnectorAttempt>(a => a.ID),
                    InvoicePaymentDocumentID = document.ID,
                    ExportAccFileID = document.ExportAccFileID ?? 0,
                    RequestDate = DateTime.Now,
                    UserID = connectedUser.ID,
                });
            }
            return Task.CompletedTask;
        }

        /// <summary>
        /// The scanned file is kept as a document and attached to the invoice.
        /// </summary>
        public async Task<InvoiceModel> ScanInvoice(string fileName, string fileType, InvoiceModel invoice, MemoryStream stream, int companyID, bool taxActivated)
        {
            // A fresh GUID names both the document and the stored file, keeping the original
            // extension; for example, scan.pdf is stored as the GUID followed by .pdf.
            var documentID = Guid.NewGuid().ToString();
            var path = documentID + Path.GetExtension(fileName);
            // Rewinding makes the write start from the beginning of the stream, even if the caller
            // has already read from it.
            stream.Position = 0;
            await DC.Resolve<IFileSystemService>().WriteFileAsync(path, stream).ConfigureAwait(false);
            DC.Resolve<IDocumentProvider>().Add(new DocumentModel() { ID = documentID, Filename = path, OwnerID = connectedUser.ID });
            var attachment = new InvoiceDocumentModel() { DocumentID = documentID, InvoiceID = invoice.ID, Name = fileName, Type = fileType };
            // For an unsaved invoice no attachment row is written. The attachment then exists only
            // in the returned model's list, with InvoiceID 0.
            if (invoice.ID != 0)
                await SaveOrUpdateAttachmentAsync(attachment).ConfigureAwait(false);
            invoice.CompanyID = companyID;
            // A null attachment list is replaced with an empty one, so the scan can always be
            // appended.
            invoice.Attachments = invoice.Attachments ?? new List<InvoiceDocumentModel>();
            invoice.Attachments.Add(attachment);
            return invoice;
        }

        public void SetInvoiceDueReminder(int invoiceId)
        {
            // Records a reminder as sent now and increments the count, treating a null count as 0,
            // so the first reminder gives 1.
            dbProvider.Get().Execute("update Invoices set DueDateReminderDate = ?, DueDateReminderCount = coalesce(DueDateReminderCount, 0) + 1 where ID = ?", DateTime.Now, invoiceId);
        }

        public void SetNextDueReminderDate(int invoiceId, int? delay)
        {
            // A null delay clears the next reminder date. Otherwise the date is today plus the
            // delay in days; for example, 7 on a Monday gives the following Monday.
            if (delay == null)
                dbProvider.Get().Execute("update Invoices set DueDateReminderDate = null where ID = ?", invoiceId);
            else
                dbProvider.Get().Execute("update Invoices set DueDateReminderDate = ? where ID = ?", DateTime.Today.AddDays(delay.Value), invoiceId);
        }
    }
}
