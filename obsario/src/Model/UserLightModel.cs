/*
 * A compact user record with identity, manager, role, profile, company, measurement units and
 * formatting preferences.
 */
using System;
using System.Xml.Serialization;

namespace obsario.Model
{    
    [Attributes.SkipTypeScriptResourceGeneration]
    public class UserLightModel
    {
        public int ID { get; set; }

        public string State { get; set; }

        public int? CompanyID { get; set; }

        public string ManagerLastName { get; set; }

        public string Mail { get; set; }

        public string FirstName { get; set; }

        public string LastName { get; set; }

        public string Login { get; set; }

        public int RoleID { get; set; }

        public int UserProfileID { get; set; }

        public string ManagerMail { get; set; }

        public string ManagerFirstName { get; set; }

		public string RoleTradCode { get; set; }

		public string ProfileTradCode { get; set; }

		public string CompanyName { get; set; }

        public int? ManagerID { get; set; }
        public string AvatarID { get; set; }
        public DateTime? Deleted { get; set; }

        /// <summary>
        /// A long, unlike the int identifiers around it.
        /// </summary>
        public long DeviseID { get; set; }

        public bool DistanceMeasureIsKm { get; set; }

        /// <summary>
        /// Stored as a unit string alongside the VolumeMeasureIsLiter flag, and nothing here keeps
        /// the two consistent.
        /// </summary>
        public string VolumeMeasureUnit { get; set; }

        public bool VolumeMeasureIsLiter { get; set; }

        /// <summary>
        /// Matches the bool? parameter of ObsarioContext.FormatAmount, where null and false both
        /// put the amount first and true puts the currency first.
        /// </summary>
        public bool? CurrencyBeforeAmount { get; set; }

        public int AccountID { get; set; }

        public string Culture { get; set; }

        /// <summary>
        /// Carries one more attribute from obsario.Attributes than the other properties.
        /// </summary>
        [Attributes.SkipTypeScriptProperty]
        public int DateFormatID { get; set; }
        public bool IsInvoiceAccountant { get; set; }
        public bool PersonnalCarHaveToBeapproved { get; set; }
    }
}
