/*
 * Ways to leave a dispute flow: go back, or restart.
 */
namespace obsario.Model
{
    [StringEnum]
    public static class DisputeExitType
    {
        public const string Back = "Back";
        public const string Restart = "Restart";
    }
}
