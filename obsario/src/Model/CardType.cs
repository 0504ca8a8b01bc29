/*
 * Card form: physical, virtual, or VirtualUnique.
 */
namespace obsario.Model
{
    [StringEnum]
    public static class CardType
    {
        public const string Physical = "Physical";
        public const string Virtual = "Virtual";
        public const string VirtualUnique = "VirtualUnique";
    }
}
