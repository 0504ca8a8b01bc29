/*
 * Carries the single integer quantity to add to a subscription.
 */
namespace obsario.Model {
    [obsario.Attributes.SkipTypeScriptResourceGeneration]
    public class IncreaseCardSubscriptionRequest {
        public int AdditionalQuantity { get; set; }
    }
}
