/*
 * Describes the older v8 sync shape of a user as an attribute-driven model that declares no
 * methods of its own. SyncEntityField marks the members sent to clients, SyncEntityReference ties
 * an ID member to the model it points at, and ComparisonMethod or SkipComparison set how a member
 * takes part in change comparison. The class attributes mark it as a sync entity, give the initial
 * sync filter with {CompanyID} and {UserID} placeholders, and register AxePreFillModel and
 * UserParameterModel as dependant entities, whose lists the class carries near its end.
 */
using System;
using System.Collections.Generic;
using System.Net.Mail;
using obsario.Attributes;
using obsario.Extensions;

using obsario.Model.Enum;
using obsario.Model;

namespace obsario.Model.PreviousVersion.V8
{
    /// <summary>
    /// Older v8 sync shape of a user; the initial sync sends users of the caller's company and
    /// users the caller is a wingman for.
    /// </summary>
    [SyncEntity]
    [SyncInitialCondition("CompanyID = {CompanyID} or exists (select * from Wingmen where [Wingmen].UserID = Entities_User.ID and WingmanID = {UserID})")]
    [RegisterDependantEntity(typeof(AxePreFillModel))]
    [RegisterDependantEntity(typeof(UserParameterModel))]
    public class UserModel : obsarioModel
    {
        /// <summary>
        /// A public field rather than a property, with no sync attribute, so it is not synced.
        /// </summary>
        public DateTime? Deleted;

        /// <summary>
        /// It has no SyncEntityIdentifier attribute, unlike the other v8 models.
        /// </summary>
        [SyncEntityField]
        public int ID { get; set; }
        /// <summary>
        /// Name and UniqueID have no SyncEntityField and are not synced.
        /// </summary>
        public string Name { get; set; }
        public string UniqueID { get; set; }

        /// <summary>
        /// Mail is a plain string; nothing in this class checks its format, and InvalidMail and
        /// GeneratedMail further down are separate synced flags.
        /// </summary>
        [SyncEntityField]
        public string Mail { get; set; }

        [SyncEntityField]
        public string FirstName { get; set; }

        [SyncEntityField]
        public string LastName { get; set; }

        [SyncEntityField]
        public string PhoneNumberMobile { get; set; }

        [SyncEntityField]
        public string PhoneNumberPro { get; set; }

        /// <summary>
        /// Password and SecuritySalt have no SyncEntityField, so they are not sent to synced clients.
        /// </summary>
        public string Password { get; set; }

        [SyncEntityField]
        public string Culture { get; set; }

        /// <summary>
        /// State is a free string; the class sets no allowed values for it.
        /// </summary>
        [SyncEntityField]
		public string State { get; set; }

		/// <summary>
		/// Nullable, so a user can be synced with no access time at all.
		/// </summary>
		[SyncEntityField]
		public DateTime? LastAccessTime { get; set; }

		/// <summary>
		/// RoleID is a non-nullable reference to RoleModel, so an unset value goes out as 0; the
		/// RoleModel object in UserRole further down has no SyncEntityField and is skipped in
		/// comparison.
		/// </summary>
		[SyncEntityField]
        [SyncEntityReference(typeof(RoleModel))]
        public int RoleID { get; set; }

        /// <summary>
        /// DeviseID is a long, unlike the int IDs of the other references in this class.
        /// </summary>
        [SyncEntityField]
        [SyncEntityReference(typeof(DeviseModel))]
        public long DeviseID { get; set; }
		#region VolumeMeasureIsLiterProperty
		/// <summary>
		/// The unit flags are booleans; VolumeMeasureUnit further down is also synced, as a string,
		/// beside VolumeMeasureIsLiter.
		/// </summary>
		[SyncEntityField]
        public bool VolumeMeasureIsLiter { get; set; }
		#endregion
		#region DistanceMeasureIsKmProperty
		[SyncEntityField]
		public bool DistanceMeasureIsKm { get; set; }
		#endregion
		[SyncEntityField]
        public string JobTitle { get; set; }

        [SyncEntityField]
        public Guid? GalratixID { get; set; }

        [SyncEntityField]
        public bool ApprovalExempted { get; set; }

        [SyncEntityField]
        public string EmployeeNumber { get; set; }

        [SyncEntityField]
        public bool GotTicketRestaurant { get; set; }

        [SyncEntityField]
        public bool GotCompanyCard { get; set; }

        [SyncEntityField]
        public bool CanCreatePersonnalCar { get; set; }

