/*
 * Builds a one-row, two-column summary table for the bottom of an expense PDF, in two overloads:
 * one for a plain list of display models and one for a report. The left cell shows a translated
 * professional-payment label when at least one expense is professional; otherwise it is blank. The
 * right cell shows the translated total-reimbursable label, filled with the formatted sum and the
 * first expense's user currency. When advance payment is on, the right cell uses the label that
 * marks the total as before the advance.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using ZendaNoFramework.Droid;
using telveTor.Pdf.Pcl;
using Mivoza.Pdf.Graphics;

using obsario;
using obsario.Model;
using obsario.Dto;
using obsario.Service;
using obsario.Common.Enum;
using obsario.Droid.Common;
using ZendaNoFramework.Core;
using ZendaNoFramework.Droid.Attributes;
using obsario.Validation;
using Android.Graphics;
using Android.Util;
using Android.Media;

using obsario.Common;
using System.Net.Http;
using obsario.WebService;
using Newtonsoft.Json;
using ZendaNoFramework.Core.Extension;
using obsario.Model.Enum;
using obsario.Service.FileService;
using ICSharpCode.SharpZipLib.Zip;
using obsario.Model.Protocol;

namespace obsario.Manager
{
    public partial class ExportManager : BaseManager, IExportManager, In2fManager
    {
        /**
         * Returns summarizein a table
         * 
         * @param PdfDocument The pdf
         * @param culture     The culture user
         * @param expenseList The list of expense
         * @param user        The user
         *             
         * @return PdfTable
         */
        private PdfTable getPDFExpenseListSummarize(PdfFlowDocument doc, string culture, List<ExpenseDisplayModel> expenseList, UserModel user, bool hasAdvancePaymentActivated)
        {
            // The two columns each take half the width, so the label sits flush left and the total
            // flush right.
            PdfTable table = new PdfTable(doc, new PdfColumn[] {
                new PdfColumn() { Width = 0.5, HorizontalAlign = PdfStringHorizontalAlign.Left },
                new PdfColumn() { Width = 0.5, HorizontalAlign = PdfStringHorizontalAlign.Right }
            });
            PdfRow summRow = table.CreateRow();

            // Summarize
            // 1 -> PRO Payment 
            if (expenseList.Any(el => el.IsProPayment) == false)
            {
                // The cell gets empty text instead of being left unset, so the row still has an
                // element in both columns.
                summRow.Cells(0).Element = new PdfText("");
            }
            else
            {
                summRow.Cells(0).Element = new PdfText(translationProvider.GetAppTranslation("PDF_PRO_PAIEMENT", culture)) { Font = new PdfStandardFont(PdfStandardFontFace.Helvetica, FontSizeSmall) };
            };

            // 2 -> Total reimbursable
            var currentLabel = hasAdvancePaymentActivated ? "PDF_TOTAL_REIMBURSABLE_BEFORE_ADVANCE" : "PDF_TOTAL_REIMBURSABLE";
            // Each reimbursable expense is converted to the user's currency and rounded to two
            // decimals before summing. For example, two expenses of 0.125 at rate 1 give 0.13 +
            // 0.13 = 0.26, not 0.25. A missing reimbursed amount counts as zero. An empty list
            // sums to 0 with an empty currency, and only the first expense's currency is shown.
            summRow.Cells(1).Text = String.Format(translationProvider.GetAppTranslation(currentLabel, culture), 
				ExtentionsService.Amount(user, DC, expenseList.Where(el => el.IsReimbursable).Sum(el => Math.Round(el.AmountReimbursed.GetValueOrDefault() * el.UserConvertionRate, 2, MidpointRounding.AwayFromZero))), 
				expenseList.Count > 0 ? expenseList[0].UserCurrency : "");
			// The row is added to the table before AutoSize runs on it.
			table.AddRow(summRow);

            // Set size
            summRow.AutoSize(0);
            return table;
        }

        /**
         * Returns summarizein a table
         * 
         * @param PdfDocument The pdf
         * @param culture     The culture user
         * @param report      The report
         * @param user        The user
         *             
         * @return PdfTable
         */
        private PdfTable getPDFExpenseListSummarize(PdfFlowDocument doc, string culture, ReportPDFModel report, UserModel user, bool hasAdvancePaymentActivated)
        {
            // Same layout as the list overload, but the data comes from the report's expenses.
            PdfTable table = new PdfTable(doc, new PdfColumn[] {
                new PdfColumn() { Width = 0.5, HorizontalAlign = PdfStringHorizontalAlign.Left },
                new PdfColumn() { Width = 0.5, HorizontalAlign = PdfStringHorizontalAlign.Right }
            });
            PdfRow summRow = table.CreateRow();

            // Summarize
            // 1 -> PRO Payment 
            if (report.Expenses.Any(el => el.PaymentMethodValue?.IsPro ?? false) == false)
            {
                // An expense with no payment method counts as not professional, so this blank
                // branch is taken when no expense has a professional method.
                summRow.Cells(0).Element = new PdfText("");
            }
            else
            {
                summRow.Cells(0).Element = new PdfText(translationProvider.GetAppTranslation("PDF_PRO_PAIEMENT", culture)) { Font = new PdfStandardFont(PdfStandardFontFace.Helvetica, FontSizeSmall) };
            };

            // 2 -> Total reimbursable
            var currentLabel = hasAdvancePaymentActivated ? "PDF_TOTAL_REIMBURSABLE_BEFORE_ADVANCE" : "PDF_TOTAL_REIMBURSABLE";
            // Here reimbursability comes from the nested expense, and a null flag counts as not
            // reimbursable. Rounding, summing and the currency taken from the first expense work
            // as in the list overload.
            summRow.Cells(1).Text = String.Format(translationProvider.GetAppTranslation(currentLabel, culture), 
				ExtentionsService.Amount(user, DC, report.Expenses.Where(el => el.Expense.IsReimbursable.GetValueOrDefault()).Sum(el => Math.Round(el.AmountReimbursed.GetValueOrDefault() * el.UserConvertionRate, 2, MidpointRounding.AwayFromZero))), 
				report.Expenses.Count > 0 ? report.Expenses[0].UserCurrency : "");
			table.AddRow(summRow);

            // Set size
            summRow.AutoSize(0);
            return table;
        }
    }
}
