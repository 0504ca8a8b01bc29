/*
 * Drives the supplier-invoice validation track: opening and leaving disputes, approval, payment,
 * recall, and undoing accounting or payments. Most operations load the invoice, then change its
 * validation steps in memory. They soft-delete steps by setting Deleted, add new steps, and move
 * the IsActualStatus and IsNextStatus flags. The resulting list goes to reportProvider.MergeSteps.
 * Approval, submission, dispute exits and accounting deletion then notify the next validator. New
 * steps take their StatusModel objects from appManager.GetStatus. Bulk payment and the deletion of
 * accounting or payments run inside one database transaction, committed only after every invoice
 * is handled; bulk approval handles each invoice on its own.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using obsario.Model.Provider;
using obsario.Provider;
using obsario.common;
using obsario.Exceptions;
using obsario.Model;
using obsario.Services;
using System.Transactions;
using System.Net.Http;
using obsario.Model.Models.Invoices;
using obsario.Model.QueryOptions;
using obsario.Validation;
using OBSARIO.RelayedAuthorization.Contracts;
using obsario.Attributes;

namespace obsario.Manager
{
    public partial class InvoiceWorkflowManager : IInvoiceWorkflowManager
    {
        /// <summary>
        /// Collaborators are injected once through the constructor and only read afterwards.
        /// </summary>
        private readonly IInvoiceAccountingAndBankTransferManager invoiceAccountingAndBankTransferManager;

        private readonly IInvoiceNotificationManager notificationManager;

        private readonly IInvoiceProvider invoiceProvider;

        private readonly IExpenseProvider expenseProvider;

        private readonly IWorkflowManager workflowManager;

        private readonly IInvoiceManager invoiceManager;

        private readonly IReportProvider reportProvider;

        private readonly IReportManager reportManager;

        private readonly In2fRateService rateService;

        /// <summary>
        /// Gives the identity written into new steps (creation and validation user) and the rights
        /// checked before disputes and dispute exits.
        /// </summary>
        private readonly ConnectedUser connectedUser;

        private readonly ITraceService traceService;

        private readonly IUserProvider userProvider;

        private readonly IAxeProvider axeProvider;

        private readonly IDbProvider dbProvider;

        private readonly IAppManager appManager;

        /// <summary>
        /// Used only for context.NewGuid, which gives each step created here its UniqueID.
        /// </summary>
        private readonly In2fContext context;

        private readonly IAuditProvider auditProvider;

        /// <summary>
        /// Runs the recall precondition check in RecallValidate.
        /// </summary>
        private readonly BusinessLogic businessLogic;

        public InvoiceWorkflowManager(IInvoiceAccountingAndBankTransferManager invoiceAccountingAndBankTransferManager,
            IInvoiceNotificationManager notificationManager,
            IInvoiceProvider invoiceProvider,
            IExpenseProvider expenseProvider,
            IWorkflowManager workflowManager,
            IInvoiceManager invoiceManager,
            IReportProvider reportProvider,
            IReportManager reportManager,
            In2fRateService rateService,
            ConnectedUser connectedUser,
            ITraceService traceService,
            IUserProvider userProvider,
            IAxeProvider axeProvider,
            IDbProvider dbProvider,
            IAppManager appManager,
            In2fContext context,
            IAuditProvider auditProvider,
            BusinessLogic businessLogic)
        {
            this.invoiceAccountingAndBankTransferManager = invoiceAccountingAndBankTransferManager;
            this.notificationManager = notificationManager;
            this.invoiceProvider = invoiceProvider;
            this.expenseProvider = expenseProvider;
            this.workflowManager = workflowManager;
            this.invoiceManager = invoiceManager;
            this.reportProvider = reportProvider;
            this.reportManager = reportManager;
            this.rateService = rateService;
            this.connectedUser = connectedUser;
            this.traceService = traceService;
            this.userProvider = userProvider;
            this.axeProvider = axeProvider;
            this.dbProvider = dbProvider;
            this.appManager=appManager;
            this.context = context;
            this.auditProvider = auditProvider;
            this.businessLogic = businessLogic;
        }

        /// <summary>
        /// Delegates the approver change to the axe provider. Any exception is logged with the
        /// connected user's mail and account and turned into false, so callers get a success flag
        /// rather than an exception.
        /// </summary>
        public bool ChangeSuppliersApprover(int axeID, int ID , int previousApproverID, WorkflowStepModel newStep)
        {
            try
            {
                axeProvider.ChangeSuppliersApprover(axeID, ID, previousApproverID, newStep);
                
                return true;
            }
            catch (Exception e)
            {
                traceService.Error(e, connectedUser.Mail, new TraceAccount(connectedUser.AccountID, connectedUser.DbName));
                return false;
            }
        }

        /// <summary>
        /// Opens a dispute on an invoice. "Definitive" adds a FullyRejected step and "Temporary"
        /// adds an ApprovalRefused step; any other value throws NotImplementedException before
        /// anything changes. The changed step list is merged and the merged track returned; no
        /// notification is sent here.
        /// </summary>
        public List<ExpenseReportValidationStepModel> Dispute(int invoiceID, string disputeType, string reason,int? realUserID)
        {
            var invoice= invoiceProvider.GetInvoice(invoiceID);
            var currentSteps = invoice.ExpenseReportValidationSteps;
            var status = appManager.GetStatus();

            List<ExpenseReportValidationStepModel> validationTrack;
            switch (disputeType)
            {
                case "Definitive":
                    validationTrack = DisputeRefusal(status, currentSteps, reason, realUserID);
                    break;
                case "Temporary":
                    validationTrack = DisputeTemporary(status, currentSteps, reason, realUserID);
                    break;
                default:
                    throw new NotImplementedException();
            }

            validationTrack = reportProvider.MergeSteps(invoiceID, validationTrack);
            return validationTrack;
        }

        /// <summary>
        /// Order matters: the track state is checked before the right is checked, so a wrong-state
        /// error wins over a rights error. The method changes currentSteps in place and returns the
        /// same list, which the caller then merges.
        /// </summary>
        public List<ExpenseReportValidationStepModel> DisputeRefusal(List<StatusModel> status, List<ExpenseReportValidationStepModel> currentSteps, string reason,int? realUserID)
        {
            var currentStep = validateDisputeOpen(currentSteps, definitive: true);

            if (!connectedUser.Can("CanManageDisputeSupplierInvoice", "REFUSE_INVOICE"))
            {
                throw new obsarioException("not allowed to refuse")
                {
                    ErrorCode = obsarioErrorCode.not_enough_rights_to_accomplish_the_requested_action
                };
            }

            // The step that was current stops being current; the new FullyRejected step takes its
            // place below.
            currentStep.IsActualStatus = false;

            // Every live step not yet validated is passed to setInvalid, except ApprovalRefused
            // ones, so the pending approval or accounting step no longer waits after a definitive
            // refusal.
            foreach (var s in currentSteps.Where(s => !s.Deleted.HasValue && (!s.ValidationDate.HasValue && s.Status.Code != StatusCode.ApprovalRefused)))
                s.setInvalid();

            // First throws InvalidOperationException if the status list has no FullyRejected
            // entry.
            var newDisputeStatus = status.First(s => s.Code == StatusCode.FullyRejected);
            // The refusal is recorded as already validated by the connected user. It is flagged
            // both current and next, so no other live step is left pending.
            var disputeStep = new ExpenseReportValidationStepModel()
            {
                ID = 0,
                UniqueID = context.NewGuid(),
                ExpenseReportID = currentStep.ExpenseReportID,
                CreationUserID = connectedUser.ID,
                CreationDate = DateTime.Now,
                Status = newDisputeStatus,
                StatusID = newDisputeStatus.ID,
                CommentFullyRejected = reason, 
                ValidationUserID = connectedUser.ID, 
                RealValidationUserID = realUserID,
                ValidationDate = DateTime.Now, 
                IsActualStatus = true,
                IsNextStatus = true,
            };

            currentSteps.Add(disputeStep);

            return currentSteps;
        }

        /// <summary>
        /// Requires a different right depending on where the invoice waits. If a live next step
        /// waits for approval, CanApproveProviderInvoice is needed; otherwise, for example when the
        /// invoice waits for accounting, CanComptabiliserProviderInvoice is needed. Pending steps
        /// are left in place so validateDisputeExit can find the next step again.
        /// </summary>
        public List<ExpenseReportValidationStepModel> DisputeTemporary(List<StatusModel> status, List<ExpenseReportValidationStepModel> currentSteps, string reason,int? realUserID)
        {
            var currentStep = validateDisputeOpen(currentSteps, definitive: false);
            var isWaitingForApprov = currentSteps.Any(s => s.IsNextStatus == true && !s.Deleted.HasValue && s.Status.Code == StatusCode.waitingApproval);
            if (!connectedUser.Can(isWaitingForApprov ? "CanApproveProviderInvoice" : "CanComptabiliserProviderInvoice"))
            {
                throw new obsarioException("not allowed to refuse")
                {
                    ErrorCode = obsarioErrorCode.not_enough_rights_to_accomplish_the_requested_action
                };
            }

            currentStep.IsActualStatus = false;

            // First throws if the status list has no ApprovalRefused entry.
            var newDisputeStatus = status.First(s => s.Code == StatusCode.ApprovalRefused);
            // The temporary dispute step is assigned to the connected user as a specific validator
            // and flagged current but not next. The pending step keeps its IsNextStatus flag.
            var disputeStep = new ExpenseReportValidationStepModel()
            {
                ID = 0,
                UniqueID = context.NewGuid(),
                ExpenseReportID = currentStep.ExpenseReportID,
                CreationUserID = connectedUser.ID,
                CreationDate = DateTime.Now,
                HaveToBeValidatedBy = "SpecificUser",
                HaveToBeValidatedUserID = connectedUser.ID,
                Status = newDisputeStatus,
                StatusID = newDisputeStatus.ID,
                CommentFullyRejected = reason,
                ValidationUserID = connectedUser.ID,
                RealValidationUserID = realUserID,
                ValidationDate = DateTime.Now,
                IsActualStatus = true,
            };

            currentSteps.Add(disputeStep);

            return currentSteps;
        }

        /// <summary>
        /// Returns the current step after checking that a dispute may be opened. First throws
        /// InvalidOperationException when no live step is flagged current. A definitive dispute is
        /// refused only when the invoice is already FullyRejected. A temporary one is also refused
        /// when it is already ApprovalRefused, so a temporary dispute can be escalated to a
        /// definitive one but not repeated.
        /// </summary>
        private ExpenseReportValidationStepModel validateDisputeOpen(List<ExpenseReportValidationStepModel> currentSteps, bool definitive)
        {
            if (currentSteps == null)
                throw new ArgumentNullException(nameof(currentSteps));

            var currentStep = currentSteps.First(s => !s.Deleted.HasValue && s.IsActualStatus);

            if (definitive ? currentStep.Status.Code == StatusCode.FullyRejected : (currentStep.Status.Code == StatusCode.ApprovalRefused || currentStep.Status.Code == StatusCode.FullyRejected))
                throw new obsarioException("already in dispute") { ErrorCode = obsarioErrorCode.wrong_state };

            // The live next step must exist, must not already be validated and current, and must
            // wait for approval or full accounting. A missing step also makes the third test true,
            // because null differs from both codes.
            var step = currentSteps.FirstOrDefault(s => !s.Deleted.HasValue && s.IsNextStatus == true);
            var inValidNextStep = step == null;
            var nextStepIsAlreadyValidated = step?.IsActualStatus == true && step.ValidationDate.HasValue;
            var nextIsNotWaitingForApprovNorForAccounting = step?.Status.Code != StatusCode.waitingApproval && step?.Status.Code != StatusCode.waitingFullAccounting;

            if (inValidNextStep || nextStepIsAlreadyValidated || nextIsNotWaitingForApprovNorForAccounting)
                throw new obsarioException("the validation track is invalid") { ErrorCode = obsarioErrorCode.wrong_state };

            return currentStep;
        }

        /// <summary>
        /// Leaves a temporary dispute. "Back" resumes the track where it stopped. "Restart"
        /// rebuilds the pending steps from the invoice's workflow, so it first loads the affected
        /// user, the expenses, the workflow and its ordered steps, and the currency conversion
        /// rate. Other values throw NotImplementedException. The result is merged and the next
        /// validator notified.
        /// </summary>
        public async Task<List<ExpenseReportValidationStepModel>> ExitDisputeAsync(int invoiceID, string exitType, string reason, int? realUserID)
        {
            var invoice = this.invoiceProvider.GetInvoice(invoiceID);

            var status = appManager.GetStatus();
            var currentSteps = invoice.ExpenseReportValidationSteps;

            List<ExpenseReportValidationStepModel> validationTrack;
            switch (exitType)
            {
                case "Back":
                    validationTrack = ExitDisputeBack(currentSteps, status, reason, invoiceID, realUserID); 
                    break;
                case "Restart":
                    var affectedUser = userProvider.GetUser(invoice.AffectedUserID, fetchUserGroups: false);
                    // Two expense queries are made, one with Details = true and one with default
                    // options, and their results are joined into one list. All of it feeds the
                    // workflow-step customisation, the amount used by the rules and the currency
                    // lookup.
                    var expenses = expenseProvider.GetExpenses(new ExpenseQueryOptions() { ReportID = invoiceID, Details = true });
                    expenses.AddRange(expenseProvider.GetExpenses(new ExpenseQueryOptions() { ReportID = invoiceID }));
                    // WorkflowID.Value throws InvalidOperationException if the invoice has no
                    // workflow.
                    var workflow = workflowManager.GetWorkflow(invoice.WorkflowID.Value, false);
                    var workflowSteps = workflowManager.GetWorkflowSteps(invoice.WorkflowID.Value, false, true);
                    // Custom steps are applied before ordering, so the order also covers steps
                    // that the customisation added.
                    workflowSteps = workflowManager.ApplyCustomWorkflowSteps(workflowSteps, expenses, invoice.CompanyID, "SupplierInvoices");
                    workflowSteps = workflowManager.OrderWorkflowStep(workflowSteps, workflow);

                    var invoiceToWorkflowRuleConversionRate = await invoiceToWorkflowRuleConversionRateAsync(invoice, expenses, workflowSteps);
                    validationTrack = ExitDisputeRestart(invoice, currentSteps, expenses, affectedUser, invoiceToWorkflowRuleConversionRate, workflow, workflowSteps, status, reason,realUserID);
                    break;
                default:
                    throw new NotImplementedException();
            }

            validationTrack = reportProvider.MergeSteps(invoiceID, validationTrack);

            notificationManager.NotifyNextStep(invoiceID, validationTrack);
            return validationTrack;
        }

        /// <summary>
        /// The dispute step stops being current and an OutOfDispute step is appended. The pending
        /// next step found by validateDisputeExit keeps its flag, so the invoice waits for the same
        /// validator as before the dispute.
        /// </summary>
        public List<ExpenseReportValidationStepModel> ExitDisputeBack(List<ExpenseReportValidationStepModel> currentSteps, List<StatusModel> status, string reason, int invoiceID, int? realUserID)
        {
            var invalidActualStatus = validateDisputeExit(currentSteps);
            invalidActualStatus.IsActualStatus = false;

            var exitDisputeStatus = status.First(s => s.Code == StatusCode.OutOfDispute);
            var exitDisputeStep = exitStep(invoiceID, exitDisputeStatus, reason, realUserID);
            currentSteps.Add(exitDisputeStep);

            // Picks the most recently validated live step that is neither the dispute nor an exit
            // step. The exit step just added is excluded by its OutOfDispute code. First throws if
            // no such step exists, for example when nothing was validated before the dispute.
            var validationStepsNotDeletedNotRejectedNotExit = currentSteps.Where(s => !s.Deleted.HasValue && s.ValidationDate.HasValue && s.Status.Code != StatusCode.ApprovalRefused && s.Status.Code != StatusCode.OutOfDispute).OrderByDescending(s=>s.ValidationDate.Value);
            var previousStep = validationStepsNotDeletedNotRejectedNotExit.First();
            previousStep.IsActualStatus = true;

            return currentSteps;
        }

        /// <summary>
        /// Builds an exit step already validated by the connected user. It sets neither
        /// IsActualStatus nor IsNextStatus, so it stays in the history without becoming current or
        /// pending.
        /// </summary>
        private ExpenseReportValidationStepModel exitStep(int invoiceID, StatusModel exitDisputeStatus, string reason, int? realUserID)=>
            new ExpenseReportValidationStepModel()
            {
                CreationDate = DateTime.Now,
                ValidationDate = DateTime.Now,
                CreationUserID = connectedUser.ID,
                ValidationUserID = connectedUser.ID,
                RealValidationUserID = realUserID, 
                ExpenseReportID = invoiceID,
                CommentFullyRejected = reason,
                Status = exitDisputeStatus,
                StatusID = exitDisputeStatus.ID,
                UniqueID = context.NewGuid(),
            };

        /// <summary>
        /// Leaves a dispute by soft-deleting the pending approval and accounting steps and
        /// regenerating them from the workflow. It then chooses which step is current and which is
        /// next. It changes currentSteps in place and returns the same list.
        /// </summary>
        public List<ExpenseReportValidationStepModel> ExitDisputeRestart(ExpenseReportModel report, List<ExpenseReportValidationStepModel> currentSteps, List<ExpenseModel> expenses, UserModel affectedUser, decimal invoiceToWorkflowRuleConversionRate, WorkflowModel workflow, List<WorkflowStepModel> workflowSteps, List<StatusModel> status, string reason, int? realUserID)
        {
            var invalidStep = validateDisputeExit(currentSteps);
            invalidStep.IsActualStatus = false;

            var exitDisputeStatus = status.First(s => s.Code == StatusCode.OutOfDispute);
            var exitDisputeStep = exitStep(report.ID, exitDisputeStatus, reason, realUserID);
            currentSteps.Add(exitDisputeStep);

            // This query is not materialised, so each later use re-reads currentSteps. Those later
            // uses see the Deleted dates set below and the steps added by newValidationTrack.
            var validationStepsNotDeleted = currentSteps.Where(s => !s.Deleted.HasValue);
            // True when an accounting-wait step is live and already validated, which is checked
            // before anything is deleted.
            var validationStepApprovedByManager = validationStepsNotDeleted.Any(s => s.Status.Code == StatusCode.waitingFullAccounting && s.ValidationDate.HasValue);

            // Because && binds tighter than ||, this selects validated approval steps plus
            // approval or accounting steps not yet validated. Validated accounting steps survive.
            // The ToList snapshot keeps the loop from re-querying while it sets Deleted.
            var validationStepsNotApproved = validationStepsNotDeleted.Where(s =>
                (s.Status.Code == StatusCode.waitingApproval && s.ValidationDate.HasValue) ||
                (s.Status.Code == StatusCode.waitingApproval ||
                s.Status.Code == StatusCode.waitingFullAccounting)
                && !s.ValidationDate.HasValue).ToList();

            foreach (var step in validationStepsNotApproved)
            {
                step.IsActualStatus = false;
                step.IsNextStatus = null;
                step.Deleted = DateTime.Now;
            }

            if (validationStepsNotApproved.Any())
            {
                // null regenerates every workflow step; "Approval" regenerates only approval
                // steps. Example: if ApproveBeforeAccounting is false and an accounting-wait step
                // was already validated, only approval steps are rebuilt and the validated
                // accounting step is kept. With ApproveBeforeAccounting true or unset, the whole
                // track is rebuilt.
                var stepKind = (workflow.ApproveBeforeAccounting ?? true) || !validationStepApprovedByManager ? null : "Approval";
                var newSteps = newValidationTrack(report, expenses, workflowSteps, stepKind, affectedUser,status, invoiceToWorkflowRuleConversionRate);
                currentSteps.AddRange(newSteps);
            }

            // First throws if no live TemporaryRejected step exists. Because the query is
            // deferred, these three lookups already include the regenerated steps.
            var validationStepTemporayRejected = validationStepsNotDeleted.First(s => s.Status.Code == StatusCode.TemporaryRejected);

            // The earliest-created approval step still waiting, or null when none is pending.
            var validationStepForApprovalWaiting = validationStepsNotDeleted.OrderBy(s => s.CreationDate).FirstOrDefault(s => s.Status.Code == StatusCode.waitingApproval && !s.ValidationDate.HasValue);
            var validationStepAccepted = validationStepsNotDeleted.First(s => s.Status.Code == StatusCode.waitingFullAccounting);

            

            // The default flow, approval before accounting, resumes from the TemporaryRejected
            // step and points next at the first pending approval, or at the accounting step when
            // no approval is pending. When accounting comes first and the accounting step is
            // already validated, that step becomes current instead. Otherwise the accounting step
            // is next.
            if (workflow.ApproveBeforeAccounting ?? true)
            {
                validationStepTemporayRejected.IsActualStatus = true;
                if (validationStepForApprovalWaiting != null)
                    validationStepForApprovalWaiting.IsNextStatus = true;
                else
                    validationStepAccepted.IsNextStatus = true;
            }
            else if (validationStepAccepted.ValidationDate.HasValue)
            {
                validationStepAccepted.IsActualStatus = true;
                if (validationStepForApprovalWaiting != null)
                    validationStepForApprovalWaiting.IsNextStatus = true;
                else
                    validationStepAccepted.IsNextStatus = true;
            }
            else
            {
                validationStepTemporayRejected.IsActualStatus = true;
                validationStepAccepted.IsNextStatus = true;
            }

            return currentSteps;
        }

        /// <summary>
        /// Returns the dispute step after checking that the dispute can be left. Only a current,
        /// validated ApprovalRefused step counts, so a definitive FullyRejected dispute cannot be
        /// left here. A live next step waiting for approval or accounting must also exist.
        /// </summary>
        private ExpenseReportValidationStepModel validateDisputeExit(List<ExpenseReportValidationStepModel> steps)
        {
            if (steps == null)
                throw new ArgumentNullException(nameof(steps));

            var nonDeletedSteps = steps.Where(s=>!s.Deleted.HasValue);

            var disputeStep = nonDeletedSteps.FirstOrDefault(s => s.IsActualStatus && s.ValidationDate.HasValue && s.Status.Code == StatusCode.ApprovalRefused);
            if (disputeStep == null)
                throw new obsarioException("not in dispute") { ErrorCode = obsarioErrorCode.wrong_state };

            var currentDisputeStep = disputeStep;
            var nextStep = nonDeletedSteps.FirstOrDefault(s => s.IsNextStatus == true && (s.Status.Code == StatusCode.waitingApproval || s.Status.Code == StatusCode.waitingFullAccounting));
            if (nextStep == null)
                throw new obsarioException("next step not found or in invalid sate") { ErrorCode = obsarioErrorCode.wrong_state };

            // Any one of four grants is enough: having created the dispute, belonging to the
            // accountant service for the next step's status, or holding either of the two named
            // rights.
            var currentUserIsTheCreatorOfDispute = currentDisputeStep.CreationUserID == connectedUser.ID;
            var currentUserIsAnAccountant = connectedUser.IsPartOfInvoiceAccountantService(nextStep.Status.Code);
            var currentUserManageDispute = connectedUser.Can("CanManageDisputeSupplierInvoice");
            var currentUserManageSettingsAndCanExitDispute = connectedUser.Can("CanDefineSupplierInvoiceSettings");

            if (!currentUserIsTheCreatorOfDispute 
                && !currentUserIsAnAccountant 
                && !currentUserManageDispute
                && !currentUserManageSettingsAndCanExitDispute)
                throw new obsarioException("not allowed to exit dispute") { ErrorCode = obsarioErrorCode.not_enough_rights_to_accomplish_the_requested_action };

            return disputeStep;
        }

        /// <summary>
        /// Builds new validation steps from the workflow steps, keeping only those whose KindOfStep
        /// equals stepKind, or all of them when stepKind is null. The amount given to every rule is
        /// the sum of AmountTTC over the whole expense list the caller passed.
        /// </summary>
        private IEnumerable<ExpenseReportValidationStepModel> newValidationTrack(ExpenseReportModel report, List<ExpenseModel> expenses, List<WorkflowStepModel> steps, string stepKind, UserModel affectedUser, List<StatusModel> status, decimal invoiceToWorkflowRuleConversionRate)
        {
            var reportAmount = expenses.Sum(e => e.AmountTTC);
            var validationSteps = new List<ExpenseReportValidationStepModel>();
            foreach (var workflowStep in steps.Where(s => stepKind == null || s.KindOfStep == stepKind))
            {
                // Use only the last step to get user group corresponding to the step
                var lastStep = validationSteps.LastOrDefault();
                // reportManager may return null for a workflow step, which adds nothing. The last
                // step built so far is passed so the next step can follow it.
                var newValidationSteps = reportManager.GetValidationSteps(report, reportAmount, expenses, workflowStep, invoiceToWorkflowRuleConversionRate, status, lastStep, affectedUser);
                if (newValidationSteps != null)
                {
                    // Convert enum.Status as StatusModel
                    newValidationSteps.ForEach(delegate(ExpenseReportValidationStepModel step)
                    {
                        // First throws if a returned StatusID is missing from the status list.
                        step.Status = status.First(s => s.ID == step.StatusID);
                    });

                    validationSteps.AddRange(newValidationSteps);
                }
            }

            return validationSteps;
        }

        /// <summary>
        /// Conversion between devise au jour de comptabilisation et devise de la règle
        /// </summary>
        async private Task<decimal> invoiceToWorkflowRuleConversionRateAsync(InvoiceModel invoice, List<ExpenseModel> expenses, List<WorkflowStepModel> workflowSteps)
        {
            // The invoice currency is the first non-zero DeviseID among the expenses; with a null
            // expense list it is null and the rate stays 1.
            var invoiceCurrencyId = expenses?.Select(e => e.DeviseID)?.FirstOrDefault(id => id != default(long));
            if (invoiceCurrencyId != null)
            {
                //On prend un step dont les conditions font référence aux montants ou a des montants.
                var workflowCurrencyId = workflowSteps
                    .Where(s => s.ApplianceAmount.HasValue &&
                           (s.ConditionType == "ReportAmount" || s.ConditionType == "Limit"))
                    .Select(s => s.DeviseID)
                    .FirstOrDefault();

                // Converts only when a rule currency was found and it differs from the invoice
                // currency. Example: invoice expenses in EUR and an amount rule in USD give
                // today's EUR to USD rate for the affected user. Matching currencies, or a
                // workflow with no amount rule, give 1.
                if (workflowCurrencyId != null && invoiceCurrencyId.Value != workflowCurrencyId.Value)
                {
                    var invoiceCurrencyCode = appManager.GetDevise(invoiceCurrencyId.Value).Code;
                    var workflowCurrencyCode = appManager.GetDevise(workflowCurrencyId.Value).Code;

                    return await rateService.GetAsync(
                        dbProvider.GetDbName,
                        invoiceCurrencyCode,
                        workflowCurrencyCode,
                        DateTime.Now,
                        invoice.AffectedUserID);
                }
            }

            return 1;
        }

        /// <summary>
        /// Validation is done first; the invoice is then reloaded so that the notification and the
        /// returned list reflect the steps that validation wrote.
        /// </summary>
        public List<ExpenseReportValidationStepModel> Approve(int invoiceID, int? realUserID)
        {
            reportManager.Validate(invoiceID, DateTime.Now, realUserID);

            var invoice = invoiceProvider.GetInvoice(invoiceID);
            var validationSteps = invoice.ExpenseReportValidationSteps;
            notificationManager.NotifyNextStep(invoiceID, validationSteps);

            return validationSteps;
        }

        /// <summary>
        /// Each invoice is approved on its own. A failure is logged and reported as Success =
        /// false, and neither stops the loop nor undoes invoices already approved. The result has
        /// one entry per ID, in input order.
        /// </summary>
        public List<BulkApprovalResultModel> BulkApprove(int[] invoiceIDs, int? realUserID)
        {
            var bulkApprovalResult = new List<BulkApprovalResultModel>();

            foreach (var invoiceID in invoiceIDs)
            {
                try
                {
                    Approve(invoiceID, realUserID);
                    bulkApprovalResult.Add(new BulkApprovalResultModel() { InvoiceID = invoiceID, Success = true });
                }
                catch (Exception ex)
                {
                    traceService.Error(ex, connectedUser.Mail, new TraceAccount(connectedUser.AccountID, connectedUser.DbName));
                    bulkApprovalResult.Add(new BulkApprovalResultModel() { InvoiceID = invoiceID, Success = false });
                }
            }
            return bulkApprovalResult;
        }

        /// <summary>
        /// Records a payment: sets the payment date, clears the due-date reminder, and keeps the
        /// bank transfer date only for BankTransfer invoices. It adds a validated payment step
        /// flagged neither current nor next, merges the steps, then saves the invoice. The saved
        /// model is returned, which is what BulkPay reads.
        /// </summary>
        public InvoiceModel Pay(int invoiceID, DateTime paiementDate, StatusModel paymentStatus, int? realUserID, DateTime? bankTransferDate=null)
        {
            var invoice = this.invoiceProvider.GetInvoice(invoiceID);

            invoice.PaymentDate = paiementDate;
            invoice.DueDateReminderDate = null;
            if(invoice.PaymentMethodType == "BankTransfer")
                invoice.BankTransferDate = bankTransferDate;

            var step = new ExpenseReportValidationStepModel()
            {
                ID = 0,
                UniqueID = context.NewGuid(),
                ExpenseReportID = invoiceID,
                CreationUserID = connectedUser.ID,
                CreationDate = DateTime.Now,
                Status = paymentStatus,
                StatusID = paymentStatus.ID,
                ValidationUserID = connectedUser.ID,
                RealValidationUserID = realUserID,
                ValidationDate = DateTime.Now,
                IsActualStatus = false,
                IsNextStatus = false
            };

            invoice.ExpenseReportValidationSteps.Add(step);
            reportProvider.MergeSteps(invoiceID, invoice.ExpenseReportValidationSteps);

            return invoiceManager.SaveInvoiceAfterPaymentAction(invoice);
        }

        /// <summary>
        /// Pays every invoice inside one transaction, then runs the accounting and bank-transfer
        /// process for the whole batch. An empty list skips that process and returns null. Any
        /// exception is logged and rethrown before Commit is reached.
        /// </summary>
        public InvoicePaymentDisplayModel BulkPay(List<int> invoiceIDs, DateTime paiementDate, DateTime? bankTransferDate, CompanyAccountNumberModel companyAccountNumber, int? realUserID)
        {
            InvoicePaymentDisplayModel invoicePaymentDisplayModel = null;

            try
            {
                var invoicesOfBankTransfer=new List<int>();
                var paymentStatus = this.appManager.GetStatus().FirstOrDefault(s=>s.Code==StatusCode.Paid);
                var account = appManager.GetAccount(connectedUser.AccountID);
                int? companyId = null;

                // all or nothing.
                using (var transaction = this.dbProvider.BeginTransaction())
                {
                    foreach (var invoiceID in invoiceIDs)
                    {
                        var result = this.Pay(invoiceID, paiementDate, paymentStatus, realUserID, bankTransferDate);
                        // The company is taken from the first paid invoice and kept for the whole
                        // batch.
                        companyId = companyId ?? result.CompanyID; // Query company

                        auditProvider.ResetAuditEntriesGroupID(); //sanité
                        // Only bills paid by bank transfer are gathered for the transfer part of
                        // PaymentProcess; every ID is still passed as paid.
                        if(result.Type == "Bill" && result.PaymentMethodType == "BankTransfer")
                        {
                            invoicesOfBankTransfer.Add(invoiceID);
                        }
                    }

                    if (invoiceIDs.Any())
                    {
                        invoicePaymentDisplayModel = invoiceAccountingAndBankTransferManager.PaymentProcess(paiementDate, bankTransferDate, DateTime.Now, invoiceIDs, invoicesOfBankTransfer, companyAccountNumber?.ID, companyId, account);
                    }

                    transaction.Commit();
                }
            }
            catch (Exception ex)
            {
                traceService.Error(ex, connectedUser.Mail, new TraceAccount(connectedUser.AccountID, connectedUser.DbName));
                throw;
            }

            return invoicePaymentDisplayModel;
        }

        public List<AccountingExportFileModel> GetPaymentFiles(int paymentID)
        {
            return this.invoiceProvider.GetPaymentFiles(paymentID);
        }

        /// <summary>
        /// Submission is awaited before the invoice is reloaded, so the notification goes to the
        /// validator of the freshly built track.
        /// </summary>
        public async Task SubmitAsync(ReportIDModel reportIDModel)
        {
            await reportManager.Submit(reportIDModel);
            var validationSteps = this.invoiceProvider.GetInvoice(reportIDModel.ID).ExpenseReportValidationSteps;
            notificationManager.NotifyNextStep(reportIDModel.ID, validationSteps);  
        }

        public void Transfer(InvoiceTransferApprovalQueryOptions options)
        {
            invoiceProvider.Transfer(options);
        }

        /// <summary>
        /// Undoes an accounting entry. The invoices are grouped by workflow so each workflow is
        /// loaded once, and their steps are reset before the accounting is deleted, all in one
        /// transaction. WorkflowID.Value throws if an invoice has none.
        /// </summary>
        public async Task DeleteAccountingAsync(int accountingID)
        {
            var invoicesGroupByWorkflowID = invoiceProvider.GetAccountingInvoices(accountingID).GroupBy(i => i.WorkflowID.Value);
            var status = appManager.GetStatus();

            using (var trans = dbProvider.BeginTransaction())
            {
                foreach (var invoices in invoicesGroupByWorkflowID)
                {
                    await refreshInvoicesStepsAsync(status, invoices.Key, invoices.ToList());
                }

                await invoiceProvider.DeleteAccountingAsync(accountingID);
                trans.Commit();
            }
        }

        /// <summary>
        /// Undoes a payment. For each invoice the payment step and dates are cleared, the steps
        /// merged and the invoice saved; the payment itself is deleted last. The whole run shares
        /// one transaction committed at the end.
        /// </summary>
        public async Task DeletePaymentAsync(int paymentID)
        {
            var invoices = invoiceProvider.GetPaymentInvoices(paymentID);

            using (var trans = dbProvider.BeginTransaction())
            {
                foreach (var invoice in invoices)
                {
                    var validationSteps = deletePaymentStepAndDates(invoice);
                    reportProvider.MergeSteps(invoice.ID, validationSteps);
                    invoiceManager.SaveInvoiceAfterPaymentAction(invoice);
                    // sanity (if save does not reset it as it would be done during a commit() )
                    auditProvider.ResetAuditEntriesGroupID();
                }

                await invoiceProvider.DeletePaymentAsync(paymentID);
                trans.Commit();
            }
        }

        public async Task CreateNewConnectorAttemptAsync(string documentID)
        {
            await this.invoiceProvider.CreateNewConnectorAttemptAsync(documentID);
        }

        /// <summary>
        /// Throws through businessLogic when the invoice cannot be recalled; returning normally
        /// means the recall may go ahead.
        /// </summary>
        [ErrorContextResolver]
        public void RecallValidate(int invoiceID)
        {
            var invoice = invoiceManager.Get(invoiceID);
            businessLogic.ValidateInvoiceRecall(invoice, appManager);
        }

        [ErrorContextResolver]
        public List<ExpenseReportValidationStepModel> Recall(int invoiceID, int? realUserID, string comment, DateTime date, string uniqueID)
        {
            // The check runs first, so the provider recall happens only for an invoice that passed
            // it.
            RecallValidate(invoiceID);
            return invoiceProvider.Recall(invoiceID, comment, date, uniqueID, realUserID);
        }

        /// <summary>
        /// ToList copies the list but not its items, so the Deleted date is set on the invoice's
        /// own payment step. First throws if there is no live Paid step.
        /// </summary>
        private List<ExpenseReportValidationStepModel> deletePaymentStepAndDates(InvoiceModel invoice)
        {
            var steps = invoice.ExpenseReportValidationSteps.ToList();
            steps.First(s => s.Status.Code == StatusCode.Paid && !s.Deleted.HasValue).Deleted = DateTime.Now;
            invoice.PaymentDate = null;
            invoice.BankTransferDate = null;
            return steps;
        }

        /// <summary>
        /// Resets the steps of invoices that share one workflow. A full rebuild happens only when
        /// accounting comes before approval and an approver has already validated. Example:
        /// ApproveBeforeAccounting false with a validated approval step rebuilds the whole track.
        /// ApproveBeforeAccounting unset, or no approval yet, only recreates the accounting step.
        /// </summary>
        private async Task refreshInvoicesStepsAsync(List<StatusModel> status, int workflowID, List<InvoiceModel> invoices)
        {
            var workflow = workflowManager.GetWorkflow(workflowID, false);

            var approvalBeforeAccounting = workflow.ApproveBeforeAccounting ?? true;

            foreach (var invoice in invoices)
            {
                List<ExpenseReportValidationStepModel> steps;

                // Only refresh steps if already validated by the manager
                var haveBeenAlreadyValidatedByApprover = invoice.ExpenseReportValidationSteps.Any(s => s.Status.Code == StatusCode.waitingApproval && !s.Deleted.HasValue && s.ValidationDate.HasValue);
                if (!approvalBeforeAccounting && haveBeenAlreadyValidatedByApprover)
                {
                    steps = await resfreshValidationStepsAsync(status, invoice, workflow);
                }
                else
                {
                    steps = refreshAccountingStep(invoice);
                }

                // Merge back steps.
                var validationTrack = reportProvider.MergeSteps(invoice.ID, steps);
                notificationManager.NotifyNextStep(invoice.ID, validationTrack);
            }
        }

        /// <summary>
        /// Clears both flags on every step, deleted ones included, and soft-deletes the live
        /// accounting step; First throws if there is none. The last validated step becomes current
        /// again.
        /// </summary>
        private List<ExpenseReportValidationStepModel> refreshAccountingStep(InvoiceModel invoice)
        {
            var steps = invoice.ExpenseReportValidationSteps.ToList();
            steps.ForEach(s =>{
                s.IsActualStatus = false;
                s.IsNextStatus = false; // erase isNextStatus, because we can't have 2 IsNextStatus
            });
            var currentAccountingStep = steps.First(s => s.Status.Code == StatusCode.waitingFullAccounting && !s.Deleted.HasValue);
            currentAccountingStep.Deleted = DateTime.Now;
            var previousValidatedStep = _GetLastValidatedStep(steps);
            previousValidatedStep.IsActualStatus = true;

            // Add copy of the non validated step.
            var newAccountingStep = new ExpenseReportValidationStepModel
            {
                ExpenseReportID = currentAccountingStep.ExpenseReportID,
                IsActualStatus = false,
                IsNextStatus = true, // accounting operation pending,
                StatusID = currentAccountingStep.StatusID,
                HaveToBeValidatedBy = currentAccountingStep.HaveToBeValidatedBy,
                HaveToBeValidatedUserID = currentAccountingStep.HaveToBeValidatedUserID,
                CreationDate = DateTime.Now,
                CreationUserID = connectedUser.ID,
                WorkflowID = currentAccountingStep.WorkflowID,
                UniqueID = context.NewGuid(),
            };

            steps.Add(newAccountingStep);

            return steps;
        }

        /// <summary>
        /// Rebuilds the whole pending track from the workflow, in the same way as a dispute restart
        /// but with the workflow passed in.
        /// </summary>
        private async Task<List<ExpenseReportValidationStepModel>> resfreshValidationStepsAsync(List<StatusModel> status, InvoiceModel invoice, WorkflowModel workflow)
        {
            var affectedUser = userProvider.GetUser(invoice.AffectedUserID, fetchUserGroups: false);
            var expenses = expenseProvider.GetExpenses(new ExpenseQueryOptions() { ReportID = invoice.ID, Details = true });
            expenses.AddRange(expenseProvider.GetExpenses(new ExpenseQueryOptions() { ReportID = invoice.ID }));

            var workflowSteps = workflowManager.GetWorkflowSteps(invoice.WorkflowID.Value, false, true);
            workflowSteps = workflowManager.ApplyCustomWorkflowSteps(workflowSteps,expenses,invoice.CompanyID, "SupplierInvoices");
            workflowSteps = workflowManager.OrderWorkflowStep(workflowSteps, workflow);

            var invoiceToWorkflowRuleConversionRate = await invoiceToWorkflowRuleConversionRateAsync(invoice, expenses, workflowSteps);

            var steps = invoice.ExpenseReportValidationSteps;

            // Erase all next steps statuses.
            foreach (var step in steps.Where(s=>!s.Deleted.HasValue).Where(s => s.Status.Code == StatusCode.waitingApproval || s.Status.Code == StatusCode.waitingFullAccounting).ToList())
            {
                step.IsActualStatus = false;
                step.IsNextStatus = null;
                step.Deleted = DateTime.Now;
            }

            // stepKind null rebuilds every workflow step.
            var newSteps = newValidationTrack(invoice, expenses, workflowSteps, null, affectedUser,status, invoiceToWorkflowRuleConversionRate);
            steps.AddRange(newSteps);

            var lastValidatedStep = _GetLastValidatedStep(steps);
            lastValidatedStep.IsActualStatus = true;

            // The first live accounting-wait step, which must exist among the rebuilt steps or
            // First throws, becomes the next step.
            var waitingAccounting = steps.First(s => s.Status.Code == StatusCode.waitingFullAccounting && !s.Deleted.HasValue);
            waitingAccounting.IsNextStatus = true;

            return steps;
        }
    }
}
