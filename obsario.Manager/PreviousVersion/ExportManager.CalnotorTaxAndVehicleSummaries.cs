/*
 * Builds two summary tables for a PDF expense report. getPDFSyntheseTaxeCalnotor groups the
 * report's expenses into tax-rate buckets, converting every amount into company currency with each
 * expense's own conversion rate, then renders one row per rate and a totals row.
 * getPDFSyntheseVehicules lists each vehicle used in mileage expenses, with the distance claimed
 * in the given list and the distance done up to the latest expense date. If there is nothing to
 * list, it returns a one-line message table instead. Both methods only build and return a PdfTable
 * from the passed document.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using telveTor.Pdf.Pcl;
using Mivoza.Pdf.Graphics;
using obsario.Model;

namespace obsario.Manager
{
  public partial class ExportManager : BaseManager, IExportManager, In2fManager
  {
    #region PDF
    #region Syntheses PDF
    private PdfTable getPDFSyntheseTaxeCalnotor(PdfFlowDocument doc, ReportPDFModel report, UserModel user)
    {
      // Four columns: rate, base excluding tax, tax amount and amount including tax. The widths
      // are fractions that sum to 1.
      var rateTable = new PdfTable(doc, new PdfColumn[] { new PdfColumn { Width = 0.16 }, new PdfColumn { Width = 0.28, HorizontalAlign = PdfStringHorizontalAlign.Right }, new PdfColumn { Width = 0.28, HorizontalAlign = PdfStringHorizontalAlign.Right }, new PdfColumn { Width = 0.28, HorizontalAlign = PdfStringHorizontalAlign.Right } });
      rateTable.Borders = PdfBorderType.All;
      var overallFont = new PdfStandardFont(PdfStandardFontFace.HelveticaBold, FontSizeLarge);

      var rh = rateTable.CreateRow();
      rh.Font = overallFont;
      rh.VerticalAlign = PdfStringVerticalAlign.Middle;
      rh.Backcolor = PdfRgbColor.LightGray;
      rh.Cells(0).Text = "Mwst-Satz";
      rh.Cells(1).Text = "Basis\r\nO. Mwst";
      rh.Cells(2).Text = "Mwst\r\nBetrag";
      rh.Cells(3).Text = "Betrag\r\nInkl. Mwst.";
      rateTable.AddHeaderRow(rh);
      rh.AutoSize(4);

      List<ExpenseTaxeModel> taxes = new List<ExpenseTaxeModel>();
      // Distinct category for each expense
      var distinctCategory = report.Expenses.Where(e => e.Expense.ExpenseCategoryID != 0).GroupBy(e => e.Expense.ExpenseCategoryID).Select(e=> new ExpenseCategoryModel {
                    ID = e.Key.GetValueOrDefault(),
                    Type = e.FirstOrDefault()?.CategoryType,
                    TradCode = e.FirstOrDefault()?.CategoryType,
                    AccountingAccount = e.FirstOrDefault()?.CategoryAccountingAccount
                }).ToList();
      
      var otherExpenses= report.Expenses;
      // Every amount cell uses the currency code of the first expense that has one, or null if
      // none does.
      var currencyISO = report.Expenses.FirstOrDefault(e => e.CompanyCurrency != null)?.CompanyCurrency;
     
      // Calculate the sum of the taxes for every expense
      foreach (var expense in report.Expenses)
      {
        // Each expense's amounts are multiplied by its own CompanyConvertionRate, so all buckets
        // add up in company currency.
        decimal rate = expense.CompanyConvertionRate;
        // With exactly one positive tax at a positive rate, the base is the expense's AmountHT.
        // Example: AmountHT 100 and tax 20 at rate 0.2, with conversion 1.1, give base 110 and tax
        // 22 in the 0.2 bucket.
        if (expense.Taxes.Count(t => t.Amount > 0 && t.Rate > 0) == 1)
        {
          decimal? amountExpense = expense.AmountHT * rate;
          decimal taxeExpense = expense.Taxes.First(tr => tr.Amount > 0 && tr.Rate > 0).Amount * rate;
          // Buckets are matched by exact Rate equality, so each distinct rate yields one row. A
          // bucket's AmountTTC holds the converted base, not an amount including tax.
          var taxe = taxes.FirstOrDefault(t => t.Rate == expense.Taxes.First(tr => tr.Amount > 0 && tr.Rate > 0).Rate);
          if (taxe == null)
            taxes.Add(new ExpenseTaxeModel { Amount = taxeExpense, Rate = expense.Taxes.First(tr => tr.Amount > 0 && tr.Rate > 0).Rate, AmountTTC = amountExpense });
          else
          {
            taxe.Amount += taxeExpense;
            taxe.AmountTTC += amountExpense;
          }
        }
        else
        {
          // Otherwise, each positive tax gets its base computed back as tax divided by rate.
          // Example: tax 5.5 at rate 0.055, with conversion 1, gives base 100.
          foreach (var taxe in expense.Taxes.Where(t => t.Amount > 0))
          {
            var tax = taxes.FirstOrDefault(t => t.Rate == taxe.Rate);
            decimal taxeExpense = taxe.Amount * rate / taxe.Rate;
            if (tax == null)
              taxes.Add(new ExpenseTaxeModel { Amount = taxe.Amount * rate, Rate = taxe.Rate, AmountTTC = taxeExpense });
            else
            {
              tax.Amount += taxe.Amount * rate;
              tax.AmountTTC += taxeExpense;
            }
          }
        }
      }

      // Add to taxes the other expeses
      var otherExpensesList = otherExpenses.Where(e => e.Taxes == null || !e.Taxes.Any() || e.Taxes.All(t => t.Rate == 0));
      // Expenses with no taxes, or only zero rates, go into one extra rate-0 bucket whose Amount
      // holds their converted amount including tax. This bucket is added even when the sum is 0,
      // so the table always has a 0% row.
      taxes.Add(new ExpenseTaxeModel { Amount = otherExpensesList.Sum(e => e.Expense.AmountTTC * e.CompanyConvertionRate).GetValueOrDefault(), Rate = 0 });

      
      decimal totalAmount = 0;
      decimal totalTax = 0;
      decimal totalAmountTTC = 0;
      // Descending order puts the highest rate first and the 0% bucket last.
      foreach (var taxe in taxes.OrderByDescending(t => t.Rate))
      {
        decimal rate = taxe.Rate;
        // Only the tax is rounded, to 2 decimals with midpoints away from zero (2.345 becomes
        // 2.35). For the 0% bucket the rounded Amount serves as the base, because that bucket
        // stores its total in Amount. Other bases stay unrounded.
        decimal taxeAmount = Math.Round(taxe.Amount, 2, MidpointRounding.AwayFromZero);
        decimal amount = rate == 0 ? taxeAmount : taxe.AmountTTC.GetValueOrDefault();
        var rh2 = rateTable.CreateRow();
        rh2.VerticalAlign = PdfStringVerticalAlign.Middle;
        // Rates are stored as fractions, so 0.2 prints as 20% and 0.055 as 5.5%.
        rh2.Cells(0).Text = rate.ToString("0.##%");
        rh2.Cells(1).Text = user.Amount(DC, amount, currencyISO);
        totalAmount += amount;
        // Untaxed rows show a dash for the tax and repeat the amount as the inclusive total.
        if (rate == 0)
        {
          rh2.Cells(2).Text = "-";
          rh2.Cells(3).Text = user.Amount(DC, amount, currencyISO);
          totalAmountTTC += amount;
        }
        else
        {
          rh2.Cells(2).Text = user.Amount(DC, taxeAmount, currencyISO);
          totalTax += taxeAmount;
          rh2.Cells(3).Text = user.Amount(DC, amount + taxeAmount, currencyISO);
          totalAmountTTC += amount + taxeAmount;
        }
        rateTable.AddRow(rh2);
        rh2.AutoSize();
      }
      // The totals row leaves the rate cell empty and uses a font one point larger. Its totals add
      // up the values shown in the rows above.
      rh = rateTable.CreateRow();
      rh.Font = overallFont;
      rh.Backcolor = PdfRgbColor.LightGray;
      rh.Cells(1).Text = user.Amount(DC, totalAmount, currencyISO);
      rh.Cells(1).Font = new PdfStandardFont(PdfStandardFontFace.HelveticaBold, FontSizeLarge + 1);
      rh.Cells(2).Text = user.Amount(DC, totalTax, currencyISO);
      rh.Cells(2).Font = new PdfStandardFont(PdfStandardFontFace.HelveticaBold, FontSizeLarge + 1);
      rh.Cells(3).Text = user.Amount(DC, totalAmountTTC, currencyISO);
      rh.Cells(3).Font = new PdfStandardFont(PdfStandardFontFace.HelveticaBold, FontSizeLarge + 1);
      rateTable.AddRow(rh);
      rh.AutoSize();
      return rateTable;
    }

    private PdfTable getPDFSyntheseVehicules(PdfFlowDocument doc, string culture, List<ExpenseDisplayModel> expenseList , UserModel user)
    {
      PdfTable vehiclesTable = null;
      // Categories are fetched for the list's distinct CategoryIDs. Only the first category of
      // type "Km" selects mileage expenses, and expenses without a vehicle ID are dropped.
      var categoryList = categoryProvider.GetCategories(expenseList.Select(e => (int?)e.CategoryID).Distinct(), false);
      if (categoryList.Any(c => c.Type == "Km"))
      {
        var cat = categoryList.FirstOrDefault(c => c.Type == "Km");
        var vehicleExpenses = expenseList.Where(e => e.CategoryID == cat.ID && e.MileageVehiculeID != null);
        if (vehicleExpenses.Any())
        {
          // The unit label is KM only when DistanceMeasureIsKm is true; false or null gives MILES.
          var km = user.DistanceMeasureIsKm == true ? translationProvider.GetAppTranslation("KM", culture) : translationProvider.GetAppTranslation("MILES", culture);
          // This is the year end of the latest dated mileage expense; a latest expense in March
          // gives 31 December of that year. It is null when no mileage expense has a date.
          var reportDate = vehicleExpenses.Any(e => e.Date != null) ? (DateTime?)new DateTime(vehicleExpenses.Max(e => e.Date).Value.Year, 12, 31) : null;
          
          vehiclesTable = new PdfTable(doc, new PdfColumn[] { new PdfColumn { Width = 0.45 }, new PdfColumn { Width = 0.3, HorizontalAlign = PdfStringHorizontalAlign.Right }, new PdfColumn { Width = 0.25, HorizontalAlign = PdfStringHorizontalAlign.Right } });
          vehiclesTable.Borders = PdfBorderType.All;
          var overallFont = new PdfStandardFont(PdfStandardFontFace.HelveticaBold, FontSizeLarge);
          var rh = vehiclesTable.CreateRow();
          rh.Font = overallFont;
          rh.VerticalAlign = PdfStringVerticalAlign.Middle;
          rh.Backcolor = PdfRgbColor.LightGray;
          rh.Cells(0).Text = translationProvider.GetAppTranslation("VEHICLE", culture);
          rh.Cells(1).Text = string.Format(translationProvider.GetAppTranslation("PDF_VEHICLE_DISTANCE_IN_REPORT", culture), km);
          // The third header shows the unit followed by that year, or the unit alone when the date
          // is null.
          rh.Cells(2).Text = km + (reportDate != null ? " " + reportDate.Value.Year.ToString() : string.Empty);
          vehiclesTable.AddHeaderRow(rh);
          rh.AutoSize(8);
          // Flipped after each vehicle so that alternate rows get a WhiteSmoke background. It
          // flips even when a vehicle's row is not added.
          var pair = false;
          foreach (var vehicleID in vehicleExpenses.Select(e => e.MileageVehiculeID.Value).Distinct())
          {
            rh = vehiclesTable.CreateRow();
            if (pair)
              rh.Backcolor = PdfRgbColor.WhiteSmoke;
            rh.VerticalAlign = PdfStringVerticalAlign.Middle;
            var vehicle = getVehicle(vehicleID);
            string vehicleName = string.Empty;
            // The name is make and model joined by a space, then the registration on a new line.
            // Missing parts are skipped without leaving stray separators.
            if (!string.IsNullOrEmpty(vehicle.Marque))
              vehicleName = vehicle.Marque;
            if(!string.IsNullOrEmpty(vehicle.Modele))
              vehicleName += (string.IsNullOrEmpty(vehicleName) ? string.Empty : " ") + vehicle.Modele;
            if(!string.IsNullOrEmpty(vehicle.Immatriculation))
              vehicleName += (string.IsNullOrEmpty(vehicleName) ? string.Empty : "\r\n") + vehicle.Immatriculation;
            rh.Cells(0).Element = new PdfText(vehicleName) { Font = new PdfStandardFont(PdfStandardFontFace.Helvetica, FontSizeNormal) };
            // The report distance adds the deducted distance when present, else the raw distance,
            // over this vehicle's expenses that have a raw distance.
            var distanceTotal = vehicleExpenses.Where(e => e.MileageVehiculeID == vehicleID && e.MileageDistance != null).Sum(e => e.MileageDistanceDeducted ?? e.MileageDistance);
            rh.Cells(1).Element = new PdfText(distanceTotal.ToString()) { Font = new PdfStandardFont(PdfStandardFontFace.Helvetica, FontSizeNormal), HorizontalAlign = PdfStringHorizontalAlign.Right };
            
            // The cutoff date is the latest date across the whole expenseList, not only the
            // mileage expenses. When no expense has a date, the vehicle's row is never added to
            // the table.
            var maxDateExpense = expenseList.Max(e => e.Date);

            if (maxDateExpense!=null)
            {
              decimal? reportDistance = expenseManager.GetDistanceDone(vehicleID, maxDateExpense.Value, user.ID, null);
              // The vehicle's initial personal kilometres are added only when its initial period
              // equals the report year and it has a scale ID. A null distance done is replaced by
              // that initial value.
              if (vehicle.VehiculePersoPeriodeInit == reportDate?.Year && vehicle.VehiculeBaremKmID != null && vehicle.VehiculePersoNbKmInit != null)
                reportDistance = reportDistance == null ? vehicle.VehiculePersoNbKmInit : reportDistance + vehicle.VehiculePersoNbKmInit;              
              rh.Cells(2).Element = new PdfText(reportDistance.ToString()) { Font = new PdfStandardFont(PdfStandardFontFace.Helvetica, FontSizeNormal), HorizontalAlign = PdfStringHorizontalAlign.Right };         
              rh.AutoSize();
              vehiclesTable.AddRow(rh);
            }
            pair = !pair;
          }
        }
      }
      // Reached when there is no Km category or no mileage expense with a vehicle. It builds a
      // borderless single-cell table holding a translated grey italic message.
      if (vehiclesTable == null)
      {
        vehiclesTable = new PdfTable(doc, new PdfColumn[] { new PdfColumn { Width = 0.9 } });
        vehiclesTable.Borders = PdfBorderType.None;
        var rh = vehiclesTable.CreateRow();
        rh.Font = new PdfStandardFont(PdfStandardFontFace.HelveticaOblique, FontSizeLarge);
        rh.FontBrush = new PdfBrush(PdfRgbColor.DimGray);
        rh.VerticalAlign = PdfStringVerticalAlign.Middle;
        rh.Cells(0).Text = translationProvider.GetAppTranslation("PDF_NO_VEHICLE_USED", culture);
        vehiclesTable.AddRow(rh);
        rh.AutoSize();
      }

      return vehiclesTable;
    }
    #endregion
    #endregion
  }
}
