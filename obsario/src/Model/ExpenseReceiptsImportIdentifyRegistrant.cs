namespace obsario.Model
{
    /// <summary>
    /// The user field that import rows are matched against: email address or employee number.
    /// </summary>
    [StringEnum]
    public static class ExpenseReceiptsImportIdentifyRegistrant
    {
        /// <summary>
        /// Lookup receipt owners from their email address.
        /// </summary>
        public const string UsersMails = "UsersMails";

        /// <summary>
        /// Lookup receipt owners from their employee number.
        /// </summary>
        public const string EmployeeNumber = "EmployeeNumber";

    }

}
