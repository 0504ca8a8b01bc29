/*
 * Subscribed quantity, and whether a new one may be created.
 */
using obsario.Attributes;

namespace obsario.Model
{
    [SkipTypeScriptResourceGeneration]
    public class BalanceAccountSubscriptionInfo
    {
        public int SubscribedQuantity { get; set; }
        public bool CanCreateNew { get; set; }
    }
}
