/*
 * Counts and totals for a set of invoices and for its overdue subset. The amounts are nullable and
 * the overdue detail is untyped.
 */
namespace obsario.Model.Models.Invoices
{
    public class InvoiceSummaryReport
    {
        public int InvoicesCount { get; set; }
        public decimal? TotalCompanyAmount { get; set; }

        public int OverdueInvoicesCount { get; set; }
        public decimal? OverdueTotalCompanyAmount { get; set; }

        public object OverdueInvoiceDetail { get; set; }
    }
}
