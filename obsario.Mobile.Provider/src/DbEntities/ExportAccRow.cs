/*
 * One row of an ExportAccFile layout, placed by RowOrder; ExportAccRowItem rows carry its ID in
 * ExportAccRowID.
 */
using SQLite;

namespace obsario.Mobile.Provider.DbEntities
{
    [Table("ExportAccRows")]
    public class ExportAccRow
    {
        [PrimaryKey]
        public int ID { get; set; }
        public int ExportAccFileID { get; set; }
        public string Type { get; set; }
        public short RowOrder { get; set; }
    }
}
