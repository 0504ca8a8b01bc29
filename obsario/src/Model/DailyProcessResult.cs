/*
 * Outcomes of a daily process run. Failure and incompleteness are kept apart from technical errors
 * and timeouts, and Ignored is a separate result.
 */
namespace obsario.Model
{
    [StringEnum]
    public static class DailyProcessResult
    {
        public const string Failed = "Failed";
        public const string Ignored = "Ignored";
        public const string Incomplete = "Incomplete";
        public const string Processed = "Processed";
        public const string TechnicalError = "TechnicalError";
        public const string Timeout = "Timeout";
    }
}
