/*
 * Summarizes one split expense: its amount and currency, category, date, description and report,
 * plus the ID of the expense it was created from.
 */
namespace obsario.Model
{
    using System;
    using obsario.Attributes;

    [SkipTypeScriptResourceGeneration]
    public class SplittedExpenseModel
    {
        public decimal? AmountTTC { get; set; }
        public long DeviseID { get; set; }
        public string CurrencySigle { get; set; }
        /// <summary>
        /// ID and CreatedFromExpenseID are longs, while ReportID and CategoryID are nullable ints;
        /// a null CreatedFromExpenseID means no source expense is recorded.
        /// </summary>
        public long ID { get; set; }
        public string CategoryType { get; set; }
        public DateTime? ExpenseDate { get; set; }
        public string Description { get; set; }
        public int? ReportID { get; set; }
        public int? ReportNumber { get; set; }
        public string ReportName { get; set; }
        public string Reference { get; set; }
        public int? CategoryID { get; set; }
        public string CategoryName { get; set; }
        public long? CreatedFromExpenseID { get; set; }
    }
}
