/*
 * Three card issuing states: Disabled, Enabled and Activated.
 */
namespace obsario.Model
{
    [StringEnum]
    public static class CardIssuingStatus
    {
        public const string Disabled = "Disabled";
        public const string Enabled = "Enabled";
        public const string Activated = "Activated";

    }
}
