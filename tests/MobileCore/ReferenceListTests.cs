/*
 * Tests for the expense screen's list fields, run against the phone's local database. Each test
 * seeds axes (the list fields) and their values, opens a new expense of category 1 in a freshly
 * saved report, then drives the fields' commands. The first test checks a parent/child picker and
 * expired values. The second also signs in to a backend server so the server can count earlier
 * invitations. seedFields and openNewExpense agree on category 1, which is how the seeded axes
 * become the expense's fields.
 */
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
        seedFields(db, new E.Axe { ID = 10, SpecificCode = "Project", TradCode = "PROJECT", Type = "Dropdown", RankOrder = 1 },
            new E.Axe { ID = 11, SpecificCode = "Phase", TradCode = "PHASE", Type = "Dropdown", RankOrder = 2, ParentAxeID = 10 });
        db.Insert(new E.AxeValeur { ID = 1, AxeID = 10, Code = "P1", TradCode = "Apollo", UniqueID = Guid.NewGuid().ToString() });
        db.Insert(new E.AxeValeur { ID = 2, AxeID = 10, Code = "P2", TradCode = "Gemini", UniqueID = Guid.NewGuid().ToString() });
        // Mercury belongs to the Project axis, but its validity ended a year ago, so it must be
        // absent from the list asserted below.
        db.Insert(new E.AxeValeur { ID = 3, AxeID = 10, Code = "P3", TradCode = "Mercury", ValidityDateTo = DateTime.Today.AddYears(-1), UniqueID = Guid.NewGuid().ToString() });
        // Children point at parent values through ParentAxeValeurID: Apollo 11 hangs under value 1
        // (Apollo), and Gemini 4 under value 2 (Gemini).
        db.Insert(new E.AxeValeur { ID = 4, AxeID = 11, Code = "A11", TradCode = "Apollo 11", ParentAxeValeurID = 1, UniqueID = Guid.NewGuid().ToString() });
        db.Insert(new E.AxeValeur { ID = 5, AxeID = 11, Code = "G4", TradCode = "Gemini 4", ParentAxeValeurID = 2, UniqueID = Guid.NewGuid().ToString() });
        var expense = await openNewExpense(host);
        // Assert.Single with a predicate both checks that exactly one field exists for the axis
        // and returns that field.
        var project = Assert.Single(expense.AxeComplementaires, f => f.AxeStatus.AxeID == 10);
        var phase = Assert.Single(expense.AxeComplementaires, f => f.AxeStatus.AxeID == 11);

        project.Click.Execute(null);
        var picker = await Screens.Started<AxeValeurSelectListViewModel>();
        // The list is filled on the main thread after the start, as the user sees it appear.
        await Screens.Until(() => picker.AxeValeurs.Count > 0);
        // Only the two unexpired parent values remain, Apollo and Gemini; Mercury has been
        // filtered out.
        Assert.Equal(new[] { "Apollo", "Gemini" }, picker.AxeValeurs.Select(v => v.Name));
        picker.ItemSelected.Execute(picker.AxeValeurs[0]);
        // Picking the first item writes both its ID (1) and its name back into the parent field.
        Assert.Equal(1, project.AxeValeurID);
        Assert.Equal("Apollo", project.AxeValeur);

        phase.Click.Execute(null);
        picker = await Screens.Started<AxeValeurSelectListViewModel>();
        await Screens.Until(() => picker.AxeValeurs.Count > 0);
        // Only Apollo 11 remains, because Project is set to value 1; Gemini 4 is left out since
        // its parent is value 2.
        Assert.Equal(new[] { "Apollo 11" }, picker.AxeValeurs.Select(v => v.Name));
    }

    /// <summary>
    /// A client field names the practitioners invited: typing shows how many expenses of the
    /// year already invited each of them (the server counts them).
    /// </summary>
    [Fact]
    public async Task ClientFieldCountsEarlierInvitationsOfItsPractitioners()
    {
        await using var backend = await Backend.StartAsync();
        using var host = Screens.Open();
        await backend.SignInAsync(host, 101, "anna@northwind.test", "anna-pass");
        // This server expense of user 101, dated today, already lists RPPS-1 and RPPS-2 as guests,
        // so it counts toward this year.
        using (var server = backend.Db(101))
            server.Insert(new E.Expense { ID = 1, UniqueID = Guid.NewGuid().ToString(), AffectedUserID = 101, ExpenseCategoryID = 1, ExpenseDate = DateTime.Today, AmountTTC = 80m, DeviseID = 1, MealExternalGuests = "RPPS-1 RPPS-2" });
        seedFields(host.Db.Db, new E.Axe { ID = 12, SpecificCode = "Client", TradCode = "CLIENT", Type = "Client", RankOrder = 1 });

        var expense = await openNewExpense(host);
        var client = Assert.Single(expense.AxeComplementaires, f => f.AxeStatus.AxeID == 12);
        Assert.True(client.ShowClientSearch);
        // Expected counts: RPPS-1 once, from the seeded expense, and RPPS-3 zero, since no expense
        // names it.
        client.Value = "RPPS-1, RPPS-3";
        client.KeyPressed.Execute(null);

        await Screens.Until(() => client.ShowPractitionerGuestCount);
        // EndsWith leaves whatever text comes before the counts unchecked.
        Assert.EndsWith("RPPS-1: 1, RPPS-3: 0", client.PractitionerGuestInfos);
    }

    /// <summary>
    /// The company's payment method and tax axes, and the given axes, as optional fields of
    /// category 1.
    /// </summary>
    static void seedFields(SQLite.SQLiteConnection db, params E.Axe[] axes)
    {
        var all = new[] { new E.Axe { ID = 20, SpecificCode = "PaymentMethod", TradCode = "PAYMENT_METHOD", Type = "Dropdown" }, new E.Axe { ID = 21, SpecificCode = "Tax", TradCode = "TAX", Type = "String" } }.Concat(axes);
        foreach (var axe in all)
        {
            axe.CompanyID = ManagerDb.CompanyID;
            axe.UniqueID = Guid.NewGuid().ToString();
            db.Insert(axe);
            // Every axe except ID 21 (Tax) gets an Optional status in category 1, with the status
            // row reusing the axe's ID. The tax axe is inserted but never becomes a field of the
            // category.
            if (axe.ID != 21)
                db.Insert(new E.AxeStatusInCateg { ID = axe.ID, AxeID = axe.ID, ExpenseCategoryID = 1, Status = "Optional" });
        }
    }

    static async Task<ExpenseEditViewModel> openNewExpense(MobileCoreHost host)
    {
        var reports = host.Db.Resolve<obsario.Manager.IReportManager>();
        var report = reports.CreateReport(ManagerDb.UserID, null, ManagerDb.CompanyID, ManagerDb.ReportTypeID, false);
        reports.Save(report);
        // Category 1 is the one seedFields attaches its axes to, so the seeded fields appear on
        // this expense.
        await Screens.Navigation.NavigateAsync<ExpenseEditViewModel, ExpenseEditViewModel.NavigationParameter, ExpenseEditViewModel.NavigationResult>(
            new ExpenseEditViewModel.NavigationParameter { CategoryID = 1, ReportID = (int)report.ID });
        return Screens.Current<ExpenseEditViewModel>();
    }
}
