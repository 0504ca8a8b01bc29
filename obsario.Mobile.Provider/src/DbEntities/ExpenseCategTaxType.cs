/*
 * Links a TaxTypeID to an expense category, with an optional CountryID.
 */
using SQLite;

namespace obsario.Mobile.Provider.DbEntities
{
  [Table("ExpenseCategTaxTypes")]
  public class ExpenseCategTaxType
  {
    [PrimaryKey]
    public int ID { get; set; }

    public int TaxTypeID { get; set; }

    public int ExpenseCategoryID { get; set; }

    public int? CountryID { get; set; }
  }
}
