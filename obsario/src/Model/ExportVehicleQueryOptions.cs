/*
 * Holds company, vehicle, account and paging options for a vehicle export.
 */
namespace obsario.Model;

[Attributes.SkipTypeScriptResourceGeneration]
public class ExportVehicleQueryOptions
{
    public int CompanyID { get; set; }
    public string VehicleUuid { get; set; }
    public int? AccountID { get; set; }
    public int? Start { get; set; }
    public int? Limit { get; set; }
    /// <summary>
    /// Sort is a plain bool, so it is false unless set.
    /// </summary>
    public bool Sort { get; set; }
}
