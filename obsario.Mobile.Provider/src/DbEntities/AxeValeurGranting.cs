/*
 * Maps rows of the AxeValeurGrantings table keyed by Id; only LastModificationDate can be NULL.
 */
using System;
using SQLite;

namespace obsario.Mobile.Provider.DbEntities
{
    [Table("AxeValeurGrantings")]
    public class AxeValeurGranting
    {
	    [PrimaryKey]
	    public int Id { get; set; }

	    public DateTime? LastModificationDate { get; set; }

	    public int AxeValeurID { get; set; }

	    public int EntityID { get; set; }
    }
}
