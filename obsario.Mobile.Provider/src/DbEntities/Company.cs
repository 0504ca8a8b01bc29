/*
 * Maps rows of the Entities_Company table, keyed by ID, to plain properties; the class adds two
 * table-name constants but no logic.
 */
using SQLite;

namespace obsario.Mobile.Provider.DbEntities
{
    [Table("Entities_Company")]
    public class Company
    {
        /// <summary>
        /// TableName holds Entities, which differs from the [Table] attribute, so SQL built from it
        /// addresses a different table than the one sqlite-net maps for this class.
        /// </summary>
        public const string TableName = "Entities";
        /// <summary>
        /// TableNameSpecific matches the [Table] attribute, so SQL built from it targets the mapped
        /// table; change both together.
        /// </summary>
        public const string TableNameSpecific = "Entities_Company";
		public string Address { get; set; }

		/// <summary>
		/// Lat and Lng are nullable decimals, which sqlite-net keeps as floating-point numbers.
		/// </summary>
		public decimal? Lat { get; set; }

		public decimal? Lng { get; set; }

		public long DeviseID { get; set; }

		public int CountryID { get; set; }

		public int DateFormatID { get; set; }

		public int AccountID { get; set; }

		[PrimaryKey]
		public int ID { get; set; }

		public string Name { get; set; }

		/// <summary>
		/// ToleranceBeforeAccountingProcess is a short, limited to 32767.
		/// </summary>
		public short ToleranceBeforeAccountingProcess { get; set; }

		public bool? ExportCreateAccountingFile { get; set; }

		public bool? ExportCreateTransfertFile { get; set; }

		public string LogoID { get; set; }

		/// <summary>
		/// DelayForStatusPaid is a required int, so a new instance starts at zero.
		/// </summary>
		public int DelayForStatusPaid { get; set; }

		public bool? IsExpertComptableClient { get; set; }

		public string BankName { get; set; }

		public string RoutingNumber { get; set; }

		public string CounterPartAccount { get; set; }

		public string SepaFileName { get; set; }

		public string SepaLabelOnBankReceipt { get; set; }

		public decimal? ForeignExpenseConvRateBonus { get; set; }

		public string AccountingConnectorIdentifier { get; set; }

		public string MileageRebillablePriceMethod { get; set; }

		public decimal? MileageRebillableDefaultPrice { get; set; }

		/// <summary>
		/// The four decimal predictive-verification values are all nullable, so each can be NULL
		/// independently of the others.
		/// </summary>
		public decimal? PredictiveVerificationRank3MaximumAmount { get; set; }

		public decimal? PredictiveVerificationRank3MinimumConfidence { get; set; }

		public decimal? PredictiveVerificationRank2MinimumConfidence { get; set; }

		public decimal? PredictiveVerificationForfeitScore { get; set; }

		public string PredictiveVerificationMileageType { get; set; }

		public string CompanyCode { get; set; }

		public bool? UsersCanInputBankInfo { get; set; }

		public string ExternalDocumentationName { get; set; }

		public string ExternalDocumentationUrl { get; set; }

		public bool? KeepTaxeEvenIfDifferentCurrency { get; set; }

		public string ExternalArchivingModuleData { get; set; }

		public bool? AccountingNotificationDisabled { get; set; }

		public string TaxpayerIdentificationNumber { get; set; }

		public string IntracommunityVAT { get; set; }

		public bool? AutoAccounting { get; set; }

		public string ExternalArchivingFirstName { get; set; }

		public string ExternalArchivingLastName { get; set; }

		public string RegistrationNumber { get; set; }

		public string SepaFileNameAdvances { get; set; }
    }
}
