/*
 * Headcount bands as text. The bands meet without gaps, so 49 is Small, 50 is Medium, 1000 is
 * XLarge and 1001 is XXLarge.
 */
namespace obsario.Model
{
    [StringEnum]
    public static class EntitiesSize
    {
        public const string XSmall = "<10";
        public const string Small = "10-49";
        public const string Medium = "50-99";
        public const string Large = "100-249";
        public const string XLarge = "250-1000";
        public const string XXLarge = ">1000";
    }
}
