/*
 * Carries the inputs for creating a card: a name, a balance account ID, an external ID, the last
 * four characters and the admin user.
 */
namespace obsario.Model
{
    using obsario.Attributes;

    [SkipTypeScriptGeneration]
    public class GenericCardCreationInfo
    {
        public string Name { get; set; }
        public int BalanceAccountId { get; set; }
        public string ExternalId { get; set; }
        /// <summary>
        /// Kept as a string, so leading zeros are preserved.
        /// </summary>
        public string LastFour { get; set; }
        public UserModel Admin { get; set; }
    }
}