        [SyncEntityField]
        public bool PersonnalCarHaveToBeapproved { get; set; }

        /// <summary>
        /// RemoveHomeWorkDistance is a flag, while HomeWorkDistance is nullable, so a null distance
        /// stays distinct from a distance of zero.
        /// </summary>
        [SyncEntityField]
        public bool RemoveHomeWorkDistance { get; set; }

        [SyncEntityField]
        public decimal? HomeWorkDistance { get; set; }

        [SyncEntityField]
        public string SwiftOrBic { get; set; }

        [SyncEntityField]
        public string TaxpayerIdentificationNumber { get; set; }

        [SyncEntityField]
        public string BankName { get; set; }

        [SyncEntityField]
        public string RoutingNumber { get; set; }

        [SyncEntityField]
        public string AccountNumber { get; set; }

        /// <summary>
        /// CreationDate is not nullable and holds DateTime.MinValue if never set, while
        /// ActivationDate may be null.
        /// </summary>
        [SyncEntityField]
        public DateTime CreationDate { get; set; }

        [SyncEntityField]
        public DateTime? ActivationDate { get; set; }

        [SyncEntityField]
        public bool EmailWhenNDFSubmited { get; set; }

        [SyncEntityField]
        public bool EmailWhenManagerApproves { get; set; }

        [SyncEntityField]
        public bool EmailWhenManagerRejects { get; set; }

        [SyncEntityField]
        public bool EmailWhenNDFPayed { get; set; }

        [SyncEntityField]
        public bool EmailWhenNeedToApproveNDF { get; set; }

        [SyncEntityField]
        public bool EmailWhenNeedToVerifyNDF { get; set; }

        /// <summary>
        /// Unlike the other EmailWhen flags, this one is bool?, so null is a third state beside
        /// true and false.
        /// </summary>
        [SyncEntityField]
		public bool? EmailWhenNeedToAccountNDF { get; set; }

		[SyncEntityField]
		public bool PreFillCurrency { get; set; }

		[SyncEntityField]
		public string RefundType { get; set; }

		/// <summary>
		/// ManagerID has no SyncEntityReference, so unlike DefaultCostCenterID or DateFormatID it
		/// is synced as a plain nullable int.
		/// </summary>
		[SyncEntityField]
        public int? ManagerID { get; set; }

		[SyncEntityField]
		[SyncEntityReference(typeof(AxeValeurModel))]
		public int? DefaultCostCenterID { get; set; }

		[SyncEntityField]
		[SyncEntityReference(typeof(DateFormatModel))]
		public int DateFormatID { get; set; }
		/// <summary>
		/// The blank line between the attributes and the property changes nothing; both attributes
		/// still apply to DefaultExpenseReportTypeID.
		/// </summary>
		[SyncEntityField]
		[SyncEntityReference(typeof(ExpenseReportTypeModel))]

		public int? DefaultExpenseReportTypeID { get; set; }
		[SyncEntityField]
		public bool? CurrencyBeforeAmount { get; set; }

		[SyncEntityField]
        public string DefaultReceiptSize { get; set; }

        [SyncEntityField]
        public bool CanRaiseLimits { get; set; }

        /// <summary>
        /// AvatarID is a string key, yet it is declared as a reference to DocumentModel.
        /// </summary>
        [SyncEntityField]
        [SyncEntityReference(typeof(DocumentModel))]
        public string AvatarID { get; set; }

		[SyncEntityField]
		public string HomeAddress { get; set; }

		/// <summary>
		/// HomeLat and HomeLng, like WorkLat and WorkLng, are nullable decimals, so a pair can be
		/// null while its address string is set.
		/// </summary>
		[SyncEntityField]
		public decimal? HomeLat { get; set; }

		[SyncEntityField]
		public decimal? HomeLng { get; set; }

		[SyncEntityField]
		public string WorkAddress { get; set; }

		[SyncEntityField]
		public decimal? WorkLat { get; set; }

		[SyncEntityField]
		public decimal? WorkLng { get; set; }

		[SyncEntityField]
		public string AccountingAuxiliaryAccount { get; set; }

		[SyncEntityField]
		public bool GotProPayment { get; set; }

		[SyncEntityField]
		public string CPAccountForProNonReimbursable { get; set; }

		public string SecuritySalt { get; set; }

		/// <summary>
		/// UserProfileID is a non-nullable reference, so every synced user carries a profile ID, 0
		/// when unset.
		/// </summary>
		[SyncEntityField]
		[SyncEntityReference(typeof(UserProfileModel))]
		public int UserProfileID { get; set; }

