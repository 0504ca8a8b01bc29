/*
 * Maps Label, Reference and IsDetail columns; with no [PrimaryKey], sqlite-net cannot update or
 * delete these rows by object.
 */
using SQLite;

namespace obsario.Mobile.Provider.DbEntities
{
  [Table("ExpenseAdditionalEntryInfos")]
  public class ExpenseAdditionalEntryInfo
  {
    public string Label { get; set; }
    public string Reference { get; set; }
    public bool IsDetail { get; set; }
  }
}
