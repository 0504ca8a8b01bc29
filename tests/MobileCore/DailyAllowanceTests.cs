using Acr.UserDialogs;
using obsario.Manager;
using obsario.Mobile.Core.ViewModels.Expense;
using obsario.Mobile.Core.ViewModels.Report;
using obsario.Model;
using obsario.Tests.Managers;
using Xunit;
using E = obsario.Mobile.Provider.DbEntities;

namespace obsario.Tests.MobileCore;

[Collection("ZendaNo.DefaultContainer")]
public class DailyAllowanceTests
{
    /// <summary>
    /// A per diem over three steps (start, stop, end) with one expense on each of the first two,
    /// in a new report; gives the report and the per diem's expense lines.
    /// </summary>
    static (int reportID, int[] lineIDs, long[] expenseIDs) seedPerDiem(ManagerDb m)
    {
        var reports = m.Resolve<IReportManager>();
        var report = reports.CreateReport(ManagerDb.UserID, null, ManagerDb.CompanyID, ManagerDb.ReportTypeID);
        reports.Save(report);
        var db = m.Db;
        db.Insert(new E.ExpensePerDiem { ID = 1, UniqueID = Guid.NewGuid().ToString(), CreationDate = DateTime.Now, Label = "Lyon trip", CreationUserID = ManagerDb.UserID, AffectedUserID = ManagerDb.UserID, AccountID = ManagerDb.AccountID, PerDiemType = DailyAllowanceType.ClassicRule });
        foreach (var (order, place) in new[] { (0, "Paris"), (1, "Lyon"), (2, "Paris") })
            db.Insert(new E.ExpensePerDiemStep { ID = order + 1, UniqueID = Guid.NewGuid().ToString(), StepOrder = order, Date = DateTime.Today.AddDays(order - 3), PlaceLabel = place, PlaceID = place, ExpensePerDiemID = 1, AddressComponent = "[]", Latitude = 48.85m, Longitude = 2.35m });
        for (int i = 1; i <= 2; i++)
        {
            db.Insert(new E.Expense { ID = i, ExpenseReportID = report.ID, ExpenseReportTypeID = ManagerDb.ReportTypeID, UniqueID = Guid.NewGuid().ToString(), AffectedUserID = ManagerDb.UserID, ExpenseCategoryID = 1, ExpenseDate = DateTime.Today.AddDays(i - 4), AmountTTC = 20m, DeviseID = ManagerDb.Euro, ImputCompanyDeviseID = ManagerDb.Euro, UserDeviseID = ManagerDb.Euro, UserDeviseConvRate = 1, Reference = "E" + i });
            db.Insert(new E.ExpensePerDiemExpense { ID = i, UniqueID = Guid.NewGuid().ToString(), ExpensePerDiemStepID = i, ExpenseID = i });
        }
        return (report.ID, new[] { 1, 2 }, new long[] { 1, 2 });
    }

    [Fact]
    public async Task ManyDaysPerDiemReopensWithItsSteps()
    {
        using var host = Screens.Open();
        var (reportID, lineIDs, _) = seedPerDiem(host.Db);

        await Screens.Navigation.NavigateAsync<DailyAllowanceSelectionViewModel, DailyAllowanceSelectionViewModel.NavigationParameter, DailyAllowanceSelectionViewModel.AllowanceDelete>(
            new DailyAllowanceSelectionViewModel.NavigationParameter { ExpenseReportID = reportID, ExpenseReportTypeID = ManagerDb.ReportTypeID, PerDiemExpenseID = lineIDs[0] });
        (await Screens.Started<DailyAllowanceSelectionViewModel>()).EditAllowance.Execute(null);
        var edit = await Screens.Started<DailyAllowanceExpenseEditManyDaysViewModel>();

        Assert.Equal("Lyon trip", edit.TripName);
        Assert.Equal(new[] { "Paris", "Lyon", "Paris" }, edit.Steps.Select(s => s.PlaceLabel));
    }

