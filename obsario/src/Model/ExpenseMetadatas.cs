namespace obsario.Model
{
    /// <summary>
    /// Codes key for all expense metadatas
    /// </summary>
    [StringEnum]
    public static class ExpenseMetadatas
    {
        public const string DeleteComment = "DeleteComment";
        public const string DeleteUserId = "DeleteUserId";
        public const string RejectUserId = "RejectUserId";
        /// <summary>
        /// In this metadata, the value was prefix with date of reject
        /// </summary>
        public const string RejectComment = "RejectComment";
        /// <summary>
        /// Kept as its own key, even though RejectComment also carries the reject date as a prefix.
        /// </summary>
        public const string RejectDate = "RejectDate";
    }
}
