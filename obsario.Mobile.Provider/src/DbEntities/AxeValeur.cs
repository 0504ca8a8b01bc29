/*
 * Maps rows of the AxeValeurs table keyed by ID, with one property per column.
 */
using System;
using SQLite;

namespace obsario.Mobile.Provider.DbEntities
{
    [Table("AxeValeurs")]
    public class AxeValeur
    {
	    [PrimaryKey]
	    public int ID { get; set; }

	    public string Code { get; set; }

	    public string TradCode { get; set; }

	    public int? ParentAxeValeurID { get; set; }

	    public DateTime? Deleted { get; set; }

	    public int AxeID { get; set; }

	    public bool RestreintGrantings { get; set; }

	    public string UniqueID { get; set; }

	    public DateTime? CreationDate { get; set; }

	    public int? CreationUserID { get; set; }

	    /// <summary>
	    /// ImpactRebillableValue is a string, while UserCanChangeRebillable next to it is a
	    /// nullable bool.
	    /// </summary>
	    public string ImpactRebillableValue { get; set; }

	    public bool? UserCanChangeRebillable { get; set; }

	    /// <summary>
	    /// ValidityDateFrom and ValidityDateTo are both nullable, so either can be NULL
	    /// independently of the other.
	    /// </summary>
	    public DateTime? ValidityDateFrom { get; set; }

	    public DateTime? ValidityDateTo { get; set; }

	    public bool? MakeCommentMandatory { get; set; }
    }
}
