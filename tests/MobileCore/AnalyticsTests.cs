using obsario.Mobile.Core.Helpers;
using obsario.Mobile.Core.ViewModels.Main;
using obsario.Tests.Managers;
using Xunit;
using E = obsario.Mobile.Provider.DbEntities;

namespace obsario.Tests.MobileCore;

[Collection("ZendaNo.DefaultContainer")]
public class AnalyticsTests
{
    /// <summary>
    /// The statistics screen offers the six-month period holding the user's first expense, the 15th of the last month
    /// of the period before the current one, and the current period lists each category once, however quickly the user
    /// picks periods; a drawing of the category chart under way while the periods reload keeps the entries it was given.
    /// </summary>
    [Fact]
    public async Task PeriodsReachTheFirstExpenseAndEachCategoryIsListedOnce()
    {
        using var host = Screens.Open();
        CoreHelper.Context.Me.DefaultCurrencyID = ManagerDb.Euro;
        var current = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1).AddMonths(-5);
        var db = host.Db.Db;
        db.Insert(new E.ExpenseCategory { ID = 2, Activated = true, TradCode = "TAXI", Type = "Taxi", ExpenseReportTypeID = ManagerDb.ReportTypeID, LimitOrForfeitOrNone = "None", CreationDate = DateTime.Now });
        foreach (var (id, category, date) in new[] { (1, 1, current.AddMonths(-1).AddDays(14)), (2, 1, current), (3, 2, current) })
            db.Insert(new E.Expense { ID = id, ExpenseReportTypeID = ManagerDb.ReportTypeID, UniqueID = Guid.NewGuid().ToString(), AffectedUserID = ManagerDb.UserID, ExpenseCategoryID = category, ExpenseDate = date, AmountTTC = 20m, DeviseID = ManagerDb.Euro, ImputCompanyDeviseID = ManagerDb.Euro, UserDeviseID = ManagerDb.Euro, UserDeviseConvRate = 1, Reference = "E" + id });

        await Screens.Navigation.Navigate<AnalyticsViewModel>();
        var screen = await Screens.Started<AnalyticsViewModel>();
        await Screens.Until(() => screen.CategValues?.Count == 2 && !screen.Loading);

        Assert.Equal(current.AddMonths(-6).ToString("dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture), screen.Periods.First().UniqueID);
        using var drawing = screen.ExpensePerCategoryChart.Entries.GetEnumerator();
        Assert.True(drawing.MoveNext());
        screen.SelectedPeriods = screen.Periods.First();
        screen.SelectedPeriods = screen.Periods.Last();
        await Screens.Until(() => !screen.Loading);
        await Task.Delay(1000);
        Assert.Equal(2, screen.CategValues.Count);
        Assert.True(drawing.MoveNext());
    }
}
