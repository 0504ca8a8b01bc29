/*
 * Enforces business rules before axis values, expenses, reports, internal mail conversations,
 * users, vehicles and workflows are saved, deleted or moved through their workflow. A rule that
 * fails throws an obsarioException with the ValidationError code, or a ValidationException
 * carrying field errors, and returning normally means the action is accepted. Each public method
 * resolves the managers or providers it needs, loads the stored state and compares it with the
 * incoming model and the connected user's role flags. Many report rules compare StatusCode values
 * by their ordinal order. Many rules also depend on the account type, where Free and Pro accounts
 * skip the report-status rules. Several message codes switch between "element" and "report"
 * wording when ReportMasterType is "MissionOrders".
 */
using ZendaNoFramework;
using System;
using System.Collections.Generic;
using System.Linq;
using obsario.Exceptions;
using obsario.Manager;
using obsario.Model;
using obsario.Provider;
using obsario.common;

namespace obsario.Validation
{
    public class BusinessLogic : DCObject
    {

        #region ______________________________ AXE VALUE _

        /// <summary>
        /// Rejects an axis value whose code is not unique for its axis, passing the value's own ID
        /// along with axis and code. Payment methods then get a second check that their card number
        /// is not used by another payment method.
        /// </summary>
        public void Validate(AxeValeurModel value)
        {
            IAxeManager axeManager = DC.Resolve<IAxeManager>();
            if (!axeManager.IsCodeUnique(value.AxeID, value.ID, value.Code))
            {
                // AppTradCode = true marks the message as a translation code, unlike the card
                // number error below, which passes text already translated for the user's culture.
                throw new obsarioException(obsarioErrorCode.ValidationError, "AXE_VALUE_ERROR_CODE_NOT_UNIQUE") { AppTradCode = true };
            }

            // Only values that are PaymentMethodModel instances get the card number check; other
            // axis values stop after the code check.
            PaymentMethodModel paymentMethod = value as PaymentMethodModel;
            if (paymentMethod != null)
            {
                PaymentMethodModel paymentMethodWithCardNumber = axeManager.GetPaymentMethodWithCardNumber(paymentMethod.AxeID, paymentMethod.ID, paymentMethod.CardNumber);
                if (paymentMethodWithCardNumber != null)
                {
                    var translationProvider = DC.Resolve<ITranslationProvider>();
                    var connectedUser = DC.Resolve<ConnectedUser>();

                    // Placeholders are filled by plain Replace calls rather than string.Format.
                    // {0} and {1} take the conflicting method's code and name, and {2} takes the
                    // company of that method's axis, so the user sees which existing card clashes.
                    var message = translationProvider.GetAppTranslation("PAYMENT_METHOD_CARDNUMBER_ERROR_NOT_UNIQUE", connectedUser.Culture)
                        .Replace("{0}", paymentMethodWithCardNumber.Code)
                        .Replace("{1}", paymentMethodWithCardNumber.Name)
                        .Replace("{2}", axeManager.GetAxeCompany(paymentMethodWithCardNumber.AxeID));

                    throw new obsarioException(obsarioErrorCode.ValidationError, message) { AppTradCode = false };
                }
            }
        }

        #endregion

        #region ________________________________ Internal Guest _

        /// <summary>
        /// Uniqueness is decided by the provider from the whole model, not from a single field.
        /// </summary>
        public void Validate(InternalGuestModel value)
        {
            IAxeProvider axeProvider = DC.Resolve<IAxeProvider>();
            if (!axeProvider.IsInternalGuestUnique(value))
            {
                throw new obsarioException(obsarioErrorCode.ValidationError, "INTERNAL_GUEST_ERROR_NOT_UNIQUE") { AppTradCode = true };
            }
        }
        #endregion

