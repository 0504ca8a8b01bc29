/*
 * Which date expenses are filtered by. The values are camelCase, unlike most sibling codes.
 */
namespace obsario.Model
{
    [StringEnum]
    public static class ExpenseFilteringDateType
    {
        public const string ExpenseDate = "expenseDate";
        public const string Creation = "creation";
        public const string Modification = "modification";
    }

}
