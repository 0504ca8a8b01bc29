/*
 * Collects the user ids to notify about an expense, grouped under string keys. The builder is set
 * up through ExpenseId and three flags before Build is called. Build loads the expense and its
 * report id, and when a report exists it gathers approver ids from the report's steps and
 * accountant ids for the report's company. Each enabled flag adds its own group. The ALL group is
 * always created and receives both lists when AddAll is set.
 */
using obsario.Model;
using obsario.Model.Enum;
using obsario.Model.Manager;
using obsario.Provider;
using obsario.Services;
using System.Collections.Generic;
using System.Linq;

namespace obsario.Manager.Invoice
{
    public class InvoiceUserGroup
    {
        public const string GroupApprovers = "APPROVERS";
        public const string GroupAll = "ALL";
        public const string GroupAccounting = "ACCOUNTING";

        /// <summary>
        /// Keys are the Group constants: ALL is always present, while APPROVERS and ACCOUNTING
        /// appear only when their flag is set and the expense has a report.
        /// </summary>
        public Dictionary<string, List<int>> IdsByGroup { get; } = new Dictionary<string, List<int>>();
    }

    public class InvoiceUserGroupBuilder
    {
        private readonly IExpenseProvider expenseProvider;
        private readonly IReportManager reportManager;
        private readonly Manager.IUserManager userManager;
        /// <summary>
        /// Must be set before Build; it goes to the expense query as a long and is cast to int for
        /// the report-id lookup.
        /// </summary>
        public long ExpenseId { get; set; }

        public bool AddApprovers { get; set; }
        public bool AddAccountants { get; set; }
        public bool AddAll { get; set; }

        public InvoiceUserGroupBuilder(
            IExpenseProvider expenseProvider,
            IReportManager reportManager,
           IUserManager userManager)
        {
            this.expenseProvider = expenseProvider;
            this.reportManager = reportManager;
            this.userManager = userManager;
        }

        public InvoiceUserGroup Build()
        {
            InvoiceUserGroup results = new InvoiceUserGroup();
            results.IdsByGroup.Add(InvoiceUserGroup.GroupAll, new List<int>());

            var expense = this.expenseProvider.GetExpenses(new ExpenseQueryOptions()
            {
                IDs = new List<long> { this.ExpenseId },
                IncludePerDiem = false,
                IncludeReceipts = false
            });

            // Without a report, Build returns only an empty ALL group, even though the expense was
            // already loaded.
            var reportId = this.expenseProvider.GetExpenseReportId((int)ExpenseId);
            if (reportId.HasValue)
            {
                var report = this.reportManager.Get(reportId.Value);
                if (this.AddApprovers || this.AddAll)
                {
                    List<int> ids = new List<int>();
                    // While the report is in payment processing, approvers come from its workflow
                    // steps, and the loaded expense is passed to that workflow lookup; otherwise
                    // they come from its non-deleted validation steps.
                    if (report.GetActualStatus() == StatusCode.PaymentProcessing)
                    {
                        ids = (this.reportManager.GetWorkflowAndSteps(report, expense).Steps ?? new List<WorkflowStepModel>())
                        .Where(x => x.UserID.HasValue)
                        .Select(x => x.UserID.Value)
                        .Distinct()
                        .ToList();
                    }
                    else
                    {
                        // Each non-deleted step can give up to three ids: the expected validator,
                        // the validator and the real validator; a null step list adds nothing.
                        ids.AddRange(report.ExpenseReportValidationSteps?.Where(s => s.Deleted.HasValue == false && s.HaveToBeValidatedUserID.HasValue)
                            .Select(s => s.HaveToBeValidatedUserID.Value).ToList() ?? new List<int>());

                        ids.AddRange(report.ExpenseReportValidationSteps?.Where(s => s.Deleted.HasValue == false && s.ValidationUserID.HasValue)
                            .Select(s => s.ValidationUserID.Value).ToList() ?? new List<int>());

                        ids.AddRange(report.ExpenseReportValidationSteps?.Where(s => s.Deleted.HasValue == false && s.RealValidationUserID.HasValue)
                            .Select(s => s.RealValidationUserID.Value).ToList() ?? new List<int>());
                    }

                    // Removes users who appear in several roles or steps, for example [4, 7, 4]
                    // becomes [4, 7].
                    ids = ids.Distinct().ToList();

                    if (this.AddApprovers)
                    {
                        results.IdsByGroup.Add(InvoiceUserGroup.GroupApprovers, ids);
                    }

                    if (this.AddAll)
                    {
                        results.IdsByGroup[InvoiceUserGroup.GroupAll].AddRange(ids);
                    }
                }

                if (this.AddAccountants || this.AddAll)
                {
                    var ids = this.userManager.GetOnlyAccountants(report.CompanyID).Select(x => x.ID).Distinct().ToList();

                    if (this.AddAccountants)
                    {
                        results.IdsByGroup.Add(InvoiceUserGroup.GroupAccounting, ids);
                    }

                    if (this.AddAll)
                    {
                        // ALL is not deduplicated across groups: approvers [3, 5] and accountants
                        // [5, 9] give ALL [3, 5, 5, 9].
                        results.IdsByGroup[InvoiceUserGroup.GroupAll].AddRange(ids);
                    }
                }
            }

            return results;
        }
    }

}
