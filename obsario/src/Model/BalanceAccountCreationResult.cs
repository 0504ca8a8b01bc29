/*
 * Outcome of creating a balance account, built only through the two factories because the
 * constructor is private. A success carries the new Id and the onboarding redirect URL; a failure
 * carries only an error message, with Success false and Id left at 0.
 */
using obsario.Attributes;

namespace obsario.Model
{
    [SkipTypeScriptResourceGeneration]
    public class BalanceAccountCreationResult
    {
        private BalanceAccountCreationResult() { }

        public static BalanceAccountCreationResult MakeSuccess(int id, string url)
        {
            return new BalanceAccountCreationResult() { Id = id, OnBoardingRedirectUrl = url, Success = true };
        }

        public static BalanceAccountCreationResult MakeFailure(string error)
        {
            return new BalanceAccountCreationResult() { Error = error };
        }

        public string Error { get; private set; }
        public bool Success { get; private set; }
        public int Id { get; private set; }
        public string OnBoardingRedirectUrl { get; private set; }
    }
}
