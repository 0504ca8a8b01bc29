/*
 * Direction of a card transaction, written in lower case. This class has no StringEnum attribute.
 */
namespace obsario.Model
{
    public static class CardTransactionDirection
    {
        public const string Outgoing = "outgoing";
        public const string Incoming = "incoming";
    }
}
