/*
 * One invoice as displayed: billing date, number, whether it was generated automatically, plan,
 * subscription start and optional end, durations, user count, amount and currency code.
 */
using System;
using obsario.Attributes;

namespace obsario.Model
{
    [SkipTypeScriptResourceGeneration]
    public class BillingDisplayModel
    {
        public int ID { get; set; }
        public DateTime BillingDate { get; set; }
        public string FactNumber { get; set; }
        public bool IsGeneratedByRobot { get; set; }
        public string PlanName { get; set; }
        public DateTime StartSubDate { get; set; }
        public DateTime? EndSubDate { get; set; }
        public decimal? RealDuration { get; set; }
        public int UsersQty { get; set; }
        public int Duration { get; set; }
        public decimal Amount { get; set; }
        public string Currency { get; set; }
    }
}
