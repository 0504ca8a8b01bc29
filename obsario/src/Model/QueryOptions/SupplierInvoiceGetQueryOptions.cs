/*
 * Holds an option flag that says whether fetching a supplier invoice includes its document.
 */
namespace obsario.Model.QueryOptions
{
    public class SupplierInvoiceGetQueryOptions
    {
        public bool IncludeInvoiceDocument { get; set; }
    }
}
