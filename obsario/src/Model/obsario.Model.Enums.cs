/*
 * Gathers the model's fixed vocabularies as static classes of string constants, most of them
 * tagged [StringEnum]. Alongside them sit one numeric enum and a handful of interfaces for
 * authorization, pagination, category limits, a template manager, the formatting context and card
 * transaction handling. Member names and stored values often differ, and code using a const string
 * sees only the value, so the value is what every match depends on. Each constant is a C# const,
 * so its value is copied into every compiled caller, and a changed value reaches other assemblies
 * only after they are rebuilt. None of these types hold state or need a call order.
 */
using System;
using System.Collections.Generic;

namespace obsario.Model
{
    /// <summary>
    /// Top-level permission keys. Value prefixes are not uniform: most start with "Can" but
    /// AccessInvoicesDataAnalysis does not. Any lookup therefore has to use the exact string from
    /// the constant, not a string rebuilt from the member name.
    /// </summary>
    [StringEnum]
    public static class Permissions {
        /// <summary>
        /// AddReport's value does not contain "Report", and the Count members store "Comptabiliser"
        /// where their names say "Count". Searching the values for a member name will miss these
        /// keys.
        /// </summary>
        public const string AddReport = "CanAddOBSARIO";
        public const string ApproveReport = "CanApprove";
        public const string ValidateReport = "CanValidate";
        public const string CountReports = "CanComptabiliser";

        /// <summary>
        /// The mission-order keys repeat the report group's four steps (add, approve, validate,
        /// count), each value carrying a "MissionOrder" suffix.
        /// </summary>
        public const string AddMissionOrder = "CanAddMissionOrder";
        public const string ApproveMissionOrder = "CanApproveMissionOrder";
        public const string ValidateMissionOrder = "CanValidateMissionOrder";
        public const string CountMissionOrder = "CanComptabiliserMissionOrder";

        /// <summary>
        /// The first four supplier-invoice values say "ProviderInvoice", while
        /// DeleteSupplierInvoice, ManageDisputeSupplierInvoice and ReadOnlySupplierInvoice say
        /// "SupplierInvoice". A match on either suffix alone would split this group in two.
        /// </summary>
        public const string AddSupplierInvoice = "CanAddProviderInvoice";
        public const string ApproveSupplierInvoice = "CanApproveProviderInvoice";
        public const string ValidateSupplierInvoice = "CanValidateProviderInvoice";
        public const string CountSupplierInvoice = "CanComptabiliserProviderInvoice";
        public const string DeleteSupplierInvoice = "CanDeleteSupplierInvoice";
        public const string ManageDisputeSupplierInvoice = "CanManageDisputeSupplierInvoice";

        public const string AccessInvoicesDataAnalysis = "AccessInvoicesDataAnalysis";

        public const string ReadOnlySupplierInvoice = "CanReadOnlySupplierInvoice";

        /// <summary>
        /// Three of these four values begin with "CanAccessIssuedCards". A StartsWith test on that
        /// string would also accept the balance-account and transaction keys, so use equality.
        /// </summary>
        public const string AccessIssuedCards = "CanAccessIssuedCards";
        public const string AccessIssuedCardsBalanceAccounts = "CanAccessIssuedCardsBalanceAccounts";
        public const string AccessIssuedCardsTransactions = "CanAccessIssuedCardsTransactions";
        public const string ManageIssuedCards = "CanManageIssuedCards";

        public const string DefineSettings = "CanDefineSettings";
        public const string DefineSupplierInvoiceSettings = "CanDefineSupplierInvoiceSettings";
        public const string UseReporting = "CanUseReporting";
        public const string HandleExchangeRate = "CanHandleExchangeRate";
        public const string AdministrateAccount = "CanAdministrateAccount";

        public const string AddPurchaseRequest = "CanAddPurchaseRequest";
        public const string ApprovePurchaseRequest = "CanApprovePurchaseRequest";
    }

    /// <summary>
    /// Finer-grained settings keys in upper snake case. Nine of these values reappear verbatim in
    /// SupplierInvoiceSettingPermissions, for example "MANAGE_WORKFLOWS" and "MANAGE_AXE__PROJECT".
    /// A bare value cannot show which of the two classes it came from; the surrounding context has
    /// to.
    /// </summary>
    [StringEnum]
    public static class SettingPermissions {
        public const string ManageCompanies = "MANAGE_COMPANIES";
        public const string ManageUsers = "MANAGE_USERS";
        public const string ManageRoles = "MANAGE_ROLES";
        public const string ManageExpenseCategories = "MANAGE_EXPENSE_CATEGORIES";
        public const string ManageAdvancePayment = "MANAGE_ADVANCE_PAYMENT";
        public const string ManageWorkflows = "MANAGE_WORKFLOWS";
        public const string ManageTaxes = "MANAGE_TAXES";
        public const string ManageExpenseReportTypes = "MANAGE_EXPENSE_REPORT_TYPES";
        public const string ManageExports = "MANAGE_EXPORTS";
        public const string ManageBankConnections = "MANAGE_BANK_CONNECTIONS";
        public const string ManageAccountSettings = "MANAGE_ACCOUNT_SETTINGS";
        public const string ManageWingman = "MANAGE_WINGMAN";
        public const string ManageDailyAllowances = "MANAGE_DAILY_ALLOWANCES";
        public const string ManageExternalConnectors = "MANAGE_EXTERNAL_CONNECTORS";

