/*
 * Report period for a bank account: monthly or daily.
 */
namespace obsario.Model
{
    [StringEnum]
    public static class BankAccountReportPeriod
    {
        public const string Monthly = "Monthly";
        public const string Daily = "Daily";
    }
}
