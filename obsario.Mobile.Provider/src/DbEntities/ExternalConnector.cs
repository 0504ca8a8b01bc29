/*
 * Row shape for the ExternalConnectors table, grouped by ExternalConnectorCategoryID; Order is an
 * SQL keyword, so any hand-written query must quote that column.
 */
using SQLite;

namespace obsario.Mobile.Provider.DbEntities
{
    [Table("ExternalConnectors")]
    public class ExternalConnector
    {
        [PrimaryKey]
        public int ID { get; set; }
        public string Name { get; set; }
        public string Logo { get; set; }
        public string ModuleName { get; set; }
        public short Order { get; set; }
        public int ExternalConnectorCategoryID { get; set; }
        public bool IsImport { get; set; }
        public string HintTradCode { get; set; }
    }
}
