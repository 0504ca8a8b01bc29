/*
 * Rules for counting daily allowance days: the classic rule, by calendar day, or by 24-hour span.
 */
namespace obsario.Model
{
    [StringEnum]
    public static class DailyAllowanceType
    {
        public const string ClassicRule = "ClassicRule";
        public const string CalendarDayRule = "CalendarDayRule";
        public const string TwentyFourHoursRule = "TwentyFourHoursRule";
    }
}
