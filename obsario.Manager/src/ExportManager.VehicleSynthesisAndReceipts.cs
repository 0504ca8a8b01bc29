/*
 * Builds parts of an exported expense-report PDF: a per-vehicle mileage summary table, and the
 * receipt attachments drawn after the report body. The summary takes the report's mileage
 * expenses, groups them by vehicle and looks up each vehicle and its distance total so far. The
 * receipt code first gathers every displayable receipt whose file can be located into a flat list,
 * then walks that list in order. It starts new pages where needed and pairs quarter-size receipts
 * side by side. GetPanelJustif renders each receipt: images go inside a flowing panel, while other
 * documents have their pages copied onto new pages of the output document.
 */
using obsario;
using obsario.common.Helpers;
using obsario.Manager;
using obsario.Model;
using obsario.Model.Enum;
using obsario.Model.Services.Storage;
using obsario.Provider;
using obsario.Services;
using telveTor.Pdf.Pcl;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Web;
using Mivoza.Pdf;
using Mivoza.Pdf.Core;
using Mivoza.Pdf.Graphics;

namespace obsario.Manager
{
    public partial class ExportManager : BaseManager, IExportManager, In2fManager
    {
        /// <summary>
        /// Returns the vehicle summary table, or a one-row table holding a translated "no vehicle"
        /// message when the report has no mileage expense linked to a vehicle.
        /// </summary>
        private PdfTable getPDFSyntheseVehicules(PdfFlowDocument doc, string culture, ReportPdFModel report, UserModel user)
        {
            PdfTable table = null;

            var vehicleExpenses = report.Expenses.Where(e => (e.CategoryType == "Km") && (e.Expense.MileageVehiculeID.HasValue));

            if (vehicleExpenses.Any())
            {
                var kmunit = user.DistanceMeasureIsKm ? translationProvider.GetAppTranslation("KM", culture) : translationProvider.GetAppTranslation("MILES", culture);

                // The third column header uses the year of the latest vehicle expense date, pinned
                // to 31 December; a latest date in March 2023 gives 2023-12-31.
                DateTime dateMax = new DateTime(vehicleExpenses.Max(e => e.Expense.ExpenseDate.GetValueOrDefault()).Year, 12, 31);

                table = new PdfTable(doc, new PdfColumn[] {
                    new PdfColumn { Width = 0.45 },
                    new PdfColumn { Width = 0.30, HorizontalAlign = PdfStringHorizontalAlign.Right },
                    new PdfColumn { Width = 0.25, HorizontalAlign = PdfStringHorizontalAlign.Right }
                });
                table.Borders = PdfBorderType.Horizontal;
                var font = PdfHelper.GetFont(10, true);

                PdfRow row = table.CreateRow();
                row.Font = font;
                row.VerticalAlign = PdfStringVerticalAlign.Center;
                row.Backcolor = PdfRgbColor.LightGray;
                row.Cells(0).Text = translationProvider.GetAppTranslation("VEHICLE", culture);
                row.Cells(1).Text = string.Format(translationProvider.GetAppTranslation("PDF_VEHICLE_DISTANCE_IN_REPORT", culture), kmunit);
                row.Cells(2).Text = kmunit + " " + dateMax.Year.ToString();
                // Registering the first row as a header row makes the table library treat it as
                // the header, separate from the data rows added below.
                table.AddHeaderRow(row);
                row.AutoSize(8);

                // Toggled after each vehicle, so the first data row keeps the default background
                // and every second row gets WhiteSmoke.
                bool grey = false;

                // One row per distinct vehicle ID, so several trips in the same vehicle are merged
                // into a single line.
                foreach (var vehicleID in vehicleExpenses.Select(e => e.Expense.MileageVehiculeID.Value).Distinct())
                {
                    row = table.CreateRow();
                    if (grey)
                        row.Backcolor = PdfRgbColor.WhiteSmoke;
                    row.VerticalAlign = PdfStringVerticalAlign.Center;

                    var vehicleModel = this.getVehicle(vehicleID);

                    // The name is built from make, model and plate, skipping empty parts; make
                    // "A", no model and plate "X" gives "A", then a line break, then "X".
                    string name = string.Empty;
                    if (!string.IsNullOrEmpty(vehicleModel.Marque)) name = vehicleModel.Marque;
                    if (!string.IsNullOrEmpty(vehicleModel.Modele)) name += (string.IsNullOrEmpty(name) ? string.Empty : " ") + vehicleModel.Modele;
                    if (!string.IsNullOrEmpty(vehicleModel.Immatriculation)) name += (string.IsNullOrEmpty(name) ? string.Empty : "\r\n") + vehicleModel.Immatriculation;
                    row.Cells(0).Element = new PdfText(name) { Font = PdfHelper.GetFont(9) };

                    // Each expense counts its deducted distance when one is set, and falls back to
                    // the raw distance otherwise.
                    decimal? totalInReport = vehicleExpenses.Where(e => e.Expense.MileageVehiculeID == vehicleID).Sum(e => e.Expense.MileageDistanceDeducted ?? e.Expense.MileageDistance);
                    row.Cells(1).Element = new PdfText(totalInReport.ToString())
                    {
                        Font = PdfHelper.GetFont(9),
                        HorizontalAlign = PdfStringHorizontalAlign.Right
                    };

                    // The cut-off date is the latest date across all report expenses, not just the
                    // mileage ones.
                    var cumuldate = report.Expenses.Max(e => e.Expense.ExpenseDate.GetValueOrDefault());

                    decimal? maxkm = expenseManager.GetDistanceDone(vehicleID, cumuldate, user.ID);
                    // The vehicle's initial distance is added only when its initial period equals
                    // the header year and both a scale ID and an initial distance are set. A
                    // missing running total is replaced by that initial value rather than summed
                    // with it.
                    if (vehicleModel.VehiculePersoPeriodeInit == dateMax.Year && vehicleModel.VehiculeBaremKmID.HasValue && vehicleModel.VehiculePersoNbKmInit.HasValue)
                        maxkm = maxkm.HasValue ? maxkm + vehicleModel.VehiculePersoNbKmInit : vehicleModel.VehiculePersoNbKmInit;

                    row.Cells(2).Element = new PdfText(maxkm.ToString())
                    {
                        Font = PdfHelper.GetFont(9),
                        HorizontalAlign = PdfStringHorizontalAlign.Right
                    };

                    row.AutoSize(0);
                    table.AddRow(row);

                    grey = !grey;
                }
            }

            // Reached only when no mileage expense is linked to a vehicle, because the branch
            // above always assigns the table.
            if (table == null)
            {
                table = new PdfTable(doc, new PdfColumn[] {
                    new PdfColumn { Width = 0.9 }
                });
                table.Borders = PdfBorderType.None;
                PdfRow row = table.CreateRow();
                row.Font = PdfHelper.GetFont(10, false, true);
                row.FontBrush = new PdfBrush(PdfRgbColor.DimGray);
                row.VerticalAlign = PdfStringVerticalAlign.Center;
                row.Cells(0).Text = translationProvider.GetAppTranslation("PDF_NO_VEHICLE_USED", culture);
                table.AddRow(row);

                row.AutoSize(0);
            }

            return table;
        }

