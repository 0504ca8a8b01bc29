/*
 * Maps sync errors per mobile device, with a code, a message and the UniqueID of a package, to the
 * SyncErrors table.
 */
using SQLite;

namespace obsario.Mobile.Provider.DbEntities;


[Table("SyncErrors")]
public class SyncError
{
    [PrimaryKey]
    public int ID { get; set; }

    public string ErrorCode { get; set; }
    public string Message { get; set; }
    public DateTime CreationDate { get; set; }

    public int MobileDeviceID { get; set; }


    public string PackageUniqueID { get; set; }
}
