/*
 * Reports the outcome of a balance account onboarding step. It holds either a redirect URL on
 * success or an error text on failure, created through the two factory methods.
 */
using obsario.Attributes;

namespace obsario.Model.Models;

[SkipTypeScriptResourceGeneration]
public class BalanceAccountOnBoardingResult
{
    public static BalanceAccountOnBoardingResult MakeSuccess(string url)
    {
        return new BalanceAccountOnBoardingResult()
        {
            OnBoardingRedirectUrl = url,
            Success = true
        };
    }

    /// <summary>
    /// A failure leaves Success false and OnBoardingRedirectUrl null.
    /// </summary>
    public static BalanceAccountOnBoardingResult MakeFailure(string error)
    {
        return new BalanceAccountOnBoardingResult()
        {
            Error = error
        };
    }

    public string Error { get; private set; }
    public bool Success { get; private set; }
    public string OnBoardingRedirectUrl { get; private set; }
}
