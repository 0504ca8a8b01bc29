/*
 * Synced user record holding identity, contact, banking, location, notification and preference
 * columns, plus unsynced extras such as the role, parent entities, parameters and scheduled
 * company or profile changes. Both sync conditions keep the connected user's own row and any user
 * linked to them through the Wingmen table in either direction; they differ only in how the user
 * table is named. Comparison is deep, with some members skipped and others routed to named
 * comparison methods. Parameter helpers read and write UserParameters with fallback to each
 * descriptor's default, and Can delegates permission checks to UserRole.
 */
using obsario.Attributes;
using obsario.CommonModel;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Text.Json.Serialization;

namespace obsario.Model
{
  /// <summary>
  /// POJO for an item of type User
  /// </summary>
  [SyncEntity]
  [DeepComparable]
  // Password, salt and invalidMail should only be set in a specific case, so we avoid to overwrite them if absent
  [SkipComparison("ID, Password, SecuritySalt, InvalidMail, NeedPasswordReset, VolumeMeasureUnit")]
  [SyncInitialCondition(
    @"(Id = {UserID} or exists
    (
        -- Ses délégations
        select 1
        from Wingmen w
        where w.WingmanID = {UserID} and w.UserID = [Entities_User].ID
        -- Les users qui ont une délégation sur le User
        UNION
        select 1
        from Wingmen w
        where w.UserID = {UserID} and w.WingmanID = [Entities_User].ID
    ))
    ")]
  [SyncResultCondition(
  @"(Id = {UserID} or exists
    (
        -- Ses délégations
        select 1
        from Wingmen w
        where w.WingmanID = {UserID} and w.UserID = {TableName}.ID
        -- Les users qui ont une délégation sur le User
        UNION
        select 1
        from Wingmen w
        where w.UserID = {UserID} and w.WingmanID = {TableName}.ID
    ))
    ")]
  [CallCustomMethods("CompareVolumeMeasureUnit")]
  [RegisterDependantEntity(typeof(AxePreFillModel))]
  [RegisterDependantEntity(typeof(UserParameterModel))]
  public partial class UserModel : obsarioModel, IEntityWithCriticalInfos, IAuthorizable
  {
    [SyncEntityField]
    public string AccountingAuxiliaryAccount { get; set; }

    [SyncEntityField]
    public string AccountNumber { get; set; }

    [SyncEntityField]
    public DateTime? ActivationDate { get; set; }

    [SyncEntityField]
    public bool ApprovalExempted { get; set; }

    /// <summary>
    /// A string key, not an int, referencing DocumentModel.
    /// </summary>
    [SyncEntityField]
    [SyncEntityReference(typeof(DocumentModel))]
    public string AvatarID { get; set; }

    [SyncEntityField]
    public string BankName { get; set; }

    [SyncEntityField]
    public bool CanCreatePersonnalCar { get; set; }

    [SyncEntityField]
    public string CanDefineHisAnalytics { get; set; }

    /// <summary>
    /// Nullable, unlike the CanRaiseLimits flag below it.
    /// </summary>
    [SyncEntityField]
    public bool? CanRaiseLimitAmountCards { get; set; }

    [SyncEntityField]
    public bool CanRaiseLimits { get; set; }

    [SyncEntityField]
    public string CPAccountForProNonReimbursable { get; set; }

    [SyncEntityField]
    public DateTime CreationDate { get; set; }

    [SyncEntityField]
    [SyncEntityReference(typeof(CompanyModel))]
    public int? CompanyID { get; set; }

    [SyncEntityField]
    public string Culture { get; set; }

    [SyncEntityField]
    public bool? CurrencyBeforeAmount { get; set; }

    [SyncEntityField]
    [SyncEntityReference(typeof(DateFormatModel))]
    public int DateFormatID { get; set; }

    [SyncEntityField]
    [SyncEntityReference(typeof(AxeValeurModel))]
    public int? DefaultCostCenterID { get; set; }

    [SyncEntityField]
    [SyncEntityReference(typeof(ExpenseReportTypeModel))]
    public int? DefaultExpenseReportTypeID { get; set; }

    [SyncEntityField]
    public string DefaultReceiptSize { get; set; }

    /// <summary>
    /// Declared as long while the other references in this class are int.
    /// </summary>
    [SyncEntityField]
    [SyncEntityReference(typeof(DeviseModel))]
    public long DeviseID { get; set; }

    [SyncEntityField]
    public bool DistanceMeasureIsKm { get; set; }

    [SyncEntityField]
    public bool EmailWhenManagerApproves { get; set; }

    [SyncEntityField]
    public bool EmailWhenManagerRejects { get; set; }

    [SyncEntityField]
    public bool EmailWhenNDFPayed { get; set; }

    [SyncEntityField]
    public bool EmailWhenNDFSubmited { get; set; }

    [SyncEntityField]
    public bool? EmailWhenNeedToAccountNDF { get; set; }

    [SyncEntityField]
    public bool EmailWhenNeedToApproveNDF { get; set; }

    [SyncEntityField]
    public bool EmailWhenNeedToVerifyNDF { get; set; }

    [SyncEntityField]
    public string EmployeeNumber { get; set; }

    [SyncEntityField]
    public string FirstName { get; set; }

    [SyncEntityField]
    public bool? GeneratedMail { get; set; }

    [SyncEntityField]
    public bool GotCompanyCard { get; set; }

    [SyncEntityField]
    public bool GotProPayment { get; set; }

    [SyncEntityField]
    public bool GotTicketRestaurant { get; set; }

    [SyncEntityField]
    public string HomeAddress { get; set; }

    [SyncEntityField]
    public decimal? HomeLat { get; set; }

    [SyncEntityField]
    public decimal? HomeLng { get; set; }

    [SyncEntityField]
    public string HomePlaceID { get; set; }

    [SyncEntityField]
    public decimal? HomeWorkDistance { get; set; }

    [SyncEntityField]
    public bool? InvalidMail { get; set; }

    [SyncEntityField]
    public string JobTitle { get; set; }

    [SyncEntityField]
    public Guid? GalratixID { get; set; }

    [SyncEntityField]
    public DateTime? LastAccessTime { get; set; }

    [SyncEntityField]
    public string LastName { get; set; }

    [SyncEntityField]
    public string Login { get; set; }

    [SyncEntityField]
    public string Mail { get; set; }

    /// <summary>
    /// Unlike most other ID columns here, it carries no SyncEntityReference attribute.
    /// </summary>
    [SyncEntityField]
    public int? ManagerID { get; set; }

    [SyncEntityField]
    public decimal? MaxLimitAmountCards { get; set; }

    [SyncEntityField]
    public bool? NeedPasswordReset { get; set; }

    /// <summary>
    /// Password, SecuritySalt, InvalidMail and NeedPasswordReset are all in the class-level
    /// SkipComparison list, so the deep comparison leaves them out.
    /// </summary>
    [SyncEntityField]
    public string Password { get; set; }

    [SyncEntityField]
    public bool PersonnalCarHaveToBeapproved { get; set; }

    [SyncEntityField]
    public string PhoneNumberMobile { get; set; }

    [SyncEntityField]
    public string PhoneNumberPro { get; set; }

    [SyncEntityField]
    public bool PreFillCurrency { get; set; }

    [SyncEntityField]
    public string RefundType { get; set; }

    [SyncEntityField]
    public bool RemoveHomeWorkDistance { get; set; }

    [SyncEntityField]
    [SyncEntityReference(typeof(RoleModel))]
    public int RoleID { get; set; }

    /// <summary>
    /// 
    /// INTL
    /// 
    /// </summary>
    [SyncEntityField]
    public string RoutingNumber { get; set; }

    [SyncEntityField]
    public string SecuritySalt { get; set; }

    /// <summary>
    /// Province, country state ... etc
    /// </summary>
    [SyncEntityField]
    public string State { get; set; }

    /// <summary>
    /// 
    /// INTL
    /// 
    /// </summary>
    [SyncEntityField]
    public string SwiftOrBic { get; set; }

    [SyncEntityField]
    public string TaxpayerIdentificationNumber { get; set; }

    [SyncEntityField]
    [SyncEntityReference(typeof(UserProfileModel))]
    public int UserProfileID { get; set; }

    /// <summary>
    /// VolumeMeasureIsLiter is compared normally, while VolumeMeasureUnit below is in the class
    /// SkipComparison list and the class names a CompareVolumeMeasureUnit custom method.
    /// </summary>
    [SyncEntityField]
    public bool VolumeMeasureIsLiter { get; set; }

    [SyncEntityField]
    public string VolumeMeasureUnit { get; set; }

    [SyncEntityField]
    public string WorkAddress { get; set; }

    [SyncEntityField]
    public decimal? WorkLat { get; set; }

    [SyncEntityField]
    public decimal? WorkLng { get; set; }

    [SyncEntityField]
    public string WorkPlaceID { get; set; }

    /// <summary>
    /// Also in the SkipComparison list; SetParameter copies this value into each new parameter
    /// entry.
    /// </summary>
    [SyncEntityField]
    public int ID { get; set; }

    /// <summary>
    /// Name and UniqueID carry no SyncEntityField, unlike the columns above.
    /// </summary>
    public string Name { get; set; }
    public string UniqueID { get; set; }
    // managing multitenant environment

    [SkipComparison]
    public int AccountID { get; set; }

    // Defines whether or not an account is visible, that is "deleted"
    public DateTime? Deleted { get; set; }

    // Diplayed on app
    [SkipComparison]
    public RoleModel UserRole { get; set; }

    /// <summary>
    /// the users entities
    /// </summary>
    [ComparisonMethod("CompareToParents")]
    public List<int> ParentEntities { get; set; }

    // Array of strings are identifiers
    [SkipComparison]
    public List<string> ParentEntitiesCode { get; set; }

    // On ne stock pas le mail du manager à ce niveau là, car le comparator ne le prend pas en compte.
    // On va donc calculer le mail du manager au fur et à mesure
    [SkipComparison]
    public string ManagerMail { get; set; }

    /// <summary>
    /// Compared through the method named CompareToAxePrefills; AxePreFillModel is also registered
    /// as a dependant entity on the class.
    /// </summary>
    [ComparisonMethod("CompareToAxePrefills")]
    public List<AxePreFillModel> AxesPreFill { get; set; }

    /// <summary>
    /// User parameters as key/value pairs, value is not strongly typed
    /// </summary>
    [ComparisonMethod("CompareToUserParameters")]
    public List<UserParameterModel> UserParameters { get; set; }

    /// <summary>
    /// These flags and the audit options below are skipped by the deep comparison.
    /// </summary>
    [SkipComparison]
    public bool CanManageAllCompanies { get; set; }

    [SkipComparison]
    public bool? AuditActiveUser { get; set; }

    [SkipComparison]
    public bool? AuditUserActions { get; set; }

    #region User parameters access
    /// <summary>
    /// Lower-cases the resolved value, so "True" and "TRUE" give true while any other text such as
    /// "yes" or "1" gives false.
    /// </summary>
    public bool GetBooleanParameter(UserParameterDesc param) => GetParameter(param).ToLower() == "true";

    public string GetParameter(UserParameterDesc param)
    {
      // Takes the first entry with a matching key, so with duplicate keys the later ones are never
      // read; a null list behaves like an empty one.
      var p = UserParameters?.FirstOrDefault(x => x.Key == param.Key);
      // A stored entry wins even when its Value is null; only a missing entry falls back to the
      // descriptor's default.
      return p != null ? p.Value : param.DefaultValue;
    }

    public void SetParameter(UserParameterDesc param, string value)
    {
      // Creates the list on first write, so this works on a user loaded without parameters.
      if (UserParameters == null) UserParameters = new List<UserParameterModel>();
      var p = UserParameters.FirstOrDefault(x => x.Key == param.Key);
      if (p == null)
      {
        // A new entry takes UserID from the current ID and starts at the default value, which the
        // next step then replaces.
        p = new UserParameterModel { Key = param.Key, Value = param.DefaultValue, UserID = ID };
        UserParameters.Add(p);
      }
      // For an existing entry only Value changes; Key and UserID stay as they were.
      p.Value = value;
    }
    #endregion
    // this attributes let manipulate the addAttributes object coming from the login service
    [SkipComparison]
    [Newtonsoft.Json.JsonIgnore]
    [System.Text.Json.Serialization.JsonIgnore]
    public ICollection<string> AddToPayload { get; set; }

    [SkipComparison]
    [Newtonsoft.Json.JsonIgnore]
    [System.Text.Json.Serialization.JsonIgnore]
    // "removeFromPayload" can't be used since Addtoplayload keys are also removed
    public ICollection<string> ExcludeFromJsonResult { get; set; }

    /// <summary>
    /// Skipped by the comparison, but unlike the two collections above it is not marked to be
    /// ignored by JSON serialization.
    /// </summary>
    [SkipComparison]
    public string Payload { get; set; }

    [ComparisonMethod("CompareAuthMode")]
    public bool UseSsoAuthMode { get; set; }

    [SkipComparison]
    public bool HasAdvancePaymentManualAffected { get; set; }

    [SkipComparison]
    public bool HasAdvancePaymentManualHybridTimeout { get; set; }

    /// <summary>
    /// Holds a pending company change; left out of comparison like the profile change below.
    /// </summary>
    [SkipComparison]
    public UserCompanyChangeModel ScheduledCompanyChange { get; set; }
    [SkipComparison]
    public bool HasCompanyChanged { get; set; }

    [SkipComparison]
    public UserProfileChangeModel ScheduledProfileChange { get; set; }

    /// <summary>
    /// Returns false when UserRole is null; otherwise the role decides, with detail passed through
    /// as given.
    /// </summary>
    public bool Can(string permission, string detail = null) => UserRole?.Can(permission, detail) ?? false;
  }
}
