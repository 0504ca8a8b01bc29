/*
 * Builds chart data from stored expenses: the earliest expense date, monthly totals and totals per
 * category type. Both query methods use the connection from the injected database provider. They
 * keep only report types whose master type is "Reports" and expenses in the date range with no
 * Deleted value. Each expense counts as AmountTTC times UserDeviseConvRate.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZendaNoFramework;
using obsario.Model;
using obsario.Mobile.Provider.DbEntities;
using obsario.Provider;
using SQLite;

namespace obsario.Mobile.Provider;

public class AnalyticsProvider : SqlBaseProvider
{
    [InjectField]
    private IDbProvider dbProvider;
    [InjectField]
    private IReportTypeProvider rtProvider;

    public DateTime? GetFirstExpenseDate()
      => this.dbProvider.Get().Table<Expense>().Min<Expense, DateTime?>(e => e.ExpenseDate);

    public List<AnalyticValue> QueryExpenseAmountPerMonth(DateTime from, DateTime to)
    {
        SQLiteConnection connection = this.dbProvider.Get();
        List<int> rts = this.rtProvider.GetList(true, new int?())
          .Where<ExpenseReportTypeModel>(rt => rt.MasterType == "Reports")
          .Select<ExpenseReportTypeModel, int>(rt => rt.ID)
          .ToList<int>();
        // Totals are first taken per calendar day; each month's figure is then summed in memory
        // from these day rows.
        var amountsPerDay = connection.Table<Expense>()
          .Where(e => e.ExpenseDate >= from && e.ExpenseDate <= to && rts.Contains(e.ExpenseReportTypeID) && e.Deleted == null)
          .GroupBy(e => e.ExpenseDate.Value.Date)
          .Select(e => new
          {
              Date = e.Key,
              Value = e.Sum(x => x.AmountTTC * x.UserDeviseConvRate)
          })
          .ToList();
        List<AnalyticValue> values = new List<AnalyticValue>();
        // One entry per month, stepping from the first day of the month of from; for example, 15 Jan to 20 Mar gives
        // Jan, Feb and Mar.
        DateTime dt = new DateTime(from.Year, from.Month, 1);
        // A month is included when its first day is on or before to, so a range inside one month
        // still yields one entry.
        while (dt <= to)
        {
            // Summing decimal? values skips nulls and gives 0 when no day falls in the month, so
            // empty months appear with 0.
            decimal? monthAmount = amountsPerDay.Where(g => g.Date.Year == dt.Year && g.Date.Month == dt.Month).Sum(g => g.Value);
            values.Add(new AnalyticValue()
            {
                Name = dt.ToString("MMM"),
                Value = new decimal?(monthAmount.GetValueOrDefault())
            });
            dt = dt.AddMonths(1);
        }

        return values;
    }

    public List<AnalyticValue> QueryExpenseAmountPerCategory(DateTime from, DateTime to)
    {
        SQLiteConnection connection = this.dbProvider.Get();
        List<int> rts = this.rtProvider.GetList(true, new int?())
          .Where<ExpenseReportTypeModel>(rt => rt.MasterType == "Reports")
          .Select<ExpenseReportTypeModel, int>(rt => rt.ID)
          .ToList<int>();
        // Category ids and types are loaded once so the grouping below can look up each type in
        // memory.
        var categType = connection.Table<ExpenseCategory>().Select(c => new { c.ID, c.Type }).ToList();
        // Per-category sums are regrouped by category Type, with "MISC" when no category matches
        // or Type is null. For example, categories with sums 10 and 5 that share a type give one
        // entry of 15. Totals not above zero are dropped.
        return connection.Table<Expense>()
          .Where(e => e.ExpenseDate >= from && e.ExpenseDate <= to && rts.Contains(e.ExpenseReportTypeID) && e.Deleted == null)
          .GroupBy(e => e.ExpenseCategoryID)
          .Select(e => new
          {
              CategID = e.Key,
              Value = e.Sum(x => x.AmountTTC * x.UserDeviseConvRate)
          })
          .GroupBy(e => categType.FirstOrDefault(t => t.ID == e.CategID)?.Type ?? "MISC")
          .Select(e => new
          {
              CategType = e.Key,
              Value = e.Sum(x => x.Value)
          })
          .Where(e => e.Value > 0M)
          .ToList()
          .Select(v => new AnalyticValue()
          {
              Name = v.CategType,
              Value = new decimal?(v.Value.GetValueOrDefault())
          }).ToList<AnalyticValue>();
    }
}
