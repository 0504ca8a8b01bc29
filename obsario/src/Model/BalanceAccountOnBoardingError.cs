/*
 * Onboarding error codes; the only one defined reports a balance account that was not found.
 */
namespace obsario.Model
{
    [StringEnum]
    public static class BalanceAccountOnBoardingError
    {
        public const string BalanceAccountNotFound = "BalanceAccountNotFound"; 
    }
}
