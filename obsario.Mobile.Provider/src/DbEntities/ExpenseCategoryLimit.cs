/*
 * Maps one amount limit of an expense category over a Period, flagged as alert or not, with an
 * optional proportional cap, an optional Axe value or specific Axe and value, and a
 * CalculationMode string.
 */
using SQLite;

namespace obsario.Mobile.Provider.DbEntities
{
  [Table("ExpenseCategoryLimits")]
  public class ExpenseCategoryLimit
  {
    [PrimaryKey]
    public int ID { get; set; }

    public string Period { get; set; }

    /// <summary>
    /// Required decimal, stored as REAL, while MaxProportionalAmount below is nullable.
    /// </summary>
    public decimal Amount { get; set; }

    public bool IsAlert { get; set; }

    public int ExpenseCategoryID { get; set; }

    public string UniqueID { get; set; }

    public decimal? MaxProportionalAmount { get; set; }

    public int? AxeValeurID { get; set; }

    public int? SpecificAxeID { get; set; }

    public string SpecificValue { get; set; }

    public string CalculationMode { get; set; }
  }
}
