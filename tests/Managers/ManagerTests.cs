/*
 * Runs end-to-end xUnit checks of the expense and report managers against a fresh ManagerDb per
 * test, disposed at the end through using. Each test seeds the store, optionally adjusting the
 * seeded settings through an action, inserts any extra rows straight into m.Db, creates a report
 * through newReport, then drives IExpenseManager, IExpensePeriodManager, IReportManager or
 * IExportManager resolved from that same ManagerDb. CreateExpense is awaited and its result is
 * passed to Save when the test needs it stored; Save returns a list whose first item is the saved
 * expense. Assertions cover amounts, taxes, limits, period totals, mileage, submission, PDF export
 * and card links.
 */
using obsario.Manager;
using obsario.Model;
using obsario.Model.Models;
using Xunit;

namespace obsario.Tests.Managers;

/// <summary>
/// Tests in the same xUnit collection never run in parallel with one another, so these run one at a
/// time.
/// </summary>
[Collection("ZendaNo.DefaultContainer")]
public class ManagerTests
{
    /// <summary>
    /// Creates a report for the seeded user, company and report type, with null as the second
    /// argument, and saves it before returning the same object so its ID can be used for expenses;
    /// the auto-created-expense test relies on this save adding them.
    /// </summary>
    internal static ExpenseReportModel newReport(ManagerDb m)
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
        // The tax type is tied to the seeded report type, and the rate's AppliesFrom in 2000 puts
        // today inside its range.
        m.Db.Insert(new obsario.Mobile.Provider.DbEntities.TaxType { ID = 1, ExpenseReportTypeID = ManagerDb.ReportTypeID, Activated = true, TradCode = "VAT" });
        m.Db.Insert(new obsario.Mobile.Provider.DbEntities.TaxRate { ID = 1, TaxTypeID = 1, Rate = 0.2m, AppliesFrom = new DateTime(2000, 1, 1) });
        var report = newReport(m);
        var expenses = m.Resolve<IExpenseManager>();

        var expense = await expenses.CreateExpense(ManagerDb.UserID, report.ID, 1, new CreateExpenseTemplate
        {
            ExpenseType = "Expense", DeviseID = ManagerDb.Euro, AmountTTC = 120m, ExpenseDate = DateTime.Today, Description = "Hotel",
        });
        // Saving then reading back by ID checks the stored expense rather than the object in
        // memory.
        expenses.Save(expense);
        var read = expenses.GetExpense(expense.ID);

