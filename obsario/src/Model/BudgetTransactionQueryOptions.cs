/*
 * Selects budget transactions by expense report IDs (int) and expense IDs (long); neither list is
 * initialized, so both start null.
 */
using obsario.Attributes;
using System.Collections.Generic;

namespace obsario.Model
{
    [SkipTypeScriptResourceGeneration]
    public class BudgetTransactionQueryOptions
    {
        public List<int> ExpenseReportsIDs { get; set; }
        public List<long> ExpensesIDs { get; set; }
    }
}
