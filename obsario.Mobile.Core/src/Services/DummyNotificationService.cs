/*
 * Implements Model.Services.INotificationService for the mobile core with a parameterless
 * constructor and members that each throw NotImplementedException the moment they are called. No
 * member keeps state, reads an argument or calls another type. The object can therefore be created
 * and passed wherever the interface is required, yet every notification request made through it
 * fails there. Every method is void and non-async, so the exception is raised directly at the call
 * site rather than through a task.
 */
using System;
using System.Collections.Generic;

namespace obsario.Mobile.Core.Services
{
    /// <summary>
    /// The interface is named through its Model.Services path, so this file needs no using
    /// directive for that namespace.
    /// </summary>
    public class DummyNotificationService : Model.Services.INotificationService
    {
        /// <summary>
        /// Takes no dependencies and sets nothing, so construction itself never throws.
        /// </summary>
        public DummyNotificationService()
        {
        }

        /// <summary>
        /// Throws before the expenseInfos tuples or userID are read.
        /// </summary>
        public void SendExpenseCreatedInValidation(int userID, string to, string culture, string reportName, string adminName, string adminMail, List<Tuple<string, string>> expenseInfos, string reportMasterType, string elementName)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Throws for any reason text, empty or null included.
        /// </summary>
        public void SendExpenseDeleted(int userID, string to, string culture, string expenseName, string reportName, string adminName, string adminMail, string reason)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// The nullable reportID may be null or set; none of the conversation, expense or message
        /// arguments is read before the exception.
        /// </summary>
        public void SendInternalMailNotificationNewConversation(int userID, string to, string culture, string conversationReference, string messageWriter, long expenseID, string expenseInfo, string elementName, string elementNumber, int? reportID, string reportName, string mailContent, string message)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Takes AuditDetailModel modifications plus an expenseUniqueID; the list is never
        /// iterated.
        /// </summary>
        public void SendExpenseModified(int userID, string to, string culture, string expenseName, string reportName, string adminName, string adminMail, List<Model.AuditDetailModel> modifications, string cc, string expenseUniqueID)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// conversationCreationDate arrives as a string and is not parsed; the call throws.
        /// </summary>
        public void SendInternalMailNotificationConversationClosed(int userID, string to, string culture, string conversationReference, string messageWriter, string conversationCreationDate, string expenseInfo, string elementName, string reportNumber, string reportName, string mailContent)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Takes a managerID instead of a userID as its first argument and throws before it is
        /// used.
        /// </summary>
        public void SendInternalMailNotificationNewExpenseOwnerMessage(int managerID, string to, string culture, string conversationReference, string expenseOwnerName, string expenseInfo, string elementName, string elementNumber, string reportName, string mailContent, string message)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Throws for any transaction model, null included.
        /// </summary>
        public void SendPaymentReceived(Model.Models.CardTransactionForNotification transaction)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Same single-argument shape as the payment-received method and the same immediate
        /// exception.
        /// </summary>
        public void SendPaymentRefused(Model.Models.CardTransactionForNotification transaction)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Unlike the new-conversation method, it has no expenseID or reportID; it still throws
        /// before reading anything.
        /// </summary>
        public void SendInternalMailNotificationNewMessage(int userID, string to, string culture, string conversationReference, string messageWriter, string expenseInfo, string elementName, string elementNumber, string reportName, string mailContent, string message)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// advanceRequestAmount is an optional string defaulting to null; leaving it out or passing
        /// it changes nothing, because the call throws.
        /// </summary>
        public void SendRejectApproval(string mail, string userUniqueID, string culture, string reportName, int reportID, string validator, string validatorMail, string motif, string masterType, string elementName, string advanceRequestAmount = null)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Neither the old nor the new report name is compared; the call throws.
        /// </summary>
        public void SendReportModified(int userID, string to, string culture, string oldReportName, string adminName, string adminMail, string newReportName)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// The verifyResults list is never iterated, empty or not.
        /// </summary>
        public void SendSubmitApproval(string mail, string managerUniqueID, string culture, List<obsario.Model.UserMailNotifyResult> verifyResults, string masterType, string elementName)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// The StatusCode value is not inspected; every status leads to the same exception.
        /// </summary>
        public void SendTransferApproval(string mail, string managerToUniqueID, string culture, string reportName, string userName, int reportID, string managerFromName, string comment, Model.StatusCode status, string masterType, string elementName)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// allocatedAmount is not formatted, the date strings are not parsed, and
        /// currencyBeforeAmount has no effect.
        /// </summary>
        public void SendBudgetCreated(int userId, string mail, string culture, string budgetName, decimal allocatedAmount, string deviseSigle, string beginDate, string endDate, bool currencyBeforeAmount)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Here currencyBeforeAmount comes last; the call throws before either list is read.
        /// </summary>
        public void SendPaidApprovalNew(string key, string userUniqueID, string userCulture, string userDateFormat, List<obsario.Provider.CountResult> countResults, List<Model.BudgetConsumedModel> budgetConsumedModels, bool currencyBeforeAmount)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Throws whether accountingDate is null or set, and before the dispute step is read.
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
        /// Throws for any company id and any number of recipients.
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
        /// Same parameters as the waiting-approval method and the same exception.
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
        /// Neither modification dictionary is enumerated, so empty and filled ones behave alike.
        /// </summary>
        public void SendInvoiceModifiedNotification(int invoiceId, 
                                                    string invoiceName, 
                                                    string supplierName, 
                                                    string invoiceType, 
                                                    string actor, 
                                                    List<Model.UserLightModel> recipients, 
                                                    Dictionary<string, List<Model.AuditEntryModel>> invoiceModifications, 
                                                    Dictionary<string, List<Model.AuditEntryModel>> linesModifications)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Takes a userId in addition to the mail address; the call throws before either is read.
        /// </summary>
        public void SendInvoiceTransferApprovalNotification(int invoiceId, 
                                                            string invoiceName, 
                                                            string supplierName, 
                                                            string invoiceType, 
                                                            int userId,
                                                            string mail,
                                                            string culture,
                                                            string userName,
                                                            string transferUserName,
                                                            string comment)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Throws before the card holder, creator name or card model is read.
        /// </summary>
        public void SendCardCreatedEmail(Model.UserModel cardHolder, string cardCreatorName, Model.IssuedCardModel issuedCard)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Throws for any holder and card pair.
        /// </summary>
        public void SendVirtualCardWalletOnboarding(Model.UserModel cardHolder, Model.IssuedCardModel issuedCard)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Throws for any user id, culture, address and account name.
        /// </summary>
        public void SendBalanceAccountSuccessfullyOnboarded(int userId, string culture, string mail, string balanceAccountName)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Same parameters and outcome as the successfully-onboarded method.
        /// </summary>
        public void SendBalanceAccountToFinalizeOnboarded(int userId, string culture, string mail, string balanceAccountName)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// hasTransactions is not consulted; both true and false throw.
        /// </summary>
        public void SendCardActivatedByUser(Model.UserModel admin, Model.UserModel cardHolder, Model.PaymentMethodModel paymentMethod, bool hasTransactions)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// The modifications list is not iterated, and lastFourNumber is not checked.
        /// </summary>
        public void SendIssuedCardConfigurationModified(Model.UserModel admin, Model.UserModel to, string lastFourNumber, List<Model.AuditDetailModel> modifications)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Throws before either user model or lastFour is read.
        /// </summary>
        public void SendCardReActivatedByUser(Model.UserModel to, Model.UserModel cardHolder, string lastFour)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Admin-initiated counterpart with the same shape; it throws likewise.
        /// </summary>
        public void SendCardReActivatedByAdmin(Model.UserModel to, Model.UserModel admin, string lastFour)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Throws for any recipient, holder and lastFour value.
        /// </summary>
        public void SendCardSuspendedByUser(Model.UserModel to, Model.UserModel cardHolder, string lastFour)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Same shape as the user-suspended method and the same outcome.
        /// </summary>
        public void SendCardSuspendedByAdmin(Model.UserModel to, Model.UserModel admin, string lastFour)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// The limits list is not iterated, and cardHolderComment may be null; the call throws
        /// either way.
        /// </summary>
        public void SendIssuedCardIncreaseLimitRequest(Model.UserModel to, Model.UserModel cardHolder, string lastFour, List<Model.AuditDetailModel> currentAndRequestedLimits, string cardHolderComment)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// hasLimitIncreaseRequestBeenModified is not consulted; both values throw.
        /// </summary>
        public void SendIssuedCardIncreaseLimitRequestValidatedForCardHolder(Model.UserModel to, Model.UserModel approvingUser, List<Model.AuditDetailModel> currentAndRequestedOrValidatedLimits, bool hasLimitIncreaseRequestBeenModified)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Throws whatever refusedComment holds, null included.
        /// </summary>
        public void SendIssuedCardIncreaseLimitRequestRefusedForCardHolder(Model.UserModel to, Model.UserModel approvingUser, string refusedComment)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Takes three user models plus the limits list; none is read before the exception.
        /// </summary>
        public void SendIssuedCardIncreaseLimitRequestValidatedForAdmin(Model.UserModel to, Model.UserModel cardHolder, Model.UserModel approvingUser, List<Model.AuditDetailModel> currentAndRequestedOrValidatedLimits, bool hasLimitIncreaseRequestBeenModified)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Admin counterpart of the refused-for-holder method; it throws likewise.
        /// </summary>
        public void SendIssuedCardIncreaseLimitRequestRefusedForAdmin(Model.UserModel to, Model.UserModel cardHolder, Model.UserModel approvingUser, string refusedComment)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// notificationType is a free string that is not matched against anything; the call throws.
        /// </summary>
        public void SendIssuedCardUnjustifiedRuleAlertToCardHolder(int cardHolderID, string cardHolderCulture, string notificationType)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Throws before mailContent or buttonUrl is read.
        /// </summary>
        public void SendInvoiceDueReminderNotification(int userID, string mail, string culture, string mailContent, string buttonUrl)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// nbrDays is not range-checked; zero, negative and large values all throw.
        /// </summary>
        public void SendIssuedCardUnjustifiedRuleDaysAlertToCardHolder(int cardHolderID, string cardHolderCulture, int nbrDays)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// amountMail is a string and is not parsed; the call throws.
        /// </summary>
        public void SendBalanceAccountThresholdAmount(Model.UserModel admin, string name, string amountMail)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Neither user list nor the messages list is iterated, and the module value and document
        /// path are not read.
        /// </summary>
        public void SendInvoiceInternalMessageNotification(int invoiceId, 
                                                           string invoiceName, 
                                                           string supplierName, 
                                                           List<Model.UserLightModel> recipients, 
                                                           List<Model.UserLightModel> mentionableUsers, 
                                                           List<Model.InternalMailMessageModel> messages, 
                                                           Model.AppModules module,
                                                           string mainDocumentPath)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Same parameter list as the message-notification method and the same immediate exception.
        /// </summary>
        public void SendInvoiceInternalMessageAnswer(int invoiceId, 
                                                     string invoiceName, 
                                                     string supplierName, 
                                                     List<Model.UserLightModel> recipients, 
                                                     List<Model.UserLightModel> mentionableUsers, 
                                                     List<Model.InternalMailMessageModel> messages, 
                                                     Model.AppModules module,
                                                     string mainDocumentPath)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Throws for any recipient, holder and lastFour.
        /// </summary>
        public void SendCardSuspendedByWebhook(Model.UserModel to, Model.UserModel cardHolder, string lastFour)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// cardExternalId is not looked up; the call throws.
        /// </summary>
        public void SendCardSuspendedByWebhookForSupport(string lastFour, string cardExternalId)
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
        /// Same parameters as the non-daily method; it throws likewise.
        /// </summary>
        public void SendDailyInvalidBalanceAccountKyc(string culture, string email, string balanceAccountName)
        {
            throw new NotImplementedException();
        }
    }
}
