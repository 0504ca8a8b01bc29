using obsario.Mobile.Core.ViewModels.Validation;
using obsario.Model;
using Xunit;
using E = obsario.Mobile.Provider.DbEntities;

namespace obsario.Tests.MobileCore;

[Collection("ZendaNo.DefaultContainer")]
public class ApprovalJobTests
{
    /// <summary>
    /// David signed in, with Anna's report submitted to him as her sync left it on the server;
    /// his approval list, and the report's expenses opened from it.
    /// </summary>
    static async Task<(ValidationViewModel, ValidationExpenseListViewModel)> openAnnasReport(Backend backend, MobileCoreHost host)
    {
        await backend.SignInAsync(host, 104, "david@northwind.test", "david-pass");
        using (var owner = backend.Db(101))
        {
            owner.Insert(new E.ExpenseReport { ID = 1, Name = "Trip to Lyon", UniqueID = Guid.NewGuid().ToString(), CreationDate = DateTime.Now, CreationUserID = 101, AffectedUserID = 101, ExpenseReportTypeID = 1, CompanyID = 10 });
            owner.Insert(new E.ExpenseReportValidationStep { ID = 1, ExpenseReportID = 1, UniqueID = Guid.NewGuid().ToString(), CreationDate = DateTime.Now, CreationUserID = 101, IsActualStatus = true, HaveToBeValidatedUserID = 104,
                StatusID = owner.ExecuteScalar<int>("select ID from Status where Code = ?", (int)StatusCode.WaitingApproval) });
            owner.Insert(new E.Expense { ID = 1, ExpenseReportID = 1, ExpenseReportTypeID = 1, UniqueID = Guid.NewGuid().ToString(), AffectedUserID = 101, ExpenseCategoryID = 2, ExpenseDate = DateTime.Today, AmountTTC = 32m, DeviseID = 1, Description = "Taxi to the station" });
        }

        await Screens.Navigation.Navigate<ValidationViewModel, ValidationViewModel.NavigationParameter>(new ValidationViewModel.NavigationParameter());
        var approvals = Screens.Current<ValidationViewModel>();
        await Screens.Until(() => approvals.Elements?.Count == 1);
        approvals.ItemSelected.Execute(approvals.Elements[0]);
        return (approvals, await Screens.Started<ValidationExpenseListViewModel>());
    }

    /// <summary>
    /// The manager's approval screen, against the backend stand-in: the report waiting for him
    /// is listed, its expenses open, and Approve validates it on the owner's side.
    /// </summary>
    [Fact]
    public async Task ManagerApprovesTheReportWaitingForHim()
    {
        await using var backend = await Backend.StartAsync();
        using var host = Screens.Open();
        var (approvals, report) = await openAnnasReport(backend, host);
        Assert.Equal("Taxi to the station", Assert.Single(report.Expenses).Line1);

        report.Approve.Execute(null);
        await Screens.Until(() => approvals.Elements.Count == 0);
        using (var owner = backend.Db(101))
            Assert.Equal(StatusCode.Validated, owner.FindWithQuery<E.Status>("select s.* from Status s join ExpenseReportValidationSteps v on v.StatusID = s.ID where v.ExpenseReportID = 1 and v.IsActualStatus = 1").Code);
    }

    /// <summary>
    /// The report waiting for the manager is approved elsewhere: pulling the approval list to
    /// refresh it leaves it empty, with the empty view.
    /// </summary>
    [Fact]
    public async Task RefreshEmptiesTheApprovalListOnceItsLastReportIsHandledElsewhere()
    {
        await using var backend = await Backend.StartAsync();
        using var host = Screens.Open();
        var (approvals, _) = await openAnnasReport(backend, host);
        using (var owner = backend.Db(101))
            owner.Execute("update ExpenseReportValidationSteps set StatusID = ? where ExpenseReportID = 1",
                owner.ExecuteScalar<int>("select ID from Status where Code = ?", (int)StatusCode.Validated));

        approvals.ReloadCommand.Execute(null);
        await Screens.Until(() => !approvals.IsRefreshing && approvals.ShowEmptyView);

        Assert.Empty(approvals.Elements);
    }

    /// <summary>
    /// Refusing an expense of the report opens the refusal screen, with the reports the expense
    /// can go to (a new one first, chosen).
    /// </summary>
    [Fact]
    public async Task RefusalScreenOpensForAnExpenseOfTheReport()
    {
        await using var backend = await Backend.StartAsync();
        using var host = Screens.Open();
        var (_, report) = await openAnnasReport(backend, host);

        report.RefuseExpense.Execute(report.Expenses[0]);
        var refusal = await Screens.Started<ValidationExpenseRefusalViewModel>();

        Assert.Equal(0, refusal.AvailableReportSelected.ID);
    }
}
