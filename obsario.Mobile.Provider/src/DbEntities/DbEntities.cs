/*
 * Declares the SQLite-net entity classes behind the mobile app's local database, one class per
 * table. SQLite-net reads each class's public properties and turns them into columns. Most classes
 * mark an int or long property with PrimaryKey; a few have no key, and several declare no
 * properties at all. The classes never refer to each other directly. Rows are related only through
 * plain ID columns whose values the calling code has to keep consistent, because nothing here
 * declares a foreign key and SQLite does not enforce one.
 */
using System;
using SQLite;

namespace obsario.Mobile.Provider.DbEntities
{
	/// <summary>
	/// Maps to the "FenrarenSageUpdates" table. SQLite-net uses the Table attribute name, not the
	/// class name, so renaming the class leaves the stored table unchanged.
	/// </summary>
	[Table("FenrarenSageUpdates")]
	public class FenrarenSageUpdate
	{
		/// <summary>
		/// PrimaryKey without AutoIncrement means the ID is written exactly as the caller sets it.
		/// An int column declared this way becomes SQLite's rowid alias. If a new object is
		/// inserted without setting ID, the row is stored with ID 0, and a second such insert fails
		/// with a constraint error. InsertOrReplace overwrites the existing row with that ID
		/// instead. The same rule applies to every other PrimaryKey property in this file.
		/// </summary>
		[PrimaryKey]
		public int ID { get; set; }
		public DateTime CreationDate { get; set; }
		public int CreationUserID { get; set; }
		public int UpdatedUserID { get; set; }
		/// <summary>
		/// The nullable DateTime maps to a column that accepts NULL, so a null ProcessingDate is
		/// stored as NULL rather than as a default date.
		/// </summary>
		public DateTime? ProcessingDate { get; set; }
		public string ProcessingMessage { get; set; }
		public string MethodName { get; set; }
		public string ProcessingCode { get; set; }
	}

	/// <summary>
	/// The column set comes from this class's public properties. Adding or renaming a property
	/// changes the columns that CreateTable expects for the existing "ImportFileTraces" table.
	/// </summary>
	[Table("ImportFileTraces")]
	public class ImportFileTrace
	{
		[PrimaryKey]
		public int ID { get; set; }
		public string FullPath { get; set; }
		public string FileName { get; set; }
		public DateTime UploadDate { get; set; }
		public DateTime? ImportStartDate { get; set; }
		public DateTime? ImportEndDate { get; set; }
		public int RowCount { get; set; }
		public string Status { get; set; }
		public string Type { get; set; }
		public int AccountID { get; set; }
		/// <summary>
		/// SQLite-net stores bool as an integer column holding 0 or 1.
		/// </summary>
		public bool IsDelayed { get; set; }
		public int UserID { get; set; }
		public string RealUserMail { get; set; }
	}

	[Table("Installs")]
	public class Install
	{
		[PrimaryKey]
		public int ID { get; set; }
		public DateTime DateInstall { get; set; }
		public DateTime? DateUpdate { get; set; }
		public int Version { get; set; }
		public bool AllowContact { get; set; }
		public bool Demo { get; set; }
		public string Mail { get; set; }
		public string Vat { get; set; }
		public string Language { get; set; }
		public string DeviceGuid { get; set; }
		public string DeviceBrand { get; set; }
		public string DeviceModel { get; set; }
		public string AndroidVersion { get; set; }
		public string AndroidBuild { get; set; }
		/// <summary>
		/// ScreenX and ScreenY are nullable ints, so an install row can be saved without screen
		/// dimensions.
		/// </summary>
		public int? ScreenX { get; set; }
		public int? ScreenY { get; set; }
		public int? ExpensesCount { get; set; }
		public DateTime? FirstExpense { get; set; }
		public DateTime? LastExpense { get; set; }
		public int? ExpensesCountLast30Days { get; set; }
	}

    [Table("InternalGuests")]
    public class InternalGuest
    {
        [PrimaryKey]
        public int ID { get; set; }
        public string Firstname { get; set; }
        public string Lastname { get; set; }
        public DateTime? Deleted { get; set; }
        public string Mail { get; set; }
        public string Information { get; set; }
        public int CompanyID { get; set; }
        public int AccountID { get; set; }
        public string UniqueID { get; set; }
        public int? User_ID { get; set; }
    }