    /// <summary>
    /// Deleting the per diem from its report's screen (an expense's actions, DELETE, confirmed) takes all its
    /// expenses out of the report's total, leaving the other expense's.
    /// </summary>
    [Fact]
    public async Task DeletedPerDiemLeavesTheReportTotalOfTheOtherExpenses()
    {
        using var host = Screens.Open();
        var (reportID, _, _) = seedPerDiem(host.Db);
        host.Db.Db.Insert(new E.Expense { ID = 3, ExpenseReportID = reportID, ExpenseReportTypeID = ManagerDb.ReportTypeID, UniqueID = Guid.NewGuid().ToString(), AffectedUserID = ManagerDb.UserID, ExpenseCategoryID = 1, ExpenseDate = DateTime.Today, AmountTTC = 20.20m, DeviseID = ManagerDb.Euro, ImputCompanyDeviseID = ManagerDb.Euro, UserDeviseID = ManagerDb.Euro, UserDeviseConvRate = 1, Reference = "E3" });
        host.Db.Db.Execute("update ExpenseReportTypes set CanDeleteExpense = 1");
        await Screens.Navigation.Navigate<ReportEditViewModel, ReportEditViewModel.NavigationParameter>(new ReportEditViewModel.NavigationParameter { ID = reportID, ReportTypeID = ManagerDb.ReportTypeID });
        var report = await Screens.Started<ReportEditViewModel>();
        await Screens.Until(() => report.Expenses.Count == 3);
        var total = report.ReportAmount;
        await ((MvvmCross.Commands.IMvxAsyncCommand)report.Expenses.First(e => e.ExpenseBase.ExpensePerDiemExpenseID != null).Actions).ExecuteAsync();
        UserDialogs.Host.OpenDialogs.Last(d => d.Kind == DialogKind.ActionSheet).Press("DELETE");
        UserDialogs.Host.OpenDialogs.Last(d => d.Kind == DialogKind.Confirm).Press("DELETE");

        Assert.Equal(("60.20 €", "20.20 €"), (total, report.ReportAmount));
        Assert.Single(report.Expenses);
    }

    /// <summary>
    /// A day trip whose start time is after its end time: each time's error names the other time as
    /// its limit, not a number.
    /// </summary>
    [Fact]
    public async Task DayTripStartingAfterItsEndNamesTheOtherTimeAsTheLimit()
    {
        using var host = Screens.Open();
        var report = host.Db.Resolve<IReportManager>().CreateReport(ManagerDb.UserID, null, ManagerDb.CompanyID, ManagerDb.ReportTypeID);
        host.Db.Resolve<IReportManager>().Save(report);

        await Screens.Navigation.NavigateAsync<DailyAllowanceExpenseEditDayViewModel, DailyAllowanceExpenseEditViewModel.NavigationParameter, DailyAllowanceExpenseEditViewModel.NavigationResult>(
            new DailyAllowanceExpenseEditViewModel.NavigationParameter { CategoryID = 1, ReportID = report.ID, ReportUniqueID = report.UniqueID });
        var day = await Screens.Started<DailyAllowanceExpenseEditDayViewModel>();
        await Screens.Until(() => day.Trips?.Count == 1);
        var trip = day.Trips[0];
        trip.Date = DateTime.Today;
        trip.From.Time = DateTime.Today.AddHours(18);
        trip.To.Time = DateTime.Today.AddHours(9);
        day.Validate.Execute(null);

        await Screens.Until(() => trip.From.TimeErrors != null);
        var max = Assert.IsType<telveTor.MvvmCross.Validator.MaxRule>(Assert.Single(trip.From.TimeErrors));
        Assert.Contains(DateTime.Today.AddHours(9).ToString(), max.Message);
        var min = Assert.IsType<telveTor.MvvmCross.Validator.MinRule>(Assert.Single(trip.To.TimeErrors));
        Assert.Contains(DateTime.Today.AddHours(18).ToString(), min.Message);
    }

