/*
 * Maps per-account status rows, each with a StatusCode value and a color, to the Status table.
 */
using obsario.Model;
using SQLite;

namespace obsario.Mobile.Provider.DbEntities;


[Table("Status")]
public class Status
{
    [PrimaryKey]
    public int ID { get; set; }

    public string UniqueID { get; set; }
    public string TradCode { get; set; }
    public string TimelineTradCode { get; set; }

    /// <summary>
    /// sqlite-net stores an enum as its integer value unless told otherwise, so reordering the
    /// StatusCode members changes what stored rows mean.
    /// </summary>
    public StatusCode Code { get; set; }
    public string Color { get; set; }
    public int AccountID { get; set; }
    public bool IsCorpoAndMore { get; set; }
}
