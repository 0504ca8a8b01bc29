/*
 * Maps rows of the Axes table, keyed by ID, with one property per column and no logic.
 */
using System;
using SQLite;

namespace obsario.Mobile.Provider.DbEntities
{
    [Table("Axes")]
    public class Axe
    {
	    [PrimaryKey]
	    public int ID { get; set; }

	    public string TradCode { get; set; }

	    public string SpecificCode { get; set; }

	    public string Type { get; set; }

	    public bool? DefaultCheckboxValue { get; set; }

	    /// <summary>
	    /// Int16 is the same type as short, and sqlite-net stores it as an integer column.
	    /// </summary>
	    public Int16 RankOrder { get; set; }

	    public bool AddDuringInput { get; set; }

	    public bool CreatedByUser { get; set; }

	    /// <summary>
	    /// Nullable, so a row without a parent stores NULL here rather than zero.
	    /// </summary>
	    public int? ParentAxeID { get; set; }

	    public string UniqueID { get; set; }

	    public string CategTypeSpecific { get; set; }

	    public DateTime? Deleted { get; set; }

	    public int CompanyID { get; set; }

	    public string CategTypeSpecificCode { get; set; }

	    /// <summary>
	    /// Nullable int, so an unset rank stays NULL instead of defaulting to zero.
	    /// </summary>
	    public int? ImpactRebillableRankOrder { get; set; }

	    public bool? ApplyDefaultAxeValueIfStatusHidden { get; set; }

	    public bool? UseCustomApprover { get; set; }
	}
}
