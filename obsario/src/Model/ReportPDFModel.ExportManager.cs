/*
 * Holds one expense report flattened for PDF export, with its expenses as ExpensePDFModel items,
 * the affected user, company details and validation steps.
 */
using System;
using System.Collections.Generic;
using obsario.Attributes;

namespace obsario.Model
{
    [SkipTypeScriptGeneration]
    public class ReportPDFModel
    {
        public int ID { get; set; }
        public List<ExpensePDFModel> Expenses { get; set; }
        public UserModel AffectedUser { get; set; }
        public int AccountID { get; set; }
        public string Name { get; set; }
        public Nullable<int> Number { get; set; }
        public bool TaxActivated { get; set; }
        public string TaxName { get; set; }
        public string ElementName { get; set; }
        public string MasterType { get; set; }

        public string AdvancePaymentMode { get; set; }

        public Nullable<int> CompanyID { get; set; }
        public string CompanyLogoID { get; set; }
        public string CompanyName { get; set; }

        public Nullable<int> CompanyCountryID { get; set; }
        public List<ExpenseReportValidationStepModel> ExpenseReportValidationSteps { get; set; }

        public string AccountType { get; set; }

        /// <summary>
        /// Returns the status code of the first step, in list order, with IsActualStatus set; a
        /// null list, an empty list or no flagged step gives StatusCode.NotComplete. For example,
        /// steps flagged false, true, true return the second step's code.
        /// </summary>
        public StatusCode GetActualStatus()
        {
            if (ExpenseReportValidationSteps != null)
            {
                foreach (ExpenseReportValidationStepModel actualStep in ExpenseReportValidationSteps)
                {
                    if (actualStep.IsActualStatus)
                    {
                        return actualStep.Status.Code;
                    }
                }
            }
            return StatusCode.NotComplete;
        }
    }
}
