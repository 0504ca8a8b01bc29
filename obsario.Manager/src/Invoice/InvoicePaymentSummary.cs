/*
 * Builds the model for an exported summary of paid invoices, holding one line per invoice plus a
 * total in the company currency. The constructor checks that the user, the date formats, the
 * company name and both lists are present. Summarize then stamps the export name and time, totals
 * the amounts, and maps each invoice to a line with status and payment-method translation codes.
 * It translates those codes for the user's culture and sorts the lines.
 */
using obsario.Model;
using obsario.Model.Enum;
using obsario.Model.Models.Invoices;
using obsario.Provider;
using System;
using System.Collections.Generic;
using System.Linq;

namespace obsario.Manager.Invoice
{
    public class InvoicePaymentSummary
    {
        private readonly IAppManager appManager;
        private readonly ConnectedUser connectedUser;
        private readonly DateFormatModel preferedDateFormat;
        private readonly CompanyModel company;
        private readonly IEnumerable<DeviseModel> currencies;
        private readonly IEnumerable<InvoiceDisplayModel> paidInvoices;

        /// <summary>
        /// Maps a status name to its translation code; the Summarize indexer throws
        /// KeyNotFoundException for any invoice status not among these ten keys.
        /// </summary>
        public static readonly Dictionary<string, string> StatusTradCodes = new Dictionary<string, string>
        {
            {nameof(StatusCode.ToBeProcessed),  "INVOICE_TO_BE_PROCESSED" },
            {nameof(StatusCode.ToBeApproved), "INVOICE_TO_BE_APPROVED"},
            {nameof(StatusCode.ToBeVerified), "INVOICE_TO_BE_VERIFIED" },
            {nameof(StatusCode.ToBeAccounted), "INVOICE_TO_BE_ACCOUNTED" },
            {nameof(StatusCode.ToBePaid), "INVOICE_TO_BE_PAID" },
            {nameof(StatusCode.Paid), "INVOICE_PAID" },
            {nameof(StatusCode.InDispute), "INVOICE_IN_DISPUTE" },
            {nameof(StatusCode.Refused), "INVOICE_REFUSED" },
            {nameof(StatusCode.Accounted), "INVOICE_STATUS_ACCOUNTED" },
            {nameof(StatusCode.Approved), "INVOICE_STATUS_APPROVED" }
        };

        public InvoicePaymentSummary(IAppManager appMananger, ConnectedUser connectedUser, DateFormatModel preferedDateFormat, CompanyModel company, IEnumerable<DeviseModel> currencies, IEnumerable<InvoiceDisplayModel> paidInvoices)
        {
            this.appManager = appMananger;
            // Each of these checks throws ArgumentNullException without a parameter name.
            this.connectedUser = connectedUser ?? throw new ArgumentNullException();
            this.preferedDateFormat = preferedDateFormat ?? throw new ArgumentNullException();
            // Both format strings are needed because Summarize uses the long one for the
            // generation time and the short one for invoice and due dates.
            if (preferedDateFormat.Format == null || preferedDateFormat.FormatLong == null) throw new ArgumentNullException();
            this.company = company ?? throw new ArgumentNullException();
            if (company.Name == null) throw new ArgumentNullException();
            this.currencies = currencies ?? throw new ArgumentNullException();
            this.paidInvoices = paidInvoices ?? throw new ArgumentNullException();
        }

        /// <summary>
        /// The caller passes the time, which fixes both the file name and the generated-at text, so
        /// one call gives a consistent stamp.
        /// </summary>
        public InvoicePaymentSummaryModel Summarize(DateTime now)
        {
            // The export name follows PaymentSummary_{company name}_yyyyMMdd_HHmmss.xlsx, and
            // First throws InvalidOperationException if the company currency is missing from the
            // list.
            var model = new InvoicePaymentSummaryModel()
            {
                ExportName = $"PaymentSummary_{company.Name}_{now:yyyyMMdd}_{now:HHmmss}.xlsx",
                GeneratedBy = connectedUser.DisplayName(),
                GeneratedAt = now.ToString(preferedDateFormat.FormatLong),
                CompanyCurrencySigle = currencies.First(c => c.ID == company.DeviseID).Sigle,
                Company = company
            };
            // Summing nullable decimals skips nulls, so an invoice with no company total adds
            // nothing even if it has a deposit; totals 100 and 40 with a deposit of 10 give 130.
            var total = paidInvoices.Sum(i => i.CompanyTotalAmount - (i.CompanyDepositAmountTTC ?? 0m));
            model.TotalAmountInCompanyCurrency = (double)total;

            // Lines are built, then translated in a second pass, then ordered by translated
            // payment method, invoice date, supplier and number, and ToList runs the whole chain
            // once here.
            model.Lines = paidInvoices.Select(i => {
                // Null amounts count as zero: a total of 120 with a deposit of 20 gives 100, and a
                // null total with a deposit of 20 gives -20.
                double invoiceAmount = (double)((i.TotalAmount ?? 0m) - (i.DepositAmountTTC ?? 0m));
                // A type such as card gives the code PAYMENT_METHOD_TYPE_CARD. Invoice-currency
                // text is empty when the invoice uses the company currency, otherwise the amount
                // is formatted N2 in the current culture and followed by the currency sign.
                return new InvoicePaymentSummaryLineModel
                {
                    StatusTradCode = StatusTradCodes[i.InvoiceStatus],

                    Number = i.InvoiceName ?? string.Empty,
                    Supplier = i.SupplierName ?? string.Empty,
                    PaymentMethodTypeTradCode = i.PaymentMethodType != null && i.PaymentMethodType != "" ? "PAYMENT_METHOD_TYPE_" + i.PaymentMethodType.ToString().ToUpper() : string.Empty,
                    InvoiceDate = i.InvoiceDate,
                    InvoiceDateText = i.InvoiceDate.ToString(preferedDateFormat.Format),
                    DueDate = i.DueDate,
                    CompanyCurrencySigle = currencies.FirstOrDefault(c => c.ID == company.DeviseID)?.Sigle,
                    DueDateText = i.DueDate?.ToString(preferedDateFormat.Format) ?? string.Empty,
                    AmountInCompanyCurrency = (double)((i.CompanyTotalAmount ?? 0m) - (i.CompanyDepositAmountTTC ?? 0m)),

                    AmountInInvoiceCurrency = invoiceAmount,
                    AmountInInvoiceCurrencyText = i.CurrencyID == company.DeviseID ? string.Empty : String.Format("{0:N2} {1}", invoiceAmount, currencies.FirstOrDefault(c => c.ID == i.CurrencyID)?.Sigle),
                };
                })
                .Select(m => {
                    // Codes are translated for the connected user's culture, and an empty
                    // payment-method code gives an empty label with no translation call.
                    m.Status = appManager.Translate(m.StatusTradCode, connectedUser.Culture);
                    m.PaymentMethodType = string.IsNullOrWhiteSpace(m.PaymentMethodTypeTradCode) ? String.Empty : appManager.Translate(m.PaymentMethodTypeTradCode ,connectedUser.Culture);
                    return m;
                })
                .OrderBy(m => m.PaymentMethodType)
                .ThenBy(m => m.InvoiceDate)
                .ThenBy(m => m.Supplier)
                .ThenBy(m => m.Number)
                .ToList();
            return model;
        }

        
    }
}
