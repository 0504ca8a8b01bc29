/*
 * Maps the Entities_User table, one row per user, keyed by ID. Alongside identity and contact data
 * it holds per-user settings: measurement units, email notification flags, approval and car
 * options, bank details, and home and work locations. Unlike the other entities in this folder,
 * the class is not partial, so no other partial declaration can add members to it. Every column is
 * a plain auto-property with no validation, so any value assigned is written as is.
 */
using SQLite;
using System;

namespace obsario.Mobile.Provider.DbEntities
{
	/// <summary>
	/// The table name is given explicitly, so renaming the class does not change the table it reads
	/// from, but editing this string does.
	/// </summary>
	[Table("Entities_User")]
	public class User
	{
		public string Mail { get; set; }
		public string FirstName { get; set; }
		public string LastName { get; set; }
		public string PhoneNumberMobile { get; set; }
		public string PhoneNumberPro { get; set; }
		/// <summary>
		/// Password and SecuritySalt are stored exactly as assigned, because this class applies no
		/// hashing or encoding; callers decide what goes in.
		/// </summary>
		public string Password { get; set; }
		public string Culture { get; set; }
		public string State { get; set; }
		public DateTime? LastAccessTime { get; set; }
		public int RoleID { get; set; }
		public long DeviseID { get; set; }
		public bool VolumeMeasureIsLiter { get; set; }
		public bool DistanceMeasureIsKm { get; set; }
		public string JobTitle { get; set; }
		public bool ApprovalExempted { get; set; }
		public string EmployeeNumber { get; set; }
		public bool GotTicketRestaurant { get; set; }
		public bool GotCompanyCard { get; set; }
		public bool CanCreatePersonnalCar { get; set; }
		public bool PersonnalCarHaveToBeapproved { get; set; }
		public bool RemoveHomeWorkDistance { get; set; }
		public decimal? HomeWorkDistance { get; set; }
		public string SwiftOrBic { get; set; }
		public string BankName { get; set; }
		public string RoutingNumber { get; set; }
		public string AccountNumber { get; set; }
		public DateTime CreationDate { get; set; }
		public DateTime? ActivationDate { get; set; }
		public bool EmailWhenNDFSubmited { get; set; }
		public bool EmailWhenManagerApproves { get; set; }
		public bool EmailWhenManagerRejects { get; set; }
		public bool EmailWhenNDFPayed { get; set; }
		public bool EmailWhenNeedToApproveNDF { get; set; }
		public bool EmailWhenNeedToVerifyNDF { get; set; }
		/// <summary>
		/// Unlike the other email flags, this one is nullable, so a row can hold null as well as
		/// true or false.
		/// </summary>
		public bool? EmailWhenNeedToAccountNDF { get; set; }
		public bool PreFillCurrency { get; set; }
		public int? ManagerID { get; set; }
		public int? DefaultCostCenterID { get; set; }
		public int DateFormatID { get; set; }
		public int? DefaultExpenseReportTypeID { get; set; }
		public bool? CurrencyBeforeAmount { get; set; }
		public string DefaultReceiptSize { get; set; }
		public bool CanRaiseLimits { get; set; }
		public string AvatarID { get; set; }
		public string HomeAddress { get; set; }
		public decimal? HomeLat { get; set; }
		public decimal? HomeLng { get; set; }
		public string WorkAddress { get; set; }
		public decimal? WorkLat { get; set; }
		public decimal? WorkLng { get; set; }
		public string AccountingAuxiliaryAccount { get; set; }
		public bool GotProPayment { get; set; }
		public string CPAccountForProNonReimbursable { get; set; }
		public string SecuritySalt { get; set; }
		public int UserProfileID { get; set; }
		public int? CompanyID { get; set; }
		public bool? InvalidMail { get; set; }
		public bool? NeedPasswordReset { get; set; }
		public bool? GeneratedMail { get; set; }
		public string Login { get; set; }
		public string CanDefineHisAnalytics { get; set; }
		public string VolumeMeasureUnit { get; set; }
		/// <summary>
		/// SQLite-net stores a Guid as text, and null as NULL.
		/// </summary>
		public Guid? GalratixID { get; set; }
		public string TaxpayerIdentificationNumber { get; set; }
		public string RefundType { get; set; }
		public string HomePlaceID { get; set; }
		public string WorkPlaceID { get; set; }
		public bool? CanRaiseLimitAmountCards { get; set; }
		public decimal? MaxLimitAmountCards { get; set; }
		public int AccountID { get; set; }
		/// <summary>
		/// ID is the primary key but is not auto-incremented, so the caller supplies it. A plain
		/// Insert of an ID that already exists fails, while InsertOrReplace overwrites that row.
		/// </summary>
		[PrimaryKey]
		public int ID { get; set; }
		public string UniqueID { get; set; }
		public string Code { get; set; }
		public string Name { get; set; }
		public DateTime? Deleted { get; set; }
	}
}
