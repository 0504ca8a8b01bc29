/*
 * Maps server sync entries per mobile device, naming the master and triggering tables and an
 * item's UniqueID, to the SyncServerDatas table.
 */
using SQLite;

namespace obsario.Mobile.Provider.DbEntities;


[Table("SyncServerDatas")]
public class SyncServerData
{
    [PrimaryKey]
    public int ID { get; set; }

    public string MasterTableName { get; set; }

    public string TriggeringTableName { get; set; }

    public string ItemUniqueID { get; set; }
    public DateTime InsertionDate { get; set; }
    public string Type { get; set; }
    public int MobileDeviceID { get; set; }
}
