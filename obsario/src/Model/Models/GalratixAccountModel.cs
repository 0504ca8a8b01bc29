/*
 * Groups the account name, a two-line address with zip code, city and country code, the owner's
 * identity and culture, a primary culture, several on/off switches, a list of modules and an
 * authentication account ID.
 */
namespace obsario.Model.Models
{
    /// <summary>
    /// Data for creating a Galratix account and its owner.
    /// </summary>
    public class GalratixAccountModel
    {
        public string AccountName { get; set; }
        public string Address1 { get; set; }
        public string Address2 { get; set; }
        public string ZipCode { get; set; }
        public string City { get; set; }
        public string CountryCode { get; set; }
        public string OwnerEmail { get; set; }
        public string OwnerFirstName { get; set; }
        public string OwnerLastName { get; set; }
        public string OwnerCulture { get; set; }
        public string PrimaryCulture { get; set; }
        /// <summary>
        /// These four switches are plain bools that default to false, so a switch left unset reads
        /// as off.
        /// </summary>
        public bool SendCredentials { get; set; }
        public bool WithUser { get; set; }
        public string User { get; set; }
        public bool MailEnabled { get; set; }
        public bool OtherCultureEnabled { get; set; }
        /// <summary>
        /// A string array that stays null until assigned.
        /// </summary>
        public string[] ActivateModules { get; set; }
        public string GalratixAuthAccountId { get; set; }
    }
}
