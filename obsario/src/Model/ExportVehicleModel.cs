/*
 * Flattens a vehicle into export fields, mostly strings: make, model, category, fuel,
 * identification, classification, the Personal* settings and the companies it is usable by.
 */
namespace obsario.Model
{
  using System.Collections.Generic;
  using obsario.Attributes;

  [SkipTypeScriptResourceGeneration]
  public class ExportVehicleModel 
  {
    public string Make { get; set; }
    public string Model { get; set; }
    public string Category { get; set; }
    public string Fuel { get; set; }
    public string Identification { get; set; }
    /// <summary>
    /// Power and PersonalNbTraveled are nullable ints and PersonalApprovedByAdmin is a nullable
    /// bool, so null means the value is not set.
    /// </summary>
    public int? Power { get; set; }
    public string Classification { get; set; }
    public string Type { get; set; }
    public string PersonalOwnedBy { get; set; }
    public bool? PersonalApprovedByAdmin { get; set; }
    public string PersonalReimbursmentMethod { get; set; }
    public decimal? PersonalFixedScale { get; set; }
    public string PersonalSlidingScale { get; set; }
    public int? PersonalNbTraveled { get; set; }
    public List<string> CompanyUsableBy { get; set; }
    public string UniqueID { get; set; }
  }
}
