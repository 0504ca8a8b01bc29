/*
 * Holds one account's settings, billing and commercial data as a sync entity keyed by ID. Its
 * initial condition matches ID against the {AccountID} placeholder. AccountParamModel is
 * registered as a dependant and matches its AccountID column against the same placeholder, so both
 * select rows of the same account. Properties marked SyncEntityField form the synced set. The
 * unmarked ones, such as the related collections and a few flags and texts, live only on the
 * object.
 */
namespace obsario.Model
{
    using obsario.Attributes;
    using System;
    using System.Collections.Generic;

    [SyncEntity]
    [SyncInitialCondition("ID = {AccountID}")]
    [RegisterDependantEntity(typeof(LanguagesUsedModel))]
    [RegisterDependantEntity(typeof(AccountParamModel))]
    public partial class AccountModel : obsarioModel
    {
        [SyncEntityField]
        public bool AccountingAllocationEnabled { get; set; }

        [SyncEntityField]
        public string AccountSlaveState { get; set; }

        [SyncEntityField]
        public int? AdvancePaymentManualHybridAffectedInDay { get; set; }

        [SyncEntityField]
        public string AdvancePaymentMode { get; set; }

        /// <summary>
        /// Unmarked, unlike its neighbours, so the logo ID is not among the synced fields and must
        /// be set by whatever code loads the account.
        /// </summary>
        public string AppLogoID { get; set; }

        [SyncEntityField]
        public bool? AllowUserWithoutMail { get; set; }

        [SyncEntityField]
        public string ApiThrottleProfileName { get; set; }

        [SyncEntityField]
        public bool? AuditActiveUsers { get; set; }

        [SyncEntityField]
        public bool? AuditUserActions { get; set; }

        [SyncEntityField]
        public bool? AutoCreateAxisValueFromUserImport { get; set; }

        [SyncEntityField]
        public bool AutoRenewPayment { get; set; }

        [SyncEntityField]
        public bool? AutoResourceImportsEnable { get; set; }

        /// <summary>
        /// Related resources are held only on the object and are null unless code assigns a list.
        /// </summary>
        public List<AutomaticResourceModel> AutomaticResources { get; set; }

        [SyncEntityField]
        public string BillingFrequency { get; set; }

        [SyncEntityField]
        public bool? BillingSpecial { get; set; }

        [SyncEntityField]
        public string BudgetInsightToken { get; set; }

        /// <summary>
        /// Computed on each read and never stored. It is true only when the token above is neither
        /// null nor empty, so a null token and an empty one both give false.
        /// </summary>
        public bool IsBudgetInsightEnabled => !String.IsNullOrEmpty(BudgetInsightToken);

        /// <summary>
        /// Nullable reference to a partner, while PartnerID below is required, so an account may
        /// have no business provider but always has a partner ID value.
        /// </summary>
        [SyncEntityField]
        [SyncEntityReference(typeof(PartnerModel))]
        public int? BusinessProviderID { get; set; }

        [SyncEntityField]
        public string CanModifyExpenseInApproval { get; set; }

        [SyncEntityField]
        public string CanModifyExpenseInCheckingOrAccounting { get; set; }

        [SyncEntityField]
        public string CommercialMail { get; set; }

        [SyncEntityField]
        public bool? ConnectAsActivated { get; set; }

        [SyncEntityField]
        public string ConsultantMail { get; set; }

        [SyncEntityField]
        public string ContactOrigin { get; set; }

        /// <summary>
        /// Non-nullable, so an account built without a value carries DateTime.MinValue rather than
        /// null.
        /// </summary>
        [SyncEntityField]
        public DateTime CreationDate { get; set; }

        /// <summary>
        /// Parameter rows for this account. AccountParamModel is registered as a dependant above,
        /// but this list is unmarked and stays null until code fills it.
        /// </summary>
        public List<AccountParamModel> AccountParams { get; set; }

        [SyncEntityField]
        public bool? DailyAllowanceActivated { get; set; }

        [SyncEntityField]
        public string DefaultReportNameFormat { get; set; }

        [SyncEntityField]
        public decimal? DevSoldAmount { get; set; }

        [SyncEntityField]
        public string EbpServiceProvisionClientCode { get; set; }

        [SyncEntityField]
        public string EbpServiceProvisionQuoteNumber { get; set; }

        [SyncEntityField]
        public string EbpSubscriptionClientCode { get; set; }

        [SyncEntityField]
        public string EbpSubscriptionQuoteNumber { get; set; }

        [SyncEntityField]
        public string EntitiesSize { get; set; }

        /// <summary>
        /// Unmarked, so this flag is not synced and holds false until code sets it.
        /// </summary>
        public bool ExpenseReportActivated { get; set; }

