namespace obsario.Manager
{
    /// <summary>
    /// Marks the manager contracts.
    /// </summary>
    public interface In2fManager
    {
    }

    /// <summary>
    /// What a specific axe value is read from: the expense, its axe value row, or the axe value.
    /// </summary>
    public class SpecificAxeValueData
    {
        public obsario.Model.ExpenseModel Expense { get; set; }
        public obsario.Model.ExpensesAxesValeurModel ExpenseAxeValue { get; set; }
        public obsario.Model.AxeValeurModel AxeValue { get; set; }
    }
}
