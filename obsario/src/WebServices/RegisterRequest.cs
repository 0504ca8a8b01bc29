using obsario.Model;
using System;

namespace obsario.WebServices
{
    using obsario.Attributes;

    [SkipTypeScriptGeneration]
    public class RegisterRequest
    {
        public string Culture { get; set; }
        public string Mail { get; set; }
        public string Password { get; set; }
        public DeviceInfo DeviceInfo { get; set; }
        public string CompanyName { get; set; }
        /// <summary>
        /// Currency identifier of the new company.
        /// </summary>
        public int DeviseID { get; set; }
        public int CountryID { get; set; }

        public string AccountType { get; set; }

        public string CommercialMail { get; set; }

        /// <summary>
        /// Null when the account has no set end date.
        /// </summary>
        public DateTime? EndDateTime { get; set; }

        /// <summary>
        /// Represents the application platform used at the time of creation so as to know from which place the user was registred.
        /// </summary>
        public obsarioPlatform CreationPlatform { get; set; }

        /// <summary>
        /// Represents the partner to whom the application must be opened.
        /// </summary>
        public int? PartnerID { get; set; }

        /// <summary>
        /// Optional. Null when no business provider is given.
        /// </summary>
        public int? BusinessProviderID { get; set;  }

        /// <summary>
        ///  Represents the user's phone number. Used to fill ContactPhone field in SEED UserAccount table.
        /// </summary>
        public string UserPhone { get; set; }

        /// <summary>
        /// Determines user's company size
        /// <value><see cref="EntitiesSizes"/> for enum values</value>
        /// </summary>
        public string EntitiesSize { get; set; }

        /// <summary>
        /// Determines if an activation mail is sent when creating the account
        /// </summary>
        public bool? SendActivationMail { get; set; }

        /// <summary>
        /// Determines if a user is forced to change his password on his first login.
        /// </summary>
        public bool ForcePasswordExpiration { get; set; }

        /// <summary>
        /// Galratix Auth identifier.
        /// If informed, the Galratix Auth account is forced with the provided identifier.
        /// </summary>
        public Guid? GalratixAuthID { get; set; }
    }
}
