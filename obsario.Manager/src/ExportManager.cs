/*
 * Builds PDF exports of expense reports. GetPDFReports asks the expense manager for PDF-ready
 * report models. For each one it lays out a PdfFlowDocument with a top margin panel, a footer
 * margin panel, a header, a title, an optional validation block, the expense list with totals, and
 * optional syntheses and receipts. Which optional sections appear depends on string parameters of
 * the user whose settings drive the layout, each compared with the exact text "true". Each
 * document is saved into its own MemoryStream and returned with a cleaned, prefixed filename,
 * while the two margin-bottom builders share one footer layout fed in different ways.
 */
using obsario.common.Helpers;
using obsario.common.Services;
using obsario.Model;
using obsario.Model.Enum;
using obsario.Model.Services;
using obsario.Model.Services.Storage;
using obsario.Provider;
using obsario.Services;
using telveTor.Pdf.Pcl;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Mivoza.Pdf.Graphics;

namespace obsario.Manager
{
    /// <summary>
    /// Manager for exporting reports and expenses to PDF format.
    /// </summary>
    public partial class ExportManager : BaseManager, IExportManager, In2fManager
    {
        #region Consts

        /// <summary>
        /// Account id compared with the connected user's account when building the tax synthesis; a
        /// match selects getPDFSyntheseTaxeCalnotor instead of getPDFSyntheseTaxe.
        /// </summary>
        internal const int CalnotorGroupAccountId = 6328;
        #endregion

        #region Attributes

        /// <summary>
        /// Every collaborator below is readonly and set only in the constructor, so each keeps the
        /// instance it was given for the manager's lifetime.
        /// </summary>
        readonly ITranslationProvider translationProvider;
        readonly IDependencyResolverService dependencyResolver;
        readonly IReportTypeProvider reportTypeProvider;
        readonly IUserProvider userProvider;
        readonly IReportProvider reportProvider;
        readonly IAxeProvider axeProvider;
        readonly IExpenseManager expenseManager;
        readonly ICategoryProvider categoryProvider;
        readonly IVehicleProvider vehicleProvider;
        readonly IExpenseProvider expenseProvider;
        readonly ICompanyProvider companyProvider;
        readonly IDocumentProvider documentProvider;
        readonly ConnectedUser connectedUser;
        readonly IAppManager appManager;
        readonly In2fContext context;
        readonly IImageService imageService;
        readonly ITraceService traceService;
        readonly CacheService cacheService;
        readonly IReceiptProviderService receiptProvider;
        readonly IFileSystemService fileSystem;
        readonly IFileStorage fileStorage;

        /// <summary>
        /// Per-instance lookup caches that live as long as this manager. usersCache is the only one
        /// not declared readonly, so its list can be replaced, while the others can only have their
        /// contents changed.
        /// </summary>
        private System.Collections.Generic.List<UserModel> usersCache = new System.Collections.Generic.List<UserModel>();
        private readonly System.Collections.Generic.Dictionary<string, DocumentModel> companyLogosCache = new System.Collections.Generic.Dictionary<string, DocumentModel>();
        private readonly System.Collections.Generic.List<ExpenseReportTypeModel> reportTypesCache = new System.Collections.Generic.List<ExpenseReportTypeModel>();
        private readonly System.Collections.Generic.Dictionary<string, string> translationsCache = new System.Collections.Generic.Dictionary<string, string>();
        private readonly System.Collections.Generic.Dictionary<int, CountryModel> companiesCountriesCache = new System.Collections.Generic.Dictionary<int, CountryModel>();
        private readonly System.Collections.Generic.Dictionary<int, VehiculeModel> vehiculesCache = new System.Collections.Generic.Dictionary<int, VehiculeModel>();

        #endregion

        #region constructor

