/*
 * Declares the table name with no properties, so no column data passes through this type.
 */
using SQLite;

namespace obsario.Mobile.Provider.DbEntities
{
    [Table("ExpenseReportTypeWfProfileAuditConfigurations")]
    public class ExpenseReportTypeWfProfileAuditConfiguration
    {
    }
}
