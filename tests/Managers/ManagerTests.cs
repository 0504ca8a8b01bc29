using obsario.Manager;
using obsario.Model;
using obsario.Model.Models;
using Xunit;

namespace obsario.Tests.Managers;

[Collection("ZendaNo.DefaultContainer")]
public class ManagerTests
{
    [Fact]
    public async Task Expense_created_in_a_report_is_saved_with_its_converted_amount_and_taxes()
    {
        using var m = new ManagerDb();
        m.Seed();
        var reports = m.Resolve<IReportManager>();
        var report = reports.CreateReport(ManagerDb.UserID, null, ManagerDb.CompanyID, ManagerDb.ReportTypeID);
        reports.Save(report);
        var expenses = m.Resolve<IExpenseManager>();

        var expense = await expenses.CreateExpense(ManagerDb.UserID, report.ID, 1, new CreateExpenseTemplate
        {
            ExpenseType = "Expense", DeviseID = 2, AmountTTC = 100m, CompanyAmountTtc = 92m, ExpenseDate = DateTime.Today, Description = "Hotel",
            ExpenseTaxes = new List<ExpenseTaxeModel> { new ExpenseTaxeModel { Rate = 10m, Amount = 9.09m, AmountTTC = 100m } },
        });
        expenses.Save(expense);
        var read = expenses.GetExpense(expense.ID);

        Assert.Equal(report.ID, read.ExpenseReportID);
        Assert.Equal(100m, read.AmountTTC);
        Assert.Equal(0.92m, read.ImputCompanyDeviseConvRate);
        Assert.Equal(0.1m, Assert.Single(read.ExpenseTaxes).Rate);
        Assert.Equal("#1", read.Reference);
    }
}
