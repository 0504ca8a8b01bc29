/*
 * Card issuing providers as lower-case strings. This class has no StringEnum attribute.
 */
namespace obsario.Model
{
    public static class CardIssuingProviders
    {
        public const string Adyen = "adyen";
        public const string Bred = "bred";
    }
}