    [Table("InternalMailConversations")]
    public class InternalMailConversation
    {
        [PrimaryKey]
        public int ID { get; set; }
        public string UniqueID { get; set; }
        /// <summary>
        /// ExpenseID is a 64-bit long while the other reference columns here are int. Values copied
        /// into it from an int need no conversion, but reading it back into an int can overflow.
        /// </summary>
        public long ExpenseID { get; set; }
        public int CreationUserID { get; set; }
        public DateTime CreationDate { get; set; }
        public int? ClosureUserID { get; set; }
        public DateTime? ClosureDate { get; set; }
        public DateTime? Deleted { get; set; }
        public int CreationReportValidationStepID { get; set; } 
        public DateTime? NotificationCreationDate { get; set; }
        public DateTime? NotificationClosureDate { get; set; }
        public string Status { get; set; }
    }

    [Table("InternalMailMessages")]
    public class InternalMailMessage
    {
        [PrimaryKey]
        public int ID { get; set; }
        public int InternalMailConversationID { get; set; }
        public DateTime CreationDate { get; set; }
        public DateTime? Deleted { get; set; }
        public string Message { get; set; }
        public string UniqueID { get; set; }
        public int CreationUserID { get; set; }
        public DateTime? NotificationToExpenseOwnerDate { get; set; }
        public DateTime? NotificationExpenseOwnerAnswerDate { get; set; }
        public int? RealUserID { get; set; }
        public bool? Pinned { get; set; }
    }

    [Table("InternalMailMessageNotifications")]
    public class InternalMailMessageNotification
    {
        [PrimaryKey]
        public int Id { get; set; }
        public string GroupCode { get; set; }
        public int InternalMailMessageID { get; set; }
        /// <summary>
        /// UserID is nullable, so a notification row can be stored without a user.
        /// </summary>
        public int? UserID { get; set; }
    }

	/// <summary>
	/// The supplier-invoice part of an expense report, keyed by the report's ID.
	/// </summary>
	[Table("Invoices")]
	public class Invoice
	{
		[PrimaryKey]
		public int ID { get; set; }
		public DateTime InvoiceDate { get; set; }
		public DateTime? DueDate { get; set; }
		public string Type { get; set; }
		/// <summary>
		/// SQLite-net stores an enum property as the integer value of the enum member. Renumbering
		/// members of obsario.Model.InvoiceSource would change how rows that are already stored are
		/// read.
		/// </summary>
		public obsario.Model.InvoiceSource Source { get; set; }
		public DateTime? AccountingDate { get; set; }
		public DateTime? PaymentDate { get; set; }
		public DateTime? ComputedDueDate { get; set; }
		public DateTime? PostingDate { get; set; }
		public string PaymentMethodType { get; set; }
		public string InvoiceLinesDesignationsSummary { get; set; }
		/// <summary>
		/// InvoicePaymentID is nullable, so an invoice row can exist with no matching
		/// InvoicePayments row. When it is set, the value has to equal an InvoicePayment.ID for a
		/// lookup by that ID to find it.
		/// </summary>
		public int? InvoicePaymentID { get; set; }
		public DateTime? BankTransferDate { get; set; }
		public DateTime? DueDateReminderDate { get; set; }
		public int? DueDateReminderCount { get; set; }
		public string AnalysisEngine { get; set; }
		public decimal? DepositAmountTTC { get; set; }
		public decimal? DepositPercentage { get; set; }
		/// <summary>
		/// This holds an InvoiceMailInformation.Id by value only. Nothing in the mapping checks
		/// that such a row exists.
		/// </summary>
		public int? InvoiceMailInformationId{ get; set; }	
        public decimal? TaxExcludedAmount { get; set; }
		public decimal? TaxAmount { get; set; }

	}

	/// <summary>
	/// The class declares no properties, so SQLite-net has no columns to map for it. The explicit
	/// constructor only calls object's constructor.
	/// </summary>
	[Table("InvoiceAuditConfigurations")]
	public class InvoiceAuditConfiguration
	{
		public InvoiceAuditConfiguration() : base() {}
	}

