/*
 * Three entity kinds: Company, Structure and User.
 */
namespace obsario.Model
{
    [StringEnum]
    public static class EntityOBSARIOType
    {
        public const string Company = "Company";
        public const string Structure = "Structure";
        public const string User = "User";
    }
}
