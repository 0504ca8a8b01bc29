/*
 * Carries the outcome of a balance account configuration request. MakeFailure stores only an error
 * message with Success false, and MakeSuccess builds the detail through
 * BalanceAccountConfigurationDetail.CreateInstance. The properties have private setters, so
 * nothing outside the class can change them after creation.
 */
using obsario.Attributes;

namespace obsario.Model
{
    [SkipTypeScriptResourceGeneration]
    public sealed class BalanceAccountConfigurationResult
    {
        public static BalanceAccountConfigurationResult MakeFailure(string error)
        {
            return new BalanceAccountConfigurationResult() { Error = error, Success = false };
        }

        /// <summary>
        /// Because CreateInstance throws on a null account, this factory throws in that case too,
        /// instead of returning a failure.
        /// </summary>
        public static BalanceAccountConfigurationResult MakeSuccess(BalanceAccountModel balanceAccount)
        {
            return new BalanceAccountConfigurationResult()
            {
                Configuration = BalanceAccountConfigurationDetail.CreateInstance(balanceAccount),
                Success = true
            };
        }

        public BalanceAccountConfigurationDetail Configuration { get; private set; }
        public string Error { get; private set; }
        public bool Success { get; private set; }
    }
}
