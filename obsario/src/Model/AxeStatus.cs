/*
 * States an axe field can be in: hidden, mandatory, optional, and a fourth state,
 * GmapFullMandatory.
 */
namespace obsario.Model
{
    [StringEnum]
    public static class AxeStatus
    {
        public const string Hidden = "Hidden";
        public const string Mandatory = "Mandatory";
        public const string Optional = "Optional";
        public const string GmapFullMandatory = "GmapFullMandatory";
    }
}