        #region _______________________________ EXPENSE _
        /// <summary>
        /// Expenses with no report (or a null value) skip every check, the tax checks included. The
        /// tax checks apply to all account types. The report-status checks run only for accounts
        /// other than Free and Pro, and the deleted-pending check runs last. delete marks a
        /// removal, which submitted reports refuse.
        /// </summary>
        public void Validate(ExpenseModel value, bool delete = false)
        {
            if (value?.ExpenseReportID == null)
            {
                return;
            }

            ConnectedUser connectedUser = DC.Resolve<ConnectedUser>();
            IAppManager appManager = DC.Resolve<IAppManager>();
            IExpensePendingManager expensePendingManager = DC.Resolve<IExpensePendingManager>();

            AccountModel account = null;
            if (connectedUser.AccountID != 0)
            {
                account = appManager.GetAccount(connectedUser.AccountID);
            }
            else
            {
                account = new AccountModel()
                {
                    Type = "AdvancedCorporate"
                };
            }

            decimal expenseTotalTax = 0;

            if (value.ExpenseTaxes != null)
            {
                // The total adds every tax line, including zero amounts.
                expenseTotalTax = value.ExpenseTaxes.Sum(t => t.Amount);

                // Only positive-amount lines are grouped by rate. Two 20% lines of 5 and 3 fail,
                // while a 20% line of 5 beside a 20% line of 0 passes.
                if (value.ExpenseTaxes.Where(t => t.Amount > 0).GroupBy(t => t.Rate).Any(g => g.Count() > 1))
                {
                    throw new obsarioException(obsarioErrorCode.ValidationError, "ERROR_MESSAGE_EXPENSE_DUPLICATE_TAX_RATE") { AppTradCode = true };
                }
            }

            // A positive tax total must not exceed AmountTTC. The explicit null test is needed
            // because a decimal compared with a null decimal? yields false. For example, taxes of
            // 12.50 against an AmountTTC of 10 throw, and a zero tax total skips the check
            // entirely.
            if (expenseTotalTax > 0
                && (expenseTotalTax > value.AmountTTC || value.AmountTTC == null))
            {
                throw new obsarioException(obsarioErrorCode.ValidationError, "ERROR_MESSAGE_EXPENSE_BAD_TAX_AMOUNT") { AppTradCode = true };
            }

            // Free and Pro accounts stop here and go straight to the pending-expense check.
            if (account.Type != "Free" && account.Type != "Pro")
            {
                IReportManager reportManager = DC.Resolve<IReportManager>();
                ExpenseReportModel report = reportManager.Get(value.ExpenseReportID.Value);
                // An ID of 0 means the expense is being created rather than updated.
                var creation = value.ID == 0;
                var context = DC.Resolve<In2fContext>();

                // A missing report is an error only for the public API. Other platforms return at
                // once, which also skips the pending-expense check at the end.
                if (report == null)
                {
                    if (context.Platform == obsarioPlatform.WsPublicApi)
                    {
                        throw new obsarioException(obsarioErrorCode.ExpenseReportNotFoundForExpense);
                    }

                    return;
                }

                // Any status ordered after NotValidatedYet counts as submitted.
                if (report.GetActualStatus() > StatusCode.NotValidatedYet)
                {
                    // Creating an expense on a submitted report is always refused for the public
                    // API and mobile. On the web it is refused unless the role can comptabiliser
                    // or validate. Incomplete expenses are refused in every case that gets this
                    // far.
                    if (creation)
                    {
                        if (context.Platform == obsarioPlatform.WsPublicApi)
                        {
                            throw new obsarioException(obsarioErrorCode.ExpenseReportNotFoundForExpense);
                        }

                        if (context.Platform == obsarioPlatform.Web)
                        {
                            // Comparing with != true treats a null role, or a null flag, as
                            // lacking the right.
                            if (connectedUser.UserRole?.CanComptabiliser != true && connectedUser.UserRole?.CanValidate != true)
                            {
                                string error = report.ReportMasterType == "MissionOrders" ? "ERROR_MESSAGE_ELEMENT_SUBMITTED" : "ERROR_MESSAGE_REPORT_SUBMITTED";
                                throw new obsarioException(obsarioErrorCode.ValidationError, error);
                            }
                        }

                        if (context.IsMobile)
                        {
                            string error = report.ReportMasterType == "MissionOrders" ? "ERROR_MESSAGE_ELEMENT_SUBMITTED" : "ERROR_MESSAGE_REPORT_SUBMITTED";
                            throw new obsarioException(obsarioErrorCode.ValidationError, error);
                        }

                        if (value.IsIncomplete == true)
                        {
                            string error = report.ReportMasterType == "MissionOrders" ? "ERROR_MESSAGE_INCOMPLETE_MISSION_ORDER_EXPENSE" : "ERROR_MESSAGE_INCOMPLETE_EXPENSE";
                            throw new obsarioException(obsarioErrorCode.ValidationError, error);
                        }
                    }

                    // Mission orders and provider invoices use their own nullable flags, tested
                    // with == true. Other report types use the general non-nullable flags; a null
                    // role means no rights.
                    bool mandatoryRoles;

                    if (report.ReportMasterType == "MissionOrders")
                    {
                        mandatoryRoles = connectedUser.UserRole != null &&
                            (connectedUser.UserRole.CanApproveMissionOrder == true || 
                            connectedUser.UserRole.CanValidateMissionOrder == true || 
                            connectedUser.UserRole.CanComptabiliserMissionOrder == true);
                    }
                    else if (report.ReportMasterType == "ProviderInvoices")
                    {
                        mandatoryRoles = connectedUser.UserRole != null &&
                            (connectedUser.UserRole.CanApproveProviderInvoice == true || 
                            connectedUser.UserRole.CanValidateProviderInvoice == true || 
                            connectedUser.UserRole.CanComptabiliserProviderInvoice == true);
                    }
                    else
                    {
                        mandatoryRoles = connectedUser.UserRole != null &&
                            (connectedUser.UserRole.CanApprove || connectedUser.UserRole.CanValidate || connectedUser.UserRole.CanComptabiliser);
                    }

                    // An expense on a submitted report may be changed only when it is not a
                    // delete, the platform is not the public API, and the user holds one of the
                    // roles above. For example, a web validator editing passes, while the same
                    // validator deleting throws. This test also applies to creations that passed
                    // the checks above.
                    if (!((!delete && context.Platform != obsarioPlatform.WsPublicApi) && mandatoryRoles))
                    {
                        string error = report.ReportMasterType == "MissionOrders" ? "ERROR_MESSAGE_ELEMENT_SUBMITTED" : "ERROR_MESSAGE_REPORT_SUBMITTED";
                        throw new obsarioException(obsarioErrorCode.ValidationError, error);
                    }
                }

                // For public API updates that move an expense to another report, the expense is
                // reloaded to find its current report. Both the target report and the current one
                // must still be at or before NotValidatedYet.
                if (context.Platform == obsarioPlatform.WsPublicApi && !creation)
                {
                    var expense = DC.Resolve<IExpenseManager>().GetExpense(value.ID);
                    // If the stored expense is not found, expeReportID is null and differs from
                    // the incoming report ID. The move check then runs against the target report
                    // only.
                    var expeReportID = expense?.ExpenseReportID;

                    if (expeReportID != value.ExpenseReportID)
                    {
                        if (report.GetActualStatus() > StatusCode.NotValidatedYet)
                        {
                            string error = report.ReportMasterType == "MissionOrders" ? "ERROR_MESSAGE_ELEMENT_SUBMITTED" : "ERROR_MESSAGE_REPORT_SUBMITTED";
                            throw new obsarioException(obsarioErrorCode.ValidationError, error);
                        }

                        if (expeReportID != null)
                        {
                            ExpenseReportModel expeReport = reportManager.Get(expeReportID.Value);

                            if (expeReport.GetActualStatus() > StatusCode.NotValidatedYet)
                            {
                                string error = report.ReportMasterType == "MissionOrders" ? "ERROR_MESSAGE_ELEMENT_SUBMITTED" : "ERROR_MESSAGE_REPORT_SUBMITTED";
                                throw new obsarioException(obsarioErrorCode.ValidationError, error);
                            }
                        }
                    }
                }
            }

            // Rejects an expense built from a pending expense that has since been deleted. The ??
            // 0 only satisfies the parameter type, since null is already excluded.
            if (value.ExpensePendingID != null && expensePendingManager.IsDeleted(value.ExpensePendingID ?? 0))
            {
                throw new obsarioException(obsarioErrorCode.ValidationError, "ERROR_MESSAGE_EXPENSE_PENDING_CREATED");
            }
        }
        #endregion

