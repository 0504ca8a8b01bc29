namespace obsario.Model
{
    /// <summary>
    /// NotJustified is the only value for a transaction still waiting for a receipt. The other
    /// three need no further receipt.
    /// </summary>
    [StringEnum]
    public static class CardTransactionJustificationStatus
    {
        /// <summary>
        /// Not an expense at all (Security deposit)
        /// </summary>
        public const string NoExpense = "NoExpense";
        /// <summary>
        /// Has been added manually to an account and a receipt has been attached
        /// </summary>
        public const string Justified = "Justified";
        /// <summary>
        /// Has not yet been attached to an account or a receipt
        /// </summary>
        public const string NotJustified = "NotJustified";
        /// <summary>
        /// Was merged with its corresponding pre-auth
        /// </summary>
        public const string NoReceiptNeeded = "NoReceiptNeeded";
    }
}
