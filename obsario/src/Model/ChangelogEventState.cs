/*
 * Changelog event states. The Error constant's value is Failed, not Error.
 */
namespace obsario.Model
{
    [StringEnum]
    public static class ChangelogEventState
    {
        public const string Pending = "Pending";
        public const string Success = "Success";
        public const string Error = "Failed";
    }
}