    /// <summary>
    /// A scheme of the given rule hosted in France (a day rate of 20 there, 40 in Germany, 50 in Belgium, for trips over
    /// tripMinimum seconds; and, unless null, a variable of type beOnly priced 5 in Belgium only, over a 1 h minimum)
    /// worked out for the trip's steps: place, start and border crossing (0: none) in hours from the first midnight.
    /// Gives each expense's date and amount.
    /// </summary>
    static List<(DateTime, decimal)> allowanceDays(string rule, long? tripMinimum, string beOnly, params (string place, int start, int crossing)[] trip)
    {
        using var m = new ManagerDb();
        m.Seed();
        var db = m.Db;
        db.Insert(new E.PerDiem { ID = 1, AccountID = ManagerDb.AccountID, UniqueID = "pd-1", Name = "France", AppliesFrom = new DateTime(2000, 1, 1), MultipleRegionSameDayPriority = "LonguestStay", DeviseID = ManagerDb.Euro, Type = rule, HostPlaceID = 1 });
        db.Insert(new E.PerDiemCompanyAffected { ID = 1, PerDiemID = 1, CompanyID = ManagerDb.CompanyID });
        db.Insert(new E.PerDiemVariable { ID = 1, PerDiemID = 1, Name = "Day", Type = "Rate", UniqueID = "pdv-1", RatesApplyPlaceType = "OnAllPlaces", RatesGlobalTripMinimumLast = tripMinimum });
        foreach (var (id, place, amount) in new[] { (1, "FR", 20m), (2, "DE", 40m), (3, "BE", 50m) })
        {
            db.Insert(new E.PerDiemPlace { ID = id, PlaceID = place, Name = place, UniqueID = "pdp-" + place });
            db.Insert(new E.PerDiemAmount { ID = id, PerDiemVariableID = 1, PerDiemPlaceID = id, Amount = amount, UniqueID = "pda-" + place, DeviseID = ManagerDb.Euro });
        }
        if (beOnly != null)
        {
            db.Insert(new E.PerDiemVariable { ID = 4, PerDiemID = 1, Name = "BE", Type = beOnly, UniqueID = "pdv-4", RatesApplyPlaceType = "OnAllPlaces", RatesDailyMinimumLast = 3600 });
            db.Insert(new E.PerDiemAmount { ID = 4, PerDiemVariableID = 4, PerDiemPlaceID = 3, Amount = 5m, UniqueID = "pda-4", DeviseID = ManagerDb.Euro });
        }
        var report = ManagerTests.newReport(m);
        var steps = trip.Select((s, i) => new ExpensePerDiemStepModel { StepOrder = i, UniqueID = "step-" + i, PlaceID = s.place, AddressComponent = "[]", Date = Day.AddHours(s.start), BorderCrossingDate = s.crossing > 0 ? Day.AddHours(s.crossing) : null }).ToList();

        var days = m.Resolve<IDailyAllowanceManager>().CalculateExpenses(new DailyAllowanceTypeSelected { Type = rule, HostPlaceID = 1 }, ManagerDb.UserID, report.ID, 1, new List<ExpensePerDiemModel> { new ExpensePerDiemModel { ExpensePerDiemSteps = steps } });
        return days.Select(d => (d.Expense.ExpenseDate.Value, d.Expense.AmountTTC.Value)).ToList();
    }

    static readonly DateTime Day = new DateTime(2024, 5, 6);

    /// <summary>
    /// Two hours in Belgium on the day spent wholly in Germany earn no rate, and each day pays Germany's.
    /// </summary>
    [Fact]
    public void CalendarDayTripWithAShortStayOnADayAbroadPaysEachDay() =>
        Assert.Equal(new[] { (Day, 40m), (Day.AddDays(1), 40m), (Day.AddDays(2), 40m) }, allowanceDays(DailyAllowanceType.CalendarDayRule, null, null, ("FR", 8, 10), ("DE", 10, 34), ("BE", 34, 36), ("DE", 36, 66), ("FR", 68, 0)));

    /// <summary>
    /// The same trip with a Belgium-only variable: where the trip is elsewhere that variable gets no amount and the
    /// other rates pay as before (the 24-hour rule pays each stay, the Belgium-only rate in Belgium).
    /// </summary>
    [Theory]
    [InlineData(DailyAllowanceType.CalendarDayRule, "Rate", new[] { 40, 40, 40 })]
    [InlineData(DailyAllowanceType.CalendarDayRule, "Deduction", new[] { 40, 40, 40 })]
    [InlineData(DailyAllowanceType.CalendarDayRule, "Overnight", new[] { 40, 40, 40 })]
    [InlineData(DailyAllowanceType.TwentyFourHoursRule, "Rate", new[] { 20, 40, 5, 80, 20 })]
    [InlineData(DailyAllowanceType.TwentyFourHoursRule, "Deduction", new[] { 20, 40, 50, 80, 20 })]
    public void VariablePricedOnlyInBelgiumIsLeftOutElsewhere(string rule, string beOnly, int[] amounts) =>
        Assert.Equal(amounts.Select(a => (decimal)a), allowanceDays(rule, null, beOnly, ("FR", 8, 10), ("DE", 10, 34), ("BE", 34, 36), ("DE", 36, 66), ("FR", 68, 0)).Select(d => d.Item2));

