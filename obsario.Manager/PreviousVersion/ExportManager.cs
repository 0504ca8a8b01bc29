/*
 * Builds one PDF for each report returned by the expense manager and hands them back as named
 * in-memory streams. GetPDFReports picks a viewing user whose culture, date format and display
 * parameters shape the output. It sets margin panels for the top and bottom of each page, then
 * draws the header, title, optional validation block, expense list, totals, optional synthesis
 * tables and, when present, receipts. The private helpers each build a small table or panel that
 * the caller assigns as a margin or draws. Synthesis section titles use the connected user's
 * culture; the other sections use the chosen user's culture.
 */
using System;
using System.Linq;
using System.IO;
using System.Collections.Generic;
using ZendaNoFramework;

using obsario.Model;
using obsario.Provider;
using obsario.common;
using telveTor.Pdf.Pcl;
using Mivoza.Pdf.Graphics;
using obsario.common.Services;

namespace obsario.Manager
{
	public partial class ExportManager : BaseManager, IExportManager, In2fManager
	{
		#region InjectFields
		[InjectField]
		ITranslationProvider translationProvider; 
		[InjectField]
		IReportTypeProvider reportTypeProvider;
		[InjectField]
		IUserProvider userProvider;
		[InjectField]
		IReportProvider reportProvider;
		[InjectField]
		IAxeProvider axeProvider;
		[InjectField]
		IExpenseManager expenseManager;
		[InjectField]
		ICategoryProvider categoryProvider;
		[InjectField]
		IVehicleProvider vehicleProvider;
		[InjectField]
		IExpenseProvider expenseProvider;
		[InjectField]
		ICompanyProvider companyProvider;
		[InjectField]
		IDocumentProvider documentProvider;
		[InjectField]
		ConnectedUser connectedUser;
		[InjectField]
		IAppManager appManager;
		[InjectField]
		In2fContext context;
		[InjectField]
		CacheService cacheService;
		#endregion

		AxeModel paymentAxe;
		/// <summary>
		/// Compared with connectedUser.AccountID to choose getPDFSyntheseTaxeCalnotor over the
		/// general tax synthesis.
		/// </summary>
		internal const int CalnotorGroupAccountId = 6328;

		Dictionary<int, VehiculeModel> vehicules = new Dictionary<int, VehiculeModel>();



