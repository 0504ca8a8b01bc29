/*
 * Eight string states for a balance account. Unknown is a value in its own right.
 */
namespace obsario.Model
{
    /// <summary>
    /// Status of a balance adyen account
    /// </summary>
    [StringEnum]
    public static class BalanceAccountStatus
    {
        public const string Active = "Active"; 
        public const string Pending = "Pending";
        public const string Closed = "Closed";
        public const string Inactive = "Inactive";
        public const string Suspended = "Suspended";
        public const string Unknown = "Unknown";
        /// <summary>
        /// WaitingFinalization and TosDeadLine are compound PascalCase words and must be matched by
        /// their exact text, including the capital L.
        /// </summary>
        public const string WaitingFinalization = "WaitingFinalization";
        public const string TosDeadLine = "TosDeadLine";
    }
}
