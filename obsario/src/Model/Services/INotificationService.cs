/*
 * Declares the outgoing notifications for expense reports, internal conversations, invoices, cards
 * and balance accounts, with one method per event. Every method returns void, so callers get no
 * delivery result back. Most report and invoice methods take the recipient as plain mail and
 * culture strings. Most card methods take UserModel objects for the recipient and the acting user
 * instead.
 */
using System;
using System.Collections.Generic;
using System.Net.Mail;
using Galratix.Auth.Public;
using obsario.Model.Enum;
using obsario.Model.Models;
using obsario.Model.Models.Configuration;
using obsario.Provider;
using OBSARIO.RelayedAuthorization.Contracts;

namespace obsario.Model.Services;

public interface INotificationService
{
    /// <summary>
    /// masterType and elementName also appear on the transfer, reject and expense-created methods,
    /// so callers pass the same pair for each report mail.
    /// </summary>
    void SendSubmitApproval(string mail, string managerUniqueID, string culture, List<UserMailNotifyResult> verifyResults, string masterType, string elementName);

    /// <summary>
    /// userDateFormat, userCulture and currencyBeforeAmount come from the recipient, because this
    /// method has no other source for date and amount formatting.
    /// </summary>
    void SendPaidApprovalNew(string key, string userUniqueID, string userCulture, string userDateFormat, List<CountResult> countResults,
        List<BudgetConsumedModel> budgetConsumedModels, bool currencyBeforeAmount);

    void SendTransferApproval(string mail, string managerToUniqueID, string culture, string reportName, string userName, int reportID,
        string managerFromName, string comment, StatusCode status, string masterType, string elementName);

    /// <summary>
    /// advanceRequestAmount defaults to null, so callers rejecting a report that has no advance
    /// request can omit it. validator and validatorMail name the rejecting user, who is separate
    /// from the recipient mail.
    /// </summary>
    void SendRejectApproval(string mail, string userUniqueID, string culture, string reportName, int reportID, string validator, string validatorMail, string motif, string masterType, string elementName, string advanceRequestAmount = null);

    /// <summary>
    /// expenseInfos holds one pair of strings per expense listed in the mail.
    /// </summary>
    void SendExpenseCreatedInValidation(int userID, string to, string culture, string reportName, string adminName, string adminMail, List<Tuple<string, string>> expenseInfos, string reportMasterType, string elementName);

    void SendReportModified(int userID, string to, string culture, string oldReportName, string adminName, string adminMail, string newReportName);

    /// <summary>
    /// modifications holds one AuditDetailModel per changed value, and cc is an extra address
    /// string.
    /// </summary>
    void SendExpenseModified(int userID, string to, string culture, string expenseName, string reportName, string adminName, string adminMail,
        List<AuditDetailModel> modifications, string cc, string expenseUniqueID);

    void SendExpenseDeleted(int userID, string to, string culture, string expenseName, string reportName, string adminName, string adminMail, string reason);

    /// <summary>
    /// Unlike the new-message variant, this method takes expenseID and a nullable reportID, so a
    /// conversation can be opened with no report id.
    /// </summary>
    void SendInternalMailNotificationNewConversation(int userID, string to, string culture,
        string conversationReference, string messageWriter,
        long expenseID, string expenseInfo, string elementName, string elementNumber,
        int? reportID, string reportName,
        string mailContent,
        string message);

    void SendInternalMailNotificationNewMessage(int userID, string to, string culture,
        string conversationReference, string messageWriter, string expenseInfo, string elementName, string elementNumber, string reportName, string mailContent, string message);

    void SendInternalMailNotificationConversationClosed(int userID, string to, string culture,
        string conversationReference, string messageWriter, string conversationCreationDate,
        string expenseInfo, string elementName, string reportNumber, string reportName, string mailContent);

    void SendInternalMailNotificationNewExpenseOwnerMessage(
        int managerID, string to, string culture,
        string conversationReference, string expenseOwnerName,
        string expenseInfo, string elementName, string elementNumber, string reportName,
        string mailContent,
        string message);

    void SendPaymentReceived(CardTransactionForNotification cardTransaction);

    void SendPaymentRefused(CardTransactionForNotification cardTransaction);

    void SendBudgetCreated(int userId, string mail, string culture, string budgetName, decimal allocatedAmount, string deviseSigle, string beginDate, string endDate, bool currencyBeforeAmount);

    void SendInvoiceDisputeNotification(int invoiceId, string invoiceName, string supplierName, string invoiceType,
        List<UserLightModel> recipients,
        ExpenseReportValidationStepModel disputeStep,
        string disputeType, string reason, DateTime? accountingDate);

    /// <summary>
    /// The waiting-approval and waiting-account methods share one signature, so the method chosen,
    /// not the arguments, decides which message the recipients get.
    /// </summary>
    void SendInvoiceWaitingApprovalNotification(int invoiceId, string invoiceName, string supplierName, string invoiceType, int invoiceCompanyId, List<UserLightModel> recipients);

    void SendInvoiceWaitingAccountNotification(int invoiceId, string invoiceName, string supplierName, string invoiceType, int invoiceCompanyId, List<UserLightModel> recipients);

