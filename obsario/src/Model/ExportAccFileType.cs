/*
 * Export file kinds. The value of Accounting is the French word Comptable, not the constant's
 * name.
 */
namespace obsario.Model
{
    [StringEnum]
    public static class ExportAccFileType
    {
        public const string Accounting = "Comptable";
        public const string Other = "Other";
        public const string Advances = "Advances";
        public const string PaymentAccountant = "PaymentAccountant";
    }
}
