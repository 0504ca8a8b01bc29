/*
 * Maps a default split: a parent expense category, a category to split into, and a short Order
 * value for sequencing.
 */
using SQLite;

namespace obsario.Mobile.Provider.DbEntities
{
  [Table("ExpenseCategorieDefaultSplits")]
  public class ExpenseCategorieDefaultSplit
  {
    [PrimaryKey]
    public int ID { get; set; }

    public int ExpenseCategoryParentID { get; set; }

    public int ExpenseCategoryIDToSplit { get; set; }

    public short Order { get; set; }
  }
}