        /// <summary>
        /// Draws receipts for display-model expenses. Receipts whose size is "Hidden" are left out,
        /// and so is any receipt whose native path lookup throws FileNotFoundException. The
        /// numbering restarts at 1 for each expense and becomes the ".N" suffix in the receipt
        /// title.
        /// </summary>
        private void drawJustificatifs(PdfFlowDocument doc, List<ExpenseDisplayModel> expenses, string culture, int accountID)
        {
            List<JustificatifInfo> justifs = new List<JustificatifInfo>();
            foreach (var e in expenses)
            {
                int itemCount = 1;

                if (e.ReceiptCount > 0)
                {
                    var receipts = e.ExpenseModel.Receipts.Where(r => r.Size != "Hidden").ToList();
                    // Sorts by ExpenseID, highest first.
                    receipts.Sort((left, right) => right.ExpenseID.CompareTo(left.ExpenseID));
                    foreach (ReceiptModel j in receipts)
                    {
                        var doc2 = j.Document;
                        try
                        {
                            var filepath = receiptProvider.NativePath(doc2,true);
                            justifs.Add(new JustificatifInfo() { Id = itemCount, Justif = j, Frais = e.ExpenseModel, Path = filepath, DisplayModel = e });
                            itemCount++;
                        }
                        catch (FileNotFoundException )
                        {
                            continue;
                        }
                    }
                }
            }

            // PDF receipts add their own pages in GetPanelJustif, so only a non-PDF first receipt
            // needs a fresh page before the flowing content.
            if (justifs.Count > 0)
            {
                if (justifs[0].Justif.Document.Type != "Pdf")
                    doc.NewPage();
            }

            for (int i = 0; i < justifs.Count; i++)
            {
                // After a PDF receipt, the flow position does not follow the pages appended
                // directly to the document. A new page keeps the next flowing receipt from landing
                // before them.
                if (i > 0 && justifs[i].Justif.Document.Type != "Pdf" && justifs[i - 1].Justif.Document.Type == "Pdf")
                    doc.NewPage();

                JustificatifInfo info = justifs[i];
                // Two consecutive "Quarter" receipts share one two-column row. Sizes Quarter,
                // Quarter, Quarter give the rows [1,2] and [3, empty].
                if (info.Justif.Size == "Quarter")
                {
                    PdfTable table2 = new PdfTable(doc, new PdfColumn[] {
                        new PdfColumn { Width =0.5 },
                        new PdfColumn { Width =0.5 }
                    });
                    table2.CellPadding = new PdfPadding(0);

                    PdfRow row2 = table2.CreateRow();
                    row2.Cells(0).Element = GetPanelJustif(doc, info, culture, accountID);

                    if (justifs.Count > i + 1 && justifs[i + 1].Justif.Size == "Quarter")
                    {
                        row2.Cells(1).Element = GetPanelJustif(doc, justifs[i + 1], culture, accountID);
                        // Skips the receipt already placed in the right-hand cell.
                        i++;
                    }

                    row2.AutoSize(0);
                    table2.AddRow(row2);

                    doc.Draw(table2);
                }
                else
                {
                    doc.Draw(GetPanelJustif(doc, info, culture, accountID));
                }
            }
        }