	[Table("InvoiceDocuments")]
	public class InvoiceDocument
	{
		[PrimaryKey]
		public int Id { get; set; }
		public string Name { get; set; }
		public string Type { get; set; }
		public string DocumentID { get; set; }
		/// <summary>
		/// InvoiceID holds an invoice's ID by value. Several document rows may carry the same
		/// InvoiceID, because the column is not unique.
		/// </summary>
		public int InvoiceID { get; set; }
	}

	[Table("InvoiceDocumentAdditionnalEntryInfos")]
	public class InvoiceDocumentAdditionnalEntryInfo
	{
		/// <summary>
		/// No property is marked PrimaryKey. Rows can be inserted and queried, but SQLite-net's
		/// Update and Delete by object, and Get by key, need a primary key and throw for this type.
		/// </summary>
		public string Name { get; set; }
	}

	[Table("InvoiceDocumentAuditConfigurations")]
	public class InvoiceDocumentAuditConfiguration
	{
		/// <summary>
		/// The class declares no properties, so SQLite-net maps no columns for it.
		/// </summary>
		public InvoiceDocumentAuditConfiguration() : base() {}
	}

	[Table("InvoiceMailInformations")]
	public class InvoiceMailInformation
	{
		[PrimaryKey]
		public int Id { get; set; }
		public string SenderEmail { get; set; }
		public string Subject { get; set; }
	}

	[Table("InvoicePayments")]
	public class InvoicePayment
	{
		[PrimaryKey]
		public int ID { get; set; }
		public DateTime CreationDate { get; set; }
		public DateTime? Deleted { get; set; }
		public int UserID { get; set; }
		public int PaymentNumber { get; set; }
		public int AccountID { get; set; }
		public DateTime? RequestExecutionDate { get; set; }
		public DateTime? PaymentDate { get; set; }
		/// <summary>
		/// CompanyAccountNumberID is nullable, so a payment can be stored without an account number
		/// reference.
		/// </summary>
		public int? CompanyAccountNumberID { get; set; }
	}

	[Table("InvoicePaymentDocuments")]
	public class InvoicePaymentDocument
	{
		[PrimaryKey]
		public int ID { get; set; }
		public int InvoicePaymentID { get; set; }
		public int CompanyID { get; set; }
		public string DocumentID { get; set; }
		public string ExportFileFormatTypeName { get; set; }
		/// <summary>
		/// ExportAccFileID is nullable here but non-nullable on
		/// InvoicePaymentDocumentConnectorAttempt. A NULL from this table cannot be copied into
		/// that property without choosing a value.
		/// </summary>
		public int? ExportAccFileID { get; set; }
	}

	[Table("InvoicePaymentDocumentConnectorAttempts")]
	public class InvoicePaymentDocumentConnectorAttempt
	{
		[PrimaryKey]
		public int ID { get; set; }
		/// <summary>
		/// This is a nullable enum. NULL means no type, and any other value is stored as the
		/// member's integer, so the members' numbers must stay stable.
		/// </summary>
		public obsario.Model.AccountingDocumentType? DocumentType { get; set; }
		public DateTime? RequestDate { get; set; }
		public string Response { get; set; }
		public DateTime? ResponseDate { get; set; }
		/// <summary>
		/// Success is a nullable bool with three states: NULL, 0 or 1.
		/// </summary>
		public bool? Success { get; set; }
		public int InvoicePaymentDocumentID { get; set; }
		public int UserID { get; set; }
		public int ExportAccFileID { get; set; }
		public int? CompanyBankTransferId { get; set; }
	}

	[Table("IssuedCards")]
    public class IssuedCard
    {
        [PrimaryKey]
        public int Id { get; set; }
        public string CardHolderName { get; set; }
		public string CardType { get; set; }
        public string CardExternalId { get; set; }
        public string Status { get; set; }
        public DateTime? ExpirationDate { get; set; }
        /// <summary>
        /// LastFourNumber is an int, so leading zeros are lost: the digits 0123 are stored as 123.
        /// LastFour is a string and keeps them as written.
        /// </summary>
        public int? LastFourNumber { get; set; }
        public int? CardCreatorId { get; set; }
        public string CardHolderExternalId { get; set; }
        /// <summary>
        /// BalanceAccountId and CardHolderId are non-nullable, so an unset value is saved as 0
        /// rather than NULL.
        /// </summary>
        public int BalanceAccountId { get; set; }
        public DateTime CreatedOn { get; set; }
        public string LastFour { get; set; }
        public string AuthenticationMethod { get; set; }
        public bool? AuthenticationConfigured { get; set; }
        public int CardHolderId { get; set; }
        public int? PaymentMethodId { get; set; }
        public int? StatusModifiedById { get; set; }
        public bool IsLocked { get; set; }
        public DateTime? LastTransaction { get; set; }
        public string UniqueID { get; set; }
        public string StatusReason { get; set; }
        public string TrackingNumber { get; set; }
        public string ShippingMethod { get; set; }
        public string CardOrderStatus { get; set; }
        public DateTime? ShippingDate { get; set; }
    }