    [Theory]
    [InlineData(DailyAllowanceType.CalendarDayRule)]
    [InlineData(DailyAllowanceType.TwentyFourHoursRule)]
    public void TripShorterThanTheRateMinimumEarnsNothing(string rule) =>
        Assert.Empty(allowanceDays(rule, 8 * 3600, null, ("FR", 8, 10), ("DE", 10, 13), ("FR", 14, 0)));

    [Theory]
    [InlineData(DailyAllowanceType.ClassicRule)]
    [InlineData(DailyAllowanceType.CalendarDayRule)]
    [InlineData(DailyAllowanceType.TwentyFourHoursRule)]
    public void TripWithASingleStepEarnsNothing(string rule) =>
        Assert.Empty(allowanceDays(rule, null, null, ("FR", 8, 0)));

    /// <summary>
    /// A calendar-day trip starting abroad is refused with the per diem calculation error, the one the trip screen shows.
    /// </summary>
    [Fact]
    public void CalendarDayTripStartingAbroadIsRefusedWithThePerDiemError() =>
        Assert.Equal(obsario.Exceptions.obsarioErrorCode.PerDiemCalculate, Assert.Throws<obsario.Exceptions.obsarioException>(() => allowanceDays(DailyAllowanceType.CalendarDayRule, null, null, ("DE", 8, 0), ("FR", 12, 0))).ErrorCode);

    /// <summary>
    /// A three-day trip under a classic per diem with a meal rate and a rate kept for the first
    /// (or the last) day: that rate is paid on its own day only, and the meal rate on the others.
    /// </summary>
    [Theory]
    [InlineData(true, "Day1", "Meal", "Meal")]
    [InlineData(false, "Meal", "Meal", "Day3")]
    public void RateKeptForTheFirstOrLastDayIsPaidOnThatDayOnly(bool firstDay, string day1, string day2, string day3)
    {
        using var m = new ManagerDb();
        m.Seed();
        var db = m.Db;
        db.Insert(new E.PerDiem { ID = 1, AccountID = ManagerDb.AccountID, UniqueID = "pd-1", Name = "France", AppliesFrom = new DateTime(2000, 1, 1), DeviseID = ManagerDb.Euro, Type = "ClassicRule", LastDayRatePriority = "LonguestStayOfLastDay" });
        db.Insert(new E.PerDiemCompanyAffected { ID = 1, PerDiemID = 1, CompanyID = ManagerDb.CompanyID });
        db.Insert(new E.PerDiemPlace { ID = 1, PlaceID = "restOfTheWorld", Name = "Rest of the world", UniqueID = "pdp-1" });
        db.Insert(new E.PerDiemVariable { ID = 1, PerDiemID = 1, Name = "Meal", Type = "Rate", UniqueID = "pdv-1" });
        db.Insert(new E.PerDiemVariable { ID = 2, PerDiemID = 1, Name = firstDay ? "Day1" : "Day3", Type = "Rate", UniqueID = "pdv-2", RatesApplyOnlyOnFirstDay = firstDay, RatesApplyOnlyOnLastDay = !firstDay });
        db.Insert(new E.PerDiemAmount { ID = 1, PerDiemVariableID = 1, PerDiemPlaceID = 1, Amount = 20m, UniqueID = "pda-1", DeviseID = ManagerDb.Euro });
        db.Insert(new E.PerDiemAmount { ID = 2, PerDiemVariableID = 2, PerDiemPlaceID = 1, Amount = 12m, UniqueID = "pda-2", DeviseID = ManagerDb.Euro });
        var report = ManagerTests.newReport(m);
        var start = new DateTime(2026, 3, 2, 8, 0, 0);
        var trip = new ExpensePerDiemModel { ExpensePerDiemSteps = new List<ExpensePerDiemStepModel>
        {
            new ExpensePerDiemStepModel { StepOrder = 0, Date = start, PlaceID = "paris", UniqueID = "s0" },
            new ExpensePerDiemStepModel { StepOrder = 1, Date = start.AddDays(1).AddHours(2), PlaceID = "lyon", UniqueID = "s1" },
            new ExpensePerDiemStepModel { StepOrder = 2, Date = start.AddDays(2).AddHours(10), PlaceID = "paris", UniqueID = "s2" },
        } };

        var expenses = m.Resolve<IDailyAllowanceManager>().CalculateExpenses(new DailyAllowanceTypeSelected { Type = "ClassicRule" }, ManagerDb.UserID, report.ID, 1, new List<ExpensePerDiemModel> { trip });

        Assert.Equal(new[] { (start.Date, day1), (start.Date.AddDays(1), day2), (start.Date.AddDays(2), day3) },
            expenses.Select(e => (e.Expense.ExpenseDate.Value.Date, e.Rates.Single().PerDiemVariable.Name)).OrderBy(e => e.Item1));
    }

