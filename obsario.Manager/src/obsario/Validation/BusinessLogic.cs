/*
 * Checks business rules for axis values, guests, expenses, reports, mission orders, invoices,
 * internal mail conversations, users, vehicles and workflows, and rejects a failed rule by
 * throwing obsarioException or ValidationException with a translation key and optional parameters.
 * Each method resolves the managers and providers it needs from the injected resolver when it
 * runs, so the class keeps no state between calls beyond that resolver. Report checks compare
 * StatusCode values with < and >, so they rely on the enum's ordering: any status above InProgress
 * is treated as submitted. A method that returns normally means the rule passed. Several methods
 * return early without checking anything when no connected user is resolved.
 */
using obsario.Exceptions;
using obsario.common.Helpers;
using obsario.Manager;
using obsario.Model;
using obsario.Model.Manager;
using obsario.Provider;
using obsario.Services;
using System;
using System.Collections.Generic;
using System.Linq;

namespace obsario.Validation
{
    /// <summary>
    /// Groups the validators in one class. The public methods are entry points, and the private
    /// throwIf and can helpers hold checks that several entry points share or that keep a long
    /// method readable.
    /// </summary>
    public class BusinessLogic : BaseManager
    {
        /// <summary>
        /// The only field. Every method uses it to resolve services, the connected user and the
        /// request context when the method is called, not when the class is built.
        /// </summary>
        private readonly IDependencyResolverService dependencyResolver;

        public BusinessLogic(IDependencyResolverService dependencyResolver)
        {
            this.dependencyResolver = dependencyResolver;
        }

        /// <summary>
        /// Runs three checks in a fixed order, and the first one that fails throws: the code must
        /// be unique within its axis, excluding this value's own ID; the code length must pass the
        /// model's own rule; and a payment method's card number must not already be used by another
        /// payment method.
        /// </summary>
        public void Validate(AxeValeurModel value)
        {
            var axeManager = dependencyResolver.Resolve<IAxeManager>();

            if (!axeManager.IsCodeUnique(value.AxeID, value.ID, value.Code))
                throw new obsarioException(obsarioErrorCode.BadRequest, "AXE_VALUE_ERROR_CODE_NOT_UNIQUE") { AppTradCode = true };

            if (!value.IsCodeValidLength)
                throw new obsarioException(obsarioErrorCode.BadRequest, "AXE_VALUE_ERROR_CODE_LENGTH") { AppTradCode = true };

            // Only a PaymentMethodModel gets the card number check. Other axis values stop after
            // the code checks.
            if (value is PaymentMethodModel paymentMethod)
            {
                // Looks up another payment method that already uses this card number, passing the
                // axis and own ID so the value does not match itself. AdditionalMatchingInfo is
                // passed along to narrow the match.
                var matchingPaymentMethod = axeManager.GetPaymentMethodWithCardNumber(paymentMethod.AxeID, paymentMethod.ID, paymentMethod.CardNumber, paymentMethod.AdditionalMatchingInfo);
                if (matchingPaymentMethod != null)
                {
                    var translationProvider = dependencyResolver.Resolve<ITranslationProvider>();
                    var connectedUser = dependencyResolver.Resolve<ConnectedUser>();

                    // This error is built from already translated text in the connected user's
                    // culture, not from a key. That is why AppTradCode is false on the exception
                    // below, unlike the key-based throws elsewhere.
                    var message = translationProvider.GetAppTranslation("PAYMENT_METHOD_CARDNUMBER_ERROR_NOT_UNIQUE", connectedUser.Culture);
                    // Fills the positional placeholders by plain string replacement. {0} gets the
                    // clashing method's code, {1} its name and {2} the company of its axis, so the
                    // user can find the duplicate.
                    message = message.Replace("{0}", matchingPaymentMethod.Code);
                    message = message.Replace("{1}", matchingPaymentMethod.Name);
                    message = message.Replace("{2}", axeManager.GetAxeCompany(matchingPaymentMethod.AxeID));
                    throw new obsarioException(obsarioErrorCode.BadRequest, message) { AppTradCode = false };
                }
            }
        }

        /// <summary>
        /// An empty or null mail is accepted. The email format is checked only when a value is
        /// present, and the uniqueness check runs in every case.
        /// </summary>
        public void Validate(InternalGuestModel value)
        {
            var axeProvider = dependencyResolver.Resolve<IAxeProvider>();

            var emailValidator = new EmailValidator();

            if (!string.IsNullOrEmpty(value.Mail) && !emailValidator.IsValid(value.Mail))
                throw new obsarioException(obsarioErrorCode.BadRequest, "EMAIL_INVALID") { AppTradCode = true };

            if (!axeProvider.IsInternalGuestUnique(value))
                throw new obsarioException(obsarioErrorCode.BadRequest, "INTERNAL_GUEST_ERROR_NOT_UNIQUE") { AppTradCode = true };
        }

        /// <summary>
        /// Builds a query for budgets of the same company and affected user whose period overlaps
        /// DateStart..DateEnd, limited to the three listed statuses, and returns whatever the
        /// budget manager finds. An empty list means no overlap.
        /// </summary>
        public List<BudgetModel> GetOverlappingBudgets(BudgetModel budget)
        {
            var budgetManager = dependencyResolver.Resolve<IBudgetManager>();

            var query = new BudgetQueryOption
            {
                CompanyId = budget.CompanyID,
                UserId = budget.AffectedUserID,
                StartCheckOverlap = budget.DateStart,
                EndCheckOverlap = budget.DateEnd,
                Statuses = new List<string> { "EXPIRED_BUDGET", "BUDGET_TO_COME", "IN_PROGRESS" }
            };

            return budgetManager.GetBudgets(query);
        }