        /// <summary>
        /// Every axe entry has a double underscore after "MANAGE_AXE". Multiword axes are spelled
        /// two ways: CostCenter and PaymentMethod are run together ("COSTCENTER", "PAYMENTMETHOD"),
        /// while InternalGuest and CurrenciesAndExchangeRates keep underscores between words.
        /// </summary>
        public const string ManageAxe_Configuration = "MANAGE_AXE__CONFIGURATION";
        public const string ManageAxe_InternalGuest = "MANAGE_AXE__INTERNAL_GUEST";
        public const string ManageAxe_CurrenciesAndExchangeRates = "MANAGE_AXE__CURRENCIES_AND_EXCHANGE_RATES";
        public const string ManageAxe_Project = "MANAGE_AXE__PROJECT";
        public const string ManageAxe_CostCenter = "MANAGE_AXE__COSTCENTER";
        public const string ManageAxe_Client = "MANAGE_AXE__CLIENT";
        public const string ManageAxe_PaymentMethod = "MANAGE_AXE__PAYMENTMETHOD";
        public const string ManageAxe_Vehicle = "MANAGE_AXE__VEHICLE";
        public const string ManageAxe_Others = "MANAGE_AXE__OTHERS";
        /// <summary>
        /// ManageBudgets and ManageAccountingAllocation follow the axe block but lack the
        /// "MANAGE_AXE__" prefix, so a prefix test for axes excludes them.
        /// </summary>
        public const string ManageBudgets = "MANAGE_BUDGETS";
        
        public const string ManageAccountingAllocation = "MANAGE_ACCOUNTING_ALLOCATION";

        }

    /// <summary>
    /// Settings keys for the supplier-invoice area. Only ManageAccountingAccounts,
    /// ManagePurchaseCategories, ManageAxe_Supplier and ManageSupplierApprovers are absent from
    /// SettingPermissions; the other nine share its exact values.
    /// </summary>
    [StringEnum]
    public static class SupplierInvoiceSettingPermissions
    {
        public const string ManageAccountingAccounts = "MANAGE_ACCOUNTING_ACCOUNTS";
        public const string ManagePurchaseCategories = "MANAGE_PURCHASE_CATEGORIES";
        public const string ManageWorkflows = "MANAGE_WORKFLOWS";
        public const string ManageExpenseReportTypes = "MANAGE_EXPENSE_REPORT_TYPES";
        public const string ManageAxe_Configuration = "MANAGE_AXE__CONFIGURATION";
        public const string ManageAxe_Project = "MANAGE_AXE__PROJECT";
        public const string ManageAxe_Client = "MANAGE_AXE__CLIENT";
        public const string ManageAxe_CostCenter = "MANAGE_AXE__COSTCENTER";
        public const string ManageAxe_Others = "MANAGE_AXE__OTHERS";
        public const string ManageAxe_Supplier = "MANAGE_AXE__SUPPLIER";
        public const string ManageSupplierApprovers = "MANAGE_SUPPLIER_APPROVERS";
        public const string ManageTaxes = "MANAGE_TAXES";
        public const string ManageExports = "MANAGE_EXPORTS";
    }

    /// <summary>
    /// Three separate add and edit keys. Both Modify values end in "AFTER_SUBMISSION", so a suffix
    /// check would accept either one.
    /// </summary>
    [StringEnum]
    public static class SupplierInvoiceAddPermissions {
        public const string AddElements = "ADD_ELEMENTS";
        public const string ModifyAfterSubmission = "MODIFY_AFTER_SUBMISSION";
        public const string ModifyAxeValuesAfterSubmission = "MODIFY_AXE_VALUES_AFTER_SUBMISSION";
    }

    /// <summary>
    /// Dispute scopes for own, concerned and all disputes, plus a separate refusal key. These are
    /// distinct strings, so an equality check on "MANAGE_ALL_DISPUTE" never matches a narrower
    /// scope; any widening has to be coded by whoever checks them.
    /// </summary>
    [StringEnum]
    public static class SupplierInvoiceDisputePermissions {
        public const string ManageOwnDispute = "MANAGE_OWN_DISPUTE";
        public const string ManageConcernedDispute = "MANAGE_CONCERNED_DISPUTE";
        public const string ManageAllDispute = "MANAGE_ALL_DISPUTE";
        public const string RefuseInvoice = "REFUSE_INVOICE";
    }

    /// <summary>
    /// Every value here starts with "ACCOUNTING_", unlike the other supplier-invoice key groups.
    /// DeleteAccountings is stored as "ACCOUNTING_DELETE".
    /// </summary>
    [StringEnum]
    public static class SupplierInvoiceAccountingPermissions {
        public const string CountElements = "ACCOUNTING_COUNT_ELEMENTS";
        public const string ReadHistory = "ACCOUNTING_READ_HISTORY";
        public const string DeleteAccountings = "ACCOUNTING_DELETE";
    }

    /// <summary>
    /// Plain calendar units. They are not interchangeable with LimitPeriods, which uses adjective
    /// forms: "Day" here, "Daily" there.
    /// </summary>
    [StringEnum]
    public static class Periods {
        public const string Day = "Day";
        public const string Week = "Week";
        public const string Month = "Month";
        public const string Year = "Year";
    }

