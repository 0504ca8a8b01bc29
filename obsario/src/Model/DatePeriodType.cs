/*
 * Named date ranges, grouped by quarter, half-year, day, week, month and year. By name, This and
 * Last entries point at the current or previous period, First to Fourth name a fixed quarter or
 * half-year, and the LastThirtyDays to LastTwelveMonths entries count back a span. Custom is the
 * one entry outside these presets.
 */
namespace obsario.Model
{
    [StringEnum]
    public static class DatePeriodType
    {
        public const string ThisQuarter = "ThisQuarter";
        public const string LastQuarter = "LastQuarter";
        public const string FirstQuarter = "FirstQuarter";
        public const string SecondQuarter = "SecondQuarter";
        public const string ThirdQuarter = "ThirdQuarter";
        public const string FourthQuarter = "FourthQuarter";
        public const string ThisHalfYear = "ThisHalfYear";
        public const string LastHalfYear = "LastHalfYear";
        public const string FirstHalfYear = "FirstHalfYear";
        public const string SecondHalfYear = "SecondHalfYear";
        public const string Today = "Today";
        public const string Yesterday = "Yesterday"; 
        public const string ThisWeek = "ThisWeek";
        public const string LastWeek = "LastWeek";
        public const string ThisMonth = "ThisMonth";
        public const string LastMonth = "LastMonth";
        public const string LastThirtyDays = "LastThirtyDays";
        public const string LastThreeMonths = "LastThreeMonths";
        public const string LastSixMonths = "LastSixMonths";
        public const string LastTwelveMonths = "LastTwelveMonths";
        public const string ThisYear = "ThisYear";
        public const string LastYear = "LastYear";
        public const string Custom = "Custom";
    }
}
