/*
 * Maps JSON sync packages per mobile device to the SyncClientPackages table; DateProcessing stays
 * null until it is set.
 */
using SQLite;

namespace obsario.Mobile.Provider.DbEntities;


[Table("SyncClientPackages")]
public class SyncClientPackage
{
    [PrimaryKey]
    public long ID { get; set; }
    public string UniqueID { get; set; }
    public string Json { get; set; }
    public DateTime DateCreation { get; set; }
    public DateTime? DateProcessing { get; set; }
    public int MobileDeviceID { get; set; }
}