    /// <summary>
    /// Values are lowercase although the member names are Pascal case.
    /// </summary>
    [StringEnum]
    public static class FrontEndpoint {
        public const string Faq = "faq";
        public const string Contact = "contact";
    }

    /// <summary>
    /// Values are uppercase and keep their digits, for example Camt053 is stored as "CAMT053".
    /// </summary>
    [StringEnum]
    public static class ReportFileType {
        public const string Pdf = "PDF";
        public const string Camt053 = "CAMT053";
        public const string Cfonb120 = "CFONB120";
    }
    
    /// <summary>
    /// Besides the calendar spans (Daily, Weekly, Monthly, Yearly), this set holds Expense, Guest
    /// and Nightly. Not every value here maps to a length of time, so code turning a value into a
    /// date range needs separate cases.
    /// </summary>
    [StringEnum]
    public static class LimitPeriods {
        public const string Daily = "Daily";
        public const string Monthly = "Monthly";
        public const string Weekly = "Weekly";
        public const string Expense = "Expense";
        public const string Guest = "Guest";
        public const string Nightly = "Nightly";
        public const string Yearly = "Yearly";
    }

    [StringEnum]
    public static class ReceiptSize {
        public const string Full = "Full";
        public const string Hidden = "Hidden";
        public const string Half = "Half";
        public const string Quarter = "Quarter";
    }

    /// <summary>
    /// The four account states are distinct strings; nothing in the values orders them.
    /// </summary>
    [StringEnum]
    public static class UserState {
        public const string WaitingValidation = "WaitingValidation";
        public const string Enabled = "Enabled";
        public const string Blocked = "Blocked";
        public const string Disabled = "Disabled";
    }

    [StringEnum]
    public static class IdentityProviderTypes {
        public const string Saml = "Saml";
        public const string OpenIdConnect = "OpenIdConnect";
    }

    /// <summary>
    /// Values are uppercase. "FTP" is a prefix of "FTPS", so a StartsWith check for "FTP" also
    /// accepts FTPS; compare for equality.
    /// </summary>
    [StringEnum]
    public static class FileTransferType {
        public const string Ftp = "FTP";
        public const string Ftps = "FTPS";
        public const string Sftp = "SFTP";
    }

    /// <summary>
    /// Chooses between a password and a key file as the credential type for a transfer connection.
    /// </summary>
    [StringEnum]
    public static class FileTransferSecurityType {
        public const string Password = "Password";
        public const string KeyFile = "KeyFile";
    }

    /// <summary>
    /// A numeric enum with implicit values: InvalidFileExtension is 0 and each following member
    /// adds one, so DuplicatedHeaders is 8. Because 0 is a real error here,
    /// default(FtpConnectorErrorCode) reads as InvalidFileExtension rather than as "no error".
    /// </summary>
    public enum FtpConnectorErrorCode
    {
        InvalidFileExtension,
        InvalidFile,
        InvalidWorkbooksCount,
        InvalidCellsCount,
        MissingRequiredColumn,
        InternalError,
        DownloadFailed,
        DataError,
        DuplicatedHeaders,
        /// <summary>
        /// Set explicitly to 100, leaving 9 through 99 unassigned. Inserting a member above this
        /// line renumbers every later implicit member, while this one stays 100.
        /// </summary>
        NotHandledError = 100,
    }

    /// <summary>
    /// Import kinds, stored with values equal to their member names.
    /// </summary>
    [StringEnum]
    public static class ImportType {
        public const string User = "User";
        public const string Axe = "Axe";
        public const string UserDayOff = "UserDayOff";
        public const string Vehicle = "Vehicle";
        public const string DeleteAxe = "DeleteAxe";
        public const string PaymentMethod = "PaymentMethod";
        public const string InternalGuest = "InternalGuest";
        public const string ValmevexLimit = "ValmevexLimit";
        public const string Advances = "Advances";
        public const string Expenses = "Expenses";
        public const string WorkflowStepAxeValeur = "WorkflowStepAxeValeur";
        public const string Budget = "Budget";
        public const string Supplier = "Supplier";
    }

    /// <summary>
    /// Extensions are lowercase with no leading dot. To equal these with an ordinal comparison, an
    /// extension taken from a file name needs its dot removed and its letters lowercased.
    /// </summary>
    [StringEnum]
    public static class ImportFileExtensionType {
        public const string XLSX = "xlsx";
        public const string CSV = "csv";
    }

    [StringEnum]
    public static class ImportFileType {
        public const string Upload = "upload";
        public const string Delete = "delete";
    }

    /// <summary>
    /// Status values are uppercase, unlike most sets in this file.
    /// </summary>
    [StringEnum]
    public static class ImportFileTraceStatuses {
        public const string Error = "ERROR";
        public const string Success = "SUCCESS";
    }

    [StringEnum]
    public static class RefundTypeState {
        public const string Sepa = "SEPA";
        public const string Other = "OTHER";
    }

    /// <summary>
    /// A single capability check. `detail` defaults to null, so a call with only the permission key
    /// is valid; what a detail value narrows is left to each implementer.
    /// </summary>
    public interface IAuthorizable {
        bool Can(string permission, string detail = null);
    }

    [StringEnum]
    public static class PartnerTypes {
        public const string Reseller = "Reseller";
        public const string BusinessProvider = "BusinessProvider";
    }

