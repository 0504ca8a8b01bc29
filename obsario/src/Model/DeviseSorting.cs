/*
 * Sort keys stored as digit strings. Declaration order differs from numeric order: Main is 1.
 */
namespace obsario.Model
{
    [StringEnum]
    public static class DeviseSorting
    {
        public const string FixRate = "2";
        public const string Main = "1";
        public const string Name = "3";
    }
}
