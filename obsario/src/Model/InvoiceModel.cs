/*
 * Extends the expense report model with invoice dates, amounts, payment and status fields, detail
 * and lines as expense models, attachments and mail information. GetComputedDueDate derives a due
 * date from the invoice date and a supplier's payment terms.
 */
using obsario.Enumerations;
using System;
using System.Collections.Generic;

namespace obsario.Model
{
    public class InvoiceModel : ExpenseReportModel
    {
        public DateTime? AccountingDate { get; set; }
        public string AnalysisEngine { get; set; }
        public DateTime? BankTransferDate { get; set; }
        public DateTime? ComputedDueDate { get; set; }
        public decimal? DepositAmountTTC { get; set; }
        public decimal? DepositPercentage { get; set; }
        public DateTime? DueDate { get; set; }
        public int? DueDateReminderCount { get; set; }
        public DateTime? DueDateReminderDate { get; set; }
        public DateTime InvoiceDate { get; set; }
        public string InvoiceLinesDesignationsSummary { get; set; }
        public int? InvoiceMailInformationId { get; set; }
        public int? InvoicePaymentID { get; set; }
        public DateTime? PaymentDate { get; set; }
        public string PaymentMethodType { get; set; }
        public DateTime? PostingDate { get; set; }
        public decimal? TaxAmount { get; set; }
        public decimal? TaxExcludedAmount { get; set; }
        public string Type { get; set; }

        public StatusCode StatusCode { get; set; }
        public StatusCode? NextStatusCode { get; set; }

        public InvoiceSource Source { get; set; }

        public ExpenseModel Detail { get; set; }

        public List<ExpenseModel> Lines { get; set; }

        public Guid? AuditGroupID { get; set; }

        /// <summary>
        /// Returns null without a supplier; otherwise adds TermsOfPaymentDurationDays, with null
        /// counting as zero, to InvoiceDate. A null start type falls back to EndOfMonth, which
        /// snaps the result to the last day of its month at midnight marked UTC. InvoiceDate,
        /// InvoiceReceivedDate and any unknown value keep the plain sum with InvoiceDate's own time
        /// and kind. Example: an invoice on the 20th of a 31-day month with 30 days lands on the
        /// 19th of the next month, then moves to that month's last day.
        /// </summary>
        public DateTime? GetComputedDueDate(SupplierModel supplier)
        {
            if (supplier == null)
            {
                return null;
            }
            var finalDate = InvoiceDate.AddDays(supplier.TermsOfPaymentDurationDays ?? 0);

            switch (supplier.TermsOfPaymentPeriodStartDateType ?? "EndOfMonth")
            {
                case "EndOfMonth":
                    // Going to the 1st, adding a month and stepping back a day gives the month's
                    // last day whatever its length, 28 to 31.
                    finalDate = new DateTime(finalDate.Year, finalDate.Month, 1, 0, 0, 0, DateTimeKind.Utc);
                    finalDate = finalDate.AddMonths(1);
                    finalDate = finalDate.AddDays(-1);
                    break;
                case "InvoiceReceivedDate":
                case "InvoiceDate":
                default:
                    break;
            }
            return finalDate;
        }

        public List<InvoiceDocumentModel> Attachments { get; set; }

        public InvoiceMailInformationModel MailInformation { get; set; }
    }
}