	[Table("IssuedCardAuditConfigurations")]
    public class IssuedCardAuditConfiguration
    {
        /// <summary>
        /// The class declares no properties, so SQLite-net maps no columns for it.
        /// </summary>
        public IssuedCardAuditConfiguration() : base() {}
    }

	[Table("IssuedCardConfigurations")]
    public class IssuedCardConfiguration
    {
        [PrimaryKey]
        public int Id { get; set; }
        /// <summary>
        /// MonthlyLimit is the only non-nullable limit; it is saved as 0 when unset. The weekly,
        /// daily and per-transaction limits can be NULL.
        /// </summary>
        public decimal MonthlyLimit { get; set; }
        public decimal? WeeklyLimit { get; set; }
        public decimal? DailyLimit { get; set; }
        public decimal? PerTransactionLimit { get; set; }
        /// <summary>
        /// Each weekday is a separate 0/1 column, so any combination of days can be stored.
        /// </summary>
        public bool Monday { get; set; }
        public bool Tuesday { get; set; }
        public bool Wednesday { get; set; }
        public bool Thursday { get; set; }
        public bool Friday { get; set; }
        public bool Saturday { get; set; }
        public bool Sunday { get; set; }
        public bool IsOnTimePeriodLimited { get; set; }
        public string TimeZone { get; set; }
        public bool AllowWithdrawal { get; set; }
        public bool AllowContactLess { get; set; }
        public bool AllowInternet { get; set; }
        public bool AllowForeignCurrency { get; set; }
        /// <summary>
        /// The period start and end times are kept as text and never parsed in this class.
        /// Comparing them in a query compares strings, not times.
        /// </summary>
        public string PeriodOfDayStartTime { get; set; }
        public string PeriodOfDayEndTime { get; set; }
        public string UniqueID { get; set; }
        /// <summary>
        /// These nullable flags can each be NULL, so a stored configuration may have no value for a
        /// category rather than false.
        /// </summary>
        public bool? AllowChangeLimit { get; set; }
        public bool? IsMCPaymentLimited { get; set; }
        public bool? AllowPlaneMCPayment { get; set; }
        public bool? AllowCarRentalMCPayment { get; set; }
        public bool? AllowTaxiMCPayment { get; set; }
        public bool? AllowHotelMCPayment { get; set; }
        public bool? AllowTrainMCPayment { get; set; }
        public bool? AllowPublicTransportMCPayment { get; set; }
        public bool? AllowTollMCPayment { get; set; }
        public bool? AllowFuelMCPayment { get; set; }
        public bool? AllowRestaurantMCPayment { get; set; }
        public bool? AllowParkingMCPayment { get; set; }
        public bool? AllowPhoneMCPayment { get; set; }
        public bool? AllowOtherMCPayment { get; set; }
        public bool? IsUnjustifiedPaymentLimited { get; set; }
    }

	[Table("IssuedCardConfigurationAuditConfigurations")]
    public class IssuedCardConfigurationAuditConfiguration
    {
        /// <summary>
        /// The class declares no properties, so SQLite-net maps no columns for it.
        /// </summary>
        public IssuedCardConfigurationAuditConfiguration() : base() {}
    }