        /// <summary>
        /// Only stores each dependency and makes no call, so a null argument shows up later, when
        /// the member that uses it runs.
        /// </summary>
        public ExportManager(CacheService cacheService, ITraceService traceService, IImageService imageService, In2fContext context,
            IAppManager appManager, ConnectedUser connectedUser, IDocumentProvider documentProvider, ICompanyProvider companyProvider, IExpenseProvider expenseProvider,
            IVehicleProvider vehicleProvider, ICategoryProvider categoryProvider, IExpenseManager expenseManager, IAxeProvider axeProvider,
            IReportProvider reportProvider, IUserProvider userProvider, IReportTypeProvider reportTypeProvider, ITranslationProvider translationProvider,
            IDependencyResolverService dependencyResolver,
            IReceiptProviderService receiptProvider,
            IFileSystemService fileSystem,
            IFileStorage fileStorage)
        {
            this.cacheService = cacheService;
            this.traceService = traceService;
            this.imageService = imageService;
            this.context = context;
            this.appManager = appManager;
            this.connectedUser = connectedUser;
            this.documentProvider = documentProvider;
            this.companyProvider = companyProvider;
            this.expenseProvider = expenseProvider;
            this.vehicleProvider = vehicleProvider;
            this.categoryProvider = categoryProvider;
            this.expenseManager = expenseManager;
            this.axeProvider = axeProvider;
            this.reportProvider = reportProvider;
            this.userProvider = userProvider;
            this.reportTypeProvider = reportTypeProvider;
            this.translationProvider = translationProvider;
            this.dependencyResolver = dependencyResolver;
            this.receiptProvider = receiptProvider;
            this.fileSystem = fileSystem;
            this.fileStorage = fileStorage;
        }
        #endregion

        #region Properties

        /// <summary>
        /// Shared font sizes. GetPDFReports uses FontSizeNormal as the document default, while the
        /// section titles ask PdfHelper.GetFont for 10 directly, the same value FontSizeLarge
        /// returns.
        /// </summary>
        public static int FontSizeNormal
        {
            get { return 9; }
        }

        public static int FontSizeSmall
        {
            get { return 7; }
        }

        public static int FontSizeTiny
        {
            get { return 5; }
        }

        public static int FontSizeLarge
        {
            get { return 10; }
        }
        #endregion

        #region Methods