        /// <summary>
        /// Checks an expense before it is saved or deleted. The delete flag changes how a submitted
        /// report is handled. Expenses that are not attached to a report skip every check,
        /// including the tax and pending ones.
        /// </summary>
        public void Validate(ExpenseModel value, bool delete = false)
        {
            if (value == null || !value.ExpenseReportID.HasValue)
            {
                return;
            }

            var connectedUser = dependencyResolver.Resolve<ConnectedUser>();
            var appManager = dependencyResolver.Resolve<IAppManager>();
            var expensePendingManager = dependencyResolver.Resolve<IExpensePendingManager>();

            // When there is no account ID (0), the expense is checked as if it belonged to an
            // AdvancedCorporate account, so the full report checks apply.
            AccountModel account = null;
            if (connectedUser.AccountID != 0)
            {
                account = appManager.GetAccount(connectedUser.AccountID);
            }
            else
            {
                account = new AccountModel { Type = AccountType.AdvancedCorporate.ToString() };
            }

            // The tax check runs for every account type. HasBadTaxesAmount can also throw its own
            // duplicate-rate error before this line's error is reached.
            if (HasBadTaxesAmount(value))
                throw new obsarioException(obsarioErrorCode.BadRequest, "ERROR_MESSAGE_EXPENSE_BAD_TAX_AMOUNT_V2") { AppTradCode = true };

            // Free and Pro accounts skip all report-related checks and go straight to the
            // pending-expense check.
            if (account.Type != AccountType.Free.ToString() && account.Type != AccountType.Pro.ToString())
            {
                var manager = dependencyResolver.Resolve<IReportManager>();
                var report = manager.Get(value.ExpenseReportID.Value);
                // An ID of 0 marks an expense being created, as opposed to one being updated or
                // deleted.
                var isNewExpense = value.ID == 0;

                var context = dependencyResolver.Resolve<In2fContext>();

                // A missing report is an error only for the mobile app. Other platforms return
                // quietly, which also skips the pending-expense check further down.
                if (report == null)
                {
                    if (context.Platform == obsarioPlatform.MobileApp)
                        throw new obsarioException(obsarioErrorCode.NotFound);
                    return;
                }

                // The report is past InProgress, meaning it has been submitted. From here on,
                // adding, changing or deleting expenses is restricted.
                if (report.GetActualStatus() > StatusCode.InProgress)
                {
                    // Adding a new expense to a submitted report is refused by platform. The
                    // mobile app gets NotFound; on the web app, users without the accounting or
                    // validation right get the submitted error; and any request flagged IsMobile
                    // gets the submitted error too.
                    if (isNewExpense)
                    {
                        if (context.Platform == obsarioPlatform.MobileApp)
                            throw new obsarioException(obsarioErrorCode.NotFound);

                        if (
                            context.Platform == obsarioPlatform.WebApp &&
                            !(connectedUser.UserRole?.CanComptabiliser == true || connectedUser.UserRole?.CanValidate == true))
                        {
                            var translationKey = report.ReportMasterType == ReportMasterType.Reports ? "ERROR_MESSAGE_REPORT_SUBMITTED" : "ERROR_MESSAGE_ELEMENT_SUBMITTED";
                            throw new obsarioException(obsarioErrorCode.BadRequest, translationKey);
                        }

                        if (context.IsMobile)
                        {
                            var translationKey = report.ReportMasterType == ReportMasterType.Reports ? "ERROR_MESSAGE_REPORT_SUBMITTED" : "ERROR_MESSAGE_ELEMENT_SUBMITTED";
                            throw new obsarioException(obsarioErrorCode.BadRequest, translationKey);
                        }

                        // An incomplete expense cannot be added to a submitted report unless it
                        // was created from another expense. The message key depends on whether the
                        // report is a mission order.
                        if (value.IsIncomplete == true)
                        {
                            if (!value.CreatedFromExpenseID.HasValue)//check if it is from expense pro or reminder,Separate duplication from other methods
                            {
                                string key = report.ReportMasterType == ReportMasterType.MissionOrders ? "ERROR_MESSAGE_INCOMPLETE_MISSION_ORDER_EXPENSE" : "ERROR_MESSAGE_INCOMPLETE_EXPENSE";
                                throw new obsarioException(obsarioErrorCode.BadRequest, key);
                            }
                        }
                    }

                    // The user counts as a workflow actor if they may approve, validate or count
                    // this master type, or if it is a supplier invoice they may modify after
                    // submission.
                    var userIsActorOnWorkflow = connectedUser.CanActOnWorkflow("Approve", report.ReportMasterType)
                        || connectedUser.CanActOnWorkflow("Validate", report.ReportMasterType)
                        || connectedUser.CanActOnWorkflow("Count", report.ReportMasterType)
                        || _CanModifyInvoiceAfterSubmission(connectedUser, report);

                    // Reached for deletes, for every mobile app request, and for saves by
                    // non-actors. A save that is not a delete always throws the submitted error
                    // here. Only a web delete by an actor goes through the per-step deletion
                    // settings.
                    if (delete || context.Platform == obsarioPlatform.MobileApp || !userIsActorOnWorkflow)
                    {
                        var allowDelete = false;
                        // The next step is the first validation step flagged IsNextStatus. If
                        // there is none, every step-based branch below is skipped, allowDelete
                        // stays false, and nothing is thrown.
                        var nextStep = report?.ExpenseReportValidationSteps.FirstOrDefault(s => s.IsNextStatus == true);
                        // allowDelete true leads to the submitted error being thrown. So each
                        // branch computes whether the deletion must be refused: on the mobile app
                        // it always is; otherwise the report type's setting for the step
                        // (approval, checking or accounting) decides.
                        if (delete)
                        {
                            var reportType = manager.GetReportType(report.ExpenseReportTypeID);
                            if (context.Platform == obsarioPlatform.MobileApp)
                            {
                                allowDelete = true;
                            }
                            else if (nextStep != null && nextStep.Status.Code == StatusCode.ForApproval)
                            {
                                // Traced for the approval step: mode No gives true and the error
                                // is thrown. OnlyCreatedDuringWorflow gives true only when the
                                // affected user equals the creation user. Any other mode gives
                                // false and the delete passes. The checking and accounting
                                // branches below follow the same pattern with their own settings.
                                allowDelete = reportType.AllowExpenseDeletionInApproval == AllowExpenseDeletionMode.No.ToString() || (reportType.AllowExpenseDeletionInApproval == AllowExpenseDeletionMode.OnlyCreatedDuringWorflow.ToString() && value.AffectedUserID == value.CreationUserID);
                            }
                            else if (nextStep != null && nextStep.Status.Code == StatusCode.ForChecking)
                            {
                                allowDelete = reportType.AllowExpenseDeletionInChecking == AllowExpenseDeletionMode.No.ToString() || (reportType.AllowExpenseDeletionInChecking == AllowExpenseDeletionMode.OnlyCreatedDuringWorflow.ToString() && value.AffectedUserID == value.CreationUserID);
                            }
                            else if (nextStep != null && nextStep.Status.Code == StatusCode.ForAccounting)
                            {
                                allowDelete = reportType.AllowExpenseDeletionInAccounting == AllowExpenseDeletionMode.No.ToString() || (reportType.AllowExpenseDeletionInAccounting == AllowExpenseDeletionMode.OnlyCreatedDuringWorflow.ToString() && value.AffectedUserID == value.CreationUserID);
                            }
                        }
                        else
                        {
                            allowDelete = true;
                        }
                        if (allowDelete)
                        {
                            var translationKey = report.ReportMasterType == ReportMasterType.Reports ? "ERROR_MESSAGE_REPORT_SUBMITTED" : "ERROR_MESSAGE_ELEMENT_SUBMITTED";
                            throw new obsarioException(obsarioErrorCode.BadRequest, translationKey);
                        }
                    }
                }

                // The report's type must be one of the types returned by GetReportTypes(true) with
                // Allowed set. Otherwise the mobile app gets NotFound and other platforms return
                // quietly, skipping the checks that follow.
                var reportTypes = manager.GetReportTypes(true);
                if (!reportTypes.Any(t => t.ID == report.ExpenseReportTypeID && t.Allowed ))
                {
                    if (context.Platform == obsarioPlatform.MobileApp)
                        throw new obsarioException(obsarioErrorCode.NotFound);
                    return;
                }

                // Only existing expenses saved from the mobile app are checked for a change of
                // report, by comparing the stored ExpenseReportID with the incoming one.
                if (context.Platform == obsarioPlatform.MobileApp && !isNewExpense)
                {
                    //if we change the report of an expense. We need to know its an addition or a delete of expense for the report
                    var expenseReportId = dependencyResolver.Resolve<IExpenseManager>().GetExpense(value.ID)?.ExpenseReportID;
                    if (expenseReportId != value.ExpenseReportID)
                    {
                        // Moving an expense is refused if either the target report or the report
                        // it is leaving is past InProgress. The message key comes from the target
                        // report's master type in both cases.
                        if (report.GetActualStatus() > StatusCode.InProgress)
                        {
                            var translationKey = report.ReportMasterType == ReportMasterType.Reports ? "ERROR_MESSAGE_REPORT_SUBMITTED" : "ERROR_MESSAGE_ELEMENT_SUBMITTED";
                            throw new obsarioException(obsarioErrorCode.BadRequest, translationKey);
                        }

                        if (expenseReportId.HasValue)
                        {
                            var oldReport = manager.Get(expenseReportId.Value);
                            if (oldReport.GetActualStatus() > StatusCode.InProgress)
                            {
                                var translationKey = report.ReportMasterType == ReportMasterType.Reports ? "ERROR_MESSAGE_REPORT_SUBMITTED" : "ERROR_MESSAGE_ELEMENT_SUBMITTED";
                                throw new obsarioException(obsarioErrorCode.BadRequest, translationKey);
                            }
                        }
                    }
                }

                // The card transaction link is checked only for the mobile app and only for
                // accounts that got past the Free/Pro filter.
                if (context.Platform == obsarioPlatform.MobileApp)
                {
                    throwIfCardTransactionAlreadyLinkedToExpense(value);
                }
            }

            // Runs for every account type that reaches this point. An expense built from a pending
            // expense that has since been deleted cannot be saved.
            if (value.ExpensePendingID != null && expensePendingManager.IsDeleted(value.ExpensePendingID.Value))
            {
                throw new obsarioException(obsarioErrorCode.BadRequest, "ERROR_MESSAGE_EXPENSE_PENDING_CREATED");
            }
        }

