/*
 * Dispute kinds: definitive or temporary.
 */
namespace obsario.Model
{
    [StringEnum]
    public static class DisputeType
    {
        public const string Definitive = "Definitive";
        public const string Temporary = "Temporary";
    }
}