        #region __________________________________ excess flow rate _

        /// <summary>
        /// Decides whether the connected user may still act on a report. It returns early for a
        /// zero ID, no connected user, or a missing, Free or Pro account. It then allows the
        /// approver awaited by the next WaitingApproval step, and users who can comptabiliser when
        /// the next step awaits verification or is Checked. Otherwise any submitted report is
        /// refused unless the user administrates the account.
        /// </summary>
        public void Validate(int reportID)
        {
            if (reportID == 0)
            {
                return;
            }

            ConnectedUser connectedUser = DC.Resolve<ConnectedUser>();
            if (connectedUser == null)
            {
                return;
            }

            Model.AccountModel account = DC.Resolve<IAppManager>().GetAccount(connectedUser.AccountID);
            if (account == null || account.Type == "Free" || account.Type == "Pro")
            {
                return;
            }

            var report = DC.Resolve<IReportManager>().Get(reportID);

            if (report?.ExpenseReportValidationSteps != null)
            {
                // Takes the first step that is both WaitingApproval and the next status. With no
                // such step the ID is null, which never equals the user's ID.
                int? reportWaitingVerificatorID = report.ExpenseReportValidationSteps.FirstOrDefault(s =>
                    s.Status.Code == StatusCode.WaitingApproval
                    && s.IsNextStatus == true)?.HaveToBeValidatedUserID;

                if (reportWaitingVerificatorID == connectedUser.ID)
                {
                    return;
                }
            }

            var status = report?.ExpenseReportValidationSteps?.FirstOrDefault(s => s.IsNextStatus == true);
            // && binds tighter than ||, so each half tests status for null before reading its
            // code.
            if (status != null && status.Status.Code == StatusCode.WaitingVerification || status != null && status.Status.Code == StatusCode.Checked)
            {
                if (connectedUser.UserRole.CanComptabiliser)
                {
                    return;
                }
            }

            // A report that cannot be loaded passes, because report != null guards the throw.
            if (report != null && report.GetActualStatus() > StatusCode.NotValidatedYet && connectedUser.UserRole.CanAdministrateAccount == false)
            {
                throw new obsarioException(obsarioErrorCode.ValidationError, "ERROR_MESSAGE_REPORT_SUBMITTED");
            }
        }