        /// <summary>
        /// True only for supplier invoices when the user holds the MODIFY_AFTER_SUBMISSION
        /// permission under CanAddProviderInvoice.
        /// </summary>
        private static bool _CanModifyInvoiceAfterSubmission(ConnectedUser connectedUser, ExpenseReportModel report)
        {
            return report.ReportMasterType == ReportMasterType.SupplierInvoices.ToString() && connectedUser.Can("CanAddProviderInvoice", "MODIFY_AFTER_SUBMISSION");
        }

        /// <summary>
        /// A transaction with no unique ID is not checked. Otherwise the expense's own ID is passed
        /// so that its existing link to this same transaction does not count as a clash.
        /// </summary>
        private void throwIfCardTransactionAlreadyLinkedToExpense(ExpenseModel value)
        {
            if (string.IsNullOrEmpty(value.LinkedCardTransactionUniqueId)) return;

            var manager = dependencyResolver.Resolve<ICardTransactionManager>();
            var alreadyLinked = manager.IsAlreadyLinkedToOtherExpense(value.LinkedCardTransactionUniqueId, value.ID);

            if (alreadyLinked)
                throw new obsarioException(obsarioErrorCode.BadRequest, "ERROR_MESSAGE_EXPENSE_CARD_TRANSACTION_ALREADY_LINKED_TO_EXPENSE");
        }

        /// <summary>
        /// Returns true when the taxes add up to more than zero and reach or exceed the total
        /// including tax. A missing total counts as bad. No taxes, or taxes that sum to 0, count as
        /// fine. Example: taxes of 2.00 at rate 20 and 1.00 at rate 10 with AmountTTC 12 sum to 3,
        /// which is below 12, so the result is false; with AmountTTC 3 the result is true.
        /// </summary>
        public static bool HasBadTaxesAmount(ExpenseModel expense)
        {
            var sumTaxesAmount = 0.0m;
            if (expense.ExpenseTaxes != null)
            {
                sumTaxesAmount = expense.ExpenseTaxes.Sum(t => t.Amount);
                // Groups only taxes with a positive amount, so zero-amount lines may share a rate.
                // Two positive amounts at the same rate, such as 2.00 and 1.50 both at 20, make
                // this method throw instead of returning.
                var sameRateTaxes = expense.ExpenseTaxes.Where(t => t.Amount > 0).GroupBy(t => t.Rate);

                if (sameRateTaxes.Any(g => g.Count() > 1))
                {
                    throw new obsarioException(obsarioErrorCode.BadRequest, "ERROR_MESSAGE_EXPENSE_DUPLICATE_TAX_RATE") { AppTradCode = true };
                }
            }

            if (sumTaxesAmount > 0)
            {
                return expense.AmountTTC.HasValue ? sumTaxesAmount >= expense.AmountTTC.Value : true;
            }

            return false;
        }

        /// <summary>
        /// Checks whether the connected user may create a report (reportID 0) or change the given
        /// report. Without a connected user nothing is checked.
        /// </summary>
        public void Validate(int reportID)
        {
            var connectUser = dependencyResolver.Resolve<ConnectedUser>();
            if (connectUser == null)
                return;

            var appManager = dependencyResolver.Resolve<IAppManager>();

            // For a new report, only scheduled company or profile changes can block creation.
            // Account type and report status do not apply here.
            if (reportID == 0)
            {
                var translationProvider = dependencyResolver.Resolve<ITranslationProvider>();

                var userManager = dependencyResolver.Resolve<IUserManager>();

                // Checks if the company changes of that user can block him from creating a report
                var scheduledCompanyChange = userManager.GetScheduledCompanyChange(connectUser.ID);
                if (scheduledCompanyChange != null && scheduledCompanyChange.IsNewReportBlocked)
                {
                    // The key tells whether the planned date has already passed. The parameters
                    // are keyed "0" and "1" and carry the planned date in the user's own date
                    // format plus the target company name.
                    var key = scheduledCompanyChange.IsPlannedDateExpired
                        ? "REPORT_ADD_BLOCKED_BY_SCHEDULED_COMPANY_CHANGE_WITH_EXPIRED_DATE"
                        : "REPORT_ADD_BLOCKED_BY_SCHEDULED_COMPANY_CHANGE";

                    // First throws if the user's DateFormatID matches no known format, so this
                    // path assumes the connected user always has a valid one.
                    var dateFormat = appManager.DateFormats.First(df => df.ID == connectUser.DateFormatID);
                    var plannedDate = scheduledCompanyChange.PlannedDate.ToString(dateFormat.Format);
                    var targetCompanyName = scheduledCompanyChange.NewCompanyName;
                    var parameters = new Dictionary<string, string>
                    {
                        { "0", plannedDate },
                        { "1", targetCompanyName }
                    };

                    throw new obsarioException(obsarioErrorCode.BadRequest, key, parameters) { AppTradCode = true };
                }

                // Checks if the user profile changes of that user can block him from creating a report
                var scheduledProfileChange = userManager.GetScheduledProfileChange(connectUser.ID);
                if (scheduledProfileChange != null && scheduledProfileChange.IsNewReportBlocked)
                {
                    var key = scheduledProfileChange.IsPlannedDateExpired
                        ? "REPORT_ADD_BLOCKED_BY_SCHEDULED_PROFILE_CHANGE_WITH_EXPIRED_DATE"
                        : "REPORT_ADD_BLOCKED_BY_SCHEDULED_PROFILE_CHANGE";

                    var dateFormat = appManager.DateFormats.First(df => df.ID == connectUser.DateFormatID);
                    var plannedDate = scheduledProfileChange.PlannedDate.ToString(dateFormat.Format);
                    var parameters = new Dictionary<string, string>
                    {
                        { "0", plannedDate },
                        { "1", translationProvider.GetAppTranslation(scheduledProfileChange.NewUserProfileTradCode, connectUser.Culture) }
                    };

                    throw new obsarioException(obsarioErrorCode.BadRequest, key, parameters) { AppTradCode = true };
                }

                return;
            }


            // A missing, Free or Pro account skips every change restriction on existing reports.
            var account = appManager.GetAccount(connectUser.AccountID);
            if (account == null || account.Type == AccountType.Free.ToString() || account.Type == AccountType.Pro.ToString())
                return;

            var reportManager = dependencyResolver.Resolve<IReportManager>();
            var report = reportManager.Get(reportID);

            // The user named for the pending approval step may always change the report, whatever
            // its status.
            var approvalStepUserID = report?.ExpenseReportValidationSteps?.FirstOrDefault(s => s.Status.Code == StatusCode.ForApproval && s.IsNextStatus == true)?.HaveToBeValidatedUserID;
            if (approvalStepUserID == connectUser.ID) return;

            var nextStep = report?.ExpenseReportValidationSteps?.FirstOrDefault(s => s.IsNextStatus == true);
            // An accounting step pending for a user with the accounting right, or a checking step
            // pending for a user with the validation right, also lets the change through.
            if (nextStep != null && nextStep.Status.Code == StatusCode.ForAccounting && connectUser.UserRole.CanComptabiliser)
                return;

            if (nextStep != null && nextStep.Status.Code == StatusCode.ForChecking && connectUser.UserRole.CanValidate)
                return;

            // Everything else on a submitted report is refused unless canModifyAfterSubmit allows
            // it. A missing report passes without error.
            if (report != null && report.GetActualStatus() > StatusCode.InProgress && !canModifyAfterSubmit(connectUser, report))
            {
                throw new obsarioException(obsarioErrorCode.BadRequest, "ERROR_MESSAGE_REPORT_SUBMITTED");
            }
        }

