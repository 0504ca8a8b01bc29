/*
 * Maps the ExpenseAuditConfigurations table name to a class declaring no columns.
 */
using obsario.Common;
using SQLite;

namespace obsario.Mobile.Provider.DbEntities
{
  [Table("ExpenseAuditConfigurations")]
  public class ExpenseAuditConfiguration
  {
  }
}