        /// <summary>
        /// Builds and throws the recall-limit error. The "status" entry holds the translated label
        /// of the status the report type allows recall until. The label is taken from the report's
        /// own steps first, then from the global status list. Without a connected user, the
        /// dictionary stays empty.
        /// </summary>
        private void throwRecallUntilStatusLimitedError(ExpenseReportModel report)
        {
            var user = DC.Resolve<ConnectedUser>();
            var dic = new Dictionary<string, string>();

            if (user != null)
            {
                var translationProvider = DC.Resolve<ITranslationProvider>();

                var tradCode = report.ExpenseReportValidationSteps.FirstOrDefault(s => s.Status?.Code == report.ReportTypeCanRecallUntilStatus)?.Status?.TradCode;
                if (string.IsNullOrEmpty(tradCode))
                {
                    tradCode = DC.Resolve<IApplicationProvider>().GetStatus().FirstOrDefault(s => s.Code == report.ReportTypeCanRecallUntilStatus)?.TradCode;
                }

                // The label uses the user- and account-specific translation lookup, unlike the
                // app-level lookup used for fixed messages.
                string status = translationProvider.GetUserTranslation(tradCode, user.Culture, user.AccountID);
                dic.Add("status", status);
            }

            string tr = report.ReportMasterType == "MissionOrders" ? "ERROR_MESSAGE_ELEMENT_RECALL_UNTIL_STATUS_LIMITED" : "ERROR_MESSAGE_REPORT_RECALL_UNTIL_STATUS_LIMITED";
            throw new obsarioException(obsarioErrorCode.ValidationError, tr, dic);
        }

        /// <summary>
        /// Checks run in a set order. Reports at Checked or later are refused for everyone. Then
        /// the report type's recall limit applies, for AdvancedCorporate accounts only. Last, open
        /// conversations block the recall.
        /// </summary>
        public void ValidateReportRecall(int reportID)
        {
            IReportManager reportManager = DC.Resolve<IReportManager>();
            ExpenseReportModel report = reportManager.Get(reportID);
            StatusCode status = report.GetActualStatus();

            // This check comes before the connected-user test, so it applies even when no user is
            // resolved.
            if (status >= StatusCode.Checked)
            {
                string tr = report.ReportMasterType == "MissionOrders" ? "ERROR_MESSAGE_MISSION_ORDER_REIMBURSED" : "ERROR_MESSAGE_REPORT_REIMBURSED";
                throw new obsarioException(obsarioErrorCode.ValidationError, tr);
            }

            ConnectedUser connectedUser = DC.Resolve<ConnectedUser>();
            // Without a connected user, the recall limit and the conversation check are both
            // skipped.
            if (connectedUser == null)
            {
                return;
            }

            IAppManager appManager = DC.Resolve<IAppManager>();
            AccountModel account = appManager.GetAccount(connectedUser.AccountID);

            if (status > StatusCode.NotValidatedYet && account?.Type == "AdvancedCorporate")
            {
                // A limit of NotValidatedYet means a submitted report of this type can never be
                // recalled.
                if (report.ReportTypeCanRecallUntilStatus == StatusCode.NotValidatedYet)
                {
                    string tr = report.ReportMasterType == "MissionOrders" ? "ERROR_MESSAGE_ELEMENT_RECALL_UNTIL_STATUS_UNAUTHORIZED" : "ERROR_MESSAGE_REPORT_RECALL_UNTIL_STATUS_UNAUTHORIZED";
                    throw new obsarioException(obsarioErrorCode.ValidationError, tr);
                }
                
                // A null ApproveBeforeCheck counts as true, and the plain ordinal rule applies: a
                // status beyond the limit is refused. When approval does not come before check,
                // the two waiting statuses are decided explicitly rather than by their ordinal
                // order. WaitingApproval against a WaitingVerification limit is refused, and
                // WaitingVerification against a WaitingApproval limit is allowed.
                if (report.ApproveBeforeCheck ?? true)
                {
                    if (status > report.ReportTypeCanRecallUntilStatus)
                    {
                        throwRecallUntilStatusLimitedError(report);
                    }
                }
                else if (status == StatusCode.WaitingApproval && report.ReportTypeCanRecallUntilStatus == StatusCode.WaitingVerification)
                {
                    throwRecallUntilStatusLimitedError(report);
                }
                else if (status == StatusCode.WaitingVerification && report.ReportTypeCanRecallUntilStatus == StatusCode.WaitingApproval)
                {
                    //Do nothing, can recall to this status 
                }
                else if (status > report.ReportTypeCanRecallUntilStatus)
                {
                    throwRecallUntilStatusLimitedError(report);
                }
            }

            // Even a recall allowed by status is refused while conversations on the report are
            // open.
            if (DC.Resolve<IInternalMailManager>().AreConversationsOpenForReport(reportID))
            {
                string tr = report.ReportMasterType == "MissionOrders" ? "ERROR_MESSAGE_ELEMENT_RECALL_WITH_OPENED_CONVERSATIONS" : "ERROR_MESSAGE_REPORT_RECALL_WITH_OPENED_CONVERSATIONS";
                throw new obsarioException(obsarioErrorCode.ValidationError, tr);
            }
        }

