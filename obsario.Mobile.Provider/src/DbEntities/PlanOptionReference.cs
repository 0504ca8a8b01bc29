/*
 * Maps plan option catalogue entries, with public price, billing mode and availability flags, to
 * the PlanOptionReferences table.
 */
using SQLite;

namespace obsario.Mobile.Provider.DbEntities;


[Table("PlanOptionReferences")]
public class PlanOptionReference
{
    [PrimaryKey]
    public int ID { get; set; }


    public string Name { get; set; }


    public decimal PublicPrice { get; set; }

    public string BillingMode { get; set; }


    public decimal? RegularOptionDiscountLevel { get; set; }


    public DateTime AppliesFromDateIncluded { get; set; }


    /// <summary>
    /// The availability and one-shot flags are nullable, so null is stored separately from false.
    /// </summary>
    public bool? IsWebAvailable { get; set; }

    public bool? IsResellerAvailable { get; set; }

    public bool? IsOneShot { get; set; }

    public string Type { get; set; }

    public string Countries { get; set; }


    /// <summary>
    /// Nullable, so an option can be stored without an account.
    /// </summary>
    public int? AccountID { get; set; }


    public decimal? MinimumAmount { get; set; }
}
