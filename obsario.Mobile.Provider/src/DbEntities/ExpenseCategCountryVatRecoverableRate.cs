/*
 * Maps a recoverable VAT rate for each expense category and country pair; the rate is held as
 * text, not a number.
 */
using SQLite;

namespace obsario.Mobile.Provider.DbEntities
{
  [Table("ExpenseCategCountryVatRecoverableRates")]
  public class ExpenseCategCountryVatRecoverableRate
  {
    [PrimaryKey]
    public int ID { get; set; }

    public int ExpenseCategoryID { get; set; }

    public int CountryID { get; set; }

    public string VatRecoverRate { get; set; }
  }
}
