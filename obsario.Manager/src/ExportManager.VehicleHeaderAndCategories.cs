/*
 * Builds the blocks of a vehicle expense PDF report with the Mivoza flow-document API: a footer
 * with page numbering, a header with the vehicle, its last recorded fuel mileage and the company
 * logo, a centred title with the period, and a per-category summary table. Each builder takes the
 * target document and a culture, pulls labels from translationProvider, and returns a panel or
 * table for the caller to place. The header reads and fills companyLogosCache, and the category
 * table adds a category with ID 0 to the caller's categs list when uncategorised expenses exist.
 * Amounts are converted to the company currency by multiplying each expense by its
 * CompanyConvertionRate before summing.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.Contracts;
using System.IO;
using System.Linq;
using Mivoza.Pdf;
using Mivoza.Pdf.Graphics;
using obsario.Provider;
using obsario.Model;
using obsario.Services;
using obsario.common;
using obsario.common.Helpers;
using telveTor.Pdf.Pcl;

namespace obsario.Manager
{
    public partial class ExportManager : BaseManager, IExportManager, In2fManager
    {
        /// <summary>
        /// Builds the footer: a thin grey rule as wide as the usable page, then a two-column row
        /// with the report title on the left and the translated page label on the right.
        /// </summary>
        private PdfPanel getPDFVehicleMarginBottomPanel(PdfFlowDocument doc, String culture)
        {
            PdfTable table = new PdfTable(doc, new PdfColumn[]
                  {
                    new PdfColumn()
                    {
                        Width = .5,
                    },
                    new PdfColumn()
                    {
                        Width = .5,
                        HorizontalAlign = PdfStringHorizontalAlign.Right,
                    }
                  });
            table.FontBrush = new PdfBrush(PdfRgbColor.DimGray);
            PdfRow row = table.CreateRow();
            // The page text passes the literal "[PAGE]/[PAGECOUNT]" tokens into the translated
            // template rather than a computed number.
            row.Cells(1).Text = String.Format(translationProvider.GetAppTranslation("PDF_PAGE", culture), "[PAGE]/[PAGECOUNT]");

            row.Cells(0).Text = translationProvider.GetAppTranslation("PDF_VEHICLE_REPORT_TITLE", culture);
            row.AutoSize(0);
            table.AddRow(row);

            PdfPanel panel = new PdfPanel();
            // The rule is added before the table, so it sits above the footer text.
            panel.Items.Add(new PdfHorizontalLine(0) { Width = doc.Settings.AvailableWidh, Pen = new PdfPen(PdfRgbColor.DimGray, .5) });
            panel.Items.Add(table);

            return panel;
        }

        /// <summary>
        /// Builds the two-column header (60/40): vehicle identity and last mileage on the left, the
        /// company logo on the right when one can be read from disk.
        /// </summary>
        private PdfTable getPDFVehicleHeader(PdfFlowDocument doc, string culture, List<ExpenseDisplayModel> expenseList, VehiculeModel vehicle, CompanyModel company, DateFormatModel dateFormat)
        {
            string vehicleName = vehicle.Marque + " " + vehicle.Modele;
            string plaq = vehicle.Immatriculation;

            // For example, make "A", model "B", company "C" and plate "XY-1" give "A B - C
            // (XY-1)"; with an empty plate the brackets are omitted.
            vehicleName += " - " + company.Name;
            if (!String.IsNullOrEmpty(plaq))
                vehicleName += " (" + plaq + ")";

            PdfTable table = new PdfTable(doc, new PdfColumn[]
                  {
                    new PdfColumn()
                    {
                        Width = .6
                    },
                    new PdfColumn()
                    {
                        Width = .4
                    }
                  });

            PdfPanel panel1 = new PdfPanel();
            panel1.Items.Add(new PdfText(vehicleName) { Font = PdfHelper.GetFont(9, true) });
            string lastMileage = translationProvider.GetAppTranslation("NONE", culture);
            // Only fuel expenses that carry a mileage qualify; sorting by date descending makes
            // the newest first, and entries with no date sort last.
            var lastFuelMileage = expenseList.Where(e => e.CategoryType == "Fuel" && !String.IsNullOrEmpty(e.FuelMileage)).OrderByDescending(e => e.Date).ToList();
            if (lastFuelMileage.Any())
            {
                // The unit follows the connected user's distance setting, not the vehicle or the
                // company.
                var dUnit = connectedUser.DistanceMeasureIsKm ? translationProvider.GetAppTranslation("KM", culture) : translationProvider.GetAppTranslation("MILES", culture);
                var lmileage = lastFuelMileage.First();
                var lUser = getUserFromCache(lmileage.AffectedUserID)?.DisplayName();

                // The date part is written only when the expense has one; the rest of the detail
                // (line text, report name, user in brackets) is the same in both forms.
                if (lmileage.Date.HasValue)
                    lastMileage = lmileage.FuelMileage + " " + dUnit + " (" + lmileage.Date.Value.ToString(dateFormat.Format) + " - " + lmileage.Line1 + " - " + lmileage.ReportName + " [" + lUser + "])";
                else
                    lastMileage = lmileage.FuelMileage + " " + dUnit + " (" + lmileage.Line1 + " - " + lmileage.ReportName + " [" + lUser + "])";
            }

            // When no fuel mileage exists, lastMileage keeps the translated "NONE" text.
            panel1.Items.Add(new PdfText(String.Format(translationProvider.GetAppTranslation("PDF_VEHICLE_REPORT_LAST_MILEAGE", culture), lastMileage)));

            PdfRow row = table.CreateRow();
            row.Cells(0).Element = panel1;
            if (!String.IsNullOrEmpty(company.LogoID))
            {
                DocumentModel logo = null;
                // The logo is fetched from documentProvider once per logo ID and stored even if
                // the result is null, so later vehicles of the same company reuse it without
                // another lookup.
                if (companyLogosCache.ContainsKey(company.LogoID))
                {
                    logo = companyLogosCache[company.LogoID];
                }
                else
                {
                    logo = documentProvider.Get(company.LogoID);
                    companyLogosCache.Add(company.LogoID, logo);
                }

                // The logo is drawn only when the document has a non-empty filename and the file
                // exists; otherwise the right cell stays empty.
                if (logo != null && logo.Filename != String.Empty && fileSystem.FileExists(logo.Filename, false))
                {
                    using (var stream = new FileStream(fileSystem.NativePath(logo.Filename, false), FileMode.Open, FileAccess.Read))
                    {
                        PdfImageType type = PdfImageType.Jpeg;

                        // The image type is picked from the extension, case-insensitively: a name
                        // ending in "png" is read as PNG, anything else as JPEG.
                        if (logo.Filename.ToLower().EndsWith("png"))
                            type = PdfImageType.Png;

                        // The image is built while the stream is open, inside the using block, at
                        // 200 by 80 and right-aligned in the cell.
                        row.Cells(1).Element = new PdfImageFlowable(stream, 200d, 80d, type)
                        {
                            HorizontalAlign = PdfStringHorizontalAlign.Right
                        };
                    }
                }
            }
            table.AddRow(row);
            table.AutoSizeRows(0);
            return table;
        }

        /// <summary>
        /// Builds the centred title block: a 24-point bold report title over a 12-point line
        /// showing the from/to period in the given date format, with a bottom border.
        /// </summary>
        private PdfTable getPDFVehicleTitle(PdfFlowDocument doc, string culture, DateTime from, DateTime to, DateFormatModel dateFormat)
        {
            PdfTable table = new PdfTable(doc, new PdfColumn[] // table and columns
                                            {
                                                new PdfColumn()
                                                {
                                                    Width = 1,
                                                    HorizontalAlign = PdfStringHorizontalAlign.Center
                                                }
                                            });

            //Title
            table.Borders = PdfBorderType.Bottom;
            table.Width = 400;
            // Centres the fixed 400-wide table; for example, with an available width of 500 the
            // left offset is (500 - 400) / 2 = 50.
            table.Left = (doc.Settings.AvailableWidh - table.Width) / 2;

            PdfRow row = table.CreateRow();
            row.Cells(0).Text = translationProvider.GetAppTranslation("PDF_VEHICLE_REPORT_TITLE", culture);
            row.Font = PdfHelper.GetFont(24, true);
            table.AddRow(row);

            string period = String.Format(translationProvider.GetAppTranslation("PDF_EXPENSE_REPORT_SUBTITLE", culture), from.ToString(dateFormat.Format), to.ToString(dateFormat.Format));
            row = table.CreateRow();
            row.Cells(0).Text = period;
            row.Font = PdfHelper.GetFont(12, false, true);
            table.AddRow(row);
            
            table.AutoSizeRows();

            return table;
            
        }

        /// <summary>
        /// Builds the category summary, one row per category with the count and converted totals,
        /// and extra rows listing tax amounts by rate when a category has more than one non-zero
        /// rate.
        /// </summary>
        private PdfTable GetPDFVehicleSyntheseCategorie(PdfFlowDocument doc, string culture, List<ExpenseDisplayModel> expenseList, List<ExpenseCategoryModel> categs, bool taxActivated, int accountID, string companyCurrency)
        {
            
            PdfTable table = null;
            // With taxes the six columns are 0.3 + 0.1 + four of 0.15, summing to 1; without taxes
            // the three columns are 0.5 + 0.2 + 0.3, also 1.
            if (taxActivated)
            {
                table = new PdfTable(doc, new PdfColumn[]
                  {
                    new PdfColumn()
                    {
                        Width = .3
                    },
                    new PdfColumn()
                    {
                        Width = .1,
                        HorizontalAlign = PdfStringHorizontalAlign.Right
                    },
                    new PdfColumn()
                    {
                        Width = .15,
                        HorizontalAlign = PdfStringHorizontalAlign.Right
                    }
                    ,
                    new PdfColumn()
                    {
                        Width = .15,
                        HorizontalAlign = PdfStringHorizontalAlign.Right
                    }
                    ,
                    new PdfColumn()
                    {
                        Width = .15,
                        HorizontalAlign = PdfStringHorizontalAlign.Right
                    },
                    new PdfColumn()
                    {
                        Width = .15,
                        HorizontalAlign = PdfStringHorizontalAlign.Right
                    }
                  });
            }
            else
            {
                table = new PdfTable(doc, new PdfColumn[]
                  {
                    new PdfColumn()
                    {
                        Width = .5
                    },
                    new PdfColumn()
                    {
                        Width = .2,
                        HorizontalAlign = PdfStringHorizontalAlign.Right
                    },
                    new PdfColumn()
                    {
                        Width = .3,
                        HorizontalAlign = PdfStringHorizontalAlign.Right
                    }
                  });
            }

            table.Borders = PdfBorderType.Bottom;
            PdfFont font = PdfHelper.GetFont(10, true);
            
            //Headers
            PdfRow row = table.CreateRow();
            row.Font = font;
            row.VerticalAlign = PdfStringVerticalAlign.Middle;
            row.Backcolor = PdfRgbColor.LightGray;
            row.Cells(0).Text = translationProvider.GetAppTranslation("PDF_CATEGORY", culture);
            row.Cells(1).Text = translationProvider.GetAppTranslation("PDF_DEPENSES_COUNT", culture);
            if (taxActivated)
            {
                row.Cells(2).Text = translationProvider.GetAppTranslation("EXPENSE_AMOUNT_TAX_EXCLUDED_SHORT", culture);
                row.Cells(3).Text = translationProvider.GetAppTranslation("RATE", culture);
                row.Cells(4).Text = translationProvider.GetAppTranslation("TAXES", culture);
                row.Cells(5).Text = translationProvider.GetAppTranslation("EXPENSE_AMOUNT_TAX_INCLUDED_SHORT", culture);
            }
            else
                row.Cells(2).Text = translationProvider.GetAppTranslation("EXPENSE_AMOUNT_TAX_INCLUDED_SHORT", culture);
            table.AddHeaderRow(row);
            // The argument is the index of the last column in each layout: 5 of six columns, or 2
            // of three.
            row.AutoSize(taxActivated ? 5 : 2);

            bool alt = false;

            // An ID 0 entry stands for expenses without a category; it is inserted at the front of
            // the caller's list, either for a top-level expense or for a child, and the second
            // check keeps it from being inserted twice.
            if (expenseList.Any(e => e.CategoryID == 0))
                categs.Insert(0, new ExpenseCategoryModel() { ID = 0 });

            if ( expenseList.Where(e => e.Childs.Count > 0).SelectMany(e => e.Childs).Any(c => c.CategoryID == 0))
            {
                if (!categs.Any(c => c.ID == 0))
                    categs.Insert(0, new ExpenseCategoryModel() { ID = 0 });
            }

            foreach (ExpenseCategoryModel categ in categs)
            {
                row = table.CreateRow();

                if (alt)
                    row.Backcolor = PdfRgbColor.WhiteSmoke;
                row.VerticalAlign = PdfStringVerticalAlign.Middle;

                var expenseCat = new List<ExpenseDisplayModel>();
                foreach(var expDisplay in expenseList)
                {
                    // An expense without children counts when its own category matches; an expense
                    // with children contributes only its matching children, never itself.
                    if (expDisplay.Childs.Count == 0 && expDisplay.CategoryID == categ.ID)
                        expenseCat.Add(expDisplay);
                    else
                        expenseCat.AddRange(expDisplay.Childs.Where(e => e.CategoryID == categ.ID));
                }


                if (categ.ID == 0)
                    row.Cells(0).Text = translationProvider.GetAppTranslation("PDF_WITHOUT_CATEGORY", culture);
                else
                    row.Cells(0).Text = translationProvider.GetUserTranslation(categ.TradCode, culture, accountID);

                row.Cells(1).Text = expenseCat.Count.ToString();
                row.Cells(1).HorizontalAlign = PdfStringHorizontalAlign.Right;

                if (taxActivated)
                {
                    // Each amount is converted before summing: expenses of 10 at rate 1.5 and 20
                    // at rate 1 total 35.
                    row.Cells(2).Text = ExtentionsService.Amount(connectedUser, dependencyResolver, expenseCat.Sum(e => e.AmountHT * e.CompanyConvertionRate), companyCurrency);
                    var taxes = new List<ExpenseTaxeModel>();
                    var uniqTaxes = new List<ExpenseTaxeModel>();

                    // Zero-rate taxes are skipped, and repeated tax entries across expenses are
                    // kept once, as judged by the type's equality.
                    foreach(var taxe in expenseCat.SelectMany(e => e.Taxes).Where(t => t.Rate != 0))
                    {
                        if (!uniqTaxes.Contains(taxe))
                            uniqTaxes.Add(taxe);
                    }

                    foreach (var taxe in uniqTaxes)
                    {
                        var t = taxes.FirstOrDefault(t2 => t2.Rate == taxe.Rate);
                        // The conversion rate is taken from the expense in this category whose ID
                        // matches the tax; if none matches, the default 0 makes that tax add
                        // nothing.
                        var convRate = expenseCat.Where(el => el.ID == taxe.ExpenseID).Select(e => e.CompanyConvertionRate).FirstOrDefault();
                        var value = taxe.Amount * convRate;
                        // Taxes are grouped by rate, so two entries at 0.2 worth 3 and 4 become
                        // one 0.2 entry worth 7.
                        if (t == null)
                            taxes.Add(new ExpenseTaxeModel() { Amount = value, Rate = taxe.Rate });
                        else
                            t.Amount += value;
                    }
                    // The tax column shows the sum of each expense's AmountTaxe, not the per-rate
                    // list built above.
                    row.Cells(4).Text = ExtentionsService.Amount(connectedUser, dependencyResolver, expenseCat.Sum(e => e.AmountTaxe * e.CompanyConvertionRate), companyCurrency);
                    row.Cells(5).Text = ExtentionsService.Amount(connectedUser, dependencyResolver, expenseCat.Sum(e => e.AmountTTC * e.CompanyConvertionRate), companyCurrency);

                    // With several rates, the category row is added first and a small grey sub-row
                    // follows for each rate, filling only the rate and tax columns.
                    if (taxes.Count > 1)
                    {
                        table.AddRow(row);
                        row.AutoSize();
                        foreach (var taxe in taxes)
                        {
                            row = table.CreateRow();

                            // Sub-rows take the same shading as their category row, because alt is
                            // toggled only once per category.
                            if (alt)
                                row.Backcolor = PdfRgbColor.WhiteSmoke;
                            row.VerticalAlign = PdfStringVerticalAlign.Middle;
                            // The percent format multiplies by 100: 0.2 shows as "20%" and 0.055
                            // as "5.5%".
                            row.Cells(3).Element = new PdfText(taxe.Rate.ToString("0.##%"))
                            {
                                Font = PdfHelper.GetFont(7),
                                FontBrush = new PdfBrush(PdfRgbColor.DimGray),
                                HorizontalAlign = PdfStringHorizontalAlign.Right
                            }; //taux
                            // Rounding goes away from zero, so a midpoint such as 1.125 becomes
                            // 1.13 rather than 1.12.
                            row.Cells(4).Element = new PdfText(ExtentionsService.Amount(connectedUser, dependencyResolver, Math.Round(taxe.Amount, 2, MidpointRounding.AwayFromZero), companyCurrency))
                            {
                                Font = PdfHelper.GetFont(7),
                                FontBrush = new PdfBrush(PdfRgbColor.DimGray),
                                HorizontalAlign = PdfStringHorizontalAlign.Right
                            };
                            // Every sub-row except the last is added here; the last is left in row
                            // and added by the shared AddRow after the branch.
                            if (taxes.IndexOf(taxe) < taxes.Count - 1)
                            {
                                table.AddRow(row);
                                row.AutoSize();
                            }
                        }
                    }
                    else if (taxes.Count == 1)
                    {
                        // A single rate goes straight into the category row's rate cell; with no
                        // non-zero rate that cell stays blank.
                        row.Cells(3).Text = taxes.First().Rate.ToString("0.##%"); //taux
                    }
                }
                else
                    row.Cells(2).Text = ExtentionsService.Amount(connectedUser, dependencyResolver, expenseCat.Sum(e => e.AmountTTC * e.CompanyConvertionRate), companyCurrency);
                table.AddRow(row);
                row.AutoSize();
                // Toggling once per category alternates the WhiteSmoke shading between categories.
                alt = !alt;
            }
            return table;
        }
    }
}
