/*
 * Carries the criteria of an expense doublon query: the expense id, date, amount, user, category
 * and company, plus report filters and OCR-read date, time and amount. The date and OCR values
 * appear both as typed properties and as AsString text properties, which are separate and are not
 * kept in step by this class.
 */
using obsario.Model.Enum;
using System;
using System.Collections.Generic;

namespace obsario.Model.QueryOptions
{
    public class ExpenseDoublonQueryOptions
    {
        public long ID { get; set; }

        public DateTime Date { get; set; }

        public string DateAsString { get; set; }

        public decimal Amount { get; set; }

        public int UserID { get; set; }

        public int CategoryID { get; set; }

        public int? MealType { get; set; }

        public string CategoryType { get; set; }

        public int IncludeReportID { get; set; }

        public string ReportMasterType { get; set; }

        /// <summary>
        /// Ids of expenses already handled, passed along with the other criteria.
        /// </summary>
        public List<long> AlreadyProcessedExpenses { get; set; }

        public DateTime? OcrExpenseTime { get; set; }

        public string OcrExpenseTimeAsString { get; set; }

        public DateTime? OcrDate { get; set; }

        public string OcrDateAsString { get; set; }

        public decimal? OcrAmount { get; set; }

        public int CompanyID { get; set; }
    }
}
