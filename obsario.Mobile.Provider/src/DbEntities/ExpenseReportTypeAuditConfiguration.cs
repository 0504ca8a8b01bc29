/*
 * Maps the table name only; the class declares no columns for sqlite-net to read or write.
 */
using SQLite;

namespace obsario.Mobile.Provider.DbEntities
{
    [Table("ExpenseReportTypeAuditConfigurations")]
    public class ExpenseReportTypeAuditConfiguration
    {
    }
}
