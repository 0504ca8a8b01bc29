/*
 * Data for an invoice payment summary export. A header records who generated it, when, for which
 * company, and the total in company currency, and there is one line per invoice. Both classes are
 * excluded from TypeScript generation by attribute.
 */
using obsario.Attributes;

using System;
using System.Collections.Generic;

namespace obsario.Model.Models.Invoices
{
    [SkipTypeScriptGeneration]
    public class InvoicePaymentSummaryLineModel
    {
        public string StatusTradCode { get; set; }
        public string Status { get; set; }
        public string Number { get; set; }
        public string Supplier { get; set; }
        public string PaymentMethodTypeTradCode { get; set; }
        public string PaymentMethodType { get; set; }
        public DateTime InvoiceDate { get; set; }
        /// <summary>
        /// Dates and amounts appear as typed values beside separate string fields that hold a text
        /// form.
        /// </summary>
        public string InvoiceDateText { get; set; }
        public DateTime? DueDate { get; set; }
        public string DueDateText { get; set; }
        public double AmountInCompanyCurrency { get; set; }
        /// <summary>
        /// Nullable, unlike the company-currency amount. Its text form is kept in
        /// AmountInInvoiceCurrencyText.
        /// </summary>
        public double? AmountInInvoiceCurrency { get; set; }
        public string AmountInInvoiceCurrencyText { get; set; }
        public string CompanyCurrencySigle { get; set; }
    }

    [SkipTypeScriptGeneration]
    public class InvoicePaymentSummaryModel
    {
        public string ExportName { get; set; }
        public string GeneratedBy { get; set; }
        public string GeneratedAt { get; set; }
        public string CompanyCurrencySigle { get; set; }
        public double TotalAmountInCompanyCurrency { get; set; }
        public List<InvoicePaymentSummaryLineModel> Lines { get; set; }
        public CompanyModel Company { get; set; }
    }
}