        /// <summary>
        /// A mission order can be cancelled only at Checked status, only by an account
        /// administrator or the user who validated the current step, and only when no pre-approved
        /// expenses are linked to it. The report is loaded before the user test, but without a
        /// connected user no rule is checked.
        /// </summary>
        public void ValidateMissionOrderCancel(int reportID)
        {
            IReportManager reportManager = DC.Resolve<IReportManager>();
            IExpenseManager expenseManager = DC.Resolve<IExpenseManager>();

            ExpenseReportModel report = reportManager.Get(reportID);

            ConnectedUser connectedUser = DC.Resolve<ConnectedUser>();
            if (connectedUser == null)
            {
                return;
            }

            if (report.GetActualStatus() != StatusCode.Checked)
            {
                throw new obsarioException(obsarioErrorCode.ValidationError, "MISSION_ORDER_CANCEL_LAST_STEP_ERROR");
            }

            // If the report has no steps or no current step, the validator ID is null and never
            // matches, so non-administrators are refused.
            if (!connectedUser.UserRole.CanAdministrateAccount && report.ExpenseReportValidationSteps?.FirstOrDefault(s => s.IsActualStatus)?.ValidationUserID != connectedUser.ID)
            {
                throw new obsarioException(obsarioErrorCode.ValidationError, "MISSION_ORDER_CANCEL_ROLE_ERROR");
            }

            List<ExpenseLight> missionOrderExpenses = expenseManager.GetMissionOrderPreApprovedExpenses(new MissionOrderPreApprovedExpensesQueryOptions()
            {
                MissionOrderReportID = reportID
            });

            if (missionOrderExpenses.Any())
            {
                var translationProvider = DC.Resolve<ITranslationProvider>();

                // Produces one translated line per linked expense, with {{reportName}} and
                // {{reference}} replaced, joined by newlines. For example, two linked expenses
                // give two lines under the "expenses" key of the message.
                string expensesDetail = string.Join(Environment.NewLine, missionOrderExpenses.Select(e =>
                {
                    return translationProvider.GetAppTranslation("MISSION_ORDER_CANCEL_LINKED_TO_EXPENSES_DETAIL_ERROR", connectedUser.Culture)
                           .Replace("{{reportName}}", e.ReportName)
                           .Replace("{{reference}}", e.Reference);
                }));

                Dictionary<string, string> dic = new Dictionary<string, string>()
                {
                    { "expenses", expensesDetail }
                };

                throw new obsarioException(obsarioErrorCode.ValidationError, "MISSION_ORDER_CANCEL_LINKED_TO_EXPENSES_ERROR", dic);
            }
        }