    /// <summary>
    /// Payment method values mostly equal their member names; the cards at the end are the
    /// exceptions.
    /// </summary>
    [StringEnum]
    public static class PaymentMethodType {
        public const string Cash = "Cash";
        public const string BankTransfer = "BankTransfer";
        public const string CreditCard = "CreditCard";
        public const string Check = "Check";
        public const string Other = "Other";
        public const string DirectDebit = "DirectDebit";
        public const string Paypal = "Paypal";
        /// <summary>
        /// "VirtualCard" is a prefix of "VirtualCardOBSARIO", so a StartsWith test would mix the
        /// generic virtual card with the company's own; use equality.
        /// </summary>
        public const string VirtualCard = "VirtualCard";
        public const string ElectronicTolling = "ElectronicTolling";
        /// <summary>
        /// For the company's own cards the member names and values differ: OBSARIOCardPhy is stored
        /// as "CardOBSARIO".
        /// </summary>
        public const string OBSARIOCardPhy = "CardOBSARIO";
        public const string OBSARIOCardVirtual = "VirtualCardOBSARIO";
        public const string OBSARIOCardVirtualUni = "VirtualUniqueCardOBSARIO";
        public const string BredCard = "BredCard";
    }

    /// <summary>
    /// Four parameter categories, stored as their own names.
    /// </summary>
    [StringEnum]
    public static class ParameterType {
        public const string Standard = "Standard";
        public const string Corporate = "Corporate";
        public const string DoNotSendToClient = "DoNotSendToClient";
        public const string Export = "Export";
    }

    [StringEnum]
    public static class ExternalArchiver {
        public const string Spain = "Spain";
        public const string Aruba = "Aruba";
        public const string Edoc = "Edoc";
    }
    /// <summary>
    /// A read-only view over a category limit. Both IDs are nullable, so an implementer may have
    /// neither set. SpecificAxe and SpecificAxeID are separate getters, and nothing in this
    /// contract keeps them in step.
    /// </summary>
    public interface ICategoryLimit
    {
        int? AxeValeurID { get; }
        int? SpecificAxeID { get; }
        string SpecificValue { get; }
        AxeModel SpecificAxe { get; }
    }

    /// <summary>
    /// Four message kinds, compared as plain strings.
    /// </summary>
    [StringEnum]
    public static class MessageType
    {
        public const string Alert = "Alert";
        public const string Blocking = "Blocking";
        public const string Limit = "Limit";
        public const string Forfeit = "Forfeit";
    }

    [StringEnum]
    public static class TrialStatusType {
        public const string Demo = "Demo";
        public const string Trial = "Trial";
        public const string Paid = "Paid";
    }

    /// <summary>
    /// These reporting filter classes each pair "All" with two opposite choices. The "not" side is
    /// spelled differently between classes, so check each value.
    /// </summary>
    [StringEnum]
    public static class ReportingReimbursables
    {
        public const string All = "All";
        public const string OnlyReimbursable = "OnlyReimbursable";
        public const string OnlyNotReimbursable = "OnlyNotReimbursable";
    }

    [StringEnum]
    public static class ReportingReBillables
    {
        public const string All = "All";
        public const string OnlyReBillable = "OnlyReBillable";
        public const string OnlyNotReBillable = "OnlyNotReBillable";
    }

    [StringEnum]
    public static class ReportingIsAbroadExpenses
    {
        public const string All = "All";
        public const string OnlyAbroad = "OnlyAbroad";
        /// <summary>
        /// Stored as "NotAbroad", without the "Only" that the reimbursable and rebillable filters
        /// keep in their values.
        /// </summary>
        public const string OnlyNotAbroad = "NotAbroad";
    }

    [StringEnum]
    public static class ReportingIsExceedingOrToReimburse
    {
        public const string All = "All";
        public const string OnlyExceeding = "OnlyExceeding";
        /// <summary>
        /// Likewise stored as "NotExceeding", not "OnlyNotExceeding".
        /// </summary>
        public const string OnlyNotExceeding = "NotExceeding";
    }

    /// <summary>
    /// Every value ends in "Date" and starts with its subject: one "Expense" value, the rest
    /// "Report".
    /// </summary>
    [StringEnum]
    public static class ReportingDateTypes
    {
        public const string ExpenseDate = "ExpenseDate";
        public const string ReportAccountingDate = "ReportAccountingDate";
        public const string ReportCreationDate = "ReportCreationDate";
        public const string ReportSubmissionDate = "ReportSubmissionDate";
        public const string ReportRequestedExecutionDate = "ReportRequestedExecutionDate";
        public const string ReportAccountingAccountDate = "ReportAccountingAccountDate";
    }

    /// <summary>
    /// A three-valued string used in place of a nullable bool: "All" alongside "Yes" and "No".
    /// </summary>
    [StringEnum]
    public static class ReportingAxeBool
    {
        public const string All = "All";
        public const string Yes = "Yes";
        public const string No = "No";
    }

    [StringEnum]
    public static class ReportingTypes
    {
        public const string MealByUser = "MealByUser";
        public const string MealByExternalGuest = "MealByExternalGuest";
        public const string MealByInternalGuest = "MealByInternalGuest";
        public const string MealByTickets = "MealByTickets";
        public const string Rebillable = "Rebillable";
        public const string Justif = "Justif";
        public const string VehiculeSumUp = "VehiculeSumUp";
        public const string CustomAmountSum = "CustomAmountSum";
        public const string CustomExpenseList = "CustomExpenseList";
        public const string OthersUserCateg = "OthersUserCateg";
        public const string OthersAwaitingApproval = "OthersAwaitingApproval";
        public const string Module = "Module";
        public const string InvoiceReporting = "InvoiceReporting";
    }

