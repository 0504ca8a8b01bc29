/*
 * Variable codes for accounting exports: the supplier counterpart account, the auxiliary account,
 * and the report amount.
 */
namespace obsario.Model
{
    [StringEnum]
    public static class ExportAccVariableCode
    {
        public const string SupplierCounterPartAccount = "SupplierCounterPartAccount";
        public const string SupplierCompteAuxiliaire = "SupplierCompteAuxiliaire";
        public const string ReportAmount = "ReportAmount";
    }
}
