/*
 * Holds the criteria of an invoice duplicate query: the name, the supplier code, and an optional
 * total with tax and invoice date.
 */
using System;

namespace obsario.Model.QueryOptions
{
    public class InvoiceDuplicateQueryOptions
    {
        public string InvoiceName { get; set; }
        public decimal? TotalAmountWithTax { get; set; }
        public string SupplierCode { get; set; }
        public DateTime? InvoiceDate { get; set; }
    }
}
