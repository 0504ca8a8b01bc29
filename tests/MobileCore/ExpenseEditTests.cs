using System.Reflection;
using obsario.Manager;
using obsario.Mobile.Core.Helpers;
using obsario.Mobile.Core.ViewModels.Expense;
using obsario.Model;
using obsario.Tests.Managers;
using Xunit;
using E = obsario.Mobile.Provider.DbEntities;

namespace obsario.Tests.MobileCore;

[Collection("ZendaNo.DefaultContainer")]
public class ExpenseEditTests
{
    /// <summary>
    /// The general fields of the company and a category using them (payment method optional).
    /// </summary>
    static void seedAxes(ManagerDb db)
    {
        var c = db.Db;
        short rank = 0;
        foreach (var code in new[] { "PaymentMethod", "Tax", "AmountTTC", "Date", "Description", "Receipt", "Comment" })
        {
            rank++;
            c.Insert(new E.Axe { ID = rank, SpecificCode = code, TradCode = code.ToUpperInvariant(), Type = code == "PaymentMethod" ? "Dropdown" : "String", RankOrder = rank, CompanyID = ManagerDb.CompanyID, UniqueID = Guid.NewGuid().ToString() });
            c.Insert(new E.AxeStatusInCateg { ID = rank, AxeID = rank, ExpenseCategoryID = 1, Status = "Optional" });
        }
    }

    static async Task<ExpenseEditViewModel> openNewExpense(MobileCoreHost host, long reportID)
    {
        // The app is signed in: the start-up of CoreHelper has run.
        typeof(CoreHelper).GetField("initialized", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, true);

        var vm = new ExpenseEditViewModel();
        vm.Prepare();
        vm.Prepare(new ExpenseEditViewModel.NavigationParameter { CategoryID = 1, ReportID = (int)reportID });
        await vm.Initialize();
        return vm;
    }

    [Fact]
    public async Task NewExpenseIsSavedInItsReportWithTheTypedAmount()
    {
        using var host = new MobileCoreHost();
        seedAxes(host.Db);
        var report = ManagerTests.newReport(host.Db);

        var vm = await openNewExpense(host, report.ID);
        vm.AmountTTC = "120,50";

        Assert.EndsWith(" - HOTEL", vm.Title);
        Assert.True(vm.AmountEnabled);
        Assert.Equal(string.Empty, vm.AmountConverted);
        Assert.Equal(ManagerDb.Euro, vm.SelectedDevise.ID);

        vm.Description = "Hotel in Lyon";
        vm.Save.Execute(null);

        var saved = host.Db.Resolve<IExpenseManager>().GetExpenses(new ExpenseQueryOptions { ReportID = (int)report.ID });
        var expense = Assert.Single(saved);
        Assert.Equal(120.50m, expense.AmountTTC);
        Assert.Equal("Hotel in Lyon", expense.Description);
        Assert.Equal(1, expense.ExpenseCategoryID);
    }

    /// <summary>
    /// The screen loads (its title set last) for a new expense in a category without the payment
    /// method field, and for a stored expense without a category.
    /// </summary>
    [Fact]
    public async Task ExpenseOpensWithoutPaymentMethodFieldOrCategory()
    {
        using var host = new MobileCoreHost();
        seedAxes(host.Db);
        host.Db.Db.Execute("delete from AxeStatusInCategs where AxeID = 1");
        var report = ManagerTests.newReport(host.Db);

        var vm = await openNewExpense(host, report.ID);
        Assert.EndsWith(" - HOTEL", vm.Title);

        host.Db.Db.Insert(new E.Expense { ID = 5, ExpenseReportID = report.ID, ExpenseReportTypeID = ManagerDb.ReportTypeID, UniqueID = Guid.NewGuid().ToString(), AffectedUserID = ManagerDb.UserID, ExpenseDate = DateTime.Today, AmountTTC = 20m, DeviseID = ManagerDb.Euro, ImputCompanyDeviseID = ManagerDb.Euro, UserDeviseID = ManagerDb.Euro, UserDeviseConvRate = 1, Reference = "E5" });
        vm = new ExpenseEditViewModel();
        vm.Prepare();
        vm.Prepare(new ExpenseEditViewModel.NavigationParameter { ExpenseID = 5, ReportID = (int)report.ID });
        await vm.Initialize();
        Assert.Equal("E5", vm.Title);
    }

