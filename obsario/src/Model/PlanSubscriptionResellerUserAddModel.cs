/*
 * Records a user addition on a plan subscription, with date, quantity added and user ID.
 */
using obsario.Attributes;

using System;

namespace obsario.Model
{
    [SkipTypeScriptResourceGeneration]
    public class PlanSubscriptionResellerUserAddModel : obsarioModel
    {
        public int ID { get; set; }
        public int PlanSubscriptionID { get; set; }
        public DateTime AdditionDate { get; set; }
        public int QtyAdded { get; set; }
        public int UserID { get; set; }
    }
}
