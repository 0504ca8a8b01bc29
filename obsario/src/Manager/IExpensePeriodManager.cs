/*
 * Declares two period totals per category for an expense, one by amount and one by count, both
 * returned as a CategoryInfoModel.
 */
using obsario.Model;

namespace obsario.Manager
{
    public interface IExpensePeriodManager
    {
        CategoryInfoModel GetPeriodAmounts(ExpenseCategoryModel categ, ExpenseModel expense);
        CategoryInfoModel GetPeriodCounts(ExpenseCategoryModel categ, ExpenseModel expense);
    }
}