        /// <summary>
        /// Supplier invoices depend on a specific permission, while mission orders and reports need
        /// the account administration right. Any other master type throws NotImplementedException,
        /// so new report kinds must be added here before they can reach this check.
        /// </summary>
        private bool canModifyAfterSubmit(ConnectedUser connectedUser, ExpenseReportModel report)
        {
            switch (report.ReportMasterType)
            {
                case ReportMasterType.SupplierInvoices:
                    return connectedUser.Can("CanAddProviderInvoice", "MODIFY_AFTER_SUBMISSION");

                // Behavior specific to these 2: Only admins can bypass locked steps
                case ReportMasterType.MissionOrders:
                case ReportMasterType.Reports:
                    return connectedUser.UserRole.CanAdministrateAccount;
                default:
                    throw new NotImplementedException();
            }
        }

        /// <summary>
        /// Always throws. When a connected user exists, the "status" parameter holds the translated
        /// name of the status up to which recall is allowed. Without a user the parameter list is
        /// empty.
        /// </summary>
        private void throwRecallUntilStatusLimitedError(ExpenseReportModel report)
        {
            var connectedUser = dependencyResolver.Resolve<ConnectedUser>();

            var parameters = new Dictionary<string, string>();
            if (connectedUser != null)
            {
                var translationProvider = dependencyResolver.Resolve<ITranslationProvider>();

                // Fetch translation from the report
                var statusTradCode = report.ExpenseReportValidationSteps.FirstOrDefault(s => s.Status?.Code == report.ReportTypeCanRecallUntilStatus)?.Status?.TradCode;

                // If not found, fetch the default translation
                if (string.IsNullOrEmpty(statusTradCode))
                {
                    statusTradCode = dependencyResolver.Resolve<IApplicationProvider>().GetStatus().FirstOrDefault(s => s.Code == report.ReportTypeCanRecallUntilStatus)?.TradCode;
                }

                // Uses a user translation with the account ID rather than an app translation, so
                // account-specific status names can apply.
                var status = translationProvider.GetUserTranslation(statusTradCode, connectedUser.Culture, connectedUser.AccountID);
                parameters.Add("status", status);
            }

            throw new obsarioException(obsarioErrorCode.BadRequest,
                report.ReportMasterType == ReportMasterType.MissionOrders ? "ERROR_MESSAGE_ELEMENT_RECALL_UNTIL_STATUS_LIMITED" : "ERROR_MESSAGE_REPORT_RECALL_UNTIL_STATUS_LIMITED",
                parameters
            );
        }

        /// <summary>
        /// Checks that a report or mission order may be recalled. Reports at ForAccounting or later
        /// are refused as reimbursed. Account-level recall limits then apply, and recall is blocked
        /// while conversations are open.
        /// </summary>
        public void ValidateReportRecall(int reportID)
        {
            var reportManager = dependencyResolver.Resolve<IReportManager>();
            var report = reportManager.Get(reportID);
            // report is dereferenced without a null check, so the ID must point to an existing
            // report.
            var reportStatus = report.GetActualStatus();

            if ((int)reportStatus >= (int)StatusCode.ForAccounting)
            {
                var key = report.ReportMasterType == ReportMasterType.MissionOrders ? "ERROR_MESSAGE_MISSION_ORDER_REIMBURSED" : "ERROR_MESSAGE_REPORT_REIMBURSED";
                throw new obsarioException(obsarioErrorCode.BadRequest, key);
            }

            // The reimbursed check above runs even without a connected user. Everything after it
            // needs one.
            var connectedUser = dependencyResolver.Resolve<ConnectedUser>();
            if (connectedUser == null) return;

            var appManager = dependencyResolver.Resolve<IAppManager>();
            var account = appManager.GetAccount(connectedUser.AccountID);

            // Only advanced Corporate accounts can use this feature
            if ((int)reportStatus > (int)StatusCode.InProgress && account.Type == AccountType.AdvancedCorporate.ToString())
            {
                // A limit of InProgress means a submitted report cannot be recalled at all.
                if (report.ReportTypeCanRecallUntilStatus == StatusCode.InProgress)
                {
                    var key = report.ReportMasterType == ReportMasterType.MissionOrders ? "ERROR_MESSAGE_ELEMENT_RECALL_UNTIL_STATUS_UNAUTHORIZED" : "ERROR_MESSAGE_REPORT_RECALL_UNTIL_STATUS_UNAUTHORIZED";
                    throw new obsarioException(obsarioErrorCode.BadRequest, key);
                }

                // A null ApproveBeforeCheck counts as true, and then the plain order applies:
                // recall is refused once the status is past the limit. Example: status ForChecking
                // with a limit of ForApproval throws, as long as ForChecking is ordered after
                // ForApproval.
                if (report.ApproveBeforeCheck.GetValueOrDefault(true))
                {
                    if (reportStatus > report.ReportTypeCanRecallUntilStatus)
                    {
                        throwRecallUntilStatusLimitedError(report);
                    }
                }
                else
                {
                    // Treat submitted / not approved report as locked
                    if (reportStatus == StatusCode.ForApproval && report.ReportTypeCanRecallUntilStatus == StatusCode.ForChecking)
                    {
                        throwRecallUntilStatusLimitedError(report);
                    }

                    // One case can't be handle fully: ForChecking then is recalled to ForApproval
                    else if (reportStatus == StatusCode.ForChecking && report.ReportTypeCanRecallUntilStatus == StatusCode.ForApproval)
                    { /* does not throw, there's no hard limit in this case */ }

                    // Treat usual case as usual
                    else if (reportStatus > report.ReportTypeCanRecallUntilStatus)
                    {
                        throwRecallUntilStatusLimitedError(report);
                    }
                }
            }

            // Open conversations on the report block recall even when every status rule passed.
            var internalMailManager = dependencyResolver.Resolve<IInternalMailManager>();
            if (internalMailManager.AreConversationsOpenForReport(reportID))
            {
                var translationKey = report.ReportMasterType == ReportMasterType.MissionOrders ? "ERROR_MESSAGE_ELEMENT_RECALL_WITH_OPENED_CONVERSATIONS" : "ERROR_MESSAGE_REPORT_RECALL_WITH_OPENED_CONVERSATIONS";
                throw new obsarioException(obsarioErrorCode.BadRequest, translationKey);
            }
        }

