/*
 * Saves and reads document rows and their related scan, direct-download and invoice-attachment
 * data through the shared connection from dbProvider. AddAccountingExport writes the file through
 * IFileSystemService before it inserts the row that points to it. GetScanResult and
 * GetDocumentDirectDownload copy stored rows into model types, then fill the fields whose names
 * differ between the two. The async-named methods run synchronously and return finished tasks.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using obsario.Model;
using obsario.Services;
using obsario.Mobile.Provider.DbEntities;

namespace obsario.Mobile.Provider
{
    /// <summary>
    /// Document members on the Documents, DocumentScans, DocumentDirectDownloads and InvoiceDocuments
    /// tables.
    /// </summary>
    public partial class DocumentProvider
    {
        public DocumentModel AddAccountingExport(string fileContent, string fileName, string physicalFileName, int accountID, string encoding, string id = null)
        {
            // A null encoding name falls back to UTF-8, and null content is written as an empty
            // file.
            var bytes = Encoding.GetEncoding(encoding ?? "utf-8").GetBytes(fileContent ?? string.Empty);
            using (var stream = new MemoryStream(bytes))
            {
                // The file is written before the row exists, so a failing write leaves no row
                // pointing to a missing file.
                DC.Resolve<IFileSystemService>().WriteFile(physicalFileName, stream);
            }
            // Filename holds the physical storage name, while Source keeps the name the caller
            // gave the export.
            var document = new Document()
            {
                ID = id ?? Guid.NewGuid().ToString(),
                Filename = physicalFileName,
                OwnerID = accountID,
                UploadDate = DateTime.Now,
                Type = "AccountingExport",
                Source = fileName,
            };
            // InsertOrReplace overwrites any existing row that has the same ID, so passing an
            // existing id replaces that document.
            dbProvider.Get().InsertOrReplace(document);
            // The model is built from the row just saved, including the generated ID when none was
            // passed.
            return ProviderExtention.ToModel(document);
        }

        public void ClearExternalArchivingFields(string documentID)
        {
            // Sets all seven external archiving columns back to null in one statement.
            dbProvider.Get().Execute("update Documents set ExternalArchivingModule = null, ExternalArchivingRequestDate = null, ExternalArchivingProcessDate = null, " +
                "ExternalArchivingResultData = null, ExternalArchivingLastAttemptDate = null, ExternalArchivingCheckDate = null, ExternalArchivingProbatingHash = null where ID = ?", documentID);
        }

        public Task<int> CountInvoiceAttachmentAsync(int invoiceID)
        {
            // The count is computed right away; the task is already complete when it is returned.
            return Task.FromResult(dbProvider.Get().Table<InvoiceDocument>().Count(d => d.InvoiceID == invoiceID));
        }

        /// <summary>
        /// Receipts and attachments of the expenses that carry the supplier (an axe value).
        /// </summary>
        public Task<int> CountSupplierRelatedDocumentAsync(int supplierID)
        {
            var db = dbProvider.Get();
            // Adds two counts. The first counts receipts of non-deleted expenses that carry the
            // supplier value. The second counts invoice documents whose invoice ID matches an
            // expense carrying that value, and it does not filter on Deleted. An expense carrying
            // the value twice counts its documents twice.
            var count = db.ExecuteScalar<int>("select count(*) from Receipts r inner join ExpensesAxesValeurs eav on eav.ExpenseID = r.ExpenseID inner join Expenses e on e.ID = r.ExpenseID " +
                "where eav.AxeValeurID = ? and e.Deleted is null", supplierID)
                + db.ExecuteScalar<int>("select count(*) from InvoiceDocuments d inner join ExpensesAxesValeurs eav on eav.ExpenseID = d.InvoiceID where eav.AxeValeurID = ?", supplierID);
            return Task.FromResult(count);
        }

        public void Delete(string documentID)
        {
            // Removes only the Documents row; the stored file is left as it is.
            dbProvider.Get().Execute("delete from Documents where ID = ?", documentID);
        }

        public DocumentDirectDownloadModel GetDocumentDirectDownload(string ddOrDocumentGuid)
        {
            var db = dbProvider.Get();
            // A string that parses as a GUID is first looked up as a direct-download key.
            if (Guid.TryParse(ddOrDocumentGuid, out var guid))
            {
                var directDownload = db.Find<DocumentDirectDownload>(guid);
                if (directDownload != null)
                    return directDownload.CopyTo<DocumentDirectDownloadModel>();
            }
            // Falls back to a Document row keyed by the raw string. This also covers strings that
            // did not parse as a GUID.
            var document = db.Find<Document>(ddOrDocumentGuid);
            if (document == null)
                return null;
            // ID is the parsed GUID, or the default Guid when the string did not parse.
            return new DocumentDirectDownloadModel() { ID = guid, DocumentType = document.Type, FileName = document.Filename };
        }

        public DocumentScanModel GetDocumentScan(string id)
        {
            return dbProvider.Get().Find<DocumentScan>(id)?.CopyTo<DocumentScanModel>();
        }

        public SmartScanResult GetScanResult(string id)
        {
            var scan = dbProvider.Get().Find<DocumentScan>(id);
            if (scan == null)
                return null;
            // CopyTo fills the same-named properties. The lines that follow set the fields whose
            // names differ from the scan's columns.
            var result = scan.CopyTo<SmartScanResult>();
            result.DocumentID = id;
            result.Date = scan.ExpenseDate;
            result.Currency = scan.Devise;
            // A scan without an amount reports 0 here. Success then depends on the date alone.
            result.AmountTTC = scan.AmountTTC ?? 0m;
            // Success is true when the scan found an amount or a date. For example, a date with no
            // amount still counts as success, with AmountTTC 0.
            result.Success = scan.AmountTTC != null || scan.ExpenseDate != null;
            return result;
        }

        public DocumentModel UnsecuredGet(string docID)
        {
            // Delegates to Get with no further checks.
            return Get(docID);
        }

        public Task<DocumentModel> UpdateFraudStatus(DocumentModel document)
        {
            var db = dbProvider.Get();
            var row = db.Find<Document>(document.ID);
            // Returns a null model when no row has the document's ID.
            if (row == null)
                return Task.FromResult<DocumentModel>(null);
            // Copies every same-named scalar property of the model onto the row, not only fraud
            // fields. A model value that cannot be converted leaves the row's value as it is.
            EntityCopy.CopyInto(document, row);
            db.Update(row);
            return Task.FromResult(ProviderExtention.ToModel(row));
        }

        public DocumentModel UpdateHash(DocumentModel doc)
        {
            // Only the two hash columns are written. The document is then read back, so the result
            // shows the stored state.
            dbProvider.Get().Execute("update Documents set InitialHash = ?, ProbatingPdfHash = ? where ID = ?", doc.InitialHash, doc.ProbatingPdfHash, doc.ID);
            return Get(doc.ID);
        }
    }
}
