/*
 * Maps a Devises row keyed by a 64-bit ID, with code, Libelle, Sigle, CodeISO and a nullable
 * OnlinePaymentMultiplicator.
 */
using SQLite;

namespace obsario.Mobile.Provider.DbEntities
{
  [Table("Devises")]
  public class Devise
  {
    /// <summary>
    /// Other entities here, such as DeviseConvRate, DevisesUsed and Expense, refer to this key
    /// through long DeviseID columns.
    /// </summary>
    [PrimaryKey]
    public long ID { get; set; }

    public string UniqueID { get; set; }

    public string Code { get; set; }

    public string Libelle { get; set; }

    public string Sigle { get; set; }

    public string CodeISO { get; set; }

    public int? OnlinePaymentMultiplicator { get; set; }
  }
}
