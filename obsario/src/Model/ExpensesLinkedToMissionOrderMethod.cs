/*
 * Whether expenses must, may, or may not be linked to a mission order.
 */
namespace obsario.Model
{
    [StringEnum]
    public static class ExpensesLinkedToMissionOrderMethod
    {
        public const string Optional = "Optional";
        public const string Mandatory = "Mandatory";
        public const string No = "No";
    }
}
