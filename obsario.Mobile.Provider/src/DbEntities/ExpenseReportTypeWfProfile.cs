/*
 * Row shape for the ExpenseReportTypeWfProfiles table; its four int references are non-nullable,
 * so an unset one stores zero rather than NULL.
 */
using System;
using SQLite;

namespace obsario.Mobile.Provider.DbEntities
{
    [Table("ExpenseReportTypeWfProfiles")]
    public class ExpenseReportTypeWfProfile
    {
        [PrimaryKey]
        public int ID { get; set; }
        public DateTime CreationDate { get; set; }
        public int CompanyID { get; set; }
        public int UserProfileID { get; set; }
        public int WorkflowID { get; set; }
        public int ExpenseReportTypeID { get; set; }
    }
}
