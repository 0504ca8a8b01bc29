/*
 * Maps rows of the AxePreFills table keyed by ID; AxeValeurID is the only nullable column.
 */
using System;
using SQLite;

namespace obsario.Mobile.Provider.DbEntities
{
    [Table("AxePreFills")]
    public class AxePreFill
    {
	    [PrimaryKey]
	    public int ID { get; set; }

	    public bool IsPreFilled { get; set; }

	    public int AxeID { get; set; }

	    public int UserID { get; set; }

	    public string Type { get; set; }

	    public int? AxeValeurID { get; set; }
    }
}
