using obsario.Model;
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;

namespace obsario.Manager
{
    /// <summary>
    /// Stores and retrieves receipts, logos, exports and generated PDF documents.
    /// </summary>
    public interface IDocumentManager : In2fManager
    {
        /// <summary>
        /// Size applied to receipt pictures.
        /// </summary>
        int ReceiptPictureSize { get; }

        /// <summary>
        /// Quality applied when encoding receipt pictures.
        /// </summary>
        int ReceiptPictureQuality { get; }


        /// <summary>
        /// When documentID is empty, which is the default, no existing identifier is given.
        /// originalFile keeps the source file beside the processed one.
        /// </summary>
        Task<DocumentModel> AddReceiptAsync(MemoryStream file, string type, string documentID = "", int? ownerID = null, string reportType = "", string source = null, string originalFileName = "", MemoryStream originalFile = null, bool isAiGeneratedOverride = false);
        
        DocumentModel AddReceipt(MemoryStream file, string type, string documentID = "", int? ownerID = null, string reportType = "", string source = null, string originalFileName = "", MemoryStream originalFile = null, bool isAiGeneratedOverride = false);

        /// <summary>
        /// Builds a receipt from timing information rather than from an uploaded file.
        /// </summary>
        DocumentModel AddReceipt(TimeReceiptInfoModel info);

        /// <summary>
        /// Builds a route receipt from the steps, the distance and the map; backAndForth marks a
        /// round trip.
        /// </summary>
        Task<DocumentModel> AddReceipt(string[] steps, int distance, string mapUrl, int companyID, bool backAndForth, int? ownerID = null, string folder = null);

        /// <summary>
        /// Copies an existing receipt for the given user.
        /// </summary>
        Task<DocumentModel> DuplicateReceiptAsync(int? userID, string documentID = "");

        DocumentModel AddAvatar(Stream file, string documentID = "");

        DocumentModel AddCompanyLogo(int companyID, Stream file, string documentID = "");

        /// <summary>
        /// The encoding name chooses how fileContent is written, and physicalFileName can differ
        /// from the displayed fileName.
        /// </summary>
        DocumentModel AddAccountingExport(string fileContent, string fileName, string physicalFileName, int accountID, string encoding, string id = null);

        DocumentModel AddInvoicePaymentExport(string fileContent, string fileName, string physicalFileName, int accountID, string encoding, string id = null);

        void DeleteAccountingExport(string documentID);

        void SaveUserFile(Stream file, string name);

        /// <summary>
        /// Resolves the storage path of a file saved with SaveUserFile.
        /// </summary>
        string GetUserFilePath(string fileName);
        DocumentModel Get(string id);
        /// <summary>
        /// When user is null, the default, the call is made without a user.
        /// </summary>
        void EnsureUserDirsExists(UserModel user = null);
        DocumentModel Add(DocumentModel doc);
        void Delete(string documentID);
        /// <summary>
        /// Changes only the date and the file name of the document.
        /// </summary>
        DocumentModel Update(string documentID, DateTime date, string fileName);

        //Vérifie si une image a été photoshoppée.
        Task<DocumentModel> CheckFraud(DocumentModel document, MemoryStream originalStream);

        //Récupère la liste de documents id manquants pour un utilisateur donné
        List<string> GetMissingDocuments(int ownerID);

        /// <summary>
        /// Marks the document as uploaded.
        /// </summary>
        void SetUploaded(string docID);

        /// <summary>
        /// Bundles the documents with the given identifiers into one zip stream.
        /// </summary>
        Stream GetZipped(List<string> ids);

        /// <summary>
        /// Turns an encoding name, like the one given to AddAccountingExport, into an Encoding.
        /// </summary>
        System.Text.Encoding GetEncoding(string encoding);

        /// <summary>
        /// Returns the smart scan result stored for the document.
        /// </summary>
        SmartScanResult GetScanResult(string id);

        /// <summary>
        /// Gets a translation of a  document. Will return the original translation if it's not needed.
        /// </summary>
        /// <param name="id">The document ID</param>
        /// <param name="culture">The culture to get it translated from</param>
        /// <returns>A PDF translation stream</returns>
        Task<Stream> GetTranslatedDocumentAsync(string id, string culture);

        /// <summary>
        /// Checks for a translation on a document. If it's required and not there, will launch one.
        /// </summary>
        /// <param name="id">The document</param>
        /// <returns>True if the translation is launched</returns>
        Task<Stream> CheckAndTranslateDocumentAsync(string id);

        /// <summary>
        /// Builds a PDF from boxes and page dimensions.
        /// </summary>
        Task<MemoryStream> CreatePdf(List<PdfBox> boxes, List<Dimension> dimensions);

        /// <summary>
        /// Reserves a document with no file yet; ConfirmPotentialReceiptAsync attaches the file
        /// later.
        /// </summary>
        DocumentModel AddPotentialReceipt(string type, int? ownerID = null);

        /// <summary>
        /// Attaches the file to a reserved document; addedFromPurchaseRequest marks where it came
        /// from.
        /// </summary>
        Task<DocumentModel> ConfirmPotentialReceiptAsync(MemoryStream file, string type, string documentID, int ownerID, bool addedFromPurchaseRequest = false);

        Task<DocumentModel> AddVehicleDocumentAsync(MemoryStream file, string type, int companyID, string documentID = "", int? ownerID = null, string source = null);

        DocumentModel AddAppLogo(System.IO.Stream inputStream, string documentID);

        /// <summary>
        /// Gets a document direct download entity by it's Guid. If the document doesn't exist, a ResourceNotFoundException is thrown.
        /// </summary>
        /// <returns></returns>
        DocumentDirectDownloadModel GetDocumentDirectDownload(string guid);

        /// <summary>
        /// Writes into outputPdf a copy of the input with the boxes of the scan result drawn on it.
        /// </summary>
        void WritePdfWithBoxes(Stream inputPdf, SmartScanResult scanResult, Stream outputPdf);
        Task<DocumentModel> AddInvoiceAttachmentAsync(string fileName, MemoryStream file, string fileType, int invoiceID, string documentID = "", int? ownerID = null);
        Task<DocumentModel> AddSupplierRelatedDocumentAsync(string fileName, MemoryStream file, string fileType, int supplierID, string documentID = "", int? ownerID = null);
        /// <summary>
        /// Stores the PDF report together with its XML source for one balance account and one date.
        /// </summary>
        DocumentModel AddBalanceAccountPdfReport(Stream reportAsPdf, Stream reportAsXml, DateTime date, int balanceAccountId);
        /// <summary>
        /// Stores the CAMT.053 XML statement of the balance account for the given date.
        /// </summary>
        DocumentModel AddBalanceAccountCamt053Report(Stream reportAsXml, DateTime date, int balanceAccountId);

        /// <summary>
        /// Add a logo for a given supplier
        /// </summary>
        /// <param name="extension">The extension of the logo</param>
        /// <param name="file">The file of the logo</param>
        /// <param name="supplierID">The id of the supplier</param>
        /// <param name="brandID">The supplier brandID to which the logo is associated</param>
        /// <returns></returns>
        DocumentModel AddSupplierLogo(string extension, Stream file, int? supplierID, string brandID = null);

        /// <summary>
        /// Unlike AddSupplierLogo, no supplier or brand is linked to this logo.
        /// </summary>
        DocumentModel AddExternalSupplierLogo(Stream file, string fileName, string extension);
    }
}
