/*
 * Tests that the managers return provider data the screens use: an internal guest opened for
 * editing, the name of the user who checked an expense, and the workflow steps a report type
 * offers a profile. Each test builds its own ManagerDb and seeds it with the default company,
 * account and user. It then writes rows straight into the local tables and reads them back through
 * managers resolved from that same ManagerDb. The collection attribute stops xUnit from running
 * these tests in parallel with other classes in that collection.
 */
using obsario.Manager;
using obsario.Model;
using obsario.Model.Models;
using Xunit;
using E = obsario.Mobile.Provider.DbEntities;

namespace obsario.Tests.Managers;

/// <summary>
/// Provider members the screens reach through the managers.
/// </summary>
[Collection("ZendaNo.DefaultContainer")]
public class ProviderGapTests
{
    [Fact]
    public void Internal_guest_opened_for_editing_is_read_from_the_local_table()
    {
        using var m = new ManagerDb();
        m.Seed();
        m.Db.Insert(new E.InternalGuest { ID = 5, Firstname = "Grace", Lastname = "Hopper", Mail = "grace@example.test", CompanyID = ManagerDb.CompanyID, AccountID = ManagerDb.AccountID, UniqueID = "g5" });

        var guest = m.Resolve<IAxeManager>().GetInternalGuest(5);

        Assert.Equal(("Grace", "Hopper", "grace@example.test", false), (guest.Firstname, guest.Lastname, guest.Mail, guest.Auto));
    }

    [Fact]
    public async Task Expense_checked_by_another_user_names_the_checker()
    {
        using var m = new ManagerDb();
        m.Seed();
        // The checker needs both an Entity row and a UserSave row under the same ID, 102.
        m.Db.Insert(new E.Entity { ID = 102, AccountID = ManagerDb.AccountID, Name = "Alan Turing", UniqueID = "u102" });
        m.Db.Insert(new E.UserSave { RoleID = 1, ID = 102, Mail = "alan@example.test", FirstName = "Alan", LastName = "Turing", CompanyID = ManagerDb.CompanyID, DeviseID = ManagerDb.Euro, Culture = "en", DateFormatID = 1, CreationDate = DateTime.Now });
        var reports = m.Resolve<IReportManager>();
        var report = reports.CreateReport(ManagerDb.UserID, null, ManagerDb.CompanyID, ManagerDb.ReportTypeID);
        reports.Save(report);
        var expenses = m.Resolve<IExpenseManager>();
        var expense = expenses.Save(await expenses.CreateExpense(ManagerDb.UserID, report.ID, 1, new CreateExpenseTemplate { ExpenseType = "Expense", DeviseID = ManagerDb.Euro, AmountTTC = 10m, ExpenseDate = DateTime.Today }))[0];
        // Raw SQL sets the checker after the save, so the expense is checked by a user other than
        // its creator.
        m.Db.Execute("update Expenses set CheckUserID = ? where ID = ?", 102, expense.ID);

        // The expected name comes from DisplayName with the same mail and names, so the test holds
        // whatever format that method uses.
        Assert.Equal(new UserModel { Mail = "alan@example.test", FirstName = "Alan", LastName = "Turing" }.DisplayName(), expenses.GetExpense(expense.ID).CheckUserName);
    }

    [Fact]
    public void Report_type_not_open_to_the_profile_has_no_workflow_steps()
    {
        using var m = new ManagerDb();
        // The seed opens the report type to profile 1 only.
        m.Seed();
        var workflows = m.Resolve<IWorkflowManager>();

        // For the unopened profile 2, MissionOrders yields an empty list, while Reports throws the
        // not-found workflow error.
        Assert.Empty(workflows.GetWorkflowSteps(ManagerDb.ReportTypeID, 2, ManagerDb.CompanyID, "MissionOrders"));
        Assert.Equal("WORKFLOW_ERROR_NOT_FOUND", Assert.Throws<obsario.Exceptions.obsarioException>(() => workflows.GetWorkflowSteps(ManagerDb.ReportTypeID, 2, ManagerDb.CompanyID, "Reports")).MessageTradCode);
    }
}
