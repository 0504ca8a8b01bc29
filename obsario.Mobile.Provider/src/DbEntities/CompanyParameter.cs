/*
 * Maps key and value string pairs per CompanyID in the CompanyParameters table, with no primary
 * key.
 */
using SQLite;

namespace obsario.Mobile.Provider.DbEntities
{
    [Table("CompanyParameters")]
    public class CompanyParameter
    {
	    public string Key { get; set; }

	    public string Value { get; set; }

	    public int CompanyID { get; set; }
    }
}
