/*
 * Groups the string constants code compares with stored column values, one static class per set of
 * values. Each constant's value equals its own name, so stored data that differs in spelling or
 * casing matches none of them.
 */
namespace obsario.Mobile.Provider
{
    /// <summary>
    /// Stored string values of the columns the mobile screens test by name.
    /// </summary>
    public static class ExpenseTypeEnum
    {
        public const string Expense = "Expense";
        public const string Road = "Road";
        public const string Time = "Time";
        public const string PerDiem = "PerDiem";
    }

    public static class ExpenseReportCanModifyExpenseEnum
    {
        /// <summary>
        /// The only value of this set given here.
        /// </summary>
        public const string YesBoth = "YesBoth";
    }

    public static class ExpenseCategAxeValuesFromMissionOrderEnum
    {
        public const string No = "No";
        public const string YesAll = "YesAll";
        public const string YesOnlyEmpty = "YesOnlyEmpty";
    }

    public static class AxeCategTypeSpecificCodeEnum
    {
        public const string AxeCatSpeRoadVehicule = "AxeCatSpeRoadVehicule";
    }

    public static class AxeCategTypeSpecificEnum
    {
        public const string Road = "Road";
    }

    public static class ExpenseCategLimitOrForfeitOrNoneEnum
    {
        public const string None = "None";
        public const string Limit = "Limit";
        public const string Forfeit = "Forfeit";
        public const string Proportional = "Proportional";
    }
}