        /// <summary>
        /// Generates PDF documents for one or more expense reports.
        /// </summary>
        /// <param name="reportIDs">List of report IDs to export.</param>
        /// <param name="showUserMail">Whether to include the user's email in the PDF filenames.</param>
        /// <returns>List of export streams containing the generated PDF files and their filenames.</returns>
        public System.Collections.Generic.List<ExportStream> GetPDFReports(System.Collections.Generic.List<int> reportIDs, bool showUserMail = false)
        {
            // Collects one stream per report. The streams are not disposed here, so the caller
            // owns them and must release them.
            var exports = new System.Collections.Generic.List<ExportStream>();

            // First throws InvalidOperationException when no application date format has the
            // connected user's DateFormatID, which stops the whole export before any report is
            // built.
            var curDateFormat = this.appManager.DateFormats.First(df => df.ID == this.connectedUser.DateFormatID);

            // Rebillable mode is off and the connected user's culture is passed, so the report
            // data is fetched in the viewer's culture even when another user's culture drives the
            // page text.
            var reports = this.expenseManager.GetPDFReports(reportIDs, isRebillableExport: false, culture: this.connectedUser.Culture);

            foreach (var report in reports)
            {
                var stream = new System.IO.MemoryStream();

                // Build filename
                var filename = "_OBSARIO_Report_" + StringHelper.Truncate(System.IO.Path.GetInvalidFileNameChars().Aggregate(StringHelper.RemoveDiacritics(report.Name?.ToLower() ?? string.Empty), (current, c) => current.Replace(c, '-')), 50).Replace('.', '_').Replace('\\', '_') + ".pdf";

                // For corporate user, we can show report of other users
                var showReportUser = report.AffectedUser;

                // When the report belongs to someone else, the layout switches to the connected
                // user's settings and culture, fetched through the cache keyed by that ID.
                // report.AffectedUser still supplies the footer name, the mail prefix and the
                // syntheses' user argument.
                if (this.connectedUser.ID != report.AffectedUser.ID)
                {
                    showReportUser = this.cacheService.Get(this.connectedUser.ID, () => this.userProvider.GetUser(this.connectedUser.ID));
                }

                // The document is disposed at the end of each iteration, after Save has written it
                // into the stream, which outlives it in the returned list.
                using (var doc = new PdfFlowDocument())
                {
                    if (showUserMail)
                    {
                        // The owner's mail gets the same cleaning as the report name: diacritics
                        // removed, lowercased, invalid file-name characters replaced by '-', cut
                        // to 50, and dots turned into '_'. It is then prefixed to the name. For
                        // example, a name "Été.Trip" first becomes "ete.trip", then
                        // "_OBSARIO_Report_ete_trip.pdf", and the mail prefix is placed before
                        // that.
                        filename = StringHelper.Truncate(System.IO.Path.GetInvalidFileNameChars().Aggregate(StringHelper.RemoveDiacritics(report.AffectedUser.Mail.ToLower()), (current, c) => current.Replace(c, '-')), 50).Replace('.', '_') + filename;
                    }
                    else
                    {
                        // Without a mail prefix the name starts with a yyyyMMdd_HHmmss stamp of
                        // the local time taken at this point, followed by the "_OBSARIO_Report_"
                        // part built above.
                        filename = DateTime.Now.ToString("yyyyMMdd_HHmmss") + filename;
                    }

                    doc.Font = PdfHelper.GetFont(FontSizeNormal);

                    // Both margins are assigned as panels before StartDoc and take
                    // showReportUser's culture, so header and footer text follow that user's
                    // language.
                    doc.PageMarginTop = this.getPDFMarginTopPanel(doc, showReportUser.Culture, curDateFormat);

                    doc.PageMarginBottom = this.getPDFMarginBottomPanel(doc, showReportUser.Culture, report);

                    doc.StartDoc();

                    // Header and title are drawn first, each followed by a 20-unit space, in the
                    // order they appear on the page.
                    doc.Draw(this.getPDFHeader(doc, showReportUser.Culture, report));
                    doc.Draw(new PdfSpace(20));
                    doc.Draw(this.getPDFTitle(doc, showReportUser.Culture, report, showReportUser, curDateFormat));
                    doc.Draw(new PdfSpace(20));

                    // The match with "true" is exact and case-sensitive, so any other returned
                    // value, "True" included, hides the validation block and its spacing.
                    if (showReportUser.GetParameter(UserParameters.ShowValidation) == "true")
                    {
                        // Edited/validated by
                        doc.Draw(this.getPDFValidation(doc, showReportUser.Culture, report, showReportUser, curDateFormat));
                        doc.Draw(new PdfSpace(20));
                    }

                    // We must ask if there's any tip to show the table header
                    var hasTips = report.Expenses.Any(e =>
                        (e.HotelTaxAmount > 0) ||
                        (e.TipAmount > 0));

                    // Expense list
                    doc.Draw(this.getPDFExpenseList(doc, showReportUser.Culture, report, curDateFormat, showReportUser, hasTips));

                    // Expense list - Totals 
                    doc.Draw(this.getPDFExpenseListSummarize(doc, showReportUser.Culture, report, showReportUser, report.AdvancePaymentMode != null && report.MasterType == "Reports"));
                    // The totals above used advance-payment handling only when AdvancePaymentMode
                    // is set and MasterType is "Reports". For example, a non-"Reports" report with
                    // an advance mode passes false.
                    doc.Draw(new PdfSpace(20));

                    // Synthesis
                    var syntheseTable = new PdfPanel();
                    // A single full-width column stacks the payment-method and category syntheses
                    // as separate rows. If neither is enabled, the table is still drawn with no
                    // rows.
                    var panelTable = new PdfTable(doc, new PdfColumn() { Width = 1 });
                    panelTable.CellPadding = new PdfPadding(0);

                    var syntheseCell = new PdfPanel();
                    PdfRow rowSynthesis;

                    // The payment-method synthesis appears only for MasterType "Reports". Its
                    // title and body use the connected user's culture, not showReportUser's.
                    if (report.MasterType == "Reports" && (showReportUser.GetParameter(UserParameters.ShowSynthesisPaymentMethods) == "true"))
                    {
                        // table > row > syntheseCell > synthese
                        syntheseCell.Items.Add(new PdfText(this.translationProvider.GetAppTranslation("PDF_PAIEMENT_METHOD_SUMMARIZE", this.connectedUser.Culture))
                        {
                            Font = PdfHelper.GetFont(10, true),
                        });
                        syntheseCell.Items.Add(new PdfSpace(2));
                        // hasTips is true as soon as one expense has a hotel tax or tip above
                        // zero, so a single expense with a tip of 2.5 is enough. The same flag is
                        // passed here as to the expense list.
                        syntheseCell.Items.Add(this.getPDFSyntheseMoyenPaiement(doc, this.connectedUser.Culture, report, report.AffectedUser, hasTips));

                        syntheseTable.Items.Add(syntheseCell);
                        syntheseTable.Items.Add(new PdfSpace(20));
                        rowSynthesis = panelTable.CreateRow();
                        rowSynthesis.Cells(0).Element = syntheseTable;
                        rowSynthesis.AutoSize(0);
                        panelTable.AddRow(rowSynthesis);
                    }

                    if (showReportUser.GetParameter(UserParameters.ShowSynthesisCategories) == "true")
                    {
                        // table > row > syntheseCell > synthese
                        syntheseTable = new PdfPanel();
                        syntheseCell = new PdfPanel();

                        syntheseCell.Items.Add(new PdfText(this.translationProvider.GetAppTranslation("PDF_CATEGORY_SUMMARIZE", this.connectedUser.Culture))
                        {
                            Font = PdfHelper.GetFont(10, true),
                        });
                        syntheseCell.Items.Add(new PdfSpace(2));
                        // Receives the same hasTips flag and the report owner as the
                        // payment-method synthesis, with texts in the connected user's culture.
                        syntheseCell.Items.Add(this.getPDFSyntheseCategorie(doc, this.connectedUser.Culture, report, report.AffectedUser, hasTips));

                        syntheseTable.Items.Add(syntheseCell);
                        syntheseTable.Items.Add(new PdfSpace(20));

                        rowSynthesis = panelTable.CreateRow();
                        rowSynthesis.Cells(0).Element = syntheseTable;
                        rowSynthesis.AutoSize(0);
                        panelTable.AddRow(rowSynthesis);
                    }
                    // Drawn once, after both optional rows are added, so the two syntheses flow as
                    // one table.
                    doc.Draw(panelTable);

                    // Taxes & vehicles
                    if (report.MasterType == "Reports")
                    {
                        // The taxes/vehicles row is built when either parameter is on, so cells
                        // can stay empty. For example, VATs on with TaxActivated false and
                        // vehicles off gives a two-column row with nothing in it.
                        if ((showReportUser.GetParameter(UserParameters.ShowSynthesisVats) == "true") ||
                            (showReportUser.GetParameter(UserParameters.ShowSynthesisVehicles) == "true"))
                        {
                            PdfRow rowTaxesVehicules = null;
                            PdfTable pdfTableTaxe = null;

                            if (report.TaxActivated && (showReportUser.GetParameter(UserParameters.ShowSynthesisVats) == "true")) // Taxes
                            {
                                // Three columns split 0.49/0.02/0.49. Vehicles go left in cell 0,
                                // the narrow middle cell stays empty as a gap, and taxes go right
                                // in cell 2.
                                pdfTableTaxe = new PdfTable(doc,
                                    new PdfColumn { Width = 0.49 },
                                    new PdfColumn { Width = 0.02 },
                                    new PdfColumn { Width = 0.49 });
                                pdfTableTaxe.CellPadding = new PdfPadding(0);

                                rowTaxesVehicules = pdfTableTaxe.CreateRow();

                                syntheseCell = new PdfPanel();
                                syntheseCell.Items.Add(
                                    new PdfText(string.Format(this.translationProvider.GetAppTranslation("PDF_TAXE_SUMMARIZE", this.connectedUser.Culture), report.TaxName))
                                    {
                                        Font = PdfHelper.GetFont(10, true),
                                    });
                                syntheseCell.Items.Add(new PdfSpace(2));

                                // The test reads the connected user's account, not the report
                                // owner's, and the Calnotor variant receives no culture argument.
                                if (this.connectedUser.AccountID == CalnotorGroupAccountId)
                                {
                                    syntheseCell.Items.Add(this.getPDFSyntheseTaxeCalnotor(doc, report, report.AffectedUser));
                                }
                                else
                                {
                                    syntheseCell.Items.Add(this.getPDFSyntheseTaxe(doc, this.connectedUser.Culture, report, report.AffectedUser));
                                }
                                rowTaxesVehicules.Cells(2).Element = syntheseCell;
                            }
                            else
                            {
                                // Without the tax block the row is split into two even halves, and
                                // cell 1 stays empty whether or not vehicles are shown.
                                pdfTableTaxe = new PdfTable(doc,
                                    new PdfColumn { Width = 0.5 },
                                    new PdfColumn { Width = 0.5 });
                                pdfTableTaxe.CellPadding = new PdfPadding(0);

                                rowTaxesVehicules = pdfTableTaxe.CreateRow();
                            }

                            // Cell 0 exists in both table layouts, so the vehicle synthesis lands
                            // on the left either way.
                            if ((showReportUser.GetParameter(UserParameters.ShowSynthesisVehicles) == "true"))// Vehicules
                            {
                                syntheseCell = new PdfPanel();
                                syntheseCell.Items.Add(new PdfText(this.translationProvider.GetAppTranslation("PDF_VEHICLE_SUMMARIZE", this.connectedUser.Culture))
                                {
                                    Font = PdfHelper.GetFont(10, true),
                                });
                                syntheseCell.Items.Add(new PdfSpace(2));
                                syntheseCell.Items.Add(this.getPDFSyntheseVehicules(doc, this.connectedUser.Culture, report, report.AffectedUser));

                                rowTaxesVehicules.Cells(0).Element = syntheseCell;
                            }

                            rowTaxesVehicules.AutoSize(0);
                            pdfTableTaxe.AddRow(rowTaxesVehicules);
                            doc.Draw(pdfTableTaxe);
                        }
                    }

                    // Justificatifs
                    if (report.Expenses.Sum(o => o.Receipts?.Count()) > 0 && (showReportUser.GetParameter(UserParameters.ShowProofs) == "true"))
                    {
                        // The receipt count above uses a nullable Sum, which skips expenses whose
                        // Receipts is null, so a report with only null or empty lists draws no
                        // receipts section.
                        this.drawJustificatifs(doc, report.Expenses, this.connectedUser.Culture, false);
                    }

                    doc.EndDoc();
                    doc.Save(stream);
                    // The name is sanitized only after the mail or time prefix is attached, then
                    // gets the environment prefix from global settings, so the final name can
                    // differ from the one built above.
                    filename = CommonHelper.FormatWithEnvironmentPrefix(FileHelper.SanitizeFilename(filename), SharedConfiguration.GlobalSettings.Instance.Environment);
                    exports.Add(new ExportStream { Stream = stream, Filename = filename });
                }
            }

            // Empty when the expense manager returns no reports for the given IDs.
            return exports;
        }

