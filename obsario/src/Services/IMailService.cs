/*
 * Declares the outgoing mail contract, with one method per notification. Each method takes
 * recipient data, usually a culture, and the values to fill in. Most methods return void, Send
 * returns a MailSendResult, and the four Get...Mail methods return a string. Recipients come in
 * several forms across members: one address string, a list of strings, a UserModel, lists of
 * UserLightModel, or a dictionary of UserModel lists.
 */
namespace obsario.Services
{
	using System;
	using System.Collections.Generic;

	using obsario.Attributes;
	using obsario.Exceptions;
	using obsario.Model.Exceptions.AutoAdvanceAccounting;
	using obsario.Model;
	using obsario.Provider;

	public interface IMailService
	{
		/// <summary>
		/// The refactored variant takes structured AdvanceAccountingError items and no recipient or
		/// culture. SendAdvancePaymentAccountingFailed instead takes a to address, a culture and
		/// plain error strings.
		/// </summary>
		void SendRefactoredAdvancePaymentAccountingFailed(string companyName, string accountingDate, IEnumerable<AccountingExportFileNotificationModel> notifs, IEnumerable<AdvanceAccountingError> errors);
		void SendAdvancePaymentAccountingFailed(string to, string companyName, string culture, string accountingDate, IEnumerable<string> errors);
		void SendAdvancePaymentAutoAccountingResult(string companyName, string accountingDate, AdvancePaymentExportResultModel result, IEnumerable<AccountingExportFileNotificationModel> notifs);
		/// <summary>
		/// modifications is a list of AuditDetailModel and cc is a single address string;
		/// SendExpenseDeleted takes a reason in their place.
		/// </summary>
		void SendExpenseModified(string to, string culture, string expenseName, string reportName, string adminName, string adminMail, List<AuditDetailModel> modifications, string cc);
		void SendExpenseDeleted(string to, string culture, string expenseName, string reportName, string adminName, string adminMail, string reason);
		void SendReportModified(string to, string culture, string reportName, string adminName, string adminMail, string newName);
		/// <summary>
		/// expenseInfos holds one Tuple of two strings per item, and reportMasterType is passed as
		/// a string.
		/// </summary>
		void SendExpenseCreatedInValidation(string to, string culture, string reportName, string adminName, string adminMail, List<Tuple<string, string>> expenseInfos, string reportMasterType);

		// New method, new mails
		void SendPaidApprovalNew(string mail, string userUniqueID, string culture, string dateFormat, bool currencyBeforeAmount, List<CountResult> countResults, List<BudgetConsumedModel> budgetsConsumed);
		/// <summary>
		/// Like SendPaidApprovalNew, these take per-user result lists (UserMailNotifyResult,
		/// CompleteResult), together with an elementName.
		/// </summary>
		void SendSubmitApprovalNew(string mail, string managerUniqueID, string culture, List<UserMailNotifyResult> verifyResults, string masterType, string elementName);
		void SendCompleteMissionOrderNew(string mail, string userUniqueID, string culture, List<CompleteResult> completeResults, string elementName, MissionOrderValidationCustomNotification missionOrderValidationCustomNotification);

		/// <summary>
		/// Both Fenraren methods take the same parameters: a support address, the user's mail,
		/// first and last name, employee number and a message.
		/// </summary>
		void SendFenrarenCreationOrUpdateError(string supportMail, string mail, string firstname, string lastname, string employeeNumber, string message);
		void SendFenrarenTechnicalError(string supportMail, string mail, string firstname, string lastname, string employeeNumber, string message);

		void SendUserCompanyChangeDone(string mail, string culture, string newCompanyName);
		void SendUserProfileChangeDone(string mail, string culture, string newProfileName, int accountID);
		void SendUserCompanyChangeErrorOnUpdateUserData(string mail, string culture, string userName, string newCompanyName, string errors);

		/// <summary>
		/// mailTos is a list of addresses, and diffs is a sequence of named tuples, each holding a
		/// Name with its OldValue and NewValue.
		/// </summary>
		void SendNonApprovedVehicle(List<string> mailTos, string userDisplayName, string vehicleDisplayName, string userCompanyName, string culture, int companyID, int vehicleID, IEnumerable<(string Name, string OldValue, string NewValue)> diffs);

		/// <summary>
		/// results is an array of ExpenseReportAutoAccounting and globalErrors is a sequence of
		/// TradFunc. Of the auto-accounting methods, only this one takes an accountant address.
		/// </summary>
		void SendAutoAccountingResult(string companyName, string accountingDate, string accountantMail, ExpenseReportAutoAccounting[] results, IEnumerable<TradFunc> globalErrors, IEnumerable<AccountingExportFileNotificationModel> notifs);
		void SendAutoAccountingError(string companyName, string errorMessage, IEnumerable<AccountingExportFileNotificationModel> notifs);
		void SendAutoAccountingPostProcessingError(string companyName, int index, IEnumerable<AccountingExportFileNotificationModel> notifs);
		/// <summary>
		/// Here cc is a list of strings, unlike the single cc string of SendExpenseModified.
		/// </summary>
		void SendConcurrentCreation(string to, List<string> cc, string concurrent);

