/*
 * Whether axe values are copied from a mission order: all values, only into empty fields, or none.
 */
namespace obsario.Model
{
    [StringEnum]
    public static class CopyAxeValuesFromMissionOrderMethod
    {
        public const string YesAll = "YesAll";
        public const string YesOnlyEmpty = "YesOnlyEmpty";
        public const string No = "No";
    }
}
