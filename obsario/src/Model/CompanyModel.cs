/*
 * Describes a company as a sync entity: identity and registration numbers, address and
 * coordinates, currency, country and date format, banking and SEPA file naming, accounting export
 * switches, mileage pricing and predictive-verification thresholds. Attributed properties form the
 * synced columns. The rest travel with the object without that attribute, such as country display
 * values, account and name, and the lists of account numbers, parameters and automatic
 * accountings.
 */
using obsario.Attributes;
using System.Collections.Generic;

namespace obsario.Model
{
    /// <summary>
    /// The condition is a SQL predicate that matches only the row whose ID equals the {CompanyID}
    /// placeholder; the class also registers CompanyVehicleParameterModel as a dependant entity
    /// type.
    /// </summary>
    [SyncEntity]
    [SyncInitialCondition("ID = {CompanyID}")]
    [RegisterDependantEntity(typeof(CompanyVehicleParameterModel))]
    public class CompanyModel : obsarioModel
    {
        [SyncEntityField]
        public string AccountingConnectorIdentifier { get; set; }

        [SyncEntityField]
        public bool? AccountingNotificationDisabled { get; set; }

        [SyncEntityField]
        public string Address { get; set; }

        [SyncEntityField]
        public bool? AutoAccounting { get; set; }

        [SyncEntityField]
        public string BankName { get; set; }

        [SyncEntityField]
        public string CompanyCode { get; set; }

        [SyncEntityField]
        public string CounterPartAccount { get; set; }

        [SyncEntityField]
        [SyncEntityReference(typeof(CountryModel))]
        public int CountryID { get; set; }

        [SyncEntityField]
        [SyncEntityReference(typeof(DateFormatModel))]
        public int DateFormatID { get; set; }

        /// <summary>
        /// DelayForStatusPaid and ToleranceBeforeAccountingProcess are non-nullable, so an unset
        /// value is 0, while most flags here are nullable bools where null differs from false.
        /// </summary>
        [SyncEntityField]
        public int DelayForStatusPaid { get; set; }

        [SyncEntityField]
        [SyncEntityReference(typeof(DeviseModel))]
        public long DeviseID { get; set; }

        [SyncEntityField]
        public bool? ExportCreateAccountingFile { get; set; }

        [SyncEntityField]
        public bool? ExportCreateTransfertFile { get; set; }

        [SyncEntityField]
        public string ExternalArchivingFirstName { get; set; }

        [SyncEntityField]
        public string ExternalArchivingLastName { get; set; }

        [SyncEntityField]
        public string ExternalArchivingModuleData { get; set; }

        [SyncEntityField]
        public string ExternalDocumentationName { get; set; }

        [SyncEntityField]
        public string ExternalDocumentationUrl { get; set; }

        [SyncEntityField]
        public decimal? ForeignExpenseConvRateBonus { get; set; }

        [SyncEntityField]
        public string IntracommunityVAT { get; set; }

        [SyncEntityField]
        public bool? IsExpertComptableClient { get; set; }

        [SyncEntityField]
        public bool? KeepTaxeEvenIfDifferentCurrency { get; set; }

        [SyncEntityField]
        public decimal? Lat { get; set; }

        [SyncEntityField]
        public decimal? Lng { get; set; }

        /// <summary>
        /// LogoID is a string key even though it references DocumentModel, whereas the other
        /// references here are numeric IDs.
        /// </summary>
        [SyncEntityField]
        [SyncEntityReference(typeof(DocumentModel))]
        public string LogoID { get; set; }

        [SyncEntityField]
        public decimal? MileageRebillableDefaultPrice { get; set; }

        [SyncEntityField]
        public string MileageRebillablePriceMethod { get; set; }

        [SyncEntityField]
        public decimal? PredictiveVerificationForfeitScore { get; set; }

        [SyncEntityField]
        public string PredictiveVerificationMileageType { get; set; }

        /// <summary>
        /// The predictive thresholds are nullable decimals, so an unset threshold is null rather
        /// than zero.
        /// </summary>
        [SyncEntityField]
        public decimal? PredictiveVerificationRank2MinimumConfidence { get; set; }

        [SyncEntityField]
        public decimal? PredictiveVerificationRank3MaximumAmount { get; set; }

        [SyncEntityField]
        public decimal? PredictiveVerificationRank3MinimumConfidence { get; set; }

        [SyncEntityField]
        public string RegistrationNumber { get; set; }

        [SyncEntityField]
        public string RoutingNumber { get; set; }

        [SyncEntityField]
        public string SepaFileName { get; set; }

        [SyncEntityField]
        public string SepaFileNameAdvances { get; set; }

        [SyncEntityField]
        public string SepaLabelOnBankReceipt { get; set; }

        [SyncEntityField]
        public string TaxpayerIdentificationNumber { get; set; }

        [SyncEntityField]
        public short ToleranceBeforeAccountingProcess { get; set; }

        [SyncEntityField]
        public bool? UsersCanInputBankInfo { get; set; }

        /// <summary>
        /// From here on, only ID carries SyncEntityField.
        /// </summary>
        public string CountryFlag { get; set; }

        public string CountryCaption { get; set; }

        public int AccountID { get; set; }

        [SyncEntityField]
        public int ID { get; set; }

        public string Name { get; set; }

        /// <summary>
        /// The list properties have no initializer, so they are null until assigned.
        /// </summary>
        public List<CompanyAccountNumberModel> CompanyAccountNumbers { get; set; }

        public List<SmartScanExcludedTermModel> SmartScanExcludedTerms { get; set; }

        public List<CompanyParameterModel> CompanyParameters { get; set; }

        /// <summary>
        /// InvoiceParameter and CompanyBankTransfer are single related objects, also null until
        /// assigned.
        /// </summary>
        public CompanyInvoiceParameterModel InvoiceParameter { get; set; }

        public bool IsCompanyBicOptional { get; set; }

        public bool IsEmployeeBicOptional { get; set; }

        public int? AutoAccountingBatchSize { get; set; }

        public List<AutomaticAccountingModel> AutomaticAccountings { get; set; }

        public CompanyBankTransferModel CompanyBankTransfer { get; set; }

        /// <summary>
        /// A plain settable string; this class computes no fallback to SepaFileNameAdvances.
        /// </summary>
        public string SepaFileNameAdvancesOrDefault { get; set; }

        public string UniqueID { get; set; }

        public List<ExpenseCategoryPaymentMethodSettingCompanyModel> ExpenseCategoryPaymentMethodSettingCompanies { get; set; }
    }
}
