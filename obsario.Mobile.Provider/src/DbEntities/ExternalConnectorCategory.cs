/*
 * Category row for ExternalConnector entries with TradCode, Icon and a short Order; Order must be
 * quoted in hand-written SQL.
 */
using SQLite;

namespace obsario.Mobile.Provider.DbEntities
{
    [Table("ExternalConnectorCategories")]
    public class ExternalConnectorCategory
    {
        [PrimaryKey]
        public int ID { get; set; }
        public string TradCode { get; set; }
        public string Icon { get; set; }
        public short Order { get; set; }
    }
}
