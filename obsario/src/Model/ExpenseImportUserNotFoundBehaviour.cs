namespace obsario.Model
{
    /// <summary>
    /// Decides what happens to an import row whose owner lookup finds no user: reject the row or
    /// assign it to the default user.
    /// </summary>
    [StringEnum]
    public static class ExpenseImportUserNotFoundBehaviour
    {
        /// <summary>
        /// Reject the row if the external identifier did not match any receipt owner in OBSARIO.
        /// </summary>
        public const string RejectRow = "RejectRow";

        /// <summary>
        /// Assign all unmatched rows to the default existing user, who must be admin.
        /// </summary>
        public const string AttributeToDefaultUser = "AttributeToDefaultUser";
    }

}