		/// <summary>
		/// Font sizes passed to PdfStandardFont: 9 for body text and 10 for synthesis titles, with
		/// 7 and 5 for smaller print.
		/// </summary>
		public static int FontSizeNormal { get { return 9; } }
		public static int FontSizeSmall { get { return 7; } }
		public static int FontSizeTiny { get { return 5; } }
		public static int FontSizeLarge { get { return 10; } }

		
		/// <summary>
		/// Returns one ExportStream per report, in the order the expense manager yields them.
		/// showUserMail switches the file-name prefix from the current date to the affected user's
		/// mail address.
		/// </summary>
		public List<ExportStream> GetPDFReports(List<int> reportIDs, bool showUserMail = false)
		{
			var streams = new List<ExportStream>();
			// First throws if no known date format matches the connected user's DateFormatID.
			DateFormatModel dateFormat = appManager.DateFormats.First(df => df.ID == connectedUser.DateFormatID);

			foreach (var reportPDF in expenseManager.GetPDFReports(reportIDs, false))
			{
				// Not disposed here: the stream is handed to the returned ExportStream, so the
				// caller owns it.
				var stream = new MemoryStream();
				// The report name is lower-cased, stripped of diacritics, has every invalid
				// file-name character replaced by '-', is cut to 50 characters, and then has its
				// dots turned into '_'. A null name gives an empty base, which leaves
				// "_OBSARIO_Report_.pdf".
				string filename = $"_OBSARIO_Report_{CommonHelper.Truncate(Path.GetInvalidFileNameChars().Aggregate((reportPDF.Name == null ? null : CommonHelper.RemoveDiacritics(reportPDF.Name.ToLower())) ?? string.Empty, (current, c) => current.Replace(c, '-')), 50).Replace('.', '_')}.pdf";

				// The viewer's settings win. When someone other than the affected user exports,
				// that person's cached profile supplies the culture and the show/hide parameters.
				UserModel user = reportPDF.AffectedUser;
				if(connectedUser.ID != reportPDF.AffectedUser.ID)
				{
					user = cacheService.Get(connectedUser.ID, () => userProvider.GetUser(connectedUser.ID));
				}
				
				using (PdfFlowDocument doc = new PdfFlowDocument())
				{
					if (showUserMail)
					{
						filename = CommonHelper.Truncate(Path.GetInvalidFileNameChars().Aggregate(CommonHelper.RemoveDiacritics(reportPDF.AffectedUser.Mail.ToLower()), (current, c) => current.Replace(c, '-')), 50).Replace('.', '_') + filename;
					}
					else
					{
						filename = DateTime.Now.ToString("yyyyMMdd") + filename;
					}

					doc.Font = new PdfStandardFont(PdfStandardFontFace.Helvetica, FontSizeNormal);

					// Both margin panels are assigned before StartDoc, so the pages get the top
					// bar with app name and date and the bottom bar with page counter and report
					// title.
					doc.PageMarginTop = getPDFMarginTopPanel(doc, user.Culture, dateFormat);
					doc.PageMarginBottom = getPDFMarginBottomPanel(doc, user.Culture, reportPDF);
					doc.StartDoc();
					doc.Draw(getPDFHeader(doc, user.Culture, reportPDF));
					doc.Draw(new PdfSpace(20));

					doc.Draw(getPDFTitle(doc, user.Culture, reportPDF, user, dateFormat));
					doc.Draw(new PdfSpace(20));

					// User parameters are strings, so a section shows only when its value is
					// exactly "true".
					if (user.GetParameter(UserParameters.ShowValidation) == "true")
					{
						doc.Draw(getPDFValidation(doc, user.Culture, reportPDF, user, dateFormat));
						doc.Draw(new PdfSpace(20));
					}

					// Any expense with a hotel tax or a tip makes the list and syntheses lay out
					// those extra amounts.
					bool somethingToExpand = reportPDF.Expenses.Any(e => e.HotelTaxAmount > 0 || e.TipAmount > 0);

					doc.Draw(getPDFExpenseList(doc, user.Culture, reportPDF, dateFormat, user, somethingToExpand));

					// The advance-payment flag is true only for master type "Reports" with an
					// AdvancePaymentMode set.
					doc.Draw(getPDFExpenseListSummarize(doc, user.Culture, reportPDF, user,reportPDF.AdvancePaymentMode!=null && reportPDF.MasterType=="Reports"));

					doc.Draw(new PdfSpace(20));

					PdfPanel panelSynthese = new PdfPanel();
					PdfPanel panel = new PdfPanel();

					// Single full-width column. Each enabled synthesis adds one row, so if neither
					// is enabled an empty table is drawn.
					PdfTable mainTable = new PdfTable(doc, new PdfColumn() { Width = 1.0 });
					mainTable.CellPadding = new PdfPadding(0);
					
					if (reportPDF.MasterType == "Reports" && user.GetParameter(UserParameters.ShowSynthesisPaymentMethods) == "true")
					{
						panel.Items.Add(new PdfText(translationProvider.GetAppTranslation("PDF_PAIEMENT_METHOD_SUMMARIZE", connectedUser.Culture)) { Font = new PdfStandardFont(PdfStandardFontFace.HelveticaBold, FontSizeLarge) });
						panel.Items.Add(new PdfSpace(2));
						panel.Items.Add(getPDFSyntheseMoyenPaiement(doc, connectedUser.Culture, reportPDF, reportPDF.AffectedUser, somethingToExpand));
						panelSynthese.Items.Add(panel);
						panelSynthese.Items.Add(new PdfSpace(20));

						PdfRow row = mainTable.CreateRow();
						row.Cells(0).Element = panelSynthese;
						row.AutoSize();
						mainTable.AddRow(row);
					}

					// New panels are needed because the previous ones may already be placed in the
					// payment-method row.
					if (user.GetParameter(UserParameters.ShowSynthesisCategories) == "true")
					{
						panelSynthese = new PdfPanel();
						panel = new PdfPanel();
						panel.Items.Add(new PdfText(translationProvider.GetAppTranslation("PDF_CATEGORY_SUMMARIZE", connectedUser.Culture)) { Font = new PdfStandardFont(PdfStandardFontFace.HelveticaBold, FontSizeLarge) });
						panel.Items.Add(new PdfSpace(2));
						panel.Items.Add(getPDFSyntheseCategorie(doc, connectedUser.Culture, reportPDF, reportPDF.AffectedUser, somethingToExpand));
						panelSynthese.Items.Add(panel);
						panelSynthese.Items.Add(new PdfSpace(20));

						PdfRow row = mainTable.CreateRow();
						row.Cells(0).Element = panelSynthese;
						row.AutoSize();
						mainTable.AddRow(row);
					}

					doc.Draw(mainTable);

					if (reportPDF.MasterType == "Reports")
					{
						// The VAT and vehicle syntheses share one row: vehicles go on the left and
						// tax on the right.
						if (user.GetParameter(UserParameters.ShowSynthesisVats) == "true" || user.GetParameter(UserParameters.ShowSynthesisVehicles) == "true")
						{
							PdfRow row = null;
							PdfTable table = null;
							if (reportPDF.TaxActivated && user.GetParameter(UserParameters.ShowSynthesisVats) == "true")
							{
								// With tax shown, the row uses three columns, 49%, a 2% gap and
								// 49%, and the tax panel goes in cell 2.
								table = new PdfTable(doc, new PdfColumn() { Width = 0.49 }, new PdfColumn() { Width = 0.02 }, new PdfColumn() { Width = 0.49 });
								table.CellPadding = new PdfPadding(0);
								row = table.CreateRow();
								panel = new PdfPanel();
								panel.Items.Add(new PdfText(string.Format(translationProvider.GetAppTranslation("PDF_TAXE_SUMMARIZE", connectedUser.Culture), reportPDF.TaxName)) { Font = new PdfStandardFont(PdfStandardFontFace.HelveticaBold, FontSizeLarge) });
								panel.Items.Add(new PdfSpace(2));
								if (connectedUser.AccountID == CalnotorGroupAccountId)
								{
									panel.Items.Add(getPDFSyntheseTaxeCalnotor(doc, reportPDF, reportPDF.AffectedUser));
								}
								else
								{
									panel.Items.Add(getPDFSyntheseTaxe(doc, connectedUser.Culture, reportPDF, reportPDF.AffectedUser));
								}
								
								row.Cells(2).Element = panel;
							}
							else
							{
								// Without tax, two equal halves are used. If only the VAT flag was
								// set on an untaxed report, an empty row is still drawn.
								table = new PdfTable(doc, new PdfColumn() { Width = 0.5 }, new PdfColumn() { Width = 0.5 });
								table.CellPadding = new PdfPadding(0);
								row = table.CreateRow();
							}

							if (user.GetParameter(UserParameters.ShowSynthesisVehicles) == "true")
							{
								panel = new PdfPanel();
								panel.Items.Add(new PdfText(translationProvider.GetAppTranslation("PDF_VEHICLE_SUMMARIZE", connectedUser.Culture)) { Font = new PdfStandardFont(PdfStandardFontFace.HelveticaBold, FontSizeLarge) });
								panel.Items.Add(new PdfSpace(2));
								panel.Items.Add(getPDFSyntheseVehicules(doc, connectedUser.Culture, reportPDF, reportPDF.AffectedUser));
								row.Cells(0).Element = panel;
							}

							row.AutoSize();

							table.AddRow(row);

							doc.Draw(table);
						}
					}

					// Sum over int? skips expenses whose Receipts is null and gives 0 when none
					// have any, so the test below is false rather than null.
					int? piecesJointes = reportPDF.Expenses.Sum(o => o.Receipts?.Count());
					if (piecesJointes > 0 && user.GetParameter(UserParameters.ShowProofs) == "true")
					{
						drawJustificatifs(doc, reportPDF, connectedUser.Culture, false);
					}
					doc.EndDoc();
					doc.Save(stream);

					// The finished name goes through SanitizeFilename once more after the prefix
					// is added.
					streams.Add(new ExportStream { Stream = stream, Filename = CommonHelper.SanitizeFilename(filename) });
				}
			}

			return streams;
		}

