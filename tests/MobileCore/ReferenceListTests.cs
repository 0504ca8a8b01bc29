using System.Reflection;
using MvvmCross.Views;
using obsario.Mobile.Core.Helpers;
using obsario.Mobile.Core.Services;
using obsario.Mobile.Core.ViewModels.Expense;
using obsario.Mobile.Core.ViewModels.Referentiels;
using obsario.Tests.Managers;
using Xunit;
using E = obsario.Mobile.Provider.DbEntities;

namespace obsario.Tests.MobileCore;

[Collection("ZendaNo.DefaultContainer")]
public class ReferenceListTests
{
    /// <summary>
    /// Two list axes of the category, the second a child of the first: its picker lists the
    /// children of the value picked in the parent field; values expired on the expense date are
    /// not offered.
    /// </summary>
    [Fact]
    public async Task ChildAxisPickerListsTheChildrenOfTheParentPicked()
    {
        using var host = Screens.Open();
        var db = host.Db.Db;
        // Every company has its payment method and tax axes.
        db.Insert(new E.Axe { ID = 20, SpecificCode = "PaymentMethod", TradCode = "PAYMENT_METHOD", Type = "Dropdown", CompanyID = ManagerDb.CompanyID, UniqueID = Guid.NewGuid().ToString() });
        db.Insert(new E.Axe { ID = 21, SpecificCode = "Tax", TradCode = "TAX", Type = "String", CompanyID = ManagerDb.CompanyID, UniqueID = Guid.NewGuid().ToString() });
        db.Insert(new E.Axe { ID = 10, SpecificCode = "Project", TradCode = "PROJECT", Type = "Dropdown", RankOrder = 1, CompanyID = ManagerDb.CompanyID, UniqueID = Guid.NewGuid().ToString() });
        db.Insert(new E.Axe { ID = 11, SpecificCode = "Phase", TradCode = "PHASE", Type = "Dropdown", RankOrder = 2, ParentAxeID = 10, CompanyID = ManagerDb.CompanyID, UniqueID = Guid.NewGuid().ToString() });
        short id = 0;
        foreach (var axe in new[] { 20, 10, 11 })
            db.Insert(new E.AxeStatusInCateg { ID = ++id, AxeID = axe, ExpenseCategoryID = 1, Status = "Optional" });
        db.Insert(new E.AxeValeur { ID = 1, AxeID = 10, Code = "P1", TradCode = "Apollo", UniqueID = Guid.NewGuid().ToString() });
        db.Insert(new E.AxeValeur { ID = 2, AxeID = 10, Code = "P2", TradCode = "Gemini", UniqueID = Guid.NewGuid().ToString() });
        db.Insert(new E.AxeValeur { ID = 3, AxeID = 10, Code = "P3", TradCode = "Mercury", ValidityDateTo = DateTime.Today.AddYears(-1), UniqueID = Guid.NewGuid().ToString() });
        db.Insert(new E.AxeValeur { ID = 4, AxeID = 11, Code = "A11", TradCode = "Apollo 11", ParentAxeValeurID = 1, UniqueID = Guid.NewGuid().ToString() });
        db.Insert(new E.AxeValeur { ID = 5, AxeID = 11, Code = "G4", TradCode = "Gemini 4", ParentAxeValeurID = 2, UniqueID = Guid.NewGuid().ToString() });
        var reports = host.Db.Resolve<obsario.Manager.IReportManager>();
        var report = reports.CreateReport(ManagerDb.UserID, null, ManagerDb.CompanyID, ManagerDb.ReportTypeID, false);
        reports.Save(report);

        await Screens.Navigation.NavigateAsync<ExpenseEditViewModel, ExpenseEditViewModel.NavigationParameter, ExpenseEditViewModel.NavigationResult>(
            new ExpenseEditViewModel.NavigationParameter { CategoryID = 1, ReportID = (int)report.ID });
        var expense = Screens.Current<ExpenseEditViewModel>();
        var project = Assert.Single(expense.AxeComplementaires, f => f.AxeStatus.AxeID == 10);
        var phase = Assert.Single(expense.AxeComplementaires, f => f.AxeStatus.AxeID == 11);

        project.Click.Execute(null);
        var picker = await Screens.Started<AxeValeurSelectListViewModel>();
        Assert.Equal(new[] { "Apollo", "Gemini" }, picker.AxeValeurs.Select(v => v.Name));
        picker.ItemSelected.Execute(picker.AxeValeurs[0]);
        Assert.Equal(1, project.AxeValeurID);
        Assert.Equal("Apollo", project.AxeValeur);

        phase.Click.Execute(null);
        picker = await Screens.Started<AxeValeurSelectListViewModel>();
        Assert.Equal(new[] { "Apollo 11" }, picker.AxeValeurs.Select(v => v.Name));
    }
}
