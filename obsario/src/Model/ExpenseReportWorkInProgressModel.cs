/*
 * Holds an ID, a UserID and the date work started for an expense report, and is excluded from
 * TypeScript generation.
 */
using obsario.Attributes;
using System;

namespace obsario.Model
{
    [SkipTypeScriptGeneration]
    public class ExpenseReportWorkInProgressModel : obsarioModel
    {
        public int ID { get; set; }
        public int UserID { get; set; }
        public DateTime WorkStartDate { get; set; }
    }
}