		/// <summary>
		/// Top margin: app name with a fixed site label on the left, today's date in the long
		/// format on the right, and a thin grey rule underneath.
		/// </summary>
		private PdfPanel getPDFMarginTopPanel(PdfFlowDocument doc, string culture, DateFormatModel dateFormat)
		{
			PdfTable tablePageNumber = new PdfTable(doc, new PdfColumn() { Width = 0.5 }, new PdfColumn() { Width = 0.5, HorizontalAlign = PdfStringHorizontalAlign.Right });
			tablePageNumber.FontBrush = new PdfBrush(PdfRgbColor.DimGray);
			PdfRow row = tablePageNumber.CreateRow();
			row.Cells(0).Text = translationProvider.GetAppTranslation("APP_NAME", culture) + " (www.expense-reports.example)";
			row.Cells(1).Text = DateTime.Today.ToString(dateFormat.FormatLong);
			row.AutoSize();
			tablePageNumber.AddRow(row);

			PdfPanel panelMarginTop = new PdfPanel();
			panelMarginTop.Items.Add(tablePageNumber);
			panelMarginTop.Items.Add(new PdfHorizontalLine() { Width = doc.Settings.AvailableWidh, Pen = new PdfPen(PdfRgbColor.DimGray, 0.5) });

			return panelMarginTop;
		}
		/// <summary>
		/// Bottom margin: a thin rule, then the report title and user on the left and the page
		/// counter on the right. "[PAGE]/[PAGECOUNT]" is inserted as literal text into the
		/// translated "PDF_PAGE" format.
		/// </summary>
		private PdfPanel getPDFMarginBottomPanel(PdfFlowDocument doc, string culture, ReportPDFModel report)
		{
			PdfTable tablePageNumber = new PdfTable(doc, new PdfColumn() { Width = 0.5 }, new PdfColumn() { Width = 0.5, HorizontalAlign = PdfStringHorizontalAlign.Right });
			tablePageNumber.FontBrush = new PdfBrush(PdfRgbColor.DimGray);
			PdfRow row = tablePageNumber.CreateRow();
			row.Cells(1).Text = string.Format(translationProvider.GetAppTranslation("PDF_PAGE", culture), "[PAGE]/[PAGECOUNT]");

			// The left cell stays empty unless the affected user has a last name and the report
			// has an element name.
			if (!string.IsNullOrEmpty(report.AffectedUser?.LastName) && !string.IsNullOrEmpty(report.ElementName))
			{
				if (report.MasterType == "Reports")
				{
					// An unnumbered report shows "[WaitingSync]" in place of its number.
					// Non-"Reports" types use the two-argument title with the element name
					// translated for the account.
					row.Cells(0).Text = string.Format(translationProvider.GetAppTranslation("PDF_EXPENSE_REPORT_TITLE", culture), report.Number.HasValue ? report.Number.ToString() : "[WaitingSync]");
				}
				else
				{
					row.Cells(0).Text = string.Format(translationProvider.GetAppTranslation("PDF_EXPENSE_REPORT_TITLE_2", culture), translationProvider.GetUserTranslation(report.ElementName, culture, connectedUser.AccountID), report.Number.HasValue ? report.Number.ToString() : "[WaitingSync]");
				}

				row.Cells(0).Text += " - " + report.AffectedUser.DisplayName();
			}

			row.AutoSize();
			tablePageNumber.AddRow(row);

			PdfPanel panelMarginTop = new PdfPanel();
			panelMarginTop.Items.Add(new PdfHorizontalLine() { Width = doc.Settings.AvailableWidh, Pen = new PdfPen(PdfRgbColor.DimGray, 0.5) });
			panelMarginTop.Items.Add(tablePageNumber);

			return panelMarginTop;
		}

