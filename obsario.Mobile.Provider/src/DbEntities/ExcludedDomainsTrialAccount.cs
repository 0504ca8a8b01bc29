/*
 * Maps a Domain string linked to an AccountID, one domain per row.
 */
using SQLite;

namespace obsario.Mobile.Provider.DbEntities
{
  [Table("ExcludedDomainsTrialAccounts")]
  public class ExcludedDomainsTrialAccount
  {
    [PrimaryKey]
    public int ID { get; set; }
    public string Domain { get; set; }
    public int AccountID { get; set; }
  }
}
