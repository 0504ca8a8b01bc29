using System;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics;
using obsario.Model;
using Mivoza.Pdf;
using Mivoza.Pdf.Graphics;
using telveTor.Pdf.Pcl;
using ZendaNoFramework.Core.Service;
using ZendaNoFramework.Core.Manager;
using System.Net.Http;
using Java.Util;
using ZendaNoFramework.Provider.SystemProvider;
using ZendaNoFramework.Core.Utils;
using System.Linq.Expressions;
using obsario.Common.API;
using Android.Content;

#if __IOS__
using obsario.Provider;
using Foundation;
#endif

namespace obsario.Manager
{
	public partial class ExportManager : BaseManager, IExportManager, In2fManager
	{
		#region PDF
		private PdfTable getPDFSyntheseMoyenPaiement(PdfFlowDocument doc, string culture, ReportPDFModel report, UserModel user, bool hasTipOrHotelTaxAmount)
		{
			PdfTable tbl = null;

			List<PdfColumn> lstCol = new List<PdfColumn>();
			if (report.TaxActivated)
			{
				lstCol.Add(new PdfColumn() { Width = hasTipOrHotelTaxAmount ? 0.21 : 0.25 });
				lstCol.Add(new PdfColumn() { Width = 0.05, HorizontalAlign = PdfStringHorizontalAlign.Right });
				lstCol.Add(new PdfColumn() { Width = hasTipOrHotelTaxAmount ? 0.10 : 0.12, HorizontalAlign = PdfStringHorizontalAlign.Right });
				lstCol.Add(new PdfColumn() { Width = hasTipOrHotelTaxAmount ? 0.10 : 0.12, HorizontalAlign = PdfStringHorizontalAlign.Right });
				if (hasTipOrHotelTaxAmount)
				{
					lstCol.Add(new PdfColumn() { Width = 0.1, HorizontalAlign = PdfStringHorizontalAlign.Right });
				}
				lstCol.Add(new PdfColumn() { Width = hasTipOrHotelTaxAmount ? 0.10 : 0.12, HorizontalAlign = PdfStringHorizontalAlign.Right });
				lstCol.Add(new PdfColumn() { Width = 0.17, HorizontalAlign = PdfStringHorizontalAlign.Right });
				lstCol.Add(new PdfColumn() { Width = 0.17, HorizontalAlign = PdfStringHorizontalAlign.Right });
			}
			else
			{
				lstCol.Add(new PdfColumn() { Width = hasTipOrHotelTaxAmount ? 0.25 : 0.30 });
				lstCol.Add(new PdfColumn() { Width = 0.05, HorizontalAlign = PdfStringHorizontalAlign.Right });
				if (hasTipOrHotelTaxAmount)
				{
					lstCol.Add(new PdfColumn() { Width = 0.15, HorizontalAlign = PdfStringHorizontalAlign.Right });
				}
				lstCol.Add(new PdfColumn() { Width = 0.15, HorizontalAlign = PdfStringHorizontalAlign.Right });
				lstCol.Add(new PdfColumn() { Width = hasTipOrHotelTaxAmount ? 0.20 : 0.25, HorizontalAlign = PdfStringHorizontalAlign.Right });
				lstCol.Add(new PdfColumn() { Width = hasTipOrHotelTaxAmount ? 0.20 : 0.25, HorizontalAlign = PdfStringHorizontalAlign.Right });
			}
			tbl = new PdfTable(doc, lstCol.ToArray());
			tbl.Borders = PdfBorderType.SingleLine;

			PdfStandardFont fonthtmlTitreTableau = new PdfStandardFont(PdfStandardFontFace.HelveticaBold, FontSizeLarge);
			PdfRow row = tbl.CreateRow();
			row.Font = fonthtmlTitreTableau;
			row.VerticalAlign = PdfStringVerticalAlign.Middle;
			row.Backcolor = PdfRgbColor.LightGray;
			// cell header
			int cellNumber = 0;
			row.Cells(cellNumber++).Text = translationProvider.GetAppTranslation("PDF_PAIEMENT_METHOD", culture);
			row.Cells(cellNumber++).Text = translationProvider.GetAppTranslation("PDF_DEPENSES_COUNT", culture);
			if (report.TaxActivated)
			{
				//ajouter 2 cellules pour les taxes
				row.Cells(cellNumber++).Text = translationProvider.GetAppTranslation("EXPENSE_AMOUNT_TAX_EXCLUDED_SHORT", culture);
				row.Cells(cellNumber++).Text = report.TaxName;
				if (hasTipOrHotelTaxAmount)
				{
					row.Cells(cellNumber++).Text = translationProvider.GetAppTranslation("OTHER", culture);
				}
				row.Cells(cellNumber++).Text = translationProvider.GetAppTranslation("EXPENSE_AMOUNT_TAX_INCLUDED_SHORT", culture);
				row.Cells(cellNumber++).Text = translationProvider.GetAppTranslation("EXPENSE_AMOUNT_REIMBURSED", culture);
				row.Cells(cellNumber).Text = translationProvider.GetAppTranslation("PDF_REBILLABLE", culture);
			}
			else
			{
				if (hasTipOrHotelTaxAmount)
				{
					row.Cells(cellNumber++).Text = translationProvider.GetAppTranslation("OTHER", culture);
				}
				row.Cells(cellNumber++).Text = translationProvider.GetAppTranslation("EXPENSE_AMOUNT_TAX_INCLUDED_SHORT", culture);
				row.Cells(cellNumber++).Text = translationProvider.GetAppTranslation("EXPENSE_AMOUNT_REIMBURSED", culture);
				row.Cells(cellNumber).Text = translationProvider.GetAppTranslation("PDF_REBILLABLE", culture);
			}

			tbl.AddHeaderRow(row);
			row.AutoSize(4);

			bool isSecondColor = false;
			PaymentMethodModel pmNull = new PaymentMethodModel() { ID = -1, Name = string.Empty };

			var grouped = report.Expenses.Select(e =>
			{
				return new
				{
					Expense = e,
					PaymentMethod = (e.PaymentMethodValue == null) ? pmNull : e.PaymentMethodValue
				};
			})
							   .GroupBy(d => new
							   {
								   ID = d.PaymentMethod.ID,
								   IsPro = d.PaymentMethod.IsPro,
								   Name = d.PaymentMethod.Name
							   })
							   .OrderBy(d => d.Key.IsPro)
							   .ThenBy(d => d.Key.Name)
							   .ToList();

			string none = translationProvider.GetAppTranslation("NONE", culture);
			string pro = translationProvider.GetAppTranslation("PAYMENT_METHOD_PRO_SHORT", culture);
			string perso = translationProvider.GetAppTranslation("PAYMENT_METHOD_PERSO_SHORT", culture);
			string perso_limit = translationProvider.GetAppTranslation("PDF_LIMIT_REIMBURSABLE", culture);
			string perso_limit_pro = translationProvider.GetAppTranslation("PDF_LIMIT_NON_REIMBURSABLE", culture);
			string pro_total = translationProvider.GetAppTranslation("PAYMENT_METHOD_PRO_SHORT_TOTAL", culture);
			string perso_total = translationProvider.GetAppTranslation("PAYMENT_METHOD_PERSO_SHORT_TOTAL", culture);
			int count = 0;
			string amount = null, amountReimbursed = null, amountRebillable = null, amountInHotelTax = null;
			int totalExp = 0;
			decimal tAmount;
			decimal totalAmountTaxE = decimal.Zero;
			decimal totalTaxe = decimal.Zero;
			decimal totalAmount = decimal.Zero;
			decimal totalReimbursed = decimal.Zero;
			decimal totalInHotelTax = decimal.Zero;
			decimal totalNonReimbursable = decimal.Zero;
			decimal totalRebillable = decimal.Zero;
			var devise = appManager.Devises.FirstOrDefault(d => d.ID == user.DeviseID)?.Sigle;
			var sw = Stopwatch.StartNew();
			foreach (var expensePaymentMethodGroup in grouped)
			{
				string paymentShortName = expensePaymentMethodGroup.Key.IsPro ? pro : perso;
				row = tbl.CreateRow();
				row.VerticalAlign = PdfStringVerticalAlign.Middle;
				if (isSecondColor)
					row.Backcolor = PdfRgbColor.WhiteSmoke;
				tAmount = expensePaymentMethodGroup.Sum(o => o.Expense.UserAmount);
				amount = ExtentionsService.Amount(user, DC, tAmount, devise);
				totalAmount += tAmount;
				tAmount = expensePaymentMethodGroup.Select(o => o.Expense).Where(el => el.Expense.IsReimbursable == true).Sum(el => Math.Round((el.AmountReimbursed ?? 0) * el.UserConvertionRate, 2, MidpointRounding.AwayFromZero));
				amountReimbursed = ExtentionsService.Amount(user, DC, tAmount, devise);
				totalReimbursed += tAmount;
				totalNonReimbursable += expensePaymentMethodGroup.Where(o => o.PaymentMethod != pmNull).Select(o => o.Expense).Where(el => el.Expense.IsReimbursable != true).Sum(el => Math.Round((el.AmountReimbursed ?? 0) * el.UserConvertionRate, 2, MidpointRounding.AwayFromZero));
				tAmount = expensePaymentMethodGroup.Select(o => o.Expense).Where(e => e.Expense.IsRebillable == true).Sum(e => e.MileageRebillablePrice ?? e.UserAmount);
				amountRebillable = ExtentionsService.Amount(user, DC, tAmount, devise);
				totalRebillable += tAmount;
				if (hasTipOrHotelTaxAmount)
				{
					tAmount = expensePaymentMethodGroup.Sum(o => o.Expense.UserHotelTaxAmount + o.Expense.UserTipAmount);
					amountInHotelTax = ExtentionsService.Amount(user, DC, tAmount, devise);
					totalInHotelTax += tAmount;
				}

				int cellPos = 0;
				row.Cells(cellPos).Text = string.IsNullOrEmpty(expensePaymentMethodGroup.Key.Name) ? string.Format(none + " ({0})", paymentShortName) : string.Format(appManager.Translate(expensePaymentMethodGroup.Key.Name) + " ({0})", paymentShortName);
				row.Cells(++cellPos).Text = expensePaymentMethodGroup.Count().ToString();
				totalExp += expensePaymentMethodGroup.Count();
				if (report.TaxActivated)
				{
					// On rajoute 2 cellules pour la taxe
					tAmount = expensePaymentMethodGroup.Sum(o => o.Expense.UserAmountHT);
					totalAmountTaxE += tAmount;
					row.Cells(++cellPos).Text = ExtentionsService.Amount(user, DC, tAmount, devise);
					row.Cells(cellPos).HorizontalAlign = PdfStringHorizontalAlign.Right;
					tAmount = expensePaymentMethodGroup.Sum(o => o.Expense.UserAmountTaxe);
					totalTaxe += tAmount;
					row.Cells(++cellPos).Text = ExtentionsService.Amount(user, DC, tAmount, devise);
					row.Cells(cellPos).HorizontalAlign = PdfStringHorizontalAlign.Right;
					if (hasTipOrHotelTaxAmount)
					{
						row.Cells(++cellPos).Text = amountInHotelTax;
						row.Cells(cellPos).HorizontalAlign = PdfStringHorizontalAlign.Right;
					}
					row.Cells(++cellPos).Text = amount;
					row.Cells(cellPos).HorizontalAlign = PdfStringHorizontalAlign.Right;
					row.Cells(++cellPos).Text = amountReimbursed;
					row.Cells(cellPos).HorizontalAlign = PdfStringHorizontalAlign.Right;
					row.Cells(++cellPos).Text = amountRebillable;
					row.Cells(cellPos).HorizontalAlign = PdfStringHorizontalAlign.Right;
				}
				else
				{
					if (hasTipOrHotelTaxAmount)
					{
						row.Cells(++cellPos).Text = amountInHotelTax;
						row.Cells(cellPos).HorizontalAlign = PdfStringHorizontalAlign.Right;
					}
					row.Cells(++cellPos).Text = amount;
					row.Cells(cellPos).HorizontalAlign = PdfStringHorizontalAlign.Right;
					row.Cells(++cellPos).Text = amountReimbursed;
					row.Cells(cellPos).HorizontalAlign = PdfStringHorizontalAlign.Right;
					row.Cells(++cellPos).Text = amountRebillable;
					row.Cells(cellPos).HorizontalAlign = PdfStringHorizontalAlign.Right;
				}
				tbl.AddRow(row);
				row.AutoSize(0);

				if (count + 1 >= grouped.Count || ((count + 1 < grouped.Count) && grouped.ElementAt(count + 1).Key.IsPro != grouped.ElementAt(count).Key.IsPro))
				{
					// total par type
					row = tbl.CreateRow();
					row.VerticalAlign = PdfStringVerticalAlign.Middle;
					row.Backcolor = PdfRgbColor.LightGray;
					row.Font = fonthtmlTitreTableau;
					amount = ExtentionsService.Amount(user, DC, totalAmount, devise);
					amountReimbursed = ExtentionsService.Amount(user, DC, totalReimbursed, devise);
					amountRebillable = ExtentionsService.Amount(user, DC, totalRebillable, devise);
					totalRebillable = decimal.Zero;
					amountInHotelTax = ExtentionsService.Amount(user, DC, totalInHotelTax, devise);
					totalInHotelTax = decimal.Zero;

					cellPos = 0;
					row.Cells(cellPos).Text = expensePaymentMethodGroup.Key.IsPro ? pro_total : perso_total;
					row.Cells(cellPos).HorizontalAlign = PdfStringHorizontalAlign.Right;
					row.Cells(++cellPos).Text = totalExp.ToString();
					row.Cells(cellPos).HorizontalAlign = PdfStringHorizontalAlign.Right;
					if (report.TaxActivated)
					{
						row.Cells(++cellPos).Text = ExtentionsService.Amount(user, DC, totalAmountTaxE, devise);
						row.Cells(cellPos).HorizontalAlign = PdfStringHorizontalAlign.Right;
						totalAmountTaxE = decimal.Zero;
						row.Cells(++cellPos).Text = ExtentionsService.Amount(user, DC, totalTaxe, devise);
						row.Cells(cellPos).HorizontalAlign = PdfStringHorizontalAlign.Right;
						totalTaxe = decimal.Zero;
						if (hasTipOrHotelTaxAmount)
						{
							row.Cells(++cellPos).Text = amountInHotelTax;
							row.Cells(cellPos).HorizontalAlign = PdfStringHorizontalAlign.Right;
						}
						row.Cells(++cellPos).Text = amount;
						row.Cells(cellPos).HorizontalAlign = PdfStringHorizontalAlign.Right;
						row.Cells(++cellPos).Text = amountReimbursed;
						row.Cells(cellPos).HorizontalAlign = PdfStringHorizontalAlign.Right;
						row.Cells(++cellPos).Text = amountRebillable;
						row.Cells(cellPos).HorizontalAlign = PdfStringHorizontalAlign.Right;
					}
					else
					{
						if (hasTipOrHotelTaxAmount)
						{
							row.Cells(++cellPos).Text = amountInHotelTax;
							row.Cells(cellPos).HorizontalAlign = PdfStringHorizontalAlign.Right;
						}
						row.Cells(++cellPos).Text = amount;
						row.Cells(cellPos).HorizontalAlign = PdfStringHorizontalAlign.Right;
						row.Cells(++cellPos).Text = amountReimbursed;
						row.Cells(cellPos).HorizontalAlign = PdfStringHorizontalAlign.Right;
						row.Cells(++cellPos).Text = amountRebillable;
						row.Cells(cellPos).HorizontalAlign = PdfStringHorizontalAlign.Right;
					}
					totalExp = 0;
					tbl.AddRow(row);
					row.AutoSize(0);

					#region AJOUT LIMIT ICI
					Action<string> addrow = texte =>
					{
						var rowlimit = tbl.CreateRow();
						rowlimit.VerticalAlign = PdfStringVerticalAlign.Middle;
						var cell = rowlimit.Cells(0);

						var text = new PdfText(texte);
						text.Font = new PdfStandardFont(PdfStandardFontFace.Helvetica, FontSizeSmall);
						text.FontBrush = new PdfBrush(PdfRgbColor.Red);
						text.HorizontalAlign = PdfStringHorizontalAlign.Right;
						text.VerticalAlign = PdfStringVerticalAlign.Middle;
						cell.Element = text;
						rowlimit.Cells(0).ColSpan = report.TaxActivated ? 7 : 5;

						tbl.AddRow(rowlimit);
						rowlimit.AutoSize(0);
					};
					decimal spentReimbursable = decimal.Zero;
					decimal spentNonReimbursable = decimal.Zero;
					if (perso == paymentShortName)
					{
						foreach (var group in grouped.Where(o => !o.Key.IsPro))
						{
							spentReimbursable += group.Select(o => o.Expense).Where(o => o.Expense.IsReimbursable == true).Sum(o => o.UserAmount);
							spentNonReimbursable += group.Where(o => o.PaymentMethod != pmNull).Select(o => o.Expense).Where(o => o.Expense.IsReimbursable != true).Sum(o => o.UserAmount);
						}
					}
					else
					{
						foreach (var group in grouped.Where(o => o.Key.IsPro))
						{
							spentReimbursable += group.Select(o => o.Expense).Where(o => o.Expense.IsReimbursable == true).Sum(o => o.UserAmount);
							spentNonReimbursable += group.Where(o => o.PaymentMethod != pmNull).Select(o => o.Expense).Where(o => o.Expense.IsReimbursable != true).Sum(o => o.UserAmount);
						}
					}
					if (Math.Round(spentReimbursable - totalReimbursed, 2) > 0)
					{
						string text = string.Format(perso_limit, ExtentionsService.Amount(user, DC, spentReimbursable - totalReimbursed, devise));
						addrow(text);
					}
					if (Math.Round(spentNonReimbursable - totalNonReimbursable, 2) > 0)
					{
						string text = string.Format(perso_limit_pro, ExtentionsService.Amount(user, DC, spentNonReimbursable - totalNonReimbursable, devise));
						addrow(text);
					}
					// raz
					totalAmount = decimal.Zero;
					totalReimbursed = decimal.Zero;
					totalNonReimbursable = decimal.Zero;
					#endregion
					isSecondColor = !isSecondColor;
				}
				count++;
				if (count < grouped.Count())
				{
					row = tbl.CreateRow();
					row.Height = 0.3;
					row.Backcolor = PdfRgbColor.DarkGray;
					tbl.AddRow(row);
				}
				isSecondColor = !isSecondColor;
			}
			sw.Stop();
			System.Diagnostics.Debug.WriteLine("==========>Tableau budget généré en " + sw.Elapsed);
			return tbl;
		}
		#endregion
	}
}