		/// <summary>
		/// Same bottom bar built from separate values. All are optional, and if user or reportType
		/// is null only the page counter is filled.
		/// </summary>
		private PdfPanel getPDFMarginBottomPanel(PdfFlowDocument doc, string culture, ExpenseReportTypeModel reportType=null, UserModel user = null, int? reportNumber = null)
		{
			PdfTable tablePageNumber = new PdfTable(doc, new PdfColumn() { Width = 0.5 }, new PdfColumn() { Width = 0.5, HorizontalAlign = PdfStringHorizontalAlign.Right });
			tablePageNumber.FontBrush = new PdfBrush(PdfRgbColor.DimGray);
			PdfRow row = tablePageNumber.CreateRow();
			row.Cells(1).Text = string.Format(translationProvider.GetAppTranslation("PDF_PAGE", culture), "[PAGE]/[PAGECOUNT]");


			if (user != null && reportType != null)
			{
				if (reportType.MasterType == "Reports")
				{
					row.Cells(0).Text = string.Format(translationProvider.GetAppTranslation("PDF_EXPENSE_REPORT_TITLE", culture), reportNumber.HasValue ? reportNumber.ToString() : "[WaitingSync]");
				}
				else
				{
					row.Cells(0).Text = string.Format(translationProvider.GetAppTranslation("PDF_EXPENSE_REPORT_TITLE_2", culture), translationProvider.GetUserTranslation(reportType.ElementName, culture, connectedUser.AccountID), reportNumber.HasValue ? reportNumber.ToString() : "[WaitingSync]");
				}

				row.Cells(0).Text += " - " + user.DisplayName();
			}

			row.AutoSize();
			tablePageNumber.AddRow(row);

			PdfPanel panelMarginTop = new PdfPanel();
			panelMarginTop.Items.Add(new PdfHorizontalLine() { Width = doc.Settings.AvailableWidh, Pen = new PdfPen(PdfRgbColor.DimGray, 0.5) });
			panelMarginTop.Items.Add(tablePageNumber);

			return panelMarginTop;
		}

