/*
 * Implements IMailService for the mobile core with members that, with one exception, each throw
 * NotImplementedException as soon as they are called. No member reads its arguments, keeps state
 * or calls another type. The class can therefore be constructed and handed out wherever an
 * IMailService is required, but any send or mail-building call made through it fails at that
 * point. The single exception is SendMfaMaxTryReachedMessageAsync, whose empty body returns
 * normally. Methods declared to return a string or a MailSendResult never produce a value; callers
 * receive the exception instead.
 */
using obsario.Services;
using System;
using System.Collections.Generic;

namespace obsario.Mobile.Core.Services
{
    /// <inheritdoc cref="obsario.Services.IMailService" />
    public class DummyMailService : IMailService
    {
        /// <summary>
        /// Throws before either the notification sequence or the error sequence is enumerated, so
        /// lazy sequences passed in are never evaluated.
        /// </summary>
        public void SendRefactoredAdvancePaymentAccountingFailed(string companyName, string accountingDate, IEnumerable<Model.AccountingExportFileNotificationModel> notifs, IEnumerable<Model.Exceptions.AutoAdvanceAccounting.AdvanceAccountingError> errors)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// The errors sequence is never enumerated; the call throws whatever the recipient or
        /// culture.
        /// </summary>
        public void SendAdvancePaymentAccountingFailed(string to, string companyName, string culture, string accountingDate, IEnumerable<string> errors)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Throws whatever the result model holds, null included, and enumerates no notifications.
        /// </summary>
        public void SendAdvancePaymentAutoAccountingResult(string companyName, string accountingDate, Model.AdvancePaymentExportResultModel result, IEnumerable<Model.AccountingExportFileNotificationModel> notifs)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Overload taking string tuples as modifications; the AuditDetailModel overload further
        /// down throws too, so overload choice does not change the outcome.
        /// </summary>
        public void SendExpenseModified(string to, string culture, string expenseName, string reportName, string adminName, string adminMail, List<(string, string, string)> modifications, string cc)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Throws for any recipient, culture or reason, null or empty included.
        /// </summary>
        public void SendExpenseDeleted(string to, string culture, string expenseName, string reportName, string adminName, string adminMail, string reason)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Neither the current report name nor newName is compared or used; the call throws.
        /// </summary>
        public void SendReportModified(string to, string culture, string reportName, string adminName, string adminMail, string newName)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Throws before the expenseInfos list is read, so its count and contents have no effect.
        /// </summary>
        public void SendExpenseCreatedInValidation(string to, string culture, string reportName, string adminName, string adminMail, List<Tuple<string, string>> expenseInfos, string reportMasterType)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// First SendPaidApprovalNew overload; the longer one taking a date format and budgets also
        /// throws.
        /// </summary>
        public void SendPaidApprovalNew(string mail, string userUniqueID, string culture, List<obsario.Provider.CountResult> countResults)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Throws without reading verifyResults, masterType or elementName.
        /// </summary>
        public void SendSubmitApprovalNew(string mail, string managerUniqueID, string culture, List<obsario.Model.UserMailNotifyResult> verifyResults, string masterType, string elementName)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// The custom notification model may be null or filled; the call throws either way.
        /// </summary>
        public void SendCompleteMissionOrderNew(string mail, string userUniqueID, string culture, List<obsario.Provider.CompleteResult> completeResults, string elementName, Model.MissionOrderValidationCustomNotification missionOrderValidationCustomNotification)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Throws for any support address and employee data; the message text is not inspected.
        /// </summary>
        public void SendFenrarenCreationOrUpdateError(string supportMail, string mail, string firstname, string lastname, string employeeNumber, string message)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Same signature as the creation-or-update error method and the same outcome, an immediate
        /// NotImplementedException.
        /// </summary>
        public void SendFenrarenTechnicalError(string supportMail, string mail, string firstname, string lastname, string employeeNumber, string message)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Throws before the new company name is used.
        /// </summary>
        public void SendUserCompanyChangeDone(string mail, string culture, string newCompanyName)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// The accountID argument is accepted, but the call throws before reading it.
        /// </summary>
        public void SendUserProfileChangeDone(string mail, string culture, string newProfileName, int accountID)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// The errors string is not parsed or checked; the call throws.
        /// </summary>
        public void SendUserCompanyChangeErrorOnUpdateUserData(string mail, string culture, string userName, string newCompanyName, string errors)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Throws without iterating mailTos or enumerating diffs, so an empty recipient list throws
        /// as well.
        /// </summary>
        public void SendNonApprovedVehicle(List<string> mailTos, string userDisplayName, string vehicleDisplayName, string userCompanyName, string culture, int companyID, int vehicleID, IEnumerable<(string Name, string OldValue, string NewValue)> diffs)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// The results array may be empty or null; the call throws before looking at it, and
        /// globalErrors and notifs are never enumerated.
        /// </summary>
        public void SendAutoAccountingResult(string companyName, string accountingDate, string accountantMail, Model.ExpenseReportAutoAccounting[] results, IEnumerable<Exceptions.TradFunc> globalErrors, IEnumerable<Model.AccountingExportFileNotificationModel> notifs)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Throws whether or not the cc list has entries.
        /// </summary>
        public void SendConcurrentCreation(string to, List<string> cc, string concurrent)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// No formatter or date format is applied; the call throws before any attempt in the list
        /// is visited.
        /// </summary>
        public void SendAutoSubmissionResult(List<Model.AutoSubmissionAttempt> attempts, Model.UserModel user, string dateFormat, SubmissionAttemptFormatter currencyFormatter)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Parameterless SendErrorWorkflow; the overload taking a trace string also throws.
        /// </summary>
        public void SendErrorWorkflow()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Throws for any number of target addresses, zero included.
        /// </summary>
        public void SendNotOnboardedBalanceAccount(List<string> targetEmails, string culture, Model.NotOnboardedBalanceAccountMailParameters mailParameters)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Declares a MailSendResult but produces none: the caller gets the exception instead of a
        /// result or null.
        /// </summary>
        public Model.MailSendResult Send(Model.MailOptions mailOptions, string culture, string callingMethod)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Throws before either the user or the card model is read.
        /// </summary>
        public void SendCardCreatedEmail(Model.UserModel to, string adminName, Model.IssuedCardModel cardModel)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Throws for any MfaMailInfo, so nothing is sent through this class.
        /// </summary>
        public void SendMfaCode(Model.MfaMailInfo mfaMailInfo)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// The only member of this class with an empty body: it returns at once without throwing,
        /// sends nothing and does not read userId, culture, address or isSso. It is declared void,
        /// so callers have nothing to await.
        /// </summary>
        public void SendMfaMaxTryReachedMessageAsync(int userId, string userCulture, string userMail, bool isSso)
        {

        }