        /// <summary>
        /// A mission order can be cancelled only at ForAccounting, only by an account administrator
        /// or the user who validated the current step, and only if no pre-approved expenses are
        /// linked to it.
        /// </summary>
        public void ValidateMissionOrderCancel(int reportID)
        {
            var reportManager = dependencyResolver.Resolve<IReportManager>();
            var expenseManager = dependencyResolver.Resolve<IExpenseManager>();

            var report = reportManager.Get(reportID);
            var connectedUser = dependencyResolver.Resolve<ConnectedUser>();

            // The report is loaded before the user check, but without a user nothing is validated.
            if (connectedUser == null) return;

            if (report.GetActualStatus() != StatusCode.ForAccounting)
            {
                throw new obsarioException(obsarioErrorCode.BadRequest, "MISSION_ORDER_CANCEL_LAST_STEP_ERROR");
            }

            if (!connectedUser.UserRole.CanAdministrateAccount)
            {
                // The current step is the first one flagged IsActualStatus. If there is none, the
                // comparison fails and a non-admin is refused.
                if (report.ExpenseReportValidationSteps?.FirstOrDefault(s => s.IsActualStatus)?.ValidationUserID != connectedUser.ID)
                {
                    throw new obsarioException(obsarioErrorCode.BadRequest, "MISSION_ORDER_CANCEL_ROLE_ERROR");
                }
            }

            var preApprovedExpenses = expenseManager.GetMissionOrderPreApprovedExpenses(
                new MissionOrderPreApprovedExpensesQueryOptions() { MissionOrderReportID = reportID, }
            );

            if (preApprovedExpenses.Any())
            {
                var translationProvider = dependencyResolver.Resolve<ITranslationProvider>();
                // Builds one line per linked expense from a translated template, replacing
                // {{reportName}} and {{reference}} literally, and joins the lines with newlines
                // into the "expenses" parameter of the error.
                var expensesDetail = string.Join("\n", preApprovedExpenses.Select(e =>
                    translationProvider.GetAppTranslation("MISSION_ORDER_CANCEL_LINKED_TO_EXPENSES_DETAIL_ERROR", connectedUser.Culture)
                        .Replace("{{reportName}}", e.ReportName)
                        .Replace("{{reference}}", e.Reference)
                ));

                var parameters = new Dictionary<string, string> { { "expenses", expensesDetail } };
                throw new obsarioException(obsarioErrorCode.BadRequest, "MISSION_ORDER_CANCEL_LINKED_TO_EXPENSES_ERROR", parameters);
            }
        }

        /// <summary>
        /// True only when the next status is ForApproval and the role holds the approval right that
        /// matches the master type. Mission orders use CanApproveMissionOrder; reports and all
        /// other types use CanApprove. A null role or any other status gives false.
        /// </summary>
        private bool canApproveReport(string reportType, StatusCode? nextStatus, ConnectedUser connectedUser)
        {
            switch (reportType)
            {
                case ReportMasterType.MissionOrders:
                    if (nextStatus == StatusCode.ForApproval)
                    {
                        return connectedUser.UserRole?.CanApproveMissionOrder == true;
                    }
                    break;

                case ReportMasterType.Reports:
                default:
                    if (nextStatus == StatusCode.ForApproval)
                    {
                        return connectedUser.UserRole?.CanApprove == true;
                    }
                    break;
            }
            return false;
        }

        /// <summary>
        /// The same as canApproveReport, but for the ForChecking status and the validation rights.
        /// </summary>
        private bool canValidateReport(string reportType, StatusCode? nextStatus, ConnectedUser connectedUser)
        {
            switch (reportType)
            {
                case ReportMasterType.MissionOrders:
                    if (nextStatus == StatusCode.ForChecking)
                    {
                        return connectedUser.UserRole?.CanValidateMissionOrder == true;
                    }
                    break;

                case ReportMasterType.Reports:
                default:
                    if (nextStatus == StatusCode.ForChecking)
                    {
                        return connectedUser.UserRole?.CanValidate == true;
                    }
                    break;
            }
            return false;
        }

        /// <summary>
        /// Only users who can approve or validate the report's pending step may reject it, and
        /// never while conversations on it are open.
        /// </summary>
        public void ValidateReportReject(int reportID)
        {
            var reportManager = dependencyResolver.Resolve<IReportManager>();

            var report = reportManager.Get(reportID);
            // The next status decides which right is checked. When the report is at approval, only
            // an approver passes; when it is at checking, only a validator passes.
            var nextStepStatus = report.GetNextStatus();

            var connectedUser = dependencyResolver.Resolve<ConnectedUser>();

            var userIsActorOnWorkflow = canApproveReport(report.ReportMasterType, nextStepStatus, connectedUser) || canValidateReport(report.ReportMasterType, nextStepStatus, connectedUser);
            if (!userIsActorOnWorkflow)
            {
                throw new obsarioException(obsarioErrorCode.BadRequest, "EXPENSE_CANNOT_MODIFY_ELEMENT_ADMIN");
            }

            var internalMailManager = dependencyResolver.Resolve<IInternalMailManager>();
            if (internalMailManager.AreConversationsOpenForReport(reportID))
            {
                var translationKey = report.ReportMasterType == ReportMasterType.MissionOrders ? "ERROR_MESSAGE_ELEMENT_REJECT_WITH_OPENED_CONVERSATIONS" : "ERROR_MESSAGE_REPORT_REJECT_WITH_OPENED_CONVERSATIONS";

                throw new obsarioException(obsarioErrorCode.BadRequest, translationKey);
            }
        }

        /// <summary>
        /// Refuses validation of a single report while any of its conversations is open. The error
        /// key is the same for every master type.
        /// </summary>
        public void ValidateReportValidate(int reportID)
        {
            var internalMailManager = dependencyResolver.Resolve<IInternalMailManager>();
            if (internalMailManager.AreConversationsOpenForReport(reportID))
            {
                var reportManager = dependencyResolver.Resolve<IReportManager>();

                throw new obsarioException
                {
                    ErrorCode = obsarioErrorCode.BadRequest,
                    MessageTradCode = "ERROR_MESSAGE_VALIDATE_ACTION_WITH_OPENED_CONVERSATIONS",
                };
            }
        }

        /// <summary>
        /// Refuses mass validation if any listed report has an open conversation. The master type
        /// of the first report alone picks the message key for the whole batch.
        /// </summary>
        public void ValidateReportsValidate(List<int> reportIDs)
        {
            var internalMailManager = dependencyResolver.Resolve<IInternalMailManager>();
            if (internalMailManager.AreConversationsOpenForReports(reportIDs))
            {
                var reportManager = dependencyResolver.Resolve<IReportManager>();
                var report = reportManager.Get(reportIDs.First());

                var translationKey = report.ReportMasterType == ReportMasterType.MissionOrders ? "ERROR_MESSAGE_MASS_ELEMENT_VALIDATE_WITH_OPENED_CONVERSATIONS" : "ERROR_MESSAGE_MASS_REPORT_VALIDATE_WITH_OPENED_CONVERSATIONS";

                throw new obsarioException(obsarioErrorCode.BadRequest, translationKey);
            }
        }

