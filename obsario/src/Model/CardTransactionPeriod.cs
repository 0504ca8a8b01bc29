/*
 * Time filters for card transactions, running from the last seven days up to the last six months,
 * plus AllPeriod for no limit.
 */
namespace obsario.Model
{
    [StringEnum]
    public static class CardTransactionPeriod
    {
        public const string Last7Days = "Last7Days";
        public const string Last30Days = "Last30Days";
        public const string Last3Months = "Last3Months";
        public const string Last6Months = "Last6Months";
        public const string AllPeriod = "AllPeriod";
    }
}
