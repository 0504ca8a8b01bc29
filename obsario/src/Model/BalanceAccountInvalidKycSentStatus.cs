/*
 * Two-valued outcome, Success or Error, for sending an invalid-KYC status.
 */
namespace obsario.Model
{
    [StringEnum]
    public static class BalanceAccountInvalidKycSentStatus
    {
        public const string Success = "Success";
        public const string Error = "Error";
    }
}