        /// <summary>
        /// Must run before the deleted and closed checks, which read the conversation's properties.
        /// </summary>
        private void throwIfConversationNotFound(InternalMailConversationModel conversation)
        {
            if (conversation == null)
            {
                throw new obsarioException(obsarioErrorCode.BadRequest, "ERROR_MESSAGE_CONVERSATION_DOES_NOT_EXIST") { AppTradCode = true };
            }
        }

        private void throwIfConversationDeleted(InternalMailConversationModel conversation)
        {
            if (conversation.Deleted.HasValue)
            {
                throw new obsarioException(obsarioErrorCode.BadRequest, "ERROR_MESSAGE_CONVERSATION_DELETED") { AppTradCode = true };
            }
        }

        /// <summary>
        /// A conversation with a recorded closure user counts as closed.
        /// </summary>
        private void throwIfConversationClosed(InternalMailConversationModel conversation)
        {
            if (conversation.ClosureUserID.HasValue)
            {
                throw new obsarioException(obsarioErrorCode.BadRequest, "ERROR_MESSAGE_CONVERSATION_CLOSED") { AppTradCode = true };
            }
        }

        /// <summary>
        /// A message can only be saved into a conversation that exists, is not deleted and is not
        /// closed, and the checks run in that order. The module argument is not used here.
        /// </summary>
        public void ValidateSaveMessage(InternalMailMessageModel message, AppModules appModule)
        {
            var manager = dependencyResolver.Resolve<IInternalMailManager>();
            var conversation = manager.GetConversation(message.InternalMailConversationID, true);
            throwIfConversationNotFound(conversation);
            throwIfConversationDeleted(conversation);
            throwIfConversationClosed(conversation);
        }

        /// <summary>
        /// For internal mail, the message's recorded report step must still be the current step of
        /// its expense's report, so a message drafted before a status change is refused. Other
        /// modules are not checked.
        /// </summary>
        public void ValidateSave(InternalMailMessageModel message, AppModules appModule)
        {
            if (appModule == AppModules.InternalMail)
            {
                var manager = dependencyResolver.Resolve<IReportManager>();
                var currentReportStep = manager.GetCurrentReportStepByExpense(message.ExpenseID, appModule);

                //to allow when the expense read is open before the action
                if (currentReportStep.ID != message.CurrentReportStepID)
                {
                    throw new obsarioException(obsarioErrorCode.BadRequest, "ERROR_MESSAGE_CONVERSATION_ADD_ELEMENT_STATUS_CHANGED")
                    {
                        AppTradCode = true
                    };
                }
            }
        }

        /// <summary>
        /// Closing needs an existing, undeleted conversation. Closing one that is already closed is
        /// not refused here.
        /// </summary>
        public void ValidateClose(int conversationID)
        {
            var manager = dependencyResolver.Resolve<IInternalMailManager>();
            var conversation = manager.GetConversation(conversationID, true);
            throwIfConversationNotFound(conversation);
            throwIfConversationDeleted(conversation);
        }

        /// <summary>
        /// Account administrators may delete any existing, undeleted conversation. Anyone else must
        /// be its creator, and every message in it must also be by the creator, so a conversation
        /// someone has answered cannot be deleted by a non-admin.
        /// </summary>
        public void ValidateDelete(int conversationID)
        {
            var connectedUser = dependencyResolver.Resolve<ConnectedUser>();
            if (connectedUser == null) return;

            var manager = dependencyResolver.Resolve<IInternalMailManager>();
            var conversation = manager.GetConversation(conversationID, true);
            throwIfConversationNotFound(conversation);
            throwIfConversationDeleted(conversation);

            var messages = manager.GetConversationMessages(conversationID);

            if (!connectedUser.UserRole.CanAdministrateAccount)
            {
                if (connectedUser.ID != conversation.CreationUserID || messages.Any(m => m.CreationUserID != conversation.CreationUserID))
                {
                    throw new obsarioException(obsarioErrorCode.BadRequest, "INTERNAL_MAIL_CONVERSATION_DELETE_IMPOSSIBLE") { AppTradCode = true };
                }
            }
        }

        /// <summary>
        /// Without a connected user this check does nothing. Otherwise the
        /// CanComptabiliserProviderInvoice permission is required.
        /// </summary>
        public void EnsureConnectedUserCanPayInvoice(ConnectedUser connectedUser)
        {
            if (connectedUser == null) return;
            if (!connectedUser.Can("CanComptabiliserProviderInvoice")) throw new obsarioException(obsarioErrorCode.BadRequest, "ERROR_CANT_PAY_INVOICE");
        }
        /// <summary>
        /// The checks run in this order: the invoice must exist, must not be posted to accounting,
        /// must not be refused, and must not be a paid bank transfer. Payments by any other method
        /// do not block recall.
        /// </summary>
        public void ValidateInvoiceRecall(InvoiceModel invoice, IAppManager appManager)
        {
            if (invoice == null)
            {
                throw new obsarioException(obsarioErrorCode.BadRequest, "ERROR_INVOICE_RECALL_NOT_FOUND");
            }
            if (invoice.PostingDate.HasValue)
            {
                throw new obsarioException(obsarioErrorCode.BadRequest, "ERROR_INVOICE_RECALL_ACCOUNTED");
            }
            if (invoice.StatusCode == StatusCode.Refused)
            {
                throw new obsarioException(obsarioErrorCode.BadRequest, "ERROR_INVOICE_RECALL_REFUSED");
            }
            if (invoice.PaymentDate != null && invoice.PaymentMethodType == PaymentMethodType.BankTransfer.ToString())
            {
                throw new obsarioException(obsarioErrorCode.BadRequest, "ERROR_INVOICE_RECALL_PAID");
            }
        }

        /// <summary>
        /// Same sum rule as HasBadTaxesAmount, but duplicate positive rates return false instead of
        /// throwing. Example: two 5.00 taxes at rate 20 with AmountTTC 8 return false, although
        /// their sum of 10 exceeds 8.
        /// </summary>
        public static bool InvoiceHasBadTaxesAmount(ExpenseModel expense)
        {
            var sumTaxesAmount = 0.0m;
            if (expense.ExpenseTaxes != null)
            {
                sumTaxesAmount = expense.ExpenseTaxes.Sum(t => t.Amount);

                var sameRateTaxes = expense.ExpenseTaxes.Where(t => t.Amount > 0).GroupBy(t => t.Rate);
                if (sameRateTaxes.Any(g => g.Count() > 1))
                {
                    return false;
                }
            }

            return sumTaxesAmount > 0 ? expense.AmountTTC.HasValue ? sumTaxesAmount >= expense.AmountTTC.Value : true : false;
        }

