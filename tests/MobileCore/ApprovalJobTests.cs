using obsario.Mobile.Core.ViewModels.Validation;
using obsario.Model;
using Xunit;
using E = obsario.Mobile.Provider.DbEntities;

namespace obsario.Tests.MobileCore;

[Collection("ZendaNo.DefaultContainer")]
public class ApprovalJobTests
{
    /// <summary>
    /// The manager's approval screen, against the backend stand-in: the report waiting for him
    /// is listed, its expenses open, and Approve validates it on the owner's side.
    /// </summary>
    [Fact]
    public async Task ManagerApprovesTheReportWaitingForHim()
    {
        await using var backend = await Backend.StartAsync();
        using var host = Screens.Open();
        await backend.SignInAsync(host, 104, "david@northwind.test", "david-pass");
        // Anna's report, submitted to David, as her sync left it on the server.
        using (var owner = backend.Db(101))
        {
            owner.Insert(new E.ExpenseReport { ID = 1, Name = "Trip to Lyon", UniqueID = Guid.NewGuid().ToString(), CreationDate = DateTime.Now, CreationUserID = 101, AffectedUserID = 101, ExpenseReportTypeID = 1, CompanyID = 10 });
            owner.Insert(new E.ExpenseReportValidationStep { ID = 1, ExpenseReportID = 1, UniqueID = Guid.NewGuid().ToString(), CreationDate = DateTime.Now, CreationUserID = 101, IsActualStatus = true, HaveToBeValidatedUserID = 104,
                StatusID = owner.ExecuteScalar<int>("select ID from Status where Code = ?", (int)StatusCode.Waiting) });
            owner.Insert(new E.Expense { ID = 1, ExpenseReportID = 1, UniqueID = Guid.NewGuid().ToString(), AffectedUserID = 101, ExpenseCategoryID = 2, ExpenseDate = DateTime.Today, AmountTTC = 32m, DeviseID = 1, Description = "Taxi to the station" });
        }

        await Screens.Navigation.Navigate<ValidationViewModel, ValidationViewModel.NavigationParameter>(new ValidationViewModel.NavigationParameter());
        var approvals = Screens.Current<ValidationViewModel>();
        await Screens.Until(() => approvals.Elements?.Count == 1);
        approvals.ItemSelected.Execute(approvals.Elements[0]);
        var report = await Screens.Started<ValidationExpenseListViewModel>();
        Assert.Equal("Taxi to the station", Assert.Single(report.Expenses).Line1);

        report.Approve.Execute(null);
        await Screens.Until(() => approvals.Elements.Count == 0);
        using (var owner = backend.Db(101))
            Assert.Equal(StatusCode.Validated, owner.FindWithQuery<E.Status>("select s.* from Status s join ExpenseReportValidationSteps v on v.StatusID = s.ID where v.ExpenseReportID = 1 and v.IsActualStatus = 1").Code);
    }
}
