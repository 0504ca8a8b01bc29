/*
 * Reports how many cards are subscribed and whether another can be created.
 */
using obsario.Attributes;

namespace obsario.Model
{
    [SkipTypeScriptResourceGeneration]
    public class CardSubscriptionInfo
    {
        public int SubscribedQuantity { get; set; }
        
        public bool CanCreateNew { get; set; } 
    }
}
