/*
 * Stores user, company and account documents on the file system and records them through the
 * document provider. Receipt PDFs are built with the flow-document library. A shared top-margin
 * panel and a company header are drawn first, then route or time-sheet content. The saved stream
 * is written under the connected user's Receipts folder. Receipt, avatar, logo and vehicle files
 * all end in addDocument, which updates an existing record through Update or creates one through
 * Add, each inside a sync transaction. Directory helpers turn zero-padded account, user and
 * company IDs into folder names and create the folders before returning relative paths.
 */
using ICSharpCode.SharpZipLib.Core;
using ICSharpCode.SharpZipLib.Zip;
using obsario.Attributes;
using obsario.common;
using obsario.Model;
using obsario.Provider;
using obsario.Services;
using telveTor.Pdf.Pcl;
using System;
using System.Linq;
using System.Threading.Tasks;
using Mivoza.Pdf.Graphics;
using System.IO;
using System.Collections.Generic;
using ZendaNoFramework;
using System.Text;
using System.Net.Http;

namespace obsario.Manager
{
    /// <summary>
    /// Most methods read the connected user for culture, date format, distance unit, IDs and
    /// default ownership, so calls expect a connected user.
    /// </summary>
    public class DocumentManager : BaseManager, IDocumentManager, In2fManager
    {
        [InjectField] private IDocumentProvider docProvider;
        [InjectField] private ITranslationProvider translationProvider;
        [InjectField] private IUserManager userManager;
        [InjectField] private IAppManager appManager;
        [InjectField] private ICompanyProvider companyProvider;
        /// <summary>
        /// Supplies culture, date format, distance unit, IDs and the default owner for new records.
        /// </summary>
        [InjectField] private ConnectedUser connectedUser;
        /// <summary>
        /// Gives the relative file system with native-path mapping, new GUIDs and the current
        /// platform.
        /// </summary>
        [InjectField] private In2fContext context;
        [InjectField] private ISyncManager syncManager;
        [InjectField] private IImageService imageService;
        [InjectField] private IProbatingTrace probatingTrace;


        /// <summary>
        /// Base point size: bold value cells use it, and the time-receipt title doubles it to 24.
        /// </summary>
        private const int fontSizeNormal = 12;
        /// <summary>
        /// Size passed to the image service for receipt, vehicle, avatar and company-logo images;
        /// the app logo passes 300 instead.
        /// </summary>
        public int ReceiptPictureSize { get { return 1600; } }

        /// <summary>
        /// Quality passed with receipt and vehicle images; avatars and logos pass 100.
        /// </summary>
        public int ReceiptPictureQuality { get { return 80; } }

        /// <summary>
        /// Creates, in order, the account folder (AccountID padded to six digits), the user folder
        /// (ID padded to five) and its Receipts folder, on native paths, leaving existing ones as
        /// they are. With no user given, the connected user is used; AccountID 42 and ID 7 give
        /// 000042\00007\Receipts.
        /// </summary>
        public void EnsureUserDirsExists(UserModel user = null)
        {
            user = user ?? connectedUser;
            var accountPath = context.FileSystem.NativePath(user.AccountID.ToString("000000"), false);

            if (!Directory.Exists(accountPath))
            {
                Directory.CreateDirectory(accountPath);
            }

            var userDir = Path.Combine(accountPath, user.ID.ToString("00000"));

            if (!Directory.Exists(userDir))
            {
                Directory.CreateDirectory(userDir);
            }

            var receiptDir = Path.Combine(userDir, "Receipts");

            if (!Directory.Exists(receiptDir))
            {
                Directory.CreateDirectory(receiptDir);
            }
        }

