/*
 * Period over which a report-submission limit is counted: month, week, or submission period.
 */
namespace obsario.Model
{
    [StringEnum]
    public static class CanSubmitReportMaxLimitPeriodStatus
    {
        public const string Month = "Month";
        public const string Week = "Week";
        public const string SubmitPeriod = "SubmitPeriod";
    }
}