        /// <summary>
        /// Rejection is blocked while conversations are open. The report is loaded only to choose
        /// the wording.
        /// </summary>
        public void ValidateReportReject(int reportID)
        {
            if (DC.Resolve<IInternalMailManager>().AreConversationsOpenForReport(reportID))
            {
                ExpenseReportModel report = DC.Resolve<IReportManager>().Get(reportID);
                string tr = report.ReportMasterType == "MissionOrders" ? "ERROR_MESSAGE_ELEMENT_REJECT_WITH_OPENED_CONVERSATIONS" : "ERROR_MESSAGE_REPORT_REJECT_WITH_OPENED_CONVERSATIONS";
                throw new obsarioException(obsarioErrorCode.ValidationError, tr);
            }
        }

        /// <summary>
        /// The message code here does not vary with the report's master type.
        /// </summary>
        public void ValidateReportValidate(int reportID)
        {
            if (DC.Resolve<IInternalMailManager>().AreConversationsOpenForReport(reportID))
            {
                ExpenseReportModel report = DC.Resolve<IReportManager>().Get(reportID);
                throw new obsarioException() { ErrorCode = obsarioErrorCode.ValidationError, MessageTradCode = "ERROR_MESSAGE_VALIDATE_ACTION_WITH_OPENED_CONVERSATIONS" };
            }
        }

        /// <summary>
        /// Bulk validation is blocked if any listed report has an open conversation. The wording
        /// follows the first listed report only, so a mixed list gets a single wording.
        /// </summary>
        public void ValidateReportsValidate(List<int> reportIDs)
        {
            if (DC.Resolve<IInternalMailManager>().AreConversationsOpenForReports(reportIDs))
            {
                ExpenseReportModel report = DC.Resolve<IReportManager>().Get(reportIDs.First());
                throw new obsarioException(obsarioErrorCode.ValidationError, report.ReportMasterType == "MissionOrders" ? "ERROR_MESSAGE_MASS_ELEMENT_VALIDATE_WITH_OPENED_CONVERSATIONS" : "ERROR_MESSAGE_MASS_REPORT_VALIDATE_WITH_OPENED_CONVERSATIONS");
            }
        }

        #endregion

        #region ______________________________________ Internal Mail _
        /// <summary>
        /// The three helpers are called in order, not-found first, because the others read fields
        /// of the conversation.
        /// </summary>
        private void throwIfConversationNotFound(InternalMailConversationModel conversation)
        {
            if (conversation == null)
            {
                throw new obsarioException(obsarioErrorCode.ValidationError, "ERROR_MESSAGE_CONVERSATION_DOES_NOT_EXIST") { AppTradCode = true };
            }
        }

        private void throwIfConversationDeleted(InternalMailConversationModel conversation)
        {
            if (conversation.Deleted != null)
            {
                throw new obsarioException(obsarioErrorCode.ValidationError, "ERROR_MESSAGE_CONVERSATION_DELETED") { AppTradCode = true };
            }
        }

        private void throwIfConversationClosed(InternalMailConversationModel conversation)
        {
            if (conversation.ClosureUserID != null)
            {
                throw new obsarioException(obsarioErrorCode.ValidationError, "ERROR_MESSAGE_CONVERSATION_CLOSED") { AppTradCode = true };
            }
        }

        /// <summary>
        /// A message may be added only to a conversation that exists, is not deleted and is not
        /// closed.
        /// </summary>
        public void ValidateSaveMessage(InternalMailMessageModel message)
        {
            IInternalMailManager internalMailManager = DC.Resolve<IInternalMailManager>();

            InternalMailConversationModel conversation = internalMailManager.GetConversation(message.InternalMailConversationID, true);
            throwIfConversationNotFound(conversation);
            throwIfConversationDeleted(conversation);
            throwIfConversationClosed(conversation);
        }

        /// <summary>
        /// The message carries the report step ID its sender saw. If the expense's report has since
        /// moved to another step, the save is refused so the message is not filed against a stale
        /// status.
        /// </summary>
        public void ValidateSave(InternalMailMessageModel message)
        {
            IReportManager reportManager = DC.Resolve<IReportManager>();
            var currentStep = reportManager.GetCurrentReportStepByExpense(message.ExpenseID);
            if (currentStep.ID != message.CurrentReportStepID)
            {
                throw new obsarioException(obsarioErrorCode.ValidationError, "ERROR_MESSAGE_CONVERSATION_ADD_ELEMENT_STATUS_CHANGED") { AppTradCode = true };
            }
        }

        /// <summary>
        /// Closing does not test for an already closed conversation, so closing one twice passes
        /// these checks.
        /// </summary>
        public void ValidateClose(int conversationID)
        {
            IInternalMailManager internalMailManager = DC.Resolve<IInternalMailManager>();

            InternalMailConversationModel conversation = internalMailManager.GetConversation(conversationID, true);
            throwIfConversationNotFound(conversation);
            throwIfConversationDeleted(conversation);
        }

