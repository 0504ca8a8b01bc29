/*
 * Maps a DocumentDirectDownloads row keyed by a Guid, holding the document type and file name.
 */
using SQLite;
using System;

namespace obsario.Mobile.Provider.DbEntities
{
  [Table("DocumentDirectDownloads")]
  public class DocumentDirectDownload
  {
    [PrimaryKey]
    public Guid ID { get; set; }

    public string DocumentType { get; set; }

    public string FileName { get; set; }
  }
}