    /// <summary>
    /// ExportFileType values are uppercase with underscores, so SPS2023 is stored as "SPS_2023".
    /// </summary>
    [StringEnum]
    public static class ExportFileType {
        public const string Sepa = "SEPA";
        public const string SepaWithEncoding = "SEPA_WITH_ENCODING";
        public const string Cbi = "CBI";
        public const string SPS2023 = "SPS_2023";
    }

    [StringEnum]
    public static class MailNotificationType {
        public const string SendSubmitApproval = "SendSubmitApproval";
        public const string SendVerifyApproval = "SendVerifyApproval";
        public const string SendAccountingApproval = "SendAccountingApproval";
    }

    [StringEnum]
    public static class InvoiceType {
        public const string Bill = "Bill";
        public const string CreditNote = "CreditNote";
    }

    [StringEnum]
    public static class ReportTypeSubmissionDisallowConditions {
        public const string NoSubmitWithoutAdvanceAndExpense = "NoSubmitWithoutAdvanceAndExpense";
        public const string NoSubmitWithoutExpense = "NoSubmitWithoutExpense";
        public const string SubmitWithoutAdvanceAndExpense = "SubmitWithoutAdvanceAndExpense";
    }

    [StringEnum]
    public static class ReportWithExpensesStatus {
        public const string ReportWithoutEmptyNotes = "ReportWithoutEmptyNotes";
        /// <summary>
        /// The stored value adds "Notes", which the member name leaves out.
        /// </summary>
        public const string ReportWithBothEmptyAndNotEmpty = "ReportWithBothEmptyAndNotEmptyNotes";
        public const string ReportOnlyEmptyNotes = "ReportOnlyEmptyNotes";
    }

    [StringEnum]
    public static class VehicleClasses 
    {
        public const string Passenger = "Passenger";
        public const string Service = "Service";
       
    }

    [StringEnum]
    public static class VehicleTypes 
    {
        public const string Company= "Company";
        public const string Personal = "Personal";
        public const string Loan = "Loan";
        public const string Rental = "Rental";
    }

    [StringEnum]
    public static class VehiculeClassifications
    {
        /// <summary>
        /// The stored values are reference codes whose spelling has nothing in common with the
        /// member names, so compare through the constants only.
        /// </summary>
        public const string Tourism = "REF_1";
        public const string Util = "REF_2";
    }

    /// <summary>
    /// These values are the separator characters themselves, plus "none". SeparatorType below
    /// stores names instead ("Comma", "Dot"), so values from one set never equal values from the
    /// other.
    /// </summary>
    [StringEnum]
    public static class NumberSeparator
    {
        public const string Comma = ",";
        public const string Dot = ".";
        public const string None = "none";
    }

    /// <summary>
    /// "Default" here matches the default `separator` argument of In2fContext.FormatAmount, whereas
    /// NumberSeparator has no such value.
    /// </summary>
    [StringEnum]
    public static class SeparatorType
    {
        public const string Default = "Default";
        public const string Comma = "Comma";
        public const string Dot = "Dot";
    }

    [StringEnum]
    public static class GARLAVOProductType {
        public const string Galratix = "Galratix";
        public const string OBSARIO = "OBSARIO";
        public const string Invoic = "Invoic";
        public const string Pack = "Pack";
    }

    /// <summary>
    /// Every member is nullable, so an implementer can leave page, size, sort key and direction
    /// unset; consumers have to supply their own fallback for each null.
    /// </summary>
    public interface IPaginationOptions {
        public int? Page { get; set; }
        public int? PageSize { get; set; }
        public string SortKey { get; set; }
        public bool? SortReverse { get; set; }
    }

    [StringEnum]
    public static class WhiteOrGreyLabel {
        public const string None = "None";
        public const string Grey = "Grey";
        public const string White = "White";
    }
    [StringEnum]
    public static class ValidationMode
    {
        /// <summary>
        /// Member names are lowercase and equal their values.
        /// </summary>
        public const string approval = "approval";
        public const string checking = "checking";
        public const string accounting = "accounting";

    }

    [StringEnum]
    public static class VehicleUsable {
        public const string One = "One";
        public const string Many = "Many";
    }

    [StringEnum]
    public static class PredictiveVerificationDistanceType {
        public const string Minimum = "Minimum";
        public const string Maximum = "Maximum";
        public const string Gmaps = "Gmaps";
    }

    [StringEnum]
    public static class VehicleDocumentType {
        public const string DriversLicense = "DriversLicense";
        public const string InsuranceCertificate = "InsuranceCertificate";
        public const string VehicleRegistrationDocument = "VehicleRegistrationDocument";
        public const string OdometerReading = "OdometerReading";
        public const string Other = "Other";
    }

    [StringEnum]
    public static class GalratixAuthenticationType {
        public const string Saml = "Saml";
        public const string Integrated = "Integrated";
        public const string Both = "Both";
    }

    /// <summary>
    /// Extends the manager base with a lookup by integer id and a full list.
    /// </summary>
    public interface IFlatRateDeductionTemplateManager : obsario.Manager.In2fManager {
        FlatRateDeductionTemplateModel Get(int id);
        List<FlatRateDeductionTemplateModel> GetAll();
    }

