/*
 * Bundles a report's display data with its expenses and workflow steps so they travel together in
 * one object.
 */
using obsario.Model;
using System.Collections.Generic;

namespace obsario.Model
{
    public class ReportAndExpensesDisplayModel
    {
        public ReportDisplayModel ReportDisplayModel { get; set; }
        public List<ExpenseModel> Expenses { get; set; }
        public List<WorkflowStepModel> WorkflowSteps { get; set; }
    }
}
