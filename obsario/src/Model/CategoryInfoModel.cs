/*
 * Per-category usage figures anchored on DateInfo: counts and amounts for the day, week, month and
 * year. Each week, month and year figure has a ForAverage variant while the day figures have none;
 * LastPaymentMethodUsed and TradCode complete the record.
 */
using obsario.Attributes;
using System;

namespace obsario.Model
{
    [SkipTypeScriptResourceGeneration]
    public class CategoryInfoModel
    {
        public DateTime DateInfo { get; set; }
        public int DayCount { get; set; }
        public int WeekCount { get; set; }
        public int WeekCountForAverage { get; set; }
        public int MonthCount { get; set; }
        public int MonthCountForAverage { get; set; }
        public int YearCount { get; set; }
        public int YearCountForAverage { get; set; }
        public decimal YearAmount { get; set; }
        public decimal YearAmountForAverage { get; set; }
        public decimal MonthAmount { get; set; }
        public decimal MonthAmountForAverage { get; set; }
        public decimal WeekAmount { get; set; }
        public decimal WeekAmountForAverage { get; set; }
        public decimal DayAmount { get; set; }
        public int LastPaymentMethodUsed { get; set; }
        public string TradCode { get; set; }
    }
}