    void SendInvoiceModifiedNotification(int invoiceId, string invoiceName, string supplierName, string invoiceType, string actor,
        List<UserLightModel> recipients,
        Dictionary<string, List<AuditEntryModel>> invoiceModifications, Dictionary<string, List<AuditEntryModel>> linesModifications);

    void SendInvoiceTransferApprovalNotification(int invoiceId, string invoiceName, string supplierName, string invoiceType, int userId, string mail, string culture, string userName,
        string transferUserName, string comment);

    /// <summary>
    /// This method and SendInvoiceInternalMessageAnswer take identical parameters, so calling the
    /// wrong one still compiles. mentionableUsers is kept apart from recipients.
    /// </summary>
    void SendInvoiceInternalMessageNotification(int invoiceId, string invoiceName, string supplierName, List<UserLightModel> recipients, List<UserLightModel> mentionableUsers, List<InternalMailMessageModel> messages, AppModules module, string mainDocumentPath);

    void SendInvoiceInternalMessageAnswer(int invoiceId, string invoiceName, string supplierName, List<UserLightModel> recipients, List<UserLightModel> mentionableUsers, List<InternalMailMessageModel> messages, AppModules module, string mainDocumentPath);

    /// <summary>
    /// Recipient details for card creation come from the cardHolder UserModel, not from separate
    /// mail or culture strings.
    /// </summary>
    void SendCardCreatedEmail(UserModel cardHolder, string cardCreatorName,
        IssuedCardModel issuedCard);

    void SendVirtualCardWalletOnboarding(UserModel cardHolder, IssuedCardModel issuedCard);

    void SendBalanceAccountSuccessfullyOnboarded(int userId, string culture, string mail, string balanceAccountName);

    void SendBalanceAccountToFinalizeOnboarded(int userId, string culture, string mail, string balanceAccountName);

    void SendCardActivatedByUser(UserModel admin, UserModel cardHolder,
        PaymentMethodModel paymentMethod, bool hasTransactions);

    void SendIssuedCardConfigurationModified(UserModel admin, UserModel to, string lastFourNumber,
        List<AuditDetailModel> modifications);

    /// <summary>
    /// These reactivate and suspend methods identify the card only by its last four digits. to is
    /// the recipient, and the actor is the card holder or an admin according to the method name.
    /// </summary>
    void SendCardReActivatedByUser(UserModel to, UserModel cardHolder, string lastFour);

    void SendCardReActivatedByAdmin(UserModel to, UserModel admin, string lastFour);

    void SendCardSuspendedByUser(UserModel to, UserModel cardHolder, string lastFour);

    void SendCardSuspendedByAdmin(UserModel to, UserModel admin, string lastFour);

    void SendCardSuspendedByWebhook(UserModel to, UserModel cardHolder, string lastFour);

    /// <summary>
    /// Unlike the other suspension methods, this one takes no recipient, only the last four digits
    /// and the external card id.
    /// </summary>
    void SendCardSuspendedByWebhookForSupport(string lastFour, string cardExternalId);

    void SendIssuedCardIncreaseLimitRequest(UserModel to, UserModel cardHolder, string lastFour,
        List<AuditDetailModel> currentAndRequestedLimits, string cardHolderComment);

    /// <summary>
    /// The validated variants take hasLimitIncreaseRequestBeenModified along with the limits list,
    /// while the refused variants take only a free-text refusedComment.
    /// </summary>
    void SendIssuedCardIncreaseLimitRequestValidatedForCardHolder(UserModel to, UserModel approvingUser,
        List<AuditDetailModel> currentAndRequestedOrValidatedLimits, bool hasLimitIncreaseRequestBeenModified);

    void SendIssuedCardIncreaseLimitRequestRefusedForCardHolder(UserModel to, UserModel approvingUser,
        string refusedComment);

    void SendIssuedCardIncreaseLimitRequestValidatedForAdmin(UserModel to, UserModel cardHolder,
        UserModel approvingUser, List<AuditDetailModel> currentAndRequestedOrValidatedLimits, bool hasLimitIncreaseRequestBeenModified);

    void SendIssuedCardIncreaseLimitRequestRefusedForAdmin(UserModel to, UserModel cardHolder, UserModel approvingUser, string refusedComment);

    /// <summary>
    /// Both unjustified-rule alerts address the card holder by id and culture only. One takes a
    /// notificationType string, the other a day count.
    /// </summary>
    void SendIssuedCardUnjustifiedRuleAlertToCardHolder(int cardHolderID, string cardHolderCulture,
        string notificationType);

    void SendIssuedCardUnjustifiedRuleDaysAlertToCardHolder(int cardHolderID, string cardHolderCulture,
        int nbrDays);

    void SendInvoiceDueReminderNotification(int userID, string mail, string culture,
        string mailContent, string buttonUrl);

    /// <summary>
    /// The threshold, KYC and daily KYC methods describe the account by name. The KYC pair takes a
    /// bare email and culture, with no user id.
    /// </summary>
    void SendBalanceAccountThresholdAmount(UserModel admin, string name, string amountMail);

    void SendInvalidBalanceAccountKyc(string culture, string email, string balanceAccountName);

    void SendDailyInvalidBalanceAccountKyc(string culture, string email, string balanceAccountName);
}
