/*
 * Prefill modes for an axe value. Nothing and None are two distinct strings, despite their similar
 * names.
 */
namespace obsario.Model
{
    [StringEnum]
    public static class AxePrefillType
    {
        public const string Nothing = "Nothing";
        public const string None = "None";
        public const string LastUsed = "LastUsed";
        public const string Specific = "Specific";
    }
}
