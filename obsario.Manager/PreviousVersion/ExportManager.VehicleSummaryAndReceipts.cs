/*
 * Builds two parts of an expense report PDF: a table that sums travelled distance per vehicle, and
 * the receipt attachments drawn after the expenses. getPDFSyntheseVehicules works from the
 * report's mileage expenses and returns a table for the caller to place. It falls back to a
 * one-line message table when no expense is linked to a vehicle. Both drawJustificatifs overloads
 * collect the receipts whose file exists, decide page breaks and pair quarter-size receipts side
 * by side. They hand each receipt to GetPanelJustif, which builds its title and either returns an
 * image panel or copies PDF pages straight into the document.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using obsario.Model;
using obsario.Provider;
using telveTor.Pdf.Pcl;
using obsario.Services;
using obsario.common;
using System.IO.Compression;
using ICSharpCode.SharpZipLib.Zip;
using ZendaNoFramework;
using Mivoza.Pdf;
using Mivoza.Pdf.Core;
using Mivoza.Pdf.Graphics;
using Mivoza.Pdf.Content;
using obsario.common.Services;

namespace obsario.Manager
{
	public partial class ExportManager : BaseManager, IExportManager
	{
		#region Print PDF

		PdfTable getPDFSyntheseVehicules(PdfFlowDocument doc, string culture, ReportPDFModel report, UserModel user)
		{
			PdfTable tableVeh = null;

			// Only mileage expenses tied to a vehicle count. The query is deferred, so it is
			// re-evaluated by each later Any, Max, Select and Where.
			var reportVehicleExpenses = report.Expenses.Where(e => e.CategoryType == "Km" && e.Expense.MileageVehiculeID.HasValue);
			if (reportVehicleExpenses.Any())
			{
				string label = user.DistanceMeasureIsKm ? translationProvider.GetAppTranslation("KM", culture) : translationProvider.GetAppTranslation("MILES", culture);
				// December 31 of the year of the latest vehicle expense; only its year is used,
				// for the third header and the initial-period test below.
				DateTime maxDate = new DateTime(reportVehicleExpenses.Max(e => e.Expense.ExpenseDate.GetValueOrDefault()).Year, 12, 31);

				tableVeh = new PdfTable(doc, new[] { new PdfColumn { Width = .45 }, new PdfColumn { Width = .30, HorizontalAlign = PdfStringHorizontalAlign.Right }, new PdfColumn { Width = .25, HorizontalAlign = PdfStringHorizontalAlign.Right } });
				tableVeh.Borders = PdfBorderType.Outline;

				PdfStandardFont fontHeader = new PdfStandardFont(PdfStandardFontFace.HelveticaBold, FontSizeLarge);
				PdfRow row = tableVeh.CreateRow();
				row.Font = fontHeader;
				row.VerticalAlign = PdfStringVerticalAlign.Middle;
				row.Backcolor = PdfRgbColor.LightGray;

				row.Cells[0].Text = translationProvider.GetAppTranslation("VEHICLE", culture);
				row.Cells[1].Text = string.Format(translationProvider.GetAppTranslation("PDF_VEHICLE_DISTANCE_IN_REPORT", culture), label);
				row.Cells[2].Text = label + " " + maxDate.Year.ToString();
			 
				tableVeh.AddHeaderRow(row);
				// The header row is sized after it is added to the table.
				row.AutoSize(8);

				// Toggles after every vehicle row, so the second, fourth and later rows get the
				// WhiteSmoke background.
				bool alt = false;
				foreach (var vehicleID in reportVehicleExpenses.Select(e => e.Expense.MileageVehiculeID.Value).Distinct())
				{
					row = tableVeh.CreateRow();
					if (alt)
					{
						row.Backcolor = PdfRgbColor.WhiteSmoke;
					}
					row.VerticalAlign = PdfStringVerticalAlign.Middle;

					VehiculeModel vehicle = getVehicle(vehicleID);

					// Parts are joined only when an earlier part exists. Example: empty Marque,
					// Modele "X" and plate "AB" give "X\r\nAB", so the plate sits on its own line.
					string vehicleLabel = string.Empty;
					if (!string.IsNullOrEmpty(vehicle.Marque))
					{
						vehicleLabel = vehicle.Marque;
					}
					if (!string.IsNullOrEmpty(vehicle.Modele))
					{
						vehicleLabel += (string.IsNullOrEmpty(vehicleLabel) ? string.Empty : " ") + vehicle.Modele;
					}
					if (!string.IsNullOrEmpty(vehicle.Immatriculation))
					{
						vehicleLabel += (string.IsNullOrEmpty(vehicleLabel) ? string.Empty : "\r\n") + vehicle.Immatriculation;
					}

					row.Cells[0].Element = new PdfText(vehicleLabel) { Font = new PdfStandardFont(PdfStandardFontFace.Helvetica, FontSizeNormal) };

					// Uses the deducted distance when set, else the raw distance. Nullable Sum
					// skips null values and gives 0 when all are null, so this cell is never
					// empty.
					decimal? km = reportVehicleExpenses.Where(e => e.Expense.MileageVehiculeID == vehicleID && e.Expense.MileageVehiculeID.HasValue).Sum(e => e.Expense.MileageDistanceDeducted ?? e.Expense.MileageDistance);
					row.Cells[1].Element = new PdfText(km.ToString()) { Font = new PdfStandardFont(PdfStandardFontFace.Helvetica, FontSizeNormal), HorizontalAlign = PdfStringHorizontalAlign.Right };

					// This date is taken over every report expense, not only vehicle ones, so it
					// can be later than the vehicle expenses.
					DateTime toDate = report.Expenses.Max(e => e.Expense.ExpenseDate.GetValueOrDefault());
					decimal? kmDoneInyear = expenseManager.GetDistanceDone(vehicleID, toDate, user.ID);
					// When the vehicle's initial period is the summary year and it has a scale and
					// an initial distance, that distance is added. Example: 1200 plus an initial
					// 300 shows 1500; with no distance returned, 300 is shown.
					if (vehicle.VehiculePersoPeriodeInit == maxDate.Year)
					{
						if (vehicle.VehiculeBaremKmID.HasValue && vehicle.VehiculePersoNbKmInit.HasValue)
						{
							if (!kmDoneInyear.HasValue)
							{
								kmDoneInyear = vehicle.VehiculePersoNbKmInit;
							}
							else
							{
								decimal? initialMileage = vehicle.VehiculePersoNbKmInit;
								kmDoneInyear = kmDoneInyear.ToDecimal() + initialMileage.ToDecimal();
							}
						}
					}

					row.Cells[2].Element = new PdfText(kmDoneInyear.ToString()) { Font = new PdfStandardFont(PdfStandardFontFace.Helvetica, FontSizeNormal), HorizontalAlign = PdfStringHorizontalAlign.Right };

					row.AutoSize();

					tableVeh.AddRow(row);

					alt = !alt;
				}
			}

			// Still null only when no expense passed the vehicle filter, so the section shows a
			// gray italic notice instead of an empty table.
			if (tableVeh == null)
			{
				tableVeh = new PdfTable(doc, new[] { new PdfColumn { Width = .90 } });
				tableVeh.Borders = PdfBorderType.None;

				PdfRow row = tableVeh.CreateRow();
				row.Font = new PdfStandardFont(PdfStandardFontFace.HelveticaItalic, FontSizeLarge);
				row.FontBrush = new PdfBrush(PdfRgbColor.DimGray);
				row.VerticalAlign = PdfStringVerticalAlign.Middle;
				row.Cells[0].Text = translationProvider.GetAppTranslation("PDF_NO_VEHICLE_USED", culture);
				tableVeh.AddRow(row);
				row.AutoSize();
			}

			return tableVeh;
		}

		void drawJustificatifs(PdfFlowDocument doc, List<ExpenseDisplayModel> expenseList, string culture, int accountID, bool IsRebillable = false)
		{
			List<JustificatifInfo> paths = new List<JustificatifInfo>();
			foreach (ExpenseDisplayModel fraisInfo in expenseList)
			{
				// Numbering restarts for each expense and grows only for receipts whose file was
				// found, giving the ".1", ".2" suffix after the reference.
				int i = 1;
				if (fraisInfo.ReceiptCount > 0)
				{
					// The display model carries only a receipt count, so the full expense with its
					// receipts is fetched, through the cache keyed by expense ID.
					ExpenseModel frais = cacheService.Get(fraisInfo.ID, () => this.expenseManager.GetExpense(fraisInfo.ID));

					var lst = frais.Receipts.Where(r => r.Size != "Hidden").ToList();
					// Sorts in descending ExpenseID order; Hidden receipts were already dropped
					// and are never printed.
					lst.Sort((j1, j2) => j2.ExpenseID.CompareTo(j1.ExpenseID));
					foreach (ReceiptModel justif in lst)
					{
						var doc2 = justif.Document;
						// A receipt is accepted if the file exists with or without a ".pdf"
						// suffix, and the stored path is the name that exists.
						if (doc2 != null && (context.FileSystem.FileExists(doc2.Filename) || context.FileSystem.FileExists(doc2.Filename + ".pdf")))
						{
							paths.Add(new JustificatifInfo { Id = i, Justif = justif, Frais = frais, Path = context.FileSystem.NativePath(context.FileSystem.FileExists(doc2.Filename) ? doc2.Filename : doc2.Filename + ".pdf"), DisplayModel = fraisInfo });
							i++;
						}
					}
				}
			}

			// A non-Pdf receipt at the start is drawn in the flow, so it begins on a fresh page.
			if (paths.Count > 0 && paths[0].Justif.Document.Type != "Pdf")
			{
				doc.NewPage();
			}
			for (int i = 0; i < paths.Count; i++)
			{
				// A Pdf receipt adds its pages straight to the document, so a following non-Pdf
				// receipt starts a new flow page.
				if (i > 0 && paths[i].Justif.Document.Type != "Pdf" && paths[i - 1].Justif.Document.Type == "Pdf")
				{
					doc.NewPage();
				}

				JustificatifInfo nfo = paths[i];
				if (nfo.Justif.Size == "Quarter")
				{
					PdfTable grid = new PdfTable(doc, new[] { new PdfColumn() { Width = .50 }, new PdfColumn() { Width = .50 } });
					grid.CellPadding = new PdfPadding(0);
					PdfRow row = grid.CreateRow();

					row.Cells[0].Element = GetPanelJustif(doc, nfo, culture, accountID, IsRebillable);

					// Two Quarter receipts in a row share one grid row, and i++ skips the second.
					// Example: Quarter, Quarter, Quarter, Full gives a row with the first two, a
					// row with the third and an empty cell, then the Full panel.
					if (paths.Count > i + 1 && paths[i + 1].Justif.Size == "Quarter")
					{
						row.Cells[1].Element = GetPanelJustif(doc, paths[i + 1], culture, accountID, IsRebillable);
						i++;
					}

					row.AutoSize();
					grid.AddRow(row);
					doc.Draw(grid);
				}
				else
				{
					doc.Draw(GetPanelJustif(doc, nfo, culture, accountID, IsRebillable));
				}
			}
		}

		void drawJustificatifs(PdfFlowDocument doc, ReportPDFModel report, string culture, bool IsRebillable = false)
		{
			// Same layout as the overload above, but receipts come already attached to each report
			// expense and the account comes from the report.
			List<JustificatifPDFInfo> paths = new List<JustificatifPDFInfo>();
			foreach (var fraisInfo in report.Expenses)
			{
				int i = 1;
				// The null-conditional makes a null Receipts list compare as false, so such
				// expenses are skipped.
				if (fraisInfo.Receipts?.Count() > 0)
				{
					var lst = fraisInfo.Receipts.Where(r => r.Size != "Hidden").ToList();
					lst.Sort((j1, j2) => j2.ExpenseID.CompareTo(j1.ExpenseID));
					foreach (ReceiptModel justif in lst)
					{
						var doc2 = justif.Document;
						if (doc2 != null && (context.FileSystem.FileExists(doc2.Filename) || context.FileSystem.FileExists(doc2.Filename + ".pdf")))
						{
							paths.Add(new JustificatifPDFInfo { Id = i, Justif = justif, Path = context.FileSystem.NativePath(context.FileSystem.FileExists(doc2.Filename) ? doc2.Filename : doc2.Filename + ".pdf"), DisplayModel = fraisInfo });
							i++;
						}
					}
				}
			}

			if (paths.Count > 0 && paths[0].Justif.Document.Type != "Pdf")
			{
				doc.NewPage();
			}
			for (int i = 0; i < paths.Count; i++)
			{
				if (i > 0 && paths[i].Justif.Document.Type != "Pdf" && paths[i - 1].Justif.Document.Type == "Pdf")
				{
					doc.NewPage();
				}

				JustificatifPDFInfo nfo = paths[i];
				if (nfo.Justif.Size == "Quarter")
				{
					PdfTable grid = new PdfTable(doc, new[] { new PdfColumn() { Width = .50 }, new PdfColumn() { Width = .50 } });
					grid.CellPadding = new PdfPadding(0);
					PdfRow row = grid.CreateRow();

					row.Cells[0].Element = GetPanelJustif(doc, nfo, culture, report.AccountID, IsRebillable);

					if (paths.Count > i + 1 && paths[i + 1].Justif.Size == "Quarter")
					{
						row.Cells[1].Element = GetPanelJustif(doc, paths[i + 1], culture, report.AccountID, IsRebillable);
						i++;
					}

					row.AutoSize();
					grid.AddRow(row);
					doc.Draw(grid);
				}
				else
				{
					doc.Draw(GetPanelJustif(doc, nfo, culture, report.AccountID, IsRebillable));
				}
			}
		}

		PdfFlowable GetPanelJustif(PdfFlowDocument doc, JustificatifInfo nfo, string culture, int accountID, bool isRebillable = false)
		{
			PdfPanel objCreditPanel = new PdfPanel();

			ExpenseCategoryModel category = null;
			if (nfo.Frais.ExpenseCategoryID.HasValue)
			{
				// The category is only needed for its translated name in the title; expenses
				// without a category omit that part.
				category = cacheService.Get(nfo.Frais.ExpenseCategoryID.Value, () => this.categoryProvider.GetCategory(nfo.Frais.ExpenseCategoryID.Value));
			}
			decimal? amount = nfo.DisplayModel.AmountTTC;
			if (isRebillable)
			{
				// For rebillable output, a mileage rebill price wins. Otherwise the amount is
				// converted with the company rate and rounded to 2 places: 10.00 at rate 1.2 gives
				// 12.00.
				amount = nfo.DisplayModel.MileageRebillablePrice ?? Math.Round(nfo.DisplayModel.AmountTTC.GetValueOrDefault() * nfo.DisplayModel.CompanyConvertionRate, 2);
			}
			// Title pattern: reference.number - category - amount - date in the connected user's
			// date format, with absent parts left out.
			string text = nfo.Frais.Reference + "." + nfo.Id.ToString()
				+ (category != null ? " - " + translationProvider.GetUserTranslation(category.TradCode, culture, accountID) : "")
				+ " - " + context.FormatAmount(connectedUser, amount, nfo.DisplayModel.Currency)
				+ (nfo.DisplayModel.Date.HasValue ? " - " + nfo.DisplayModel.Date.Value.ToString(appManager.DateFormats.First(df => df.ID == connectedUser.DateFormatID).Format) : string.Empty);

			if (!string.IsNullOrEmpty(nfo.Frais.Description))
			{
				text += " - " + nfo.Frais.Description;
			}
			objCreditPanel.Items.Add(new PdfText(text) { Font = new PdfStandardFont(PdfStandardFontFace.HelveticaBold, FontSizeLarge) });
			objCreditPanel.Items.Add(new PdfHorizontalLine() { Margin = 3 });

			// Full (or any unknown size) uses the whole width and the page height minus 30. Half
			// halves the height, and Quarter halves both, each minus 30.
			int maxWidth = doc.Settings.AvailableWidh;
			int maxHeight = doc.Settings.AvailableHeight - 30;

			switch (nfo.Justif.Size)
			{
				case "Half":
					maxHeight = (doc.Settings.AvailableHeight / 2) - 30;
					break;
				case "Quarter":
					maxHeight = (doc.Settings.AvailableHeight / 2) - 30;
					maxWidth = (doc.Settings.AvailableWidh / 2) - 30;
					break;
				case "Full":
				default:
					break;
			}
			PdfTable table = new PdfTable(doc, new[] { new PdfColumn() { Width = 1 } });
			try
			{
				var imageProvider = DC.Resolve<IImageService>();
				// Only "Image" documents are drawn as an image; every other type is read as a PDF
				// file.
				if (nfo.Justif.Document.Type == "Image")
				{
					var arrImg = imageProvider.LoadImage(nfo.Path);
					using (System.IO.MemoryStream stream = new System.IO.MemoryStream(arrImg))
					{
						objCreditPanel.Items.Add(new PdfImageFlowable(stream, maxWidth, maxHeight));
					}
					// The image panel is wrapped in a one-column table so the caller can draw it
					// or place it in a grid cell.
					PdfRow receiptRow = table.CreateRow();
					receiptRow.Cells[0].Element = objCreditPanel;
					table.AddRow(receiptRow);
					table.AutoSizeRows();
				}
				else
				{
					using System.IO.FileStream pdfStream = new System.IO.FileStream(nfo.Path, System.IO.FileMode.Open, System.IO.FileAccess.Read);
					PdfFile doc2 = new PdfFile(pdfStream);
					// Each source page becomes a form that is drawn onto a new page appended to
					// the document. The returned table gets no row in this branch, so the pages
					// themselves carry the receipt.
					PdfPageContent[] contents = doc2.ExtractPageContent(0, doc2.PageCount - 1);
					for (int i = 0; i < doc2.PageCount; i++)
					{
						PdfPage page = doc.Document.Pages.Add();
						if (i == 0)
						{
							PdfStandardFont objTitleFont = new PdfStandardFont(PdfStandardFontFace.HelveticaBold, ExportManager.FontSizeLarge);
							PdfBrush objTitleBrush = new PdfBrush();
							// The first copied page gets the same title text at y 30, underlined
							// at y 43, above the content that starts at y 45.
							page.Graphics.DrawString(text, objTitleFont, objTitleBrush, doc.Settings.HorizontalPageMargin / 2f, 30);
							PdfPen penThinBlack = new PdfPen(PdfRgbColor.Black, 0.5);
							page.Graphics.DrawLine(penThinBlack, doc.Settings.HorizontalPageMargin / 2f, 43, page.Width - (doc.Settings.HorizontalPageMargin / 2f), 43);
						}
						// Scales to the page width minus margins, keeping the aspect ratio. If
						// that is taller than the page height minus 65, the height is capped and
						// the width recomputed. Example: ratio 1.414 and a 535 width give 756,
						// which fits under 777 on an 842-high page.
						double ratio = (contents[i].Height / contents[i].Width);
						double ww = page.Width - doc.Settings.HorizontalPageMargin;
						double hh = ww * ratio;
						if (hh > page.Height - 65)
						{
							hh = page.Height - 65;
							ww = hh / ratio;
						}
						page.Graphics.DrawFormXObject(contents[i], ((page.Width - ww) / 2), 45, ww, hh);
					}
				}
			}
			catch (Exception)
			{
			}

			// After an exception, the table is returned as it stood when the error occurred.
			return table;
		}

		#endregion
	}
}
