/*
 * Holds account parameter keys as string constants, one per setting. They cover module enables,
 * billing options, links, receipt translation, budget, external connectors and archiving. Each
 * value equals its constant name except AccountVIP.
 */
using obsario.Model;

namespace obsario.Model
{
	[StringEnum]
	public static class AccountParamKey{
		/// <summary>
		/// The value string, not the constant name, is the key text, so changing a value changes
		/// which parameter is matched while renaming a constant does not.
		/// </summary>
		public const string InsiderGroup = "InsiderGroup";
		public const string AxeImportLimit = "AxeImportLimit";
		public const string GenericTemporaryPassword = "GenericTemporaryPassword";
		public const string DisableODMCategoryLinkingAlert = "DisableODMCategoryLinkingAlert";
		public const string PythonLayer = "PythonLayer";
		public const string AllowDiariaCategory = "AllowDiariaCategory";
		public const string SmartScanExcludedTerm = "SmartScanExcludedTerm";
		public const string OcrAutoDetectCategories = "OcrAutoDetectCategories";
		public const string AutoAccounting = "AutoAccounting";
		public const string EnableAutoWingmen = "EnableAutoWingmen";
		public const string WingmenCrossAccount = "WingmenCrossAccount";
		public const string ContactUsLink = "ContactUsLink";
		public const string FaqDocumentationLink = "FaqDocumentationLink";
		public const string SubscriptionOrderReferences = "SubscriptionOrderReferences";
		public const string ServicesOrderReferences = "ServicesOrderReferences";
		public const string IsServicesBillingSpecial = "IsServicesBillingSpecial";
		public const string TrainingOpcoAmount = "TrainingOpcoAmount";
		public const string ResellerBillingDetailedCompanyExpertClients = "ResellerBillingDetailedCompanyExpertClients";
		public const string ResellerBillingDetailedCompanyEachTime = "ResellerBillingDetailedCompanyEachTime";
		/// <summary>
		/// The supplier invoice, purchase request, supplier invoice deposit and expense report
		/// switches are four separate keys.
		/// </summary>
		public const string EnableSupplierInvoices = "EnableSupplierInvoices";
		public const string EnablePurchaseRequests = "EnablePurchaseRequests";
		public const string EnableSupplierInvoiceDeposit = "EnableSupplierInvoiceDeposit";
		public const string EnableExpenseReports = "EnableExpenseReports";
		public const string WorkflowStepsConditionsLimit = "WorkflowStepsConditionsLimit";
		public const string TranslatingReceiptRights = "TranslatingReceiptRights";
		public const string TranslatingReceiptAlwaysOn = "TranslatingReceiptAlwaysOn";
		public const string AutoCommentByFields = "AutoCommentByFields";
		public const string SepaNoBicAllowed = "SepaNoBicAllowed";
		public const string EnableBudget = "EnableBudget";
		/// <summary>
		/// AccountVIP's key text is VIP, so any code that matches this parameter by literal must
		/// use that shorter value rather than the constant's name.
		/// </summary>
		public const string AccountVIP = "VIP";
		public const string IsPackBillingMode = "IsPackBillingMode";
		public const string EnableExternalConnectors = "EnableExternalConnectors";
		public const string ExternalArchivingConcernedCompanies = "ExternalArchivingConcernedCompanies";
		public const string ExternalArchivingModule = "ExternalArchivingModule";
		public const string RelayedAuthorisation = "RelayedAuthorisation";
		public const string EnableRefactoredAdvances = "EnableRefactoredAdvances";
	}
}