        /// <summary>
        /// Same signature shape as the card-created method, and it throws likewise.
        /// </summary>
        public void SendCardClosedEmail(Model.UserModel to, string adminName, Model.IssuedCardModel cardModel)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Throws for any user and card pair.
        /// </summary>
        public void SendVirtualCardWalletOnboarding(Model.UserModel to, Model.IssuedCardModel cardModel)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// The bcc list is never iterated; the call throws before content, version or platform is
        /// used.
        /// </summary>
        public void SendChangelogMail(string to, List<Model.MailOptionsAddress> bcc, string content, string version, string platform)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Throws for any version and platform strings.
        /// </summary>
        public void SendChangelogErrorMail(string to, string version, string platform)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// The txt argument is not read; the call throws.
        /// </summary>
        public void SendChangeLogImpactedClient(string txt)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Throws before the issuesID list is read, empty or not.
        /// </summary>
        public void SendErrorGitMergedBranch(string branchSource, string branchDestination, List<string> issuesID)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Overload taking a trace; its parameterless sibling throws the same exception.
        /// </summary>
        public void SendErrorWorkflow(string trace)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Neither index nor notifs is read; the call throws on entry.
        /// </summary>
        public void SendAutoAccountingPostProcessingError(string companyName, int index, IEnumerable<Model.AccountingExportFileNotificationModel> notifs)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// tagsToAdd and tagsToRemove default to null, but passing lists or leaving them out makes
        /// no difference, because the call throws.
        /// </summary>
        public void SendIssueUpdateError(string id, string error, string branchName, List<string> tagsToAdd = null, List<string> tagsToRemove = null)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Throws for any culture, address and account name.
        /// </summary>
        public void SendBalanceAccountSuccessfullyOnboarded(string culture, string email, string balanceAccountName)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Longer SendPaidApprovalNew overload; like the shorter one, it throws before touching
        /// countResults or budgetsConsumed.
        /// </summary>
        public void SendPaidApprovalNew(string mail, string userUniqueID, string culture, string dateFormat, bool currencyBeforeAmount, List<obsario.Provider.CountResult> countResults, List<Model.BudgetConsumedModel> budgetsConsumed)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Throws just like the successfully-onboarded method with the same parameters.
        /// </summary>
        public void SendBalanceAccountToFinalizeOnboarded(string culture, string email, string balanceAccountName)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// reportDate is not formatted or checked; the call throws.
        /// </summary>
        public void SendBalanceAccountAvailableReport(string culture, string email, string balanceAccountName, DateTime reportDate)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// The nullable accountingDate may be null or set; the call throws before any recipient or
        /// the dispute step is read.
        /// </summary>
        public void SendInvoiceDisputeNotification(int invoiceId, 
                                                   string invoiceName, 
                                                   string supplierName, 
                                                   string invoiceType, 
                                                   List<Model.UserLightModel> recipients, 
                                                   Model.ExpenseReportValidationStepModel disputeStep, 
                                                   string disputeType,
                                                   string reason, 
                                                   DateTime? accountingDate)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Throws regardless of invoiceCompanyId or how many recipients are passed.
        /// </summary>
        public void SendInvoiceWaitingApprovalNotification(int invoiceId,
            string invoiceName,
            string supplierName,
            string invoiceType,
            int invoiceCompanyId, 
            List<Model.UserLightModel> recipients)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Same parameters as the waiting-approval method and the same immediate exception.
        /// </summary>
        public void SendInvoiceWaitingAccountNotification(int invoiceId, 
                                                          string invoiceName, 
                                                          string supplierName, 
                                                          string invoiceType, 
                                                          int invoiceCompanyId, 
                                                          List<Model.UserLightModel> recipients)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Neither modification dictionary is enumerated; the call throws even when both are empty.
        /// </summary>
        public void SendInvoiceModifiedNotification(int invoiceId, 
                                                    string invoiceName, 
                                                    string supplierName, 
                                                    string invoiceType, 
                                                    string actor, 
                                                    List<Model.UserLightModel> recipients, 
                                                    Dictionary<string, 
                                                               List<Model.AuditEntryModel>> invoiceModifications, 
                                                    Dictionary<string, List<Model.AuditEntryModel>> linesModifications)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Second SendExpenseModified overload, taking AuditDetailModel entries instead of string
        /// tuples. A call passing a bare null literal for modifications matches both overloads
        /// equally and does not compile without a cast, and either overload throws.
        /// </summary>
        public void SendExpenseModified(string to, 
                                        string culture, 
                                        string expenseName, 
                                        string reportName, 
                                        string adminName, 
                                        string adminMail, 
                                        List<Model.AuditDetailModel> modifications, 
                                        string cc)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Throws before the comment or either user name is read.
        /// </summary>
        public void SendInvoiceTransferApprovalNotification(int invoiceId, 
                                                            string invoiceName, 
                                                            string supplierName, 
                                                            string invoiceType, 
                                                            string mail, 
                                                            string culture, 
                                                            string userName, 
                                                            string transferUserName, 
                                                            string comment)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Returns no string: the exception takes the place of any built mail body, so callers
        /// never get null or an empty result from it.
        /// </summary>
        public string GetInvoiceImportAcknowledgementMail(string mailBody)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// The recipients dictionary is not enumerated, and the nullable amount may be null; the
        /// call throws either way.
        /// </summary>
        public void SendInternalInvoiceImportAcknowledgementMail(Dictionary<string, List<Model.UserModel>> recipients, int invoiceId, string supplierName, string invoiceNumber, decimal? amountTtc, Model.DeviseModel devise)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Like the acknowledgement getter, it yields no string and throws for any body.
        /// </summary>
        public string GetInvoiceImportEmptyReplyMail(string mailBody)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Throws for any culture, so no transfer text is produced.
        /// </summary>
        public string GetInvoiceImportEmptyTransferMail(string culture)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Throws without using the body, address or culture.
        /// </summary>
        public void SendInvoiceImportEmptyReplyMail(string mailBody, string mail, string culture)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Same parameter list as the empty-reply sender and the same immediate exception.
        /// </summary>
        public void SendInvoiceImportAcknowledgementMail(string mailBody, string mail, string culture)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// The amount arrives as a string and is not parsed; the call throws.
        /// </summary>
        public void SendBalanceAccountThresholdAmount(Model.UserModel to, string balanceAccountName, string amount)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Throws whatever errorMessage holds and enumerates no notifications.
        /// </summary>
        public void SendAutoAccountingError(string companyName, string errorMessage, IEnumerable<Model.AccountingExportFileNotificationModel> notifs)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Neither rejectUserId nor rejectReason is read before the exception.
        /// </summary>
        public void SendRefusedExpenseMail(string expenseName, int rejectUserId, string reportName, string rejectReason, string mail, string culture)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Throws for any user model, null included.
        /// </summary>
        public void SendUserCreatedMail(Model.UserModel value, string adminName)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Throws for any culture, address and account name.
        /// </summary>
        public void SendInvalidBalanceAccountKyc(string culture, string email, string balanceAccountName)
        {
            throw new NotImplementedException();
        }


        /// <summary>
        /// Produces no forwarding text and throws even for an empty attachment list.
        /// </summary>
        public string GetFailedAttachmentsSupportForwardingMail(List<string> attachmentNames)
        {
            throw new NotImplementedException();
        }
    }
}
