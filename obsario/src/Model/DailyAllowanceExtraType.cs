/*
 * Extras for a daily allowance: an overnight stay, or other.
 */
namespace obsario.Model
{
    [StringEnum]
    public static class DailyAllowanceExtraType
    {
        public const string Overnight = "Overnight";
        public const string Other = "Other";
    }
}
