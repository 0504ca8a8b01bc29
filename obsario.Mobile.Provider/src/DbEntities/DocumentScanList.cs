using SQLite;

namespace obsario.Mobile.Provider.DbEntities
{
  /// <summary>
  /// A named scan list with a caller-assigned int key.
  /// </summary>
  [Table("DocumentScanLists")]
  public class DocumentScanList
  {
    [PrimaryKey]
    public int ID { get; set; }
    public string Name { get; set; }
  }
}
