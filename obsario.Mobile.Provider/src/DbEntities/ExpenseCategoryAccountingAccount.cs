/*
 * Maps an accounting Account string for an expense category under a given AxeValeurID and AxeID,
 * per company, with a nullable Deleted date.
 */
using SQLite;
using System;

namespace obsario.Mobile.Provider.DbEntities
{
  [Table("ExpenseCategoryAccountingAccounts")]
  public class ExpenseCategoryAccountingAccount
  {
    [PrimaryKey]
    public int ID { get; set; }

    /// <summary>
    /// Plain text; sqlite-net applies no format to it.
    /// </summary>
    public string Account { get; set; }

    public string UniqueID { get; set; }

    public int ExpenseCategoryID { get; set; }

    public int AxeValeurID { get; set; }

    public int AxeID { get; set; }

    public int CompanyID { get; set; }

    public DateTime? Deleted { get; set; }
  }
}
