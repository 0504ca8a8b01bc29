/*
 * Maps a Documents row keyed by a string ID: an uploaded file's name, type and owner, data
 * recorded at first acquisition, the Probating request and result, external archiving state and a
 * nullable Deleted date.
 */
using obsario.Model;
using SQLite;
using System;

namespace obsario.Mobile.Provider.DbEntities
{
  [Table("Documents")]
  public class Document
  {
    /// <summary>
    /// String key with no generator, so each ID must be supplied before insert;
    /// DocumentProbatingLog.DocumentID is also a string to match it.
    /// </summary>
    [PrimaryKey]
    public string ID { get; set; }
    public string Filename { get; set; }
    public DateTime UploadDate { get; set; }
    public string Type { get; set; }
    public int OwnerID { get; set; }
    public bool FileExistsOnServer { get; set; }

    // This information will be set just after new file acquisition.
    public DateTime? InitialGetDate { get; set; }
    /// <summary>
    /// sqlite-net stores this enum as its integer value, since no StoreAsText attribute is set, so
    /// reordering obsarioPlatform members changes what stored numbers mean.
    /// </summary>
    public obsarioPlatform? CreationPlatform { get; set; }
    public string InitialHash { get; set; }
    public DateTime? JpgToPdfTransformationDate { get; set; }

    //Probating
    public DateTime? ProbatingRequestDate { get; set; }
    public DateTime? ProbatingProcessDate { get; set; }
    public string ProbatingPdfHash { get; set; }
    public int? ProbatingAttempt { get; set; }

    //External storage
    public string ExternalArchivingModule { get; set; }
    public DateTime? ExternalArchivingRequestDate { get; set; }
    public DateTime? ExternalArchivingProcessDate { get; set; }
    public string ExternalArchivingResultData { get; set; }
    public DateTime? Deleted { get; set; }

    public DateTime? ExternalArchivingLastAttemptDate { get; set; }
    public DateTime? ExternalArchivingCheckDate { get; set; }

    public string ExternalArchivingProbatingHash { get; set; }
    /// <summary>
    /// A byte, stored as an integer column.
    /// </summary>
    public byte? ReferenceType { get; set; }
    public string Source { get; set; }
    /// <summary>
    /// Nullable, held apart from the required OwnerID above.
    /// </summary>
    public int? RealOwnerID { get; set; }
    public bool? IsAIGenerated { get; set; }
    public string AIGenerator { get; set; }
  }
}
