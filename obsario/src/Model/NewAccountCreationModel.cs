/*
 * Carries the inputs for creating a new account in one object: login mail and password, culture,
 * UTM tracking fields, the first user's contact details, company data and flags that steer
 * activation and password expiry. It holds no logic, so any defaulting or checking of these values
 * happens in the code that reads it.
 */
using obsario.Attributes;

namespace obsario.Model
{
    [SkipTypeScriptResourceGeneration]
    public class NewAccountCreationModel
    {
        public string Mail  { get; set; }
        public string Password  { get; set; }
        public string Culture  { get; set; }
        public string AccountType  { get; set; }
        /// <summary>
        /// Nullable, so a missing partner stays null rather than becoming 0.
        /// </summary>
        public int? PartnerID  { get; set; }
        public string UtmSource  { get; set; }
        public string UtmMedium  { get; set; }
        public string UtmCampaign  { get; set; }
        public string UtmTerm  { get; set; }
        public string CommercialMail  { get; set; }
        public string UserFirstname  { get; set; }
        public string UserLastname  { get; set; }
        public string UserPhone  { get; set; }
        public string EntitiesSize  { get; set; }
        public int? BusinessProviderID  { get; set; }
        public int CountryID  { get; set; }
        public string CompanyName  { get; set; }
        public long DeviseID  { get; set; }
        public bool? AccountPending  { get; set; }
        public obsarioPlatform Platform { get; set; }
        public bool? SendActivationMail { get; set; }
        public bool ForcePasswordExpiration { get; set; }
    }
}
