/*
 * Outcome of resolving a bank transaction's card: Ok, no card number, card not known, several
 * users match, or Unknown.
 */
namespace obsario.Model
{
    [StringEnum]
    public static class BankTransactionStatus
    {
        public const string Ok = "Ok";
        public const string NoCardNumber = "NoCardNumber";
        public const string UnknownCardInOBSARIO = "UnknownCardInOBSARIO";
        public const string MultipleUser = "MultipleUser";
        public const string Unknown = "Unknown";
    }
}
