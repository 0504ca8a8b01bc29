namespace obsario.Model.Enum
{
    public enum TypeOfRebillabilityEnum
    {
        NotRebillable,
        Rebillable,
    }

    public enum LimitTypes
    {
        Forfeit,
    }

    public static class Constants
    {
        /// <summary>
        /// A refunded report is a paid one.
        /// </summary>
        public const StatusCode REFUNDED = StatusCode.Paid;

        /// <summary>
        /// Values of ExpenseReportTypeModel.MasterType / ReportMasterType.
        /// </summary>
        public static class MasterTypes
        {
            public const string Reports = "Reports";
            public const string MissionOrders = "MissionOrders";
            public const string SupplierInvoices = "SupplierInvoices";
        }
    }
}
