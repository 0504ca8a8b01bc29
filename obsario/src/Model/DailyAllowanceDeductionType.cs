/*
 * Meal deductions from a daily allowance: breakfast, lunch and dinner.
 */
namespace obsario.Model
{
    [StringEnum]
    public static class DailyAllowanceDeductionType
    {
        public const string Breakfast = "Breakfast";
        public const string Lunch = "Lunch";
        public const string Dinner = "Dinner";
    }
}
