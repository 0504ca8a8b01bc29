/*
 * Holds one meal expense for an export, joined with the affected user's identity, company and
 * country IDs and day-off records. MealInternalGuests is a single string here, not a list as in
 * ExpenseDisplayModel.
 */
namespace obsario.Model
{
  using obsario.Attributes;
  using System;
  using System.Collections.Generic;

  [SkipTypeScriptGeneration]
  public class ExpenseMealExportModel 
  {
    public string MealInternalGuests { get; set; }
    public string CompanyName { get; set; }
    public string AffectedUserEmployeeNumber { get; set; }
    public int AffectedUserID { get; set; }
    public string AffectedUserFirstName { get; set; }
    public string AffectedUserLastName { get; set; }
    public string AffectedUserMail { get; set; }
    public int CompanyID { get; set; }
    public DateTime? ExpenseDate { get; set; }
    public byte? MealType { get; set; }
    public int CompanyCountryID { get; set; }
    /// <summary>
    /// Has no initializer, so it is null until assigned.
    /// </summary>
    public List<UserDayOffModel> AffectedUserDayOffs { get; set; }
  }
}