    [StringEnum]
    public static class InvoiceWorkflowType {
        public const string ApprovalThenAccounting = "ApprovalThenAccounting";
        public const string AccountingThenApproval = "AccountingThenApproval";
        public const string AccountingOnly = "AccountingOnly";
    }

    [StringEnum]
    public static class InvoiceValidationTrackState {
        public const string BeforeFirstApproval = "BeforeFirstApproval";
        public const string BetweenApprovals = "BetweenApprovals";
        public const string BeforeAccounting = "BeforeAccounting";
        public const string Terminated = "Terminated";
    }

    [StringEnum]
    public static class SchedulingFrequency {
        public const string Daily = "Daily";
        public const string Weekly = "Weekly";
        public const string Monthly = "Monthly";
        public const string Bimonthly = "Bimonthly";
        public const string Quarterly = "Quarterly";
        public const string Yearly = "Yearly";
    }

    [StringEnum]
    public static class InvoiceDateTypes {
        public const string InvoiceDate = "InvoiceDate";
        public const string InvoiceDueDate = "InvoiceDueDate";
        public const string InvoicePostingDate = "InvoicePostingDate";
        public const string InvoiceAccountingDate = "InvoiceAccountingDate";
        public const string InvoicePaymentDate = "InvoicePaymentDate";
        public const string InvoiceCreationDate = "InvoiceCreationDate";
    }

    [StringEnum]
    public static class InvoiceDocumentType {
        public const string Quote = "Quote";
        public const string PurchaseOrder = "PurchaseOrder";
        public const string DeliveryNote = "DeliveryNote";
        public const string SmartEmail = "SmartEmail";
        public const string Other = "Other";
    }

    [StringEnum]
    public static class InvoiceDocumentSource {
        public const string Manual = "Manual";
        public const string SmartEmail = "SmartEmail";
    }

    [StringEnum]
    public static class InternalMailConversationStatus {
        public const string WaitingReportingEmployeeAnswer = "WaitingReportingEmployeeAnswer";
        public const string Opened = "Opened";
        public const string Closed = "Closed";
    }

    [StringEnum]
    public static class SubscriptionPlan {
        public const string Advanced = "Advanced";
        public const string Business = "Business";
        public const string Enterprise = "Enterprise";
        public const string BredBusiness = "PRO+ Notes de frais - Mono utilisateur";
        public const string BredEnterprise = "PRO+ Notes de frais - Multi utilisateurs";
    }

    [StringEnum]
    public static class SubscriptionType {
        public const string First = "First";
        public const string AddWebUser = "AddWebUser";
        public const string AddWebOption = "AddWebOption";
        public const string Extension = "Extension";
    }

    [StringEnum]
    public static class SupplierDocumentType {
        public const string KbisExtract = "KbisExtract";
        public const string BankDetails = "BankDetails";
        public const string Contract = "Contract";
        public const string CertificationAndConformity = "CertificationAndConformity";
        public const string Other = "Other";
    }

    /// <summary>
    /// Values are listed alphabetically, so their order in the source says nothing about a status
    /// sequence.
    /// </summary>
    [StringEnum]
    public static class WebhookStatus {
        public const string Canceled = "Canceled";
        public const string Failed = "Failed";
        public const string Ignored = "Ignored";
        public const string New = "New";
        public const string Partial= "Partial";
        public const string ReceiptPending = "ReceiptPending";
        public const string Rejected = "Rejected";
        public const string Success = "Success";
    }

    [StringEnum]
    public static class PaymentCondition {
        public const string EndOfMonth = "EndOfMonth";
        public const string InvoiceDate = "InvoiceDate";
        public const string InvoiceReceivedDate = "InvoiceReceivedDate";
    }

    [StringEnum]
    public static class MobileDeviceVerificationEventType
    {
        public const string Verified = "Verified";
        public const string Revoked = "Revoked";
    }

    /// <summary>
    /// "Mobile" is a prefix of "MobileVerified", and four values share "IssuedCard", so only exact
    /// equality tells these apart.
    /// </summary>
    [StringEnum]
    public static class MfaType
    {
        public const string BalanceAccountTransactions = "BalanceAccountTransactions";
        public const string IssuedCardReconfigure = "IssuedCardReconfigure";
        public const string IssuedCardPanReveal = "IssuedCardPanReveal";
        public const string IssuedCardPinManagement = "IssuedCardPinManagement";
        public const string IssuedCardActivate = "IssuedCardActivate";
        public const string Mobile = "Mobile";
        public const string MobileVerified = "MobileVerified";
    }