		/// <summary>
		/// Header table: the left 60% holds the bold name line and the user's Reference parameter,
		/// and the right 40% holds the company logo if one can be read.
		/// </summary>
		private PdfTable getPDFHeader(PdfFlowDocument doc, string culture, UserModel user, ExpenseReportModel report)
		{
			string fullName = user.DisplayName();
			string employeeNumber = user.EmployeeNumber;

			// Name line example: "Ann Lee - Acme (<PDF_EMPLOYEE_NUMBER text>42)". The employee
			// part appears only when a number is set.
			CompanyModel company = companyProvider.Get(report.CompanyID);
			fullName += " - " + company.Name;
			if (!string.IsNullOrEmpty(employeeNumber))
			{
				fullName += " (" + translationProvider.GetAppTranslation("PDF_EMPLOYEE_NUMBER", culture) + employeeNumber + ")";
			}

			PdfTable table = new PdfTable(doc, new PdfColumn() { Width = 0.6 }, new PdfColumn() { Width = 0.4 });
			PdfPanel ultraContent = new PdfPanel();
			ultraContent.Items.Add(new PdfText(fullName) { Font = new PdfStandardFont(PdfStandardFontFace.HelveticaBold, FontSizeNormal) });
			ultraContent.Items.Add(new PdfText(user.GetParameter(obsario.Model.UserParameters.Reference)));

			PdfRow row = table.CreateRow();
			row.Cells(0).Element = ultraContent;
			// The logo is added only when the company has a LogoID, its document exists with a
			// non-empty filename, and the file is found on the context file system.
			if (!string.IsNullOrEmpty(company.LogoID))
			{
				DocumentModel document = documentProvider.Get(company.LogoID);
				if (document != null && document.Filename != string.Empty && context.FileSystem.FileExists(document.Filename, false))
				{
					using (var fs = new FileStream(context.FileSystem.NativePath(document.Filename, false), FileMode.Open, FileAccess.Read))
					{
						PdfImageType imageType = PdfImageType.Jpeg;
						// The type comes from the file-name ending: names ending in "png"
						// (case-insensitive) load as PNG, and everything else loads as JPEG.
						if (document.Filename.ToLower().EndsWith("png"))
						{
							imageType = PdfImageType.Png;
						}
						// The image is drawn at 200 by 80 and right-aligned in its cell.
						row.Cells(1).Element = new PdfImageFlowable(fs, 200, 80, imageType) { HorizontalAlign = PdfStringHorizontalAlign.Right };
					}
				}
			}

			table.AddRow(row);
			table.AutoSizeRows();

			return table;
		}
	}
}
