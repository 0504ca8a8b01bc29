/*
 * Maps sync entries recorded per mobile device, each naming a class, a method and a parameters
 * string, to the SyncClientDatas table.
 */
using SQLite;

namespace obsario.Mobile.Provider.DbEntities;


[Table("SyncClientDatas")]
public class SyncClientData
{
    [PrimaryKey]
    public int ID { get; set; }

    public string ClassName { get; set; }
    public string MethodName { get; set; }
    public string Parameters { get; set; }
    public DateTime InsertionDate { get; set; }
    public int MobileDeviceID { get; set; }
}
