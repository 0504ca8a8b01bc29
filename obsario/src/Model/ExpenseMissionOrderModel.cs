/*
 * Summarizes an expense in the shape nested as ExpenseDisplayModel.ExpensePreApprovedByExpense:
 * its identity, report, amount, category and icon, plus a count and a total for the expenses it
 * pre-approved.
 */
namespace obsario.Model
{
    using System;

    public class ExpenseMissionOrderModel
    {
        public long ID { get; set; }
        public string Reference { get; set; }
        public DateTime? ExpenseDate { get; set; }
        public int? ExpenseReportID { get; set; }
        public decimal? AmountTTC { get; set; }
        public string ReportName { get; set; }
        /// <summary>
        /// ReportNumber is a non-nullable int here, while ExpenseReportID above and ReportNumber in
        /// ExpenseDisplayModel are nullable, so an unset number reads as 0.
        /// </summary>
        public int ReportNumber { get; set; }
      
        public string Description { get; set; }
       
        public string Currency { get; set; }
       
        public string CategoryType { get; set; }
      
        public string CategoryName { get; set; }
    
        public string IconGlyph { get; set; }
       
        public string IconBgColor { get; set; }
    
        public string IconTextColor { get; set; }


        /// <summary>
        /// PreApprovedExpensesCount is typed decimal, like the total beside it, and that total has
        /// its own currency string separate from Currency above.
        /// </summary>
        public decimal PreApprovedExpensesCount { get; set; }
        public decimal PreApprovedExpensesTotalAmount { get; set; }
        public string PreApprovedExpensesCurrency { get; set; }

        public long DeviseID { get; set; }
        public int? ExpenseCategoryID { get; set; }

        public int ExpenseReportTypeID { get; set; }
    }
}