	[Table("IssuedCardLimitIncreaseRequests")]
    public class IssuedCardLimitIncreaseRequest
    {
        [PrimaryKey]
        public int Id { get; set; }
        public string Comment { get; set; }
        public string RefusedComment { get; set; }
        public string Status { get; set; }
        public DateTime RequestDate { get; set; }
        public DateTime? RequestRefusedDate { get; set; }
        /// <summary>
        /// Each limit appears three times: the requested value, the Validated value and the Init
        /// value. All of them are independent nullable columns, and nothing here keeps them
        /// consistent.
        /// </summary>
        public decimal? DailyLimit { get; set; }
        public decimal? WeeklyLimit { get; set; }
        public decimal? MonthlyLimit { get; set; }
        public decimal? PerTransactionLimit { get; set; }
        public int? ApprovingUserID { get; set; }
        public int CardHolderID { get; set; }
        public int IssuedCardId { get; set; }
        public DateTime? RequestValidatedDate { get; set; }
        public decimal? WeeklyLimitValidated { get; set; }
        public decimal? PerTransactionLimitValidated { get; set; }
        public decimal? DailyLimitValidated { get; set; }
        public decimal? MonthlyLimitValidated { get; set; }
        public decimal? DailyLimitInit { get; set; }
        public decimal? WeeklyLimitInit { get; set; }
        public decimal? MonthlyLimitInit { get; set; }
        public decimal? PerTransactionLimitInit { get; set; }
    }

	[Table("IssuedCardUnjustifiedTransactionRules")]
    public class IssuedCardUnjustifiedTransactionRule
    {
        [PrimaryKey]
        public int Id { get; set; }
        public int IssuedCardConfigurationId { get; set; }
        public string RuleType { get; set; }
        /// <summary>
        /// NbrTransactions is non-nullable, while NbrDaysSeniority may be NULL.
        /// </summary>
        public int NbrTransactions { get; set; }
        public int? NbrDaysSeniority { get; set; }
    }

	[Table("IssuedCardUnjustifiedTransactionRuleAlerts")]
    public class IssuedCardUnjustifiedTransactionRuleAlert
    {
        [PrimaryKey]
        public int Id { get; set; }
        public int IssuedCardId { get; set; }
        public DateTime CreationDate { get; set; }
        public string AlertType { get; set; }
    }

	[Table("IssuedCardUnjustifiedTransactionRuleAuditConfigurations")]
    public class IssuedCardUnjustifiedTransactionRuleAuditConfiguration
    {
        /// <summary>
        /// The class declares no properties, so SQLite-net maps no columns for it.
        /// </summary>
        public IssuedCardUnjustifiedTransactionRuleAuditConfiguration() : base() {}
    }

	[Table("Languages")]
	public class Language
	{
		[PrimaryKey]
		public int ID { get; set; }
		public string Code { get; set; }
		public string Name { get; set; }
		public string Flag { get; set; }
		/// <summary>
		/// EstimatedCountryID is a non-nullable int, so it is saved as 0 when unset.
		/// </summary>
		public int EstimatedCountryID { get; set; }
		public string UniqueID { get; set; }
	}

	[Table("LanguagesUseds")]
	public class LanguagesUsed
	{
		[PrimaryKey]
		public int ID { get; set; }
		public int AccountID { get; set; }
		public int LanguageID { get; set; }
		public DateTime? ActivationDate { get; set; }
	}

	[Table("LockTriggers")]
	public class LockTrigger
	{
		/// <summary>
		/// No property is marked PrimaryKey. Identical rows can be inserted more than once, and
		/// Update or Delete by object throws for this type.
		/// </summary>
		public int AccountID { get; set; }
		public string TableName { get; set; }
		public DateTime CreationDate { get; set; }
	}

	[Table("MobileDevices")]
	public class MobileDevice
	{
		[PrimaryKey]
		public int ID { get; set; }
		public string Brand { get; set; }
		public string Model { get; set; }
		public bool Activated { get; set; }
		public string UniqueID { get; set; }
		public string GcmOrAppleId { get; set; }
		public DateTime CreationDate { get; set; }
		public int UserID { get; set; }
		public int AccountID { get; set; }
		/// <summary>
		/// Platform is stored as the integer value of the obsario.Model.obsarioPlatform member, so
		/// reordering that enum changes how stored devices read back.
		/// </summary>
		public obsario.Model.obsarioPlatform Platform { get; set; }
		public string OSVersion { get; set; }
		public bool InitialRequired { get; set; }
		public string ReadableName { get; set; }
		public string AppVersion { get; set; }
		/// <summary>
		/// PushDisabled is a nullable bool, so NULL is stored separately from false.
		/// </summary>
		public bool? PushDisabled { get; set; }
		public DateTime? LastSyncDate { get; set; }
	}

