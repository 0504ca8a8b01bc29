using obsario.Model;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace obsario.Provider
{
    /// <summary>
    /// Contract for stored documents, receipts, scans and archiving.
    /// </summary>
    public interface IDocumentProvider
    {
        /// <summary>
        /// The file name and the physical file name are kept apart; id may be given or left null.
        /// </summary>
        DocumentModel AddAccountingExport(string fileContent, string fileName, string physicalFileName, int accountID, string encoding, string id = null);

        /// <summary>
        /// Forces the creation of a document with a new unique id. This method won't override an existing document.
        /// </summary>
        DocumentModel Add(DocumentModel doc);

        /// <summary>
        /// Reads a document by its string ID.
        /// </summary>
        DocumentModel Get(string docID);

        /// <summary>
        /// Sets the upload date and the file name together.
        /// </summary>
        DocumentModel UpdateUploadDate(string documentID, DateTime uploadDate, string fileName);

        /// <summary>
        /// Async, unlike most of the members here.
        /// </summary>
        Task<DocumentModel> UpdateFraudStatus(DocumentModel document);

        /// <summary>
        /// Returns the IDs of documents belonging to the owner that are missing.
        /// </summary>
        List<string> GetMissingDocuments(int ownerID);

        /// <summary>
        /// Marks the document as uploaded.
        /// </summary>
        void SetUploaded(string documentID);

        List<DocumentModel> GetReceipts(int reportID);

        /// <summary>
        /// Returns the documents it cleaned up.
        /// </summary>
        List<DocumentModel> CleanUnusedDocumentsFromFileSystem();

        SmartScanResult GetScanResult(string id);

        DocumentScanModel GetDocumentScan(string id);

        /// <summary>
        /// /!\ Remove the entry from the database and the document from the disk. This cannot be undone.
        /// </summary>
        void Delete(string documentID);

        /// <summary>
        /// Remove the file from disk and mark the DB entry as DELETED.
        /// </summary>
        void MarkAsDeleted(string documentID);

        /// <summary>
        /// Update the hash by reading the file from the disk. This doesn't updat the file.
        /// </summary>
        DocumentModel UpdateHash(DocumentModel doc);

        /// <summary>
        /// Retrieves the external archiving module name for a certain account and country
        /// It filters for the module name filter based on if it's assigned or not.
        /// </summary>
        string GetArchivingModule(int accountId, int countryId, int? companyID);

        List<AccountCountryArchivingModuleModel> GetAccounCountryArchivingModules();
        /// <summary>
        /// Accepts either a direct-download ID or a document GUID.
        /// </summary>
        DocumentDirectDownloadModel GetDocumentDirectDownload(string ddOrDocumentGuid);

        /// <summary>
        /// Clear the document fields related to external archiving
        /// </summary>
        /// <param name="documentID">The id of the document for which we need to clear external archiving fields</param>
        void ClearExternalArchivingFields(string documentID);

        Task<int> CountInvoiceAttachmentAsync(int invoiceID);
        Task<int> CountSupplierRelatedDocumentAsync(int supplierID);
        /// <summary>
        /// Reads without the usual access checks, so keep it for flows that have already checked
        /// access.
        /// </summary>
        DocumentModel UnsecuredGet(string docID);
    }
}