        /// <summary>
        /// Generates the header panel for the PDF margin.
        /// </summary>
        /// <param name="doc">The PDF document.</param>
        /// <param name="culture">The culture/language for translations.</param>
        /// <param name="dateFormat">The date format to use.</param>
        /// <returns>The PDF panel containing the header with app name, date, and separator line.</returns>
        private PdfPanel getPDFMarginTopPanel(PdfFlowDocument doc, string culture, DateFormatModel dateFormat)
        {
            // Two equal halves, with the translated app name and site address on the left and the
            // date right-aligned, all in dim gray.
            PdfTable tableTop = new PdfTable(doc,
                new PdfColumn { Width = 0.5 },
                new PdfColumn { Width = 0.5, HorizontalAlign = PdfStringHorizontalAlign.Right });
            tableTop.FontBrush = new PdfBrush(PdfRgbColor.DimGray);

            var row = tableTop.CreateRow();
            row.Cells(0).Text = this.translationProvider.GetAppTranslation("APP_NAME", culture) + " (www.obsario.com)";
            // Uses today's date in the chosen format's long pattern, not any date taken from the
            // report.
            row.Cells(1).Text = DateTime.Today.ToString(dateFormat.FormatLong);
            row.AutoSize(0);
            tableTop.AddRow(row);

            PdfPanel marginTop = new PdfPanel();
            marginTop.Items.Add(tableTop);
            // This 0.5-wide rule spans the available width and sits below the header text, while
            // the footer places its rule above.
            marginTop.Items.Add(new PdfHorizontalLine(0)
            {
                Width = doc.Settings.AvailableWidh,
                Pen = new PdfPen(PdfRgbColor.DimGray, 0.5),
            });

            return marginTop;
        }

