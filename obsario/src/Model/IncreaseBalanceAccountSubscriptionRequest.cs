/*
 * Carries the single integer quantity to add to a subscription.
 */
namespace obsario.Model {
    [obsario.Attributes.SkipTypeScriptResourceGeneration]
    public class IncreaseBalanceAccountSubscriptionRequest {
        public int AdditionalQuantity { get; set; }
    }
}
