namespace obsario.Model
{
    /// <summary>
    /// AXE specific codes must be only sent with API V3.
    /// Those codes are used to identified each specific AXEs to the backend.
    /// </summary>
    [StringEnum]
    public static class AxeSpecificCode
    {
        public const string AbroadExpense = "AbroadExpense";
        /// <summary>
        /// The value is "AmountTTC" with an upper-case TTC, so ordinal comparison with "AmountTtc"
        /// fails.
        /// </summary>
        public const string AmountTtc = "AmountTTC";
        public const string AmountTTC = "AmountTTC";
        public const string Client = "Client";
        public const string Comment = "Comment";
        public const string CostCenter = "CostCenter";
        public const string Date = "Date";
        public const string Description = "Description";
        public const string PaymentMethod = "PaymentMethod";
        public const string Project = "Project";
        public const string Rebillable = "Rebillable";
        public const string Receipt = "Receipt";
        public const string Reimbursable = "Reimbursable";
        public const string Tax = "Tax";
        public const string VatNumber = "VatNumber";
        /// <summary>
        /// These values have no Axe prefix. "Supplier" here and "AxeSupplier" in
        /// AxeGenericTradCodes are different strings.
        /// </summary>
        public const string Supplier = "Supplier";
        public const string AccountingDate = "AccountingDate";
        public const string ExceedingOrToReimburse = "ExceedingOrToReimburse";
        public const string VehicleProofFenraren = "VehicleProofFenraren";
    }
}