		/// <summary>
		/// Nullable; the initial sync condition compares users on it.
		/// </summary>
		[SyncEntityField]
		[SyncEntityReference(typeof(CompanyModel))]
		public int? CompanyID { get; set; }

		[SyncEntityField]
		public bool? InvalidMail { get; set; }

		[SyncEntityField]
		public bool? NeedPasswordReset { get; set; }

		[SyncEntityField]
		public bool? GeneratedMail { get; set; }

		[SyncEntityField]
		public string Login { get; set; }

		/// <summary>
		/// CanDefineHisAnalytics is typed as string, not bool, and is synced as a string.
		/// </summary>
		[SyncEntityField]
		public string CanDefineHisAnalytics { get; set; }

		[SyncEntityField]
		public string VolumeMeasureUnit { get; set; }

		#region ParentEntities
		/// <summary>
		/// Compared through the named custom method, not by value.
		/// </summary>
		[ComparisonMethod("CompareToParents")]
		public List<int> ParentEntities { get; set; }
		#endregion

		#region AxePrefillConfig
		/// <summary>
		/// AxesPreFill holds AxePreFillModel items, the type registered as a dependant entity on
		/// the class; it has no SyncEntityField and is compared through CompareToAxePrefills.
		/// </summary>
		[ComparisonMethod("CompareToAxePrefills")]
		public List<AxePreFillModel> AxesPreFill { get; set; }
		#endregion

		#region UserParameters
		/// <summary>
		/// Holds the other registered dependant type, compared through CompareToUserParameters
		/// rather than by value.
		/// </summary>
		[ComparisonMethod("CompareToUserParameters")]
		public List<UserParameterModel> UserParameters { get; set; }
		#endregion

		#region AdvancePaymentRequestManualAffected
		/// <summary>
		/// SkipComparison members are left out of change comparison.
		/// </summary>
		[SkipComparison]
		public bool HasAdvancePaymentManualAffected { get; set; }
		#endregion

		#region AdvancePaymentRequestManualHybridTimeout
		/// <summary>
		/// None of the SkipComparison members carries SyncEntityField, so these are neither synced
		/// nor compared.
		/// </summary>
		[SkipComparison]
		public bool HasAdvancePaymentManualHybridTimeout { get; set; }
		#endregion

		#region activeCompanyProperty
		[SkipComparison]
		public bool CanManageAllCompanies { get; set; }
		#endregion

		#region ScheduledCompanyChange
		/// <summary>
		/// ScheduledCompanyChange and ScheduledProfileChange hold whole change models rather than
		/// IDs and stay null unless something assigns them.
		/// </summary>
		[SkipComparison]
		public UserCompanyChangeModel ScheduledCompanyChange { get; set; }
		#endregion

		#region ScheduledProfileChange
		[SkipComparison]
		public UserProfileChangeModel ScheduledProfileChange { get; set; }
		#endregion

		#region UserRole
		[SkipComparison]
		public RoleModel UserRole { get; set; }
		#endregion

		#region UseSsoAuthMode
		/// <summary>
		/// Compared through the custom method CompareAuthMode.
		/// </summary>
		[ComparisonMethod("CompareAuthMode")]
		public bool UseSsoAuthMode { get; set; }
		#endregion

		/// <summary>
		/// AccountID is a second numeric ID beside ID; it is neither synced nor compared.
		/// </summary>
		[SkipComparison]
		public int AccountID { get; set; }

		#region AddToPayload
		/// <summary>
		/// AddToPayload and ExcludeFromJsonResult default to null, so code reading them must allow
		/// for a missing collection.
		/// </summary>
		[SkipComparison]
		public System.Collections.Generic.ICollection<string> AddToPayload { get; set; }
		#endregion

		#region ExcludeFromJsonResult
		[SkipComparison]
		public System.Collections.Generic.ICollection<string> ExcludeFromJsonResult { get; set; }
		#endregion

		#region UserJsonPayload
		/// <summary>
		/// Payload is a raw string, kept out of both sync and comparison.
		/// </summary>
		[SkipComparison]
		public string Payload { get; set; }
		#endregion

		#region AuditingProperties

		/// <summary>
		/// The audit flags are bool?, so null, true and false can each be held, and none of them is
		/// synced.
		/// </summary>
		[SkipComparison]
		public bool? AuditActiveUser { get; set; }

		[SkipComparison]
		public bool? AuditUserActions { get; set; }

		#endregion

	}
}
