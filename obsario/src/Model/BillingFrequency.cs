/*
 * Billing periods: month, quarter, semester (half-year) and year.
 */
namespace obsario.Model
{
    [StringEnum]
    public static class BillingFrequency
    {
        public const string Month = "Month";
        public const string Quarter = "Quarter";
        public const string Semester = "Semester";
        public const string Year = "Year";
    }
}
