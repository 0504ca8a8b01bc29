/*
 * One share of an ExportAccountingAnalyticGroupID set against an AxeValeurID; Percentage is a
 * required decimal, zero when unset.
 */
using SQLite;

namespace obsario.Mobile.Provider.DbEntities
{
    [Table("ExportAccountingAnalyticGroupPercentages")]
    public class ExportAccountingAnalyticGroupPercentage
    {
        [PrimaryKey]
        public int ID { get; set; }
        public decimal Percentage { get; set; }
        public int ExportAccountingAnalyticGroupID { get; set; }
        public int AxeValeurID { get; set; }
    }
}