        /// <summary>
        /// Administrators may delete any existing, undeleted conversation. Others may delete it
        /// only if they created it and every message was written by that creator. For example, a
        /// creator whose conversation has one reply from someone else is refused. Without a
        /// connected user, no rule is checked.
        /// </summary>
        public void ValidateDelete(int conversationID)
        {
            ConnectedUser connectedUser = DC.Resolve<ConnectedUser>();
            if (connectedUser == null)
            {
                return;
            }

            IInternalMailManager internalMailManager = DC.Resolve<IInternalMailManager>();

            InternalMailConversationModel conversation = internalMailManager.GetConversation(conversationID, true);
            throwIfConversationNotFound(conversation);
            throwIfConversationDeleted(conversation);

            List<InternalMailMessageModel> messages = internalMailManager.GetConversationMessages(conversationID);

            if (!connectedUser.UserRole.CanAdministrateAccount)
            {
                if (connectedUser.ID != conversation.CreationUserID
                    || messages.Any(m => m.CreationUserID != conversation.CreationUserID))
                {
                    throw new obsarioException(obsarioErrorCode.ValidationError, "INTERNAL_MAIL_CONVERSATION_DELETE_IMPOSSIBLE") { AppTradCode = true };
                }
            }
        }
        #endregion

        #region __________________________ USER _

        /// <summary>
        /// Only updates are checked; an ID of 0 returns at once. The rules cover: the stored user
        /// must exist and not be deleted; no company change while reports are unsubmitted; no role
        /// change that removes the last administrator; no profile change that workflows of open
        /// reports do not allow; and a partner-specific limit on role changes and deletion.
        /// </summary>
        public void Validate(UserModel user)
        {
            if (user.ID == 0)
            {
                return;
            }

            IUserManager userManager = DC.Resolve<IUserManager>();
            IAppManager appManager = DC.Resolve<IAppManager>();

            var currentUserInDB = userManager.GetUser(user.ID, true);

            if (currentUserInDB == null || currentUserInDB.Deleted != null)
            {
                throw new obsarioException(obsarioErrorCode.ValidationError, "ERROR_MESSAGE_USER_DELETED");
            }

            var currentCompanyID = currentUserInDB.CompanyID;

            // This call passes Checked, while the later one passes ToBeCompleted, so the two
            // checks look at different report sets.
            var gotOpenedReport = userManager.GotUnsubmitteddReport(user.ID, null, StatusCode.Checked);
            if (currentCompanyID != user.CompanyID && gotOpenedReport)
            {
                //-> mettre un message : il doit délèguer ses rapports avant de changer de société
                throw new obsarioException(obsarioErrorCode.ValidationError, "ERROR_MESSAGE_USER_UNSUBMITTED_REPORT2");
            }

            // newRole is null when no role matches the requested RoleID.
            var newRole = appManager.GetRoles().FirstOrDefault(u => u.ID == user.RoleID);
            if (currentUserInDB.RoleID != user.RoleID)
            {
                // Moving to an administrator role returns at once, which also skips the profile
                // and partner checks below.
                if (newRole?.CanAdministrateAccount == true)
                {
                    return;
                }

                // The last-admin test runs only when the role changes to a non-administrator one.
                if (userManager.IsLastAdmin(user.ID))
                {
                    throw new obsarioException(obsarioErrorCode.ValidationError, "ERROR_MESSAGE_USER_LAST_ADMIN");
                }
            }

            var currentUserProfileID = currentUserInDB.UserProfileID;
            var currentOpenedReports = new List<int>();
            // This call also fills currentOpenedReports, and each collected ID is passed to
            // GetWorkflowProfiles in the loop.
            gotOpenedReport = userManager.GotUnsubmitteddReport(user.ID, currentOpenedReports, StatusCode.ToBeCompleted);
            if (currentUserProfileID != user.UserProfileID && gotOpenedReport)
            {
                foreach (var reportTypeId in currentOpenedReports)
                {
                    // The new profile must appear in the workflow profiles for every collected
                    // entry; the first entry lacking it throws.
                    var validationAuthorization = appManager.GetWorkflowProfiles(reportTypeId).Any(w => w.UserProfileID == user.UserProfileID);
                    if (!validationAuthorization)
                    {
                        throw new obsarioException(obsarioErrorCode.ValidationError, "ERROR_MESSAGE_USER_UNSUBMITTED_REPORT_BAD_PROFILE_V2");
                    }
                }
            }

            // Applies only when no password is supplied and the connected user's PartnerID equals
            // the partner constant in CommonHelper. Such saves may neither change the role nor set
            // Deleted.
            if (string.IsNullOrEmpty(user.Password) && DC.Resolve<ConnectedUser>().PartnerID == CommonHelper.BredPartnerId)
            {
                if (currentUserInDB.RoleID != user.RoleID || user.Deleted.HasValue)
                {
                    throw new obsarioException(obsarioErrorCode.ValidationError, "ERROR_MESSAGE_USER_CANNOT_DELETE_BRED_USER");
                }
            }
        }

