/*
 * Stores and records the connected user's documents. It builds account, user and company folder
 * paths, writes uploaded receipts, logos, exports and reports to disk or receipt storage, and
 * records each file as a DocumentModel through the document provider. Uploads pass from the public
 * Add* methods through addReceipt/addDocument to writeReceipt, which turns images into PDFs
 * outside mobile, hashes the written bytes and only then calls Add, which inserts the record
 * inside a sync transaction. It also draws PDFs itself (time and mileage receipts, translated text
 * overlays, OCR highlight layers) and zips or translates stored documents. Most path helpers read
 * connectedUser, so the same call lands in different folders for different users.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;

using ICSharpCode.SharpZipLib.Core;
using ICSharpCode.SharpZipLib.Zip;

using obsario.Attributes;
using obsario.common;
using obsario.common.Helpers;
using obsario.common.Services;
using obsario.common.SmartScan;
using obsario.common.SmartScan.Ocr;
using obsario.Exceptions;
using obsario.Model;
using obsario.Model.Services;
using obsario.Model.Services.Storage;
using obsario.Model.Models;
using obsario.Provider;
using obsario.Services;

using Newtonsoft.Json;

using telveTor.Pdf.Pcl;

using Mivoza.Pdf;
using Mivoza.Pdf.Graphics;
using Mivoza.Pdf.Graphics.OptionalContent;
using Mivoza.Pdf.Graphics.Text;

namespace obsario.Manager
{
    /// <summary>
    /// Holds only injected services and constants; methods read connectedUser for folder paths,
    /// default owners, culture and date format, so an instance works on behalf of the user it was
    /// built with.
    /// </summary>
    public class DocumentManager : BaseManager, IDocumentManager, In2fManager
    {
        /// <summary>
        /// Size and quality passed to SaveImageToPng by AddAvatar.
        /// </summary>
        public const int AvatarPictureSize = 512;
        public const int AvatarPictureQuality = 80;
        /// <summary>
        /// Size and quality used by both supplier logo methods.
        /// </summary>
        public const int SupplierCustomLogoSize = 256;
        public const int SupplierCustomLogoQuality = 80;
        /// <summary>
        /// Passed for every receipt image, whether it is saved as an image on mobile or converted
        /// to PDF elsewhere; AddCompanyLogo reuses the size with quality 100.
        /// </summary>
        public int ReceiptPictureSize => 1600;
        public int ReceiptPictureQuality => 80;

        /// <summary>
        /// Folder under each user folder; EnsureUserDirsExists creates it, and
        /// getInvoiceAttachmentDirectory adds one subfolder per invoice.
        /// </summary>
        public const string InvoiceAttachmentsDirectory = "InvoiceAttachments";
        /// <summary>
        /// Not created by EnsureUserDirsExists; getSupplierRelatedDocumentDirectory calls MakeDir
        /// on the per-supplier folder inside it.
        /// </summary>
        public const string SupplierRelatedDocumentsDirectory = "SupplierRelatedDocuments";

        /// <summary>
        /// Point size for body text in generated PDFs and for translated overlay text.
        /// </summary>
        private const int fontSizeNormal = 12;

        #region Constructor
        private readonly IDocumentProvider docProvider;
        private readonly ITranslationProvider translationProvider;
        private readonly IUserManager userManager;
        private readonly IAppManager appManager;
        private readonly ICompanyProvider companyProvider;
        private readonly ConnectedUser connectedUser;
        private readonly In2fContext context;
        private readonly ISyncManager syncManager;
        private readonly IImageService imageService;
        private readonly IProbatingTracer probatingTrace;
        private readonly IHttpClientHandlerFactory httpClientHandlerFactory;
        private readonly IGoogleTranslateService googleTranslateService;        
        private readonly ITraceService traceService;

        /// <summary>
        /// Writes receipt bytes and resolves their native paths; used instead of fileSystem
        /// whenever storeOnHotColdDrive is true and for every PDF this class renders.
        /// </summary>
        private readonly IReceiptProviderService receiptProvider;
        private readonly DrawableInfoService drawableInfoService;
        private readonly IFileSystemService fileSystem;
        private readonly IClockService clockService;
        private readonly IFileStorage fileStorage;
        private readonly ISupplierProvider supplierProvider;
        /// <summary>
        /// Checks the content of uploads; its result fills IsAIGenerated and AIGenerator on the
        /// record.
        /// </summary>
        private readonly IC2paClient c2paClient;



        public DocumentManager(IDocumentProvider docProvider,
                               ITranslationProvider translationProvider,
                               IUserManager userManager,
                               IAppManager appManager,
                               ICompanyProvider companyProvider,
                               ConnectedUser connectedUser,
                               In2fContext context,
                               ISyncManager syncManager,
                               IImageService imageService,
                               IProbatingTracer probatingTrace,
                               IHttpClientHandlerFactory httpClientHandlerFactory,
                               IGoogleTranslateService googleTranslateService,
                               ITraceService traceService,
                               IReceiptProviderService receiptProviderService,
                               DrawableInfoService drawableInfoService,
                               IFileSystemService fileSystem,
                               IClockService clockService,
                               IFileStorage fileStorage,
                               ISupplierProvider supplierProvider,
                                IC2paClient c2PaClient)
        {
            this.docProvider = docProvider;
            this.translationProvider = translationProvider;
            this.userManager = userManager;
            this.appManager = appManager;
            this.companyProvider = companyProvider;
            this.connectedUser = connectedUser;
            this.context = context;
            this.syncManager = syncManager;
            this.imageService = imageService;
            this.probatingTrace = probatingTrace;
            this.httpClientHandlerFactory = httpClientHandlerFactory;
            this.googleTranslateService = googleTranslateService;
            this.traceService = traceService;
            this.drawableInfoService = drawableInfoService;
            this.fileSystem = fileSystem;
            this.clockService = clockService;
            this.fileStorage = fileStorage;
            this.supplierProvider = supplierProvider;
            
            receiptProvider = receiptProviderService;
            c2paClient = c2PaClient;
        }

        /// <summary>
        /// Creates the account folder (account ID as six digits), the user folder inside it (user
        /// ID as five digits) and the Receipts, FavTrips and InvoiceAttachments subfolders,
        /// skipping any that exist. Defaults to the connected user. For account 42 and user 7 the
        /// receipts folder is 000042\00007\Receipts under the native root.
        /// </summary>
        public void EnsureUserDirsExists(UserModel user = null)
        {
            user ??= connectedUser;

            // The account folder is resolved through NativePath, so every later Path.Combine
            // yields a full native path for the Directory checks.
            string accountDirectory = fileSystem.NativePath(user.AccountID.ToString("000000"));
            if (!Directory.Exists(accountDirectory))
                Directory.CreateDirectory(accountDirectory);

            string userDirectory = Path.Combine(accountDirectory, user.ID.ToString("00000"));
            if (!Directory.Exists(userDirectory))
                Directory.CreateDirectory(userDirectory);

            string userReceiptsDirectory = Path.Combine(userDirectory, "Receipts");
            if (!Directory.Exists(userReceiptsDirectory))
                Directory.CreateDirectory(userReceiptsDirectory);

            string userFavoriteTripsDirectory = Path.Combine(userDirectory, "FavTrips");
            if (!Directory.Exists(userFavoriteTripsDirectory))
                Directory.CreateDirectory(userFavoriteTripsDirectory);

            string userInvoiceAttachmentDirectory = Path.Combine(userDirectory, InvoiceAttachmentsDirectory);
            if (!Directory.Exists(userInvoiceAttachmentDirectory))
                Directory.CreateDirectory(userInvoiceAttachmentDirectory);
        }

        /// <summary>
        /// Returns a path relative to the storage root with a trailing backslash, such as
        /// 000042\00007\, after making sure the folders exist; callers append file names to it
        /// directly, so the trailing separator is required.
        /// </summary>
        private string getUserDataDirectory()
        {
            EnsureUserDirsExists();

            return connectedUser.AccountID.ToString("000000") + @"\" + connectedUser.ID.ToString("00000") + @"\";
        }

        /// <summary>
        /// Same layout plus Receipts\; generated receipt and time receipt names are built by
        /// appending to this string.
        /// </summary>
        private string getUserReceiptDataDirectory()
        {
            EnsureUserDirsExists();

            return connectedUser.AccountID.ToString("000000") + @"\" + connectedUser.ID.ToString("00000") + @"\Receipts\";
        }

        private string getUserInvoiceAttachmentDirectory()
        {
            EnsureUserDirsExists();

            return connectedUser.AccountID.ToString("000000") + @"\" + connectedUser.ID.ToString("00000") + @"\" + InvoiceAttachmentsDirectory + @"\";
        }

        /// <summary>
        /// EnsureUserDirsExists does not create the SupplierRelatedDocuments segment; only the
        /// per-supplier helper below calls MakeDir on the final folder.
        /// </summary>
        private string getUserSupplierRelatedDocumentDirectory()
        {
            EnsureUserDirsExists();

            return connectedUser.AccountID.ToString("000000") + @"\" + connectedUser.ID.ToString("00000") + @"\" + SupplierRelatedDocumentsDirectory + @"\";
        }

        /// <summary>
        /// Adds a six-digit invoice folder and creates it: invoice 15 for account 42 and user 7
        /// gives 000042\00007\InvoiceAttachments\000015.
        /// </summary>
        private string getInvoiceAttachmentDirectory(int invoiceID)
        {
            EnsureUserDirsExists();

            string currentDirectory = Path.Combine(getUserInvoiceAttachmentDirectory(), invoiceID.ToString("000000"));

            fileSystem.MakeDir(currentDirectory);

            return currentDirectory;
        }

        private string getSupplierRelatedDocumentDirectory(int supplierID)
        {
            EnsureUserDirsExists();

            string currentDirectory = Path.Combine(getUserSupplierRelatedDocumentDirectory(), supplierID.ToString("000000"));

            fileSystem.MakeDir(currentDirectory);

            return currentDirectory;
        }

        /// <summary>
        /// Company folders sit at account level next to user folders, with a C prefix and a
        /// five-digit ID: company 3 in account 42 gives 000042\C00003\.
        /// </summary>
        private string getCompanyDataDirectory(int id)
        {
            EnsureUserDirsExists();

            string currentDirectory = getAccountDataDirectory() + "C" + id.ToString("00000") + "\\";
            fileSystem.MakeDir(currentDirectory);
            return currentDirectory;
        }

        private string getAccountingExportsDirectory(int id)
        {
            fileSystem.MakeDir(id.ToString("000000"));
            fileSystem.MakeDir(id.ToString("000000") + "\\AccountingExports\\");

            return id.ToString("000000") + "\\AccountingExports\\";
        }

        /// <summary>
        /// Keyed by the account ID passed in, not by the connected user; returns
        /// 000042\InvoicePaymentExports without a trailing separator, so callers join names with
        /// Path.Combine.
        /// </summary>
        private string getInvoicePaymentExportsDirectory(int id)
        {
            string accountDirectory = id.ToString("000000");
            string targetDirectory = Path.Combine(accountDirectory, "InvoicePaymentExports");

            fileSystem.MakeDir(accountDirectory);
            fileSystem.MakeDir(targetDirectory);

            return targetDirectory;
        }

        /// <summary>
        /// Account-level relative path such as 000042\, used for company folders, the app logo and
        /// the supplier logo folder.
        /// </summary>
        private string getAccountDataDirectory()
        {
            EnsureUserDirsExists();

            return connectedUser.AccountID.ToString("000000") + @"\";
        }
        #endregion

        /// <summary>
        /// Builds the top band that the receipt builders assign to PageMarginTop: the app name on
        /// the left and today's date in the user's long date format on the right, both dim gray,
        /// with a thin gray rule across the usable width below.
        /// </summary>
        private PdfPanel marginTopPanel(PdfFlowDocument doc, string culture, DateFormatModel dateFormat)
        {
            PdfTable tab = new PdfTable(doc, new[] { new PdfColumn { Width = 0.5 }, new PdfColumn { Width = 0.5, HorizontalAlign = PdfStringHorizontalAlign.Right } });
            tab.FontBrush = new PdfBrush(PdfRgbColor.DimGray);
            PdfRow row = tab.CreateRow();
            row.Cells(0).Text = translationProvider.GetAppTranslation("APP_NAME", culture);
            row.Cells(1).Text = DateTime.Today.ToString(dateFormat.FormatLong);
            row.AutoSize();
            tab.AddRow(row);

            PdfPanel p = new PdfPanel();
            p.Items.Add(tab);
            p.Items.Add(new PdfHorizontalLine
            {
                Width = doc.Settings.AvailableWidh,
                Pen = new PdfPen(PdfRgbColor.DimGray, 0.5)
            });
            return p;
        }

        /// <summary>
        /// Two-column header whose left 60% stays empty and whose right 40% holds the company logo,
        /// sized 200 by 80 and right-aligned. When there is no logo record, its file name is empty
        /// or the file does not exist, the empty row is still added, so the layout that follows is
        /// the same either way.
        /// </summary>
        private PdfFlowable pdfHeader(PdfFlowDocument doc, int companyID)
        {
            CompanyModel company = companyProvider.Get(companyID);

            PdfTable tab = new PdfTable(doc, new[] { new PdfColumn { Width = 0.6 }, new PdfColumn { Width = 0.4 } });
            PdfRow row = tab.CreateRow();
            DocumentModel logo = this.Get(company?.LogoID);
            if (logo != null)
            {
                if (logo.Filename != string.Empty)
                {
                    if (fileSystem.FileExists(logo.Filename))
                    {
                        // FileExists was given the stored relative name; the stream is opened on
                        // the NativePath form of that same name.
                        using (FileStream fs = new FileStream(fileSystem.NativePath(logo.Filename), FileMode.Open, FileAccess.Read))
                        {
                            PdfImageFlowable img = new PdfImageFlowable(fs, 200, 80)
                            {
                                HorizontalAlign = PdfStringHorizontalAlign.Right
                            };
                            row.Cells(1).Element = img; 
                        }
                    } 
                }
            }

            tab.AddRow(row);
            tab.AutoSizeRows();
            return tab;
        }

        private async Task<Stream> getMapImageAsync(string mapUrl)
        {
            // The handler comes from the factory and disposeHandler is false, so disposing this
            // client leaves the handler to its owner.
            using (HttpClient http = new HttpClient(httpClientHandlerFactory.GetHttpClientHandler(), false))
            {
                return await http.GetStreamAsync(mapUrl);
            }
        }

        /// <summary>
        /// Entry for receipts uploaded by the user: files go to the user's Receipts folder with
        /// storeOnHotColdDrive true, so bytes are written through receiptProvider.
        /// </summary>
        public async Task<DocumentModel> AddReceiptAsync(MemoryStream file, string type, string documentID = "", int? ownerID = null, string reportType = "", string? source = null, string originalFileName = "", MemoryStream? originalFile = null, bool isAiGeneratedOverride = false)
        {
            string dataDirectory = getUserReceiptDataDirectory();

            return await addReceiptAsync(dataDirectory, file, type, documentID, ownerID, true, reportType, source, originalFileName, isAiGeneratedOverride);
        }

        /// <summary>
        /// Synchronous form of AddReceiptAsync; this path forwards originalFile down to
        /// writeReceipt, where the content check prefers it over the processed stream.
        /// </summary>
        public DocumentModel AddReceipt(MemoryStream file, string type, string documentID = "", int? ownerID = null, string reportType = "", string? source = null, string originalFileName = "", MemoryStream? originalFile = null, bool isAiGeneratedOverride = false)
        {
            string dataDirectory = getUserReceiptDataDirectory();

            return addReceipt(dataDirectory, file, type, documentID, ownerID, true, reportType, source, originalFileName, originalFile, isAiGeneratedOverride);
        }

        /// <summary>
        /// Renders a time receipt PDF in memory: header, title with the date, intervenant and
        /// client address panels, a detail table, then names and signature images. The bytes are
        /// then written through receiptProvider as Receipts\time-yyyyMMdd_HHmmss.pdf, hashed and
        /// recorded as a receipt owned by info.OwnerID, or by the connected user when that is null.
        /// </summary>
        public DocumentModel AddReceipt(TimeReceiptInfoModel info)
        {
            PdfFont fonttime = PdfHelper.GetFont(fontSizeNormal, true, false, false);
            using (MemoryStream ms = new MemoryStream())
            {
                using (PdfFlowDocument doc = new PdfFlowDocument())
                {
                    doc.Font = PdfHelper.GetFont(fontSizeNormal, false, false, false);
                    // First throws InvalidOperationException when the user's DateFormatID matches
                    // none of appManager.DateFormats; the title row below does the same lookup.
                    doc.PageMarginTop = marginTopPanel(doc, this.connectedUser.Culture, appManager.DateFormats.First(df => df.ID == connectedUser.DateFormatID));

                    doc.StartDoc();
                    doc.Draw(pdfHeader(doc, info.CompanyID));
                    doc.Draw(new PdfSpace(20));

                    PdfTable tab;
                    PdfRow row;

                    // Titre
                    tab = new PdfTable(doc, new[] { new PdfColumn { Width = 1, HorizontalAlign = PdfStringHorizontalAlign.Center } });
                    // The title table is 400 wide and centred by its Left: with 515 usable width,
                    // Left is (515 - 400) / 2 = 57.5.
                    tab.Borders = PdfBorderType.DoubleSiblings;
                    tab.Width = 400;
                    tab.Left = (doc.Settings.AvailableWidh - tab.Width) / 2;
                    tab.CellPadding.Top = 15;
                    tab.CellPadding.Bottom = 15;

                    row = tab.CreateRow();
                    row.Cells(0).Text = String.Format(translationProvider.GetAppTranslation("EXPENSE_TIME_RECEIPT_TITLE", this.connectedUser.Culture), info.Date.ToString(appManager.DateFormats.First(dt => dt.ID == connectedUser.DateFormatID).Format));
                    row.Font = PdfHelper.GetFont(24, true);

                    tab.AddRow(row);
                    tab.AutoSizeRows();
                    doc.Draw(tab);
                    doc.Draw(new PdfSpace(30));

                    // Addresses
                    tab = new PdfTable(doc, new[] { new PdfColumn { Width = 0.5 }, new PdfColumn { Width = 0.5 } });
                    row = tab.CreateRow();
                    row.Cells(0).Element = getAddressPanel(doc, translationProvider.GetAppTranslation("EXPENSE_TIME_RECEIPT_ADDRESS_INTERV", this.connectedUser.Culture), info.Intervenant.Address);
                    row.Cells(1).Element = getAddressPanel(doc, translationProvider.GetAppTranslation("EXPENSE_TIME_RECEIPT_ADDRESS_CLIENT", this.connectedUser.Culture), info.Client.Address);
                    tab.AddRow(row);
                    tab.AutoSizeRows();
                    doc.Draw(tab);
                    doc.Draw(new PdfSpace(40));

                    tab = new PdfTable(doc, new[] { new PdfColumn { Width = 0.3 }, new PdfColumn { Width = 0.7 } });
                    tab.CellPadding.Top = 5;
                    tab.CellPadding.Bottom = 5;

                    // Description and tax rows appear only when their text is non-empty; duration,
                    // rate and total are always printed, with their values in fonttime.
                    if (!string.IsNullOrEmpty(info.Description))
                    {
                        row = tab.CreateRow();
                        row.Cells(0).Text = translationProvider.GetAppTranslation("DESCRIPTION", this.connectedUser.Culture);
                        row.Cells(1).Text = info.Description;
                        tab.AddRow(row);
                    }

                    row = tab.CreateRow();
                    row.Cells(0).Text = translationProvider.GetAppTranslation("EXPENSE_TIME_RECEIPT_DURATION", this.connectedUser.Culture);
                    row.Cells(1).Text = info.Time;
                    row.Cells(1).Font = fonttime;
                    tab.AddRow(row);

                    row = tab.CreateRow();
                    row.Cells(0).Text = translationProvider.GetAppTranslation("EXPENSE_TIME_RECEIPT_RATE", this.connectedUser.Culture);
                    row.Cells(1).Text = info.Rate;
                    row.Cells(1).Font = fonttime;
                    tab.AddRow(row);

                    if (!string.IsNullOrEmpty(info.Taxe))
                    {
                        row = tab.CreateRow();
                        row.Cells(0).Text = translationProvider.GetAppTranslation("EXPENSE_AMOUNT_TAX_AMOUNT", this.connectedUser.Culture);
                        row.Cells(1).Text = info.Taxe;
                        row.Cells(1).Font = fonttime;
                        tab.AddRow(row);
                    }

                    row = tab.CreateRow();
                    row.Cells(0).Text = translationProvider.GetAppTranslation("TOTAL", this.connectedUser.Culture);
                    row.Cells(1).Text = info.Amount;
                    row.Cells(1).Font = fonttime;
                    tab.AddRow(row);

                    tab.AutoSizeRows();
                    doc.Draw(tab);
                    doc.Draw(new PdfSpace(40));

                    //Signautres
                    tab = new PdfTable(doc, new[] { new PdfColumn { Width = 0.5 }, new PdfColumn { Width = 0.5 } });
                    row = tab.CreateRow();
                    row.Cells(0).Text = translationProvider.GetAppTranslation("SIGNATURE_INTERV", this.connectedUser.Culture);
                    row.Cells(1).Text = translationProvider.GetAppTranslation("SIGNATURE_CLIENT", this.connectedUser.Culture);
                    row.Height = 30;
                    tab.AddRow(row);

                    row = tab.CreateRow();
                    row.Cells(0).Text = info.Intervenant.Name;
                    row.Cells(1).Text = info.Client.Name;
                    row.AutoSize();
                    tab.AddRow(row);

                    // Each signature is taken as the second comma-separated segment of a
                    // prefix,base64 string and decoded; a value with no comma makes the index
                    // throw, and a segment that is not base64 makes FromBase64String throw.
                    MemoryStream intervSigna = new MemoryStream(Convert.FromBase64String(info.Intervenant.Signature.Split(',')[1]));
                    MemoryStream clientSigna = new MemoryStream(Convert.FromBase64String(info.Client.Signature.Split(',')[1]));
                    // Each signature is resized into 300 by 100 and rewound so PdfImageFlowable
                    // reads it from its first byte.
                    MemoryStream intervSignaPNG = imageService.Resize(intervSigna, "jpg", 300, 100, out int? heightii, out int? widthii);
                    intervSignaPNG.Seek(0, SeekOrigin.Begin);
                    MemoryStream clientSignaPNG = imageService.Resize(clientSigna, "jpg", 300, 100, out int? heightic, out int? widthic);
                    clientSignaPNG.Seek(0, SeekOrigin.Begin);

                    row = tab.CreateRow();
                    // Each image cell is half the usable width minus 50 and 80 high, inside a row
                    // fixed at 100.
                    row.Cells(0).Element = new PdfImageFlowable(intervSignaPNG, (doc.Settings.AvailableWidh / 2) - 50, 80);
                    row.Cells(1).Element = new PdfImageFlowable(clientSignaPNG, (doc.Settings.AvailableWidh / 2) - 50, 80);
                    row.Height = 100;
                    tab.AddRow(row);
                    // Fin Tableau signature

                    doc.Draw(tab);

                    doc.EndDoc();
                    doc.Save(ms);

                    // The four streams are released only after Save, once the document has been
                    // written.
                    intervSigna.Dispose();
                    clientSigna.Dispose();
                    intervSignaPNG.Dispose();
                    clientSignaPNG.Dispose();
                }

                // The name has one-second resolution and no random suffix, so two time receipts
                // for the same user in the same second get the same name.
                string filename = getUserReceiptDataDirectory() + "time-" + DateTime.Now.ToString("yyyyMMdd_HHmmss") + ".pdf";
                DocumentModel doc1 = newDocument(true, filename, info.OwnerID);
                byte[] bpdf = ms.ToArray();
                receiptProvider.Write(doc1, bpdf, connectedUser.AccountID, connectedUser.ID);
                // The hash is computed from the same byte array that was written, before the
                // record is inserted.
                doc1.InitialHash = FileHelper.CalculateFileHash(bpdf);
                return this.Add(doc1);
            }
        }

        /// <summary>
        /// Renders a mileage receipt: header, start, numbered checkpoints, end and distance, then a
        /// map image downloaded from mapUrl. The PDF is written through receiptProvider, hashed and
        /// recorded as a receipt owned by ownerID or the connected user.
        /// </summary>
        public async Task<DocumentModel> AddReceipt(string[] steps, int distance, string mapUrl, int companyID, bool backAndForth, int? ownerID = null, string folder = null)
        {
            Dictionary<string, string> APPTranslations = this.translationProvider.GetAppTranslation(new List<string>
            {
                "MAPS_START",
                "MAPS_END",
                "DISTANCE",
                "MAPS_CHECKPOINT",
                "MAPS_BACK_AND_FORTH"
            }, this.connectedUser.Culture);

            using (MemoryStream ms = new MemoryStream())
            {
                using (PdfFlowDocument doc = new PdfFlowDocument())
                {
                    doc.Font = PdfHelper.GetFont(fontSizeNormal, false, false, false);
                    doc.PageMarginTop = marginTopPanel(doc, this.connectedUser.Culture, this.appManager.DateFormats.First(df => df.ID == this.connectedUser.DateFormatID));
                    doc.StartDoc();

                    #region Header
                    doc.Draw(pdfHeader(doc, companyID));
                    doc.Draw(new PdfSpace(20));
                    #endregion

                    #region Content
                    // steps needs at least one entry, since First throws on an empty array; with
                    // one entry the start and the end show the same text.
                    string startStep = steps.First();
                    string endStep = steps.Last();

                    doc.Draw(new PdfText(APPTranslations["MAPS_START"] + " : " + startStep));
                    doc.Draw(new PdfSpace(10));

                    // Intermediate steps are numbered from 1: for steps A, B, C, D the PDF lists
                    // start A, checkpoint 1 B, checkpoint 2 C and end D.
                    for (int i = 1; i < steps.Count() - 1; i++)
                    {
                        doc.Draw(new PdfText(APPTranslations["MAPS_CHECKPOINT"] + $" {i} : " + steps[i]));
                        doc.Draw(new PdfSpace(10));
                    }

                    doc.Draw(new PdfText(APPTranslations["MAPS_END"] + " : " + endStep));
                    doc.Draw(new PdfSpace(10));

                    // distance is divided by 1000 and printed with at most one decimal, so 12345
                    // gives 12.3; the label reads km or mi from DistanceMeasureIsKm, and the
                    // back-and-forth note is added only when backAndForth is true.
                    string text = APPTranslations["DISTANCE"] + (backAndForth ? " (" + APPTranslations["MAPS_BACK_AND_FORTH"] + ")" : string.Empty) + " : " + ((decimal)distance / 1000M).ToString("0.#") + (this.connectedUser.DistanceMeasureIsKm ? " km" : "mi");
                    doc.Draw(new PdfText(text));

                    doc.Draw(new PdfSpace(20));
                    #endregion

                    #region Map
                    // Any first failure triggers exactly one more request; if that also fails, its
                    // exception becomes the inner exception of the one thrown, and the receipt is
                    // not created.
                    Stream imageStream = null;
                    try
                    {
                        imageStream = await getMapImageAsync(mapUrl);
                    }
                    catch
                    {
                        try
                        {
                            imageStream = await getMapImageAsync(mapUrl);
                        }
                        catch (Exception ex)
                        {
                            throw new Exception("Echec de génération du trajet par GoogleMap", ex);
                        }
                    }

                    // The response is copied into a seekable MemoryStream and rewound, then drawn
                    // as PNG across the full usable width and half the usable height.
                    using (MemoryStream stream = new MemoryStream())
                    {
                        await imageStream.CopyToAsync(stream);
                        stream.Position = 0;

                        doc.Draw(new PdfImageFlowable(stream, doc.Settings.AvailableWidh, doc.Settings.AvailableHeight / 2, PdfImageType.Png));
                    }
                    #endregion

                    doc.EndDoc();
                    doc.Save(ms);
                }

                // Lands in Receipts\ or in a folder under the user folder when folder is given.
                string filename = generateMileageReceiptFilename(folder);
                DocumentModel doc1 = this.newDocument(true, filename, ownerID);
                byte[] bpdf = ms.ToArray();
                this.receiptProvider.Write(doc1, bpdf, this.connectedUser.AccountID, this.connectedUser.ID);
                doc1.InitialHash = FileHelper.CalculateFileHash(bpdf);

                return this.Add(doc1);
            }
        }

        /// <summary>
        /// folder is appended under the user folder and is not created here: folder FavTrips for
        /// account 42 and user 7 gives 000042\00007\FavTrips\mileage-yyyyMMdd_HHmmss.pdf, one name
        /// per second.
        /// </summary>
        private string generateMileageReceiptFilename(string folder)
        {
            string dataDirectory = string.Empty;

            if (string.IsNullOrEmpty(folder))
            {
                dataDirectory = this.getUserReceiptDataDirectory();
            }
            else
            {
                dataDirectory = this.getUserDataDirectory() + folder + "\\";
            }

            return $"{dataDirectory}mileage-{DateTime.Now:yyyyMMdd_HHmmss}.pdf";
        }

        /// <summary>
        /// One-column bordered panel: a light gray, bold, 20-high title row, then an 80-high row
        /// with the address text aligned to the top.
        /// </summary>
        private PdfFlowable getAddressPanel(PdfEntity doc, string paneltitle, string address)
        {
            PdfTable tab = new PdfTable(doc, new[] { new PdfColumn { Width = 1 } })
            {
                Borders = PdfBorderType.DoubleSiblings
            };

            PdfFont font = PdfHelper.GetFont(fontSizeNormal, true);

            PdfRow row = tab.CreateRow();
            row.Font = font;
            row.VerticalAlign = PdfStringVerticalAlign.Middle;
            row.Backcolor = PdfRgbColor.LightGray;
            row.Cells(0).Text = paneltitle;
            row.Height = 20;
            tab.AddRow(row);

            row = tab.CreateRow();
            row.VerticalAlign = PdfStringVerticalAlign.Top;
            row.Cells(0).Text = address;
            row.Height = 80;
            tab.AddRow(row);

            return tab;
        }

        /// <summary>
        /// Every avatar is saved as avatar.png in the user folder, so each upload targets the same
        /// file. With documentID the existing record gets a new upload date; otherwise a new
        /// non-receipt record is added. Either way the user's avatar is pointed at the resulting
        /// record ID.
        /// </summary>
        public DocumentModel AddAvatar(Stream file, string documentID = "")
        {
            string filename = getUserDataDirectory() + "avatar.png";
            imageService.SetExifOrientation(file);
            imageService.SaveImageToPng(file, fileSystem.NativePath(filename), AvatarPictureSize, AvatarPictureQuality);
            DocumentModel doc;
            if (!string.IsNullOrEmpty(documentID))
            {
                doc = Update(documentID, DateTime.Now, filename);
            }
            else
            {
                doc = Add(newDocument(false, filename, null));
            }
            userManager.SetUserAvatar(doc.ID);
            return doc;
        }

        /// <summary>
        /// Saved as logo.png in the company folder at receipt size and quality 100; a new record is
        /// owned by companyID rather than by a user, while documentID only refreshes the existing
        /// record.
        /// </summary>
        public DocumentModel AddCompanyLogo(int companyID, Stream file, string documentID = "")
        {
            string filename = getCompanyDataDirectory(companyID) + "logo.png";
            imageService.SaveImageToPng(file, fileSystem.NativePath(filename), ReceiptPictureSize, 100);
            if (!string.IsNullOrEmpty(documentID))
            {
                return Update(documentID, DateTime.Now, filename);
            }
            return Add(newDocument(false, filename, companyID));
        }

        /// <summary>
        /// Removes the stored file only; the record returned by Get is not deleted here.
        /// </summary>
        public void DeleteAccountingExport(string documentID)
        {
            DocumentModel doc = Get(documentID);

            string path = doc.Filename;
            fileSystem.DeleteFile(path);
        }

        /// <summary>
        /// Delegates to the provider; unlike the invoice payment export, no folder or file is
        /// handled in this class.
        /// </summary>
        public DocumentModel AddAccountingExport(string fileContent, string fileName, string physicalFileName, int accountID, 
            string encoding, string id = null)
        {
            return docProvider.AddAccountingExport(fileContent, fileName, physicalFileName, accountID, encoding, id);
        }

        /// <summary>
        /// Writes an invoice payment export under the account's InvoicePaymentExports folder and
        /// records it as a Text document owned by the connected user. Binary content arrives
        /// base64-encoded; any other content is written as text in the encoding named by encoding.
        /// </summary>
        public DocumentModel AddInvoicePaymentExport(string fileContent, string fileName, string physicalFileName, int accountID,
           string encoding, string id = null)
        {
            string dir = getInvoicePaymentExportsDirectory(accountID);

            string physicalPath = Path.Combine(dir, physicalFileName);
            string fileNamePath = Path.Combine(dir, fileName);

            // Binary is handled here, before GetEncoding is reached, because GetEncoding throws
            // for that label.
            if (encoding == "Binary")
            {
                // A ..zip suffix marks a zip whose export-comptable.txt entry is renamed after the
                // export. For fileName report.csv..zip the entry becomes report.csv and the
                // archive is saved as report.zip; other binary content is saved unchanged.
                if (physicalPath.EndsWith("..zip"))
                {
                    byte[] bytes = Convert.FromBase64String(fileContent);
              
                    using (MemoryStream memoryStream = new MemoryStream())
                    {
                        memoryStream.Write(bytes, 0, bytes.Length);

                        // Path.GetFileName keeps only the last segment, so the new entry carries
                        // no folder part.
                        string filenameWhitoutExtensionAndClear = Path.GetFileName(fileName.Replace("..zip", string.Empty));

                        // leaveOpen true keeps memoryStream usable after the archive writes its
                        // changes on dispose.
                        using (ZipArchive archive = new ZipArchive(memoryStream, ZipArchiveMode.Update, true))
                        {
                            // ToArray takes a snapshot of the entries, because the loop creates
                            // and deletes entries while it runs.
                            foreach (var entry in archive.Entries.ToArray())
                            {
                                if (entry.Name == "export-comptable.txt")
                                {
                                    ZipArchiveEntry exportEntry = archive.CreateEntry(filenameWhitoutExtensionAndClear);

                                    using (var entryStream = entry.Open()) 
                                    using (var newEntryStream = exportEntry.Open()) 
                                    {
                                        entryStream.CopyTo(newEntryStream);
                                    }

                                    entry.Delete();
                                }
                            }
                        }

                        physicalPath = physicalPath.Replace("..zip", string.Empty);
                        physicalPath = Path.ChangeExtension(physicalPath, ".zip");
                        // Rewound after the archive has been disposed, so the saved bytes are the
                        // rewritten archive.
                        memoryStream.Seek(0, SeekOrigin.Begin);
                        fileSystem.WriteFile(physicalPath, memoryStream);

                        // The recorded name gets the same rewrite, so report.csv..zip is recorded
                        // as report.zip next to the physical file.
                        fileNamePath = fileNamePath.Replace("..zip", string.Empty);
                        fileNamePath = Path.ChangeExtension(fileNamePath, ".zip");
                    }
                }
                else
                {
                    using (MemoryStream memoryStream = new MemoryStream(Convert.FromBase64String(fileContent)))
                    {
                        memoryStream.Seek(0, SeekOrigin.Begin);
                        fileSystem.WriteFile(physicalPath, memoryStream);
                    }
                }
            }
            else
            {
                using (MemoryStream memoryStream = new MemoryStream())
                {
                    // Disposing the writer also disposes memoryStream, so the write to storage
                    // happens inside this block after Flush. Encoding.UTF8 emits a byte order mark
                    // at the start; the UTF-8 (without BOM) label does not.
                    using (StreamWriter writer = new StreamWriter(memoryStream, GetEncoding(encoding)))
                    {
                        writer.Write(fileContent);
                        writer.Flush();
                        memoryStream.Seek(0, SeekOrigin.Begin);
                        fileSystem.WriteFile(physicalPath, memoryStream);
                    }
                }
            }

            DocumentModel document = new DocumentModel();
            document.Filename = fileNamePath;
            document.OwnerID = connectedUser.ID;
            // A given id replaces the generated GUID.
            document.ID = id ?? context.NewGuid();
            document.Type = "Text";

            document = Add(document);

            return document;
        }

        /// <summary>
        /// Stores the XML and the PDF side by side in the company's Reports folder under one base
        /// name, then records only the PDF, with the base name as document ID and a probating
        /// request date of now.
        /// </summary>
        public DocumentModel AddBalanceAccountPdfReport(Stream reportAsPdf, Stream reportAsXml, DateTime date, int balanceAccountId)
        {
            createReportDirectory(date, balanceAccountId, out int companyId, out string baseName, out string baseDir);

            storeCamt053(reportAsXml, baseName, baseDir);

            // pdf
            string pdfFile = Path.Combine(baseDir, baseName + ".pdf");
            // Any file of the same name is deleted first, so a repeated call with the same base
            // name ends up with only the new content.
            fileSystem.DeleteFile(pdfFile);
            fileSystem.WriteFile(pdfFile, reportAsPdf);
            // Rewinding lets the hash below read the PDF from its start after WriteFile consumed
            // it.
            if (reportAsPdf.CanSeek)
                reportAsPdf.Seek(0, SeekOrigin.Begin);

            DocumentModel document = newDocument(false, pdfFile, companyId);
            document.ID = baseName;
            document.ProbatingRequestDate = DateTime.Now;
            document.InitialHash = FileHelper.CalculateFileHash(FileHelper.ToByteArray(reportAsPdf));
            return Add(document);
        }

        /// <summary>
        /// Shared by both report methods. Example: account 42, company 3 and balance account 9 give
        /// BA_42_3_9_ followed by the report date as yyyyMMdd and the current UTC time as
        /// yyyyMMddHHmmss. A null CompanyID becomes 0, which puts files under C00000.
        /// </summary>
        private void createReportDirectory(DateTime date, int balanceAccountId, out int companyId, out string baseName, out string baseDir)
        {
            int accountId = connectedUser.AccountID;
            companyId = connectedUser.CompanyID ?? 0;
            DateTime now = clockService.GetUtcNow(DateTimeKind.Unspecified);
            baseName = $"BA_{accountId}_{companyId}_{balanceAccountId}_{date:yyyyMMdd}_{now:yyyyMMddHHmmss}";
            baseDir = Path.Combine(getCompanyDataDirectory(companyId), "Reports");
            fileSystem.MakeDir(baseDir);
        }

        /// <summary>
        /// Same steps as the PDF variant but records the XML file, with the base name as ID; no
        /// initial hash or probating request date is set.
        /// </summary>
        public DocumentModel AddBalanceAccountCamt053Report(Stream reportAsXml, DateTime date, int balanceAccountId)
        {
            createReportDirectory(date, balanceAccountId, out int companyId, out string baseName, out string baseDir);

            string xmlFile = storeCamt053(reportAsXml, baseName, baseDir);

            DocumentModel document = newDocument(false, xmlFile, companyId);
            document.ID = baseName;
            return Add(document);
        }

        /// <summary>
        /// Returns the XML path so AddBalanceAccountCamt053Report can record it; the stream is
        /// rewound afterwards when it allows seeking.
        /// </summary>
        private string storeCamt053(Stream reportAsXml, string baseName, string baseDir)
        {
            // xml (Camt.053)
            string xmlFile = Path.Combine(baseDir, baseName + ".xml");
            fileSystem.DeleteFile(xmlFile);
            fileSystem.WriteFile(xmlFile, reportAsXml);
            if (reportAsXml.CanSeek)
                reportAsXml.Seek(0, SeekOrigin.Begin);
            return xmlFile;
        }

        public void SaveUserFile(Stream file, string name)
        {
            // The name is combined under the user folder as given, with no check on its segments.
            string filename = GetUserFilePath(name);
            fileSystem.WriteFile(filename, file);
        }

        public string GetUserFilePath(string fileName)
        {
            return Path.Combine(getUserDataDirectory(), fileName);
        }

        /// <summary>
        /// Maps an export encoding label to an Encoding. Unknown or null labels fall back to UTF-8
        /// with BOM; Binary throws because binary content has no text encoding.
        /// </summary>
        public Encoding GetEncoding(string encoding)
        {
            switch (encoding)
            {
                case "ANSI":
                    return Encoding.GetEncoding("windows-1252");
                case "UTF-8":
                    return Encoding.UTF8;
                case "UTF-8 (without BOM)":
                    return new UTF8Encoding(false);
                case "UTF-16":
                    return Encoding.Unicode;
                case "ASCII":
                    return Encoding.ASCII;
                case "ISO 8859-1":
                    return Encoding.GetEncoding("ISO-8859-1");
                case "IBM850":
                    return Encoding.GetEncoding("ibm850");
                case "Binary":
                    throw new InvalidOperationException("Cannot resolve Encoding of a Binary content");
                default:
                    return Encoding.UTF8;
            }
        }

        public SmartScanResult GetScanResult(string id)
        {
            return docProvider.GetScanResult(id);
        }

        #region Base
        /// <summary>
        /// Inserts the record inside a sync transaction that is committed only after the provider
        /// insert returns; if the insert throws, Commit is never reached.
        /// </summary>
        [ErrorContextResolver]
        public DocumentModel Add(DocumentModel doc)
        {
            using (ISyncTransaction tran = syncManager.CreateTransaction(doc))
            {
                if (doc.ExternalArchivingRequestDate.HasValue)
                {
                    // An archiving request older than three days that was never processed is
                    // restarted at the current time: requested four days ago with no process date,
                    // it becomes now; a processed request keeps its date.
                    if (doc.ExternalArchivingRequestDate.Value.AddDays(3) < DateTime.Now)
                        if (!doc.ExternalArchivingProcessDate.HasValue)
                            doc.ExternalArchivingRequestDate = DateTime.Now;
                }

                // The file counts as present on the server only when the record is created on the
                // server platform.
                doc.FileExistsOnServer = context.Platform == obsarioPlatform.Server;

                doc = docProvider.Add(doc);
                tran.Commit();
            }
            return doc;
        }

        public void Delete(string documentID)
        {
            docProvider.Delete(documentID);
        }

        [ErrorContextResolver]
        public DocumentModel Update(string documentID, DateTime date, string fileName)
        {
            using (ISyncTransaction tran = syncManager.CreateTransaction(documentID, date, fileName))
            {
                DocumentModel result = docProvider.UpdateUploadDate(documentID, DateTime.Now, fileName);
                tran.Commit();
                return result;
            }
        }

        /// <summary>
        /// Runs the content check on the original upload and saves the result. Null document or
        /// stream returns null; a null check result returns the document unchanged without saving;
        /// otherwise IsAIGenerated and AIGenerator are set and the provider's saved version is
        /// returned.
        /// </summary>
        public async Task<DocumentModel?> CheckFraud(DocumentModel? document, MemoryStream? originalStream)
        {
            if(document is null || originalStream is null)
                return null;

            var result = await c2paClient.Check(originalStream, document.OriginalFileName);

            if (result is null)
                return document;

            document.IsAIGenerated = result.IsAiGenerated;
            document.AIGenerator = result.AiGenerator;
            return await docProvider.UpdateFraudStatus(document);
        }

        public DocumentModel Get(string id)
        {
            return docProvider.Get(id);
        }

        /// <summary>
        /// Used by ConfirmPotentialReceiptAsync for documents added from a purchase request, in
        /// place of Get.
        /// </summary>
        public DocumentModel UnsecuredGet(string id)
        {
            return docProvider.UnsecuredGet(id);
        }

        public List<string> GetMissingDocuments(int ownerID)
        {
            return docProvider.GetMissingDocuments(ownerID);
        }
        
        public void SetUploaded(string docID)
        {
            docProvider.SetUploaded(docID);
        }

        /// <summary>
        /// Zips the stored files of the given IDs at compression level 9; IDs with no record are
        /// skipped. With no records found, the empty stream is returned as is; otherwise it is
        /// rewound to the start of the archive.
        /// </summary>
        public Stream GetZipped(List<string> ids)
        {
            List<DocumentModel> documents = new List<DocumentModel>();
            foreach (string id in ids)
            {
                DocumentModel doc = docProvider.Get(id);
                if (doc != null)
                    documents.Add(doc);
            }

            MemoryStream oStream = new MemoryStream();
            if (documents.Any())
            {
                IFileSystemService fs = fileSystem;

                using (ZipOutputStream zipOutputStream = new ZipOutputStream(oStream))
                {
                    zipOutputStream.SetLevel(9);
                    foreach (DocumentModel item in documents)
                    {
                        string path = fs.NativePath(item.Filename);
                        // Entries are named by the stored file name only, so two documents with
                        // the same file name produce two entries of that name.
                        string filterPath = Path.GetFileName(path);
                        // A copy whose name has the first 15 characters of the document ID
                        // prepended is preferred when it exists on the local disk; an ID shorter
                        // than 15 characters makes Substring throw.
                        string path2 = fs.NativePath(FileHelper.PrependFilename(item.Filename, item.ID.Substring(0, 15) + "_"));
                        if (!File.Exists(path2))
                            path2 = path;
                        using (MemoryStream stream = new MemoryStream(fs.Read(path2)))
                        {
                            var entry = new ZipEntry(filterPath)
                            {
                                Flags = 2048,
                            };
                            zipOutputStream.PutNextEntry(entry);
                            StreamUtils.Copy(stream, zipOutputStream, new byte[4096]);
                            zipOutputStream.CloseEntry();
                        }
                    }
                    // Set before the using block ends, so disposing the zip stream finishes the
                    // archive but leaves oStream open for the caller.
                    zipOutputStream.IsStreamOwner = false;
                }

                oStream.Position = 0;
            }

            return oStream;
        }

        /// <summary>
        /// Creates only the record, with a name in the Receipts folder ending in jpg for Image and
        /// pdf otherwise; no file is written until ConfirmPotentialReceiptAsync supplies the
        /// content.
        /// </summary>
        public DocumentModel AddPotentialReceipt(string type, int? ownerID = null)
        {
            Random r = new Random(DateTime.Now.Millisecond);
            int rnd = r.Next(0, 100);

            string filename = getUserReceiptDataDirectory() + DateTime.Now.ToString("yyyyMMdd_HHmmss") + "-" + rnd.ToString("000") + "." + (type == "Image" ? "jpg" : "pdf");

            DocumentModel doc = newDocument(false, filename, ownerID);
            return Add(doc);
        }

        /// <summary>
        /// Writes the content of a record made by AddPotentialReceipt to receipt storage, refreshes
        /// its upload date and stores the new hash. An empty documentID or a missing record returns
        /// null; addedFromPurchaseRequest switches the lookup to UnsecuredGet.
        /// </summary>
        public async Task<DocumentModel> ConfirmPotentialReceiptAsync(MemoryStream file, string type, string documentID, int ownerID, bool addedFromPurchaseRequest = false)
        {
            if (string.IsNullOrEmpty(documentID))
                return null;

            DocumentModel doc;
            if (!addedFromPurchaseRequest)
            {
                doc = Get(documentID);
            }
            else
            {
                doc = UnsecuredGet(documentID);
            }

            if (doc == null)
                return null;

            // The returned stream is the bytes that were stored (the PDF when an image was
            // converted), and its hash becomes InitialHash below.
            using (MemoryStream ms = await writeReceiptAsync(file, doc, true))
            {
                Update(documentID, DateTime.Now, doc.Filename);

                doc.InitialHash = FileHelper.CalculateFileHash(ms.ToArray());

                DocumentModel result = docProvider.UpdateHash(doc);

                // The trace is written only for images confirmed on the server platform.
                if (type == "Image" && context.Platform == obsarioPlatform.Server)
                   probatingTrace.Trace(connectedUser.AccountID, connectedUser.ID, doc.ID, LogPhase.Info, "Jpeg added from web has been converted to Pdf");

                return result;
            }
        }

        /// <summary>
        /// Same naming and writing as a receipt, but in the company folder and written through
        /// fileSystem rather than receipt storage.
        /// </summary>
        public async Task<DocumentModel> AddVehicleDocumentAsync(MemoryStream file, string type, int companyID, string documentID = "", int? ownerID = null, string source = null)
        {
            string dataDirectory = getCompanyDataDirectory(companyID);

            return await addReceiptAsync(dataDirectory, file, type, documentID, ownerID, false, "", source);
        }

        /// <summary>
        /// Saved as applogo.png in the account folder, fitted to 300 with quality 100; documentID
        /// refreshes the existing record instead of adding one.
        /// </summary>
        public DocumentModel AddAppLogo(Stream inputStream, string documentID)
        {
            string filename = getAccountDataDirectory() + "applogo.png";
            imageService.SaveImageToPng(inputStream, fileSystem.NativePath(filename), 300, 100);
            if (!string.IsNullOrEmpty(documentID))
            {
                return Update(documentID, DateTime.Now, filename);
            }
            return Add(newDocument(false, filename, null));
        }

        public DocumentDirectDownloadModel GetDocumentDirectDownload(string guid)
        {
            return docProvider.GetDocumentDirectDownload(guid);
        }

        /// <summary>
        /// Saves an invoice attachment under its own file name in the invoice's folder. The limit
        /// of 10 applies only when adding a new record: at 10 existing attachments the call throws
        /// obsarioException, while documentID replaces an existing one without counting.
        /// </summary>
        public async Task<DocumentModel> AddInvoiceAttachmentAsync(string fileName, MemoryStream file, string fileType, int invoiceID, string documentID = "", int? ownerID = null)
        {
            //One can not add more than 10 attachments per invoice
            if (string.IsNullOrWhiteSpace(documentID) && (await this.docProvider.CountInvoiceAttachmentAsync(invoiceID)) >= 10)
            {
                throw new obsarioException(obsarioErrorCode.ReachedInvoiceAttachmentsLimit, this.appManager.Translate("REACHED_LIMIT_OF_ATTACHMENTS_PER_INVOICE").Parameterize(new Dictionary<string, string>() { { "limit", "10" } }));
            }

            string dataDirectory = getInvoiceAttachmentDirectory(invoiceID);

            // Attachments get MasterType SupplierInvoices, are not marked as receipts, skip the
            // probating trace and are written through fileSystem.
            return await addDocumentAsync(Path.Combine(dataDirectory, getPlainFileName(fileName)), file, fileType, documentID, ownerID, false, "SupplierInvoices", null, false, false);
        }

        /// <summary>
        /// Same rules as invoice attachments, counted per supplier with the same limit of 10,
        /// stored in the supplier's folder with an empty MasterType.
        /// </summary>
        public async Task<DocumentModel> AddSupplierRelatedDocumentAsync(string fileName, MemoryStream file, string fileType, int supplierID, string documentID = "", int? ownerID = null)
        {
            //One can not add more than 10 related documents per supplier
            if (string.IsNullOrWhiteSpace(documentID) && await this.docProvider.CountSupplierRelatedDocumentAsync(supplierID) >= 10)
            {
                throw new obsarioException(obsarioErrorCode.ReachedInvoiceAttachmentsLimit, this.appManager.Translate("REACHED_LIMIT_OF_RELATED_DOCUMENTS_PER_SUPPLIER").Parameterize(new Dictionary<string, string>() { { "limit", "10" } }));
            }

            string dataDirectory = getSupplierRelatedDocumentDirectory(supplierID);

            return await addDocumentAsync(Path.Combine(dataDirectory, getPlainFileName(fileName)), file, fileType, documentID, ownerID, false, "", null, false, false);
        }

        /// <summary>
        /// Backslashes are turned into slashes before the last segment is taken, so a\b\c.pdf and
        /// a/b/c.pdf both give c.pdf. Null, blank, . and .. are rejected with ArgumentException, so
        /// the result is always a bare name inside the target folder.
        /// </summary>
        private static string getPlainFileName(string fileName)
        {
            string name = Path.GetFileName((fileName ?? string.Empty).Replace('\\', '/'));
            if (string.IsNullOrWhiteSpace(name) || name == "." || name == "..")
                throw new ArgumentException("Invalid file name.", nameof(fileName));
            return name;
        }

        #endregion

        #region Private
        /// <summary>
        /// originalFileName is stored as Filename, the storage path, while fileName goes to
        /// OriginalFileName. Type comes from FileHelper.GetFileType on the path, and writeReceipt
        /// later branches on it; the owner defaults to the connected user and the ID is a new GUID.
        /// </summary>
        private DocumentModel newDocument(bool isReceipt, string originalFileName, int? ownerID, string fileName = "")
        {
            DocumentModel doc = new DocumentModel();
            doc.Filename = originalFileName;
            doc.OwnerID = ownerID ?? connectedUser.ID;
            doc.ID = context.NewGuid();
            doc.Type = FileHelper.GetFileType(originalFileName);
            doc.InitialGetDate = DateTime.Now;
            doc.CreationPlatform = context.Platform;
            doc.IsReceipt = isReceipt;
            doc.OriginalFileName = fileName;
            
            return doc;
        }

        /// <summary>
        /// With documentID the stored file name is reused, so new content goes to the same place;
        /// otherwise a new name is built in dataDirectory.
        /// </summary>
        private async Task<DocumentModel> addReceiptAsync(string dataDirectory, MemoryStream file, string type, string documentID, int? ownerID, bool storeOnHotColdDrive = false, string reportType = "", string? source = null, string originalFileName = "", bool isAiGeneratedOverride = false)
        {
            Random r = new Random(DateTime.Now.Millisecond);
            int rnd = r.Next(0, 100);

            string filename;
            if (!string.IsNullOrEmpty(documentID))
            {
                DocumentModel doc = Get(documentID);
                filename = doc.Filename;
            }
            else
            {
                // The name pattern is yyyyMMdd_HHmmss-NNN with NNN from 000 to 099, ending in jpg
                // for Image and pdf otherwise; two uploads in the same second can draw the same
                // suffix.
                filename = dataDirectory + DateTime.Now.ToString("yyyyMMdd_HHmmss") + "-" + rnd.ToString("000") + "." + (type == "Image" ? "jpg" : "pdf");
            }

            // Receipts are recorded with IsReceipt true and the probating trace on.
            return await addDocumentAsync(filename, file, type, documentID, ownerID, storeOnHotColdDrive, reportType, source, true, true, originalFileName, null, isAiGeneratedOverride);
        }

        /// <summary>
        /// Synchronous form of addReceiptAsync with the same naming, also passing originalFile on.
        /// </summary>
        private DocumentModel addReceipt(string dataDirectory, MemoryStream file, string type, string documentID, int? ownerID, bool storeOnHotColdDrive = false, string reportType = "", string? source = null, string originalFileName = "", MemoryStream? originalFile = null, bool isAiGeneratedOverride = false)
        {
            Random r = new Random(DateTime.Now.Millisecond);
            int rnd = r.Next(0, 100);

            string filename;
            if (!string.IsNullOrEmpty(documentID))
            {
                DocumentModel doc = Get(documentID);
                filename = doc.Filename;
            }
            else
            {
                filename = dataDirectory + DateTime.Now.ToString("yyyyMMdd_HHmmss") + "-" + rnd.ToString("000") + "." + (type == "Image" ? "jpg" : "pdf");
            }

            return addDocument(filename, file, type, documentID, ownerID, storeOnHotColdDrive, reportType, source, true, originalFileName, originalFile, isAiGeneratedOverride);
        }

        /// <summary>
        /// With documentID the record is updated first and reused, keeping its stored hash.
        /// Otherwise a new record is built but inserted only after the file has been written and
        /// hashed, so a write that throws leaves no record.
        /// </summary>
        private async Task<DocumentModel> addDocumentAsync(string fileName, MemoryStream file, string type, string documentID, int? ownerID, bool storeOnHotColdDrive = false, string reportType = "", string? source = null, bool needProbattingTrace = true, bool isReceipt = true, string originalFileName = "", MemoryStream? originalFile = null, bool isAiGeneratedOverride = false)
        {
            DocumentModel doc;
            if (!string.IsNullOrEmpty(documentID))
            {
                doc = Update(documentID, DateTime.Now, fileName);
            }
            else
            {
                doc = newDocument(isReceipt, fileName, ownerID, originalFileName);
            }
            
            doc.MasterType = reportType;
            doc.Source = source;
            // Only a true override is applied; false leaves IsAIGenerated as it is, so an unset
            // value still triggers the content check in writeReceiptAsync.
            if (isAiGeneratedOverride)
            {
                doc.IsAIGenerated = isAiGeneratedOverride;
            }
            MemoryStream msToUpload = await writeReceiptAsync(file, doc, storeOnHotColdDrive);
            if (string.IsNullOrEmpty(documentID))
            {
                doc.InitialHash = FileHelper.CalculateFileHash(FileHelper.ToByteArray(msToUpload));
                doc = Add(doc);
            }

            // Image uploads on the server are converted to PDF in writeReceiptAsync, and this
            // trace records that step.
            if (needProbattingTrace && type == "Image" && context.Platform == obsarioPlatform.Server)
                probatingTrace.Trace(connectedUser.AccountID, connectedUser.ID, doc.ID, LogPhase.Info, "Jpeg added from web has been converted to Pdf");

            // Rewound so the caller can read file again from its start.
            file.Position = 0;

            return doc;
        }

        /// <summary>
        /// Synchronous form of addDocumentAsync; it always builds receipts and passes originalFile
        /// to writeReceipt.
        /// </summary>
        private DocumentModel addDocument(string fileName, MemoryStream file, string type, string documentID, int? ownerID, bool storeOnHotColdDrive = false, string reportType = "", string? source = null, bool needProbattingTrace = true, string originalFileName = "", MemoryStream? originalFile = null, bool isAiGeneratedOverride = false)
        {
            DocumentModel doc;
            if (!string.IsNullOrEmpty(documentID))
            {
                doc = Update(documentID, DateTime.Now, fileName);
            }
            else
            {
                doc = newDocument(true, fileName, ownerID, originalFileName);
            }

            doc.MasterType = reportType;
            doc.Source = source;
            if (isAiGeneratedOverride)
            {
                doc.IsAIGenerated = isAiGeneratedOverride;
            }
            MemoryStream msToUpload = writeReceipt(file, doc, storeOnHotColdDrive, originalFile);
            if (string.IsNullOrEmpty(documentID))
            {
                    doc.InitialHash = FileHelper.CalculateFileHash(FileHelper.ToByteArray(msToUpload));
                    doc = Add(doc);
            }

            if (needProbattingTrace && type == "Image" && context.Platform == obsarioPlatform.Server)
                probatingTrace.Trace(connectedUser.AccountID, connectedUser.ID, doc.ID, LogPhase.Info, "Jpeg added from web has been converted to Pdf");

            file.Position = 0;

            return doc;
        }

        /// <summary>
        /// Stores the upload and returns the stream whose bytes the caller hashes. Images get the
        /// content check when undetermined, then EXIF handling; on mobile the resized image is
        /// saved as is, elsewhere it becomes a PDF. Other types are written as received, through
        /// receipt storage or fileSystem.
        /// </summary>
        private async Task<MemoryStream> writeReceiptAsync(MemoryStream file, DocumentModel document, bool storeOnHotColdDrive)
        {
            if (document.Type == "Image")
            {
                if (!document.IsAIGenerated.HasValue)
                {
                    await isImageAIGeneratedAsync(file, document);
                }

                imageService.SetExifOrientation(file);
                // Receipt storage resolves its own path from the record; otherwise the record's
                // relative name is resolved by fileSystem.
                var path = storeOnHotColdDrive ? receiptProvider.NativePath(document, false) : fileSystem.NativePath(document.Filename);
                if (context.IsMobile)
                {
                    // On mobile the image stays an image at 1600 and quality 80, and no PDF copy
                    // is written.
                    return imageService.SaveImage(file, path, ReceiptPictureSize, ReceiptPictureQuality);
                }

                MemoryStream pdfStream = imageService.ToPdf(file, path, ReceiptPictureSize, ReceiptPictureQuality);

                // Writes the PDF format of the image
                string previousFilename = document.Filename;
                // The PDF copy is written under the stored name plus .pdf, so x.jpg gives
                // x.jpg.pdf; the name is then restored so the record keeps the image name.
                // GetTranslatedDocumentAsync looks for this .pdf variant when the plain name is
                // missing.
                document.Filename += ".pdf";

                await receiptProvider.WriteAsync(
                    document,
                    FileHelper.ToByteArray(pdfStream),
                    this.connectedUser.AccountID,
                    this.connectedUser.ID);

                document.Filename = previousFilename;
                pdfStream.Seek(0, SeekOrigin.Begin);
                // The PDF stream, rewound, is what the caller hashes, not the image.
                return pdfStream;
            }

            // Rewound first, because the caller may have read the stream before.
            file.Seek(0, SeekOrigin.Begin);

            if (storeOnHotColdDrive)
            {
                await receiptProvider.WriteAsync(
                    document,
                    FileHelper.ToByteArray(file),
                    this.connectedUser.AccountID,
                    this.connectedUser.ID);
            }
            else
            {
                await fileSystem.WriteFileAsync(document.Filename, file);
            }

            return file;
        }

        /// <summary>
        /// Both fields stay unset when the check returns null, so a later write of the same record
        /// runs the check again.
        /// </summary>
        private async Task isImageAIGeneratedAsync(MemoryStream file, DocumentModel document)
        {
            var result = await c2paClient.Check(file, document.OriginalFileName);
            if (result == null)
                    return;
                    
            document.IsAIGenerated = result!.IsAiGenerated;
            document.AIGenerator = result!.AiGenerator;
        }
        
        private void isImageAIGenerated(MemoryStream file, DocumentModel document)
        {
            // Blocks the calling thread until the async check completes.
            var result = c2paClient.Check(file, document.OriginalFileName).Result;
            if (result == null)
                    return;
                    
            document.IsAIGenerated = result!.IsAiGenerated;
            document.AIGenerator = result!.AiGenerator;
        }
        
        private MemoryStream writeReceipt(MemoryStream file, DocumentModel document, bool storeOnHotColdDrive, MemoryStream? originalFile = null)
        {
            if (document.Type == "Image")
            {
                
                if (!document.IsAIGenerated.HasValue)
                {
                    // The unprocessed original is checked when given, before SetExifOrientation
                    // works on file.
                    isImageAIGenerated(originalFile ?? file, document);
                }
                
                imageService.SetExifOrientation(file);
                var path = storeOnHotColdDrive ? receiptProvider.NativePath(document, false) : fileSystem.NativePath(document.Filename);
                if (context.IsMobile)
                {
                    return imageService.SaveImage(file, path, ReceiptPictureSize, ReceiptPictureQuality);
                }

                MemoryStream pdfStream = imageService.ToPdf(file, path, ReceiptPictureSize, ReceiptPictureQuality);

                // Writes the PDF format of the image
                string previousFilename = document.Filename;
                document.Filename += ".pdf";
                receiptProvider.Write(document, FileHelper.ToByteArray(pdfStream), connectedUser.AccountID, connectedUser.ID);
                document.Filename = previousFilename;
                pdfStream.Seek(0, SeekOrigin.Begin);
                return pdfStream;
            }

            file.Seek(0, SeekOrigin.Begin);
            if (storeOnHotColdDrive)
            {
                receiptProvider.Write(document, FileHelper.ToByteArray(file), connectedUser.AccountID, connectedUser.ID);
            }
            else
            {
                fileSystem.WriteFile(document.Filename, file);
            }

            return file;
        }

        /// <summary>
        /// Produces a translated copy of a stored document into culture. PDFs go to the translation
        /// service whole; images are rebuilt from their OCR text boxes, translated, and drawn at
        /// scaled positions by CreatePdf. Any failure is logged and an empty or partly filled
        /// stream is returned instead of throwing.
        /// </summary>
        public async Task<Stream?> GetTranslatedDocumentAsync(string id, string culture)
        {
            MemoryStream result = new MemoryStream();

            try
            {
                if (string.IsNullOrEmpty(id))
                {
                    throw new ArgumentNullException(nameof(id));
                }

                DocumentModel original = Get(id);

                if (original == null)
                {
                    throw new Exception("Can not find any document information for ID " + id + ".");
                }

                string serverFilePath = receiptProvider.NativePathOrDefault(original);
                // The type is guessed from the extension of the resolved path, case-insensitively.
                string documentType = serverFilePath.ToUpper().EndsWith(".PDF") ? "Pdf" : "Image";
                // When the plain path is missing, the .pdf copy written for converted images is
                // tried, and the type becomes Pdf.
                if (!await fileStorage.ExistsAsync(serverFilePath)) // Maybe an image as Pdf in the db
                {
                    serverFilePath += ".pdf";
                    documentType = "Pdf";

                    if (!await fileStorage.ExistsAsync(serverFilePath))
                    {
                        throw new Exception("Can not find any document at " + original.Filename + ".");
                    }
                }

                // The branch follows the type stored on the record, not the extension found above;
                // any other type leaves result empty.
                if (original.Type == "Pdf")
                {
                    using (Stream stream = await fileStorage.ReadStreamAsync(serverFilePath))
                    {
                        result = await googleTranslateService.TranslateDocument(stream, culture, string.Empty);
                    }
                }
                else if (original.Type == "Image")
                {
                    DocumentScanModel scan = docProvider.GetDocumentScan(id);

                    if (scan == null)
                    {
                        throw new Exception("Can not find any document scan for ID " + id + ".");
                    }

                    // The OCR result is stored compressed as JSON and must decompress and parse to
                    // a non-null object.
                    OcrResult? ocrResult = JsonConvert.DeserializeObject<OcrResult>(StringCompressorService.Decompress(scan.OcrResult));

                    if (ocrResult == null)
                    {
                        throw new Exception("Exception thrown while parsing OCR result for document with ID " + id + ".");
                    }

                    // Full-text entries are preferred; the plain entries are used only when there
                    // are none, and neither being present throws.
                    List<OcrTextEntry> boxes = ocrResult.OcrFullTextEntries;

                    if (!boxes.Any())
                    {
                        boxes = ocrResult.OcrTextEntries;

                        if (!boxes.Any())
                        {
                            throw new Exception("No text to translate found in document with ID " + id + ".");
                        }
                    }

                    string language = ocrResult.DocumentLanguage;
                    // The source language is left empty when OCR found the target language itself
                    // or und.
                    List<string> translatedText = await googleTranslateService.Translate(boxes.Select(b => b.String.Value).ToList(), culture, language == culture || language == "und" ? string.Empty : language);

                    // Boxes and translations are paired by index, so the counts must match
                    // exactly.
                    if (translatedText == null || !translatedText.Any() || boxes.Count != translatedText.Count)
                    {
                        throw new Exception("Exception thrown while translating text from document with ID " + id + ".");
                    }

                    
                    List<PdfBox> pdfBoxes = new List<PdfBox>();
                    for (int i = 0; i < boxes.Count; i++)
                    {
                        OcrTextEntry box = boxes[i];
                        // Each box keeps its page, coordinates, original text and translation;
                        // CreatePdf groups them by page.
                        PdfBox pdfBox = new PdfBox(box.Box.Left, box.Box.Top, box.Box.Right, box.Box.Bottom, box.String.Value, translatedText[i], box.Page);
                        pdfBoxes.Add(pdfBox);
                    }
                    List<Dimension> dimensions = new List<Dimension>();

                    using (Stream stream = await fileStorage.ReadStreamAsync(serverFilePath))
                    using (MemoryStream ms = new MemoryStream())
                    {
                        await stream.CopyToAsync(ms);
                        ms.Seek(0, SeekOrigin.Begin);

                        // Copied into a MemoryStream first because dimension extraction needs a
                        // seekable stream from the start; dimensions are indexed by page number
                        // minus one in CreatePdf.
                        dimensions = drawableInfoService.ExtractDimensions(ms, documentType, original.Type);
                    }

                    if (!dimensions.Any())
                    {
                        throw new Exception("Can not extract any dimension for file " + original.Filename + ".");
                    }

                    result = await CreatePdf(pdfBoxes, dimensions);
                }
            }
            catch (Exception ex)
            {
                // Reached for every failure above, including the missing-ID and missing-file
                // cases; result is then the empty stream created at the start unless a step
                // already replaced it.
                traceService.Error(ex);
            }

            result.Seek(0, SeekOrigin.Begin);
            return result;
        }

        /// <summary>
        /// Translation runs when the account parameter TranslatingReceiptAlwaysOn is 1, or when the
        /// scan's detected language (or, if absent, its culture) differs from the user's culture.
        /// Without a scan result and without the parameter, null is returned.
        /// </summary>
        public Task<Stream?> CheckAndTranslateDocumentAsync(string id)
        {
            if (connectedUser.AccountParams?.Exists(ap => ap.Key == "TranslatingReceiptAlwaysOn" && ap.Value == "1") ?? false)
            {
                return GetTranslatedDocumentAsync(id, this.connectedUser.Culture);
            }

            SmartScanResult scanResult = this.GetScanResult(id);
            if (scanResult != null)
            {
                if ((scanResult.DetectedLanguage ?? scanResult.Culture) != this.connectedUser.Culture)
                {
                    return GetTranslatedDocumentAsync(id, this.connectedUser.Culture);
                }
            }

            return Task.FromResult((Stream?)null);
        }

        /// <summary>
        /// Draws each translated box onto a blank page sized like the source page. Page IDs are
        /// 1-based: page 1 uses the first page, every other group opens a new page, and
        /// dimensions[PageId - 1] must exist for each group.
        /// </summary>
        public async Task<MemoryStream> CreatePdf(List<PdfBox> boxes, List<Dimension> dimensions)
        {
            MemoryStream ms = new MemoryStream();

            using (PdfFlowDocument doc = new PdfFlowDocument())
            {
                doc.StartDoc();

                foreach (IGrouping<int, PdfBox> boxesPerPages in boxes.GroupBy(b => b.PageId))
                {
                    if (boxesPerPages.Key != 1)
                    {
                        doc.NewPage();
                    }
                    doc.CurrentPage.Width = (double)dimensions[boxesPerPages.Key - 1].Width;
                    doc.CurrentPage.Height = (double)dimensions[boxesPerPages.Key - 1].Height;

                    // Coordinates are multiplied by page height / 1024: for a 2048-high page the
                    // ratio is 2, so a box top of 100 is drawn at 200.
                    decimal ratio = dimensions[boxesPerPages.Key - 1].Height / (decimal)1024;

                    foreach (PdfBox box in boxesPerPages)
                    {
                        // <br/> in both texts becomes a line break before splitting and measuring.
                        box.Content = box.Content.Replace("<br/>", "\n");
                        box.TranslatedContent = box.TranslatedContent.Replace("<br/>", "\n");

                        PdfStringAppearanceOptions options = getStringAppearanceOptions(doc.FontBrush, box);

                        // Empty lines are dropped, and the remaining lines share the box height
                        // equally.
                        string[] textLines = box.TranslatedContent.Split("\n".ToArray(), StringSplitOptions.RemoveEmptyEntries);

                        for (int i = 0; i < textLines.Length; i++)
                        {
                            // Line i spans Top + i*h to Top + (i+1)*h with h = (Bottom - Top) /
                            // lineCount, then scaled: a box from 100 to 160 with two lines at
                            // ratio 2 gives 200-260 and 260-320.
                            PdfBox drawBox = new PdfBox(
                                box.Left * ratio,
                                (box.Top + i * ((box.Bottom - box.Top) / textLines.Length)) * ratio,
                                box.Right * ratio,
                                (box.Top + (i + 1) * ((box.Bottom - box.Top) / textLines.Length)) * ratio,
                                string.Empty,
                                textLines[i].Trim(),
                                box.PageId);
                            // The zone shares 0.15 for centre, 0.05 for the sides and a 0.05
                            // margin decide the alignment of each line.
                            PdfStringLayoutOptions layoutOptions = getStringLayoutOptions(drawBox, doc.CurrentPage.Width, 0.15, 0.05, 0.05);

                            doc.CurrentPage.Graphics.DrawString(drawBox.TranslatedContent, options, layoutOptions);
                        }
                    }
                }

                doc.EndDoc();
                doc.Save(ms);
                ms.Seek(0, SeekOrigin.Begin);
            }

            return ms;
        }

        /// <summary>
        /// Every box uses the same regular font at fontSizeNormal with the document's brush.
        /// </summary>
        private PdfStringAppearanceOptions getStringAppearanceOptions(PdfBrush brush, PdfBox box)
        {
            PdfStringAppearanceOptions options = new PdfStringAppearanceOptions() { Brush = brush };

            int maxLength = box.Content.Split(new[] { "\n" }, 
                StringSplitOptions.RemoveEmptyEntries).Select(s => s.Length).Max();

            options.Font = PdfHelper.GetFont(fontSizeNormal, false, false, false);

            return options;
        }

        /// <summary>
        /// Aligns a line by where it sits on the page. With docWidth 600 the centre zone is 255 to
        /// 345: a box whose middle falls there is centred over the whole width. Otherwise a box
        /// reaching past 570 is right-aligned within width 570, and one starting before 30 is
        /// left-aligned from 30 within width 570. Anything else stays at its own position and
        /// width.
        /// </summary>
        private PdfStringLayoutOptions getStringLayoutOptions(PdfBox box, double docWidth, double centerWidth, double sideWidth, double margin)
        {
            PdfStringLayoutOptions options = new PdfStringLayoutOptions()
            {
                VerticalAlign = PdfStringVerticalAlign.Middle,
                HorizontalAlign = PdfStringHorizontalAlign.Left,
                Width = (double)box.Width,
                X = (double)box.Left,
                Y = (double)box.Top,
            };

            double centerBeginRatio = 0.5 - centerWidth / 2;
            double centerBegin = docWidth * centerBeginRatio;
            double centerEndRatio = 0.5 + centerWidth / 2;
            double centerEnd = docWidth * centerEndRatio;
            double rightBegin = docWidth * (1 - sideWidth);
            double leftEnd = docWidth * sideWidth;

            if (centerBegin <= (double)box.MidX && centerEnd >= (double)box.MidX)
            {
                options.VerticalAlign = PdfStringVerticalAlign.Middle;
                options.HorizontalAlign = PdfStringHorizontalAlign.Center;
                options.Width = docWidth;
                options.X = 0;
                options.Y = (double)box.Top;
            }
            else if ((double)box.Right >= rightBegin)
            {
                options.VerticalAlign = PdfStringVerticalAlign.Middle;
                options.HorizontalAlign = PdfStringHorizontalAlign.Right;
                options.Width = docWidth * (1 - margin);
                options.X = 0;
                options.Y = (double)box.Top;
            }
            else if ((double)box.Left <= leftEnd)
            {
                options.VerticalAlign = PdfStringVerticalAlign.Middle;
                options.HorizontalAlign = PdfStringHorizontalAlign.Left;
                options.Width = docWidth * (1 - margin);
                options.X = (double)(docWidth * margin);
                options.Y = (double)box.Top;
            }

            return options;
        }

        /// <summary>
        /// Copies a stored receipt's file into a new receipt record with the same type and source.
        /// Empty documentID, a missing record or an image service returning no bytes gives null.
        /// </summary>
        public async Task<DocumentModel> DuplicateReceiptAsync(int? userID, string documentID = "")
        {
            if (!string.IsNullOrEmpty(documentID))
            {
                DocumentModel document = docProvider.Get(documentID);
                if (document != null)
                {
                    string filePath = receiptProvider.NativePathOrDefault(document);
                    var fileBytes = imageService.LoadImage(filePath);
                    if(fileBytes is not null)
                    {
                        MemoryStream ms = new MemoryStream(fileBytes);
                        string type = document.Type;
                        // A userID of 0 or null keeps the original owner.
                        int? ownerID = userID.HasValue && userID.Value != 0 ? userID : document.OwnerID;
                        return await AddReceiptAsync(ms, type, string.Empty, ownerID, source: document.Source);
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// True only when the account has ProbatingArchiving and either some company of the account
        /// lies in a country whose ExternalArchivingModule equals moduleName, or the account has
        /// its own country module entry with that name; both comparisons ignore case. An empty name
        /// returns false.
        /// </summary>
        public bool UsesArchivingModule(string moduleName)
        {
            bool usesModule = false;

            if (string.IsNullOrEmpty(moduleName))
            {
                return usesModule;
            }

            AccountModel account = appManager.GetAccount(connectedUser.AccountID);

            if (account.ProbatingArchiving.GetValueOrDefault())
            {
                List<CompanyModel> companies = appManager.GetCompanies(
                    new CompanyQueryOptions
                    {
                        MultiAccount = false,
                        AllAccount = true,
                        SimpleModel = false
                    });

                List<CountryModel> moduleCountries = appManager.Countries.Where(c => string.Equals(c.ExternalArchivingModule, moduleName, StringComparison.OrdinalIgnoreCase)).ToList();
                List<AccountCountryArchivingModuleModel> accountCountryModules = docProvider.GetAccounCountryArchivingModules()
                    .Where(c => c.AccountID == connectedUser.AccountID && string.Equals(c.ArchivingModule, moduleName, StringComparison.OrdinalIgnoreCase)).ToList();

                usesModule = companies.Any(c => moduleCountries.Any(e => e.ID == c.CountryID)) || accountCountryModules.Any();
            }

            return usesModule;
        }

        /// <summary>
        /// Copies the input PDF with the scan's recognised fields highlighted in an optional
        /// content layer named OCR, on by default and always kept when printed or exported. Fields
        /// are found by reflection: every SmartScanResult property of type OcrRect whose name is a
        /// key of _DrawingColors, skipping null or zero-size rectangles.
        /// </summary>
        public void WritePdfWithBoxes(System.IO.Stream inputPdf, SmartScanResult scanResult, System.IO.Stream outputPdf)
        {
            PdfFixedDocument doc = new PdfFixedDocument(inputPdf);
            doc.OptionalContentProperties = new PdfOptionalContentProperties();
            PdfOptionalContentGroup ocg = new PdfOptionalContentGroup()
            {
                Locked = false,
                Name = "OCR",
                DefaultState = PdfOptionalContentGroupDefaultState.On,
                ExportState = PdfOptionalContentGroupExportState.AlwaysOn,
                PrintState = PdfOptionalContentGroupPrintState.AlwaysOn,
                VisibilityState = PdfOptionalContentGroupVisibilityState.Enabled
            };
            doc.OptionalContentProperties.DisplayTree.Nodes.Add(new PdfOptionalContentDisplayTreeNode(ocg));

            foreach (var box in typeof(SmartScanResult).GetProperties()
                .Where(p => p.PropertyType == typeof(OcrRect) && _DrawingColors.ContainsKey(p.Name))
                .Select(p => new { Rectangle = p.GetValue(scanResult) as OcrRect, Color = _DrawingColors[p.Name] })
                .Where(b => b.Rectangle != null && (b.Rectangle.Width != default || b.Rectangle.Height != default))
                .ToArray())
            {
                drawBox(doc, ocg, box.Rectangle, box.Color, scanResult.ImageHeight);
            }
            doc.Save(outputPdf);
        }

        /// <summary>
        /// Draws one colored rectangle by stretching a one-pixel PNG over it inside the OCR layer;
        /// a box whose page index is past the last page is skipped.
        /// </summary>
        private void drawBox(PdfFixedDocument pdf, PdfOptionalContentGroup group, OcrRect ocrRect, (int a, int r, int g, int b) color, decimal docHeight)
        {
            var pageIndex = _GuessBoxPageIndex(ocrRect, docHeight, pdf.Pages.Count);
            if (pageIndex.HasValue)
            {
                PdfPage page = pdf.Pages[pageIndex.Value];
                page.Graphics.BeginOptionalContentGroup(group);
                PdfImage image = PdfImage.Load(imageService.OnePixelPngStream(color.a, color.r, color.g, color.b));

                (double x, double y, double w, double h) = _GetBoxCoordinates(ocrRect, docHeight);

                page.Graphics.DrawImage(image, x, y, w, h);
                page.Graphics.EndOptionalContentGroup();
            }
        }

        /// <summary>
        /// Colors per scan property name, passed as alpha, red, green, blue to OnePixelPngStream; a
        /// property not listed here is not drawn.
        /// </summary>
        private static readonly System.Collections.Generic.Dictionary<string, (int a, int r, int g, int b)> _DrawingColors 
            = new()
            {
                ["BoxAmount"] = (85, 236, 64, 122),
                ["BoxDate"] = (85, 41, 182, 246),
                ["BoxTaxe"] = (85, 255, 202, 40),
                ["BoxSiret"] = (85, 48, 203, 255),
                ["BoxIban"] = (85, 218, 73, 254),
                ["BoxInvoiceNumber"] = (85, 146, 255, 1),
                ["BoxDueDate"] = (85, 253, 62, 74)
            };

        /// <summary>
        /// Scan coordinates stack pages vertically, so the page is Top divided by the page height,
        /// truncated: Top 2500 with height 1000 gives page index 2, which is null when the PDF has
        /// only two pages. A height of 0 throws DivideByZeroException.
        /// </summary>
        private static int? _GuessBoxPageIndex(OcrRect ocrRect, decimal docHeight, int pageCount)
        {
            int pageIndex = (int)(ocrRect.Top / docHeight);
            if (pageCount <= pageIndex) return null;
            return pageIndex;
        }

        /// <summary>
        /// The remainder gives the offset inside the page: Top 2500 with height 1000 gives y 500;
        /// left, width and height are used unchanged.
        /// </summary>
        private static (double x, double y, double w, double h) _GetBoxCoordinates(OcrRect box, decimal docHeight)
        {
            // compute page top
            decimal pageTop = box.Top % docHeight;
            return ((double)box.Left, (double)pageTop, (double)box.Width, (double)box.Height);
        }

        /// <summary>
        /// Saves a supplier logo as PNG in the user's SupplierCustomLogo folder under a timestamped
        /// name ending in the given extension, records it, and links the record to the supplier (0
        /// when supplierID is null) and brandID.
        /// </summary>
        public DocumentModel AddSupplierLogo(string extension, Stream file, int? supplierID = null, string brandID = null)
        {
            Random r = new Random(DateTime.Now.Millisecond);
            int rnd = r.Next(0, 100);
            
            string customLogoDirectory = getSupplierCustomLogoDirectory();
            string filename = $"{DateTime.Now:yyyyMMdd_HHmmss}-{rnd:000}{extension}";
            string filepath = Path.Combine(customLogoDirectory, filename);

            imageService.SetExifOrientation(file);
            imageService.SaveImageToPng(file, fileSystem.NativePath(filepath), SupplierCustomLogoSize, SupplierCustomLogoQuality);
            DocumentModel doc = Add(newDocument(false, filepath, null));
            this.supplierProvider.UpdateSupplierCustomLogo(supplierID ?? 0, doc.ID, brandID);
            
            return doc;
        }
        
        /// <summary>
        /// Returns the account-level path joined with the user ID as five digits and
        /// SupplierCustomLogo, such as 000042\00007\SupplierCustomLogo, creating the last folder.
        /// </summary>
        private string getSupplierCustomLogoDirectory()
        {
            string customLogoDirectory = Path.Combine(getAccountDataDirectory()!, connectedUser.ID.ToString("00000"), "SupplierCustomLogo");
            fileSystem.MakeDir(customLogoDirectory);
            return customLogoDirectory;
        }

        /// <summary>
        /// Stored in the shared ExternalSupplierLogo folder, not under an account, as
        /// fileName.extension; equal names share one path, and the record is owned by the connected
        /// user.
        /// </summary>
        public DocumentModel AddExternalSupplierLogo(Stream file, string fileName, string extension)
        {
            fileName = fileName + '.' + extension;

            string filepath = Path.Combine("ExternalSupplierLogo", fileName);

            imageService.SetExifOrientation(file);
            imageService.SaveImageToPng(file, fileSystem.NativePath(filepath), SupplierCustomLogoSize, SupplierCustomLogoQuality);

            return Add(newDocument(false, filepath, null));
        }
    }
    #endregion
}