        /// <summary>
        /// Used when a user's profile changes. Each unsubmitted report listed by the user manager
        /// must have a workflow profile equal to the new profile. The first report without one
        /// throws, and the message depends on whether mission orders are active on the account.
        /// </summary>
        private void throwIfUserHasUnsubmittedReports(IUserManager userManager, IAppManager appManager, int userID, int profileID, ConnectedUser connectedUser)
        {
            var unsubmittedReportID = new List<int>();

            // The list is passed to GotUnsubmitteddReport, and the IDs it holds afterwards are the
            // ones looped over below. A false result skips the loop.
            var bGotUnsubmittedReport = userManager.GotUnsubmitteddReport(userID, unsubmittedReportID, StatusCode.Submitted);
            if (!bGotUnsubmittedReport) return;

            foreach (var reportID in unsubmittedReportID)
            {
                var workflowProfiles = appManager.GetWorkflowProfiles(reportID);
                var correctProfileFound = workflowProfiles.Any(w => w.UserProfileID == profileID);

                if (!correctProfileFound)
                {
                    var account = appManager.GetAccount(connectedUser.AccountID);
                    if (account.MissionOrderActivated == true)
                    {
                        // The translated plural name of mission orders for this account fills the
                        // "element" parameter, so the message names the account's own term.
                        var translationKey = account.MissionOrderPluralNameTradCode;
                        var element = appManager.Translate(translationKey);
                        var parameters = new Dictionary<string, string> { { "element", element } };
                        throw new obsarioException(obsarioErrorCode.BadRequest, "ERROR_MESSAGE_USER_UNSUBMITTED_REPORT_OR_MISSION_ORDER_BAD_PROFILE_V3", parameters);
                    }
                    else
                    {
                        throw new obsarioException(obsarioErrorCode.BadRequest, "ERROR_MESSAGE_USER_UNSUBMITTED_REPORT_BAD_PROFILE_V2");
                    }
                }
            }
        }

        /// <summary>
        /// Used when a user's company changes. Any report not yet at accounting blocks it. Here the
        /// connected user's MissionOrderActivated flag picks the message, and the account is loaded
        /// only to read the translated element name.
        /// </summary>
        private void throwIfUserHasReportsNotAccounted(IUserManager userManager, int userID, ConnectedUser connectedUser, IAppManager appManager)
        {
            var bGotUnsubmittedReport = userManager.GotUnsubmitteddReport(userID, null, StatusCode.ForAccounting);
            if (bGotUnsubmittedReport)
            {
                if (connectedUser.MissionOrderActivated == true)
                {
                    var translationKey = appManager.GetAccount(connectedUser.AccountID).MissionOrderPluralNameTradCode;
                    var element = appManager.Translate(translationKey);
                    var parameters = new Dictionary<string, string> { { "element", element } };
                    throw new obsarioException(obsarioErrorCode.BadRequest, "ERROR_MESSAGE_USER_UNSUBMITTED_REPORT_OR_MISSION_ORDER_V2", parameters);
                }
                else
                {
                    throw new obsarioException(obsarioErrorCode.BadRequest, "ERROR_MESSAGE_USER_UNSUBMITTED_REPORT2");
                }
            }
        }

        /// <summary>
        /// A user that cannot be found is treated the same as a deleted one.
        /// </summary>
        private void throwIfUserIsDeleted(UserModel oldUser)
        {
            if (oldUser == null || oldUser.Deleted.HasValue)
            {
                throw new obsarioException(obsarioErrorCode.BadRequest, "ERROR_MESSAGE_USER_DELETED");
            }
        }

        /// <summary>
        /// The advance type checked follows the account's mode: "Manual" maps to PunctualManual,
        /// and any other mode maps to Punctual. Every advance of that type for the user must have a
        /// zero balance.
        /// </summary>
        private void throwIfUserHasOpenedPaymentAdvances(int accountID, int userID)
        {
            var appManager = dependencyResolver.Resolve<IAppManager>();
            var account = appManager.GetAccount(accountID);

            var advancePaymentManager = dependencyResolver.Resolve<IAdvancePaymentManager>();

            var advancePaymentsTypeCode = account.AdvancePaymentMode == "Manual" ? "PunctualManual" : "Punctual";
            bool allOk = advancePaymentManager.AllUserAreZeroBalance(advancePaymentsTypeCode, userID, accountID);
            if (!allOk)
                throw new obsarioException(obsarioErrorCode.BadRequest, "ADVANCE_PAYMENT_MODE_CHANGE") { AppTradCode = true };
        }

        private void throwIfUserHasActiveIssuedCard(int userID)
        {
            var issuedCardManager = dependencyResolver.Resolve<IIssuedCardManager>();
            var bAlreadyActiveCard = issuedCardManager.HasActiveIssuedCard(userID);
            if (bAlreadyActiveCard)
            {
                throw new obsarioException(obsarioErrorCode.BadRequest, "ERROR_ISSUED_CARD_HAS_ACTIVE_CARD");
            }
        }

        /// <summary>
        /// Refuses when the user has card transactions that have no expense yet. The variable name
        /// reuses the one from the active-card check.
        /// </summary>
        private void throwIfUserHasTransactionsJustificationNeeded(int userID)
        {
            var cardTransactionManager = dependencyResolver.Resolve<ICardTransactionManager>();
            var bAlreadyActiveCard = cardTransactionManager.HasTransactionsWithNoExpense(userID);
            if (bAlreadyActiveCard)
            {
                throw new obsarioException(obsarioErrorCode.BadRequest, "ERROR_ISSUED_CARD_HAS_TRANSACTIONS_WITHOUT_EXPENSE");
            }
        }

        /// <summary>
        /// Checks a user before save and may adjust it: a new user with an unknown date format gets
        /// the connected user's format, and an existing user cannot go back from Enabled to
        /// WaitingValidation. The remaining checks apply only to existing users.
        /// </summary>
        public void Validate(UserModel user)
        {
            var appManager = dependencyResolver.Resolve<IAppManager>();
            var connectedUSer = dependencyResolver.Resolve<ConnectedUser>();

            // setting default date format for user creation
            if (user.ID == 0 && !appManager.DateFormats.Any(df => df.ID == user.DateFormatID))
            {
                if (appManager.DateFormats.Any(df => df.ID == connectedUSer.DateFormatID))
                {
                    user.DateFormatID = connectedUSer.DateFormatID;
                }
                else
                {
                    throw new obsarioException(obsarioErrorCode.DateFormatInvalid);
                }
            }

            if (user.ID != 0)
            {
                var userManager = dependencyResolver.Resolve<IUserManager>();
                var oldUser = userManager.GetUser(user.ID, true);

                // Existing users are loaded with the true flag, and a missing or deleted user
                // stops every later check.
                throwIfUserIsDeleted(oldUser);

                // Moving a user to another company needs all their reports accounted and their
                // punctual advances at zero. When card issuing is active for the account, they
                // also need no active issued card and no card transaction without an expense.
                if (oldUser.CompanyID != user.CompanyID)
                {
                    throwIfUserHasReportsNotAccounted(userManager, user.ID, connectedUSer, appManager);
                    throwIfUserHasOpenedPaymentAdvances(user.AccountID, user.ID);
                    var balanceAccountManager = dependencyResolver.Resolve<IBalanceAccountManager>();
                    var activated = balanceAccountManager.IsCardIssuingActivated(user.AccountID);
                    if (activated)
                    {
                        throwIfUserHasActiveIssuedCard(user.ID);
                        throwIfUserHasTransactionsJustificationNeeded(user.ID);
                    }
                }

                // An Enabled user set to WaitingValidation keeps Enabled and the old activation
                // date, and this happens silently with no error.
                if (oldUser.State == UserState.Enabled.ToString() && user.State == UserState.WaitingValidation.ToString())
                {
                    user.State = oldUser.State;
                    user.ActivationDate = oldUser.ActivationDate;
                }

                if (oldUser.RoleID != user.RoleID)
                {
                    // If the new role can manage all companies and can define settings with user
                    // management (or has no settings-group permissions at all, which counts as
                    // full rights), the method returns here. That return also skips the
                    // last-admin, profile and partner checks below.
                    var role = appManager.GetRoles().FirstOrDefault(u => u.ID == user.RoleID);
                    if (role != null && userManager.CanManageAllCompanies(role, user.AccountID))
                    {
                        if (role.CanDefineSettings && (!role.RolePermissions.Any(p => p.PermissionGroup == null || p.PermissionGroup == nameof(RoleModel.CanDefineSettings)) || // if it has no permission, then it can manage users
                            role.RolePermissions.Any(p => (p.PermissionGroup == null || p.PermissionGroup == nameof(RoleModel.CanDefineSettings)) && p.Permission == "MANAGE_USERS")))
                        {
                            return;
                        }
                    }

                    // Otherwise a role change is refused when the user is the last administrator.
                    if (userManager.IsLastAdmin(user.ID))
                    {
                        throw new obsarioException(obsarioErrorCode.BadRequest, "ERROR_MESSAGE_USER_LAST_ADMIN");
                    }
                }

                // A profile change must fit the workflows of the user's unsubmitted reports.
                if (oldUser.UserProfileID != user.UserProfileID)
                {
                    throwIfUserHasUnsubmittedReports(userManager, appManager, user.ID, user.UserProfileID, connectedUSer);
                }

                // Applies only when no password is supplied and the connected user's partner
                // equals CommonHelper.BredPartnerId. For those users, a role change or a deletion
                // is refused.
                if (string.IsNullOrEmpty(user.Password) && dependencyResolver.Resolve<ConnectedUser>().PartnerID == CommonHelper.BredPartnerId)
                {
                    if (oldUser.RoleID != user.RoleID || user.Deleted.HasValue)
                    {
                        throw new obsarioException(obsarioErrorCode.BadRequest, "ERROR_MESSAGE_USER_CANNOT_DELETE_BRED_USER");
                    }
                }
            }
        }