        #endregion

        #region ___________________ VEHICULES _

        /// <summary>
        /// Restricted vehicles need at least one granting. Errors collect in one
        /// ValidationException, which is thrown only when it holds any.
        /// </summary>
        public void Validate(VehiculeModel value)
        {
            var validationException = new ValidationException();

            if (value.RestreintGrantings == true)
            {
                if (value.Grantings == null || value.Grantings.Any() == false)
                {
                    validationException.AddError("*", "minGrantings", "AXE_VALUE_ERROR_MIN_GRANTINGS");
                }
            }
            
            if (validationException.Errors.Count > 0)
                throw validationException;
        }
        #endregion

        /// <summary>
        /// Collects workflow errors into one ValidationException and throws it at the end, except
        /// for an empty step list, which throws at once. The rules are: the name must not be blank;
        /// the last step must be an accounting type; appliance amounts must not be negative; step
        /// types must not repeat; and accounting steps must have no amount.
        /// </summary>
        public void Validate(WorkflowModel workflow, List<WorkflowStepModel> steps)
        {
            ValidationException vex = new ValidationException();
            if (workflow.Name.Trim().Length == 0)
            {
                vex.AddError("Name", "required", "REQUIRED_FIELD");
            }
            if (steps == null || steps.Count == 0)
            {
                // The value AddError returns is thrown directly, so a blank-name error already
                // added travels with the empty-workflow error.
                throw vex.AddError("*", "empty", "WORKFLOW_ERROR_EMPTY");
            }
            else
            {
                // The last step is taken by list position, not by its Order value, so the caller's
                // list order decides which step is checked.
                if (steps[steps.Count - 1].Type != "Comptable" && steps[steps.Count - 1].Type != "SpecificComptable")
                {
                    vex.AddError("*", "validity", "WORKFLOW_ERROR_VALIDITY");
                }
                List<WorkflowStepModel> comptables = new List<WorkflowStepModel>();
                foreach (WorkflowStepModel s in steps)
                {
                    if (s.ApplianceAmount != null && s.ApplianceAmount < 0)
                    {
                        vex.AddError("step" + s.Order + "_ApplianceAmount", "min", "POSTIVE_NUMBER_REQUIRED");
                    }
                    // Flags a step when another step at a different Order has the same type
                    // (SpecificManager excepted), or when it shares its UserID with a
                    // SpecificManager step. For example, two Manager steps are both flagged. Two
                    // SpecificManager steps for different users pass, but the same user twice is
                    // flagged on both.
                    if (steps.Any(s2 => s2.Order != s.Order &&
                        ((s.Type == s2.Type && s2.Type != "SpecificManager") || (s.UserID == s2.UserID && s2.Type == "SpecificManager"))))
                    {
                        vex.AddError("step" + s.Order + "_Type", "validity", "WORKFLOW_STEP_ERROR_TYPE_VALIDITY");
                    }
                    if (s.Type == "Comptable")
                    {
                        comptables.Add(s);
                    }
                    else if (s.Type == "SpecificComptable")
                    {
                        comptables.Add(s);
                    }
                }
                // Accounting steps may not carry any appliance amount, and even 0 is flagged
                // because only null passes.
                comptables.ForEach(s =>
                {
                    if (s.ApplianceAmount != null)
                    {
                        vex.AddError("step" + s.Order + "_Type", "comptable_validity", "WORKFLOW_STEP_ERROR_TYPE_COMPTABLE_VALIDITY");
                    }
                });
            }
            if (vex.Errors.Count > 0)
            {
                throw vex;
            }
        }

        /// <summary>
        /// A workflow the provider reports as in use cannot be deleted.
        /// </summary>
        public void ValidateDelete(WorkflowModel workflow)
        {
            IWorkflowProvider workflowProvider = DC.Resolve<IWorkflowProvider>();
            if (workflowProvider.IsInUse(workflow.ID))
            {
                throw new obsarioException(obsarioErrorCode.ValidationError, "WORFLOW_ERROR_IN_USE_V2");
            }
        }
    }
}
