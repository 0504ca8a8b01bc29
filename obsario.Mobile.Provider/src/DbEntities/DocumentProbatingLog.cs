/*
 * Maps one Probating log entry for a document, keyed by a Guid, with UTC log date, Phase,
 * Information and optional account and user.
 */
using SQLite;
using System;

namespace obsario.Mobile.Provider.DbEntities
{
  [Table("DocumentProbatingLogs")]
  public class DocumentProbatingLog
  {
    /// <summary>
    /// Guid key with no generator; the caller sets a distinct value for each entry.
    /// </summary>
    [PrimaryKey]
    public Guid ID { get; set; }
    public DateTime LogUtcDate { get; set; }
    public string Phase { get; set; }
    public string Information { get; set; }
    public DateTime? QualifiedLogExtractedUtcDate { get; set; }
    public int? AccountID { get; set; }
    public int? UserID { get; set; }
    public string DocumentID { get; set; }
  }
}