    /// <summary>
    /// The analytics step of a new per diem whose category asks for a mission order link and has a
    /// number field: a negative number, then the missing link, keep the screen open; once both are
    /// right its expense takes them.
    /// </summary>
    [Fact]
    public async Task PerDiemAnalyticsAreReturnedOnlyWithoutErrors()
    {
        using var host = Screens.Open();
        host.Db.Db.Insert(new E.Axe { ID = 10, Type = "DecimalInput", TradCode = "NIGHTS", RankOrder = 1, CompanyID = ManagerDb.CompanyID, UniqueID = Guid.NewGuid().ToString() });
        host.Db.Db.Insert(new E.AxeStatusInCateg { ID = 10, AxeID = 10, ExpenseCategoryID = 1, Status = "Optional" });
        host.Db.Db.Execute("update ExpenseCategories set ExpensesLinkedToMissionOrder = ? where ID = 1", "Mandatory");
        obsario.Mobile.Core.Helpers.CoreHelper.Context.Me.Account.MissionOrderActivated = true;
        var expense = new ExpenseModel { ID = 1, ExpenseDate = DateTime.Today, ExpensesAxesValeurs = new List<ExpensesAxesValeurModel>() };
        var step = new ExpensePerDiemStepModel { Date = DateTime.Today, ExpensePerDiemExpenses = new List<ExpensePerDiemExpenseModel> { new ExpensePerDiemExpenseModel { Expense = expense } } };
        var key = Guid.NewGuid().ToString();
        // The result screen hands the per diems over through the app's TempCache.
        typeof(obsario.Mobile.Core.Helpers.CoreHelper).Assembly.GetType("obsario.Mobile.Core.Helpers.TempCache").GetMethod("Push", new[] { typeof(string), typeof(object), typeof(string) })
            .Invoke(null, new object[] { key, new List<ExpensePerDiemModel> { new ExpensePerDiemModel { ExpensePerDiemSteps = new List<ExpensePerDiemStepModel> { step } } }, "" });
        DailyAllowanceExpenseEditAnalyticsViewModel.NavigationResult returned = null;
        await Screens.Navigation.NavigateAsync<DailyAllowanceExpenseEditAnalyticsViewModel, DailyAllowanceExpenseEditAnalyticsViewModel.NavigationParameter, DailyAllowanceExpenseEditAnalyticsViewModel.NavigationResult>(
            new DailyAllowanceExpenseEditAnalyticsViewModel.NavigationParameter { CategoryID = 1, ExpensePerDiemsCacheKey = key }, r => returned = r);
        var analytics = await Screens.Started<DailyAllowanceExpenseEditAnalyticsViewModel>();
        var nights = Assert.Single(analytics.AxeComplementaires);

        nights.Value = "-2";
        analytics.Validate.Execute(null);
        nights.Value = "2";
        analytics.Validate.Execute(null);
        Assert.Null(returned);

        analytics.MissionOrderLink.Update(null, null, null, null, new ExpenseMissionOrderModel { ID = 7 });
        analytics.Validate.Execute(null);
        await Screens.Until(() => returned != null);
        Assert.Equal(obsario.Mobile.Core.ViewModels.ViewModelResult.Ok, returned.Result);
        Assert.Equal(("2", 7L), (expense.ExpensesAxesValeurs.Single().Value, expense.ExpensePreApprovedByExpenseID));
    }

    [Fact]
    public void DeletedPerDiemExpensesComeBackAsDeleted()
    {
        using var m = new ManagerDb();
        m.Seed();
        var (_, lineIDs, expenseIDs) = seedPerDiem(m);

        var deleted = m.Resolve<IDailyAllowanceManager>().DeleteExpenses(new ExpensePerDiemExpenseIDModel { ID = lineIDs[1] });

        Assert.Equal(expenseIDs, deleted.Select(e => e.ID).OrderBy(id => id));
        Assert.Empty(m.Resolve<IExpenseManager>().GetExpenses(new ExpenseQueryOptions { IDs = expenseIDs.ToList() }));
    }
}
