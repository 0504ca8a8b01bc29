/*
 * Maps rows of the Budgets table keyed by ID.
 */
using System;
using SQLite;

namespace obsario.Mobile.Provider.DbEntities
{
    [Table("Budgets")]
    public class Budget
    {
	    [PrimaryKey]
	    public int ID { get; set; }

	    public string UniqueID { get; set; }

	    public int AffectedUserID { get; set; }

	    public string Name { get; set; }

	    /// <summary>
	    /// Both aggregate amounts are non-nullable decimals, so a new instance starts at zero for
	    /// each.
	    /// </summary>
	    public decimal AmountAllocatedAggreg { get; set; }

	    public decimal AmountAvailableAggreg { get; set; }

	    public long DeviseID { get; set; }

	    /// <summary>
	    /// DateStart and DateEnd are both required; nothing in this type ties one to the other.
	    /// </summary>
	    public DateTime DateStart { get; set; }

	    public DateTime DateEnd { get; set; }

	    public DateTime? Deleted { get; set; }

	    public int CreationUserID { get; set; }

	    public DateTime CreationDate { get; set; }

	    public int CompanyID { get; set; }
    }
}
