/*
 * Text codes for the same three budget states that BudgetStatus holds as the digits 0, 1 and 2.
 */
namespace obsario.Model
{
    [StringEnum]
    public static class BudgetStatusCode
    {
        public const string InProgress = "IN_PROGRESS"; // en cours
        public const string ToCome = "BUDGET_TO_COME"; // A venir
        public const string Closed = "EXPIRED_BUDGET"; // Clos
    }
}