    /// <summary>
    /// A saved fuel expense of vehicle 3 moved to another fuel category, for a user whose default
    /// vehicle is 9: the fuel vehicle stays 3 and no general vehicle is added; from a category
    /// hiding that field, the new category's specific prefill 5 is shown and stored.
    /// </summary>
    [Theory]
    [InlineData("Optional", null, 3)]
    [InlineData("Hidden", "Specific", 5)]
    public async Task FuelVehicleIsKeptOrPrefilledWhenASavedExpenseChangesCategory(string oldStatus, string prefill, int vehicle)
    {
        using var host = Screens.Open();
        seedAxes(host.Db);
        foreach (var id in new[] { 2, 3 })
        {
            host.Db.Db.Insert(new E.ExpenseCategory { ID = id, Activated = true, TradCode = "FUEL" + id, Type = "Fuel", ExpenseReportTypeID = ManagerDb.ReportTypeID, LimitOrForfeitOrNone = "None", CreationDate = DateTime.Now });
            host.Db.Db.Insert(new E.AxeStatusInCateg { ID = 20 + id, AxeID = 20, ExpenseCategoryID = id, Status = id == 2 ? oldStatus : "Optional", PrefillType = prefill, PrefillAxeValeurID = 5 });
        }
        host.Db.Db.Insert(new E.Axe { ID = 20, TradCode = "VEHICLE", Type = "String", CategTypeSpecific = "Fuel", CategTypeSpecificCode = "AxeCatSpeFuelVehicule", RankOrder = 20, CompanyID = ManagerDb.CompanyID, UniqueID = Guid.NewGuid().ToString() });
        foreach (var id in new[] { 3, 5, 9 })
            host.Db.Db.Insert(new E.Vehicule { ID = id, Marque = "CAR" + id, UniqueID = Guid.NewGuid().ToString(), CreationDate = DateTime.Now });
        CoreHelper.Context.Me.DefaultVehicle = new VehiculeModel { ID = 9 };
        var report = ManagerTests.newReport(host.Db);
        host.Db.Db.Insert(new E.Expense { ID = 5, ExpenseCategoryID = 2, ExpenseType = "Expense", FuelVehiculeID = 3, ExpenseReportID = report.ID, ExpenseReportTypeID = ManagerDb.ReportTypeID, UniqueID = Guid.NewGuid().ToString(), AffectedUserID = ManagerDb.UserID, ExpenseDate = DateTime.Today, AmountTTC = 20m, DeviseID = ManagerDb.Euro, ImputCompanyDeviseID = ManagerDb.Euro, UserDeviseID = ManagerDb.Euro, UserDeviseConvRate = 1, Reference = "E5" });
        var key = Guid.NewGuid().ToString();
        typeof(CoreHelper).Assembly.GetType("obsario.Mobile.Core.Helpers.TempCache").GetMethod("Push", new[] { typeof(string), typeof(object), typeof(string) })
            .Invoke(null, new object[] { key, host.Db.Resolve<IExpenseManager>().GetExpense(5), "" });

        await Screens.Navigation.NavigateAsync<ExpenseEditViewModel, ExpenseEditViewModel.NavigationParameter, ExpenseEditViewModel.NavigationResult>(
            new ExpenseEditViewModel.NavigationParameter { CategoryID = 3, ReportID = (int)report.ID, ExpenseCacheKey = key });
        var vm = await Screens.Started<ExpenseEditViewModel>();

        Assert.Equal(vehicle, Assert.Single(vm.AxeSpecifics).AxeValeurID);
        vm.Save.Execute(null);
        Assert.Equal(vehicle, host.Db.Resolve<IExpenseManager>().GetExpense(5).FuelVehiculeID);
    }

    /// <summary>
    /// A tax line of 120 at 20 % holds 20 of tax; changing its rate to 10 % takes the tax and the net amount
    /// out of the same 120 again, and typing a tax of 12 gives the gross and net amounts of that tax.
    /// </summary>
    [Fact]
    public async Task TaxLineIsRecalculatedWhenItsRateOrTaxIsTyped()
    {
        using var host = new MobileCoreHost();
        seedAxes(host.Db);
        var report = ManagerTests.newReport(host.Db);

        var vm = await openNewExpense(host, report.ID);
        vm.AmountTTC = "120";
        vm.EditTaxe.Execute(null);
        var taxes = await Screens.Started<TaxeEditViewModel>();
        var line = taxes.Taxes[0];
        line.Rate = "20";
        line.TTC = "120";
        Assert.Equal<(decimal?, decimal?)>((20m, 100m), (line.Taxe.ToDecimal(), line.HT.ToDecimal()));

        line.Rate = "10";
        Assert.Equal<(decimal?, decimal?, decimal?)>((10.91m, 109.09m, 120m), (line.Taxe.ToDecimal(), line.HT.ToDecimal(), line.TTC.ToDecimal()));

        line.Taxe = "12";
        Assert.Equal<(decimal?, decimal?)>((132m, 120m), (line.TTC.ToDecimal(), line.HT.ToDecimal()));
    }

