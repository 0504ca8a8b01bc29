/*
 * When one day spans several regions, picks the region by last visit, first visit, longest stay,
 * or highest allowance.
 */
namespace obsario.Model
{
    [StringEnum]
    public static class DailyAllowanceMultipleRegionSameDayType
    {
        public const string LastVisited = "LastVisited";
        public const string FirstVisited = "FirstVisited";
        public const string LonguestStay = "LonguestStay";
        public const string HighestAllowanceFirst = "HighestAllowanceFirst";
    }
}