    [StringEnum]
    public static class IssueCardLimitIncreaseRequestStatus {
        public const string Waiting = "Waiting";
        public const string Validated = "Validated";
        public const string Refused = "Refused";
    }
    [StringEnum]
    public static class IssuedCardUnJustifiedRuleType {
        public const string WithSeniority = "WithSeniority";
        public const string WithoutSeniority = "WithoutSeniority";
    }
    [StringEnum]
    public static class VATType {
        public const string ElseWhereWithoutVAT = "ElseWhereWithoutVAT";
        public const string ElseWhereWithVAT = "ElseWhereWithVAT";
        public const string EuropeWithoutVAT = "EuropeWithoutVAT";
        public const string EuropeWithVAT = "EuropeWithVAT";
        public const string France = "France";
    }
    [StringEnum]
    public static class SmartScanAnalysisEngine {
        public const string Ocr = "OCR";
        /// <summary>
        /// The value keeps the hyphen of the Factur-X name; the member name drops it.
        /// </summary>
        public const string FacturX = "Factur-X";
    }
    [StringEnum]
    public static class PDFSubTitle {
        public const string Automatic = "Automatic";
        public const string FullMonth = "FullMonth";
        public const string None = "None";
    }
    /// <summary>
    /// Values are lowercase while the member names are Pascal case.
    /// </summary>
    [StringEnum]
    public static class VehicleStatusType {
        public const string Available = "available";
        public const string Unavailable = "unavailable";
        public const string Replaced = "replaced";
    }
    [StringEnum]
    public static class MileageRebillablePriceType {
        public const string SameThanEmployeeReimbursedRate = "SameThanEmployeeReimbursedRate";
        public const string FixedRatePerCompany = "FixedRatePerCompany";
        public const string RatePerClient = "RatePerClient";
    }
    [StringEnum]
    public static class UserCanDefineHisAnalyticsType {
        public const string YesForAll = "YesForAll";
        public const string YesExceptCostCenter = "YesExceptCostCenter";
        public const string No = "No";
    }

    [StringEnum]
    public static class MimeType {
        public const string Doc = "application/msword";
        public const string Docx = "application/vnd.openxmlformats-officedocument.wordprocessingml.document";
        public const string Xls = "application/vnd.ms-excel";
        public const string Xlsx = "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet";
        public const string Ppt = "application/vnd.ms-powerpoint";
        public const string Pptx = "application/vnd.openxmlformats-officedocument.presentationml.presentation";
        public const string Odt = "application/vnd.oasis.opendocument.text";
        public const string Ods = "application/vnd.oasis.opendocument.spreadsheet";
        public const string Odp = "application/vnd.oasis.opendocument.presentation";
        public const string Txt = "text/plain";
        public const string Xml = "application/xml,application/rss+xml";
        public const string Email = "message/rfc822,application/vnd.ms-outlook";
        public const string Image = "image/*";
        public const string Pdf = "application/pdf";
        public const string Edi = "application/EDIstream";
        public const string Json = "application/json";
    }

    [StringEnum]
    public static class MorningOrAfternoon {
        public const string Morning = "Morning";
        public const string Afternoon = "Afternoon";
    }

    [StringEnum]
    public static class NegativeIndicator {
        public const string NegativeAmount = "NegativeAmount";
        public const string Indicator = "Indicator";
    }

    [StringEnum]
    public static class OcrAutoDetectCategoriesModes {
        public const string ActiveAndSwitchableByUser = "ActiveAndSwitchableByUser";
        public const string InactiveAndSwitchableByUser = "InactiveAndSwitchableByUser";
        public const string ActiveForAll = "ActiveForAll";
        public const string InactiveForAll = "InactiveForAll";
    }

    public static class OcrProcessDescription {
        public const string No = "No";
        public const string YesInComment = "YesInComment";
        public const string YesInDescription = "YesInDescription";
    }

    [StringEnum]
    public static class OnboardingType {
        public const string Authorized = "Authorized";
        public const string NotReadyYet = "NotReadyYet";
        public const string CandidateCountry = "CandidateCountry";
        public const string NotOnboardable = "NotOnboardable";
    }

    [StringEnum]
    public static class SellsType {
        public const string Reseller = "Reseller";
        public const string Web = "Web";
    }

    [StringEnum]
    public static class UserDataFolderName {
        public const string Receipts = "Receipts";
        public const string FavTrips = "FavTrips";
    }

    /// <summary>
    /// kWh keeps its lowercase k in both the member name and the value.
    /// </summary>
    [StringEnum]
    public static class VolumeMeasureUnit {
        public const string Gallon = "Gallon";
        public const string Liter = "Liter";
        public const string kWh = "kWh";
    }

    [StringEnum]
    public static class ShippingMethodType {
        /// <summary>
        /// The value starts lowercase and ends "Vert" rather than "Verte", so it is not the member
        /// name; use the constant.
        /// </summary>
        public const string LaposteLettreVerte = "laposteLettreVert";
    }

    /// <summary>
    /// Three reasons for closing an issued card, stored as their own names.
    /// </summary>
    public static class IssuedCardClosureReason {
        public const string EndOfLife = "EndOfLife";
        public const string NotDelivered = "NotDelivered";
        public const string NotManufactured = "NotManufactured";
    }

    [StringEnum]
    public static class IssuedCardQueryOptionsPeriodType
    {
        public const string CreationDate = "CreationDate";
        public const string ExpirationDate = "ExpirationDate";
        public const string LastTransactionDate = "LastTransactionDate";
    }

    public static class IssuedCardAuthenticationMethod
    {
        /// <summary>
        /// "None" sits beside the two real methods, so callers test for it explicitly rather than
        /// relying on null.
        /// </summary>
        public const string None = "None";
        public const string Oob = "Oob";
        public const string Otp = "Otp";
    }