        /// <summary>
        /// Comparison for receipts. Higher ExpenseID comes first. Within the same expense, receipts
        /// without an InitialGetDate come before dated ones, and dated ones run from oldest to
        /// newest.
        /// </summary>
        private int sortReceipt(ReceiptModel receiptLeft, ReceiptModel receiptRight)
        {
            int sortInverHash = receiptRight.ExpenseID.CompareTo(receiptLeft.ExpenseID);
            if (sortInverHash == 0)
            {
                if (!receiptLeft.Document.InitialGetDate.HasValue && !receiptRight.Document.InitialGetDate.HasValue)
                    return 0;
                else if (!receiptLeft.Document.InitialGetDate.HasValue)
                    return -1;
                else if (!receiptRight.Document.InitialGetDate.HasValue)
                    return 1;
                else
                {
                    return receiptLeft.Document.InitialGetDate.Value.CompareTo(receiptRight.Document.InitialGetDate.Value);
                }
            }
            return sortInverHash;
        }

        /// <summary>
        /// Same flow as the display-model overload, but for PDF models. Receipts are ordered with
        /// sortReceipt, and those without a Document are dropped. The account ID is taken from each
        /// receipt's report, and IsRebillable is passed through so titles show rebillable amounts.
        /// </summary>
        private void drawJustificatifs(PdfFlowDocument doc, List<ExpensePdfModel> expenses, string culture,bool IsRebillable=false)
        {
            List<JustificatifPDFInfo> justifs = new List<JustificatifPDFInfo>();
            foreach (var expense in expenses)
            {
                int itemCount = 1;
                // The null-conditional makes a null Receipts collection compare as false, so that
                // expense is skipped.
                if (expense.Receipts?.Count() > 0)
                {
                    var receipts = expense.Receipts.Where(r => (r.Size != "Hidden" && r.Document!= null)).ToList();
                    receipts.Sort((left, right) => sortReceipt(left,right));
                    foreach (ReceiptModel j in receipts.Where(o => o.Document != null))
                    {
                        var doc2 = j.Document;
                        try
                        {
                            var filepath = receiptProvider.NativePath(doc2, true);
                            justifs.Add(new JustificatifPDFInfo() { Id = itemCount, Justif = j, Path = filepath, DisplayModel = expense});
                            itemCount++;
                        }
                        catch (FileNotFoundException )
                        {
                            continue;
                        }
                    }
                }
            }

            if (justifs.Count > 0)
            {
                if (justifs[0].Justif.Document.Type != "Pdf")
                    doc.NewPage();
            }

            for (int i = 0; i < justifs.Count; i++)
            {
                if (i > 0 && justifs[i].Justif.Document.Type != "Pdf" && justifs[i - 1].Justif.Document.Type == "Pdf")
                    doc.NewPage();

                JustificatifPDFInfo info = justifs[i];
                if (info.Justif.Size == "Quarter")
                {
                    PdfTable table2 = new PdfTable(doc, new PdfColumn[] {
                        new PdfColumn { Width =0.5 },
                        new PdfColumn { Width =0.5 }
                    });
                    table2.CellPadding = new PdfPadding(0);

                    PdfRow row2 = table2.CreateRow();
                    row2.Cells(0).Element = GetPanelJustif(doc, info, culture, info.DisplayModel.Report.AccountID,IsRebillable);

                    if (justifs.Count > i + 1 && justifs[i + 1].Justif.Size == "Quarter")
                    {
                        row2.Cells(1).Element = GetPanelJustif(doc, justifs[i + 1], culture, info.DisplayModel.Report.AccountID,IsRebillable);
                        i++;
                    }

                    row2.AutoSize(0);
                    table2.AddRow(row2);

                    doc.Draw(table2);
                }
                else
                {
                    doc.Draw(GetPanelJustif(doc, info, culture, info.DisplayModel.Report.AccountID,IsRebillable));
                }
            }
        }

