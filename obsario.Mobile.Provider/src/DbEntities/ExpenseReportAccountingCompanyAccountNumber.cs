/*
 * Three-int link row for its table; with no [PrimaryKey], sqlite-net cannot update or delete one
 * of these rows by key.
 */
using SQLite;

namespace obsario.Mobile.Provider.DbEntities
{
    [Table("ExpenseReportAccountingCompanyAccountNumbers")]
    public class ExpenseReportAccountingCompanyAccountNumber
    {
        public int ExpenseReportAccountingID { get; set; }
        public int CompanyID { get; set; }
        public int CompanyAccountNumberID { get; set; }
    }
}