        /// <summary>
        /// Generates the footer panel for the PDF margin for expense reports.
        /// </summary>
        /// <param name="doc">The PDF document.</param>
        /// <param name="culture">The culture/language for translations.</param>
        /// <param name="report">The report model with expense details.</param>
        /// <returns>The PDF panel containing the footer with page number, report title, and separator line.</returns>
        private PdfPanel getPDFMarginBottomPanel(PdfFlowDocument doc, string culture, ReportPdFModel report)
        {
            PdfTable tableBottom = new PdfTable(doc,
                new PdfColumn { Width = 0.5 },
                new PdfColumn { Width = 0.5, HorizontalAlign = PdfStringHorizontalAlign.Right });
            tableBottom.FontBrush = new PdfBrush(PdfRgbColor.DimGray);

            var row = tableBottom.CreateRow();
            // The page tokens are inserted as literal text into the {0} slot of the translated
            // PDF_PAGE pattern. A pattern with a higher index would make string.Format throw
            // FormatException.
            row.Cells(1).Text = string.Format(this.translationProvider.GetAppTranslation("PDF_PAGE", culture), "[PAGE]/[PAGECOUNT]");
            // The left cell gets a title only when the owner has a non-empty last name and the
            // report has an element name; otherwise the footer shows only the page number. The ?.
            // also covers a null AffectedUser.
            if (!string.IsNullOrEmpty(report.AffectedUser?.LastName) && !string.IsNullOrEmpty(report.ElementName))
            {
                if (report.MasterType == "Reports")
                {
                    // A null Number shows the literal [WaitingSync]. Other master types use the
                    // second pattern, where {0} is ElementName translated for the connected user's
                    // account and {1} is the number.
                    row.Cells(0).Text = string.Format(this.translationProvider.GetAppTranslation("PDF_EXPENSE_REPORT_TITLE", culture),
                        report.Number == null ? "[WaitingSync]" : report.Number.ToString());
                }
                else
                {
                    row.Cells(0).Text = string.Format(this.translationProvider.GetAppTranslation("PDF_EXPENSE_REPORT_TITLE_2", culture),
                        this.translationProvider.GetUserTranslation(report.ElementName, culture, this.connectedUser.AccountID),
                        report.Number == null ? "[WaitingSync]" : report.Number.ToString());
                }
                // Appends the owner's display name after " - ", so the title ends with, for
                // example, " - " plus that name.
                row.Cells(0).Text += " - " + report.AffectedUser.DisplayName();
            }
            row.AutoSize(0);
            tableBottom.AddRow(row);

            var table = new PdfPanel();
            table.Items.Add(new PdfHorizontalLine(0)
            {
                Width = doc.Settings.AvailableWidh,
                Pen = new PdfPen(PdfRgbColor.DimGray, 0.5),
            });
            table.Items.Add(tableBottom);

            return table;
        }