    /// <summary>
    /// A category taxed at 20 %: picking that fixed rate for an expense of 120 keeps the 20 of tax it
    /// shows, and the expense is saved with that line, not as a foreign expense.
    /// </summary>
    [Fact]
    public async Task FixedTaxRateIsSavedWithItsTax()
    {
        using var host = Screens.Open();
        seedAxes(host.Db);
        host.Db.Db.Insert(new E.TaxType { ID = 1, TradCode = "VAT_20", Activated = true, ExpenseReportTypeID = ManagerDb.ReportTypeID, UniqueID = Guid.NewGuid().ToString() });
        host.Db.Db.Insert(new E.TaxRate { ID = 1, AppliesFrom = new DateTime(2020, 1, 1), Rate = 0.2m, TaxTypeID = 1 });
        host.Db.Db.Insert(new E.ExpenseCategTaxType { ID = 1, TaxTypeID = 1, ExpenseCategoryID = 1 });
        var report = ManagerTests.newReport(host.Db);

        var vm = await openNewExpense(host, report.ID);
        vm.AmountTTC = "120";
        vm.EditTaxe.Execute(null);
        var taxes = await Screens.Started<TaxeEditViewModel>();
        taxes.SelectedMode = taxes.Modes.Single(m => m.Rate == 0.2m);
        taxes.Save.Execute(null);
        vm.Save.Execute(null);

        var saved = Assert.Single(host.Db.Resolve<IExpenseManager>().GetExpenses(new ExpenseQueryOptions { ReportID = (int)report.ID }));
        Assert.NotEqual(true, saved.IsForeignExpense);
        var tax = Assert.Single(saved.ExpenseTaxes);
        Assert.Equal((0.2m, 20m), (tax.Rate, tax.Amount));
    }

    /// <summary>
    /// A blocking per-expense limit of 100: 150 typed gives the blocking message and 100 to be
    /// reimbursed; 80 clears both.
    /// </summary>
    [Fact]
    public async Task AmountOverABlockingLimitIsFlaggedWithTheReimbursedPart()
    {
        using var host = new MobileCoreHost();
        seedAxes(host.Db);
        host.Db.Db.Execute("update ExpenseCategories set LimitOrForfeitOrNone = ? where ID = 1", "Limit");
        host.Db.Db.Insert(new E.ExpenseCategoryLimit { ID = 1, ExpenseCategoryID = 1, Period = "Expense", Amount = 100, IsAlert = false, UniqueID = Guid.NewGuid().ToString() });
        var report = ManagerTests.newReport(host.Db);

        var vm = await openNewExpense(host, report.ID);
        vm.AmountTTC = "150";

        var message = Assert.Single(vm.CategValidationMessages);
        Assert.False(message.Alert);
        Assert.Contains("100", vm.ReimbursableMessage);

        vm.AmountTTC = "80";
        Assert.Empty(vm.CategValidationMessages);
        Assert.Equal(string.Empty, vm.ReimbursableMessage);
    }

    /// <summary>
    /// A new expense of 0 in dollars for a user in euros: on its exchange-rate screen, a desired
    /// amount typed in euros gives a rate of 0.
    /// </summary>
    [Fact]
    public async Task ZeroAmountExpenseTakesATypedDesiredAmountOnItsRateScreen()
    {
        using var host = Screens.Open();
        seedAxes(host.Db);
        var report = ManagerTests.newReport(host.Db);

        var vm = await openNewExpense(host, report.ID);
        vm.SelectedDevise = new ExpenseEditViewModel.ExpenseDeviseModel(host.Db.Resolve<IAppManager>().Devises.First(d => d.ID == 2));
        vm.AmountTTC = "0";
        vm.EditExchangeRate.Execute(null);
        var rate = await Screens.Started<ExchangeRateEditViewModel>();
        Assert.True(rate.ShowUser);

        rate.UserDesiredAmount = "25";

        Assert.Equal(("25", "0"), (rate.UserDesiredAmount, rate.UserConvRate));
    }

    /// <summary>
    /// A dollar expense of 100: on its exchange-rate screen a negative or cleared rate is refused
    /// with the rate's error; a rate of 0.5 goes back to the expense, which is saved with it.
    /// </summary>
    [Fact]
    public async Task RateScreenReturnsOnlyAPositiveRate()
    {
        using var host = Screens.Open();
        seedAxes(host.Db);
        var report = ManagerTests.newReport(host.Db);

        var vm = await openNewExpense(host, report.ID);
        vm.SelectedDevise = new ExpenseEditViewModel.ExpenseDeviseModel(host.Db.Resolve<IAppManager>().Devises.First(d => d.ID == 2));
        vm.AmountTTC = "100";
        vm.EditExchangeRate.Execute(null);
        var rate = await Screens.Started<ExchangeRateEditViewModel>();

        foreach (var typed in new[] { "-1", "" })
        {
            rate.UserConvRate = typed;
            rate.Save.Execute(null);
            Assert.NotNull(rate.UserConvRateErrors);
        }
        Assert.Same(rate, Screens.Current<ExchangeRateEditViewModel>());

        rate.UserConvRate = "0.5";
        rate.Save.Execute(null);
        vm.Save.Execute(null);
        var saved = Assert.Single(host.Db.Resolve<IExpenseManager>().GetExpenses(new ExpenseQueryOptions { ReportID = (int)report.ID }));
        Assert.Equal(0.5m, saved.UserDeviseConvRate);
    }
}
