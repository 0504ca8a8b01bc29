/*
 * Holds an internal guest's ID, employee number, company, country, day offs, parent entity IDs and
 * account ID for an export.
 */
namespace obsario.Model
{
  using obsario.Attributes;
  using System.Collections.Generic;

  [SkipTypeScriptGeneration]
  public class InternalGuestExportModel
  {
    public int ID { get; set; }
    public string EmployeeNumber { get; set; }
    /// <summary>
    /// CompanyID is nullable but CompanyCountryID is not, so a guest with no company still reads
    /// country ID 0.
    /// </summary>
    public int? CompanyID { get; set; }
    public string CompanyName { get; set; }
    public List<UserDayOffModel> DayOffs { get; set; }
    public int CompanyCountryID { get; set; }
    public List<int> ParentEntities { get; set; }
    public int AccountID { get; set; }
  }
}
