/*
 * Named group for a CompanyID tied to one AxeValeurID; ExportAccountingAnalyticGroupPercentage
 * rows carry its ID.
 */
using SQLite;

namespace obsario.Mobile.Provider.DbEntities
{
    [Table("ExportAccountingAnalyticGroups")]
    public class ExportAccountingAnalyticGroup
    {
        [PrimaryKey]
        public int ID { get; set; }
        public int CompanyID { get; set; }
        public string Name { get; set; }
        public int AxeValeurID { get; set; }
    }
}
