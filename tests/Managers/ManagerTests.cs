using obsario.Manager;
using obsario.Model;
using obsario.Model.Models;
using Xunit;

namespace obsario.Tests.Managers;

[Collection("ZendaNo.DefaultContainer")]
public class ManagerTests
{
    static ExpenseReportModel newReport(ManagerDb m)
    {
        var reports = m.Resolve<IReportManager>();
        var report = reports.CreateReport(ManagerDb.UserID, null, ManagerDb.CompanyID, ManagerDb.ReportTypeID);
        reports.Save(report);
        return report;
    }

    [Fact]
    public async Task Expense_created_in_a_report_is_saved_with_its_taxes_worked_out()
    {
        using var m = new ManagerDb();
        // The category works its tax out at the report type's 20 % rate.
        m.Seed(c => c.TaxAutoCalculationID = 1);
        m.Db.Insert(new obsario.Mobile.Provider.DbEntities.TaxType { ID = 1, ExpenseReportTypeID = ManagerDb.ReportTypeID, Activated = true, TradCode = "VAT" });
        m.Db.Insert(new obsario.Mobile.Provider.DbEntities.TaxRate { ID = 1, TaxTypeID = 1, Rate = 0.2m, AppliesFrom = new DateTime(2000, 1, 1) });
        var report = newReport(m);
        var expenses = m.Resolve<IExpenseManager>();

        var expense = await expenses.CreateExpense(ManagerDb.UserID, report.ID, 1, new CreateExpenseTemplate
        {
            ExpenseType = "Expense", DeviseID = ManagerDb.Euro, AmountTTC = 120m, ExpenseDate = DateTime.Today, Description = "Hotel",
        });
        expenses.Save(expense);
        var read = expenses.GetExpense(expense.ID);

        Assert.Equal(report.ID, read.ExpenseReportID);
        Assert.Equal("#1", read.Reference);
        Assert.Equal(120m, read.AmountReimbursableCalculated);
        var tax = Assert.Single(read.ExpenseTaxes);
        Assert.Equal((0.2m, 20m), (tax.Rate, tax.Amount));
    }

    [Fact]
    public async Task Expense_in_another_currency_is_converted_at_the_company_amount_and_loses_its_taxes()
    {
        using var m = new ManagerDb();
        m.Seed();
        var report = newReport(m);
        var expenses = m.Resolve<IExpenseManager>();

        var expense = await expenses.CreateExpense(ManagerDb.UserID, report.ID, 1, new CreateExpenseTemplate
        {
            ExpenseType = "Expense", DeviseID = 2, AmountTTC = 100m, CompanyAmountTtc = 92m, ExpenseDate = DateTime.Today,
            ExpenseTaxes = new List<ExpenseTaxeModel> { new ExpenseTaxeModel { Rate = 10m, Amount = 9.09m } },
        });

        Assert.Equal(0.92m, expense.ImputCompanyDeviseConvRate);
        Assert.Equal(0.92m, expense.UserDeviseConvRate);
        Assert.True(expense.IsForeignExpense);
        Assert.Empty(expense.ExpenseTaxes);
    }
}
