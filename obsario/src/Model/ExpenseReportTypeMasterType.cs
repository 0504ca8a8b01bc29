/*
 * Top-level report families: expense reports, mission orders, supplier invoices and purchase
 * requests.
 */
namespace obsario.Model
{
    [StringEnum]
    public static class ExpenseReportTypeMasterType
    {
        public const string Reports = "Reports";
        public const string MissionOrders = "MissionOrders";
        public const string SupplierInvoices = "SupplierInvoices";
        public const string PurchaseRequests = "PurchaseRequests";
    }
}