        /// <summary>
        /// Builds one receipt's output. Image receipts come back as a one-row table holding the
        /// title, a rule and the image. For other document types the pages are written straight
        /// onto new document pages, and the returned table has no rows. Any exception is caught and
        /// the table is returned as it stands.
        /// </summary>
        private PdfFlowable GetPanelJustif(PdfFlowDocument doc, JustificatifInfo nfo, string culture, int accountID, bool isRebillable=false)
        {

            PdfPanel panel = new PdfPanel();

            ExpenseCategoryModel category = null;
            if (nfo.Frais.ExpenseCategoryID != null)
            {
                // The category is cached under its ID, so the provider is queried once per
                // category.
                category = cacheService.Get(nfo.Frais.ExpenseCategoryID.Value,
                         () => {
                             return categoryProvider.GetCategory(nfo.Frais.ExpenseCategoryID.Value);
                         });
            }

            string currency = nfo.DisplayModel.Currency;
            var amountTTC = nfo.DisplayModel.AmountTTC;
            // In rebillable mode the amount is shown in the company currency.
            // MileageRebillablePrice is used when set; otherwise the amount is converted and
            // rounded to two decimals, for example 100 × 1.1 = 110.00.
            if (isRebillable)
            {
                currency = nfo.DisplayModel.CompanyCurrency;
                amountTTC = nfo.DisplayModel.MileageRebillablePrice ?? Math.Round(nfo.DisplayModel.AmountTTC.GetValueOrDefault() * nfo.DisplayModel.CompanyConvertionRate,2);
            }

            // The title reads reference.N, then the translated category, the formatted amount and
            // the date, each separated by " - ". The date format is the first one whose ID matches
            // the connected user's DateFormatID, and First throws if there is none.
            string title = nfo.Frais.Reference + "." + nfo.Id.ToString()
                           + (category != null ? (" - " + $"{translationProvider.GetUserTranslation(category.TradCode,culture,accountID)}") : "")
                           + " - " + context.FormatAmount(connectedUser, amountTTC, currency, false)
                           + (nfo.DisplayModel.Date != null ? (" - " + nfo.DisplayModel.Date.Value.ToString(appManager.DateFormats.First(df => df.ID == connectedUser.DateFormatID).Format)) : string.Empty);

            if (!string.IsNullOrEmpty(nfo.Frais.Description))
            {
                title += " - " + nfo.Frais.Description;
            }

            panel.Items.Add(new PdfText(title) { Font = PdfHelper.GetFont(10, true) });
            panel.Items.Add(new PdfHorizontalLine(0) { Margin = 3 });

            // The box defaults to the full available width and the full height minus 30 points,
            // which leaves room for the title and rule. "Half" halves the height, and "Quarter"
            // halves both the width and the height.
            int width = doc.Settings.AvailableWidh;
            int height = doc.Settings.AvailableHeight - 30;

            switch (nfo.Justif.Size)
            {
                case "Half":
                    height = doc.Settings.AvailableHeight / 2 - 30;
                    break;
                case "Quarter":
                    height = doc.Settings.AvailableHeight / 2 - 30;
                    width = doc.Settings.AvailableWidh / 2 - 30;
                    break;
                case "Full":
                default:
                    break;
            }

            PdfTable table = new PdfTable(doc, new PdfColumn[] {
                    new PdfColumn { Width =1 }
                });
            try
            {
                if (nfo.Justif.Document.Type == "Image")
                {
                    // The image bytes are wrapped in a memory stream and scaled into the width and
                    // height computed above.
                    using (var mstream = new System.IO.MemoryStream(imageService.LoadImage(nfo.Path)))
                    {
                        panel.Items.Add(new PdfImageFlowable(mstream, width, height));
                    }
                    PdfRow row = table.CreateRow();
                    row.Cells(0).Element = panel;
                    table.AddRow(row);
                    table.AutoSizeRows();

                }
                else
                {
                    using Stream stream = fileStorage.ReadStream(nfo.Path);
                    using (var mstream = new System.IO.MemoryStream())
                    {
                        // The stored file is copied into memory and rewound to the start before
                        // PdfFile reads it.
                        stream.CopyTo(mstream);
                        mstream.Seek(0, System.IO.SeekOrigin.Begin);

                        PdfFile file = new PdfFile(mstream);
                        // Extracts every source page as a form object that is drawn below.
                        var items = file.ExtractPageContent(0, file.PageCount - 1, true, true);
                        for (int j = 0; j < file.PageCount; j++)
                        {
                            var p = doc.Document.Pages.Add();

                            // Only the first copied page gets the title at y=30 and a 0.5-point
                            // black rule at y=43, spanning the page width minus half the margin on
                            // each side.
                            if (j == 0)
                            {
                                var font = PdfHelper.GetFont(10, true);
                                var brush = new PdfBrush();
                                p.Graphics.DrawString(title, font, brush, doc.Settings.HorizontalPageMargin / 2, 30);

                                var pen = new PdfPen(PdfRgbColor.Black, 0.5);

                                p.Graphics.DrawLine(pen,
                                    doc.Settings.HorizontalPageMargin / 2, 43,
                                    p.Width - doc.Settings.HorizontalPageMargin / 2, 43);
                            }

                            // Each page is fitted to the page width minus margins, keeping its
                            // aspect ratio. If the result is taller than the page height minus 65,
                            // it is fitted to that height instead. Example: a 595×842 page with 60
                            // margin and a source ratio of 2 gives a width of 535 and a height of
                            // 1070. That is over 777, so the size becomes 388.5×777, placed
                            // horizontally at (595−388.5)/2 = 103.25.
                            double ratio = items[j].Height / items[j].Width;
                            double pwidth = p.Width - doc.Settings.HorizontalPageMargin;
                            double pheight = pwidth * ratio;
                            if (pheight > p.Height - 65)
                            {
                                pheight = p.Height - 65;
                                pwidth = pheight / ratio;
                            }

                            // Drawn from y=45, just under the title rule, and centred
                            // horizontally.
                            p.Graphics.DrawFormXObject(items[j],
                                (p.Width - pwidth) / 2,
                                45,
                                pwidth, pheight);
                        }
                    }
                }
            }
            catch (Exception)
            {
            }

            return table;
        }

    }
}
