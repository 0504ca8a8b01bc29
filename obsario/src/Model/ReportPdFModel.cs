/*
 * Gathers a report for PDF rendering: its expenses as ExpensePdfModel, the affected user, company
 * and tax settings, and the validation steps from which GetActualStatus takes the current status.
 */
namespace obsario.Model
{
  using obsario.Attributes;
  using System.Collections.Generic;

  [SkipTypeScriptGeneration]
  public class ReportPdFModel
  {
    public int ID { get; set; }
    public List<ExpensePdfModel> Expenses { get; set; }
    public UserModel AffectedUser { get; set; }
    public int AccountID { get; set; }
    public string Name { get; set; }
    public int? Number { get; set; }
    public bool TaxActivated { get; set; }
    public string TaxName { get; set; }
    public string ElementName { get; set; }
    public string MasterType { get; set; }
    public string AdvancePaymentMode { get; set; }
    public int? CompanyID { get; set; }
    public string CompanyLogoID { get; set; }
    public string CompanyName { get; set; }
    public int? CompanyCountryID { get; set; }
    public List<ExpenseReportValidationStepModel> ExpenseReportValidationSteps { get; set; }
    public string AccountType { get; set; }
    public bool IsAutoAccounted { get; set; }

    /// <summary>
    /// Walks ExpenseReportValidationSteps in list order and returns Status.Code of the first step
    /// with IsActualStatus set, ignoring any later flagged steps. For example, steps flagged false,
    /// true, true return the second step's code. A null list, an empty list or a list with no
    /// flagged step all fall back to StatusCode.InProgress.
    /// </summary>
    public StatusCode GetActualStatus()
    {
      if (ExpenseReportValidationSteps != null)
      {
        foreach (var step in ExpenseReportValidationSteps)
        {
          if (step.IsActualStatus)
          {
            return step.Status.Code;
          }
        }
      }

      return StatusCode.InProgress;
    }
  }
}
