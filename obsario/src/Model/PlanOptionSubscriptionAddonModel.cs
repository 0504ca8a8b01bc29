/*
 * An add-on quantity on an option subscription. It is linked by PlanOptionSubscriptionID and
 * listed in PlanOptionSubscriptionModel.Addons, with optional user and admin user IDs and a
 * deletion timestamp.
 */
using obsario.Attributes;

using System;

namespace obsario.Model
{
    [SkipTypeScriptResourceGeneration]
    public class PlanOptionSubscriptionAddonModel : obsarioModel
    {
        public int ID { get; set; }
        public int PlanOptionSubscriptionID { get; set; }
        public int Qty { get; set; }
        public int? UserID { get; set; }
        public int? AdminUserID { get; set; }
        public DateTime AdditionDate { get; set; }
        public DateTime? Deleted { get; set; }
        public string Mail { get; set; }
    }
}
