/*
 * An immutable success-or-failure result; the private constructor leaves Success and Failure as
 * the only ways to build one.
 */
namespace obsario.Model {
    [obsario.Attributes.SkipTypeScriptResourceGeneration]
    public class IncreaseCardSubscriptionResult {
        public bool IsSuccess { get; private set; }
        public string Error { get; private set; }
        private IncreaseCardSubscriptionResult() { }
        /// <summary>
        /// Error stays null on success.
        /// </summary>
        public static IncreaseCardSubscriptionResult Success() => new IncreaseCardSubscriptionResult { IsSuccess = true };
        /// <summary>
        /// The message is stored unchecked, so it may be null.
        /// </summary>
        public static IncreaseCardSubscriptionResult Failure(string message) => new IncreaseCardSubscriptionResult { IsSuccess = false, Error = message };
    }
}
