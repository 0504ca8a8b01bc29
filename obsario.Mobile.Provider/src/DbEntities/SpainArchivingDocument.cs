/*
 * Maps archiving records for expense documents to the SpainArchivingDocuments table, with capture,
 * stamp and extraction dates, hashes, a file path and tax details. ExpenseID and DocumentID tie a
 * record to its expense and document as plain values with no constraint.
 */
using obsario.Model;
using SQLite;

namespace obsario.Mobile.Provider.DbEntities;


[Table("SpainArchivingDocuments")]
public class SpainArchivingDocument
{
    [PrimaryKey]
    public long ID { get; set; }

    public string DocumentID { get; set; }
    public long ExpenseID { get; set; }


    public string ExtractionFileName { get; set; }

    public DateTime? ExtractionDate { get; set; }

    public DateTime CaptureDate { get; set; }

    public DateTime QualifiedStampDate { get; set; }

    public string InitialHash { get; set; }

    public string FinalHash { get; set; }

    public string FilePath { get; set; }

    public DateTime? ExpeditionDate { get; set; }

    public DateTime? TransactionsDate { get; set; }

    public string NumberOfReception { get; set; }

    public string Name { get; set; }

    public string CorporateName { get; set; }

    public string VatNumber { get; set; }

    /// <summary>
    /// TaxRate is kept as a string, while the tax base and liability are decimals stored in
    /// floating-point columns.
    /// </summary>
    public decimal TaxBase { get; set; }

    public string TaxRate { get; set; }

    public decimal TaxLiability { get; set; }

    public string ExtractionFileHash { get; set; }
}
