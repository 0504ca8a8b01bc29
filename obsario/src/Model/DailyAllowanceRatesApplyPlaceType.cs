/*
 * Where daily allowance rates apply: every place, every place except the host place, or only the
 * host place.
 */
namespace obsario.Model
{
    [StringEnum]
    public static class DailyAllowanceRatesApplyPlaceType
    {
        public const string OnAllPlaces = "OnAllPlaces";
        public const string OnAllPlacesExceptHostPlace = "OnAllPlacesExceptHostPlace";
        public const string OnlyOnHostPlace = "OnlyOnHostPlace";
    }
}
