/*
 * Gathers what the client needs about the current user in one object: identity, culture and date
 * formats, permission flags, defaults, home and work places, and the related company, account,
 * parameter and permission rows. Unlike the models above, it does not derive from obsarioModel and
 * carries no sync marks. Every value is set by whatever code builds it.
 */
namespace obsario.Model
{
    using System.Collections.Generic;

    [obsario.Attributes.SkipTypeScriptResourceGeneration]
    public class MeModel
    {
        public int ID { get; set; }

        public string Username { get; set; }

        public string ObfuscatedUsername => Username?.IndexOf('@') is int index and not -1 ? Username.Substring(0, (int)(index * 0.2)) + new string('*', (int)(index * 0.9) - (int)(index * 0.2)) + Username.Substring((int)(index * 0.9)) : Username;

        public string Firstname { get; set; }

        public string Lastname { get; set; }

        public string UniqueID { get; set; }

        public string Culture { get; set; }

        public string DateFormat { get; set; }

        public string DateFormatLong { get; set; }

        public bool MonthFirst { get; set; }

        public bool BuisnessInFrance { get; set; }

        public string AccountType { get; set; }

        public string AccountState { get; set; }

        public bool CanAddOBSARIO { get; set; }

        public bool CanApprove { get; set; }

        public bool CanValidate { get; set; }

        public bool CanAdministrate { get; set; }

        public bool CanComptabiliser { get; set; }

        public bool CanDefineSettings { get; set; }

        public bool CanCreateVehicle { get; set; }

        public bool CanRaiseLimits { get; set; }

        public bool CanUseReporting { get; set; }

        public bool CanHandleExchangeRate { get; set; }

        public bool CanAddMissionOrder { get; set; }

        public bool CanAddProviderInvoice { get; set; }

        public bool CanApproveMissionOrder { get; set; }

        public bool CanApproveProviderInvoice { get; set; }

        public bool CanValidateMissionOrder { get; set; }

        public bool CanValidateProviderInvoice { get; set; }

        public bool CanComptabiliserMissionOrder { get; set; }

        public bool CanComptabiliserProviderInvoice { get; set; }

        public bool CanChangePassword { get; set; }

        public bool CanManageAllCompanies { get; set; }

        /// <summary>
        /// Typed as a string, unlike the neighbouring bool Can flags, so callers compare text
        /// rather than test a flag.
        /// </summary>
        public string CanDefineHisAnalytics { get; set; }

        public string CardIssuingStatus { get; set; }

        public bool CanSeeMyCards { get; set; }

        public bool CanRaiseLimitAmountCards { get; set; }

        public bool CanDefineSupplierInvoiceSettings { get; set; }

        public bool CanDeleteSupplierInvoice { get; set; }

        public bool CanManageDisputeSupplierInvoice { get; set; }

        public bool CanAccessInvoicesDataAnalysis { get; set; }

        public bool CanReadOnlySupplierInvoice { get; set; }

        public bool CanAccessIssuedCards { get; set; }

        public bool CanManageIssuedCards { get; set; }

        public bool CanAccessIssuedCardsBalanceAccounts { get; set; }

        public bool CanAccessIssuedCardsTransactions { get; set; }

        public bool CanAddPurchaseRequest { get; set; }

        public bool CanApprovePurchaseRequest { get; set; }

        public string RoleName { get; set; }

        /// <summary>
        /// A long, while the other IDs here are int.
        /// </summary>
        public long DefaultCurrencyID { get; set; }

        public int? DefaultCostCenterID { get; set; }

        public string DefaultVehicleUniqueID { get; set; }

        /// <summary>
        /// Object form of the default vehicle. DefaultVehicleUniqueID holds its unique ID
        /// separately, and nothing here keeps the two in step.
        /// </summary>
        public VehiculeModel DefaultVehicle { get; set; }

        public int? DefaultPaymentMethodID { get; set; }

        public bool UseKM { get; set; }

        public bool UseLiter { get; set; }

        public string VolumeMeasureUnit { get; set; }

        public bool VolumeMeasureIsLiter { get; set; }

        public int CompanyID { get; set; }

        /// <summary>
        /// Company object matching CompanyID. AccountCompanyCount below is a separate value and is
        /// not derived from it.
        /// </summary>
        public CompanyModel Company { get; set; }

        public int AccountCompanyCount { get; set; }

        public string EmployeeNumber { get; set; }

        public int? ExpenseReportTypeID { get; set; }

        public bool CurrencyBeforeAmount { get; set; }

        public string DefaultReceiptSize { get; set; }

        public List<AxePreFillModel> AxePrefills { get; set; }

        public bool VehiclesNeedApproval { get; set; }

        public string AvatarID { get; set; }

        public bool GotProPayment { get; set; }

        public UserModel RealUser { get; set; }

        public string HomeAddress { get; set; }

        /// <summary>
        /// Home and work coordinates are nullable decimals, so a missing position is null rather
        /// than 0.
        /// </summary>
        public decimal? HomeLat { get; set; }

        public decimal? HomeLng { get; set; }

        public string HomePlaceID { get; set; }

        public string WorkAddress { get; set; }

        public decimal? WorkLat { get; set; }

        public decimal? WorkLng { get; set; }

        public string WorkPlaceID { get; set; }

        public bool SubscriptionActive { get; set; }

        /// <summary>
        /// Full account model with its own settings such as ProbatingArchiving. The
        /// ProbatingArchiving flag on this class is a separate bool and is not read from it.
        /// </summary>
        public AccountModel Account { get; set; }

        public string PhoneNumberPro { get; set; }

        public string PhoneNumberMobile { get; set; }

        public bool ProbatingArchiving { get; set; }

        public string ProbatingArchivingModule { get; set; }

        public string TaxpayerIdentificationNumber { get; set; }

        public string SsoFriendlyName { get; set; }

        public bool BankReconsiliation { get; set; }

        public List<UserDayOffModel> DaysOff { get; set; }

        public bool SsoUseLoginField { get; set; }

        public bool HasAdvancePaymentManualAffected { get; set; }

        public bool HasAdvancePaymentManualHybridTimeout { get; set; }

        public int MyReportCount { get; set; }

        /// <summary>
        /// The same kind of AccountParamModel rows that AccountModel carries, held here as a List
        /// directly on the user object.
        /// </summary>
        public List<AccountParamModel> AccountParams { get; set; }

        /// <summary>
        /// Permission rows kept next to the Can flags. The class does not derive either one from
        /// the other.
        /// </summary>
        public List<RolePermissionModel> Permissions { get; set; }

        public bool IsOcrAutoDetectCategoriesSwitchable { get; set; }

        public bool HasExpenseReportRights { get; set; }

        public bool HasSupplierInvoiceRights { get; set; }

        public bool HasPurchaseRequestsRights { get; set; }

        public bool IsBredReseller { get; set; }

        public bool HasInternalCard { get; set; }
    }
}
