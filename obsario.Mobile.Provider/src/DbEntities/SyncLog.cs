/*
 * Maps sync runs per mobile device to the SyncLogs table; DateEnd is nullable, so a row can be
 * stored with a start but no end.
 */
using SQLite;

namespace obsario.Mobile.Provider.DbEntities;


[Table("SyncLogs")]
public class SyncLog
{
    [PrimaryKey]
    public int ID { get; set; }
    public DateTime DateStart { get; set; }
    public DateTime? DateEnd { get; set; }
    public string Result { get; set; }
    public int MobileDeviceID { get; set; }
}
