/*
 * One named level for a CompanyID; Level is a short, so it holds -32768 to 32767.
 */
using SQLite;

namespace obsario.Mobile.Provider.DbEntities
{
    [Table("Hierarchies")]
    public class Hierarchy
    {
        [PrimaryKey]
        public int ID { get; set; }
        public string UniqueID { get; set; }
        public short Level { get; set; }
        public string Name { get; set; }
        public int CompanyID { get; set; }
    }
}
