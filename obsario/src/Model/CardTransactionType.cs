namespace obsario.Model
{
    /// <summary>
    /// Type of transaction. Will contain card payment or transfer, and this is all we’ll have, no declined
    /// </summary>
    [StringEnum]
    public static class CardTransactionType
    {
        /// <summary>
        /// Upper-case short codes. Transfer is stored as "VIR", not "TRANSFER".
        /// </summary>
        public const string Card = "CARD";
        public const string Transfer = "VIR";
    }
}