        // The report name follows today's month, for example "Expenses 2024-03" for any day in
        // March 2024.
        Assert.Equal("Expenses " + DateTime.Today.ToString("yyyy-MM"), report.Name);
        Assert.Equal(report.ID, read.ExpenseReportID);
        // As the first expense in the report it gets reference #1.
        Assert.Equal("#1", read.Reference);
        Assert.Equal(120m, read.AmountReimbursableCalculated);
        var tax = Assert.Single(read.ExpenseTaxes);
        // The tax sits inside the 120 TTC: 120 / 1.2 = 100 net, so 120 - 100 = 20 at rate 0.2,
        // while the whole 120 stays reimbursable.
        Assert.Equal((0.2m, 20m), (tax.Rate, tax.Amount));
    }

    [Fact]
    public async Task Expense_in_another_currency_is_converted_at_the_company_amount_and_loses_its_taxes()
    {
        using var m = new ManagerDb();
        m.Seed();
        var report = newReport(m);
        var expenses = m.Resolve<IExpenseManager>();

        // This expense is never saved; the assertions read the object CreateExpense returns.
        var expense = await expenses.CreateExpense(ManagerDb.UserID, report.ID, 1, new CreateExpenseTemplate
        {
            ExpenseType = "Expense", DeviseID = 2, AmountTTC = 100m, CompanyAmountTtc = 92m, ExpenseDate = DateTime.Today,
            ExpenseTaxes = new List<ExpenseTaxeModel> { new ExpenseTaxeModel { Rate = 10m, Amount = 9.09m } },
        });

        // DeviseID 2 is not Euro, and CompanyAmountTtc 92 against AmountTTC 100 gives 92 / 100 =
        // 0.92, the same figure in both rates.
        Assert.Equal(0.92m, expense.ImputCompanyDeviseConvRate);
        Assert.Equal(0.92m, expense.UserDeviseConvRate);
        Assert.True(expense.IsForeignExpense);
        // The 10 % tax passed in the template does not survive for a foreign expense.
        Assert.Empty(expense.ExpenseTaxes);
    }

    [Fact]
    public async Task Blocking_limit_per_expense_caps_what_saving_the_expense_gives_back_as_reimbursable()
    {
        using var m = new ManagerDb();
        m.Seed(c => c.LimitOrForfeitOrNone = "Limit");
        // The limit row's ExpenseCategoryID 1 matches the 1 passed to CreateExpense, Period
        // "Expense" applies it to each expense, and IsAlert false makes it the blocking kind the
        // test name speaks of.
        m.Db.Insert(new obsario.Mobile.Provider.DbEntities.ExpenseCategoryLimit { ID = 1, ExpenseCategoryID = 1, Period = "Expense", Amount = 100m, IsAlert = false, UniqueID = "HotelMax" });
        var report = newReport(m);
        var expenses = m.Resolve<IExpenseManager>();

        var expense = await expenses.CreateExpense(ManagerDb.UserID, report.ID, 1, new CreateExpenseTemplate { ExpenseType = "Expense", DeviseID = ManagerDb.Euro, AmountTTC = 130m, ExpenseDate = DateTime.Today });
        // Save returns a list; its first item is the expense as saved.
        var saved = expenses.Save(expense)[0];

        Assert.Equal(130m, saved.AmountTTC);
        // 130 entered against a 100 cap: AmountTTC keeps 130 while the reimbursable part is cut to
        // 100, and a single message names the rule and its type.
        Assert.Equal(100m, saved.AmountReimbursableCalculated);
        var message = Assert.Single(saved.Messages);
        Assert.Equal(("HotelMax", "Limit"), (message.RuleUniqueID, message.Type));
    }

    [Fact]
    public async Task Blocking_limit_applies_to_a_detail_expense_that_saving_takes_out_of_its_report()
    {
        using var m = new ManagerDb();
        m.Seed(c => { c.Type = "Detail"; c.LimitOrForfeitOrNone = "Limit"; });
        m.Db.Insert(new obsario.Mobile.Provider.DbEntities.ExpenseCategoryLimit { ID = 1, ExpenseCategoryID = 1, Period = "Expense", Amount = 100m, IsAlert = false, UniqueID = "DetailMax" });
        var report = newReport(m);
        var expenses = m.Resolve<IExpenseManager>();

        var expense = await expenses.CreateExpense(ManagerDb.UserID, report.ID, 1, new CreateExpenseTemplate { ExpenseType = "Expense", DeviseID = ManagerDb.Euro, AmountTTC = 130m, ExpenseDate = DateTime.Today });
        var saved = expenses.Save(expense)[0];

        // After saving, ExpenseReportID is null and the report's ID has moved to
        // DetailExpenseReportID, yet the 100 cap still applies to the 130 amount.
        Assert.Null(saved.ExpenseReportID);
        Assert.Equal(report.ID, saved.DetailExpenseReportID);
        Assert.Equal(100m, saved.AmountReimbursableCalculated);
    }

    [Fact]
    public async Task Monthly_total_before_an_expense_moved_later_in_its_month_counts_the_expenses_it_moved_past()
    {
        using var m = new ManagerDb();
        m.Seed();
        var report = newReport(m);
        var expenses = m.Resolve<IExpenseManager>();
        // Local helper that creates and saves a reimbursable euro expense on the given March 2024
        // day at noon and returns the saved one.
        async Task<ExpenseModel> add(int day, decimal amount) => expenses.Save(await expenses.CreateExpense(ManagerDb.UserID, report.ID, 1, new CreateExpenseTemplate
        {
            ExpenseType = "Expense", DeviseID = ManagerDb.Euro, AmountTTC = amount, IsReimbursable = true, ExpenseDate = new DateTime(2024, 3, day, 12, 0, 0),
        }))[0];
        var moved = await add(1, 40m);
        await add(10, 30m);
        await add(20, 20m);
        // An in-memory category with only a 500 monthly limit, passed straight to
        // GetPeriodAmounts.
        var categ = new ExpenseCategoryModel { ID = 1, Limits = new List<ExpenseCategoryLimitModel> { new ExpenseCategoryLimitModel { Period = "Monthly", Amount = 500m } } };

        // The date moves from the 1st to the 15th only in memory; it is not saved.
        moved.ExpenseDate = new DateTime(2024, 3, 15, 12, 0, 0);
        var info = m.Resolve<IExpensePeriodManager>().GetPeriodAmounts(categ, moved);

        // Totals before the 15th: the 10th's 30 counts, the 20th's 20 comes after, and the moved
        // 40 is the expense itself, so the result is 30.
        Assert.Equal(30m, info.MonthAmount);
    }

    [Fact]
    public async Task Monthly_and_yearly_blocking_limits_without_a_per_expense_limit_give_the_totals_before_an_expense()
    {
        using var m = new ManagerDb();
        m.Seed();
        var report = newReport(m);
        var expenses = m.Resolve<IExpenseManager>();
        // Builds a template for the 10th of the given 2024 month at noon.
        CreateExpenseTemplate on(int month, decimal amount) => new CreateExpenseTemplate { ExpenseType = "Expense", DeviseID = ManagerDb.Euro, AmountTTC = amount, IsReimbursable = true, ExpenseDate = new DateTime(2024, month, 10, 12, 0, 0) };
        expenses.Save(await expenses.CreateExpense(ManagerDb.UserID, report.ID, 1, on(1, 40m)));
        expenses.Save(await expenses.CreateExpense(ManagerDb.UserID, report.ID, 1, on(3, 30m)));
        var categ = new ExpenseCategoryModel { ID = 1, Limits = new List<ExpenseCategoryLimitModel> { new ExpenseCategoryLimitModel { Period = "Monthly", Amount = 500m }, new ExpenseCategoryLimitModel { Period = "Yearly", Amount = 3000m } } };

        // The third expense, 20 on 10 March, is created but not saved before its period amounts
        // are asked for.
        var info = m.Resolve<IExpensePeriodManager>().GetPeriodAmounts(categ, await expenses.CreateExpense(ManagerDb.UserID, report.ID, 1, on(3, 20m)));

        // Month: only March's 30; year: January's 40 plus March's 30 = 70; the new 20 is in
        // neither.
        Assert.Equal((30m, 70m), (info.MonthAmount, info.YearAmount));
    }

    [Fact]
    public async Task Forfeit_category_sets_the_amount_from_its_unit_price_and_quantity_in_company_currency()
    {
        using var m = new ManagerDb();
        m.Seed(c => { c.LimitOrForfeitOrNone = "Forfeit"; c.ForfeitAmount = 12.5m; c.ForfeitWithQuantity = true; });
        var report = newReport(m);

        // The template's AmountTTC 1 and DeviseID 2 are not kept.
        var expense = await m.Resolve<IExpenseManager>().CreateExpense(ManagerDb.UserID, report.ID, 1, new CreateExpenseTemplate { ExpenseType = "Expense", DeviseID = 2, AmountTTC = 1m, ForfeitQty = 3, ExpenseDate = DateTime.Today });

        // 12.5 × ForfeitQty 3 = 37.5, set in euros, the company currency, and fully reimbursable.
        Assert.Equal(37.5m, expense.AmountTTC);
        Assert.Equal((long)ManagerDb.Euro, expense.DeviseID);
        Assert.Equal(37.5m, expense.AmountReimbursableCalculated);
    }

    [Fact]
    public async Task Mileage_trip_running_past_the_last_step_of_the_scale_counts_the_km_inside_it()
    {
        using var m = new ManagerDb();
        m.Seed(c => c.Type = "Km");
        // A scale of two steps ending at 20000 km, and a car that has done 19950 km this year.
        m.Db.Insert(new obsario.Mobile.Provider.DbEntities.VehiculeBaremKmValues { ID = 1, VehiculeBaremKmID = 77, VehiculeTypeID = 1, NbCvFrom = 5, NbCvUntil = 5, Kmstart = 0, KmEnd = 5000, Amount = 0.636m, DeviseID = ManagerDb.Euro, AppliesFrom = new DateTime(2000, 1, 1) });
        m.Db.Insert(new obsario.Mobile.Provider.DbEntities.VehiculeBaremKmValues { ID = 2, VehiculeBaremKmID = 77, VehiculeTypeID = 1, NbCvFrom = 5, NbCvUntil = 5, Kmstart = 5000, KmEnd = 20000, Amount = 0.357m, DeviseID = ManagerDb.Euro, AppliesFrom = new DateTime(2000, 1, 1) });
        m.Db.Insert(new obsario.Mobile.Provider.DbEntities.Vehicule { ID = 1, UniqueID = "car-1", Marque = "Car", Modele = "One", NbChevaux = 5, VehiculeTypeID = 1, VehiculeFuelID = 1, VehiculeBaremKmID = 77, IsVehiculePerso = true, VehiculePersoPeriodeInit = (short)DateTime.Today.Year, VehiculePersoNbKmInit = 19950, CompanyID = ManagerDb.CompanyID, CreationDate = DateTime.Now });
        var report = newReport(m);

        // No AmountTTC is given; the amount comes from the 100 km trip, which runs from 19950 to
        // 20050 on the car's yearly count.
        var expense = await m.Resolve<IExpenseManager>().CreateExpense(ManagerDb.UserID, report.ID, 1, new CreateExpenseTemplate { ExpenseType = "Road", DeviseID = ManagerDb.Euro, ExpenseDate = DateTime.Today, MileageVehiculeID = 1, MileageDistance = 100m });

        // 50 km are left in the last step at 0.357; the scale has nothing beyond it.
        Assert.Equal(17.85m, expense.AmountTTC);
    }

    [Fact]
    public async Task Submitting_a_report_moves_it_to_submitted_and_logs_the_call_for_the_next_sync()
    {
        using var m = new ManagerDb();
        m.Seed();
        var report = newReport(m);
        var expenses = m.Resolve<IExpenseManager>();
        expenses.Save(await expenses.CreateExpense(ManagerDb.UserID, report.ID, 1, new CreateExpenseTemplate { ExpenseType = "Expense", DeviseID = ManagerDb.Euro, AmountTTC = 40m, ExpenseDate = DateTime.Today }));
        var reports = m.Resolve<IReportManager>();

        // Submit takes only the report ID, wrapped in ReportIDModel.
        await reports.Submit(new ReportIDModel { ID = report.ID });

        Assert.Equal(StatusCode.Submitted, reports.Get(report.ID).GetActualStatus());
        // The last row of SyncClientData records the call by class and method name.
        var log = m.Db.Table<obsario.Mobile.Provider.DbEntities.SyncClientData>().ToList().Last();
        Assert.Equal(("ReportManager", "Submit"), (log.ClassName, log.MethodName));
    }

    [Fact]
    public async Task Report_exported_to_pdf_lists_its_expenses()
    {
        using var m = new ManagerDb();
        m.Seed();
        var report = newReport(m);
        var expenses = m.Resolve<IExpenseManager>();
        expenses.Save(await expenses.CreateExpense(ManagerDb.UserID, report.ID, 1, new CreateExpenseTemplate { ExpenseType = "Expense", DeviseID = ManagerDb.Euro, AmountTTC = 87.5m, ExpenseDate = DateTime.Today, Description = "Grand Hotel" }));

        // One report ID in, exactly one export out.
        var export = Assert.Single(m.Resolve<IExportManager>().GetPDFReports(new List<int> { report.ID }));

        // The export stream is cast to MemoryStream so PdfPig can open its bytes; the text of
        // every page is joined with spaces.
        using var pdf = UglyToad.PdfPig.PdfDocument.Open(((MemoryStream)export.Stream).ToArray());
        var text = string.Join(" ", pdf.GetPages().Select(p => p.Text));
        Assert.Contains(report.Name, text);
        Assert.Contains("Grand Hotel", text);
        // The amount 87.5 must appear with two decimals.
        Assert.Contains("87.50", text);
    }

    [Fact]
    public void New_report_of_a_type_with_auto_created_expenses_gets_them_when_saved()
    {
        using var m = new ManagerDb();
        // The report type auto-creates two expenses; the test is synchronous because no expense is
        // created by hand.
        m.Seed(c => { c.Type = "Other"; c.AutoCreateExpenseCount = 2; });

        var report = newReport(m);

        Assert.Equal(2, report.AutoCreatedExpenses.Count);
        // References are sorted so the check does not depend on the order GetExpenses returns them
        // in.
        Assert.Equal(new[] { "#1", "#2" }, m.Resolve<IExpenseManager>().GetExpenses(new ExpenseQueryOptions { ReportID = report.ID }).Select(e => e.Reference).OrderBy(r => r));
    }

    [Fact]
    public async Task Card_transaction_linked_to_one_expense_is_refused_for_another()
    {
        using var m = new ManagerDb();
        m.Seed();
        var report = newReport(m);
        var expenses = m.Resolve<IExpenseManager>();
        var first = expenses.Save(await expenses.CreateExpense(ManagerDb.UserID, report.ID, 1, new CreateExpenseTemplate { ExpenseType = "Expense", DeviseID = ManagerDb.Euro, AmountTTC = 42.5m, ExpenseDate = DateTime.Today }))[0];
        // The transaction amount -42.5 has the opposite sign to the expense's 42.5, its status is
        // "NoExpense", and the link goes through UniqueID "tx-1".
        m.Db.Insert(new obsario.Mobile.Provider.DbEntities.CardTransaction { Id = 1, UniqueID = "tx-1", CreationDate = DateTime.Now, Amount = -42.5m, DeviseID = ManagerDb.Euro, JustificationStatus = "NoExpense" });
        first.LinkedCardTransactionUniqueId = "tx-1";
        // Saving the first expense again stores the link.
        expenses.Save(first);

        // The second expense, still unsaved, asks for the same transaction.
        var second = await expenses.CreateExpense(ManagerDb.UserID, report.ID, 1, new CreateExpenseTemplate { ExpenseType = "Expense", DeviseID = ManagerDb.Euro, AmountTTC = 42.5m, ExpenseDate = DateTime.Today });
        second.LinkedCardTransactionUniqueId = "tx-1";

        // Save throws obsarioException, and its MessageTradCode carries the error key.
        Assert.Equal("ERROR_MESSAGE_EXPENSE_CARD_TRANSACTION_ALREADY_LINKED_TO_EXPENSE", Assert.Throws<obsario.Exceptions.obsarioException>(() => expenses.Save(second)).MessageTradCode);
    }
}
