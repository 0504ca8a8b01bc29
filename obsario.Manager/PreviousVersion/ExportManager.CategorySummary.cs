/*
 * Builds the per-category summary table of an expense-report PDF, with one row per expense
 * category giving the expense count and the amounts in the user's currency. The column set depends
 * on two flags: whether the report type has tax activated, and whether any tip or hotel-tax amount
 * exists. Header and data cells are written by index, so they must follow that same layout.
 * Categories come from leaf expenses, or from the children of split expenses, and are read from
 * the cache or fetched from the category provider.
 */
using System;
using System.Collections.Generic;
using ZendaNoFramework;
using obsario.common;
using obsario.common.Services;
using obsario.Model;
using obsario.Model.Enum;
using obsario.Provider;
using telveTor.Pdf.Pcl;
using Mivoza.Pdf.Graphics;
using System.Linq;


namespace obsario.Manager
{
	public partial class ExportManager : BaseManager, IExportManager, In2fManager
	{
		/// <summary>
		/// Returns a table with a shaded header row, then one row per category. When a category
		/// carries several non-zero tax rates, extra sub-rows follow it, one per rate.
		/// </summary>
		private PdfTable GetPDFSyntheseCategorie(PdfFlowDocument doc, string culture, List<ExpenseDisplayModel> expenseList, ExpenseReportModel report, ExpenseReportTypeModel reportType, int accountID, UserModel user, bool hasTipOrHotelTaxAmount)
		{
			PdfTable table = null;
			List<PdfColumn> columns = new List<PdfColumn>();

			if (reportType.TaxActivated)
			{
				// Widths are fractions of the table width; without the extra column, 0.30 + 0.10 +
				// 4 × 0.15 = 1.0.
				columns.Add(new PdfColumn() { Width = hasTipOrHotelTaxAmount ? 0.23 : 0.30 });//Category
				columns.Add(new PdfColumn() { Width = 0.1, HorizontalAlign = PdfStringHorizontalAlign.Right });//NB Depenses
				columns.Add(new PdfColumn() { Width = hasTipOrHotelTaxAmount ? 0.13 : 0.15, HorizontalAlign = PdfStringHorizontalAlign.Right });//Amount HT
				columns.Add(new PdfColumn() { Width = hasTipOrHotelTaxAmount ? 0.13 : 0.15, HorizontalAlign = PdfStringHorizontalAlign.Right });//Rate
				columns.Add(new PdfColumn() { Width = hasTipOrHotelTaxAmount ? 0.13 : 0.15, HorizontalAlign = PdfStringHorizontalAlign.Right });//Taxe
				
				if (hasTipOrHotelTaxAmount)
				{
					columns.Add(new PdfColumn() { Width = 0.13, HorizontalAlign = PdfStringHorizontalAlign.Right });//Tip     Hotel Tax
				}

				columns.Add(new PdfColumn() { Width = hasTipOrHotelTaxAmount ? 0.13 : 0.15, HorizontalAlign = PdfStringHorizontalAlign.Right });//Amount TTC
			}
			else
			{
				columns.Add(new PdfColumn() { Width = 0.50 });//Category
				columns.Add(new PdfColumn() { Width = 0.20, HorizontalAlign = PdfStringHorizontalAlign.Right });//NB Depenses

				if (hasTipOrHotelTaxAmount)
				{
					columns.Add(new PdfColumn() { Width = 0.15, HorizontalAlign = PdfStringHorizontalAlign.Right });//Tip        Hotel Tax
				}

				columns.Add(new PdfColumn() { Width = hasTipOrHotelTaxAmount ? 0.15 : 0.30, HorizontalAlign = PdfStringHorizontalAlign.Right });//Amount TTC
			}

			table = new PdfTable(doc, columns.ToArray());
			table.Borders = PdfBorderType.HorizonalLines;

			PdfStandardFont f = new PdfStandardFont(PdfStandardFontFace.HelveticaBold, FontSizeLarge);

			// A running index keeps each header cell over its column, because the tax and "other"
			// columns are optional.
			int i = 0;
			PdfRow row = table.CreateRow();
			row.Font = f;
			row.VerticalAlign = PdfStringVerticalAlign.Top;
			row.Backcolor = PdfRgbColor.LightGray;
			row.Cells(i++).Text = translationProvider.GetAppTranslation("PDF_CATEGORY", culture);
			row.Cells(i++).Text = translationProvider.GetAppTranslation("PDF_DEPENSES_COUNT", culture);
			if (reportType.TaxActivated)
			{
				row.Cells(i++).Text = translationProvider.GetAppTranslation("EXPENSE_AMOUNT_TAX_EXCLUDED_SHORT", culture);
				row.Cells(i++).Text = translationProvider.GetAppTranslation("RATE", culture);
				row.Cells(i++).Text = reportType.TaxName;
				
				if (hasTipOrHotelTaxAmount)
				{
					row.Cells(i++).Text = translationProvider.GetAppTranslation("OTHER", culture);
				}
				
				// The last cell takes the index without incrementing, since nothing follows it.
				row.Cells(i).Text = translationProvider.GetAppTranslation("EXPENSE_AMOUNT_TAX_INCLUDED_SHORT", culture);
			}
			else
			{
				if (hasTipOrHotelTaxAmount)
				{

					row.Cells(i++).Text = translationProvider.GetAppTranslation("OTHER", culture);
				}

				row.Cells(i).Text = translationProvider.GetAppTranslation("EXPENSE_AMOUNT_TAX_INCLUDED_SHORT", culture);
			}

			table.AddHeaderRow(row);
			row.AutoSize(4);

			bool shadedRow = false;
			// Null when no currency matches the user's DeviseID, so amounts are formatted without
			// a symbol.
			string sigle = appManager.Devises.FirstOrDefault(d => d.ID == user.DeviseID)?.Sigle;

			//column order
			List<int?> distinctCatIds = expenseList
				.SelectMany(e => e.Childs.Count == 0 ? new List<int?> { (int?)e.CategoryID } : e.Childs.Select(c => (int?)c.CategoryID).ToList())
				.Distinct().ToList();
			// Uncached IDs are fetched from the provider and cached, then the cached ones are
			// appended, so row order is fetched categories first, then cached ones.
			var missingIDs = distinctCatIds.Where(c => !cacheService.Contains<ExpenseCategoryModel>(c)).ToList();
			var fetched = categoryProvider.GetCategories(missingIDs, false);
			fetched.ForEach(c => cacheService.Get(c.ID, () => c));
			fetched.AddRange(distinctCatIds.Where(c => !missingIDs.Contains(c)).Select(c => cacheService.Get<ExpenseCategoryModel>(c)));
			// A placeholder with ID 0 stands for expenses without a category and is placed first.
			if (expenseList.Any(e => e.CategoryID == 0))
			{
				fetched.Insert(0, new ExpenseCategoryModel() { ID = 0 });
			}
			else if (expenseList.Where(e => e.Childs.Count > 0).SelectMany(e => e.Childs).Any(c => c.CategoryID == 0)) if (!fetched.Any(c => c.ID == 0)) fetched.Insert(0, new ExpenseCategoryModel() { ID = 0 });

			var userParam = user.UserParameters?.FirstOrDefault(p => p.Key == UserParameters.ShowAccountingAccount.Key);


			foreach (var categ in fetched)
			{
				row = table.CreateRow();

				if (shadedRow)
				{
					row.Backcolor = PdfRgbColor.WhiteSmoke;
				}
				row.VerticalAlign = PdfStringVerticalAlign.Top;

				List<ExpenseDisplayModel> currentList = new List<ExpenseDisplayModel>();
				// Leaf expenses match on their own category; split expenses add only their
				// matching children.
				foreach (var exp in expenseList)
				{
					if (exp.Childs.Count == 0)
					{
						if (exp.CategoryID == categ.ID)
						{
							currentList.Add(exp);
						}
					}
					else
					{
						currentList.AddRange(exp.Childs.Where(e => e.CategoryID == categ.ID));
					}
				}


				if (categ.ID == 0)
				{
					row.Cells(0).Text = translationProvider.GetAppTranslation("PDF_WITHOUT_CATEGORY", culture);
				}
				else
				{
					row.Cells(0).Text = translationProvider.GetUserTranslation(categ.TradCode, culture, accountID);
					if (connectedUser.UserParameters != null)
					{
						// The accounting account is appended as "Name (account)" only when the
						// user's ShowAccountingAccount parameter is "true" and the category has
						// one.
						if (userParam?.Value == "true" && !string.IsNullOrEmpty(categ.AccountingAccount))
						{
							row.Cells(0).Text += $" ({categ.AccountingAccount})";
						}
					}
				}

				row.Cells(1).Text = currentList.Count().ToString();
				row.Cells(1).HorizontalAlign = PdfStringHorizontalAlign.Right;

				if (reportType.TaxActivated)
				{
					row.Cells(2).Text = ExtentionsService.Amount(user, DC, currentList.Sum(e => e.UserAmountHT), sigle);

					// Tax amounts are grouped by rate; zero rates are skipped and duplicate tax
					// entries are dropped first.
					List<ExpenseTaxeModel> taxes = new List<ExpenseTaxeModel>();
					List<ExpenseTaxeModel> distincts = new List<ExpenseTaxeModel>();
					foreach (ExpenseTaxeModel t in currentList.SelectMany(e => e.Taxes).Where(t => t.Rate != 0))
					{
						if (!distincts.Contains(t))
						{
							distincts.Add(t);
						}
					}
					foreach (ExpenseTaxeModel taxe in distincts)
					{
						ExpenseTaxeModel tax = taxes.FirstOrDefault(t => t.Rate == taxe.Rate);

						// The tax is converted with the rate of the expense it belongs to, or with
						// 0 when no such expense is in the list. Tax 10 at rate 1.2 adds 12 to its
						// rate's bucket.
						decimal cR = currentList.Where(el => el.ID == taxe.ExpenseID).Select(e => e.UserConvertionRate).FirstOrDefault();
						decimal amount = taxe.Amount * cR;
						if (tax == null)
						{
							taxes.Add(new ExpenseTaxeModel() { Amount = amount, Rate = taxe.Rate });
						}
						else
						{
							tax.Amount += amount;
						}
					}

					// Cell 3, the rate, is left empty here and filled below depending on how many
					// rates were found.
					row.Cells(4).Text = ExtentionsService.Amount(user, DC, currentList.Sum(e => e.UserAmountTaxe), sigle);

					// Cells 0 to 4 are fixed in the tax layout, so the optional columns start at
					// 5.
					i = 5;
					if (hasTipOrHotelTaxAmount)
					{
						row.Cells(i++).Text = ExtentionsService.Amount(user, DC, currentList.Sum(e => e.UserHotelTaxAmount + e.UserTipAmount), sigle);
					}

					row.Cells(i++).Text = ExtentionsService.Amount(user, DC, currentList.Sum(e => e.UserAmount), sigle);

					// With several rates, the main row is added with a blank rate, followed by one
					// small grey sub-row per rate. The last sub-row is not added in the loop: the
					// common add at the end of the category loop adds it. With rates 5.5% and 20%,
					// the 5.5% row is added here and the 20% row is added below.
					if (taxes.Count() > 1)
					{
						table.AddRow(row);
						row.AutoSize(0);
						foreach (ExpenseTaxeModel taxe in taxes)
						{
							row = table.CreateRow();

							if (shadedRow)
							{
								row.Backcolor = PdfRgbColor.WhiteSmoke;
							}
							row.VerticalAlign = PdfStringVerticalAlign.Top;

							// "0.##%" shows 0.2 as "20%" and 0.055 as "5.5%".
							row.Cells(3).Element = new PdfText(taxe.Rate.ToString("0.##%"))
							{
								Font = new PdfStandardFont(PdfStandardFontFace.Helvetica, FontSizeSmall),
								FontBrush = new PdfBrush(PdfRgbColor.DimGray),
								HorizontalAlign = PdfStringHorizontalAlign.Right
							};
							// Rounds half away from zero, so 1.005 becomes 1.01.
							row.Cells(4).Element = new PdfText(ExtentionsService.Amount(user, DC, Math.Round(taxe.Amount, 2, MidpointRounding.AwayFromZero), sigle))
							{
								Font = new PdfStandardFont(PdfStandardFontFace.Helvetica, FontSizeSmall),
								FontBrush = new PdfBrush(PdfRgbColor.DimGray),
								HorizontalAlign = PdfStringHorizontalAlign.Right
							};
							if (taxes.IndexOf(taxe) < taxes.Count - 1)
							{
								table.AddRow(row);
								row.AutoSize(0);
							}
						}
					}
					else if (taxes.Count() == 1)
					{
						// A single rate goes on the main row; with no non-zero rate, the cell
						// stays blank.
						row.Cells(3).Text = taxes.First().Rate.ToString("0.##%");
					}
				}
				else
				{

					// The layout without tax has only the category and count cells fixed before
					// the amounts.
					i = 2;
					if (hasTipOrHotelTaxAmount)
					{
						row.Cells(i++).Text = ExtentionsService.Amount(user, DC, currentList.Sum(e => e.UserHotelTaxAmount + e.UserTipAmount), sigle);
					}
					
					row.Cells(i).Text = ExtentionsService.Amount(user, DC, currentList.Sum(e => e.UserAmount), sigle);
				}

				table.AddRow(row);
				row.AutoSize(0);
				// Shading alternates per category, and rate sub-rows share their category's shade.
				shadedRow = !shadedRow;
			}

			return table;
		}

	}
}
