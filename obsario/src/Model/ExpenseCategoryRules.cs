/*
 * How an expense category is bounded or paid: proportional, a fixed forfeit, a limit, or none.
 */
namespace obsario.Model
{
    [StringEnum]
    public static class ExpenseCategoryRules
    {
        public const string Proportional = "Proportional";
        public const string Forfeit = "Forfeit";
        public const string Limit = "Limit";
        public const string None = "None";
    }
}