    /// <summary>
    /// Context contract exposing the platform both as a typed value and as a string, separate
    /// mobile and web flags, string GUID creation and amount formatting.
    /// </summary>
    public interface In2fContext {
        obsarioPlatform Platform { get; }
        string PlatformString { get; }
        bool IsMobile { get; }
        bool IsWeb { get; }
        string NewGuid();
        /// <summary>
        /// This overload takes the user, leaving the currency placement to the implementer.
        /// `format` is a .NET custom numeric format: "0.00" pads to two decimals, so 12.5 renders
        /// with digits 12 and 50. The `separator` default "Default" matches SeparatorType.Default.
        /// </summary>
        string FormatAmount(
            UserModel user,
            decimal? amount,
            string currency,
            bool allowNullValue = false,
            string separator = "Default",
            string format = "0.00");
        /// <summary>
        /// Same output as the user overload, but the caller passes the currency placement directly
        /// as a nullable bool.
        /// </summary>
        string FormatAmount(
            bool? currencyBeforeAmount,
            decimal? amount,
            string currency,
            bool allowNullValue = false,
            string separator = "Default",
            string format = "0.00");
        /// <summary>
        /// A CSV variant that takes no format string. `separator` has no default here, so every
        /// caller must supply one.
        /// </summary>
        string FormatAmountForCsv(
            bool? currencyBeforeAmount,
            decimal? amount,
            string currency,
            string separator,
            bool allowNullValue = false);
    }

    /// <summary>
    /// Internal, so only code in this assembly can implement or call it. Each call maps one
    /// received transaction event to one mutation result.
    /// </summary>
    internal interface ITransactionBehavior
    {
        CardTransactionMutationResult Process(TransactionEventReceived received);
    }

    /// <summary>
    /// The codes are held as strings, so compare them with string codes; an integer comparison will
    /// not compile against these.
    /// </summary>
    public static class MerchantCategoryCode
    {
        public const string ServiceStationFuelDispensers = "5541";
        public const string AutomatedFuelDispensers = "5542";
    }

    /// <summary>
    /// Rule references follow several conventions: camelCase ("transactionRules"), a
    /// "-PlatformRule" suffix and uppercase with hyphens. Matching must be exact and
    /// case-sensitive; for example Cvc2 is "cvc2" while Cvc holds an unrelated string.
    /// </summary>
    public static class RuleReference
    {
        public const string TransactionRules = "transactionRules";
        public const string PaymentInstrument = "paymentInstrument";
        public const string Pin = "pin";
        public const string Cvc = "PSD2SoftDecline-PlatformRule";
        public const string ByPassPin = "InvalidPosTvrPinBypass-PlatformRule";
        public const string MaxPinOffline = "InvalidPosPinCvr-PlatformRule";
        public const string MaxPinOnline = "MaximumConsecutiveOnlinePinValidationFailures-PlatformRule";
        public const string MagStripe = "OBSARIO-NON-MCC4784-MAGSTRIPE-DECLINE";
        public const string MaximumConsecutiveAmountSpentContactless = "MaximumConsecutiveAmountSpentContactless-PlatformRule";
        public const string MaximumAmountSpentContactlessPerTransaction = "MaximumAmountSpentContactlessPerTransaction-PlatformRule";
        public const string NoCvcSent = "ADYEN_DEFAULT_CVC2_MISSING_SCORE_EU";
        public const string InputExpiryDateCheck = "inputExpiryDateCheck";
        public const string Cvc2 = "cvc2";
        public const string BalanceCheck = "balanceCheck";
        public const string Cavv = "cavv";
        public const string Cvc1 = "cvc1";
        public const string Arqc = "arqc";
        public const string PartyScreening = "partyScreening";
        public const string Atc = "InvalidApplicationTransactionCounter";
        public const string HighRiskScoreMC = "HighRiskScoreMC";
        public const string PhysicalCardTransactionVelocity = "PhysicalCardTransactionVelocity";
        public const string HighFrequencyTransactions = "HighFrequencyTransactions";
    }

    /// <summary>
    /// Prefixes are uppercase and often shorter than their member names: Monthly is "MONTH",
    /// PerTransaction is "TRANSAC" and VirtualUnique is "CVU". Build or parse references from these
    /// values, never from the member names.
    /// </summary>
    public static class RuleReferencePrefix
    {
        public const string Days = "DAYS";
        public const string Hours = "HOURS";
        public const string ContactLess = "CONTACTLESS";
        public const string Internet = "INTERNET";
        public const string Foreign = "FOREIGN";
        public const string Withdraw = "WITHDRAW";
        public const string VirtualUnique = "CVU";
        public const string Daily = "DAILY";
        public const string Weekly = "WEEKLY";
        public const string Monthly = "MONTH";
        public const string PerTransaction = "TRANSAC";
        public const string Mcc = "LIMITED_MC_PAYMENT";
    }

    /// <summary>
    /// All three values start with "CardIssuing", and two end in "BalanceAccount", so only a
    /// full-string comparison separates the included account from the additional one.
    /// </summary>
    public static class PlanOptionReferenceType
    {
        public const string CardIssuingIncludedBalanceAccount = "CardIssuingIncludedBalanceAccount";
        public const string CardIssuingCardPackage = "CardIssuingCardPackage";
        public const string CardIssuingAdditionalBalanceAccount = "CardIssuingAdditionalBalanceAccount";
    }

    /// <summary>
    /// Three cases for requiring a business trip name, stored as their own names.
    /// </summary>
    [StringEnum]
    public static class PerDiemExpenseCategoryBusinessTripNameRequiredTypes
    {
        public const string OnManyDaysTrip = "OnManyDaysTrip";
        public const string OnDayTrip = "OnDayTrip";
        public const string Always = "Always";
    }
}
