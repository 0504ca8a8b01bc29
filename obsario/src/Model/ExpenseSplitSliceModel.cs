/*
 * Describes one slice of a split expense by category, date and amount, none of them optional.
 */
using System;

namespace obsario.Model
{
    public class ExpenseSplitSliceModel
    {
        public int ExpenseCategoryID { get; set; }
        public DateTime ExpenseDate { get; set; }
        public decimal ExpenseAmountTTC { get; set; }
    }
}