		/// <summary>
		/// currencyFormatter is a SubmissionAttemptFormatter, which maps each AutoSubmissionAttempt
		/// to a string.
		/// </summary>
		void SendAutoSubmissionResult(List<AutoSubmissionAttempt> attempts, UserModel user, string dateFormat, SubmissionAttemptFormatter currencyFormatter);
		/// <summary>
		/// bcc is a list of MailOptionsAddress rather than plain strings.
		/// </summary>
		void SendChangelogMail(string to, List<MailOptionsAddress> bcc, string content, string version, string platform);
		void SendChangelogErrorMail(string to, string version, string platform);
		void SendChangeLogImpactedClient(string txt);
		void SendErrorWorkflow(string trace);

		/// <summary>
		/// tagsToAdd and tagsToRemove default to null, so callers may omit both.
		/// </summary>
		void SendIssueUpdateError(string id, string error, string branchName, List<string> tagsToAdd = null, List<string> tagsToRemove = null);

		void SendBalanceAccountSuccessfullyOnboarded(string culture, string email, string balanceAccountName);
		void SendBalanceAccountToFinalizeOnboarded(string culture, string email, string balanceAccountName);
		void SendBalanceAccountAvailableReport(string culture, string email, string balanceAccountName, DateTime reportDate);
		/// <summary>
		/// This method takes a UserModel recipient and the amount as a string. The other balance
		/// account methods take culture and email strings instead.
		/// </summary>
		void SendBalanceAccountThresholdAmount(UserModel to, string balanceAccountName, string amount);

		/// <summary>
		/// All five invoice notifications start with invoiceId, invoiceName, supplierName and
		/// invoiceType; only this one takes a nullable accountingDate.
		/// </summary>
		void SendInvoiceDisputeNotification(int invoiceId, string invoiceName, string supplierName, string invoiceType,
			List<UserLightModel> recipients, ExpenseReportValidationStepModel disputeStep, string disputeType, string reason, DateTime? accountingDate);
		void SendInvoiceWaitingApprovalNotification(int invoiceId, string invoiceName, string supplierName, string invoiceType,
			int invoiceCompanyId, List<UserLightModel> recipients);
		void SendInvoiceWaitingAccountNotification(int invoiceId, string invoiceName, string supplierName, string invoiceType,
			int invoiceCompanyId, List<UserLightModel> recipients);
		/// <summary>
		/// Modifications arrive as two dictionaries of AuditEntryModel lists keyed by string, one
		/// for the invoice and one for its lines.
		/// </summary>
		void SendInvoiceModifiedNotification(int invoiceId, string invoiceName, string supplierName, string invoiceType, string actor,
			List<UserLightModel> recipients, Dictionary<string, List<AuditEntryModel>> invoiceModifications, Dictionary<string, List<AuditEntryModel>> linesModifications);
		/// <summary>
		/// Unlike the other invoice notifications, this one takes a single mail and culture instead
		/// of a recipients list.
		/// </summary>
		void SendInvoiceTransferApprovalNotification(int invoiceId, string invoiceName, string supplierName, string invoiceType, string mail, string culture,
			string userName, string transferUserName, string comment);

		void SendNotOnboardedBalanceAccount(List<string> targetEmails, string culture, NotOnboardedBalanceAccountMailParameters mailParameters);

		//Added for legacy database notification : does not depend on email dispatch configuration
		MailSendResult Send(MailOptions mailOptions, string culture, string callingMethod);

		/// <summary>
		/// Card emails take the recipient as a UserModel and the card as an IssuedCardModel; the
		/// wallet onboarding method has no adminName.
		/// </summary>
		void SendCardCreatedEmail(UserModel to, string adminName, IssuedCardModel cardModel);
		/// <summary>
		/// SendMfaCode bundles its data in MfaMailInfo, whereas the max-try method takes user ID,
		/// culture, mail and an isSso flag separately.
		/// </summary>
		void SendMfaCode(MfaMailInfo mfaMailInfo);
		void SendMfaMaxTryReachedMessageAsync(int userId, string userCulture, string userMail, bool isSso);
		void SendCardClosedEmail(UserModel to, string adminName, IssuedCardModel cardModel);
		void SendVirtualCardWalletOnboarding(UserModel to, IssuedCardModel cardModel);


		string GetInvoiceImportAcknowledgementMail(string mailBody);
		string GetFailedAttachmentsSupportForwardingMail(List<string> attachmentNames);
		/// <summary>
		/// recipients maps string keys to UserModel lists, amountTtc is nullable, and the currency
		/// comes as a DeviseModel.
		/// </summary>
		void SendInternalInvoiceImportAcknowledgementMail(Dictionary<string, List<UserModel>> recipients, int invoiceId, string supplierName,
		    string invoiceNumber, decimal? amountTtc, DeviseModel devise);
		string GetInvoiceImportEmptyReplyMail(string mailBody);
		string GetInvoiceImportEmptyTransferMail(string culture);
		void SendInvoiceImportEmptyReplyMail(string mailBody, string mail, string culture);
		void SendInvoiceImportAcknowledgementMail(string mailBody, string mail, string culture);
		void SendRefusedExpenseMail(string expenseName, int rejectUserId, string reportName, string rejectReason, string mail, string culture);
		/// <summary>
		/// Takes the created UserModel and the admin's name.
		/// </summary>
		void SendUserCreatedMail(UserModel value, string adminName);
		void SendInvalidBalanceAccountKyc(string culture, string email, string balanceAccountName);
	}
}