	[Table("MobileDevicePairingTokens")]
	public class MobileDevicePairingToken
	{
		[PrimaryKey]
		public int ID { get; set; }
		public string Token { get; set; }
		public DateTime ExpirationDate { get; set; }
		public int UserID { get; set; }
	}

	[Table("MobileDeviceParameters")]
	public class MobileDeviceParameter
	{
		/// <summary>
		/// With no primary key and no unique column, the same Key can be inserted several times. A
		/// query by Key then returns every matching row.
		/// </summary>
		public string Key { get; set; }
		public string Value { get; set; }
	}

	[Table("MobileDevicePushNotifications")]
	public class MobileDevicePushNotification
	{
		/// <summary>
		/// The key is a long, so it can hold values above int's upper limit of 2147483647.
		/// </summary>
		[PrimaryKey]
		public long ID { get; set; }
		public int MobileDeviceID { get; set; }
		public DateTime CreationDate { get; set; }
		public string Data { get; set; }
		public DateTime? NotificationDate { get; set; }
		/// <summary>
		/// byte? holds NULL or a value from 0 to 255. Assigning a larger number needs an explicit
		/// cast, which wraps it, for example 300 becomes 44.
		/// </summary>
		public byte? Priority { get; set; }
		public DateTime? LastFailDate { get; set; }
		public DateTime? AcknowledgeDate { get; set; }
		public DateTime? RetryDate { get; set; }
	}

	[Table("MobileDeviceSwitchUsers")]
	public class MobileDeviceSwitchUser
	{
		[PrimaryKey]
		public int Id { get; set; }
		public int MobileDeviceID { get; set; }
		public int UserID { get; set; }
		public DateTime CreationDate { get; set; }
		/// <summary>
		/// LastSwitchingDate is non-nullable, so a row always carries some date, and
		/// DateTime.MinValue when unset.
		/// </summary>
		public DateTime LastSwitchingDate { get; set; }
	}

	[Table("MobileDeviceVerificationEvents")]
	public class MobileDeviceVerificationEvent
	{
		[PrimaryKey]
		public int Id { get; set; }
		public int MobileDeviceID { get; set; }
		public int UserID { get; set; }
		public string Event { get; set; }
		public DateTime EventDate { get; set; }
	}

	[Table("ValmevexAutoReimbursementLimits")]
	public class ValmevexAutoReimbursementLimit
	{
		[PrimaryKey]
		public int ID { get; set; }
		public int UserID { get; set; }
		/// <summary>
		/// ReimbursementLimitAmount is a non-nullable decimal and defaults to 0 when unset.
		/// </summary>
		public decimal ReimbursementLimitAmount { get; set; }
		public DateTime CreationDate { get; set; }
		public DateTime? ProcessingDate { get; set; }
	}

	[Table("Partners")]
	public class Partner
	{
		[PrimaryKey]
		public int ID { get; set; }
		public string Name { get; set; }
		/// <summary>
		/// IsTelveTor is a plain bool column stored as 0 or 1.
		/// </summary>
		public bool IsTelveTor { get; set; }
		public string GARLAVOComment { get; set; }
		public decimal? DiscountBonus { get; set; }
		public string BillingMethod { get; set; }
		public string BillingPeriod { get; set; }
		public DateTime CreationDate { get; set; }
		public DateTime? DesactivationDate { get; set; }
		public int CountryID { get; set; }
		public int LanguageID { get; set; }
		public int PartnerCertifLevelID { get; set; }
		public string Address { get; set; }
		public string PostalCode { get; set; }
		public string City { get; set; }
		public string StandardPhone { get; set; }
		public string GenericMail { get; set; }
		/// <summary>
		/// DeviseID is a long, unlike the int IDs used for CountryID and LanguageID in this class.
		/// </summary>
		public long DeviseID { get; set; }
		public int? PermanentBusinessProviderID { get; set; }
		public string SupportMail { get; set; }
		public string ApiPassword { get; set; }
		public string Type { get; set; }
		public string DiscountBonusServicesLevels { get; set; }
		public decimal? DiscountBonusServices { get; set; }
		/// <summary>
		/// short? holds NULL or a value from -32768 to 32767.
		/// </summary>
		public short? KeepLicenceMinByYear { get; set; }
		public short? KeepSaleMinByYear { get; set; }
		public string MailCommercialGARLAVO { get; set; }
		public string Code { get; set; }
	}

