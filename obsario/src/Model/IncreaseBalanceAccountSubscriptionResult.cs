/*
 * An immutable success-or-failure result; the constructor is private, so instances come only from
 * the Success and Failure factories.
 */
namespace obsario.Model {
    [obsario.Attributes.SkipTypeScriptResourceGeneration]
    public class IncreaseBalanceAccountSubscriptionResult {
        public bool IsSuccess { get; private set; }
        public string Error { get; private set; }
        private IncreaseBalanceAccountSubscriptionResult() { }
        /// <summary>
        /// Error stays null on success.
        /// </summary>
        public static IncreaseBalanceAccountSubscriptionResult Success() => new IncreaseBalanceAccountSubscriptionResult { IsSuccess = true };
        /// <summary>
        /// Failure stores the given message as Error as is, without checking it for null or empty.
        /// </summary>
        public static IncreaseBalanceAccountSubscriptionResult Failure(string message) => new IncreaseBalanceAccountSubscriptionResult { IsSuccess = false, Error = message };
    }
}
