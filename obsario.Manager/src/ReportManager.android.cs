/*
 * Manages expense reports and mission orders from listing to accounting, passing most storage and
 * state changes to the injected providers. Listed reports get their currency symbols, a translated
 * status label and a default name before they are returned. Submission always runs check first.
 * PrepareSubmit then moves expenses that match a split step into new reports, submits those, and
 * builds the ordered validation steps; the provider's Submit applies them using the WorkflowID
 * that PrepareSubmit has just saved on the report. Validation, completion and accounting validate
 * through businessLogic, call the provider, and send mails grouped by recipient.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using ZendaNoFramework;
using obsario.Model;
using obsario.Model.Models;
using obsario.Provider;
using System.Threading.Tasks;
using obsario.Exceptions;
using obsario.common;
using obsario.common.Helpers;
using System.Diagnostics;
using obsario.Attributes;
using obsario.Services;
using obsario.Validation;

namespace obsario.Manager
{
    public class ReportManager : BaseManager, IReportManager, In2fManager
    {
        #region Injections
        /// <summary>
        /// None of the InjectField fields is assigned in this class, so each one must be set from
        /// outside before any method that reads it runs.
        /// </summary>
        [InjectField]
        private IReportProvider reportProvider;

        [InjectField]
        private IReportTypeProvider reportTypeProvider;

        [InjectField]
        private IExpenseProvider expenseProvider;

        [InjectField]
        private ICategoryProvider categoryProvider;

        [InjectField]
        private IUserProvider userProvider;

        [InjectField]
        private IVehicleProvider vehicleProvider;

        [InjectField]
        private IAppManager appManager;

        [InjectField]
        private ConnectedUser connectedUser;

        [InjectField]
        private IDbProvider dbProvider;

        [InjectField]
        private ISyncManager syncManager;

        [InjectField]
        private BusinessLogic businessLogic;

        [InjectField]
        private In2fContext context;

        [InjectField]
        private IDocumentManager documentManager;

        [InjectField]
        private IAdvancePaymentProvider advancePaymentProvider;

        [InjectField]
        private ITranslationProvider translationProvider;

        [InjectField]
        private IWorkflowManager workflowManager;
        #endregion

        #region private methods

        /// <summary>
        /// Fills display fields in place on each report and returns a new list that holds the same
        /// objects. It builds the status code to label table once per call, in the connected user's
        /// culture, and reuses it for every report.
        /// </summary>
        private List<ReportDisplayModel> getModels(ExpenseReportQueryOptions options, List<ReportDisplayModel> reports)
        {
            var status = appManager.GetStatus().Select(s => new KeyValuePair<StatusCode, string>(s.Code, appManager.Translate(s.TradCode, connectedUser.Culture))).ToList();
            var paying = appManager.Translate("PAYING", connectedUser.Culture);
            var validated = appManager.Translate("VALIDATED", connectedUser.Culture);
            var expired = appManager.Translate("EXPIRED", connectedUser.Culture);

            foreach (var r in reports)
            {
                // A DeviseID missing from appManager.Devises leaves Currency as it was, and the
                // same goes for the advance request currency below.
                DeviseModel currency = appManager.Devises.FirstOrDefault(d => d.ID == r.DeviseID);
                if (currency != null)
                {
                    r.Currency = currency.Sigle;
                }
                if (r.AdvanceRequestDeviseID.HasValue)
                {
                    DeviseModel advanceRequestCurrency = appManager.Devises.FirstOrDefault(d => d.ID == r.AdvanceRequestDeviseID);
                    if (advanceRequestCurrency != null)
                    {
                        r.AdvanceRequestCurrency = advanceRequestCurrency.Sigle;
                    }
                }

                // A mission order waiting for its final step counts as validated up to and
                // including its expiry date, and as expired from the next day. With an expiry on
                // the 10th, it reads validated on the 10th and expired on the 11th.
                if (r.ReportMasterType == "MissionOrders" && r.StatusCode == StatusCode.WaitingBilan && r.MissionOrderConsideredExpiredDate != null && DateTime.Today <= r.MissionOrderConsideredExpiredDate.Value)
                {
                    r.StatusName = validated;
                }
                else if (r.ReportMasterType == "MissionOrders" && r.StatusCode == StatusCode.WaitingBilan && r.MissionOrderConsideredExpiredDate != null && DateTime.Today > r.MissionOrderConsideredExpiredDate.Value)
                {
                    r.StatusName = expired;
                }
                else
                {
                    // For any other report waiting for its final step, the paying label is shown
                    // only while the considered-paid date is still in the future (strictly later
                    // than today) and the company flag is not true; a null flag counts as not set.
                    if (r.StatusCode == StatusCode.WaitingBilan && r.ReportConsideredPaidDate != null && DateTime.Today < r.ReportConsideredPaidDate.Value && !(r.CompanyIsExpertComptableClient.HasValue && r.CompanyIsExpertComptableClient.Value))
                    {
                        r.StatusName = paying;
                    }
                    else
                    {
                        // First throws InvalidOperationException when a report's StatusCode has no
                        // entry in appManager.GetStatus.
                        r.StatusName = status.First(d => d.Key == r.StatusCode).Value;
                    }
                }

                // Only reports in the Saved status are marked Active.
                r.Active = r.StatusCode == StatusCode.Saved;

                if (String.IsNullOrWhiteSpace(r.Name))
                {
                    // This uses the one-argument Translate overload, so no culture is passed here.
                    // The check method compares a report's name with this same text to decide that
                    // the report has no title.
                    r.Name = appManager.Translate("NOT_SPECIFIED");
                }
            }
            return reports.ToList();
        }

        #endregion

        #region public methods
        public List<ReportDisplayModel> GetModels(ExpenseReportQueryOptions options)
        {
            var reports = reportProvider.GetModels(options);
            return this.getModels(options, reports);
        }

        public List<ReportDisplayModel> GetValidatedMissionOrderModels(int userID)
        {
            var reports = reportProvider.GetValidatedMissionOrderModels(userID);
            // The user ID goes into the options only so the shared step that fills display fields
            // can be reused; the reports come from the provider call above.
            return this.getModels(new ExpenseReportQueryOptions { UserID = userID }, reports);
        }

        public ReportDisplayModel GetModel(int id)
        {
            return this.GetModel(id, false);
        }

        public ReportDisplayModel GetModel(int id, bool includeDeleted)
        {
            ExpenseReportQueryOptions options = new ExpenseReportQueryOptions { ID = id, IncludeDeleted = includeDeleted };
            // Goes through GetModels, so the returned report already has its currency symbol,
            // status label and default name filled in.
            var reports = GetModels(options);

            // Both zero matches and more than one match end in the exception below, so callers
            // must catch it when an ID may not exist.
            if (reports.Count == 1)
            {
                return reports[0];
            }
            throw new InvalidOperationException("Too many values, or none. No match for report " + id);
        }

        /// <summary>
        /// Loads the full report and drops the validation steps whose Deleted is set, so callers
        /// only ever see live steps. Returns null when the provider finds nothing.
        /// </summary>
        public ExpenseReportModel Get(int id)
        {
            Stopwatch stopwatch = Stopwatch.StartNew();
            var report = reportProvider.Get(id);
            stopwatch.Stop();
            // The loop walks backwards so that removing a step does not shift the positions of the
            // steps it has not visited yet.
            if (report != null && report.ExpenseReportValidationSteps.Any())
            {
                // Suppression des étapes supprimées
                for (int i = report.ExpenseReportValidationSteps.Count - 1; i >= 0; i--)
                {
                    var step = report.ExpenseReportValidationSteps.ElementAt(i);
                    if (step.Deleted.HasValue)
                    {
                        report.ExpenseReportValidationSteps.Remove(step);
                    }
                }
            }
            return report;
        }

        public string GetNextReference(int reportID)
        {
            // Expects the last reference in the form '#' followed by a number, as in "#7", which
            // gives "#8". A null or empty reference starts the count at "#1". int.Parse throws
            // FormatException when the text after the first character is not an integer.
            string reference = reportProvider.GetLastReference(reportID);

            if (string.IsNullOrEmpty(reference))
            {
                return "#1";
            }
            else
            {
                reference = reference.Substring(1);
                return "#" + (int.Parse(reference) + 1);
            }
        }

        [ErrorContextResolver]
        public void Save(ExpenseReportModel report)
        {
            Stopwatch stopwatch = Stopwatch.StartNew();

            #region validation
            businessLogic.Validate(report.ID);
            #endregion

            ExpenseReportModel t = null;
            string reportOldName = null;

            bool newReport = true;
            // An ID above zero means the report already exists, so its stored copy is fetched for
            // the comparison below.
            if (report.ID > 0)
            {
                t = Get(report.ID);
                reportOldName = t.Name;

                newReport = false;
            }

            // The provider save runs inside the sync transaction and is committed before any mail
            // is sent or any expense is created.
            using (ISyncTransaction transaction = syncManager.CreateTransaction(report))
            {
                reportProvider.Save(report);
                transaction.Commit();
            }

            if (!string.IsNullOrEmpty(reportOldName))
            {
                // Names are compared after trimming and lowering case, so " Trip " and "trip"
                // count as the same name and send no mail; a null new name counts as empty.
                if (reportOldName.ToLower().Trim() != (report.Name ?? string.Empty).ToLower().Trim())
                {
                    // The int cast compares positions in StatusCode, so any status after Saved
                    // counts. The status is read from the copy loaded before the save.
                    if ((int) t.GetActualStatus() > (int) StatusCode.Saved)
                    {
                        AccountModel account = appManager.GetAccount(connectedUser.AccountID);
                        // The rename mail goes only to Corporate or AdvancedCorporate accounts,
                        // and only when the owner's EmailWhenExpenseIsModified parameter is the
                        // string "true".
                        if(account.Type == "Corporate" || account.Type == "AdvancedCorporate")
                        {
                            UserModel owner = base.DC.Resolve<IUserManager>().GetUser(report.AffectedUserID, false);
                            if (owner.GetParameter(UserParameters.EmailWhenExpenseIsModified) == "true")
                            {
                                base.DC.Resolve<IMailService>().SendReportModified(owner.Mail, owner.Culture, t.Name, connectedUser.DisplayName(), connectedUser.Mail, report.Name);
                            }
                        }
                    }
                }
            }


            stopwatch.Stop();

            // Automatic expenses are created only for a new report and never on the RestService
            // platform. report.ID is read after the provider save.
            if (newReport && context.Platform != obsarioPlatform.RestService)
            {
                stopwatch.Restart();
                // Création des dépenses automatiques si nécessaire
                List<ExpenseCategoryModel> categories = categoryProvider.GetCategoriesIdWithAutoCreatedExpenses(report.ExpenseReportTypeID);
                if (categories.Any())
                {
                    IExpenseManager expenseManager = DC.Resolve<IExpenseManager>();
                    // les categories et éventuelles colonnes des tableaux sont rattachés au report pour pouvoir ajouter des dépenses, mais les enregistrements bdd ne sont pas sauvegardés
                    foreach (ExpenseCategoryModel category in categories)
                    {
                        // Each category adds AutoCreateExpenseCount expenses; a category that
                        // returns a null count throws InvalidOperationException from Value.
                        for (int i = 0; i < category.AutoCreateExpenseCount.Value; i++)
                        {
                            // Task.Run followed by Wait blocks this thread until the async
                            // creation ends; an error comes back wrapped in an AggregateException.
                            var task = Task.Run(async () => await expenseManager.CreateExpense(report.AffectedUserID, report.ID, category.ID));
                            task.Wait();
                            var expense = task.Result;

                            expenseManager.Save(expense);
                        }
                    }

                    // AutoCreatedExpenses is filled with every expense view of the report, and
                    // only when at least one category was found.
                    report.AutoCreatedExpenses = expenseManager.GetExpenseViews(new ExpenseQueryOptions
                    {
                        ReportID = report.ID
                    });

                    stopwatch.Stop();
                }
            }
        }

        [ErrorContextResolver]
        public List<int> Delete(ReportIDModel report)
        {
            businessLogic.Validate(report.ID);

            using (ISyncTransaction transaction = syncManager.CreateTransaction(report))
            {
                // Suppression des dépenses et nuitées HOTEL du rapport si nécessaire
                IDailyAllowanceManager dailyAllowanceManager = DC.Resolve<IDailyAllowanceManager>();
                // The per diem expenses are removed before the provider delete, which returns the
                // expenses removed with the report.
                dailyAllowanceManager.DeleteExpensePerDiemExpensesFromReport(report);

                List<ExpenseModel> expenses = reportProvider.Delete(report.ID);

                // Récupération des reports concernés
                var reportsIDs = new List<int>();
                // CalculateRules is called again for the date, category and user of each deleted
                // expense. The ExpenseReportID of each result that has one is collected, because
                // those reports may need recalculating.
                expenses.ForEach(e => DC.Resolve<IExpenseManager>().CalculateRules(new CalculateRuleOptions { ControlDate = e.ExpenseDate, ControlCategory = e.ExpenseCategoryID, AffectedUserID = e.AffectedUserID }).Where(e2 =>
                    e2.ExpenseReportID != null).Select(e2 => e2.ExpenseReportID).Distinct().ToList().ForEach(i =>
                    {
                        // This check keeps each ID once across all the deleted expenses, not only
                        // within one expense's results.
                        if (!reportsIDs.Contains(i.Value))
                        {
                            reportsIDs.Add(i.Value);
                        }
                    }));
                // The commit comes before the return, so the caller gets the IDs only after the
                // deletion has been recorded.
                transaction.Commit();

                return reportsIDs;
            }
        }

        /// <summary>
        /// Turns one workflow step into one validation step for this report, or returns null when
        /// the step is skipped, already covered by the step before it, or has no manager to point
        /// to. Amounts are multiplied by rate to bring them into the currency of the step's
        /// threshold.
        /// </summary>
        private ExpenseReportValidationStepModel getValidationStep(ReportDisplayModel report, List<ExpenseModel> expenses, WorkflowStepModel step, decimal rate, List<StatusModel> status, ExpenseReportValidationStepModel lastStep, UserModel user)
        {
            string haveToBeValidatedType = step.Type;
            int? haveToBeValidatedUserID = step.UserID;

            // Without a ConditionType the step keeps its own Type and UserID; a satisfied
            // condition replaces them with the ConditionSatisfied values.
            if (!string.IsNullOrEmpty(step.ConditionType))
            {
                decimal? reportAmount;

                switch (step.ConditionType)
                {
                    case "ReportAmount":
                        // Example: AmountTTC 500 and rate 1.1 give 550, so a threshold of 500 is
                        // reached (>=). When either side is null the lifted comparison is false
                        // and the condition is not met.
                        reportAmount = report.AmountTTC * rate;

                        if (reportAmount >= step.ApplianceAmount)
                        {
                            haveToBeValidatedType = step.ConditionSatisfiedType;
                            haveToBeValidatedUserID = step.ConditionSatisfiedUserID;
                        }
                        break;
                    case "Reimbursable":
                        // ApplianceAmount 1 means the step looks for reimbursable expenses and any
                        // other value looks for non-reimbursable ones; one matching expense is
                        // enough. A null IsReimbursable counts as false.
                        var isReimbursable = step.ApplianceAmount == 1;

                        if (expenses.Any(e => e.IsReimbursable.GetValueOrDefault() == isReimbursable))
                        {
                            haveToBeValidatedType = step.ConditionSatisfiedType;
                            haveToBeValidatedUserID = step.ConditionSatisfiedUserID;
                        }
                        break;
                    case "Rebillable":
                        var isRebillable = step.ApplianceAmount == 1;

                        if (expenses.Any(e => e.IsRebillable.GetValueOrDefault() == isRebillable))
                        {
                            haveToBeValidatedType = step.ConditionSatisfiedType;
                            haveToBeValidatedUserID = step.ConditionSatisfiedUserID;
                        }
                        break;
                    case "Limit":
                        if (expenses.Any(e =>
                        {
                            // The amount over the limit is AmountTTC minus
                            // AmountReimbursableEffective, converted with rate. For 120 minus 100
                            // at rate 1 it is 20, which is above a threshold of 10; the test is
                            // strictly greater.
                            var reimbursableAmount = e.AmountTTC - e.AmountReimbursableEffective;
                            var alertAmount = reimbursableAmount * rate;

                            return alertAmount > step.ApplianceAmount;
                        }))
                        {
                            haveToBeValidatedType = step.ConditionSatisfiedType;
                            haveToBeValidatedUserID = step.ConditionSatisfiedUserID;
                        }
                        break;
                    case "AxeValues":
                        // The axe values are tried in order and the first match wins, using that
                        // entry's own Type and UserID. An entry matches if an expense carries its
                        // value, or if the entry has no value and some expense has nothing on that
                        // axe. When nothing matches, the step keeps its default Type and UserID.
                        foreach (WorkflowStepAxeValeurModel av in step.AxeValues)
                        {
                            if (expenses.Any(ex => ex.ExpensesAxesValeurs.Any(v => v.AxeID == av.AxeID && v.AxeValeurID == av.AxeValeurID)))
                            {
                                haveToBeValidatedType = av.Type;
                                haveToBeValidatedUserID = av.UserID;
                                break;
                            }
                            else if (av.AxeValeurID == null && expenses.Any(ex => !ex.ExpensesAxesValeurs.Any(v => v.AxeID == av.AxeID)))
                            {
                                haveToBeValidatedType = av.Type;
                                haveToBeValidatedUserID = av.UserID;
                                break;
                            }
                        }
                        break;

                    default:
                        // A ConditionType with no case here stops the whole submission with
                        // InvalidOperationException.
                        throw new InvalidOperationException("Unknown workflowstep condition");
                }
            }

            // Approval maps to WaitingApprobation and Check to WaitingValidation; every other
            // KindOfStep, including Payment, maps to WaitingBilan.
            StatusCode statusCode = step.KindOfStep == "Approval" ? StatusCode.WaitingApprobation : step.KindOfStep == "Check" ? StatusCode.WaitingValidation : StatusCode.WaitingBilan;

            ExpenseReportValidationStepModel etape = null;
            // The type "Skip" yields null, so no step is produced for this workflow step.
            if (haveToBeValidatedType != "Skip")
            {
                etape = new ExpenseReportValidationStepModel()
                {
                    ExpenseReportID = (int)report.ID,
                    CreationDate = DateTime.Now,
                    CreationUserID = connectedUser.ID,
                    HaveToBeValidatedBy = haveToBeValidatedType == "SpecificManager" || haveToBeValidatedType == "SpecificComptable" ? "SpecificUser" : haveToBeValidatedType,
                    IsActualStatus = false,
                    StatusID = status.First(s => s.Code == statusCode).ID,
                    UniqueID = context.NewGuid()

                };

                if (etape.HaveToBeValidatedBy == "SpecificUser")
                {
                    // An approval step is dropped when the step before it already waits on
                    // step.UserID, so the same user is not asked to approve twice in a row.
                    if (lastStep != null && lastStep.HaveToBeValidatedUserID == step.UserID && step.KindOfStep == "Approval")
                    {
                        return null;
                    }
                    etape.HaveToBeValidatedUserID = haveToBeValidatedUserID;
                }
                else if (etape.HaveToBeValidatedBy == "ManagerN1")
                {
                    // Cas où un N-1 est à true et le N+1 et à N+1 est userNMoins1 = validation déjà faite
                    if (lastStep != null && lastStep.HaveToBeValidatedUserID == user.ManagerID && step.KindOfStep == "Approval")
                    {
                        return null;
                    }

                    // With no ManagerID there is nobody to approve, so the step is dropped rather
                    // than created without a validator.
                    if (user.ManagerID == null)
                    {
                        return null;
                    }

                    etape.HaveToBeValidatedUserID = user.ManagerID;
                }
                else if (etape.HaveToBeValidatedBy == "ManagerN2")
                {
                    if (user.ManagerID.HasValue)
                    {
                        // The manager's own ManagerID is looked up, and that second-level manager
                        // becomes the validator.
                        UserModel manager = userProvider.GetUser(user.ManagerID.Value, false);

                        // Cas où un N-1 est à true et le N-2 et à N-2 est userNMoins1 = validation déjà faite
                        if (lastStep != null && lastStep.HaveToBeValidatedUserID == manager.ManagerID && step.KindOfStep == "Approval")
                        {
                            return null;
                        }

                        if (manager.ManagerID == null)
                        {
                            return null;
                        }

                        etape.HaveToBeValidatedUserID = manager.ManagerID;
                    }
                }
            }
            // A step whose HaveToBeValidatedBy is none of the three cases above is returned with
            // no HaveToBeValidatedUserID set.
            return etape;
        }

        /// <summary>
        /// Returns the expenses that meet a split step's condition. The AxeValues case reads
        /// axeValueCondition for the axe and value to match.
        /// </summary>
        private List<ExpenseModel> getExpenseSatisfyingCondition(List<ExpenseModel> expenses, WorkflowStepModel step, decimal rate, WorkflowStepAxeValeurModel axeValueCondition)
        {
            switch (step.ConditionType)
            {
                case "Reimbursable":
                    var isReimbursable = step.ApplianceAmount == 1;
                    // The same ApplianceAmount rule as in getValidationStep: 1 selects
                    // reimbursable expenses and anything else selects non-reimbursable ones, with
                    // null counting as false.
                    return expenses.Where(e => e.IsReimbursable.GetValueOrDefault() == isReimbursable).ToList();

                case "Rebillable":
                    var isRebillable = step.ApplianceAmount == 1;
                    return expenses.Where(e => e.IsRebillable.GetValueOrDefault() == isRebillable).ToList();

                case "Limit":
                    // Keeps each expense whose converted amount over the limit is strictly above
                    // ApplianceAmount, using the same formula as the Limit case in
                    // getValidationStep.
                    return expenses.Where(e =>
                    {
                        var reimbursableAmount = e.AmountTTC - e.AmountReimbursableEffective;
                        var alertAmount = reimbursableAmount * rate;
                        return alertAmount > step.ApplianceAmount;
                    }).ToList();
                case "AxeValues":
                    // A condition with no value matches expenses that have nothing on that axe;
                    // the second part of the test also keeps expenses whose value on that axe is
                    // null.
                    if(axeValueCondition.AxeValeurID == null)
                    {
                        return expenses.Where(ex => !ex.ExpensesAxesValeurs.Any(v => v.AxeID == axeValueCondition.AxeID) || ex.ExpensesAxesValeurs.Any(v => v.AxeID == axeValueCondition.AxeID && v.AxeValeurID == axeValueCondition.AxeValeurID)).ToList();
                    }
                    // For a condition with a value, the break falls through to the return below,
                    // which keeps the expenses that carry exactly that axe and value.
                    break;
                default:
                    throw new InvalidOperationException("Unknown workflowstep condition");
            }
            return expenses.Where(ex => ex.ExpensesAxesValeurs.Any(v => v.AxeID == axeValueCondition.AxeID && v.AxeValeurID == axeValueCondition.AxeValeurID)).ToList();
        }

        /// <summary>
        /// Builds the steps for the given workflow, which also trims the report's pending steps,
        /// then hands the steps and the workflow ID to the provider.
        /// </summary>
        public async Task ApplyNewWorkflow(int reportID, int workflowId, int? realUserID)
        {
            var steps = await PrepareSubmit(reportID, workflowId);
            reportProvider.Submit(reportID, workflowId, steps, true, realUserID);
        }

        public Task<List<ExpenseReportValidationStepModel>> PrepareSubmit(ReportDisplayModel report, List<ExpenseModel> expenses, UserModel user, int workflowId, int? realUserID, bool? isAutomatic)
        {
            // Forwards the report's ID and workflowId to the ID-based overload, which loads the
            // report, expenses and user itself.
            return this.PrepareSubmit((int)report.ID, workflowId);
        }

        public Task<List<ExpenseReportValidationStepModel>> PrepareSubmit(int reportID)
        {
            // A workflowId of 0 means the workflow is found from the report type, the user profile
            // and the company.
            return this.PrepareSubmit(reportID, 0);
        }

        /// <summary>
        /// Splits off expenses that match split steps into new reports and submits them, then
        /// builds the ordered validation steps of what remains. It also checks the validators and
        /// saves the workflow on the report. The returned list starts with the submission step.
        /// </summary>
        public async Task<List<ExpenseReportValidationStepModel>> PrepareSubmit(int reportID, int workflowId = 0)
        {
            ReportDisplayModel reportModel = this.GetModel(reportID);
            var expenses = expenseProvider.GetExpenses(new ExpenseQueryOptions { ReportID = (int)reportModel.ID });

            // Récupération de l'utilisateur concerné, du workflow et de ses étapes
            UserModel employee = userProvider.GetUser(reportModel.AffectedUserID.Value, false);

            // With the default workflow, a missing workflow profile for this type, company and
            // user profile stops the submission with a translated error.
            if (workflowId == 0)
            {
                if (!reportTypeProvider.WfProfileExists(new ExpenseReportTypeWfProfileModel { ExpenseReportTypeID = reportModel.ExpenseReportTypeID, CompanyID = employee.CompanyID.Value, UserProfileID = employee.UserProfileID }))
                {
                    throw new obsarioException(obsarioErrorCode.ReportSubmit, "REPORT_SUBMIT_ERROR_NO_PROFILE_V2") { AppTradCode = true };
                }
            }

            AccountModel account = appManager.GetAccount(connectedUser.AccountID);
            List<StatusModel> status = appManager.GetStatus();

            // Récupération des étapes du workflow
            List<WorkflowStepModel> steps;
            if (workflowId == 0)
            {
                steps = workflowManager.GetWorkflowSteps(reportModel.ExpenseReportTypeID, employee.UserProfileID, employee.CompanyID.Value, reportModel.ReportMasterType);
            }
            else
            {
                // The steps still to come are dropped: the new workflow's steps take their place.
                ExpenseReportModel current = reportProvider.Get(reportID);
                // Only the current step and the steps already validated are kept. The steps still
                // to come are dropped so that the new workflow's steps can take their place.
                reportProvider.MergeSteps(reportID, current.ExpenseReportValidationSteps.Where(s => s.IsActualStatus || s.ValidationDate != null).ToList());
                steps = workflowManager.GetWorkflowSteps(workflowId, false);
            }

            // A single rate is used for every amount test below, converting the report's currency
            // into the currency of the first step that has an amount condition.
            decimal rate = await getRateAsync(reportModel.DeviseID, steps, (int)reportModel.AffectedUserID);

            // Split steps are handled in ID order, and each one sees only the expenses that
            // earlier splits left behind.
            var stepsToExecute = steps.Where(s => s.Split == true).OrderBy(s => s.ID).ToList();

            foreach(WorkflowStepModel st in stepsToExecute)
            {
                var orderSteps = new List<WorkflowStepAxeValeurModel>();
                // A step with no axe values is tested once against a null condition; a step with
                // axe values is tested once for each value.
                if(st.AxeValues != null && st.AxeValues.Any())
                {
                    orderSteps.AddRange(st.AxeValues);
                }
                else
                {
                    orderSteps.Add(null);
                }

                foreach(WorkflowStepAxeValeurModel av in orderSteps)
                {
                    var expensesSupportingTheStep = getExpenseSatisfyingCondition(expenses, st, rate, av);
                    // A split needs some expenses to match but not all of them. Out of 5 expenses,
                    // 2 matching gives a new report with those 2; 0 or 5 matching leaves them
                    // where they are.
                    if (expensesSupportingTheStep.Any() && expensesSupportingTheStep.Count != expenses.Count)
                    {
                        // The wording is added to the report name to tell the new report apart, as
                        // in the original name, then " - ", then the wording.
                        string wording = "";
                        switch (st.ConditionType)
                        {
                            case "Rebillable":
                                wording = st.ApplianceAmount == 1 ? appManager.Translate("PDF_REBILLABLE") : appManager.Translate("NOT_REBILLABLE");
                                break;
                            case "Reimbursable":
                                wording = st.ApplianceAmount == 1 ? appManager.Translate("EXPENSE_REIMBUSABLE") : appManager.Translate("EXPENSE_NOT_REIMBUSABLE");
                                break;
                            case "Limit":
                                if (st.ApplianceAmount == 0)
                                {
                                    wording = appManager.Translate("FILTER_HAS_PLAFOND_ALERT");
                                }
                                else
                                {
                                    // First throws when the step's DeviseID is not in
                                    // appManager.Devises. The "0.##" format writes 150.5 as
                                    // "150.5" and 200 as "200".
                                    var deviseSigle = appManager.Devises.First(d => d.ID == st.DeviseID).Sigle;
                                    wording = appManager.Translate("EXPENSE_LIMIT_OVERFLOW").Replace("{{amount}}", ((decimal)st.ApplianceAmount).ToString("0.##") + deviseSigle);
                                }
                                break;
                            case "AxeValues":
                                IAxeProvider ac = this.DC.Resolve<IAxeProvider>();
                                AxeModel axe = ac.GetAxe(av.AxeID);
                                string name = appManager.Translate(axe.TradCode);

                                List<CompanyModel> companies = appManager.GetCompanies(new CompanyQueryOptions());
                                // The company name is added in brackets only when more than one
                                // company is returned, so that axes of different companies can be
                                // told apart.
                                if (companies.Count > 1)
                                {
                                    var compName = companies.FirstOrDefault(o => o.ID == axe.CompanyID)?.Name;
                                    name = "[" + compName + "] " + name;
                                }

                                if (av.AxeValeurID == null)
                                {
                                    wording = name + " = " + appManager.Translate("WORKFLOW_AXEVALUE_EMPTY");
                                }
                                else
                                {
                                    AxeValeurAxeModel av2 = ac.GetAxeValeurs(new List<int>() { av.AxeValeurID.Value }).FirstOrDefault();
                                    wording = name + " = " + appManager.Translate(av2.TradCode);
                                }
                                break;
                        }

                        // The new report starts with a single step that holds only a UniqueID, and
                        // it keeps the user, company and type of the original report.
                        ExpenseReportModel newReport = new ExpenseReportModel()
                        {
                            AffectedUserID = reportModel.AffectedUserID.GetValueOrDefault(),
                            CompanyID = reportModel.CompanyID,
                            CreationDate = DateTime.Now,
                            CreationUserID = connectedUser.ID,
                            ExpenseReportTypeID = reportModel.ExpenseReportTypeID,
                            Name = reportModel.Name + " - " + wording,
                            ExpenseReportValidationSteps = new List<ExpenseReportValidationStepModel>() { new ExpenseReportValidationStepModel()
                            { UniqueID = context.NewGuid() } },
                            UniqueID = context.NewGuid()
                        };
                        reportProvider.Save(newReport);
                        // Manual advance payment affectations move from the original report to the
                        // new one.
                        reportProvider.SetAdvancePaymentManualAffectations(reportModel.ID, newReport.ID);

                        // Each moved expense leaves the local list, so later conditions and the
                        // step building below see only the expenses that stay.
                        expensesSupportingTheStep.ForEach(e =>
                        {
                            expenses.Remove(e);
                            e.ExpenseReportID = newReport.ID;
                            expenseProvider.Save(e);
                        });

                        // The new report goes through the full Submit, which runs check and then
                        // PrepareSubmit with the default workflow for that report.
                        await Submit(new ReportIDModel { ID = newReport.ID });
                    }
                }
            }

            // etapes[0] is the submission step: already validated, current, and recording the real
            // user when someone acts for the connected user.
            var etapes = new List<ExpenseReportValidationStepModel>();
            // Ajout de la première étape : création - Dépôt
            UserModel realUser = null;
            if (!string.IsNullOrEmpty(connectedUser.RealUserMail))
            {
                realUser = userProvider.GetUser(connectedUser.RealUserMail);
            }
            etapes.Add(new ExpenseReportValidationStepModel
            {
                ExpenseReportID = reportID,
                CreationDate = DateTime.Now,
                CreationUserID = connectedUser.ID,
                IsActualStatus = true,
                ValidationDate = DateTime.Now,
                ValidationUserID = connectedUser.ID,
                StatusID = status.First(s => s.Code == StatusCode.Submitted).ID,
                UniqueID = context.NewGuid(),
                RealValidationUserID = realUser?.ID
            });

            ExpenseReportTypeModel reportType = null;

            WorkflowModel workflow;
            // The workflow is taken from the first step's WorkflowID; without steps it is found
            // from the profile or from workflowId.
            if (steps != null && steps.Any())
            {
                workflow = workflowManager.GetWorkflow(steps.First().WorkflowID, false);
            }
            else
            {
                if (workflowId == 0)
                {
                    workflow = workflowManager.GetWorkflow(reportModel.ExpenseReportTypeID, employee.UserProfileID, employee.CompanyID.Value);
                }
                else
                {
                    workflow = workflowManager.GetWorkflow(workflowId, false);
                }
            }

            // ApproveBeforeCheck is compared with false, so null counts as approve first. By
            // default Approval sorts as 1, Check as 10, Payment as 100 and any other kind as 1000;
            // when false, Approval and Check swap places.
            int approvalMultiplier = 1;
            int checkMultiplier = 10;
            if(workflow.ApproveBeforeCheck == false)
            {
                approvalMultiplier = 10;
                checkMultiplier = 1;
            }

            steps = steps.OrderBy(s => s.KindOfStep == "Approval" ? approvalMultiplier : s.KindOfStep == "Check" ? checkMultiplier : s.KindOfStep == "Payment" ? 100 : 1000).ThenBy(o=>o.Order).ThenBy(o => o.ID).ToList();

            foreach (WorkflowStepModel step in steps)
            {

                // Si étape d'approbation, vérification de l'exemption d'un des créateurs du workflow
                if (employee.ApprovalExempted && step.KindOfStep == "Approval")
                {
                    continue;
                }

                // Skip(1) leaves out the submission step, so the first workflow step is compared
                // with no previous step; after that, the last step added is used.
                var etap = getValidationStep(reportModel, expenses, step, rate, status, etapes.Skip(1).LastOrDefault(), employee);

                if (etap != null)
                {
                    // A reminder is set only when the first step after submission is an approval
                    // and the report type turns reminders on. The reminder date is today plus the
                    // first delay, or today when the delay is unset.
                    if (etapes.Count == 1 && status.First(st => st.ID == etap.StatusID).Code == StatusCode.WaitingApprobation)
                    {
                        if (reportType == null)
                        {
                            reportType = reportTypeProvider.Get(reportModel.ExpenseReportTypeID);
                        }

                        if (reportType.ManagerReminderActivated == true)
                        {
                            etap.ReminderCount = 1;
                            etap.ReminderDate = DateTime.Today.AddDays(reportType.ManagerReminderFirstDelay.GetValueOrDefault());
                        }
                    }
                    // The first step added after the submission step is marked as the next one.
                    if (etapes.Count == 1)
                    {
                        etap.IsNextStatus = true;
                    }
                    etapes.Add(etap);
                }
            }

            StatusModel finalStatus = status.First(s => s.Code == StatusCode.WaitingBilan);

            // A mission order gets a final WaitingBilan step that reuses the last step's
            // validator.
            if (reportModel.ReportMasterType == "MissionOrders")
            {
                var lastWfStep = etapes.Last();
                etapes.Add(new ExpenseReportValidationStepModel()
                {
                    CreationDate = DateTime.Now,
                    CreationUserID = connectedUser.ID,
                    ExpenseReportID = (int)reportModel.ID,
                    StatusID = finalStatus.ID,
                    UniqueID = context.NewGuid(),
                    IsActualStatus = false,
                    HaveToBeValidatedBy = lastWfStep.HaveToBeValidatedBy,
                    HaveToBeValidatedUserID = lastWfStep.HaveToBeValidatedUserID,
                    IsNextStatus = etapes.Count() == 1
                });
            }

            if (workflowId != 0)
            {
                // Only the submission step is marked with IsNewWorkflow, and only when an explicit
                // workflow was asked for.
                etapes.First().IsNewWorkflow = true;
            }

            // Contrôle sur les utilisateurs en attente de validation, s'ils étaient déjà désigné dans le workflow, cela peut poser problème
            foreach(int? userID in etapes.Where(s => s.HaveToBeValidatedUserID != connectedUser.ID && s.HaveToBeValidatedUserID.HasValue).Select(s => s.HaveToBeValidatedUserID).Distinct())
            {
                var u = userProvider.GetUser(userID.Value, true);

                if (u == null || u.Deleted != null)
                {
                    throw new obsarioException(obsarioErrorCode.ReportSubmit, "REPORT_SUBMIT_ERROR_USER_DELETED") { AppTradCode = true };
                }
            }

            // Récupération des étapes en attentes (ou on attend une validation d'un utilisateur) ou c'est l'utilisateur lui même
            var etapesUsers = etapes.Where(s => s.HaveToBeValidatedUserID.HasValue);

            // Récupération de la dernière étape
            var lastEtape = etapes.Last();
            
            foreach (ExpenseReportValidationStepModel step in etapesUsers)
            {
                // skip last step for mission orders
                if (reportModel.ReportMasterType == "MissionOrders" && step == lastEtape)
                {
                    continue;
                }

                StatusModel st = status.FirstOrDefault(s => s.ID == step.StatusID);
                // When the StatusID is not found, statusCode is null and none of the rights checks
                // below can match.
                var statusCode = st?.Code;

                // Récupération de l'utilisateur pour vérifier si il a bien encore les droits
                UserModel utilisateur = userProvider.GetUser(step.HaveToBeValidatedUserID.Value, false);

                // Il a pas le droit on lance une exception
                if (utilisateur == null)
                {
                    throw new obsarioException(obsarioErrorCode.ReportSubmit, "REPORT_SUBMIT_ERROR_USER_DELETED") { AppTradCode = true };
                }

                // mission order
                if (reportModel.ReportMasterType == "MissionOrders")
                {
                    // Si l'utilisateur n'a plus les droits d'approbation et uniquement pour les étapes d'approbation
                    if ((utilisateur.UserRole.CanApproveMissionOrder != true && statusCode == StatusCode.WaitingApprobation) ||
                         // Si l'utilisateur n'a plus les droits de vérification et uniquement pour les étapes de vérification
                         (utilisateur.UserRole.CanValidateMissionOrder != true && statusCode == StatusCode.WaitingValidation) ||
                         // Si l'utilisateur n'a plus les droits de Comptabilisation et uniquement pour les étapes de Comptabilisation
                         (utilisateur.UserRole.CanComptabiliserMissionOrder != true && statusCode == StatusCode.WaitingBilan))
                    {
                        // Est-ce bien nécessaire?? C'est compliqué de signifier à l'utilisateur le pourquoi cette exception?
                        throw new obsarioException(obsarioErrorCode.ReportSubmit, "REPORT_SUBMIT_ERROR_USER_ROLE_CHANGE") { AppTradCode = true };
                    }
                }
                else
                {
                    // Si l'utilisateur n'a plus les droits d'approbation et uniquement pour les étapes d'approbation
                    if ((!utilisateur.UserRole.CanApprove == true && statusCode == StatusCode.WaitingApprobation) ||
                        // Si l'utilisateur n'a plus les droits de vérification et uniquement pour les étapes de vérification
                        (!utilisateur.UserRole.CanValidate == true && statusCode == StatusCode.WaitingValidation) ||
                        // Si l'utilisateur n'a plus les droits de Comptabilisation et uniquement pour les étapes de Comptabilisation
                        (!utilisateur.UserRole.CanComptabiliser == true && statusCode == StatusCode.WaitingBilan))
                    {
                        // Est-ce bien nécessaire?? C'est compliqué de signifier à l'utilisateur le pourquoi cette exception?
                        throw new obsarioException(obsarioErrorCode.ReportSubmit, "REPORT_SUBMIT_ERROR_USER_ROLE_CHANGE") { AppTradCode = true };
                    }
                }
            }

            // The workflow is saved before the steps are returned, so callers such as Submit can
            // read WorkflowID back from the stored report.
            ExpenseReportModel submittedReport = reportProvider.Get(reportID);
            submittedReport.WorkflowID = workflow.ID;
            // A null ApproveBeforeCheck is stored as true, matching how the sort above treats it.
            submittedReport.ApproveBeforeCheck = workflow.ApproveBeforeCheck ?? true;
            reportProvider.Save(submittedReport);

            return etapes;
        }

        [ErrorContextResolver]
        public async Task Submit(ReportIDModel report, List<ExpenseReportValidationStepModel> steps)
        {
            await check(report.ID);

            using (ISyncTransaction transaction = syncManager.CreateTransaction(report, steps))
            {
                reportProvider.Submit(report.ID, reportProvider.Get(report.ID).WorkflowID.GetValueOrDefault(), steps, true);
                transaction.Commit();
            }
        }

        [ErrorContextResolver]
        public async Task Submit(ReportIDModel report)
        {
            await check(report.ID);

            // AccountNumber = CompAuxilliaire ACCOUNTNUMBER
            if ((CommonHelper.FenrarenAccountId.Contains(connectedUser.AccountID)) ||
                (CommonHelper.FenrarenAccountTestId.Contains(connectedUser.AccountID)))
            {
                // For accounts in either ID list, the auxiliary accounting is updated except on
                // the WebService and Api platforms.
                if (context.Platform != obsarioPlatform.WebService && context.Platform != obsarioPlatform.Api)
                {
                    userProvider.UpdateUserAuxiliaryAccounting(report.ID);
                }
            }

            using (ISyncTransaction sync = syncManager.CreateTransaction(report))
            {
                // On mobile only the current status changes to Submitted; no workflow steps are
                // built and nothing is split.
                if (context.IsMobile == true)
                {
                    var status = appManager.GetStatus().First(s => s.Code == StatusCode.Submitted);
                    reportProvider.ChangeActualStatus(report.ID, status.ID);
                }
                else
                {
                    var steps = await PrepareSubmit(report.ID);
                    // PrepareSubmit has just saved the WorkflowID, so this reportProvider.Get
                    // reads it back for the provider Submit.
                    reportProvider.Submit(report.ID, reportProvider.Get(report.ID).WorkflowID.GetValueOrDefault(), steps, true);
                }
                sync.Commit();
            }
        }
        /// <summary>
        /// Returns 1 unless a ReportAmount or Limit step has an amount. In that case it converts
        /// from the report's currency code to the currency code of the first such step, at the
        /// current time.
        /// </summary>
        private async Task<decimal> getRateAsync(long deviseID, List<WorkflowStepModel> steps, int userID)
        {
            var rate = 1.0M;
            // Récupération des étapes avec la condition au montant pour conversion devise susceptible
            var etapesObliDeviseConvert = steps.Where(s => s.ApplianceAmount != null && (s.ConditionType == "ReportAmount" || s.ConditionType == "Limit")).ToList();
            if (etapesObliDeviseConvert != null && etapesObliDeviseConvert.Any())
            {
                string depDevise = appManager.GetDevise(deviseID).Code;
                // Only the first amount-conditioned step's DeviseID is used, even when other steps
                // name other currencies.
                string arrDevise = appManager.GetDevise(etapesObliDeviseConvert.Select(s => s.DeviseID).FirstOrDefault().Value).Code;

                // Si il est différent du réél alors on récupére la conversion avec la devise du rapport
                if (depDevise != arrDevise)
                {
                    // The database name comes from dbProvider when it has one, otherwise from the
                    // connected user.
                    rate = await DC.Resolve<In2fRateService>().GetAsync(() => dbProvider.TryGetDbName(out var dbName) ? dbName : connectedUser.DbName, depDevise, arrDevise, DateTime.Now, userID);
                }
            }

            return rate;
        }

        [ErrorContextResolver]
        public void SetNewStatus(ReportIDModel report, StatusCode statusCode, string newUniqueID = "")
        {
            // Pour les sociétés corporate, on ne fait pas un SetNewStatus
            AccountModel account = appManager.GetAccount(connectedUser.AccountID);

            if (account.Type == "AdvancedCorporate" ||
                account.Type == "Corporate")
            {
                return;
            }

            if (string.IsNullOrEmpty(newUniqueID))
            {
                // An empty unique ID is replaced with a new one before the transaction is opened,
                // so both calls below get the same value.
                newUniqueID = context.NewGuid();
            }

            using (ISyncTransaction transaction = syncManager.CreateTransaction(report, statusCode, newUniqueID))
            {
                StatusModel status = appManager.GetStatus().First(s => s.Code == statusCode);

                reportProvider.SetNewStatus(report.ID, status.ID, newUniqueID);
                transaction.Commit();
            }
        }

        /// <summary>
        /// This throws if the report cannot be submitted. Simple state errors throw
        /// obsarioException. Blocking content (incomplete expenses, blocking alerts, N+2 limits,
        /// vehicles, future dates, bank info) is gathered into one ReportCheckException. Old
        /// reimbursable expenses are checked last.
        /// </summary>
        private async Task check(int reportID)
        {
            // n2Set true means no second-level limit blocks the report; vehicles stays null and
            // datesSup stays null unless an issue is found, and only a set value counts as
            // blocking below.
            bool n2Set = true;
            List<string> vehicles = null;
            int? datesSup = null;

            // Deleted reports are included so that a deleted report gives its own message further
            // down instead of GetModel throwing.
            ReportDisplayModel report = this.GetModel(reportID, true);


            #region check submission period

            if (report.ReportTypeSubmissionPeriodActivated == true)
            {
                DateTime today = DateTime.Today;
                // The window is looked up for the current month, and its days are inclusive: with
                // a window from 1 to 10, submitting on the 12th fails. When no window exists, the
                // error carries null for from and to.
                var submissionPeriodAllowed = reportTypeProvider.GetSubmissionPeriodAllowed(report.ExpenseReportTypeID, today.Month);

                if (submissionPeriodAllowed == null
                    || submissionPeriodAllowed.SubmissionPeriodStartDayIncluded > today.Day
                    || submissionPeriodAllowed.SubmissionPeriodEndDayIncluded < today.Day)
                {
                    var replacementValues = new Dictionary<string, string>
                    {
                        { "from", submissionPeriodAllowed?.SubmissionPeriodStartDayIncluded.ToString() },
                        { "to", submissionPeriodAllowed?.SubmissionPeriodEndDayIncluded.ToString() }
                    };

                    // The two messages differ only in wording, for a window that repeats every
                    // month and for one set month by month; both carry the same day values.
                    if (report.ReportTypeSubmissionPeriodIdenticalEachMonth == true)
                    {
                        throw new obsarioException(obsarioErrorCode.ReportSubmit, "REPORT_SUBMIT_ERROR_SUBMISSION_NOT_AUTHORIZE_GENERAL")
                        {
                            ReplacementValues = replacementValues
                        };
                    }

                    throw new obsarioException(obsarioErrorCode.ReportSubmit, "REPORT_SUBMIT_ERROR_SUBMISSION_NOT_AUTHORIZE_BY_MONTH")
                    {
                        ReplacementValues = replacementValues
                    };
                }
            }

            #endregion


            #region check report status

            // Only a report still in Saved can be submitted; mission orders get their own wording
            // for each of these errors.
            if (report.StatusCode != StatusCode.Saved)
            {
                var message = report.ReportMasterType == "MissionOrders" ? "ERROR_MESSAGE_ELEMENT_SUBMITTED" : "ERROR_MESSAGE_REPORT_SUBMITTED";
                throw new obsarioException(obsarioErrorCode.ReportSubmit, message);
            }

            // A report with no expenses passes only when it has an advance request amount above
            // zero; a null amount fails the test.
            if (report.ExpensesCount <= 0 && !(report.AdvanceRequestAmount > 0))
            {
                var message = report.ReportMasterType == "MissionOrders" ? "ERROR_MESSAGE_ELEMENT_NO_EXPENSE" : "ERROR_MESSAGE_REPORT_NO_EXPENSE";
                throw new obsarioException(obsarioErrorCode.ReportSubmit, message);
            }

            if (report.IsDeleted == true)
            {
                var message = report.ReportMasterType == "MissionOrders" ? "ERROR_MESSAGE_ELEMENT_DELETED" : "ERROR_MESSAGE_REPORT_DELETED";
                throw new obsarioException(obsarioErrorCode.ReportSubmit, message);
            }

            // The NOT_SPECIFIED text set by getModels counts as no title, so a report still
            // carrying it is refused.
            if (string.IsNullOrWhiteSpace(report.Name) || report.Name == appManager.Translate("NOT_SPECIFIED"))
            {
                throw new obsarioException(obsarioErrorCode.ReportSubmit, "ERROR_MESSAGE_REPORT_WITHOUT_TITLE");
            }

            #endregion


            #region expense checking

            // Per diem expenses and receipts are left out of this list, which is also used by the
            // vehicle and old-expense checks.
            var expenseQueryOptions = new ExpenseQueryOptions
            {
                ReportID = reportID,
                UserID = report.AffectedUserID,
                IncludePerDiem = false,
                IncludeReceipts = false
            };

            List<ExpenseModel> expenseList = expenseProvider.GetExpenses(expenseQueryOptions);

            // An expense counts as future when its date is after DateTime.Now, including the time
            // of day; mission orders are not checked.
            if(report.ReportMasterType != "MissionOrders" && expenseList.Any(o => o.ExpenseDate > DateTime.Now))
            {
                datesSup = expenseList.Count(o => o.ExpenseDate > DateTime.Now);
            }

            #endregion

            #region plafond et N+1 überschritten?

            UserModel user = userProvider.GetUser(report.AffectedUserID.Value, false);

            if (context.IsMobile == false && user.ApprovalExempted == false)
            {
                // This second-level check applies only off mobile and for users who are not
                // exempt, and it requires the user's manager to exist.
                UserModel manager = userProvider.GetUser(user.ManagerID.Value, false);
                if (manager == null)
                {
                    throw new obsarioException(obsarioErrorCode.ReportSubmit, "ERROR_MESSAGE_USER_HAS_NO_MANAGER");
                }

                if (manager.ApprovalExempted == true && (manager.ManagerID == null || manager.ManagerID == 0))
                {
                    // When the manager is exempt and has no manager above them, the ManagerN2
                    // approval steps decide whether the report may go forward.
                    var steps = workflowManager.GetWorkflowSteps(report.ExpenseReportTypeID, user.UserProfileID, user.CompanyID.Value, report.ReportMasterType);
                    if (steps.Any(s => s.Type == "ManagerN2" && s.KindOfStep == "Approval"))
                    {
                        var rate = await getRateAsync(report.DeviseID, steps, (int)report.AffectedUserID);
                        foreach (WorkflowStepModel s in steps.Where(s => s.Type == "ManagerN2" && s.KindOfStep == "Approval"))
                        {
                            if (s.ApplianceAmount == null)
                            {
                                // Plafond = 0 alors le N2 est pas blocant
                                n2Set = false;
                                break;
                            }

                            // Si le montant du rapport est supérieur a l'alerte pour le N+2 on vérifie pas les montants du N+1
                            n2Set = ((report.AmountTTC * rate) < s.ApplianceAmount);
                            if (n2Set == false)
                            {
                                break;
                            }
                        }
                    }

                }
            }
            #endregion

            #region Vehicules

            
            if (user.PersonnalCarHaveToBeapproved)            
            {
                // Only one category type is examined, in the order Km, then Fuel, then Toll,
                // Parking or CarMaintenance, and only the first category of that type.
                List<ExpenseCategoryModel> categories = categoryProvider.GetCategories(expenseList.Select(e => e.ExpenseCategoryID).Distinct().ToList(), false);
                IEnumerable<int?> vehiculeIDs = null;

                if (categories.Any(c => c.Type == "Km"))
                {
                    var categ = categories.FirstOrDefault(c => c.Type == "Km");
                    vehiculeIDs = expenseList.Where(e => e.ExpenseCategoryID == categ.ID && e.MileageVehiculeID != null).Select(k => k.MileageVehiculeID);
                }
                else if (categories.Any(c => c.Type == "Fuel"))
                {
                    var categ = categories.FirstOrDefault(c => c.Type == "Fuel");
                    vehiculeIDs = expenseList.Where(e => e.ExpenseCategoryID == categ.ID && e.FuelVehiculeID != null).Select(k => k.FuelVehiculeID);
                }
                else if (categories.Any(c => c.Type == "Toll" || c.Type == "Parking" || c.Type == "CarMaintenance"))
                {
                    var categ = categories.FirstOrDefault(c => c.Type == "Toll" || c.Type == "Parking" || c.Type == "CarMaintenance");
                    vehiculeIDs = expenseList.Where(e => e.ExpenseCategoryID == categ.ID && e.AxeVehiculeID != null).Select(k => k.AxeVehiculeID);
                }

                if (vehiculeIDs != null)
                {
                    foreach (int v in vehiculeIDs.Distinct())
                    {
                        VehiculeModel vehicule = this.vehicleProvider.GetVehicle(v);
                        // Personal vehicles not yet approved by accounting are collected by
                        // UniqueID, and each vehicle appears once.
                        if (!vehicule.IsValidatedAccounting && vehicule.IsVehiculePerso)
                        {
                            if (vehicles == null)
                            {
                                vehicles = new List<string>();
                            }
                            vehicles.Add(vehicule.UniqueID);
                        }
                    }
                }
            }


            #endregion

            #region user has no account, swift and bank name information

            bool missingBankInfo = false;

            // Missing account number, Swift/BIC or bank name blocks a report only when the user's
            // company lets users enter their bank details.
            if (report.ReportMasterType != "MissionOrders" && (string.IsNullOrEmpty(user.AccountNumber) || string.IsNullOrEmpty(user.SwiftOrBic) || string.IsNullOrEmpty(user.BankName)))
            {
                var canInputBankInfo = DC.Resolve<ICompanyProvider>().Get(user.CompanyID.Value).UsersCanInputBankInfo;

                if (canInputBankInfo == true)
                {
                    missingBankInfo = true;
                }
            }

            #endregion
            // Every blocking finding goes into one exception; a null datesSup makes the > 0 test
            // false.
            if (report.IncompleteCount > 0 || report.BlockingAlert > 0 || !n2Set || vehicles != null || datesSup > 0 || missingBankInfo)
            {
                // On the web, the workflow's validators are told about the first unapproved
                // vehicle before the exception is thrown.
                if (context.IsWeb == true && vehicles != null && vehicles.Count > 0)
                {
                    List<WorkflowStepModel> sl = workflowManager.GetWorkflowSteps(report.ExpenseReportTypeID, user.UserProfileID, user.CompanyID.Value, report.ReportMasterType);
                    VehiculeModel v1 = vehicleProvider.GetVehicle(vehicles[0]);
                    checkVehiculeAndSendMail(sl, v1, user);
                }

                var exceptionIncomplete = new ReportCheckException(report.IncompleteCount, report.BlockingAlert, n2Set, vehicles, datesSup, missingBankInfo);

                // For RestService only one message is set, picked in this order: incompletes
                // (plural from 2), future dates, blocking alerts (plural above 1), then bank info.
                // Vehicle and second-level findings get no message here.
                if (context.Platform == obsarioPlatform.RestService)
                {
                    if (exceptionIncomplete.IncompleteCount >= 2)
                    {
                        exceptionIncomplete.MessageTradCode = report.ReportMasterType == "MissionOrders" ? "MISSION_ORDER_SUBMIT_INCOMPLETES_LINE1" : "REPORT_SUBMIT_INCOMPLETES_LINE1";
                        exceptionIncomplete.ReplacementValues = new Dictionary<string, string> { { "incomplete", exceptionIncomplete.IncompleteCount.ToString() } };
                        exceptionIncomplete.AppTradCode = true;
                    }
                    else if (exceptionIncomplete.IncompleteCount >= 1)
                    {
                        exceptionIncomplete.MessageTradCode = report.ReportMasterType == "MissionOrders" ? "MISSION_ORDER_SUBMIT_INCOMPLETE_LINE1" : "REPORT_SUBMIT_INCOMPLETE_LINE1";
                        exceptionIncomplete.ReplacementValues = new Dictionary<string, string> { { "incomplete", exceptionIncomplete.IncompleteCount.ToString() } };
                        exceptionIncomplete.AppTradCode = true;
                    }
                    else if (exceptionIncomplete.DatesSup > 0)
                    {
                        exceptionIncomplete.MessageTradCode = "ERROR_MESSAGE_REPORT_DATES_SUPS";
                        exceptionIncomplete.ReplacementValues = new Dictionary<string, string> { { "datecount", exceptionIncomplete.DatesSup.Value.ToString() } };
                        exceptionIncomplete.AppTradCode = true;
                    }
                    else if (exceptionIncomplete.BlockingAlert > 1)
                    {
                        exceptionIncomplete.MessageTradCode = report.ReportMasterType == "MissionOrders" ? "MISSION_ORDER_SUBMIT_BLOCKINGS_LINE1" : "REPORT_SUBMIT_BLOCKINGS_LINE1";
                        exceptionIncomplete.ReplacementValues = new Dictionary<string, string> { { "blocking", exceptionIncomplete.BlockingAlert.Value.ToString() } };
                        exceptionIncomplete.AppTradCode = true;
                    }
                    else if (exceptionIncomplete.BlockingAlert > 0)
                    {
                        exceptionIncomplete.MessageTradCode = report.ReportMasterType == "MissionOrders" ? "MISSION_ORDER_SUBMIT_BLOCKING_LINE1" : "REPORT_SUBMIT_BLOCKING_LINE1";
                        exceptionIncomplete.ReplacementValues = new Dictionary<string, string> { { "blocking", exceptionIncomplete.BlockingAlert.Value.ToString() } };
                        exceptionIncomplete.AppTradCode = true;
                    }
                    else if (exceptionIncomplete.MissingBankInfo == true)
                    {
                        exceptionIncomplete.MessageTradCode = "REPORT_SUBMIT_BANKINFO_ERROR";
                        exceptionIncomplete.ReplacementValues = new Dictionary<string, string> { { "name", report.Name } };
                        exceptionIncomplete.AppTradCode = true;
                    }
                }

                throw exceptionIncomplete;
            }

            // The old-expense check runs only when nothing above blocked the report.
            ExpenseReportTypeModel reportType = reportTypeProvider.Get(report.ExpenseReportTypeID);

            if (reportType.RejectOldExpenseActivated.GetValueOrDefault())
            {
                // An expense is too old when its date plus RejectOldExpenseAfterInDay is before
                // today. A 30-day limit on an expense dated the 1st of a 31-day month rejects it
                // from the 1st of the next month. A null date counts as the earliest date, so it
                // is always too old.
                List<ExpenseModel> oldexpenseList = expenseList.Where(e => e.ExpenseDate.GetValueOrDefault().AddDays(reportType.RejectOldExpenseAfterInDay.Value) < DateTime.Today && e.IsReimbursable == true).ToList();

                if (oldexpenseList.Any())
                {
                    // RestService gets a message with the day limit; other platforms get an
                    // exception that holds the list of old expenses.
                    if (context.Platform == obsarioPlatform.RestService)
                    {
                        throw new obsarioException(obsarioErrorCode.ReportSubmit, "REJECT_OLD_EXPENSE_SUBMIT_MESSAGE_PART1") { AppTradCode = true, ReplacementValues = new Dictionary<string, string> { { "0", reportType.RejectOldExpenseAfterInDay.Value.ToString() } } };
                    }
                    else
                    {
                        throw new ReportCheckException(oldexpenseList);
                    }
                }
            }
        }

        #region RecallValidation

        [ErrorContextResolver]
        public void RecallValidation(ReportIDModel report)
        {
            // Only runs the recall check and changes nothing, so callers can test a recall before
            // doing it.
            businessLogic.ValidateReportRecall(report.ID);
        }

        #endregion

        [ErrorContextResolver]
        public void Recall(ReportIDModel report, string comment, DateTime date, string newStepUniqueID)
        {
            // The same check as RecallValidation runs again, right before the recall is applied.
            businessLogic.ValidateReportRecall(report.ID);

            using (ISyncTransaction transaction = syncManager.CreateTransaction(report, comment, date, newStepUniqueID))
            {
                // The recall goes through the sync transaction with the caller's step unique ID;
                // the last argument is passed as null.
                reportProvider.Recall(report.ID, comment, date, newStepUniqueID, null);
                transaction.Commit();
            }
        }

        public void Reject(int reportID, string comment, DateTime date, string uniqueID, int? realUserID)
        {
            // A reject is checked by businessLogic and then applied by the provider, without a
            // sync transaction.
            businessLogic.ValidateReportReject(reportID);
            reportProvider.Reject(reportID, comment, date, uniqueID, realUserID);
        }

        public void Transfer(int reportID, int? managerID, string comment, int transferUserID)
        {
            // A transfer goes straight to the provider with the new manager, the comment and the
            // user who makes the transfer.
            reportProvider.Transfer(reportID, managerID, comment, transferUserID);
        }

        public void CancelMissionOrder(int reportID)
        {
            businessLogic.ValidateMissionOrderCancel(reportID);
            reportProvider.CancelMissionOrder(reportID);
        }

        /// <summary>
        /// Validates one report: businessLogic checks it, the provider runs the probating step for
        /// this single ID, then validates at the given step with the flag set to true.
        /// </summary>
        public void Validate(int reportID, DateTime validationDate, int? realUserID, int? stepId)
        {
            businessLogic.ValidateReportValidate(reportID);

            reportProvider.ValidateReportProbatingDone(true, false, true, reportID);

            reportProvider.Validate(reportID, validationDate, stepId, true, realUserID);
        }

        public void ValidateListValidation(List<int> reports)
        {
            businessLogic.ValidateReportsValidate(reports);
        }

        /// <summary>
        /// A null or empty list does nothing, and a single report goes through Validate.
        /// </summary>
        public void ValidateList(List<ReportDisplayModel> reportModels, DateTime validationDate, int? realUserID)
        {
            List<int> reports = reportModels?.Select(r => (int)r.ID).ToList();

            if (reports != null && reports.Any())
            {
                if (reports.Count == 1)
                {
                    Validate(reports.First(), validationDate, realUserID, null);
                    return;
                }

                // For several reports, the batch check and the probating step cover all of them at
                // once, then each one is validated with no step and the flag set to false. One
                // approve-or-verify mail call covers the whole batch.
                businessLogic.ValidateReportsValidate(reports);

                reportProvider.ValidateReportProbatingDone(true, false, true, reports.ToArray());
                reports.ForEach(r =>
                {
                    this.reportProvider.Validate(r, validationDate, null, false, realUserID);
                });

                this.reportProvider.SendApproveOrVerifyMail(reports);
            }
        }

        public List<LimitRaisedModel> CheckLimitsRaised(List<int> reportIDs)
        {
            // GetModel throws for any ID that does not match exactly one report.
            List<ReportDisplayModel> reports = reportIDs?.Select(id => GetModel(id)).ToList();
            List<LimitRaisedModel> limits = null;
            if (reports != null && reports.Count > 0)
            {
                // The currency shown comes from the first report's company and is used for every
                // user in the result.
                CompanyModel company = appManager.GetCompany(reports[0].CompanyID);
                DeviseModel devise = appManager.GetDevise(company.DeviseID);
                this.DC.Resolve<IExpenseManager>();

                // Only reports whose reimbursed amount differs from AmountTTC can have a raised
                // limit.
                foreach (ReportDisplayModel report in reports.Where(r => r.AmountReimbursed != r.AmountTTC))
                {
                    decimal diff = this.checkLimitRaised((int)report.ID);

                    if (diff > 0)
                    {
                        if (limits == null)
                        {
                            limits = new List<LimitRaisedModel>();
                        }

                        // Differences are added up per affected user, so two reports of the same
                        // user give one entry with the total.
                        LimitRaisedModel limit = limits.FirstOrDefault(o => o.AffectedUserID == report.AffectedUserID);

                        if (limit == null)
                        {
                            limits.Add(new LimitRaisedModel
                            {
                                AffectedUserID = report.AffectedUserID.Value,
                                AffectedUserName = report.AffectedUserName,
                                AffectedUserMail = report.AffectedUserMail,
                                Amount = diff,
                                Currency = devise.Sigle
                            });
                        }
                        else
                        {
                            limit.Amount += diff;
                        }
                    }
                }
            }
            // null means that no report had a positive difference, or that no IDs were given.
            return limits;
        }

        /// <summary>
        /// Creates one accounting run for the given reports and stores its export files, all in one
        /// database transaction. Mails go out only after the commit. Returns null when there are no
        /// reports.
        /// </summary>
        public AccountingDisplayModel Count(DateTime? accountingDate,
            List<int> reports,
            DateTime now,
            List<AccountingExportFileModel> exportFiles,
            int? realUserID,
            DateTime? requestedExecutionDate,
            bool isAutoAccounting,
            AppModules currentModule,
            Dictionary<int, int> companyAccountNumbers)
        {
            AccountingDisplayModel result = null;

            if (reports != null && reports.Count > 0)
            {
                var advancePaymentSavedResults = new List<AdvancePaymentSavedResult>();
                var countresults = new List<CountResult>();
                int accountingNumber;
                int accountingID;

                using (IDbTransaction transaction = dbProvider.BeginTransaction())
                {
                    // The provider returns the new accounting ID first and its sequential number
                    // second.
                    Tuple<int, int> result2 = reportProvider.CreateExpenseReportAccounting(accountingDate, now, requestedExecutionDate, isAutoAccounting, companyAccountNumbers);
                    accountingID = result2.Item1;
                    accountingNumber = result2.Item2;

                    exportFiles.ForEach(file =>
                    {
                        // The number is padded to five digits, so number 42 turns
                        // "[[ExportNumber]]" into "00042" before the file name is sanitized.
                        file.FileName = CommonHelper.SanitizeFilename(file.FileName.Replace("[[ExportNumber]]", accountingNumber.ToString("00000")));
                        DocumentModel accountingFile = documentManager.AddAccountingExport(file.FileContent, file.FileName, file.FileName, file.AccountID, file.Encoding);

                        ExpenseReportAccountingDocumentModel reportAccountingDocument = new ExpenseReportAccountingDocumentModel
                        {
                            CompanyID = file.CompanyID,
                            DocumentID = accountingFile.ID,
                            ExpenseReportAccountingID = accountingID,
                            Type = "COMPTABLE",
                            ExportFileFormatTypeName = file.ExportFileFormatTypeName,
                            ExportAccFileID = file.ExportAccFileID
                        };

                        reportProvider.CreateExpenseReportAccountingDocument(reportAccountingDocument);
                    });

                    // Each report result may carry an accounting result, an advance payment
                    // result, both, or neither; only the values that are set are kept for the
                    // mails.
                    foreach (var ret in reportProvider.Count(reports, now, accountingID, accountingDate, realUserID))
                    {
                        if (ret.Item1 != null)
                            countresults.Add(ret.Item1);
                        if (ret.Item2 != null)
                            advancePaymentSavedResults.Add(ret.Item2);
                    }

                    transaction.Commit();

                    result = new AccountingDisplayModel
                    {
                        CreationDate = now,
                        ID = accountingID
                    };
                }

                // MAIL APPROVAL not pay
                IMailService mailServiceMultiMsg = this.DC.Resolve<IMailService>();
                // Each address gets one mail with all of its results; the first result gives the
                // culture and format, and CurrencyBeforeAmount is looked up by mail.
                foreach (IGrouping<string, CountResult> report in countresults.GroupBy(r => r.UserMail))
                {
                    var ct = report.First();
                    mailServiceMultiMsg.SendPaidApprovalNew(report.Key, ct.UserUniqueID, ct.UserCulture, ct.UserDateFormat, userProvider.GetUser(report.Key)?.CurrencyBeforeAmount == true, report.ToList(), new List<BudgetConsumedModel>());
                }

                // Advance payment mails go out after the accounting mails, also after the commit.
                advancePaymentProvider.SendAdvancePaymentEmails(advancePaymentSavedResults, true);
            }
            return result;
        }

        public void DeleteAccounting(int id)
        {
            this.reportProvider.DeleteAccounting(id);
        }

        public List<AccountingDisplayModel> GetAccountingModels(ExpenseReportAccountingsQueryOptions options)
        {
            return reportProvider.GetAccountingModels(options);
        }

        public int CountReports(ExpenseReportQueryOptions options)
        {
            return this.reportProvider.CountReports(options);
        }

        public List<ExpenseReportTypeModel> GetReportTypes(bool userGrantedOnly = true)
        {
            return this.reportTypeProvider.GetList(userGrantedOnly);
        }

        public ExpenseReportTypeModel GetReportType(int id)
        {
            return this.reportTypeProvider.Get(id);
        }

        /// <summary>
        /// Returns the report used to collect sync errors, creating and saving it for the connected
        /// user on first use.
        /// </summary>
        public ExpenseReportModel GetSyncErrorReport()
        {
            var report = this.reportProvider.GetSyncErrorReport();

            if (report == null)
            {
                // The first report type the user is granted is used; First throws when there is
                // none.
                var reportType = reportTypeProvider.GetList(true).First();

                report = new ExpenseReportModel
                {
                    CreationUserID = connectedUser.ID,
                    AffectedUserID = connectedUser.ID,
                    CreationDate = DateTime.Now,
                    Name = "Sync Error",
                    UniqueID = context.NewGuid(),
                    CompanyID = connectedUser.CompanyID.Value,
                    ExpenseReportTypeID = reportType.ID,
                    ExpenseReportValidationSteps = new List<ExpenseReportValidationStepModel>()
                };
                // The new report starts at the Saved status, with that step marked as current.
                report.ExpenseReportValidationSteps.Add(new ExpenseReportValidationStepModel
                {
                    CreationDate = report.CreationDate,
                    UniqueID = context.NewGuid(),
                    IsActualStatus = true,
                    StatusID = this.appManager.GetStatus().First(s => s.Code == StatusCode.Saved).ID
                });

                this.reportProvider.Save(report);
            }

            return report;
        }

        public void Recover(int id)
        {
            this.reportProvider.Recover(id);
        }

        public List<ReportDisplayModel> GetNotProcessedReports(int userID)
        {
            return this.reportProvider.GetNotProcessedReports(userID);
        }

        public void Complete(int reportID, DateTime completeDate, int? realUserID)
        {
            // A single report is wrapped in a list and goes through the same path as a batch.
            List<int> cl = new List<int>();
            cl.Add(reportID);
            CompleteList(cl, completeDate, realUserID);
        }

        public void CompleteList(List<int> reports, DateTime completeDate, int? realUserID)
        {
            if (reports != null && reports.Any())
            {
                var completeResults = new List<CompleteResult>();
                var advancePaymentSavedResults = new List<AdvancePaymentSavedResult>();
                // One report uses the single validation check and several use the batch one; both
                // run the probating step with the flags false, true, true before completing.
                if (reports.Count == 1)
                {
                    int reportID = reports.First();
                    businessLogic.ValidateReportValidate(reportID);

                    reportProvider.ValidateReportProbatingDone(false, true, true, reportID);

                    Tuple<CompleteResult, AdvancePaymentSavedResult> ret = reportProvider.Complete(reportID, completeDate, realUserID);
                    if (ret.Item1 != null)
                        completeResults.Add(ret.Item1);
                    if (ret.Item2 != null)
                        advancePaymentSavedResults.Add(ret.Item2);
                }
                else
                {
                    businessLogic.ValidateReportsValidate(reports);

                    reportProvider.ValidateReportProbatingDone(false, true, true, reports.ToArray());

                    reports.ForEach(r =>
                    {
                        Tuple<CompleteResult, AdvancePaymentSavedResult> ret = reportProvider.Complete(r, completeDate, realUserID);
                        if (ret.Item1 != null)
                            completeResults.Add(ret.Item1);
                        if (ret.Item2 != null)
                            advancePaymentSavedResults.Add(ret.Item2);
                    });
                }

                // MAIL APPROVAL pay
                IMailService mailServiceMultiMsg = this.DC.Resolve<IMailService>();
                // Completion mails are grouped by address, and the element name is translated for
                // that user's culture and account.
                foreach (IGrouping<string, CompleteResult> report in completeResults.GroupBy(r => r.UserMail))
                {
                    var ct = report.First();
                    mailServiceMultiMsg.SendCompleteMissionOrderNew(report.Key, ct.UserUniqueID, ct.UserCulture, report.ToList(), translationProvider.GetUserTranslation(ct.ElementName, ct.UserCulture, ct.AccountID), null);
                }

                // Advance payment mails are sent for every completion that produced one.
                advancePaymentProvider.SendAdvancePaymentEmails(advancePaymentSavedResults, true);
            }
        }

        public ExpenseReportValidationStepModel GetCurrentReportStepByExpense(int expenseID, AppModules appModule)
        {
            return reportProvider.GetCurrentReportStepByExpense(expenseID, appModule);
        }

        public ExpenseReportValidationStepModel GetCurrentReportStep(int reportId)
        {
            return reportProvider.GetCurrentReportStep(reportId);
        }

        public Task<List<int>> GetReportIdsWithAiDocumentsAsync(List<int> expenseReportIds)
        {
            return reportProvider.GetReportIdsWithAiDocumentsAsync(expenseReportIds);
        }

        public bool Lock(int reportId)
        {
            return this.reportProvider.Lock(reportId);
        }

        public bool Unlock(int reportId, bool force)
        {
            return this.reportProvider.Unlock(reportId, force);
        }

        /// <summary>
        /// What the report's raised limits add on top of the computed reimbursement, in the
        /// company currency.
        /// </summary>
        private decimal checkLimitRaised(int reportID)
        {
            // Example: effective 120, calculated 100 and rate 1.1 give 22 for that expense.
            // Deleted expenses and expenses without a raised limit are left out, and a missing
            // rate counts as 1.
            return expenseProvider.GetExpenses(new ExpenseQueryOptions { ReportID = reportID })
                .Where(e => e.PlafondIsRaised && e.Deleted == null)
                .Sum(e => (e.AmountReimbursableEffective.GetValueOrDefault() - e.AmountReimbursableCalculated.GetValueOrDefault()) * e.ImputCompanyDeviseConvRate.GetValueOrDefault(1));
        }

        /// <summary>
        /// Tells the workflow's validators that the report uses a vehicle not yet approved.
        /// </summary>
        private void checkVehiculeAndSendMail(List<WorkflowStepModel> steps, VehiculeModel vehicle, UserModel user)
        {
            // Only steps with a fixed UserID give recipients; users with no mail are dropped and
            // each address appears once. With no recipients, no mail is sent.
            var mailTos = steps.Where(s => s.UserID.HasValue).Select(s => userProvider.GetUser(s.UserID.Value, false)?.Mail).Where(m => !string.IsNullOrEmpty(m)).Distinct().ToList();
            if (mailTos.Any())
            {
                // The list of changed fields is passed empty.
                this.DC.Resolve<IMailService>().SendNonApprovedVehicle(mailTos, user.FirstName + " " + user.LastName, vehicle.DisplayName(), appManager.GetCompany(user.CompanyID.Value).Name, user.Culture, user.CompanyID.Value, vehicle.ID, Enumerable.Empty<(string Name, string OldValue, string NewValue)>());
            }
        }

        public List<int> Delete(IEnumerable<ReportIDModel> reports)
        {
            // Each report runs its own validation and transaction in turn; the report IDs they
            // return are merged without repeats.
            return reports.SelectMany(r => Delete(r)).Distinct().ToList();
        }

        public void SaveInvoice(InvoiceModel invoice)
        {
            // The invoice is saved on behalf of the connected user.
            this.DC.Resolve<IInvoiceManager>().Save(invoice, connectedUser.ID);
        }

        /// <summary>
        /// The step a new report starts with: its open status, already reached, set by the user
        /// who creates it (and the real user acting for them, if any).
        /// </summary>
        public ExpenseReportValidationStepModel CreateFirstStep(StatusModel openStatus, int connectedUserID, int? realValidationUserID)
        {
            // Both StatusID and the Status object are set, so the step can be read without a
            // status lookup.
            return new ExpenseReportValidationStepModel
            {
                StatusID = openStatus.ID,
                Status = openStatus,
                IsActualStatus = true,
                CreationDate = DateTime.Now,
                CreationUserID = connectedUserID,
                ValidationUserID = connectedUserID,
                RealValidationUserID = realValidationUserID,
                ValidationDate = DateTime.Now,
                UniqueID = context.NewGuid()
            };
        }

        /// <summary>
        /// A new, not yet saved report of the given type for the user, named after the type's
        /// name format and starting at its open status.
        /// </summary>
        public ExpenseReportModel CreateReport(int userID, int? realUserID, int companyID, int reportTypeID, bool isRefusalExpenseReport = false)
        {
            // A missing report type leaves ReportMasterType null and lets the name fall back to
            // the account format or the default format.
            ExpenseReportTypeModel reportType = GetReportType(reportTypeID);
            // The first step uses the Draft status code.
            StatusModel openStatus = appManager.GetStatus().First(s => s.Code == StatusCode.Draft);
            return new ExpenseReportModel
            {
                AffectedUserID = userID,
                CreationUserID = connectedUser.ID,
                CompanyID = companyID,
                ExpenseReportTypeID = reportTypeID,
                ReportMasterType = reportType?.MasterType,
                CreationDate = DateTime.Now,
                Name = isRefusalExpenseReport ? GenerateRefusalReportName(reportType, userID) : GenerateReportName(reportType, userID),
                UniqueID = context.NewGuid(),
                ExpenseReportValidationSteps = new List<ExpenseReportValidationStepModel> { CreateFirstStep(openStatus, connectedUser.ID, realUserID) }
            };
        }

        public string GenerateReportName(ExpenseReportTypeModel expenseReportTypeModel, int? userId = null)
        {
            string format = expenseReportTypeModel?.DefaultNameFormat;
            // The conditional format replaces the default one on the days its day condition
            // holds, e.g. "<" 5: before the 5th of the month.
            if (!string.IsNullOrEmpty(expenseReportTypeModel?.ConditionalNameFormat) && expenseReportTypeModel.ConditionalNameFormatDayDate.HasValue)
            {
                int day = DateTime.Today.Day, limit = expenseReportTypeModel.ConditionalNameFormatDayDate.Value;
                // Any other operator, including null, means equality: with a limit of 15, the
                // conditional format is used only on the 15th.
                bool holds = expenseReportTypeModel.ConditionalNameFormatOperation switch
                {
                    "<" => day < limit,
                    "<=" => day <= limit,
                    ">" => day > limit,
                    ">=" => day >= limit,
                    _ => day == limit
                };
                if (holds)
                {
                    format = expenseReportTypeModel.ConditionalNameFormat;
                }
            }
            // Without a format on the type, the account's DefaultReportNameFormat is used, and
            // formatReportName handles a missing one.
            if (string.IsNullOrEmpty(format))
            {
                format = appManager.GetAccount(connectedUser.AccountID)?.DefaultReportNameFormat;
            }
            return formatReportName(format, expenseReportTypeModel, userId);
        }

        public string GenerateRefusalReportName(ExpenseReportTypeModel expenseReportTypeModel, int? userId = null)
        {
            // Without a refusal format, the name follows the ordinary rules.
            if (string.IsNullOrEmpty(expenseReportTypeModel?.ExpenseRefusalDefaultNameFormat))
            {
                return GenerateReportName(expenseReportTypeModel, userId);
            }
            return formatReportName(expenseReportTypeModel.ExpenseRefusalDefaultNameFormat, expenseReportTypeModel, userId);
        }

        /// <summary>
        /// Each {...} of the format is a date pattern written with today's date in the user's
        /// culture, e.g. "Expenses {MMMM yyyy}"; without a format the report type's name and the
        /// month are used.
        /// </summary>
        private string formatReportName(string format, ExpenseReportTypeModel expenseReportTypeModel, int? userId)
        {
            // The culture of the report's user is used when that user is not the connected one; a
            // missing culture falls back to "en".
            string culture = userId.HasValue && userId.Value != connectedUser.ID ? userProvider.GetUser(userId.Value, false)?.Culture : connectedUser.Culture;
            var cultureInfo = new System.Globalization.CultureInfo(string.IsNullOrEmpty(culture) ? "en" : culture);
            if (string.IsNullOrEmpty(format))
            {
                string typeName = expenseReportTypeModel == null ? null : appManager.Translate(expenseReportTypeModel.TradCode);
                // With no format, the translated type name is followed by the month pattern;
                // without a type name only the month pattern stays, and Trim removes any extra
                // space.
                format = (string.IsNullOrEmpty(typeName) ? string.Empty : typeName + " ") + "{MMMM yyyy}";
            }
            // Each {pattern} is passed to DateTime.ToString with the culture, so {MMMM yyyy}
            // becomes the month name and four-digit year. A single letter such as {d} is read as a
            // standard format, and an invalid pattern throws FormatException.
            return System.Text.RegularExpressions.Regex.Replace(format, @"\{([^}]*)\}", m => DateTime.Today.ToString(m.Groups[1].Value, cultureInfo)).Trim();
        }

        /// <summary>
        /// The report's workflow (the one set on it, or the one of its type for the user's profile
        /// and company) with its steps adapted to the report's expenses.
        /// </summary>
        public WorkflowModel GetWorkflowAndSteps(ExpenseReportModel report, List<ExpenseModel> expenses)
        {
            // A WorkflowID set on the report takes precedence over the workflow of its type,
            // profile and company.
            UserModel user = userProvider.GetUser(report.AffectedUserID, false);
            WorkflowModel workflow = report.WorkflowID.HasValue
                ? workflowManager.GetWorkflow(report.WorkflowID.Value)
                : workflowManager.GetWorkflow(report.ExpenseReportTypeID, user.UserProfileID, user.CompanyID.GetValueOrDefault());
            if (workflow != null)
            {
                // The steps are adapted to the report's expenses, company and master type before
                // they are attached.
                workflow.Steps = workflowManager.ApplyCustomWorkflowSteps(workflowManager.GetWorkflowSteps(workflow.ID), expenses, report.CompanyID, report.ReportMasterType);
            }
            return workflow;
        }

        /// <summary>
        /// Expands one workflow step into its conditional steps and turns each into a validation
        /// step, chaining lastStep so each step is compared with the one produced just before it.
        /// </summary>
        public List<ExpenseReportValidationStepModel> GetValidationSteps(ExpenseReportModel report, decimal? reportAmountTTC, List<ExpenseModel> expenses, WorkflowStepModel step, decimal rate, List<StatusModel> status, ExpenseReportValidationStepModel lastStep, UserModel user)
        {
            var result = new List<ExpenseReportValidationStepModel>();
            ReportDisplayModel reportModel = GetModel(report.ID);
            foreach (WorkflowStepModel workflowStep in workflowManager.GetWorkflowStepsFromConditionnalSteps(report, expenses, step, reportAmountTTC, rate))
            {
                var validationStep = getValidationStep(reportModel, expenses, workflowStep, rate, status, lastStep, user);
                if (validationStep != null)
                {
                    result.Add(validationStep);
                    lastStep = validationStep;
                }
            }
            return result;
        }

        /// <summary>
        /// The validation steps of the report, in workflow order, each one after the step before it.
        /// </summary>
        public async Task<List<ExpenseReportValidationStepModel>> CalculateValidationSteps(List<WorkflowStepModel> steps, ExpenseReportModel report, List<ExpenseModel> expenses)
        {
            // reportModel gives the currency used for the rate; user is the one whose managers the
            // steps may point to.
            ReportDisplayModel reportModel = GetModel(report.ID);
            UserModel user = userProvider.GetUser(report.AffectedUserID, false);
            List<StatusModel> status = appManager.GetStatus();
            decimal rate = await getRateAsync(reportModel.DeviseID, steps, report.AffectedUserID);
            // The amount is the sum of each expense's AmountTTC in company currency, with a
            // missing rate counting as 1; expenses with a null AmountTTC are left out of the sum.
            decimal? amount = expenses.Sum(e => e.AmountTTC * e.ImputCompanyDeviseConvRate.GetValueOrDefault(1));

            var result = new List<ExpenseReportValidationStepModel>();
            // Chaining starts from the report's current step, so the first computed step is
            // compared with where the report stands now.
            ExpenseReportValidationStepModel lastStep = report.ExpenseReportValidationSteps?.LastOrDefault(s => s.IsActualStatus);
            foreach (WorkflowStepModel step in steps)
            {
                var validationSteps = GetValidationSteps(report, amount, expenses, step, rate, status, lastStep, user);
                result.AddRange(validationSteps);
                // A workflow step that produces nothing leaves lastStep as it was.
                lastStep = validationSteps.LastOrDefault() ?? lastStep;
            }
            return result;
        }

        /// <summary>
        /// The reports the submission would give: for the first split step whose condition takes
        /// some expenses but not all, those expenses form a report of their own.
        /// </summary>
        public async Task<List<ReportAndExpensesDisplayModel>> GetSplittedReportsAccordingToWorkflow(ReportDisplayModel report, List<ExpenseModel> expenses, UserModel user)
        {
            // Works out the same splits as PrepareSubmit for the default workflow but saves
            // nothing. Each match is taken out of the remaining expenses before the next test.
            var steps = workflowManager.GetWorkflowSteps(report.ExpenseReportTypeID, user.UserProfileID, user.CompanyID.GetValueOrDefault(), report.ReportMasterType);
            decimal rate = await getRateAsync(report.DeviseID, steps, user.ID);
            var result = new List<ReportAndExpensesDisplayModel>();
            var remaining = expenses.ToList();
            foreach (WorkflowStepModel step in steps.Where(s => s.Split == true).OrderBy(s => s.ID))
            {
                var conditions = step.AxeValues != null && step.AxeValues.Any() ? step.AxeValues : new List<WorkflowStepAxeValeurModel> { null };
                foreach (WorkflowStepAxeValeurModel condition in conditions)
                {
                    var matching = getExpenseSatisfyingCondition(remaining, step, rate, condition);
                    if (matching.Any() && matching.Count != remaining.Count)
                    {
                        // Each split entry carries only the step that caused it.
                        result.Add(new ReportAndExpensesDisplayModel { ReportDisplayModel = report, Expenses = matching, WorkflowSteps = new List<WorkflowStepModel> { step } });
                        remaining = remaining.Except(matching).ToList();
                    }
                }
            }
            // The remaining expenses, with every step, go first. For example, 6 expenses with one
            // step matching 2 give the entry with 4 first and the entry with 2 second.
            result.Insert(0, new ReportAndExpensesDisplayModel { ReportDisplayModel = report, Expenses = remaining, WorkflowSteps = steps });
            return result;
        }

        /// <summary>
        /// The currency of the first company that has a workflow for this report type.
        /// </summary>
        public DeviseModel GetFirstCompanyDevise(int expenseReportTypeId)
        {
            // First throws InvalidOperationException when the report type has no workflow profile.
            int companyID = reportTypeProvider.GetWorkflowProfiles(expenseReportTypeId).Select(p => p.CompanyID).First();
            return appManager.GetDevise(appManager.GetCompany(companyID).DeviseID);
        }
        #endregion
    }
}
