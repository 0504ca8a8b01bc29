/*
 * Kinds of balance account. Unlike most neighbouring classes, this one has no StringEnum
 * attribute.
 */
namespace obsario.Model
{
    public static class BalanceAccountType
    {
        public const string AdyenBank = "AdyenBank";
        public const string AdyenVostro = "AdyenVostro";
        public const string Bred = "Bred";
    }
}
