/*
 * Outcome of finalizing a balance account, created only through its factories because the
 * constructor is private. A success carries no data; a failure holds an error message and leaves
 * Success false.
 */
using obsario.Attributes;

namespace obsario.Model
{
    [SkipTypeScriptResourceGeneration]
    public class BalanceAccountFinalizationResult
    {
        private BalanceAccountFinalizationResult() { }

        public static BalanceAccountFinalizationResult MakeSuccess()
        {
            return new BalanceAccountFinalizationResult() { Success = true };
        }

        public static BalanceAccountFinalizationResult MakeFailure(string error)
        {
            return new BalanceAccountFinalizationResult() { Error = error };
        }

        public string Error { get; private set; }
        public bool Success { get; private set; }
    }
}
