/*
 * Chooses which place sets the last day's rate: the latest place or the longest stay, taken either
 * from that day or from the day before. Longuest is spelled this way in both names and values.
 */
namespace obsario.Model
{
    [StringEnum]
    public static class DailyAllowanceLastDayRatePriorityType
    {
        public const string LatestPlaceOfLastDay = "LatestPlaceOfLastDay";
        public const string LonguestStayOfLastDay = "LonguestStayOfLastDay";
        public const string LatestPlaceOfTheDayBefore = "LatestPlaceOfTheDayBefore";
        public const string LonguestStayOfTheDayBefore = "LonguestStayOfTheDayBefore";
    }
}
