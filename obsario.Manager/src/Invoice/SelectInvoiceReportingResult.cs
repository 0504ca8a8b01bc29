/*
 * Pairs an invoice with its supplier's name as one reporting row.
 */
using obsario.Model;

namespace obsario.Manager.Invoice
{
    public class SelectInvoiceReportingResult
    {
        public InvoiceModel Invoice { get; set; }
        public string SupplierName { get; set; }
    }
}