        /// <summary>
        /// Only one company change may be scheduled per user. A missing or deleted user is refused
        /// first.
        /// </summary>
        public void ValidateScheduleCompanyChange(int userID)
        {
            var userManager = dependencyResolver.Resolve<IUserManager>();
            var oldUser = userManager.GetUser(userID, true);

            throwIfUserIsDeleted(oldUser);

            var scheduledCompanyChange = userManager.GetScheduledCompanyChange(userID);
            if (scheduledCompanyChange != null)
            {
                throw new obsarioException(obsarioErrorCode.BadRequest, "ERROR_USER_CHANGE_COMPANY_ALREADY_SCHEDULED");
            }
        }

        /// <summary>
        /// Same as the company case, but for scheduled profile changes and with its own error key.
        /// </summary>
        public void ValidateScheduleProfileChange(int userID)
        {
            var userManager = dependencyResolver.Resolve<IUserManager>();
            var oldUser = userManager.GetUser(userID, true);

            throwIfUserIsDeleted(oldUser);

            var scheduledProfileChange = userManager.GetScheduledProfileChange(userID);
            if (scheduledProfileChange != null)
            {
                throw new obsarioException(obsarioErrorCode.BadRequest, "USER_CHANGE_PROFILE_ALREADY_SCHEDULED");
            }
        }

        /// <summary>
        /// Collects errors in a ValidationException rather than throwing obsarioException. A
        /// vehicle with restricted grantings must list at least one grant.
        /// </summary>
        public void Validate(VehiculeModel value)
        {
            var vex = new ValidationException();

            if (value.RestreintGrantings)
            {
                if (value.Grantings == null || !value.Grantings.Any())
                {
                    vex.AddError("*", "minGrantings", "AXE_VALUE_ERROR_MIN_GRANTINGS");
                }
            }

            if (vex.Errors.Count > 0)
            {
                throw vex;
            }
        }

        /// <summary>
        /// Collects every workflow error and throws them together. The one exception is an empty
        /// step list, which throws at once because the later checks read the last step.
        /// </summary>
        public void Validate(WorkflowModel workflow, List<WorkflowStepModel> steps)
        {
            var vex = new ValidationException();

            if (workflow.Name.Trim().Length == 0)
            {
                vex.AddError(nameof(workflow.Name), "required", "REQUIRED_FIELD");
            }

            if (steps == null || steps.Count == 0)
            {
                // AddError returns the exception, which is thrown directly here with any name
                // error already collected.
                throw vex.AddError("*", "empty", "WORKFLOW_ERROR_EMPTY");
            }

            // The last step in list order must be an accounting step, either Comptable or
            // SpecificComptable.
            if (steps[steps.Count - 1].Type != WorkflowStepModelType.Comptable.ToString() && steps[steps.Count - 1].Type != WorkflowStepModelType.SpecificComptable.ToString())
            {
                vex.AddError("*", "validity", "WORKFLOW_ERROR_VALIDITY");
            }
            var comptableSteps = new List<WorkflowStepModel>();
            foreach (var s in steps)
            {
                if (s.ApplianceAmount != null && s.ApplianceAmount < 0)
                {
                    vex.AddError("step" + s.Order.ToString() + "_ApplianceAmount", "min", "POSTIVE_NUMBER_REQUIRED");
                }
                // A step is flagged when another step with a different Order has the same type,
                // unless that type is SpecificManager, or when the other step is a SpecificManager
                // with the same UserID. Example: two Manager steps at orders 1 and 2 flag both;
                // two SpecificManager steps are flagged only if they share a user.
                if (steps.Any(s2 => s.Order != s2.Order && ((s.Type == s2.Type && s2.Type != WorkflowStepModelType.SpecificManager.ToString()) || (s.UserID == s2.UserID && s2.Type == WorkflowStepModelType.SpecificManager.ToString()))))
                {
                    vex.AddError("step" + s.Order.ToString() + "_Type", "validity", "WORKFLOW_STEP_ERROR_TYPE_VALIDITY");
                }
                // Both accounting types are collected so the amount rule below can apply to them.
                if (s.Type == WorkflowStepModelType.Comptable.ToString())
                {
                    comptableSteps.Add(s);
                }
                else if (s.Type == WorkflowStepModelType.SpecificComptable.ToString())
                {
                    comptableSteps.Add(s);
                }

            }
            // An accounting step may not carry an ApplianceAmount. Any non-null value adds an
            // error for that step's type field.
            comptableSteps.ForEach(s => { 
            if(s.ApplianceAmount != null) { vex.AddError("step" + s.Order.ToString() + "_Type", "comptable_validity", "WORKFLOW_STEP_ERROR_TYPE_COMPTABLE_VALIDITY"); }
            
                });

            if (vex.Errors.Count > 0)
            {
                throw vex;
            }
        }

        /// <summary>
        /// A workflow that the provider reports as still in use cannot be deleted.
        /// </summary>
        public void ValidateDelete(WorkflowModel workflow)
        {
            var workflowProvider = dependencyResolver.Resolve<obsario.Provider.IWorkflowProvider>();
            var inUse = workflowProvider.IsInUse(workflow.ID);

            if (inUse)
            {
                throw new obsarioException(obsarioErrorCode.BadRequest, "WORFLOW_ERROR_IN_USE_V2");
            }
        }
    }
}
