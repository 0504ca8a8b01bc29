/*
 * Maps excluded terms, one per company row, to the SmartScanExcludedTerms table; sqlite-net builds
 * instances through the parameterless constructor.
 */
using SQLite;

namespace obsario.Mobile.Provider.DbEntities;


[Table("SmartScanExcludedTerms")]
public class SmartScanExcludedTerm
{
    [PrimaryKey]
    public int ID { get; set; }
    public string UniqueID { get; set; }
    public int CompanyID { get; set; }
    public string Term { get; set; }


    public SmartScanExcludedTerm()
    {
    }
}
