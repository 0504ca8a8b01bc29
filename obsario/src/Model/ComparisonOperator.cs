/*
 * Comparison operators stored as their symbols. The plain greater-than and less-than symbols are
 * prefixes of their or-equal forms.
 */
namespace obsario.Model
{
    [StringEnum]
    public static class ComparisonOperator
    {
        public const string IsEqual = "=";
        public const string GreaterThan = ">";
        public const string LessThan = "<";
        public const string GreaterOrEqualThan = ">=";
        public const string LessOrEqualThan = "<=";
    }
}
