using obsario.Manager;
using obsario.Mobile.Core.ViewModels.Expense;
using obsario.Model;
using obsario.Tests.Managers;
using Xunit;
using E = obsario.Mobile.Provider.DbEntities;

namespace obsario.Tests.MobileCore;

[Collection("ZendaNo.DefaultContainer")]
public class ExpenseEditRuleTests
{
    /// <summary>
    /// An expense in dollars: the rate service asks the server for the dollar rate of the
    /// expense date (0.92 from January, 0.9 from June 2026 in the server's rates); the screen
    /// shows the euro amount and the expense is stored with that rate.
    /// </summary>
    [Fact]
    public async Task ForeignExpenseIsConvertedAtTheServersRate()
    {
        await using var backend = await Backend.StartAsync();
        using var host = Screens.Open();
        await backend.SignInAsync(host, 101, "anna@northwind.test", "anna-pass");
        // The user also spends in dollars.
        host.Db.Db.Insert(new E.DevisesUsed { ID = 2, DeviseID = 2, UserID = ManagerDb.UserID, UniqueID = Guid.NewGuid().ToString() });
        var (vm, reportID) = await openNewExpense(host);

        vm.AmountTTC = "100";
        vm.ExpenseDate = new DateTime(2026, 3, 1);
        vm.SelectedDevise = vm.Devises.First(d => d.Code == "USD");
        await Screens.Until(() => !vm.RefreshingChangeRate && vm.AmountConverted.Contains("92"));
        // A later date takes that date's rate.
        vm.ExpenseDate = new DateTime(2026, 7, 1);
        await Screens.Until(() => !vm.RefreshingChangeRate && vm.AmountConverted.Contains("90"));

        vm.Save.Execute(null);
        var saved = Assert.Single(host.Db.Resolve<IExpenseManager>().GetExpenses(new ExpenseQueryOptions { ReportID = reportID }));
        Assert.Equal(2, saved.DeviseID);
        Assert.Equal(0.9m, saved.ImputCompanyDeviseConvRate);
        Assert.Equal(0.9m, saved.UserDeviseConvRate);
    }

    /// <summary>
    /// Saving without an amount keeps the screen open with the amount's error and stores
    /// nothing; a date in the future is refused; with the amount typed, the save goes through.
    /// </summary>
    [Fact]
    public async Task ExpenseIsSavedOnlyWithAnAmountAndNoFutureDate()
    {
        using var host = Screens.Open();
        var (vm, reportID) = await openNewExpense(host);
        var expenses = host.Db.Resolve<IExpenseManager>();

        vm.Save.Execute(null);
        Assert.NotEmpty(vm.AmountTTCErrors);
        Assert.Empty(expenses.GetExpenses(new ExpenseQueryOptions { ReportID = reportID }));

        // An expense cannot be dated in the future: the date stays.
        vm.ExpenseDate = DateTime.Today.AddDays(1);
        Assert.Equal(DateTime.Today, vm.ExpenseDate);

        vm.AmountTTC = "42";
        vm.Save.Execute(null);
        Assert.Equal(42m, Assert.Single(expenses.GetExpenses(new ExpenseQueryOptions { ReportID = reportID })).AmountTTC);
    }

    static async Task<(ExpenseEditViewModel, int)> openNewExpense(MobileCoreHost host)
    {
        short rank = 0;
        foreach (var code in new[] { "PaymentMethod", "Tax", "AmountTTC", "Date" })
        {
            rank++;
            host.Db.Db.Insert(new E.Axe { ID = rank, SpecificCode = code, TradCode = code.ToUpperInvariant(), Type = code == "PaymentMethod" ? "Dropdown" : "String", RankOrder = rank, CompanyID = ManagerDb.CompanyID, UniqueID = Guid.NewGuid().ToString() });
            host.Db.Db.Insert(new E.AxeStatusInCateg { ID = rank, AxeID = rank, ExpenseCategoryID = 1, Status = "Optional" });
        }
        var reports = host.Db.Resolve<IReportManager>();
        var report = reports.CreateReport(ManagerDb.UserID, null, ManagerDb.CompanyID, ManagerDb.ReportTypeID, false);
        reports.Save(report);
        await Screens.Navigation.NavigateAsync<ExpenseEditViewModel, ExpenseEditViewModel.NavigationParameter, ExpenseEditViewModel.NavigationResult>(
            new ExpenseEditViewModel.NavigationParameter { CategoryID = 1, ReportID = (int)report.ID });
        var vm = await Screens.Started<ExpenseEditViewModel>();
        return (vm, (int)report.ID);
    }
}