        /// <summary>
        /// Returns the connected user's folder as a relative path with a trailing backslash, e.g.
        /// 000042\00007\, so callers append a file name directly; folders are created first.
        /// </summary>
        private string getUserDataDirectory()
        {
            EnsureUserDirsExists();

            return string.Concat(connectedUser.AccountID.ToString("000000"), @"\", this.connectedUser.ID.ToString("00000"), @"\");
        }

        /// <summary>
        /// Same as getUserDataDirectory but points into Receipts, e.g. 000042\00007\Receipts\.
        /// </summary>
        private string getUserReceiptDataDirectory()
        {
            EnsureUserDirsExists();

            return string.Concat(this.connectedUser.AccountID.ToString("000000"), @"\", this.connectedUser.ID.ToString("00000"), @"\Receipts\");
        }

        /// <summary>
        /// Company folders sit beside user folders under the account, prefixed with C: company 3 in
        /// account 42 gives 000042\C00003\.
        /// </summary>
        private string getCompanyDataDirectory(int id)
        {
            EnsureUserDirsExists();
            this.context.FileSystem.MakeDir(connectedUser.AccountID.ToString("000000") + @"\C" + id.ToString("00000") + @"\", false);
            return string.Concat(connectedUser.AccountID.ToString("000000"), @"\C", id.ToString("00000"), @"\");
        }

        /// <summary>
        /// Uses the given account id rather than the connected user's and skips
        /// EnsureUserDirsExists; it makes the account folder, then AccountingExports inside it,
        /// e.g. 42 gives 000042\AccountingExports\.
        /// </summary>
        private string getAccountingExportsDirectory(int id)
        {
            this.context.FileSystem.MakeDir(id.ToString("000000"), false);
            this.context.FileSystem.MakeDir(id.ToString("000000") + @"\AccountingExports\", false);
            return id.ToString("000000") + @"\AccountingExports\";
        }

        /// <summary>
        /// Relative account folder of the connected user, e.g. 000042\, after the user folders are
        /// ensured.
        /// </summary>
        private string getAccountDataDirectory()
        {
            EnsureUserDirsExists();

            return connectedUser.AccountID.ToString("000000") + @"\";
        }


        /// <summary>
        /// Builds the band assigned to each receipt's PageMarginTop. The translated APP_NAME fills
        /// the left half and today's date in the user's long format is right-aligned in the other
        /// half, both dim gray. A 0.5-wide line then spans the available width.
        /// </summary>
        private PdfPanel marginTopPanel(PdfFlowDocument doc, string culture, DateFormatModel dateFormat)
        {
            PdfTable headerTable = new PdfTable(doc, new PdfColumn[] { 
                new PdfColumn() { Width = 0.5 }, 
                new PdfColumn() { Width = 0.5, HorizontalAlign = PdfStringHorizontalAlign.Right } 
            });
            headerTable.FontBrush = new PdfBrush(PdfRgbColor.DimGray);


            PdfRow headerRow = headerTable.CreateRow();
            headerRow.Cells(0).Text = translationProvider.GetAppTranslation("APP_NAME", culture);
            headerRow.Cells(1).Text = DateTime.Today.ToString(dateFormat.FormatLong);

            headerRow.AutoSize(0);
            headerTable.AddRow(headerRow);

            PdfPanel headerPanel = new PdfPanel();
            headerPanel.Items.Add(headerTable);
            headerPanel.Items.Add(new PdfHorizontalLine(0) { Width = doc.Settings.AvailableWidh, Pen = new PdfPen(PdfRgbColor.DimGray, 0.5) });

            return headerPanel;

        }

        /// <summary>
        /// Two-column header split 60/40: the left cell stays empty and the right one holds the
        /// company logo when it can be loaded. With no logo record, an empty Filename or no file on
        /// disk, the header is an empty row.
        /// </summary>
        private PdfFlowable pdfHeader(PdfFlowDocument doc, int companyID)
        {
            var company = this.companyProvider.Get(companyID);
            var headerTable = new PdfTable(doc, new PdfColumn[] {
                new PdfColumn() {Width = 0.6},
                new PdfColumn() {Width = 0.4}
            });

            var headerRow = headerTable.CreateRow();
            

            // company?.LogoID passes null to Get when the company is not found.
            var avatar = this.Get(company?.LogoID);

            if (avatar != null && avatar.Filename != string.Empty && this.context.FileSystem.FileExists(avatar.Filename, false))
            {
                // The logo is opened through its native path and fitted into 200 by 80,
                // right-aligned.
                using (var fStream = new FileStream(context.FileSystem.NativePath(avatar.Filename,false),
                System.IO.FileMode.Open,
                System.IO.FileAccess.Read))
                {

                    headerRow.Cells(1).Element = new PdfImageFlowable(fStream, 200, 80, PdfImageType.Auto)
                    {
                        HorizontalAlign = PdfStringHorizontalAlign.Right
                    };
                }
            }

            headerTable.AddRow(headerRow);

            headerTable.AutoSizeRows();
            return headerTable;
        }
        private async Task<Stream> GetMapImageAsync( string mapUrl)
        {
            // The client is built on the handler from the handler factory; false keeps that
            // handler undisposed when the client is disposed.
            using (var http = new HttpClient(base.DC.Resolve<IHttpClientHandlerFactory>().GetHttpClientHandler(), false))
            {
                return await http.GetStreamAsync(mapUrl);
            }

        }
        /// <summary>
        /// Builds a route PDF: start (first step), numbered checkpoints (inner steps), end (last
        /// step), distance, then the map at full width and half the available height. It is written
        /// as mileage-timestamp.pdf under Receipts and recorded as a new receipt owned by ownerID,
        /// or by the connected user when it is null.
        /// </summary>
        public async Task<DocumentModel> AddReceipt(string[] steps, int distance, string mapUrl, int companyID, bool backAndForth, int? ownerID = null)
        {

            // Fetches all five labels in one call, keyed by name for the lookups below.
            var translations = this.translationProvider.GetAppTranslation(
            new List<string>() 
            { "MAPS_START", 
              "MAPS_END" ,
              "DISTANCE",
              "MAPS_CHECKPOINT",
            "MAPS_BACK_AND_FORTH"},
            connectedUser.Culture);

            var outStream = new MemoryStream();
            using (var accDoc = new telveTor.Pdf.Pcl.PdfFlowDocument())
            {
                accDoc.Font = new PdfStandardFont(PdfStandardFontFace.Helvetica, fontSizeNormal);
                // Font and margin panel are set before StartDoc; First throws if no date format
                // matches the user's DateFormatID.
                accDoc.PageMarginTop = marginTopPanel(accDoc, connectedUser.Culture, appManager.DateFormats.First(df => df.ID == connectedUser.DateFormatID) );
                accDoc.StartDoc();
                accDoc.Draw(this.pdfHeader(accDoc, companyID));

                accDoc.Draw(new PdfSpace(20));
                // First throws on an empty steps array; with a single entry, start and end show
                // the same text.
                var path1 = steps.First();
                var path2 = steps.Last();

                accDoc.Draw(new PdfText(translations["MAPS_START"] + " : " + path1));
                accDoc.Draw(new PdfSpace(10));
                // Only inner steps are checkpoints, numbered from 1: steps A, B, C, D print
                // checkpoint 1 : B and checkpoint 2 : C.
                for (var i = 1; i < steps.Count() - 1; i++)
                {
                    accDoc.Draw(new PdfText(translations["MAPS_CHECKPOINT"]+ string.Format(" {0} : ", i) + steps[i]));
                    accDoc.Draw(new PdfSpace(10));
                }
                accDoc.Draw(new PdfText(translations["MAPS_END"] + " : " + path2));
                accDoc.Draw(new PdfSpace(10));
                // distance is divided by 1000 and formatted with 0.#, so 12345 prints as 12.3,
                // followed by km or mi per the user setting; the back-and-forth label is inserted
                // after DISTANCE when backAndForth is set.
                accDoc.Draw(new PdfText(translations["DISTANCE"] + (backAndForth ? " (" + translations["MAPS_BACK_AND_FORTH"] + ")" : string.Empty) + " : " + ((decimal)distance / 1000).ToString("0.#") + (connectedUser.DistanceMeasureIsKm ? " km" : " mi")));
                accDoc.Draw(new PdfSpace(20));
                Stream imageStream;
                // The map download is tried twice. If the second attempt also fails, the error is
                // wrapped with the second failure as inner exception, and no file or record is
                // created.
                try
                {
                    imageStream = await this.GetMapImageAsync(mapUrl);
                }
                catch (Exception)
                {
                    try
                    {
                        imageStream = await this.GetMapImageAsync(mapUrl);
                    }
                    catch (Exception e)
                    {
                        throw new Exception("Echec de génération du trajet par GoogleMap", e);
                    }
                }

                // The response is copied into memory and rewound so the image flowable reads the
                // whole JPEG from its start.
                using (var ms = new MemoryStream())
                {
                    imageStream.CopyTo(ms);
                    ms.Position = 0;
                    if (ms != null)
                    {
                        accDoc.Draw(new PdfImageFlowable(ms, accDoc.Settings.AvailableWidh, accDoc.Settings.AvailableHeight / 2, PdfImageType.Jpeg));
                    }
                }
                    // The document is ended before saving into outStream, which is then written to
                    // the file system.
                    accDoc.EndDoc();
                    accDoc.Save(outStream);
            }

            var filename = getUserReceiptDataDirectory() + "mileage-" + DateTime.Now.ToString("yyyyMMdd_HHmmss") + ".pdf";
            this.context.FileSystem.WriteFile(filename, outStream,false);
            // isReceipt is true, so addDocument hashes the written file; the empty documentID
            // makes it create a new record.
            return this.addDocument(true, filename, string.Empty, ownerID ?? 0);
        }

        /// <summary>
        /// Builds a time-sheet receipt with a centered title carrying the date, then two bordered
        /// address panels. A label/value table follows, then a signature block with names and
        /// signature images. It is saved as time-timestamp.pdf under Receipts and recorded as a new
        /// receipt for info.OwnerID or the connected user.
        /// </summary>
        public DocumentModel AddReceipt(TimeReceiptInfoModel info)
        {
            // Bold font shared by the value cells of duration, rate, tax and total.
            var font = new PdfStandardFont(PdfStandardFontFace.HelveticaBold, fontSizeNormal);

            var outStream = new MemoryStream();
            using (var accDoc = new PdfFlowDocument())
            {
                accDoc.Font = new PdfStandardFont(PdfStandardFontFace.Helvetica, fontSizeNormal);
                accDoc.PageMarginTop = this.marginTopPanel(accDoc, connectedUser.Culture, appManager.DateFormats.First(df => df.ID == connectedUser.DateFormatID));
                accDoc.StartDoc();
                accDoc.Draw(this.pdfHeader(accDoc, info.CompanyID));
                accDoc.Draw(new PdfSpace(20));

                PdfTable itable = new PdfTable(accDoc, new PdfColumn[] {
                    new PdfColumn() { Width = 1,HorizontalAlign = PdfStringHorizontalAlign.Center }
                });
                itable.Borders = PdfBorderType.All;
                itable.Width = 400;
                // Centers the 400-wide title table: with 500 available, Left is (500 - 400) / 2 =
                // 50.
                itable.Left = (accDoc.Settings.AvailableWidh - itable.Width) / 2;
                itable.CellPadding.Top = 15;
                itable.CellPadding.Bottom = 15;

                var irow = itable.CreateRow();
                // The translated title is a format string whose {0} receives the date in the
                // user's Format pattern.
                irow.Cells(0).Text = string.Format(translationProvider.GetAppTranslation("EXPENSE_TIME_RECEIPT_TITLE", connectedUser.Culture),info.Date.ToString(this.appManager.DateFormats.First(dt=>dt.ID==this.connectedUser.DateFormatID).Format));
                irow.Font = new PdfStandardFont(PdfStandardFontFace.HelveticaBold, fontSizeNormal * 2);
                itable.AddRow(irow);

                itable.AutoSizeRows();

                accDoc.Draw(itable);

                accDoc.Draw(new PdfSpace(30));


                PdfTable addrtable = new PdfTable(accDoc, new PdfColumn[] {
                    new PdfColumn() { Width = 0.5},
                    new PdfColumn() { Width = 0.5}
                });

                irow = addrtable.CreateRow();
                irow.Cells(0).Element = this.getAddressPanel(accDoc,
                    this.translationProvider.GetAppTranslation("EXPENSE_TIME_RECEIPT_ADDRESS_INTERV", this.connectedUser.Culture),
                    info.Intervenant.Address);
                irow.Cells(1).Element = this.getAddressPanel(accDoc,
                    this.translationProvider.GetAppTranslation("EXPENSE_TIME_RECEIPT_ADDRESS_CLIENT", this.connectedUser.Culture),
                    info.Client.Address);

                addrtable.AddRow(irow);

                addrtable.AutoSizeRows();

                accDoc.Draw(addrtable);

                accDoc.Draw(new PdfSpace(40));

                PdfTable contable = new PdfTable(accDoc, new PdfColumn[] {
                    new PdfColumn() { Width = 0.3 },
                    new PdfColumn() { Width = 0.7 }
                });
                contable.CellPadding.Top = 5;
                contable.CellPadding.Bottom = 5;
                // Description and tax rows appear only when their text is non-empty; duration,
                // rate and total always appear. Values are preformatted strings shown as given.
                if (!String.IsNullOrEmpty(info.Description))
                {
                    irow = contable.CreateRow();
                    irow.Cells(0).Text = translationProvider.GetAppTranslation("DESCRIPTION", connectedUser.Culture);
                    irow.Cells(1).Text = info.Description;
                    contable.AddRow(irow);
                }

                irow = contable.CreateRow();
                irow.Cells(0).Text = translationProvider.GetAppTranslation("EXPENSE_TIME_RECEIPT_DURATION", connectedUser.Culture);
                irow.Cells(1).Text = info.Time;
                irow.Cells(1).Font = font;
                contable.AddRow(irow);
                irow = contable.CreateRow();
                irow.Cells(0).Text = translationProvider.GetAppTranslation("EXPENSE_TIME_RECEIPT_RATE", connectedUser.Culture);
                irow.Cells(1).Text = info.Rate;
                irow.Cells(1).Font = font;
                contable.AddRow(irow);
                if (!String.IsNullOrEmpty(info.Taxe))
                {
                    irow = contable.CreateRow();
                    irow.Cells(0).Text = translationProvider.GetAppTranslation("EXPENSE_AMOUNT_TAX_AMOUNT", connectedUser.Culture);
                    irow.Cells(1).Text = info.Taxe;
                    irow.Cells(1).Font = font;
                    contable.AddRow(irow);
                }
                irow = contable.CreateRow();
                irow.Cells(0).Text = translationProvider.GetAppTranslation("TOTAL", connectedUser.Culture);
                irow.Cells(1).Text = info.Amount;
                irow.Cells(1).Font = font;
                contable.AddRow(irow);


                contable.AutoSizeRows();

                accDoc.Draw(contable);


                accDoc.Draw(new PdfSpace(40));

                PdfTable stable = new PdfTable(accDoc, new PdfColumn[] {
                    new PdfColumn() { Width = 0.5},
                    new PdfColumn() { Width = 0.5}
                });
                irow = stable.CreateRow();
                irow.Cells(0).Text = translationProvider.GetAppTranslation("SIGNATURE_INTERV", connectedUser.Culture);
                irow.Cells(1).Text = translationProvider.GetAppTranslation("SIGNATURE_CLIENT", connectedUser.Culture);
                // Fixed 30-high row for the two signature captions; the names follow in an
                // auto-sized row.
                irow.Height = 30;

                stable.AddRow(irow);

                irow = stable.CreateRow();
                irow.Cells(0).Text = info.Intervenant.Name;
                irow.Cells(1).Text = info.Client.Name;
                irow.AutoSize();
                stable.AddRow(irow);


                // Signatures are read as data URLs: the text after the first comma is decoded from
                // base64. A value with no comma throws IndexOutOfRangeException, and a null
                // signature throws NullReferenceException.
                var iisgn = new MemoryStream(Convert.FromBase64String(info.Intervenant.Signature.Split(',')[1]));
                var iisgn1 = new MemoryStream(Convert.FromBase64String(info.Client.Signature.Split(',')[1]));
                // Each signature is resized to JPEG within 300 by 100 and rewound before it goes
                // into a cell half the available width minus 50, in a 100-high row.
                var isgn = imageService.Resize(iisgn, "jpg", 300, 100, out int? isgnWidth, out int? isgnHeight);
                isgn.Seek(0, System.IO.SeekOrigin.Begin);
                var isgn1 = imageService.Resize(iisgn1, "jpg", 300, 100, out int? isgn1Width, out int? isgn1Height);
                isgn1.Seek(0, System.IO.SeekOrigin.Begin);

                irow = stable.CreateRow();
                irow.Cells(0).Element = new PdfImageFlowable(isgn, accDoc.Settings.AvailableWidh / 2 - 50, 80, PdfImageType.Auto);
                irow.Cells(1).Element = new PdfImageFlowable(isgn1, accDoc.Settings.AvailableWidh / 2 - 50, 80, PdfImageType.Auto);
                irow.Height = 100;
                stable.AddRow(irow);

                accDoc.Draw(stable);


                accDoc.EndDoc();

                accDoc.Save(outStream);
                // The four signature streams are disposed only after Save.
                iisgn.Dispose();
                iisgn1.Dispose();
                isgn.Dispose();
                isgn1.Dispose();
            }

            var filename = getUserReceiptDataDirectory() + "time-" + DateTime.Now.ToString("yyyyMMdd_HHmmss") + ".pdf";
            this.context.FileSystem.WriteFile(filename, outStream,false);
            return this.addDocument(true, filename, string.Empty, info.OwnerID ?? 0);
        }

        /// <summary>
        /// Bordered one-column box: a 20-high light-gray bold title row, then an 80-high
        /// top-aligned row holding the address text.
        /// </summary>
        private PdfFlowable getAddressPanel(PdfEntity doc, string paneltitle, string address)
        {
            var panel = new PdfTable(doc, new PdfColumn[]{ 
                new PdfColumn(){Width=1}})
            {
                Borders = PdfBorderType.All
            };
            var font = new PdfStandardFont(PdfStandardFontFace.HelveticaBold, fontSizeNormal);
            PdfRow irow;
            irow = panel.CreateRow();
            irow.Font = font;
            irow.VerticalAlign=PdfStringVerticalAlign.Middle;
            irow.Backcolor = PdfRgbColor.LightGray;
            irow.Cells(0).Text = paneltitle;
            irow.Height = 20;
            panel.AddRow(irow);

            irow = panel.CreateRow();
            irow.VerticalAlign = PdfStringVerticalAlign.Top;
            irow.Cells(0).Text = address;
            irow.Height = 80;
            panel.AddRow(irow);
            return panel;
        }


        /// <summary>
        /// Stores an uploaded receipt. With a documentID the existing record's file path is reused,
        /// so the new content replaces that file and addDocument updates the record; otherwise a
        /// new name is made under Receipts. Type Pdf is written byte for byte, any other type goes
        /// through the image service, and a null file only touches the record.
        /// </summary>
        public DocumentModel AddReceipt(Stream file, string type, string documentID = "", int? ownerID = null)
        {
            // ran is 0 to 99 and is padded to three digits, so 7 gives names like
            // yyyyMMdd_HHmmss-007.jpg; only type Image gets .jpg, every other type gets .pdf.
            var ran = new Random(DateTime.Now.Millisecond).Next(0, 100);
            var filename = string.Empty;
            if (!string.IsNullOrEmpty(documentID))
            {
                filename = this.Get(documentID).Filename;
            }
            else
            {
                filename = getUserReceiptDataDirectory() + DateTime.Now.ToString("yyyyMMdd_HHmmss") + "-" + ran.ToString("000") + "." + ((type == "Image" ? "jpg" : "pdf"));
            }

            if (file != null)
            {
                if (type == "Pdf")
                {
                    this.context.FileSystem.WriteFile(filename, file,false);
                }
                else
                {
                    imageService.SaveImageToShelter(file, this.context.FileSystem.NativePath(filename,false), ReceiptPictureSize, ReceiptPictureQuality);

                }
            }

            return this.addDocument(true, filename, documentID, ownerID ?? 0);
        }

        /// <summary>
        /// Saves the picture as avatar.png in the user's folder, replacing any previous one. The
        /// file is recorded as a non-receipt and then linked to the user through SetUserAvatar.
        /// </summary>
        public DocumentModel AddAvatar(Stream file, string documentID = "")
        {

            var filename = getUserDataDirectory() + "avatar.png";

            this.imageService.SaveImageToPng(file, this.context.FileSystem.NativePath(filename, false), ReceiptPictureSize, 100);

            var doc = this.addDocument(false, filename, documentID);
            this.userManager.SetUserAvatar(doc.ID);
            return doc;
        }

        /// <summary>
        /// Writes logo.png into the company folder; the record's owner is the company ID rather
        /// than a user.
        /// </summary>
        public DocumentModel AddCompanyLogo(int companyID, Stream file, string documentID = "")
        {

            var filename = getCompanyDataDirectory(companyID) + "logo.png";

            this.imageService.SaveImageToPng(file, this.context.FileSystem.NativePath(filename, false), ReceiptPictureSize, 100);

            return this.addDocument(false, filename, documentID, companyID);

        }

        /// <summary>
        /// Writes an accounting export below the given account's AccountingExports folder. The name
        /// must pass isRelativeInsideBase, so it may include subfolders but cannot climb out. For
        /// encodings other than Binary, the text is encoded through GetEncoding. The record is
        /// typed Text and owned by the connected user.
        /// </summary>
        public DocumentModel AddAccountingExport(string fileContent, string fileName, int accountID, string encoding)
        {

            if (!isRelativeInsideBase(fileName))
            {
                throw new ArgumentException("Invalid file name", nameof(fileName));
            }

            string path = Path.Combine(getAccountingExportsDirectory(accountID), fileName);
            if (encoding != "Binary")
            { 
                using (MemoryStream stream = new MemoryStream())
                {
                    // The writer is flushed before WriteFile so every encoded byte is in the
                    // memory stream.
                    using (StreamWriter sw = new StreamWriter(stream, this.GetEncoding(encoding)))
                    {
                        sw.Write(fileContent);
                        sw.Flush();
                        context.FileSystem.WriteFile(path, stream, false);
                    }

                }
            }

            // Added directly rather than through addDocument, so no InitialHash, platform or
            // receipt flag is set.
            var doc = new DocumentModel();
            doc.Filename = path;
            doc.OwnerID = this.connectedUser.ID;
            doc.ID = this.context.NewGuid();
            doc.Type = "Text";
            doc = this.Add(doc);
            return doc;
        }

        /// <summary>
        /// Writes into the connected user's folder under a name validated by GetUserFilePath.
        /// </summary>
        public void SaveUserFile(Stream stream, string fileName)
        {
            string fullPath = this.GetUserFilePath(fileName);
            this.context.FileSystem.WriteFile(fullPath, stream, false);
        }

        /// <summary>
        /// Throws ArgumentException for names rejected by isRelativeInsideBase; otherwise returns
        /// the relative path inside the user folder, creating the folders first.
        /// </summary>
        public string GetUserFilePath(string fileName)
        {
            if (!isRelativeInsideBase(fileName))
            {
                throw new ArgumentException("Invalid file name", nameof(fileName));
            }

            return Path.Combine(getUserDataDirectory(), fileName);
        }

        /// <summary>
        /// Accepts only non-empty relative names. Rooted paths, a leading slash or backslash and
        /// any colon are rejected, as is any segment that trims to '..' with either separator.
        /// Examples: exports/a.txt passes; ../a.txt, a/ ../b and C:x fail.
        /// </summary>
        private static bool isRelativeInsideBase(string relativePath)
        {
            if (string.IsNullOrEmpty(relativePath) || Path.IsPathRooted(relativePath)
                || relativePath.StartsWith("\\") || relativePath.StartsWith("/") || relativePath.Contains(":"))
            {
                return false;
            }

            return !relativePath.Split('\\', '/').Any(part => part.Trim() == "..");
        }

        /// <summary>
        /// Maps the export encoding names to .NET encodings. UTF-8 gives Encoding.UTF8, which
        /// writes a byte order mark, while new UTF8Encoding() writes none. Binary throws
        /// InvalidOperationException, and null or an unknown name falls back to UTF8.
        /// </summary>
        public Encoding GetEncoding(string encoding)
        {
            switch (encoding)
            {
                case "ANSI": return System.Text.Encoding.GetEncoding("windows-1252");
                case "UTF-8": return System.Text.Encoding.UTF8;
                case "UTF-8 (without BOM)": return new System.Text.UTF8Encoding();
                case "UTF-16": return System.Text.Encoding.Unicode;
                case "ASCII": return System.Text.Encoding.ASCII;
                case "ISO 8859-1": return System.Text.Encoding.GetEncoding("ISO-8859-1");
                case "IBM850": return System.Text.Encoding.GetEncoding("ibm850");
                case "Binary": throw new InvalidOperationException("Cannot resolve Encoding of a Binary content");
            }
            return System.Text.Encoding.UTF8;
        }

        public SmartScanResult GetScanResult(string id)
        {
            return docProvider.GetScanResult(id);
        }

        /// <summary>
        /// With a documentID, the record is updated through Update with the new file name, and
        /// isReceipt and ownerID are ignored. Otherwise a record is created: owner 0 means the
        /// connected user, and the type is Pdf for a name ending in .pdf in any case, Image
        /// otherwise.
        /// </summary>
        private DocumentModel addDocument(bool isReceipt, string fileName, string documentID = "", int ownerID = 0)
        {

            DocumentModel doc;

            if (!String.IsNullOrEmpty(documentID))
            {
                doc = this.Update(documentID, DateTime.Now, fileName);
            }
            else
            {
                doc = new DocumentModel();
                doc.Filename = fileName;
                doc.OwnerID = ownerID == 0 ? this.connectedUser.ID : ownerID;
                doc.ID = this.context.NewGuid();
                doc.Type = doc.Filename.ToUpper().EndsWith(".PDF") ? "Pdf" : "Image";

                doc.InitialGetDate = DateTime.Now;
                doc.CreationPlatform = this.context.Platform;
                doc.IsReceipt = isReceipt;

                // Receipts get an initial hash of the stored file. If only a copy with .pdf
                // appended exists, that copy is hashed, and a record typed Image gets a trace
                // noting the conversion. With neither file, no hash is set.
                if (isReceipt)
                {

                    if (this.context.FileSystem.FileExists(fileName, false))
                    {
                        doc.InitialHash = CommonHelper.CalculateFileHash(File.ReadAllBytes(this.context.FileSystem.NativePath(fileName, false)));
                    }
                    else if (this.context.FileSystem.FileExists(fileName + ".pdf", false))
                    {
                        doc.InitialHash = CommonHelper.CalculateFileHash(File.ReadAllBytes(this.context.FileSystem.NativePath(fileName + ".pdf", false)));
                        if (doc.Type != "Pdf")
                        {
                            this.probatingTrace.Trace(this.connectedUser.AccountID, this.connectedUser.ID, doc.ID, Services.LogPhase.AddReceipt, "Jpeg added from web has been converted to Pdf");
                        }
                    }
                }

                doc = this.Add(doc);
            }

            return doc;
        }
        [ErrorContextResolver]
        public DocumentModel Add(DocumentModel doc)
        {
            using (var tran = this.syncManager.CreateTransaction(doc))
            {
                doc.FileExistsOnServer = this.context.Platform == obsarioPlatform.Android;
                doc = this.docProvider.Add(doc);
                tran.Commit();
            }
            return doc;
        }

        public void Delete(string documentID)
        {
            docProvider.Delete(documentID);
        }

        [ErrorContextResolver]
        public DocumentModel Update(string documentID, DateTime date, string filename)
        {
            using (var tran = this.syncManager.CreateTransaction(documentID, date, filename))
            {
                var doc = this.docProvider.UpdateUploadDate(documentID, DateTime.Now, filename);
                tran.Commit();
                return doc;
            }
        }

        public DocumentModel Get(string id)
        {
            return this.docProvider.Get(id);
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
        /// Zips stored documents into memory at level 9, the maximum. Unknown IDs are skipped, and
        /// if none are found the returned stream is empty. Entries are named by file name only,
        /// without folders. The caller owns the returned stream, positioned at 0.
        /// </summary>
        public Stream GetZipped(List<string> ids)
        {
            var docs = new List<DocumentModel>();

            foreach (var id in ids)
            {
                var doc = this.docProvider.Get(id);

                if (doc != null)
                {
                    docs.Add(doc);
                }
            }

            var outputMemStream = new MemoryStream();

            if ( docs.Any())
            {

                var fileSystemService = base.DC.Resolve<IFileSystemService>();

                using (var zipStream = new ZipOutputStream(outputMemStream))
                {
                    zipStream.SetLevel(9); 

                    foreach (var doc in docs)
                    {
                        var path = fileSystemService.NativePath(doc.Filename, false);
                        var bytes = fileSystemService.Read(doc.Filename, false);
                        using (MemoryStream ms = new MemoryStream(bytes))
                        {
                            var newEntry = new ZipEntry(Path.GetFileName(path));
                            zipStream.PutNextEntry(newEntry);
                            StreamUtils.Copy(ms, zipStream, new byte[4096]);
                            zipStream.CloseEntry();
                        }
                    }

                    // Without this, disposing the zip stream would also close outputMemStream;
                    // with it, the archive is finished and the memory stream stays open to be
                    // rewound.
                    zipStream.IsStreamOwner = false;
                }
                outputMemStream.Position = 0;
            }

            return outputMemStream;
        }

        /// <summary>
        /// Reserves a receipt record with a generated name before any file exists. isReceipt is
        /// false, so no hash is taken until ConfirmPotentialReceipt stores the content.
        /// </summary>
        public DocumentModel AddPotentialReceipt(string type, int? ownerID = null)
        {
            var ran = new Random(DateTime.Now.Millisecond).Next(0, 100);
            var filename = string.Empty;

            filename = getUserReceiptDataDirectory() + DateTime.Now.ToString("yyyyMMdd_HHmmss") + "-" + ran.ToString("000") + "." + ((type == "Image" ? "jpg" : "pdf"));

            return this.addDocument(false, filename, null, ownerID ?? 0);
        }

        /// <summary>
        /// Returns null for an empty or unknown documentID. Otherwise the content is written to the
        /// reserved record's file and the record is updated. The hash of the stored file, or of its
        /// .pdf variant, is then computed and saved through UpdateHash.
        /// </summary>
        public DocumentModel ConfirmPotentialReceipt(Stream file, string type, string documentID, int ownerID)
        {
            if (string.IsNullOrEmpty(documentID))
            {
                return null;
            }

            var doc = this.Get(documentID);

            if (doc == null)
            {
                return null;
            }

            this.AddReceipt(file, type, documentID, ownerID);

            if (this.context.FileSystem.FileExists(doc.Filename, false))
            {
                doc.InitialHash = CommonHelper.CalculateFileHash(File.ReadAllBytes(this.context.FileSystem.NativePath(doc.Filename, false)));
            }
            else if (this.context.FileSystem.FileExists(doc.Filename + ".pdf", false))
            {
                doc.InitialHash = CommonHelper.CalculateFileHash(File.ReadAllBytes(this.context.FileSystem.NativePath(doc.Filename + ".pdf", false)));
                if (doc.Type != "Pdf")
                {
                    this.probatingTrace.Trace(this.connectedUser.AccountID, this.connectedUser.ID, doc.ID, Services.LogPhase.AddReceipt, "Jpeg added from web has been converted to Pdf");
                }
            }

            return this.docProvider.UpdateHash(doc);
        }

        /// <summary>
        /// Same flow as the uploaded-receipt overload, but new files go into the company folder;
        /// the record is still marked as a receipt.
        /// </summary>
        public DocumentModel AddVehicleDocument(Stream file, string type, int companyID, string documentID = "", int? ownerID = null)
        {
            var ran = new Random(DateTime.Now.Millisecond).Next(0, 100);
            var filename = string.Empty;
            if (!string.IsNullOrEmpty(documentID))
            {
                filename = this.Get(documentID).Filename;
            }
            else
            {
                filename = getCompanyDataDirectory(companyID) + DateTime.Now.ToString("yyyyMMdd_HHmmss") + "-" + ran.ToString("000") + "." + ((type == "Image" ? "jpg" : "pdf"));
            }

            if (file != null)
            {
                if (type == "Pdf")
                {
                    this.context.FileSystem.WriteFile(filename, file,false);
                }
                else
                {
                    imageService.SaveImageToShelter(file, this.context.FileSystem.NativePath(filename,false), ReceiptPictureSize, ReceiptPictureQuality);

                }
            }

            return this.addDocument(true, filename, documentID, ownerID ?? 0);
        }
        /// <summary>
        /// Saves applogo.png in the account folder at size 300 and records it as a non-receipt for
        /// the connected user.
        /// </summary>
        public DocumentModel AddAppLogo(Stream file, string documentID)
        {
            var filename = getAccountDataDirectory() + "applogo.png";
            this.imageService.SaveImageToPng(file, this.context.FileSystem.NativePath(filename, false), 300, 100);
            return this.addDocument(false, filename, documentID);
        }

        /// <summary>
        /// Name transform for SharpZipLib: renames the entry export-comptable.txt to the given
        /// export name and returns every other file and directory name unchanged.
        /// </summary>
        private class AccountingNameTransform : INameTransform
        {
            private readonly string exportName;

            public AccountingNameTransform(string exportName)
            {
                this.exportName = exportName;
            }

            public string TransformFile(string name)
            {
                if (name == "export-comptable.txt")
                {
                    return exportName;
                }

                return name;

            }
            public string TransformDirectory(string name)
            {
                return name;
            }
        }
    }
}
