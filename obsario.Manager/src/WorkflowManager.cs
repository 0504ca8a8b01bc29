/*
 * Builds and resolves approval workflows for expense reports, mission orders and supplier
 * invoices, using the workflow, axe, user and report providers. Read methods fetch workflows and
 * turn a null ApproveBeforeCheck into true, which is also the default OrderStepKinds uses when it
 * orders steps by kind. ApplyCustomWorkflowSteps replaces unconditional custom-workflow steps with
 * the steps tied to the axe values found on the expenses. GetWorkflowStepsFromConditionnalSteps
 * resolves one conditional step into concrete steps and may expand custom workflows again, bounded
 * by a depth counter. GetExpenseReportValidationStepModel turns a step into a per-report
 * validation record, and GetFilteredValidationSteps drops approval steps that would repeat the
 * previous approver.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using obsario.Exceptions;
using obsario.Model;
using obsario.Model.Enum;
using obsario.Provider;
using obsario.Validation;
namespace obsario.Manager
{
    public class WorkflowManager : BaseManager,IWorkflowManager, In2fManager
    {
        /// <summary>
        /// Providers and context are injected once through the constructor and never reassigned.
        /// connectedUser supplies the creator ID and context supplies the unique IDs for new
        /// validation records.
        /// </summary>
        private readonly IWorkflowProvider workflowProvider;
        private readonly BusinessLogic businessLogic;
        private readonly IAxeProvider axeProvider;
        private readonly ConnectedUser connectedUser;
        private readonly In2fContext context;
        private readonly IUserProvider userProvider;
        private readonly IReportProvider reportProvider;

        public WorkflowManager(IWorkflowProvider workflowProvider, BusinessLogic businessLogic, IAxeProvider axeProvider, ConnectedUser connectedUser, In2fContext context, IUserProvider userProvider, IReportProvider reportProvider)
        {
            this.workflowProvider = workflowProvider;
            this.businessLogic = businessLogic;
            this.axeProvider = axeProvider;
            this.connectedUser = connectedUser;
            this.context = context;
            this.userProvider = userProvider;
            this.reportProvider = reportProvider;
        }

        // Get the list steps of a specifiate workflow without specific steps if it does not exist
        public List<WorkflowStepModel> GetWorkflowSteps(int reportTypeID, int profileID, int companyID, string reportMasterType)
        {
            // An empty step list is an error for every master type except "MissionOrders", so
            // mission orders can come back with no steps at all.
            List<WorkflowStepModel> steps = workflowProvider.GetSteps(reportTypeID, profileID, companyID);

            var isMissionOrder = reportMasterType == "MissionOrders";
            if (!steps.Any() && !isMissionOrder)
                throw new obsarioException(obsarioErrorCode.EntityNotFoundError, "WORKFLOW_ERROR_NOT_FOUND");

            return steps;
        }


        public List<WorkflowStepModel> GetWorkflowSteps(int wfID, bool withAxeName = false, bool withAxeValues = true)
        {
            return workflowProvider.GetSteps(wfID, withAxeName, withAxeValues);
        }

        public bool IsWorkflowAlreadyExist(WorkflowModel workflow, int accountId)
        {
            return workflowProvider.IsAlreadyExist(workflow, accountId);
        }


        /// <summary>
        /// No null check is made on the provider result here, unlike the three-key overload below,
        /// which returns null when no workflow matches.
        /// </summary>
        public WorkflowModel GetWorkflow(int ID, bool includeReportTypeChecking = false)
        {
            WorkflowModel workflow = workflowProvider.Get(ID, includeReportTypeChecking);
            workflow.ApproveBeforeCheck = workflow.ApproveBeforeCheck??true; //Force true value when null
            return workflow;
        }

        public WorkflowModel GetWorkflow(int expenseReportTypeID, int userProfileID, int companyID)
        {
            WorkflowModel workflow = workflowProvider.Get(expenseReportTypeID, userProfileID, companyID);
            if (workflow != null)
            {
                workflow.ApproveBeforeCheck = workflow.ApproveBeforeCheck ?? true; //Force true value when null
            }

            return workflow;
        }

        // Get the list of all existing workflows
        public List<WorkflowModel> GetWorkflows()
        {
            List<WorkflowModel> workflows = workflowProvider.GetList();

            foreach (WorkflowModel flow in workflows)
            {
                flow.ApproveBeforeCheck = flow.ApproveBeforeCheck ?? true; //Force true value when null
            }

            return workflows;
        }

        public void SaveWorkflow(WorkflowModel workflow, List<WorkflowStepModel> steps)
        {
            workflowProvider.Save(workflow, steps, true);
            return;
        }

        public void DeleteWorkflow(int ID)
        {
            // The business delete check gets a model carrying only the ID, and it runs before the
            // provider delete.
            businessLogic.ValidateDelete(new WorkflowModel { ID = ID });
            workflowProvider.Delete(ID);
        }


        public List<WorkflowModel> GetAvailableWorkflows(int userID, string reportMasterType)
        {
            List<WorkflowModel> workflows = workflowProvider.GetAvailableWorkflows(userID, reportMasterType);
            foreach (WorkflowModel flow in workflows)
            {
                flow.ApproveBeforeCheck = flow.ApproveBeforeCheck ?? true; //Force true value when null
            }

            return workflows;
        }

        public WorkflowModel GetAxeValueWorkflow(int axeValueID, string reportMasterType)
        {
            WorkflowModel workflow = workflowProvider.GetAxeValueWorkflow(axeValueID, reportMasterType);
            if(workflow!= null)
            {
                // Steps are re-sorted by kind order (approval/check/payment) before the workflow
                // is returned, so callers get them in execution order rather than in provider
                // order.
                workflow.Steps = OrderWorkflowStep(workflow.Steps, workflow);
            }

            return workflow;
        }

        public List<WorkflowModel> GetAxeWorkflows(int axeID)
        {
            List<WorkflowModel> workflows = workflowProvider.GetAxeWorkflows(axeID);
            foreach (WorkflowModel flow in workflows)
            {
                flow.ApproveBeforeCheck = flow.ApproveBeforeCheck ?? true; //Force true value when null
            }

            return workflows;
        }

        public List<WorkflowModel> GetWorkflowsUseAxe(int axeID)
        {
            List<WorkflowModel> workflows = workflowProvider.GetWorkflowsUseAxe(axeID);
            if (workflows != null)
            {
                foreach (WorkflowModel flow in workflows)
                {
                    flow.ApproveBeforeCheck = flow.ApproveBeforeCheck ?? true; //Force true value when null
                }
            }

            return workflows;
        }

        // Substitute steps of the workflow associated to the Axe list values with the customs steps if exist
        public List<WorkflowStepModel> ApplyCustomWorkflowSteps(List<WorkflowStepModel> steps, List<ExpenseModel> reportExpenses, int companyID, string reportMasterType)
        {
            // Steps are processed in their stored Order, and every output step gets a fresh Order
            // counting from 0. For example, with stored orders 0,1,2 where step 1 expands into two
            // custom steps, the result is numbered 0,1,2,3. The step objects passed in, and the
            // custom steps returned by the provider, have their Order overwritten.
            List<WorkflowStepModel> workflowSteps = new List<WorkflowStepModel>();
            short order = 0;

            // Supplier invoices fail early when some step needs the supplier axe but no expense
            // carries a supplier value, so the custom expansion below never runs without a
            // supplier.
            if (reportMasterType == "SupplierInvoices" && !isSupplierSetInReportExpenses(reportExpenses, steps, companyID))
            {
                throw new obsarioException(obsarioErrorCode.InvoiceSupplierAxeIsRequired);
            }
            
            foreach (WorkflowStepModel step in steps.OrderBy(s => s.Order))
            {
                var usesCustomWorkflow = step.IsAxeCustomWorkflow();
                var usesSupplierLegacyCustomWorkflow = step.IsLegacySupplierCustomWorkflow();

                // Only steps with no ConditionType are expanded here. A conditional custom step is
                // kept as it is, and GetWorkflowStepsFromConditionnalSteps resolves it.
                if ((usesCustomWorkflow  || usesSupplierLegacyCustomWorkflow) && string.IsNullOrEmpty(step.ConditionType))
                {
                    // The axe comes from CustomWorkflowAxeID when it is set, otherwise from a
                    // lookup by the step's specific code. If no custom steps are found, the
                    // original step is dropped without a replacement, because of the continue.
                    int axeID = step.CustomWorkflowAxeID ?? axeProvider.GetAxeBySpecificCode(step.GetCustomWorkflowSpecificCode(), companyID).ID;
                    List<WorkflowStepModel> customSteps = getCustomWorkflowSteps(reportExpenses, axeID, reportMasterType, step.AxeValuesConditionBehavior);
                    
                    foreach (WorkflowStepModel customStep in customSteps)
                    {
                        customStep.Order = order++;
                        workflowSteps.Add(customStep);
                    }

                    continue;
                }

                step.Order = order++;
                workflowSteps.Add(step);
            }

            return workflowSteps;
        }

        private int getCustomWorkflowAxeId(WorkflowStepModel workflowStepModel, int companyId)
        {
            // Same axe resolution as in ApplyCustomWorkflowSteps: the explicit axe ID wins,
            // otherwise the axe is looked up by specific code within the company.
            return workflowStepModel.CustomWorkflowAxeID ?? axeProvider.GetAxeBySpecificCode(workflowStepModel.GetCustomWorkflowSpecificCode(), companyId).ID;
        }

        private bool isSupplierSetInReportExpenses(List<ExpenseModel> reportExpenses, List<WorkflowStepModel> steps, int companyId)
        {
            // When no step needs a supplier, the check passes whatever the expenses hold.
            if (!_AnyStepNeedSupplierCustomWorkflow(steps))
                return true;
            
            // If the company has no axe with the "Supplier" specific code, the null-conditional
            // gives null and the check fails.
            var supplierAxeId = axeProvider.GetAxeBySpecificCode("Supplier", companyId)?.ID;

            if (!supplierAxeId.HasValue)
                return false;

            // Passes when at least one expense has a supplier axe entry with a non-null value.
            // Expenses with a null axe list are skipped rather than dereferenced.
            return reportExpenses
                .Where(expense => expense.ExpensesAxesValeurs != null)
                .SelectMany(expense => expense.ExpensesAxesValeurs)
                .Any(axeValue =>  axeValue.AxeID == supplierAxeId.Value && axeValue.AxeValeurID.HasValue);
        }

        private static bool _AnyStepNeedSupplierCustomWorkflow(List<WorkflowStepModel> steps)
        {
            // A supplier can be needed either by a step itself or by one of its axe-value
            // branches. A step whose AxeValues is null counts as not needing one.
            var isConcernedByAxeCustomMidSteps = steps.Exists(step => step.IsSupplierNeeded());
            var isConcernedByAxeCustomEndSteps = steps.Exists(step => step.AxeValues?.Exists(axeValue => axeValue.IsSupplierNeeded()) ?? false);

            return  isConcernedByAxeCustomMidSteps || isConcernedByAxeCustomEndSteps;
        }

        // Get the workflow steps associated to AxeId
        private List<WorkflowStepModel> getCustomWorkflowSteps(List<ExpenseModel> expenses, int axeId, string reportTypeMasterType, AxeValuesConditionBehavior? conditionBehavior)
        {
            List<WorkflowStepModel> customSteps = new List<WorkflowStepModel>();

            // Gathers the distinct non-null value IDs of the given axe across all expenses. For
            // example, if two expenses carry value 5 and one carries 8, the list holds 5 and 8
            // once each.
            List<int?> expenseAxeValueIds = expenses.Where(e => e.ExpensesAxesValeurs != null)
                                                    .SelectMany(e => e.ExpensesAxesValeurs)
                                                     .Where(eav => eav.AxeID == axeId && eav.AxeValeurID != null)
                                                     .Select(eav => eav.AxeValeurID).Distinct()
                                                     .ToList();
            // return empty list
            if (!expenseAxeValueIds.Any())
            {
                return new List<WorkflowStepModel>();
            }

            if (conditionBehavior == null)
            {
                // With no behavior configured, only the first axe value found is used.
                conditionBehavior = AxeValuesConditionBehavior.AllExpenseReportAxeValue;
            }
            
            foreach (int? expenseAxeValueId in expenseAxeValueIds)
            {
                // Each axe value may own its own workflow. A value without a workflow, or with an
                // empty one, adds no steps.
                var workflow = workflowProvider.GetAxeValueWorkflow(expenseAxeValueId.Value, reportTypeMasterType);

                if (workflow != null && workflow.Steps.Any())
                    customSteps.AddRange(workflow.Steps);

                // Unless the behavior is AtLeastOneExpenseReportAxeValue, the loop stops after the
                // first ID, even when that ID contributed no steps. With AtLeastOne, the steps of
                // every value's workflow are concatenated.
                if (conditionBehavior != AxeValuesConditionBehavior.AtLeastOneExpenseReportAxeValue)
                    break;
            }

            return customSteps;
        }

        // Order the steps of a workflow
        public List<WorkflowStepModel> OrderWorkflowStep(List<WorkflowStepModel> steps, WorkflowModel workflow)
        {

            // Array.IndexOf returns -1 for a kind that is not in the array, so such steps sort
            // first. For a master type with an empty kind array, every step gets -1 and the order
            // falls back to Order, then ID.
            var order = OrderStepKinds(workflow);
            return steps.OrderBy(s => Array.IndexOf(order, s.KindOfStep)).ThenBy(o => o.Order).ThenBy(o => o.ID).ToList();
        }

        public static string[] OrderStepKinds(WorkflowModel workflow)
        {
            switch (workflow.ReportMasterType)
            {
                case ("Reports"):
                case ("MissionOrders"):
                    // The ?? operator binds tighter than ?:, so a null ApproveBeforeCheck counts
                    // as true and gives Approval, Check, Payment. Only an explicit false puts
                    // Check first.
                    return workflow.ApproveBeforeCheck ?? true ? new string[] { "Approval", "Check", "Payment" } : new string[] { "Check", "Approval", "Payment" };

                case ("SupplierInvoices"):
                    // Supplier invoices have no check kind. ApproveBeforeAccounting decides
                    // whether Approval or Payment comes first, with null treated as true.
                    return (workflow.ApproveBeforeAccounting ?? true) ? new string[] { "Approval", "Payment" } : new string[] { "Payment", "Approval" };

                default:
                    return new string[] { };
            }
        }
        public List<WorkflowStepModel> GetWorkflowStepsFromConditionnalSteps(ExpenseReportModel report, List<ExpenseModel> expenses, WorkflowStepModel step, decimal? reportAmountTtc, decimal rate, 
            // depth est un compteur pour eviter une boucle infini
            // nested condition workflow n'est pas pris en charge lors de la creation du worflow
            // mais peut etre cree manuellement
            int depth = 0)
        {
            // ApplianceAmount doubles as a flag for the Reimbursable and Rebillable conditions: a
            // value of 1 means "look for expenses that are reimbursable/rebillable", and any other
            // value means "look for expenses that are not".
            const int ONE_USER = 1;
            List<WorkflowStepModel> steps = new List<WorkflowStepModel>();

            switch (step.ConditionType)
            {
                case "ReportAmount":
                    // The report amount is converted with rate before the comparison. For example,
                    // 100 at rate 1.2 gives 120, which meets an ApplianceAmount of 100 and selects
                    // the ConditionSatisfied user. A null amount stays null, the lifted comparison
                    // is false, and the base step is used.
                    decimal? expenseReportAmountTtc = reportAmountTtc == null ? null : reportAmountTtc * rate;
                    if (expenseReportAmountTtc >= step.ApplianceAmount)
                    {
                        // The simplified step carries only Type, KindOfStep and UserID. The ID,
                        // Order, ConditionType and custom workflow fields of the conditional step
                        // are not carried over.
                        steps.Add(_GetSimplifiedStep(step.ConditionSatisfiedType, step.KindOfStep, step.ConditionSatisfiedUserID));
                    }
                    else
                    {
                        steps.Add(_GetSimplifiedStep(step.Type, step.KindOfStep, step.UserID));
                    }
                    break;
                case "Reimbursable":
                    var isReimbursable = step.ApplianceAmount == ONE_USER;
                    // A null IsReimbursable counts as false. For example, with ApplianceAmount 0,
                    // the condition holds as soon as one expense is not marked reimbursable.
                    if (expenses.Exists(e => e.IsReimbursable.GetValueOrDefault() == isReimbursable))
                    {
                        steps.Add(_GetSimplifiedStep(step.ConditionSatisfiedType, step.KindOfStep, step.ConditionSatisfiedUserID));
                    }
                    else
                    {
                        steps.Add(_GetSimplifiedStep(step.Type, step.KindOfStep, step.UserID));
                    }
                    break;
                case "Rebillable":

                    var isRebillable = step.ApplianceAmount == ONE_USER;
                    if (expenses.Exists(e => e.IsRebillable.GetValueOrDefault() == isRebillable))
                    {
                        steps.Add(_GetSimplifiedStep(step.ConditionSatisfiedType, step.KindOfStep, step.ConditionSatisfiedUserID));
                    }
                    else
                    {
                        steps.Add(_GetSimplifiedStep(step.Type, step.KindOfStep, step.UserID));
                    }

                    break;
                case "Limit":
                    // The condition holds when any single expense's non-reimbursed part, converted
                    // with rate, is strictly greater than the limit. For example, AmountTTC 50
                    // minus 20 reimbursed, at rate 2, gives 60, which is over a limit of 50.
                    if (expenses.Exists(e => ((e.AmountTTC - e.AmountReimbursableEffective) * rate) > step.ApplianceAmount))
                    {
                        steps.Add(_GetSimplifiedStep(step.ConditionSatisfiedType, step.KindOfStep, step.ConditionSatisfiedUserID));
                    }
                    else
                    {
                        steps.Add(_GetSimplifiedStep(step.Type, step.KindOfStep, step.UserID));
                    }
                    break;
                case "AxeValues":
                    List<WorkflowStepModel> axeValuesSteps = getConditionnalStepsAxeValues(step, expenses, report);
                    if (axeValuesSteps.Any())
                    {
                        steps.AddRange(axeValuesSteps);
                    }
                    else
                    {
                        // When no axe-value branch matches, the step falls back to its base type
                        // and user.
                        steps.Add(_GetSimplifiedStep(step.Type, step.KindOfStep, step.UserID));
                    }

                    break;
                default:
                    // A null or empty ConditionType also lands here, so callers must pass only
                    // conditional steps.
                    throw new InvalidOperationException("Unknown workflowstep condition");
            }

            // When any resolved step points to a custom workflow, the whole list is rebuilt.
            // Non-custom steps are kept in place and custom ones are replaced by their expanded
            // steps. The current depth is passed along to bound the recursion.
            if (steps.Exists(s => s.IsAxeCustomWorkflow() || s.IsLegacySupplierCustomWorkflow()))
            {
                var newSteps = getWorkflowStepsWhenTypeIsCustomWorkflow(steps, expenses, report, reportAmountTtc, rate, depth);
                steps.Clear();
                steps.AddRange(newSteps);
            }

            return steps;
        }

        private List<WorkflowStepModel> getConditionnalStepsAxeValues(WorkflowStepModel step, List<ExpenseModel> expenses, ExpenseReportModel report)
        {
            List<WorkflowStepModel> steps = new List<WorkflowStepModel>();

            // Branches are tried in their stored order. With any behavior other than
            // AtLeastOneExpenseReportAxeValue, only the first matching branch yields a step.
            foreach (WorkflowStepAxeValeurModel av in step.AxeValues)
            {
                // conditional workflow empty axe value: if one expense has at least one empty axe (for supplier axe) / no axe (for others) 
                // with the same axe id then no workflow step axe value should satisfy the condition, the step will be behavior 1 
                // otherwise it is behavior 0, no step will be added
                if (expenses.Exists(ex => ex.ExpensesAxesValeurs?.Exists(v => v.AxeID == av.AxeID && v.AxeValeurID == av.AxeValeurID) == true) 
                    || _IsConditionnalEmptyValueApplicable(report.ReportMasterType, av, expenses))
                {
                    // The new step takes its type, user and custom workflow target from the
                    // branch, and its kind from the conditional step.
                    steps.Add(_GetSimplifiedCustomWorkflowStep(step, av));

                    if (step.AxeValuesConditionBehavior != AxeValuesConditionBehavior.AtLeastOneExpenseReportAxeValue)
                    {
                        break;
                    }
                }
            }

            return steps;
        }

        private List<WorkflowStepModel> getWorkflowStepsWhenTypeIsCustomWorkflow(List<WorkflowStepModel> steps, List<ExpenseModel> expenses,
                                                                                    ExpenseReportModel report, decimal? reportAmountTtc, decimal rate, int depth)
        {
            // Output order follows input order. Each custom step is replaced in place by the steps
            // of the matching axe-value workflows.
            List<WorkflowStepModel> results = new List<WorkflowStepModel>();

            foreach (WorkflowStepModel workflowStepModel in steps)
            {
                if (!workflowStepModel.IsAxeCustomWorkflow() && !workflowStepModel.IsLegacySupplierCustomWorkflow())
                {
                    results.Add(workflowStepModel);
                    continue;
                }

                int axeId = getCustomWorkflowAxeId(workflowStepModel, report.CompanyID);
                List<WorkflowStepModel> customSteps = getCustomWorkflowSteps(expenses, axeId, report.ReportMasterType, 
                                                                                workflowStepModel.AxeValuesConditionBehavior);

                foreach (WorkflowStepModel customStep in customSteps)
                {
                    // The counter is only incremented for conditional custom steps, thanks to
                    // short-circuiting. It is shared across the loop and handed to the recursive
                    // call. For example, entering at 0, the first conditional custom step raises
                    // it to 1 and is resolved recursively. Any later conditional step, here or
                    // inside that recursion, brings it to 2 or more and is added unresolved.
                    if (!string.IsNullOrEmpty(customStep.ConditionType)
                        && ++depth < 2)
                    {
                        results.AddRange(GetWorkflowStepsFromConditionnalSteps(report, expenses, customStep, reportAmountTtc, rate, depth));
                        continue;
                    }

                    results.Add(customStep);
                }
            }

            return results;
        }

        // workflow conditional axe value - supplier axe case: if expenses have no supplier then return true
        // workflow conditionnal axe value - other axe case : if at least one expense has no axe with the workflow axe in report 
        private static bool _IsConditionnalEmptyValueApplicable(string masterType, WorkflowStepAxeValeurModel axeValue, List<ExpenseModel> expenses)
        {
            // supplier is the only axe which is mandatory for supplier invoice report
            if (masterType == "SupplierInvoices")
            {
                // Supplier invoice case: the branch must have no value, and some expense must have
                // a supplier-axe entry whose value is null.
                return !axeValue.AxeValeurID.HasValue
                    && expenses.Exists(ex => ex.ExpensesAxesValeurs?.Exists(v => v.AxeID == axeValue.AxeID && !v.AxeValeurID.HasValue) == true);
            }

            // Other master types: the branch must have no value, and some expense must have no
            // entry for that axe at all. A null axe list counts, because `!= true` also catches
            // the null result.
            return !axeValue.AxeValeurID.HasValue
                && expenses.Exists(ex => ex.ExpensesAxesValeurs?.Exists(v => v.AxeID == axeValue.AxeID) != true);
        }

        private static WorkflowStepModel _GetSimplifiedStep(string type, string kindOfStep, int? userId)
        {
            // Builds a bare step. Every field other than these three keeps its default, including
            // Order, ID and ConditionType.
            return new WorkflowStepModel
            {
                Type = type,
                KindOfStep = kindOfStep,
                UserID = userId
            };
        }

        private static WorkflowStepModel _GetSimplifiedCustomWorkflowStep(WorkflowStepModel workflowStep, WorkflowStepAxeValeurModel workflowStepAxeValeurModel)
        {
            var result = _GetSimplifiedStep(workflowStepAxeValeurModel.Type, workflowStep.KindOfStep, workflowStepAxeValeurModel.UserID);
            // The custom workflow target is copied so that a later IsAxeCustomWorkflow /
            // IsLegacySupplierCustomWorkflow check can expand this step.
            result.CustomWorkflowAxeID = workflowStepAxeValeurModel.CustomWorkflowAxeID;
            result.CustomWorkflowSpecificCode = workflowStepAxeValeurModel.CustomWorkflowSpecificCode;
            return result;
        }

        public ExpenseReportValidationStepModel GetExpenseReportValidationStepModel(
            WorkflowStepModel step, UserModel user, int reportId, int statusId)
        {
            // The record starts out as not the current status. The creator is the connected user
            // rather than the report owner, and the creation time is local time.
            var nRFValidationStepModel = new ExpenseReportValidationStepModel
            {
                ExpenseReportID = reportId,
                CreationDate = DateTime.Now,
                CreationUserID = connectedUser.ID,
                IsActualStatus = false,
                StatusID = statusId,
                UniqueID = context.NewGuid()
            };


            switch (step.Type)
            {
                case "SpecificManager":
                case "SpecificComptable":
                    // Both specific types collapse into "SpecificUser" and take the user fixed on
                    // the step.
                    nRFValidationStepModel.HaveToBeValidatedBy = "SpecificUser";
                    nRFValidationStepModel.HaveToBeValidatedUserID = step.UserID;
                    break;
                case "ManagerN1":
                    // A user with no manager gets no record: null is returned and callers must
                    // handle it.
                    if (!user.ManagerID.HasValue)
                        return null;
                    nRFValidationStepModel.HaveToBeValidatedBy = step.Type;
                    nRFValidationStepModel.HaveToBeValidatedUserID = user.ManagerID;
                    break;

                case "ManagerN2":
                    if (!user.ManagerID.HasValue)
                        return null;
                    // N2 is the manager of the user's manager. That manager is loaded through the
                    // user provider, and null is returned if either level is missing.
                    UserModel nRFuser2 = userProvider.GetUser(user.ManagerID.Value, false);
                    if (!nRFuser2.ManagerID.HasValue)
                        return null;
                    nRFValidationStepModel.HaveToBeValidatedBy = step.Type;
                    nRFValidationStepModel.HaveToBeValidatedUserID = nRFuser2.ManagerID;
                    break;

                default:
                    // Any other type keeps its own name and the user configured on the step, which
                    // may be null.
                    nRFValidationStepModel.HaveToBeValidatedBy = step.Type;
                    nRFValidationStepModel.HaveToBeValidatedUserID = step.UserID;
                    break;
            }

            return nRFValidationStepModel;
        }

        public List<ExpenseReportValidationStepModel> GetFilteredValidationSteps(List<ExpenseReportValidationStepModel> steps, 
                                                                                 ExpenseReportValidationStepModel lastStep, string kindOfStep)
        {
            List<ExpenseReportValidationStepModel> validationSteps = new List<ExpenseReportValidationStepModel>();

            foreach (var step in steps)
            {
                // Steps marked "Skip" are always dropped. lastStep only moves forward when a step
                // is kept, so a run of identical approvers is compared against the last kept one.
                if (step.HaveToBeValidatedBy == "Skip" || _IsStepSkippable(step, lastStep, kindOfStep))
                {
                    continue;
                }

                validationSteps.Add(step);
                lastStep = step;
            }

            return validationSteps;
        }

        private static bool _IsStepSkippable(ExpenseReportValidationStepModel step,
                                             ExpenseReportValidationStepModel lastStep, string kindOfStep)
        {
            // Report validation behavior 0 (approve before check) : two steps with same user manager 2 (ex userN2 manager n2) are not consecutive thanks skip
            // two steps with type (like manager1) having the same directly concerned user are not consecutive
            // two steps with type specific can only occur once per step, except if there are not approved counterexample

            var isCounterExampleRejectVersion = lastStep != null && kindOfStep == "Approval";

            // Skipping needs a kind of "Approval", a non-null previous step, and a previous step
            // that is not yet validated, with the same validator type and user ID. For example, an
            // unvalidated ManagerN1 for user 7 followed by another ManagerN1 for user 7 drops the
            // second.
            var isSkippable = (lastStep == null || !lastStep.ValidationDate.HasValue)
                                && ((lastStep?.HaveToBeValidatedUserID == step.HaveToBeValidatedUserID && lastStep?.HaveToBeValidatedBy == step.HaveToBeValidatedBy) || (lastStep == null && step.HaveToBeValidatedUserID == null));

            return isCounterExampleRejectVersion && isSkippable;
        }

        public ExpenseReportValidationStepModel GetNextReportStep(int id)
        {
            return reportProvider.GetNextReportStep(id);
        }


        public List<WorkflowStepModel> ConvertConditionalStepsForSplit(List<WorkflowStepModel> steps, List<ExpenseModel> expenses, decimal rate)
        {
            const int ONE_USER = 1;
            List<WorkflowStepModel> convertedSteps = new List<WorkflowStepModel>();
            // The amount used here is the sum of the expenses' AmountTTC, not a report total
            // passed in by the caller.
            decimal? expenseReportAmountTtc = expenses.Select(e => e.AmountTTC).Sum();
            foreach (WorkflowStepModel step in steps)
            {
                switch (step.ConditionType)
                {
                    case "ReportAmount":
                        // Each simple condition is resolved the same way as in
                        // GetWorkflowStepsFromConditionnalSteps. Custom workflow targets are not
                        // expanded, only copied from the chosen branch.
                        convertedSteps.Add(_GetConvertedStep(step, expenseReportAmountTtc * rate >= step.ApplianceAmount));
                        break;
                    case "Reimbursable":
                        var isReimbursable = step.ApplianceAmount == ONE_USER;
                        var isReimbursableStepSatisfied = expenses.Exists(e => e.IsReimbursable.GetValueOrDefault() == isReimbursable);
                        convertedSteps.Add(_GetConvertedStep(step, isReimbursableStepSatisfied));
                        break;
                    case "Rebillable":
                        var isRebillable = step.ApplianceAmount == ONE_USER;
                        var isRebillableStepSatisfied = expenses.Exists(e => e.IsRebillable.GetValueOrDefault() == isRebillable);
                        convertedSteps.Add(_GetConvertedStep(step, isRebillableStepSatisfied));
                        break;
                    case "Limit":
                        var isLimitStepSatisfied = expenses.Exists(e => ((e.AmountTTC - e.AmountReimbursableEffective) * rate) > step.ApplianceAmount);
                        convertedSteps.Add(_GetConvertedStep(step, isLimitStepSatisfied));
                        break;
                    default:
                        // Unconditional steps and "AxeValues" conditions are passed through as the
                        // same object, unchanged.
                        convertedSteps.Add(step);
                        break;
                }
            }

            return convertedSteps;
        }

        private static WorkflowStepModel _GetConvertedStep(WorkflowStepModel step, bool conditionSatisfied)
        {
            // The copy keeps identity, order, kind, currency and split settings but not
            // ConditionType, so the converted step is unconditional. Type, user and custom
            // workflow target come from whichever branch the condition selected.
            var convertedStep = new WorkflowStepModel
            {
                ID = step.ID,
                AxeValuesConditionBehavior = step.AxeValuesConditionBehavior,
                DeviseID = step.DeviseID,
                KindOfStep = step.KindOfStep,
                Order = step.Order,
                Split = step.Split
            };

            if (conditionSatisfied)
            {
                convertedStep.Type = step.ConditionSatisfiedType;
                convertedStep.UserID = step.ConditionSatisfiedUserID;
                convertedStep.CustomWorkflowSpecificCode = step.ConditionSatisfiedCustomWorkflowSpecificCode;
                convertedStep.CustomWorkflowAxeModel = step.ConditionSatisfiedCustomWorkflowAxeModel;
                convertedStep.CustomWorkflowAxeID = step.ConditionSatisfiedCustomWorkflowAxeID;
            }
            else
            {
                convertedStep.Type = step.Type;
                convertedStep.UserID = step.UserID;
                convertedStep.CustomWorkflowSpecificCode = step.CustomWorkflowSpecificCode;
                convertedStep.CustomWorkflowAxeModel = step.CustomWorkflowAxeModel;
                convertedStep.CustomWorkflowAxeID = step.CustomWorkflowAxeID;
            }

            return convertedStep;
        }
    }
}
