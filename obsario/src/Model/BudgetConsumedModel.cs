/*
 * Snapshot of budget consumption: budget id and name, user mail, initial amount, period, report
 * numbers, consumed figures, available amount, currency symbol and an imputation flag.
 */
using System;
using System.Collections.Generic;
using obsario.Attributes;

namespace obsario.Model
{
    [SkipTypeScriptResourceGeneration]
    public class BudgetConsumedModel
    {
        public bool IsImputed { get; set; }
        public int BudgetID { get; set; }
        public string UserMail { get; set; }
        public string BudgetName { get; set; }
        public decimal Initial { get; set; }
        public DateTime DateStart { get; set; }
        public DateTime DateEnd { get; set; }
        public List<int> ReportNumbers { get; set; }
        public decimal ConsumedTotal { get; set; }
        public decimal Consumed { get; set; }
        public decimal Available { get; set; }
        public string Sigle { get; set; }
    }
}