	[Table("PartnerBusinessProviderComLevels")]
	public class PartnerBusinessProviderComLevel
	{
		[PrimaryKey]
		public int ID { get; set; }
		public int MinQtyIncluded { get; set; }
		/// <summary>
		/// CommissionLevel is a non-nullable decimal, so each level row carries a value, 0 when
		/// unset.
		/// </summary>
		public decimal CommissionLevel { get; set; }
	}

	[Table("PartnerCertifLevels")]
	public class PartnerCertifLevel
	{
		[PrimaryKey]
		public int ID { get; set; }
		public string Name { get; set; }
		/// <summary>
		/// DiscountLevel is nullable, so a certification level can have no discount value.
		/// </summary>
		public decimal? DiscountLevel { get; set; }
	}

	[Table("PartnerEmployees")]
	public class PartnerEmployee
	{
		[PrimaryKey]
		public int ID { get; set; }
		public string LastName { get; set; }
		public string FirstName { get; set; }
		public string OfficeFunction { get; set; }
		public string OfficeFunctionDetails { get; set; }
		public string Mail { get; set; }
		public bool IsMainContact { get; set; }
		public DateTime? DesactivationDate { get; set; }
		public int PartnerID { get; set; }
	}

	[Table("PerDiems")]
	public class PerDiem
	{
		[PrimaryKey]
		public int ID { get; set; }
		public int AccountID { get; set; }
		public string UniqueID { get; set; }
		public string Name { get; set; }
		public int? CountryID { get; set; }
		public DateTime AppliesFrom { get; set; }
		public string MultipleRegionSameDayPriority { get; set; }
		public string LastDayRatePriority { get; set; }
		/// <summary>
		/// Deleted is a nullable date. Rows are not removed here, and NULL and a date are simply
		/// two stored states of the column.
		/// </summary>
		public DateTime? Deleted {get; set;}
		public long DeviseID { get; set; }
		public string UpdateCode { get; set; }
		public string Type { get; set; }
		public int? HostPlaceID { get; set; }
		public string HostPlaceInputName { get; set; }
		public decimal? DeductionRatioLimit { get; set; }
	}

	[Table("PerDiemAmounts")]
	public class PerDiemAmount
	{
		[PrimaryKey]
		public int ID { get; set; }
		public int PerDiemVariableID { get; set; }
		public int PerDiemPlaceID { get; set; }
		public decimal Amount { get; set; }
		public string InputPlaceName { get; set; }
		public DateTime? Deleted {get; set;}
		public string UniqueID { get; set; }
		/// <summary>
		/// Unlike PerDiem.DeviseID, this DeviseID is nullable, so an amount row can have no
		/// currency reference.
		/// </summary>
		public long? DeviseID { get; set; }
		/// <summary>
		/// IsTemplateValue is a nullable bool, so it can be NULL as well as 0 or 1.
		/// </summary>
		public bool? IsTemplateValue { get; set; }
	}

	[Table("PerDiemCompanyAffecteds")]
	public class PerDiemCompanyAffected
	{
		[PrimaryKey]
		public int ID { get; set; }
		public int PerDiemID { get; set; }
		/// <summary>
		/// Each row pairs one PerDiemID with one CompanyID. Nothing makes the pair unique, so the
		/// same pair can be stored twice.
		/// </summary>
		public int CompanyID { get; set; }
	}

	[Table("PerDiemPlaces")]
	public class PerDiemPlace
	{
		[PrimaryKey]
		public int ID { get; set; }
		/// <summary>
		/// PlaceID is a string, separate from the int ID primary key. PerDiemAmount.PerDiemPlaceID
		/// is an int, so it matches ID, not this string.
		/// </summary>
		public string PlaceID { get; set; }
		public string Name { get; set; }
		public string UniqueID { get; set; }
		public string ShortName { get; set; }
	}
}