        /// <summary>
        /// Generates the footer panel for the PDF margin for generic reports (non-expense types).
        /// </summary>
        /// <param name="doc">The PDF document.</param>
        /// <param name="culture">The culture/language for translations.</param>
        /// <param name="reportType">The report type model.</param>
        /// <param name="user">The user associated with the report.</param>
        /// <param name="reportNumber">The report number.</param>
        /// <returns>The PDF panel containing the footer with page number, report title, and separator line.</returns>
        private PdfPanel getPDFMarginBottomPanel(PdfFlowDocument doc, string culture, ExpenseReportTypeModel reportType = null, UserModel user = null, int? reportNumber = null)
        {
            // All arguments are optional, and with user or reportType null the footer holds only
            // the page number. Unlike the other overload, it tests the objects themselves, not
            // LastName or ElementName, and reads MasterType and ElementName from the report type.
            PdfTable tableBottom = new PdfTable(doc,
                new PdfColumn { Width = 0.5 },
                new PdfColumn { Width = 0.5, HorizontalAlign = PdfStringHorizontalAlign.Right });
            tableBottom.FontBrush = new PdfBrush(PdfRgbColor.DimGray);

            var row = tableBottom.CreateRow();
            row.Cells(1).Text = string.Format(this.translationProvider.GetAppTranslation("PDF_PAGE", culture), "[PAGE]/[PAGECOUNT]");
            if (user != null && reportType != null)
            {
                if (reportType.MasterType == "Reports")
                {
                    // A null reportNumber shows the literal [WaitingSync], the same as the
                    // report-model overload.
                    row.Cells(0).Text = string.Format(this.translationProvider.GetAppTranslation("PDF_EXPENSE_REPORT_TITLE", culture),
                        reportNumber == null ? "[WaitingSync]" : reportNumber.ToString());
                }
                else
                {
                    row.Cells(0).Text = string.Format(this.translationProvider.GetAppTranslation("PDF_EXPENSE_REPORT_TITLE_2", culture),
                        this.translationProvider.GetUserTranslation(reportType.ElementName, culture, this.connectedUser.AccountID),
                        reportNumber == null ? "[WaitingSync]" : reportNumber.ToString());
                }

                // The user's display name is appended the same way as in the report-model
                // overload, after " - ".
                row.Cells(0).Text += " - " + user.DisplayName();
            }
            row.AutoSize(0);
            tableBottom.AddRow(row);

            var table = new PdfPanel();
            // The separator rule comes first, so it sits above the page number and title,
            // mirroring the top margin's rule placed under its text.
            table.Items.Add(new PdfHorizontalLine(0)
            {
                Width = doc.Settings.AvailableWidh,
                Pen = new PdfPen(PdfRgbColor.DimGray, 0.5),
            });
            table.Items.Add(tableBottom);

            return table;
        }
        #endregion
    }
}
