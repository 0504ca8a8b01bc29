/*
 * Maps an Entities row belonging to an account, with UniqueID, Code, Name and a nullable Deleted
 * date.
 */
using SQLite;
using System;

namespace obsario.Mobile.Provider.DbEntities
{
  [Table("Entities")]
  public class Entity
  {
    [PrimaryKey]
    public int ID { get; set; }
    public string UniqueID { get; set; }
    public string Code { get; set; }
    public string Name { get; set; }
    public int AccountID { get; set; }
    public DateTime? Deleted { get; set; }
  }
}