        [SyncEntityField]
        public bool? ExpenseCheckFlagActivated { get; set; }

        [SyncEntityField]
        public bool? ExternalArchivingEnabled { get; set; }

        [SyncEntityField]
        public string ExternalReference { get; set; }

        [SyncEntityField]
        public string FacturationComment { get; set; }

        [SyncEntityField]
        public string FacturationName { get; set; }

        [SyncEntityField]
        public DateTime? GoLiveDate { get; set; }

        [SyncEntityField]
        public string GroupName { get; set; }

        /// <summary>
        /// Identifier of the entity. The AccountID properties of AccountParamModel and
        /// AccountCountryArchivingModuleModel point at this model through their SyncEntityReference
        /// marks.
        /// </summary>
        [SyncEntityField]
        [SyncEntityIdentifier]
        public int ID { get; set; }

        [SyncEntityField]
        public bool? InternalGuestsByCompany { get; set; }

        [SyncEntityField]
        public bool? InternalMailActivated { get; set; }

        [SyncEntityField]
        public bool IsExpertComptable { get; set; }

        [SyncEntityField]
        public Guid? GalratixID { get; set; }

        [SyncEntityField]
        public bool? MissionOrderActivated { get; set; }

        [SyncEntityField]
        public string MissionOrderPluralNameTradCode { get; set; }

        [SyncEntityField]
        public string MissionOrderSingularNameTradCode { get; set; }

        /// <summary>
        /// Required partner link to the same referenced type as BusinessProviderID, but a plain
        /// int, so it is 0 when unset.
        /// </summary>
        [SyncEntityField]
        [SyncEntityReference(typeof(PartnerModel))]
        public int PartnerID { get; set; }

        [SyncEntityField]
        public bool? PasswordForceMajMin { get; set; }

        [SyncEntityField]
        public bool? PasswordForceNumber { get; set; }

        [SyncEntityField]
        public bool? PasswordForceSpeChar { get; set; }

        /// <summary>
        /// Nullable like the password flags above, so each password rule can be left unset rather
        /// than forced to 0 or false.
        /// </summary>
        [SyncEntityField]
        public int? PasswordMinLength { get; set; }

        [SyncEntityField]
        public DateTime? PriceFrozenUntil { get; set; }

        [SyncEntityField]
        public bool? ProbatingArchiving { get; set; }

        [SyncEntityField]
        public string PublicApiAllowedIP { get; set; }

        [SyncEntityField]
        public bool? PublicApiEnabled { get; set; }

        [SyncEntityField]
        public string PublicApiSecret { get; set; }

        [SyncEntityField]
        public string ReportNumberingType { get; set; }

        [SyncEntityField]
        public bool? ResellerBillingDetailedCompany { get; set; }

        [SyncEntityField]
        public string ResellerFacturationMode { get; set; }

        [SyncEntityField]
        public decimal? ResellerFinalCustomerSellingPrice { get; set; }

        [SyncEntityField]
        public int? ResellerOvertakingCalculFrequency { get; set; }

        [SyncEntityField]
        public DateTime? SaleDate { get; set; }

        [SyncEntityField]
        public decimal? ServiceSoldAmount { get; set; }

        [SyncEntityField]
        public bool? SmartScanReadVendor { get; set; }

        [SyncEntityField]
        public string State { get; set; }

        /// <summary>
        /// Unmarked like ExpenseReportActivated, so not synced.
        /// </summary>
        public bool SupplierInvoiceActivated { get; set; }

        [SyncEntityField]
        public bool? SupplierInvoiceFraudDetectionEnabled { get; set; }

        [SyncEntityField]
        public string SupplierInvoiceFraudSecurityPolicyTradCode { get; set; }

        /// <summary>
        /// Unmarked companion of the trad code above, which is synced while this default text is
        /// not.
        /// </summary>
        public string SupplierInvoiceFraudSecurityPolicyDefaultText { get; set; }

        [SyncEntityField]
        public string Type { get; set; }

        [SyncEntityField]
        public string UniqueID { get; set; }

        [SyncEntityField]
        public string UtmCampaign { get; set; }

        [SyncEntityField]
        public string UtmMedium { get; set; }

        [SyncEntityField]
        public string UtmSource { get; set; }

        [SyncEntityField]
        public string UtmTerm { get; set; }

        [SyncEntityField]
        public string WhiteOrGreyLabel { get; set; }

        [SyncEntityField]
        public bool? WorkInProgressActivated { get; set; }

        /// <summary>
        /// Allocation rules for the account. Neither this collection nor
        /// AccountingAllocationRuleModel carries any sync mark.
        /// </summary>
        public ICollection<AccountingAllocationRuleModel> AccountingAllocationRules { get; set; }
    }
}
