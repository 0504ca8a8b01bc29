/*
 * Carries per-diem meal query criteria for one expense: its date, user and category, a report to
 * include, already processed expense ids and a deduction flag.
 */
using System;
using System.Collections.Generic;

namespace obsario.Model.QueryOptions
{
    public class ExpensePerDiemMealQueryOptions
    {
        public long ID { get; set; }
        public DateTime Date { get; set; }
        public int UserID { get; set; }
        public int CategoryID { get; set; }
        public int IncludeReportID { get; set; }
        public List<long> AlreadyProcessedExpenses { get; set; }
        public bool AnyDeductionChecked { get; set; }
    }
}
