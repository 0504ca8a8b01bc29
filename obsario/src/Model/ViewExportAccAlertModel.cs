/*
 * A flat export row of alert values for one expense. It mixes flags, referenced expense IDs and
 * amount texts in the expense and user currencies.
 */
namespace obsario.Model
{
    [Attributes.SkipTypeScriptGeneration]
    public class ViewExportAccAlertModel : obsarioModel
    {

        public string AdditionalAmountAwardedCurrencyExpense { get; set; }
        public string AdditionalAmountAwardedCurrencyUser { get; set; }
        /// <summary>
        /// Nullable IDs of other expenses tied to the clone and meal alerts; null means no related
        /// expense.
        /// </summary>
        public long? AlertCloneExpenseID { get; set; }
        public string AlertDayOff { get; set; }
        public bool? AlertDistance { get; set; }
        public long? AlertPerDiemMealExpenseID { get; set; }
        public bool? AlertVat { get; set; }
        public string AlertVehicleStatus { get; set; }
        public string AmountPlafondRaiseCurrencyExpense { get; set; }
        public string AmountPlafondRaiseCurrencyUser { get; set; }
        public long ExpenseID { get; set; }
        public string OccurenceExceeding { get; set; }
        public string PlafondExceeding { get; set; }
        public bool PlafondIsRaised { get; set; }


        /* END OF GENERATED SQl FIELDS */
    }
}
