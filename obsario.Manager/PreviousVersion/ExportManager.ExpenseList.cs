/*
 * Builds the PDF table that lists a report's expenses. It has a header row, one row per expense
 * with optional child rows and thin separator rows between expenses, then a totals row. Two flags
 * fix the column layout: whether the report type has tax activated and whether tip or hotel tax
 * amounts are present. The header, data and totals rows all fill cells in that same column order.
 * User parameters decide whether comments, analytic axes and accounting accounts appear under each
 * description, and amounts are formatted through ExtentionsService.Amount.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using ZendaNoFramework.Services;
using ICSharpCode.SharpZipLib.Zip;
using obsario.Model;
using obsario.Model.Action;
using obsario.Model.Enum;
using obsario.Model.Sync;
using telveTor.Pdf.Pcl;
using Newtonsoft.Json;
using Mivoza.Pdf.Graphics;
using Mivoza.Pdf.Tables;

namespace obsario.Manager
{
    public partial class ExportManager : BaseManager, IExportManager, In2fManager
    {
        #region Private function
	/// <summary>
	/// Returns a table of 5 or 6 columns when tax is activated, else 2 or 3; the extra column
	/// appears only when hasTipOrHotelTaxAmount is true.
	/// </summary>
	private PdfTable getPDFExpenseList(PdfFlowDocument doc, string culture, List<ExpenseDisplayModel> expenseList, ExpenseReportTypeModel reportType, UserModel user, DateFormatModel dateFormat, System.Boolean hasTipOrHotelTaxAmount, System.String reportMasterType)
	{
		PdfTable result = null;
		// Only the exact string "true" turns an option on; any other value, including null, hides
		// that content.
		System.Boolean showComments = user.GetParameter(UserParameters.ShowComments) == "true";
		System.Boolean showAccountingAccount = user.GetParameter(UserParameters.ShowAccountingAccount) == "true";
		System.Boolean showAxes = user.GetParameter(UserParameters.ShowAxes) == "true";
		List<PdfColumn> columns = new List<PdfColumn>();
		// Widths are fractions that sum to 1.0: with tax and tips 0.08+0.42+0.14+0.12+0.10+0.14,
		// without tips 0.08+0.52+0.14+0.12+0.14; without tax 0.10+0.60+0.10+0.2 or 0.10+0.70+0.2.
		if (reportType.TaxActivated)
		{
			columns.Add(new PdfColumn { Width = 0.08 });
			// The description column gives up the 0.10 that the "other" column takes, so the total
			// stays 1.0.
			columns.Add(new PdfColumn { Width = hasTipOrHotelTaxAmount ? 0.42 : 0.52 });
			columns.Add(new PdfColumn { Width = 0.14, HorizontalAlign = PdfStringHorizontalAlign.Right });
			columns.Add(new PdfColumn { Width = 0.12, HorizontalAlign = PdfStringHorizontalAlign.Right });
			if (hasTipOrHotelTaxAmount)
			{
				columns.Add(new PdfColumn { Width = 0.10, HorizontalAlign = PdfStringHorizontalAlign.Right });
			}
			columns.Add(new PdfColumn { Width = 0.14, HorizontalAlign = PdfStringHorizontalAlign.Right });
		}
		else
		{
			columns.Add(new PdfColumn { Width = 0.10 });
			columns.Add(new PdfColumn { Width = hasTipOrHotelTaxAmount ? 0.60 : 0.70 });
			if (hasTipOrHotelTaxAmount)
			{
				columns.Add(new PdfColumn { Width = 0.10, HorizontalAlign = PdfStringHorizontalAlign.Right });
			}
			columns.Add(new PdfColumn { Width = 0.2, HorizontalAlign = PdfStringHorizontalAlign.Right });
		}
		result = new PdfTable(doc, columns.ToArray());
		result.Borders = PdfBorderType.Bottom;
		PdfStandardFont bigBold = new PdfStandardFont(PdfStandardFontFace.HelveticaBold, FontSizeLarge);
		PdfRow row = result.CreateRow();
		row.Font = bigBold;
		row.Backcolor = PdfRgbColor.LightGray;
		// index walks the cells left to right; every later row must fill them in this same order
		// so values sit under the right header.
		int index = 0;
		// Mission order reports label the first column with a different date heading.
		row.Cells(index++).Text = translationProvider.GetAppTranslation(reportMasterType == "MissionOrders" ? "MISSION_ORDER_DATE" : "DATE", culture);
		row.Cells(index++).Text = translationProvider.GetAppTranslation("DESCRIPTION", culture);
		if (reportType.TaxActivated)
		{
			row.Cells(index++).Text = translationProvider.GetAppTranslation("EXPENSE_AMOUNT_TAX_EXCLUDED_SHORT", culture);
			row.Cells(index++).Text = reportType.TaxName;
			if (hasTipOrHotelTaxAmount)
			{
				row.Cells(index++).Text = translationProvider.GetAppTranslation("OTHER", culture);
			}
			// The tax-included amount is always the last column, so index is not advanced here and
			// still points at it.
			row.Cells(index).Text = translationProvider.GetAppTranslation("EXPENSE_AMOUNT_TAX_INCLUDED_SHORT", culture);
		}
		else
		{
			if (hasTipOrHotelTaxAmount)
			{
				row.Cells(index++).Text = translationProvider.GetAppTranslation("OTHER", culture);
			}
			row.Cells(index).Text = translationProvider.GetAppTranslation("EXPENSE_AMOUNT_TAX_INCLUDED_SHORT", culture);
		}
		result.AddHeaderRow(row);
		row.AutoSize(4);
		// odd alternates the row shading per expense; i counts processed expenses so the separator
		// row can be skipped after the last one.
		System.Boolean odd = false;
		System.Int32 i = 0;
		foreach (ExpenseDisplayModel e in expenseList)
		{
			index = 0;
			row = result.CreateRow();
			if (odd)
			{
				row.Backcolor = PdfRgbColor.WhiteSmoke;
			}
			row.VerticalAlign = PdfStringVerticalAlign.Top;
			// The user's date format is shortened to a two-digit year, e.g. "dd/MM/yyyy" becomes
			// "dd/MM/yy"; a null date leaves the cell text null.
			row.Cells(index++).Text = e.Date?.ToString(dateFormat.Format.Replace("yyyy", "yy"));
			PdfPanel description = new PdfPanel();
			description.Items.Add(new PdfText(e.Line1));
			if (!String.IsNullOrEmpty(e.Line2))
			{
				description.Items.Add(new PdfSpace(3.0));
				description.Items.Add(new PdfText(e.Line2) { Font = new PdfStandardFont(PdfStandardFontFace.Helvetica, FontSizeSmall) });
			}
			if (!String.IsNullOrEmpty(e.Comment) && showComments)
			{
				description.Items.Add(new PdfSpace(3.0));
				description.Items.Add(new PdfText(e.Comment) { Font = new PdfStandardFont(PdfStandardFontFace.Helvetica, FontSizeSmall), FontBrush = new PdfBrush(PdfRgbColor.DimGray) });
			}
			if (showAxes)
			{
				// Axis values are fetched with a separate provider call for each expense, but only
				// when axes are enabled.
				Dictionary<String, String> axeValues = expenseProvider.GetExpenseAxeValues(e.ID);
				if (axeValues != null && axeValues.Any())
				{
					// Blank values are dropped and keys translated, giving e.g. "Project : A /
					// Site : B"; if every value is blank the joined text is empty but still added.
					System.String allAxeValues = String.Join(" / ", axeValues.Where(kvp => !String.IsNullOrWhiteSpace(kvp.Value)).Select(kvp => appManager.Translate(kvp.Key) + " : " + kvp.Value));
					description.Items.Add(new PdfSpace(3.0));
					description.Items.Add(new PdfText(allAxeValues) { Font = new PdfStandardFont(PdfStandardFontFace.Helvetica, FontSizeSmall), FontBrush = new PdfBrush(PdfRgbColor.DimGray), HorizontalAlign = PdfStringHorizontalAlign.Right });
				}
			}
			if (showAccountingAccount && !String.IsNullOrEmpty(e.AccountingAccount))
			{
				description.Items.Add(new PdfSpace(3.0));
				description.Items.Add(new PdfText(e.AccountingAccount) { Font = new PdfStandardFont(PdfStandardFontFace.Helvetica, FontSizeSmall), FontBrush = new PdfBrush(PdfRgbColor.DimGray), HorizontalAlign = PdfStringHorizontalAlign.Right });
			}
			// All panels are built for every expense; panelHT and panelTVA stay empty and unplaced
			// when tax is not activated.
			PdfPanel panelHT = new PdfPanel();
			PdfPanel panelTVA = new PdfPanel();
			if (reportType.TaxActivated)
			{
				panelHT.Items.Add(new PdfText(ExtentionsService.Amount(user, DC, e.AmountHT, e.Currency)) { HorizontalAlign = PdfStringHorizontalAlign.Right });
				panelTVA.Items.Add(new PdfText(ExtentionsService.Amount(user, DC, e.AmountTaxe, e.Currency)) { HorizontalAlign = PdfStringHorizontalAlign.Right });
				// A per-rate breakdown is drawn below a dotted line only when the expense carries
				// two or more tax lines; a single rate shows just the total tax.
				if (e.Taxes != null && e.Taxes.Count > 1)
				{
					panelTVA.Items.Add(new PdfHorizontalLine(0) { Pen = new PdfPen(PdfRgbColor.DimGray, 0.25) { DashPattern = new Double[] { 0.5, 2.0 } }, Margin = 0.5 });
					PdfTable rates = new PdfTable(doc, new PdfColumn { Width = 0.3 }, new PdfColumn { Width = 0.7 });
					rates.Borders = PdfBorderType.None;
					rates.CellPadding.All = 0;
					rates.CellPadding.Top = 2;
					foreach (ExpenseTaxeModel taxe in e.Taxes)
					{
						PdfRow taxeRow = rates.CreateRow();
						// The "%" format multiplies by 100, so a rate of 0.2 prints "20%" and
						// 0.055 prints "5.5%".
						taxeRow.Cells(0).Element = new PdfText(taxe.Rate.ToString("0.##%")) { Font = new PdfStandardFont(PdfStandardFontFace.Helvetica, FontSizeSmall), FontBrush = new PdfBrush(PdfRgbColor.DimGray), HorizontalAlign = PdfStringHorizontalAlign.Right };
						taxeRow.Cells(1).Element = new PdfText(ExtentionsService.Amount(user, DC, taxe.Amount, e.Currency)) { Font = new PdfStandardFont(PdfStandardFontFace.Helvetica, FontSizeSmall), FontBrush = new PdfBrush(PdfRgbColor.DimGray), HorizontalAlign = PdfStringHorizontalAlign.Right };
						rates.AddRow(taxeRow);
						taxeRow.AutoSize(0);
					}
					rates.AutoSizeRows(0);
					panelTVA.Items.Add(rates);
				}
			}
			PdfPanel panelTTC = new PdfPanel();
			// A leading "*" marks an expense flagged as a pro payment.
			panelTTC.Items.Add(new PdfText((e.IsProPayment ? "*" : "") + ExtentionsService.Amount(user, DC, e.AmountTTC, e.Currency)) { HorizontalAlign = PdfStringHorizontalAlign.Right });
			// The amount in the user's currency is shown in parentheses only when it is non-zero
			// and differs in value from the expense amount; the currencies themselves are not
			// compared.
			if (e.UserAmount != e.AmountTTC && e.UserAmount!=Decimal.Zero)
			{
				panelTTC.Items.Add(new PdfText("(" + ExtentionsService.Amount(user, DC, e.UserAmount, e.UserCurrency) + ")") { Font = new PdfStandardFont(PdfStandardFontFace.Helvetica, FontSizeSmall), FontBrush = new PdfBrush(PdfRgbColor.DimGray), HorizontalAlign = PdfStringHorizontalAlign.Right });
			}
			PdfPanel panelOther = new PdfPanel();
			if (hasTipOrHotelTaxAmount)
			{
				// Missing hotel tax or tip counts as zero, e.g. hotel tax 2.50 with no tip gives
				// 2.50.
				Decimal expenseHotelTaxAndTipAmount = (e.HotelTaxAmount ?? 0) + (e.TipAmount ?? 0);
				Decimal userHotelTaxAndTipAmount = e.UserHotelTaxAmount + e.UserTipAmount;
				panelOther.Items.Add(new PdfText(ExtentionsService.Amount(user, DC, expenseHotelTaxAndTipAmount, e.Currency)) { HorizontalAlign = PdfStringHorizontalAlign.Right });
				if (userHotelTaxAndTipAmount != expenseHotelTaxAndTipAmount && userHotelTaxAndTipAmount != Decimal.Zero)
				{
					panelOther.Items.Add(new PdfText("(" + ExtentionsService.Amount(user, DC, userHotelTaxAndTipAmount, e.UserCurrency) + ")") { Font = new PdfStandardFont(PdfStandardFontFace.Helvetica, FontSizeSmall), FontBrush = new PdfBrush(PdfRgbColor.DimGray), HorizontalAlign = PdfStringHorizontalAlign.Right });
				}
			}
			// Cells are filled in the same order as the header row.
			row.Cells(index++).Element = description;
			if (reportType.TaxActivated)
			{
				row.Cells(index++).Element = panelHT;
				row.Cells(index++).Element = panelTVA;
				if (hasTipOrHotelTaxAmount)
				{
					row.Cells(index++).Element = panelOther;
				}
				row.Cells(index).Element = panelTTC;
			}
			else
			{
				if (hasTipOrHotelTaxAmount)
				{
					row.Cells(index++).Element = panelOther;
				}
				row.Cells(index).Element = panelTTC;
			}
			// The parent row is added first, then each child row follows with the same shading, so
			// the group reads as one block.
			if (e.Childs != null && e.Childs.Count > 0)
			{
				result.AddRow(row);
				row.AutoSize(0);
				foreach (ExpenseDisplayModel ep in e.Childs)
				{
					row = result.CreateRow();
					if (odd)
					{
						row.Backcolor = PdfRgbColor.WhiteSmoke;
					}
					row.VerticalAlign = PdfStringVerticalAlign.Top;
					description = new PdfPanel();
					panelHT = new PdfPanel();
					panelTVA = new PdfPanel();
					panelTTC = new PdfPanel();
					description.Items.Add(new PdfText(ep.Line1) { Font = new PdfStandardFont(PdfStandardFontFace.Helvetica, FontSizeSmall), FontBrush = new PdfBrush(PdfRgbColor.DimGray) });
					// Child rows leave the date cell empty and use fixed positions: description in
					// 1, and with tax, net amount in 2 and tax in 3.
					row.Cells(1).Element = description;
					if (reportType.TaxActivated)
					{
						// Child amounts are formatted with the parent expense's currency.
						panelHT.Items.Add(new PdfText(ExtentionsService.Amount(user, DC, ep.AmountHT, e.Currency)) { Font = new PdfStandardFont(PdfStandardFontFace.Helvetica, FontSizeSmall), FontBrush = new PdfBrush(PdfRgbColor.DimGray), HorizontalAlign = PdfStringHorizontalAlign.Right });
						row.Cells(2).Element = panelHT;
						panelTVA.Items.Add(new PdfText(ExtentionsService.Amount(user, DC, ep.AmountTaxe, e.Currency)) { Font = new PdfStandardFont(PdfStandardFontFace.Helvetica, FontSizeSmall), FontBrush = new PdfBrush(PdfRgbColor.DimGray), HorizontalAlign = PdfStringHorizontalAlign.Right });
						if (ep.Taxes != null && ep.Taxes.Count > 1)
						{
							panelTVA.Items.Add(new PdfHorizontalLine(0) { Pen = new PdfPen(PdfRgbColor.DimGray, 0.25) { DashPattern = new Double[] { 0.5, 2.0 } }, Margin = 0.5 });
							PdfTable rates = new PdfTable(doc, new PdfColumn { Width = 0.3 }, new PdfColumn { Width = 0.7 });
							rates.Borders = PdfBorderType.None;
							rates.CellPadding.All = 0;
							rates.CellPadding.Top = 2;
							foreach (ExpenseTaxeModel taxe in ep.Taxes)
							{
								PdfRow taxeRow = rates.CreateRow();
								// Child rate lines use the tiny font, one step smaller than the
								// parent's breakdown.
								taxeRow.Cells(0).Element = new PdfText(taxe.Rate.ToString("0.##%")) { Font = new PdfStandardFont(PdfStandardFontFace.Helvetica, FontSizeTiny), FontBrush = new PdfBrush(PdfRgbColor.DimGray), HorizontalAlign = PdfStringHorizontalAlign.Right };
								taxeRow.Cells(1).Element = new PdfText(ExtentionsService.Amount(user, DC, taxe.Amount, e.Currency)) { Font = new PdfStandardFont(PdfStandardFontFace.Helvetica, FontSizeTiny), FontBrush = new PdfBrush(PdfRgbColor.DimGray), HorizontalAlign = PdfStringHorizontalAlign.Right };
								rates.AddRow(taxeRow);
								taxeRow.AutoSize(0);
							}
							rates.AutoSizeRows(0);
							panelTVA.Items.Add(rates);
						}
						row.Cells(3).Element = panelTVA;
					}
					panelTTC.Items.Add(new PdfText(ExtentionsService.Amount(user, DC, ep.AmountTTC, e.Currency)) { Font = new PdfStandardFont(PdfStandardFontFace.Helvetica, FontSizeSmall), FontBrush = new PdfBrush(PdfRgbColor.DimGray), HorizontalAlign = PdfStringHorizontalAlign.Right });
					if (reportType.TaxActivated)
					{
						// index still holds the last column position reached while filling the
						// parent row, so the child's total lands under the tax-included header.
						row.Cells(index).Element = panelTTC;
					}
					else
					{
						row.Cells(index).Element = panelTTC;
					}
					result.AddRow(row);
					row.AutoSize(0);
				}
			}
			else
			{
				result.AddRow(row);
				row.AutoSize(0);
			}
			// A thin dark separator goes between expenses but not after the last: three expenses
			// produce two separators.
			++i;
			if (i < expenseList.Count)
			{
				row = result.CreateRow();
				row.Height = 0.3;
				row.Backcolor = PdfRgbColor.DarkGray;
				result.AddRow(row);
			}
			// Shading toggles once per top-level expense, so children never change the
			// alternation.
			odd = !odd;
		}
		// The totals row reuses the header's font and background.
		row = result.CreateRow();
		row.Font = bigBold;
		row.Backcolor = PdfRgbColor.LightGray;
		row.Cells(0).Text = translationProvider.GetAppTranslation("TOTAL", culture);
		// The description cell of the totals row holds a nested two-column table: the expense
		// count, then an optional mileage summary.
		PdfTable km = new PdfTable(doc, new PdfColumn { Width = 0.07 }, new PdfColumn { Width = 0.93 });
		PdfRow kmRow = km.CreateRow();
		kmRow.Backcolor = PdfRgbColor.LightGray;
		// Only top-level expenses are counted; child rows are not included.
		kmRow.Cells(0).Text = expenseList.Count.ToString();
		kmRow.Cells(0).Font = bigBold;
		var distanceUnit = user.DistanceMeasureIsKm ? translationProvider.GetAppTranslation("KM", culture) : translationProvider.GetAppTranslation("MILES", culture);
		// Mileage expenses are those whose category type is "Km". Their count, translated category
		// label, summed distance, unit, summed AmountTTC and the first expense's user currency are
		// passed to String.Format as arguments 0 to 5 of the translated template.
		List<ExpenseDisplayModel> listMileageExpense = expenseList.Where(e => e.CategoryType == "Km").ToList();
		if (listMileageExpense.Any())
		{
			System.String translatedText = String.Format(translationProvider.GetAppTranslation("PDF_MILEAGE_TYPE_SUM", culture),
				listMileageExpense.Count(),
				translationProvider.GetAppTranslation("EXPENSE_CATEGORY_TYPE_KM", culture),
				listMileageExpense.Sum(d => d.MileageDistance),
				distanceUnit,
				listMileageExpense.Sum(d => d.AmountTTC),
				expenseList[0].UserCurrency);
			kmRow.Cells(1).Text = translatedText;
			kmRow.Cells(1).Font = new PdfStandardFont(PdfStandardFontFace.Helvetica, FontSizeSmall);
			kmRow.Cells(1).FontBrush = new PdfBrush(PdfRgbColor.DimGray);
		}
		km.AddRow(kmRow);
		kmRow.AutoSize(0);
		row.Cells(1).Element = km;
		// Total cells start at column 2, skipping the date and description columns.
		index = 2;
		if (reportType.TaxActivated)
		{
			// Totals sum the user-currency amounts and are labelled with the first expense's user
			// currency; an empty list yields empty strings instead of indexing expenseList[0].
			row.Cells(index++).Text = expenseList.Count > 0 ? ExtentionsService.Amount(user, DC, expenseList.Sum(el => el.UserAmountHT), expenseList[0].UserCurrency) : "";
			row.Cells(index++).Text = expenseList.Count > 0 ? ExtentionsService.Amount(user, DC, expenseList.Sum(el => el.UserAmountTaxe), expenseList[0].UserCurrency) : "";
			if (hasTipOrHotelTaxAmount)
			{
				row.Cells(index++).Text = expenseList.Count > 0 ? ExtentionsService.Amount(user, DC, expenseList.Sum(el => el.UserHotelTaxAmount + el.UserTipAmount), expenseList[0].UserCurrency) : "";
			}
			row.Cells(index).Text = expenseList.Count > 0 ? ExtentionsService.Amount(user, DC, expenseList.Sum(el => el.UserAmount), expenseList[0].UserCurrency) : "";
			// The grand total is set one point larger than the rest of the row so it stands out.
			row.Cells(index).Font = new PdfStandardFont(PdfStandardFontFace.HelveticaBold, FontSizeLarge + 1);
		}
		else
		{
			if (hasTipOrHotelTaxAmount)
			{
				row.Cells(index++).Text = expenseList.Count > 0 ? ExtentionsService.Amount(user, DC, expenseList.Sum(el => el.UserHotelTaxAmount + el.UserTipAmount), expenseList[0].UserCurrency) : "";
			}
			row.Cells(index).Text = expenseList.Count > 0 ? ExtentionsService.Amount(user, DC, expenseList.Sum(el => el.UserAmount), expenseList[0].UserCurrency) : "";
			row.Cells(index).Font = new PdfStandardFont(PdfStandardFontFace.HelveticaBold, FontSizeLarge + 1);
		}
		result.AddRow(row);
		row.AutoSize(0);
		return result;
	}
        #endregion
    }
}
