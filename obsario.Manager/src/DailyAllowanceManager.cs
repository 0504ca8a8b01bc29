/*
 * Turns a trip's ordered steps into unsaved per diem expenses and saves them. CalculateExpenses
 * chooses one of three rules: calendar day, twenty-four hours, or a classic rule for every other
 * type. Each rule slices the steps into timed stays and picks the per diem setup in force on each
 * date. It then filters that setup's rates by place and by minimum durations, and builds expenses
 * through createExpense, which presets axes and the reimbursable, rebillable and incomplete flags.
 * GenerateExpenses takes the calculated expenses, reduces their rate objects to IDs and, inside
 * one sync transaction, replaces the expenses generated earlier for each per diem; deletion and
 * report moves first require the generated expenses to share one report. All durations are
 * seconds.
 */
#pragma warning disable 1591
using Newtonsoft.Json;
using obsario.common.Helpers;
using obsario.Exceptions;
using obsario.Model;
using obsario.Provider;
using obsario.Services;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using obsario.Attributes;
using obsario.Manager;

namespace obsario.Manager
{
    public class DailyAllowanceManager : BaseManager, IDailyAllowanceManager
    {
        private readonly IDailyAllowanceProvider dailyAllowanceProvider;
        /// <summary>
        /// Used for CreationUserID on built expenses, for the culture of the classic-rule comments
        /// and, in the twenty-four-hours rule, for the company a per diem setup must list.
        /// </summary>
        private readonly ConnectedUser connectedUser;
        private readonly IUserManager userManager;
        private readonly ICompanyProvider companyProvider;
        private readonly ICategoryManager categoryManager;
        private readonly IExpenseManager expenseManager;
        /// <summary>
        /// Source of every UniqueID given to built expenses and to their rate, deduction and
        /// overnight lines.
        /// </summary>
        private readonly In2fContext context;
        private readonly IReportManager reportManager;
        private readonly ISyncManager syncManager;
        private readonly IDbProvider dbProvider;
        private readonly IAxeManager axeManager;
        private readonly ITranslationProvider translationProvider;
        private readonly IExpenseProvider expenseProvider;
        private readonly IAxeProvider axeProvider;
        private readonly ITraceService traceService;
        private readonly IAppManager appManager;

        /// <summary>
        /// Only stores the injected services; nothing is loaded until a method runs, so each
        /// calculation reads its per diem setups, user, company and category fresh.
        /// </summary>
        public DailyAllowanceManager(IDailyAllowanceProvider dailyAllowanceProvider
            , ConnectedUser connectedUser
            , IUserManager userManager
            , ICompanyProvider companyProvider
            , ICategoryManager categoryManager
            , IExpenseManager expenseManager
            , In2fContext context
            , IReportManager reportManager
            , ISyncManager syncManager
            , IDbProvider dbProvider
            , IAxeManager axeManager
            , ITranslationProvider translationProvider
            , IExpenseProvider expenseProvider
            , IAxeProvider axeProvider
            , ITraceService traceService
            , IAppManager appManager)
        {
            this.dailyAllowanceProvider = dailyAllowanceProvider;
            this.connectedUser = connectedUser;
            this.userManager = userManager;
            this.companyProvider = companyProvider;
            this.categoryManager = categoryManager;
            this.expenseManager = expenseManager;
            this.context = context;
            this.reportManager = reportManager;
            this.syncManager = syncManager;
            this.dbProvider = dbProvider;
            this.axeManager = axeManager;
            this.translationProvider = translationProvider;
            this.expenseProvider = expenseProvider;
            this.axeProvider = axeProvider;
            this.traceService = traceService;
            this.appManager = appManager;
        }

        #region PerDiems
        public PerDiemModel Get(int id)
        {
            return dailyAllowanceProvider.Get(id);
        }

        public void Save(PerDiemModel perDiem)
        {
            dailyAllowanceProvider.Save(perDiem);
        }

        public void Delete(long id)
        {
            dailyAllowanceProvider.Delete(id);
        }

        public List<PerDiemModel> GetList()
        {
            return dailyAllowanceProvider.GetList();
        }

        public PerDiemModel Clone(int id, DateTime appliesDate, string updateCode, int accountID)
        {
            return dailyAllowanceProvider.Clone(id, appliesDate, updateCode, accountID);
        }

        public List<PerDiemModel> GetTemplateList()
        {
            return dailyAllowanceProvider.GetTemplateList();
        }

        public List<PerDiemModel> GetActiveUserPerDiems(int userId)
        {
            return dailyAllowanceProvider.GetActiveUserPerDiems(userId);
        }

        public bool HasPerDiemActive(int connectedUserAccountID, int connectedUserCompanyID)
        {
            return dailyAllowanceProvider.HasPerDiemActive(connectedUserAccountID, connectedUserCompanyID);
        }

        /// <summary>
        /// CalendarDayRule and TwentyFourHoursRule get their own calculators; any other type value,
        /// ClassicRule included, falls to the classic calculator. Only the calendar-day path
        /// receives perDiemType, because it needs HostPlaceID to narrow the setups. None of the
        /// calculators saves anything; they return unsaved expenses for GenerateExpenses.
        /// </summary>
        public List<ExpensePerDiemExpenseModel> CalculateExpenses(DailyAllowanceTypeSelected perDiemType, int userId, int reportId, int categoryId, List<ExpensePerDiemModel> expensePerDiems)
        {
            if (perDiemType.Type == DailyAllowanceTypeValue.CalendarDayRule)
            {
                return calculateExpensesCalendarDay(perDiemType, userId, reportId, categoryId, expensePerDiems);
            }
            else if (perDiemType.Type == DailyAllowanceTypeValue.TwentyFourHoursRule)
            {
                return calculateExpensesTwentyFourHours(userId, reportId, categoryId, expensePerDiems);
            }
            else
            {
                return calculateExpensesClassic(userId, reportId, categoryId, expensePerDiems);
            }
        }

        /// <summary>
        /// One slice of time spent at one step. The classic and calendar-day rules cut slices at
        /// midnight, so a slice never spans two calendar days; the twenty-four-hours rule keeps one
        /// slice per step span. Duration is in seconds.
        /// </summary>
        class TripStay
        {
            #region Properties
            public DateTime Date { get; set; }
            public ExpensePerDiemStepModel Step { get; set; }
            public double Duration { get; set; }
            public PerDiemPlaceModel SelectedPlace { get; set; }
            public bool IsForeignPlace { get; set; }
            public string HostPlaceName { get; set; }
            #endregion
        }

        /// <summary>
        /// Aggregated time at one selected place: on one calendar day in the calendar-day rule, or
        /// one piece of at most 24 hours in the twenty-four-hours rule. Steps collects every step
        /// whose slices were merged. Excluded is set only by the calendar-day rule, for short
        /// foreign stays whose time moves to a host stay.
        /// </summary>
        class TripStays
        {
            #region Properties
            public DateTime Date { get; set; }
            public List<ExpensePerDiemStepModel> Steps { get; set; }
            public double Duration { get; set; }
            public bool Excluded { get; set; }
            public PerDiemPlaceModel SelectedPlace { get; set; }
            public bool IsForeignPlace { get; set; }
            public string HostPlaceName { get; set; }
            #endregion
        }

        /// <summary>
        /// A candidate pairing of a rate with the amount it pays for one place on one day, used by
        /// the calendar-day rule to rank and prorate the day's rates. Duration is the seconds spent
        /// at that place that day.
        /// </summary>
        class PerDiemAmountDuration
        {
            public List<ExpensePerDiemStepModel> Steps { get; internal set; }
            public PerDiemAmountModel Amount { get; internal set; }
            public double Duration { get; internal set; }
            public PerDiemVariableModel Rate { get; internal set; }
            public bool IsForeignPlace { get; internal set; }
        }

        /// <summary>
        /// Records which value of an axe currently drives the rebillable flag, so onCompAxeChanged
        /// can rank the competing axes.
        /// </summary>
        class AxeImpactRebillable
        {
            public AxeModel Axe { get; set; }
            public AxeValeurModel AxeValeur { get; set; }
        }

        /// <summary>
        /// Builds an unsaved expense with AmountTTC 0 and empty rate lists; the callers add rates
        /// and set the amount. Both conversion rates are fixed at 1. Axes are prefilled from the
        /// category's axe statuses for companyID, and the payment method can switch off
        /// reimbursement. A mandatory axe left empty, or a category that requires a mission order,
        /// marks the expense incomplete.
        /// </summary>
        private ExpensePerDiemExpenseModel createExpense(string stepUniqueID, long perDiemDeviseID, long companyDeviseID, DateTime expenseDate, int companyID, ExpenseCategoryModel category, UserModel user, ExpenseReportModel report)
        {
            var convRate = 1;

            var expense = new ExpensePerDiemExpenseModel
            {
                UniqueID = context.NewGuid(),
                Deductions = new List<ExpensePerDiemVariableAmountModel>(),
                Overnights = new List<ExpensePerDiemVariableAmountModel>(),
                StepUniqueID = stepUniqueID,
            };

            // Both lookups only consider axe statuses whose axe belongs to companyID; statuses of
            // other companies on the same category are ignored throughout this method.
            var actualExpenseStatus = category.AxeStatus.FirstOrDefault(a => a.Axe.SpecificCode == AxeApplicationSpecific.Reimbursable && a.Axe.CompanyID == companyID);
            var actualExpenseRebillable = category.AxeStatus.FirstOrDefault(a => a.Axe.SpecificCode == AxeApplicationSpecific.Rebillable && a.Axe.CompanyID == companyID);

            var innerExpense = new ExpenseModel
            {
                DeviseID = perDiemDeviseID,
                AffectedUserID = user.ID,
                CreationUserID = connectedUser.ID,
                CreationDate = DateTime.Now,
                ExpenseDate = expenseDate,
                UniqueID = context.NewGuid(),
                UserDeviseID = user.DeviseID,
                ExpenseReportID = report.ID,
                ExpenseReportTypeID = report.ExpenseReportTypeID,
                ExpenseType = ExpenseTypeValue.Expense,
                ImputCompanyDeviseID = companyDeviseID,
                ImputCompanyDeviseConvRate = convRate,
                UserDeviseConvRate = convRate,
                ExpenseCategoryID = category.ID,
                AmountTTC = 0,
                IsReimbursable = actualExpenseStatus == null || actualExpenseStatus.ForcedReimbursableValue != true,
                IsRebillable = actualExpenseRebillable != null && actualExpenseRebillable.DefaultRebillableValue == true,
                ExpensesAxesValeurs = new List<ExpensesAxesValeurModel>(),
                ExpenseTaxes = new List<ExpenseTaxeModel>(),
                AccountingAccount = category.AccountingAccount,
                Receipts = new List<ReceiptModel>()
            };
            expense.Expense = innerExpense;

            // Any prefill defined on the category's axe status is used first. The user's
            // DefaultPaymentMethod parameter is read only when the status has no prefill or its
            // prefill is Nothing.
            var axeStatusPaymentMethod = category.AxeStatus.FirstOrDefault(a => a.Axe.SpecificCode == AxeApplicationSpecific.PaymentMethod && a.Axe.CompanyID == companyID);
            ExpensesAxesValeurModel axeValeurPaymentMethod = null;
            var axesImpactsRebillable = new List<AxeImpactRebillable>();
            if (axeStatusPaymentMethod != null)
            {
                // A hidden payment-method axe gets a value only when its axe allows default values
                // while hidden; otherwise the value stays null and only the Mandatory check below
                // can apply.
                if (axeStatusPaymentMethod.Status != AxeStatus.Hidden || axeStatusPaymentMethod.Axe.ApplyDefaultAxeValueIfStatusHidden == true)
                {
                    if (axeStatusPaymentMethod.PrefillType != null && axeStatusPaymentMethod.PrefillType != PrefillType.Nothing)
                    {
                        if (axeStatusPaymentMethod.PrefillType == PrefillType.Specific)
                        {
                            axeValeurPaymentMethod = new ExpensesAxesValeurModel { AxeID = axeStatusPaymentMethod.AxeID, AxeValeurID = axeStatusPaymentMethod.PrefillAxeValeurID };
                        }
                        else if (axeStatusPaymentMethod.PrefillType == PrefillType.LastUsed)
                        {
                            // Only a positive ID counts as a last-used value; zero or less leaves
                            // the payment method empty.
                            var lastPaymentMethodUsed = expenseProvider.GetLastPaymentMethodUsed(category.ID);
                            if (lastPaymentMethodUsed > 0)
                            {
                                axeValeurPaymentMethod = new ExpensesAxesValeurModel { AxeID = axeStatusPaymentMethod.AxeID, AxeValeurID = lastPaymentMethodUsed };
                            }
                        }
                    }
                    else
                    {
                        var defaultPaymentMethod = user.GetParameter(UserParameters.DefaultPaymentMethod);
                        if (!string.IsNullOrEmpty(defaultPaymentMethod))
                        {
                            // The parameter holds either the literal LAST, meaning reuse the last
                            // payment method for this category, or a value code that
                            // GetAxeValeurID turns into an axe value ID.
                            if (defaultPaymentMethod == "LAST")
                            {
                                var lastPaymentMethodUsed = expenseProvider.GetLastPaymentMethodUsed(category.ID);
                                if (lastPaymentMethodUsed > 0)
                                {
                                    axeValeurPaymentMethod = new ExpensesAxesValeurModel { AxeID = axeStatusPaymentMethod.AxeID, AxeValeurID = lastPaymentMethodUsed };
                                }
                            }
                            else if (!string.IsNullOrEmpty(defaultPaymentMethod) && defaultPaymentMethod != "LAST")
                            {
                                axeValeurPaymentMethod = new ExpensesAxesValeurModel { AxeID = axeStatusPaymentMethod.AxeID, AxeValeurID = axeProvider.GetAxeValeurID(defaultPaymentMethod) };
                            }
                        }
                    }
                }
                // A payment method that debits the company makes the expense non-reimbursable.
                // This only turns true into false; an expense that starts non-reimbursable stays
                // so whatever the method.
                if (axeValeurPaymentMethod != null)
                {
                    var paymentMethod = axeProvider.GetAxeValeur<PaymentMethodModel>(axeValeurPaymentMethod.AxeValeurID.Value);
                    if (expense.Expense.IsReimbursable == true)
                    {
                        expense.Expense.IsReimbursable = !paymentMethod.IsDebitingCompany;
                    }
                    expense.Expense.ExpensesAxesValeurs.Add(axeValeurPaymentMethod);
                }
                else if (axeStatusPaymentMethod.Status == AxeStatus.Mandatory)
                {
                    expense.Expense.IsIncomplete = true;
                }
            }
            else
            {
                // A category without a payment-method axe status only produces a trace entry; the
                // expense is still built and returned without that axe.
                traceService.Error("Attention, il manque l'axestatus paymentmethod pour cett catégorie. Il faut revalider l'axe sur le compte", null, "", null);
            }
            // Payment method, amount and date are handled elsewhere, so every other axe of this
            // company is prefilled here in category order. Each one can also change IsRebillable
            // through onCompAxeChanged.
            foreach (var axeStatus in category.AxeStatus.Where(a => a.Axe.SpecificCode != AxeApplicationSpecific.PaymentMethod && a.Axe.SpecificCode != AxeApplicationSpecific.AmountTTC && a.Axe.SpecificCode != AxeApplicationSpecific.Date && a.Axe.CompanyID == companyID))
            {
                // The variable is reused for every axe and reset here, so a value from an earlier
                // axe can never leak into the next one.
                axeValeurPaymentMethod = null;
                // Checkboxes start with "True" or null from the axe default. A later branch below
                // replaces that value whenever it finds a prefill for the same axe.
                if (axeStatus.Axe.Type == AxeType.Checkbox)
                {
                    axeValeurPaymentMethod = new ExpensesAxesValeurModel { AxeID = axeStatus.AxeID, Value = axeStatus.Axe.DefaultCheckboxValue == true ? "True" : null };
                }
                // Cost centers honour only a Specific prefill on the status. With no status
                // prefill they fall back to the user's DefaultCostCenterID; a LastUsed status
                // prefill gives no value here.
                if (axeStatus.Axe.SpecificCode == AxeApplicationSpecific.CostCenter)
                {
                    if (axeStatus.PrefillType != null && axeStatus.PrefillType != PrefillType.Nothing)
                    {
                        if (axeStatus.PrefillType == PrefillType.Specific)
                        {
                            axeValeurPaymentMethod = new ExpensesAxesValeurModel { AxeID = axeStatus.AxeID, AxeValeurID = axeStatus.PrefillAxeValeurID };
                        }
                    }
                    else
                    {
                        if (user.DefaultCostCenterID.HasValue)
                        {
                            axeValeurPaymentMethod = new ExpensesAxesValeurModel { AxeID = axeStatus.AxeID, AxeValeurID = user.DefaultCostCenterID.Value };
                        }
                    }
                }
                else
                {
                    // Order for the other axes: the status prefill (Specific, then LastUsed), then
                    // the user's own LastUsed prefill, then the user's Specific prefill. The first
                    // source that yields a value wins.
                    if (axeStatus.PrefillType != null && axeStatus.PrefillType != PrefillType.Nothing)
                    {
                        if (axeStatus.PrefillType == PrefillType.Specific)
                        {
                            if (axeStatus.PrefillAxeValeurID.HasValue)
                            {
                                axeValeurPaymentMethod = new ExpensesAxesValeurModel { AxeID = axeStatus.AxeID, AxeValeurID = axeStatus.PrefillAxeValeurID };
                            }
                        }
                        else if (axeStatus.PrefillType == PrefillType.LastUsed)
                        {
                            // The last value is stored as text; a value that does not parse as an
                            // int is ignored, leaving the axe empty.
                            var value = axeManager.GetLastAxePrefillValue(axeStatus.AxeID, report.ID);
                            if (value != null && int.TryParse(value, out int axeValeurID))
                            {
                                axeValeurPaymentMethod = new ExpensesAxesValeurModel { AxeID = axeStatus.AxeID, AxeValeurID = axeValeurID };
                            }
                        }
                    }
                    else if (user.AxesPreFill.Any(pf => pf.Type == AxePrefillType.LastUsed && pf.AxeID == axeStatus.AxeID))
                    {
                        var value = axeManager.GetLastAxePrefillValue(axeStatus.AxeID, report.ID);
                        if (value != null && int.TryParse(value, out int axeValeurID))
                        {
                            axeValeurPaymentMethod = new ExpensesAxesValeurModel { AxeID = axeStatus.AxeID, AxeValeurID = axeValeurID };
                        }
                    }
                    else if (user.AxesPreFill.Any(pf => pf.Type == AxePrefillType.Specific && pf.AxeID == axeStatus.AxeID))
                    {
                        var userPreFillAxe = user.AxesPreFill.First(pf => pf.Type == AxePrefillType.Specific && pf.AxeID == axeStatus.AxeID);
                        if (userPreFillAxe.AxeValeurID.HasValue)
                        {
                            axeValeurPaymentMethod = new ExpensesAxesValeurModel { AxeID = axeStatus.AxeID, AxeValeurID = userPreFillAxe.AxeValeurID.Value };
                        }
                    }
                }
                if (axeValeurPaymentMethod != null)
                {
                    // A value for a hidden axe is dropped unless its axe applies defaults while
                    // hidden. The continue also skips the Mandatory check, so a hidden mandatory
                    // axe never marks the expense incomplete.
                    if (axeStatus.Status == AxeStatus.Hidden && axeStatus.Axe.ApplyDefaultAxeValueIfStatusHidden != true)
                    {
                        continue;
                    }

                    expense.Expense.ExpensesAxesValeurs.Add(axeValeurPaymentMethod);

                    if (axeValeurPaymentMethod.AxeValeurID.HasValue)
                    {
                        // Only axes with a value ID can affect rebillability; checkbox values
                        // carry text in Value and are not checked.
                        this.onCompAxeChanged(expense.Expense, axesImpactsRebillable, axeValeurPaymentMethod.AxeValeurID.Value, axeStatus);
                    }
                }
                else if (axeStatus.Status == AxeStatus.Mandatory)
                {
                    expense.Expense.IsIncomplete = true;
                }
            }

            // When the category requires a mission-order link, a generated expense is always
            // incomplete, since this method attaches none.
            if (category.ExpensesLinkedToMissionOrder == CategoryValue.Mandatory)
            {
                expense.Expense.IsIncomplete = true;
            }

            return expense;
        }

        /// <summary>
        /// Slices each trip into calendar days, takes one place per day, and creates one expense
        /// for each selected rate on that day. Rates are filtered by trip and day minimums and by
        /// first- and last-day flags. The comment lists every slice of the day with its times.
        /// Deductions marked as deducted by default lower the amount, and a matching additional
        /// reimbursement raises it.
        /// </summary>
        private List<ExpensePerDiemExpenseModel> calculateExpensesClassic(int userId, int reportId, int categoryId, List<ExpensePerDiemModel> expensePerDiems)
        {
            // Loaded once per call. Rates filled lazily below are stored on these objects and
            // reused for later days and trips in the same call.
            var perDiems = dailyAllowanceProvider.GetActiveUserPerDiems(userId, type: DailyAllowanceTypeValue.ClassicRule);

            var report = reportManager.Get(reportId);
            var user = userManager.GetUser(userId);
            // The user must belong to a company; a null CompanyID throws here.
            var company = companyProvider.Get(user.CompanyID.Value);
            var category = categoryManager.GetCategory(categoryId);

            List<ExpensePerDiemExpenseModel> newExpenses = new List<ExpensePerDiemExpenseModel>();

            foreach (var perDiem in expensePerDiems)
            {
                var stays = new List<TripStay>();

                // The JSON round trip gives an independent copy of the steps, so nothing computed
                // here touches the caller's step objects.
                var steps = JsonConvert.DeserializeObject<List<ExpensePerDiemStepModel>>(JsonConvert.SerializeObject(perDiem.ExpensePerDiemSteps));

                foreach (var step in steps)
                {
                    // The next step is found by StepOrder + 1. The last step has no successor and
                    // yields no slice, and a gap in StepOrder leaves the step before the gap
                    // without slices.
                    var next = steps.FirstOrDefault(s => s.StepOrder == step.StepOrder + 1);
                    if (next is object)
                    {
                        var currentDate = step.Date;

                        // Cuts the span up to the next step at each midnight. Example: a step at
                        // day 1 14:00 followed by one at day 3 10:00 gives slices of 36000 s on
                        // day 1, 86400 s on day 2 and 36000 s on day 3.
                        do
                        {
                            var currentDateNextDay = new DateTime(currentDate.Year, currentDate.Month, currentDate.Day).AddDays(1);
                            var date = next.Date;

                            var max = currentDate.Date != date.Date ? currentDateNextDay : date;
                            var duration = max.Subtract(currentDate).TotalSeconds;
                            stays.Add(new TripStay { Date = currentDate.Date, Duration = duration, Step = step, SelectedPlace = new PerDiemPlaceModel { PlaceID = step.PlaceID } });
                            currentDate = max;
                        } while (currentDate < next.Date);
                    }
                }

                // One group per calendar day in date order; a group holds the slices of every step
                // active that day, in step order.
                var stayDates = stays.GroupBy(t => t.Date).OrderBy(t => t.Key).ToList();

                // Total trip time in seconds, compared with RatesGlobalTripMinimumLast below.
                var globalTripTime = stayDates.Sum(stay => stay.Sum(s => s.Duration));

                var iteration = 0;

                // Same day as stayDates.Last(); used to tell the final day apart when the comment
                // lines are built.
                var last = stayDates.LastOrDefault();
                foreach (var stay in stayDates)
                {
                    // Takes the setup with the latest AppliesFrom not after the day, breaking ties
                    // by lowest ID. Example: setups from Jan 1 (ID 7) and Mar 1 (IDs 9 and 4) give
                    // ID 4 for a day in April and ID 7 for a day in February. A day before every
                    // AppliesFrom gets no expense.
                    var currentPerDiem = perDiems.Where(p => p.AppliesFrom <= stay.Key)
                        // Sort by AppliesFrom DESC & Id ASC
                        .OrderByDescending(p => p.AppliesFrom).ThenBy(p => p.ID)
                        .FirstOrDefault();
                    if (currentPerDiem is object)
                    {
                        // A setup in the list may lack its rates. They are loaded once through Get
                        // and copied onto the cached object, together with deductions, overnights
                        // and additional reimbursements.
                        if (currentPerDiem.Rates == null)
                        {
                            var fullPerDiem = dailyAllowanceProvider.Get(currentPerDiem.ID);

                            currentPerDiem.Rates = fullPerDiem.Rates;
                            currentPerDiem.Deductions = fullPerDiem.Deductions;
                            currentPerDiem.Overnights = fullPerDiem.Overnights;
                            currentPerDiem.AdditionalReimbursments = fullPerDiem.AdditionalReimbursments;
                        }

                        // Seconds spent on this day over all of its slices, compared with
                        // RatesDailyMinimumLast below.
                        var globalStayTime = stay.Sum(s => s.Duration);
                        var stayIsFirst = stay.Key == stayDates.First().Key;
                        var stayIsLast = stay.Key == stayDates.Last().Key;
                        TripStay selectedStay = null;
                        // Every day except the last picks its slice by
                        // MultipleRegionSameDayPriority; the last day follows LastDayRatePriority
                        // instead.
                        if (!stayIsLast)
                        {
                            switch (currentPerDiem.MultipleRegionSameDayPriority)
                            {
                                case MultipleRegionSameDayPriority.FirstVisited:
                                    selectedStay = stay.First();
                                    break;

                                case MultipleRegionSameDayPriority.LastVisited:
                                    selectedStay = stay.Last();
                                    break;

                                // OrderByDescending keeps ties in their original order, so among
                                // slices of equal length the earliest one wins.
                                case MultipleRegionSameDayPriority.LonguestStay:
                                default:
                                    selectedStay = stay.OrderByDescending(s => s.Duration).First();
                                    break;
                            }
                        }
                        else
                        {
                            switch (currentPerDiem.LastDayRatePriority)
                            {
                                case LastDayRatePriority.LatestPlaceOfLastDay:
                                    // Get latest place "visited" on that day
                                    selectedStay = stay.Last();
                                    break;

                                case LastDayRatePriority.LatestPlaceOfTheDayBefore:
                                    // Takes the last slice of the day before. On a one-day trip
                                    // there is no day before, so the last slice of this same day
                                    // is used.
                                    selectedStay = stayDates.FirstOrDefault(d => d.Key.Date == stay.Key.Date.AddDays(-1))?.Last();

                                    if (selectedStay == null)
                                    {
                                        selectedStay = stay.Last();
                                    }
                                    break;

                                case LastDayRatePriority.LonguestStayOfLastDay:
                                    selectedStay = stay.OrderByDescending(s => s.Duration).First();
                                    break;

                                // Longest slice of the day before, or of the last day itself when
                                // there is no day before.
                                case LastDayRatePriority.LonguestStayOfTheDayBefore:
                                    var dayBefore = stayDates.FirstOrDefault(d => d.Key.Date == stay.Key.Date.AddDays(-1));

                                    var selectedStayBefore = dayBefore == null ? null : dayBefore.OrderByDescending(s => s.Duration).First();
                                    if (selectedStayBefore == null)
                                    {
                                        selectedStayBefore = stay.OrderByDescending(s => s.Duration).First();
                                    }
                                    selectedStay = selectedStayBefore;
                                    break;
                            }
                        }

                        // Filtrage des taux de la Prime en fonction du lieu, du temps passé sur les lieux, du temps passé sur le jour
                        var selectedRates = currentPerDiem.Rates
                            .Where(r => r.RatesGlobalTripMinimumLast == null || globalTripTime > r.RatesGlobalTripMinimumLast)
                            .Where(r => r.RatesDailyMinimumLast == null || globalStayTime > r.RatesDailyMinimumLast)
                            ;
                        // The two minimum filters above are strict: a RatesDailyMinimumLast of
                        // 28800 needs more than 8 hours on that day, so exactly 8 hours fails.
                        // Middle days and one-day trips, which are first and last at once, drop
                        // every first-day-only and last-day-only rate.
                        if ((!stayIsFirst && !stayIsLast) || (stayIsFirst && stayIsLast))
                        {
                            selectedRates = selectedRates.Where(r => r.RatesApplyOnlyOnFirstDay != true && r.RatesApplyOnlyOnLastDay != true);
                        }
                        else if (stayIsFirst)
                        {
                            // On the first day, first-day-only rates win when any qualify.
                            // Otherwise, last-day-only rates and rates that only apply when no
                            // first- or last-day rate applies are removed.
                            var ratesOnFirstDay = selectedRates.Where(r => r.RatesApplyOnlyOnFirstDay == true);
                            if (ratesOnFirstDay.Any())
                            {
                                selectedRates = ratesOnFirstDay;
                            }
                            else
                            {
                                selectedRates = selectedRates.Where(r => r.RatesApplyOnlyOnLastDay != true && r.RatesWillNotApplyIfFirstOrLastDayRateApplies != true);
                            }
                        }
                        else if (stayIsLast)
                        {
                            // Mirrors the first-day branch: last-day-only rates win when any
                            // qualify; otherwise first-day-only rates and rates that yield to
                            // first- or last-day rates are removed.
                            var ratesOnLastDay = selectedRates.Where(r => r.RatesApplyOnlyOnLastDay == true);
                            if (ratesOnLastDay.Any())
                            {
                                selectedRates = ratesOnLastDay;
                            }
                            else
                            {
                                selectedRates = selectedRates.Where(r => r.RatesApplyOnlyOnFirstDay != true && r.RatesWillNotApplyIfFirstOrLastDayRateApplies != true);
                            }
                        }

                        // With several rates left, those without the bigger-rate flag are kept.
                        // Only when every remaining rate carries the flag is a single rate chosen
                        // by its minimums.
                        if (selectedRates.Count() > 1)
                        {
                            if (selectedRates.Any(r => r.RatesWillNotApplyIfBiggerRateApplies != true))
                            {
                                selectedRates = selectedRates.Where(r => r.RatesWillNotApplyIfBiggerRateApplies != true);
                            }
                            else
                            {
                                // find rate by daily minimal and global trip minimal
                                var lastRatesDailyMinimum = selectedRates.OrderByDescending(r => r.RatesDailyMinimumLast.GetValueOrDefault(0)).First();
                                var lastRatesGlobalTripMinimalIsHigher = selectedRates.OrderByDescending(r => r.RatesGlobalTripMinimumLast.GetValueOrDefault(0)).First();

                                // Compares the highest daily minimum with the highest trip
                                // minimum; a tie goes to the trip minimum. Example: daily minimums
                                // 28800 and 0 against trip minimums 0 and 36000 keep the rate with
                                // the 36000 trip minimum.
                                int rID = lastRatesDailyMinimum.RatesDailyMinimumLast.GetValueOrDefault(0) > lastRatesGlobalTripMinimalIsHigher.RatesGlobalTripMinimumLast.GetValueOrDefault(0)
                                    ? lastRatesDailyMinimum.ID
                                    : lastRatesGlobalTripMinimalIsHigher.ID
                                    ;

                                selectedRates = selectedRates.Where(r => r.ID == rID);
                            }
                        }

                        // A day with no remaining rate yields no expense, and iteration is not
                        // advanced for it.
                        if (selectedRates.Any())
                        {
                            // The places any selected rate can pay for. The matched place is
                            // stored on the chosen slice and looked up again for the devise.
                            var placesToSet = selectedRates.SelectMany(s => s.PerDiemAmounts.Select(a => a.PerDiemPlace)).Distinct().ToList();

                            selectedStay.SelectedPlace = GetSelectedPlace(placesToSet, selectedStay.Step);

                            // Devise of the first selected amount for the matched place, or null
                            // when no place was matched, in which case the setup's own devise is
                            // used.
                            var perDiemDeviseId = selectedRates.SelectMany(s => s.PerDiemAmounts).FirstOrDefault(a => a.PerDiemPlaceID == selectedStay.SelectedPlace?.ID)?.DeviseID;

                            // actually, clone is not necessary here (no addition/edition performed in each iteration)
                            selectedRates = JsonConvert.DeserializeObject<List<PerDiemVariableModel>>(JsonConvert.SerializeObject(selectedRates));
                            ExpensePerDiemStepModel expensePerDiemStep = null;
                            // Each remaining rate becomes its own expense on the same day, holding
                            // exactly one rate line.
                            foreach (var selectedRate in selectedRates.ToList())
                            {
                                // GetAmount matches the place again, this time among this rate's
                                // own amounts, so each rate may resolve to a different place
                                // entry.
                                var selectedAmount = GetAmount(selectedRate, selectedStay.Step);

                                if (selectedAmount != null)
                                {
                                    // Filter amount by place
                                    selectedRate.PerDiemAmounts.RemoveAll(a => a.PerDiemPlaceID != selectedAmount.PerDiemPlaceID);

                                    // Built per rate, so axes and flags are prefilled separately
                                    // for each expense.
                                    var newExpense = createExpense(selectedStay.Step.UniqueID, perDiemDeviseId ?? currentPerDiem.DeviseID, company.DeviseID, selectedStay.Date, company.ID, category, user, report);

                                    newExpense.Rates = new List<ExpensePerDiemVariableAmountModel>{ new ExpensePerDiemVariableAmountModel
                                    {
                                        UniqueID = context.NewGuid(),
                                        PerDiemAmountID = selectedAmount.ID,
                                        PerDiemAmount = selectedAmount,
                                        PerDiemVariable = selectedRate
                                    } };

                                    // The comment starts empty so the newline check below adds
                                    // separators only between lines, never before the first one.
                                    newExpense.Expense.Comment = string.Empty;

                                    var isLast = last.Key == stay.Key;

                                    var firstStay = stay.First();
                                    var lastStay = stay.Last();
                                    var lastStep = steps.Last();
                                    int i = 0;
                                    // Writes one comment line per slice of the day.
                                    // expensePerDiemStep is set to the step after the slice: the
                                    // trip's final step for the last slice of the last day, the
                                    // first step of the next day for the last slice of another
                                    // day, and otherwise the next slice of the same day.
                                    foreach (var stepLieu in stay)
                                    {
                                        if (stepLieu == lastStay && isLast)
                                        {
                                            expensePerDiemStep = steps.Last();
                                        }

                                        if (stepLieu == lastStay && !isLast)
                                        {
                                            // The next day is reached by position through
                                            // iteration, which counts the days that produced
                                            // rates.
                                            expensePerDiemStep = stayDates[iteration + 1].First().Step;
                                        }
                                        else if (stepLieu != lastStay)
                                        {
                                            expensePerDiemStep = stay.ToList()[i + 1].Step;
                                        }

                                        if (!String.IsNullOrEmpty(newExpense.Expense.Comment))
                                        {
                                            newExpense.Expense.Comment += "\n";
                                        }

                                        var timeSpan = TimeSpan.FromSeconds(stepLieu.Duration);

                                        DateTime currentLocalDate;
                                        DateTime endLocalDate;
                                        // A slice that continues a step from an earlier day has no
                                        // start time of its own. Its start shows as 00:00 and its
                                        // end as the slice length, so a 36000 s carry-over shows
                                        // as ending at 10:00.
                                        if (stepLieu == firstStay && !stayIsFirst)
                                        {
                                            currentLocalDate = default;
                                            endLocalDate = stepLieu.Date;
                                        }
                                        else
                                        {
                                            currentLocalDate = stepLieu.Step.Date;
                                            endLocalDate = stepLieu.Step.Date;
                                        }
                                        var currentUtcDate = currentLocalDate.AddSeconds(stepLieu.Duration);
                                        var endUtcDate = endLocalDate.AddSeconds(stepLieu.Duration);

                                        // Slices never span midnight, so Days is 1 only for a full
                                        // 86400 s day; that day gets the whole-day comment instead
                                        // of times.
                                        if (timeSpan.Days == 1)
                                        {
                                            newExpense.Expense.Comment += string.Format(translationProvider.GetAppTranslation(CodeTradAPP.DailyAllowance.DAILY_ALLOWANCE_DAY_COMMENT, connectedUser.Culture), stepLieu.Step.PlaceLabel);
                                        }
                                        else
                                        {
                                            // On the final day of a trip longer than one day, the
                                            // slice at the day's last place, or a lone slice, is
                                            // reported as the return to the final step's place
                                            // with its arrival time.
                                            if (stayDates.Count > 1 && stayIsLast)
                                            {
                                                if ((stay.Count() == 1 && stepLieu.Step.PlaceID == lastStay.Step.PlaceID) || (expensePerDiemStep?.PlaceID == stepLieu.Step.PlaceID && stepLieu.Step.PlaceID == lastStay.Step.PlaceID))
                                                {
                                                    newExpense.Expense.Comment += string.Format(translationProvider.GetAppTranslation(CodeTradAPP.DailyAllowance.DAILY_ALLOWANCE_HOURS_COMMENT_RETURN, connectedUser.Culture), lastStep.PlaceLabel, currentUtcDate.ToString("HH:mm"));
                                                }
                                                else if (stay.Count() == 1 || expensePerDiemStep?.PlaceID == stepLieu.Step.PlaceID)
                                                {
                                                    newExpense.Expense.Comment += string.Format(translationProvider.GetAppTranslation(CodeTradAPP.DailyAllowance.DAILY_ALLOWANCE_HOURS_COMMENT, connectedUser.Culture), timeSpan.ToString("hh\\:mm"), stepLieu.Step.PlaceLabel, currentLocalDate.ToString("HH:mm"), currentUtcDate.ToString("HH:mm"));
                                                }
                                                else
                                                {
                                                    newExpense.Expense.Comment += string.Format(translationProvider.GetAppTranslation(CodeTradAPP.DailyAllowance.DAILY_ALLOWANCE_HOURS_COMMENT_DETAIL, connectedUser.Culture), timeSpan.ToString("hh\\:mm"), stepLieu.Step.PlaceLabel, expensePerDiemStep?.PlaceLabel, currentLocalDate.ToString("HH:mm"), currentUtcDate.ToString("HH:mm"));
                                                }
                                            }
                                            else
                                            {
                                                if (stay.Count() == 1 || expensePerDiemStep?.PlaceID == stepLieu.Step.PlaceID)
                                                {
                                                    newExpense.Expense.Comment += string.Format(translationProvider.GetAppTranslation(CodeTradAPP.DailyAllowance.DAILY_ALLOWANCE_HOURS_COMMENT, connectedUser.Culture), timeSpan.ToString("hh\\:mm"), stepLieu.Step.PlaceLabel, currentLocalDate.ToString("HH:mm"), currentUtcDate.ToString("HH:mm"));
                                                }
                                                else
                                                {
                                                    newExpense.Expense.Comment += string.Format(translationProvider.GetAppTranslation(CodeTradAPP.DailyAllowance.DAILY_ALLOWANCE_HOURS_COMMENT_DETAIL, connectedUser.Culture), timeSpan.ToString("hh\\:mm"), stepLieu.Step.PlaceLabel, expensePerDiemStep?.PlaceLabel, currentLocalDate.ToString("HH:mm"), currentUtcDate.ToString("HH:mm"));
                                                }
                                            }

                                            // Printed for carry-over slices, whose start (default)
                                            // differs from the day's midnight; for other slices
                                            // both values are the step's own date and this line is
                                            // skipped.
                                            if (endLocalDate != currentLocalDate)
                                            {
                                                newExpense.Expense.Comment += string.Format(translationProvider.GetAppTranslation(CodeTradAPP.DailyAllowance.DAILY_ALLOWANCE_HOURS8_LOCAL_TIME_COMMENT, connectedUser.Culture), endLocalDate.ToString("HH:mm"), endUtcDate.ToString("HH:mm"));
                                            }
                                        }
                                        i++;
                                    }

                                    // AmountTTC starts at 0 from createExpense, so after this line
                                    // it holds exactly the selected amount.
                                    newExpense.Expense.AmountTTC = newExpense.Expense.AmountTTC + selectedAmount.Amount;
                                    newExpense.Expense.ExpenseType = ExpenseTypeValue.PerDiem;

                                    var appliedRate = newExpense.Rates.First().PerDiemVariable;
                                    // Overnights apply when unconditional or tied to the applied
                                    // rate. They are copied with amounts for the selected place
                                    // only and are not priced, so they do not change AmountTTC.
                                    foreach (var overnight in currentPerDiem.Overnights.Where(o => o.ApplyIfIsAppliedPerDiemVariableID == null || o.ApplyIfIsAppliedPerDiemVariableID == appliedRate.ID))
                                    {
                                        var arate = new ExpensePerDiemVariableAmountModel { UniqueID = context.NewGuid() };
                                        var tmp = JsonConvert.DeserializeObject<PerDiemVariableModel>(JsonConvert.SerializeObject(overnight));
                                        tmp.PerDiemAmounts.RemoveAll(a => a.PerDiemPlaceID != selectedAmount.PerDiemPlaceID);
                                        arate.PerDiemVariable = tmp;
                                        newExpense.Overnights.Add(arate);
                                    }

                                    // Each deduction is copied with amounts for the selected
                                    // place; only deductions deducted by default are activated,
                                    // priced and subtracted.
                                    foreach (var deduction in currentPerDiem.Deductions.Where(d => d.DeductionApplyIfApplyPerDiemVariableID == null || d.DeductionApplyIfApplyPerDiemVariableID == appliedRate.ID))
                                    {
                                        var arate = new ExpensePerDiemVariableAmountModel { UniqueID = context.NewGuid() };
                                        var tmp = JsonConvert.DeserializeObject<PerDiemVariableModel>(JsonConvert.SerializeObject(deduction));
                                        tmp.PerDiemAmounts.RemoveAll(a => a.PerDiemPlaceID != selectedAmount.PerDiemPlaceID);
                                        arate.PerDiemVariable = tmp;

                                        if (deduction.DeductionDefaultDeducted == true)
                                        {
                                            arate.Activated = true;
                                            var amount = GetAmount(deduction, selectedStay.Step);
                                            if (amount != null)
                                            {
                                                arate.PerDiemAmount = amount;
                                                arate.PerDiemAmountID = amount.ID;

                                                // Subtraction never takes the amount below 0.
                                                // Example: 50 minus a 60 deduction gives 0, and 50
                                                // minus 20 gives 30.
                                                newExpense.Expense.AmountTTC = newExpense.Expense.AmountTTC - amount.Amount > 0 ? newExpense.Expense.AmountTTC - amount.Amount : 0;
                                            }
                                        }

                                        newExpense.Deductions.Add(arate);
                                    }

                                    // Based on the amount after deductions. A 10 percent
                                    // reimbursement on 30 adds 3.
                                    var additionalReimbursmentAmount = getAdditionalReimbursmentAmount(currentPerDiem.AdditionalReimbursments, selectedStay.Step, newExpense.Expense.AmountTTC.GetValueOrDefault(), new List<PerDiemVariableModel> { appliedRate });
                                    if (additionalReimbursmentAmount != null)
                                    {
                                        newExpense.AdditionalReimbursmentAmountCalculated = additionalReimbursmentAmount.Item1;
                                        newExpense.Expense.AmountTTC = newExpense.Expense.AmountTTC + newExpense.AdditionalReimbursmentAmountCalculated;
                                        newExpense.AdditionalReimbursmentVariable = additionalReimbursmentAmount.Item2;
                                    }

                                    newExpenses.Add(newExpense);
                                }
                            }

                            // Counts only days that produced rates; the step lookup above uses it
                            // to reach the following day.
                            iteration++;
                        }
                    }
                }
            }

            return newExpenses;
        }

        /// <summary>
        /// Calendar-day rule against the host place of perDiemType. The trip is cut into calendar
        /// days, and each day's time is summed per matched place. Short foreign stays fold into the
        /// host stay. The day's rates are then prorated in twelfths by the hours at each place, up
        /// to twelve hours, into one expense per day. The trip must start and end at the host
        /// place, with at most one foreign leg.
        /// </summary>
        private List<ExpensePerDiemExpenseModel> calculateExpensesCalendarDay(DailyAllowanceTypeSelected perDiemType, int userId, int reportId, int categoryId, List<ExpensePerDiemModel> expensePerDiems)
        {
            var perDiems = dailyAllowanceProvider.GetActiveUserPerDiems(userId, type: DailyAllowanceTypeValue.CalendarDayRule);

            // Only setups whose host place matches the selected type's host place take part.
            perDiems = perDiems.Where(p => p.HostPlaceID == perDiemType.HostPlaceID).ToList();

            var report = reportManager.Get(reportId);
            var user = userManager.GetUser(userId);
            var company = companyProvider.Get(user.CompanyID.Value);
            var category = categoryManager.GetCategory(categoryId);

            List<ExpensePerDiemExpenseModel> newExpenses = new List<ExpensePerDiemExpenseModel>();

            foreach (var perDiem in expensePerDiems)
            {
                var stays = new List<TripStay>();

                var steps = JsonConvert.DeserializeObject<List<ExpensePerDiemStepModel>>(JsonConvert.SerializeObject(perDiem.ExpensePerDiemSteps));

                foreach (var step in steps)
                {
                    DateTime currentDate;
                    DateTime limitDate;
                    var prev = steps.FirstOrDefault(s => s.StepOrder == step.StepOrder - 1);
                    var next = steps.FirstOrDefault(s => s.StepOrder == step.StepOrder + 1);
                    // A border crossing on the previous step marks where time at this step begins.
                    // Without one, the step begins at its own date, and the final step is skipped
                    // since it has no next step.
                    if (prev is object && prev.BorderCrossingDate.HasValue == true)
                    {
                        currentDate = prev.BorderCrossingDate.Value;
                    }
                    else if (next is null)
                    {
                        continue;
                    }
                    else
                    {
                        currentDate = step.Date;
                    }

                    // Time at this step ends at its own border crossing, else at the next step's
                    // date. The final step, reached only after a crossing, ends at its own date.
                    if (step.BorderCrossingDate.HasValue == true)
                    {
                        limitDate = step.BorderCrossingDate.Value;
                    }
                    else if (next is object)
                    {
                        limitDate = next.Date;
                    }
                    else
                    {
                        limitDate = step.Date;
                    }

                    // Same midnight slicing as the classic rule, but each slice gets the setup in
                    // force on its own date. A slice on a date before every AppliesFrom is dropped
                    // entirely.
                    do
                    {
                        var currentDateNextDay = new DateTime(currentDate.Year, currentDate.Month, currentDate.Day).AddDays(1);

                        var max = currentDate.Date != limitDate.Date ? currentDateNextDay : limitDate;
                        var duration = max.Subtract(currentDate).TotalSeconds;
                        var currentPerDiem = perDiems.Where(p => p.AppliesFrom <= currentDate.Date)
                            // Sort by AppliesFrom DESC & Id ASC
                            .OrderByDescending(p => p.AppliesFrom).ThenBy(p => p.ID)
                            .FirstOrDefault();

                        if (currentPerDiem is object)
                        {
                            if (currentPerDiem.Rates == null)
                            {
                                var fullPerDiem = dailyAllowanceProvider.Get(currentPerDiem.ID);
                                currentPerDiem.Rates = fullPerDiem.Rates;
                                currentPerDiem.Deductions = fullPerDiem.Deductions;
                                currentPerDiem.Overnights = fullPerDiem.Overnights;
                                currentPerDiem.AdditionalReimbursments = fullPerDiem.AdditionalReimbursments;
                            }

                            var placesToSet = currentPerDiem.Rates.SelectMany(r => r.PerDiemAmounts.Select(a => a.PerDiemPlace)).Distinct().ToList();

                            var selectedPlace = GetSelectedPlace(placesToSet, step);

                            // A slice is foreign when its matched place differs from the setup's
                            // host place, so an unmatched place (null) also counts as foreign.
                            var newStep = new TripStay { Date = currentDate.Date, Duration = duration, Step = step, SelectedPlace = selectedPlace, IsForeignPlace = selectedPlace?.PlaceID != currentPerDiem.HostPlace.PlaceID, HostPlaceName = currentPerDiem.HostPlaceInputName };
                            stays.Add(newStep);
                        }
                        currentDate = max;
                    } while (currentDate < limitDate);
                }

                var firstStay = stays.FirstOrDefault();
                var lastStay = stays.LastOrDefault();

                // The first and last slice must be at the host place. Otherwise the calculation
                // stops with a translated error naming the host place.
                if (firstStay?.IsForeignPlace == true || lastStay?.IsForeignPlace == true)
                {
                    throw new obsarioException(obsarioErrorCode.PerDiemCalculate, CodeTradAPP.DailyAllowance.DAILY_ALLOWANCE_TWENTY_FOUR_HOURS_START_END_ERROR, new Dictionary<string, string> { { "countryName", firstStay.HostPlaceName } }) { AppTradCode = true };
                }

                // Counts host-to-foreign transitions. Example: host, foreign, host gives 1 and
                // passes, while host, foreign, host, foreign gives 2 and throws below.
                var foreignPlaceCount = 0;
                TripStay lastStep = null;
                foreach (var stay in stays)
                {
                    if (lastStep is null || lastStep.IsForeignPlace == stay.IsForeignPlace)
                    {
                        lastStep = stay;
                    }
                    else
                    {
                        if (lastStep.IsForeignPlace == false && stay.IsForeignPlace)
                        {
                            foreignPlaceCount++;
                        }
                        lastStep = stay;
                    }
                }

                if (foreignPlaceCount > 1)
                {
                    throw new obsarioException(obsarioErrorCode.PerDiemCalculate, CodeTradAPP.DailyAllowance.DAILY_ALLOWANCE_TWENTY_FOUR_HOURS_INTERMEDIATE_STEP_ERROR, new Dictionary<string, string> { { "countryName", firstStay.HostPlaceName } }) { AppTradCode = true };
                }

                // Per day, slices at the same matched place are merged into one TripStays whose
                // Duration sums them and whose Steps lists each slice's step.
                var stayDates = new Dictionary<DateTime, List<TripStays>>();
                foreach (var stayLine in stays
                                            .GroupBy(t => t.Date)
                                            .OrderBy(t => t.Key)
                                            .ToList())
                {
                    var detailStays = new List<TripStays>();
                    stayDates.Add(stayLine.Key, detailStays);

                    foreach (var stayStep in stayLine)
                    {
                        // Slices without a matched place are left out here, so their time counts
                        // nowhere afterwards.
                        if (stayStep.SelectedPlace is object)
                        {
                            var detailStay = detailStays.FirstOrDefault(s => s.SelectedPlace.ID == stayStep.SelectedPlace.ID);
                            if (detailStay is object)
                            {
                                detailStay.Duration += stayStep.Duration;
                                detailStay.Steps.Add(stayStep.Step);
                            }
                            else
                            {
                                detailStays.Add(new TripStays
                                {
                                    Date = stayStep.Date,
                                    Duration = stayStep.Duration,
                                    Steps = new List<ExpensePerDiemStepModel>{ stayStep.Step },
                                    SelectedPlace = stayStep.SelectedPlace,
                                    IsForeignPlace = stayStep.IsForeignPlace,
                                    HostPlaceName = stayStep.HostPlaceName
                                });
                            }
                        }
                        
                    }
                }
                
                // Trip total in seconds over the merged stays, used against
                // RatesGlobalTripMinimumLast.
                var globalTripTime = stayDates.Sum(stay => stay.Value.Sum(s => s.Duration));

                // Max Duration for a stay under 10800 (3 hours), the time will be added to the host place stay
                var maxHourForDay = (60 * 60) * 3;

                // Time per place over the whole trip, not per day. The three-hour fold and the
                // daily-minimum filter below both read this total.
                var stayDuration = stayDates.Values.SelectMany(s => s).GroupBy(s => s.SelectedPlace.ID).ToDictionary(s => s.Key, v => v.Sum(s => s.Duration));

                /**
                 * Find correspondig perdiem for each group of stay
                 */

                foreach (var stay in stayDates)
                {
                    var currentPerDiem = perDiems.Where(p => p.AppliesFrom <= stay.Key)
                        // Sort by AppliesFrom DESC & Id ASC
                        .OrderByDescending(p => p.AppliesFrom).ThenBy(p => p.ID)
                    .FirstOrDefault();

                    if (currentPerDiem is object)
                    {
                        // Cloned per day so the per-place amount filtering later never alters the
                        // cached setup's rates.
                        var rates = JsonConvert.DeserializeObject<List<PerDiemVariableModel>>(JsonConvert.SerializeObject(currentPerDiem.Rates));
                        var placeDurations = new Dictionary<string, double>();
                        var listP = new List<PerDiemAmountDuration>();

                        foreach (var stayStep in stay.Value)
                        {
                            var globalStayDuration = stayDuration[stayStep.SelectedPlace.ID];

                            // The folded time goes to the first non-foreign stay of the same day,
                            // when the day has one. The stay is then flagged Excluded, so it only
                            // shows up in the comment durations and gets no rate.
                            if (stayStep.IsForeignPlace && globalStayDuration <= maxHourForDay)
                            {
                                var previousStaysStay = stay.Value.FirstOrDefault(s => s.IsForeignPlace == false);
                                if (previousStaysStay is object)
                                {
                                    previousStaysStay.Duration += stayStep.Duration;
                                }
                                stayStep.Excluded = true;
                            }
                        }

                        // Sum of the day's excluded foreign time, taken back from host stays when
                        // the comment durations are tallied.
                        var excludedStaysTotalDuration = stay.Value.Where(v => v.Excluded == true).Sum(v => v.Duration);

                        foreach (var stayStep in stay.Value)
                        {
                            // Excluded stays earn no rate and only add their time to the comment
                            // under their place name.
                            if (stayStep.Excluded)
                            {
                                if (placeDurations.Any(d => d.Key == stayStep.SelectedPlace.Name))
                                {
                                    placeDurations[stayStep.SelectedPlace.Name] += stayStep.Duration;
                                }
                                else
                                {
                                    placeDurations.Add(stayStep.SelectedPlace.Name, stayStep.Duration);
                                }

                                continue;
                            }

                            var globalTripPlaceTime = stayDuration[stayStep.SelectedPlace.ID];

                            // Filtrage des taux de la Prime en fonction du lieu, du temps passé sur les lieux, du temps passé sur le jour
                            IEnumerable<PerDiemVariableModel> perDiemVariables;

                            // Foreign stays may use rates for all places or for all places except
                            // the host; host stays may use rates for all places or for the host
                            // only.
                            if (stayStep.IsForeignPlace)
                            {
                                perDiemVariables = rates.Where(r => r.RatesApplyPlaceType == PerDiemRateType.OnAllPlaces || r.RatesApplyPlaceType == PerDiemRateType.OnAllPlacesExceptHostPlace);
                            }
                            else
                            {
                                perDiemVariables = rates.Where(r => r.RatesApplyPlaceType == PerDiemRateType.OnAllPlaces || r.RatesApplyPlaceType == PerDiemRateType.OnlyOnHostPlace);
                            }

                            // Both minimums are strict. The daily minimum is tested against the
                            // place's trip-wide time from stayDuration, so 5 hours on each of two
                            // days at one place passes a 9-hour daily minimum.
                            perDiemVariables = perDiemVariables
                                .Where(r => (r.RatesGlobalTripMinimumLast == null || globalTripTime > r.RatesGlobalTripMinimumLast) && (r.RatesDailyMinimumLast == null || globalTripPlaceTime > r.RatesDailyMinimumLast));

                            // Same narrowing as the classic rule: keep rates without the
                            // bigger-rate flag; otherwise keep the one whose highest minimum wins,
                            // with ties going to the trip minimum.
                            if (perDiemVariables.Count() > 1)
                            {
                                if (perDiemVariables.Any(r => r.RatesWillNotApplyIfBiggerRateApplies != true))
                                {
                                    perDiemVariables = perDiemVariables.Where(r => r.RatesWillNotApplyIfBiggerRateApplies != true);
                                }
                                else
                                {
                                    // find rate by daily minimal and global trip minimal
                                    var lastRatesDailyMinimum = perDiemVariables.OrderByDescending(r => r.RatesDailyMinimumLast.GetValueOrDefault(0)).First();
                                    var lastRatesGlobalTripMinimalIsHigher = perDiemVariables.OrderByDescending(r => r.RatesGlobalTripMinimumLast.GetValueOrDefault(0)).First();

                                    int rID = lastRatesDailyMinimum.RatesDailyMinimumLast.GetValueOrDefault(0) > lastRatesGlobalTripMinimalIsHigher.RatesGlobalTripMinimumLast.GetValueOrDefault(0)
                                        ? lastRatesDailyMinimum.ID
                                        : lastRatesGlobalTripMinimalIsHigher.ID
                                        ;

                                    perDiemVariables = perDiemVariables.Where(r => r.ID == rID);
                                }
                            }

                            // only set amount if rate is added
                            if (perDiemVariables.Any())
                            {
                                foreach (var perDiemVariable in perDiemVariables.ToList())
                                {
                                    PerDiemAmountModel amount = null;
                                    // If amount is null, it means that there are no placeID setted
                                    if (stayStep.SelectedPlace is object)
                                    {
                                        // A rate that does not price the selected place is skipped.
                                        amount = perDiemVariable.PerDiemAmounts.FirstOrDefault(a => a.PerDiemPlaceID == stayStep.SelectedPlace.ID);
                                        if (amount is null)
                                        {
                                            continue;
                                        }
                                    }

                                    // Every qualifying rate for the stay becomes a candidate, so
                                    // one stay can add several candidates.
                                    listP.Add(new PerDiemAmountDuration { Steps = stayStep.Steps, Rate = perDiemVariable, Amount = amount, IsForeignPlace = stayStep.IsForeignPlace, Duration = stayStep.Duration });
                                }

                                // For the comment only: a host stay's duration has the day's
                                // excluded total subtracted, which offsets the time folded into
                                // the first host stay above, so folded foreign time is listed only
                                // under its own place name.
                                var duration = stayStep.Duration;

                                if (stayStep.IsForeignPlace == false)
                                {
                                    duration -= excludedStaysTotalDuration;
                                }

                                if (placeDurations.Any(d => d.Key == stayStep.SelectedPlace.Name))
                                {
                                    placeDurations[stayStep.SelectedPlace.Name] += duration;
                                }
                                else
                                {
                                    placeDurations.Add(stayStep.SelectedPlace.Name, duration);
                                }

                            }
                        }

                        // currentListP is the number of hours already paid, and jk the index of
                        // the next candidate.
                        var currentListP = 0.0;
                        var jk = 0;
                        List<PerDiemAmountDuration> totalListP;
                        // Foreign candidates always come before host ones. FirstVisited keeps
                        // their order, LonguestStay sorts by time, and any other value sorts by
                        // amount, highest first.
                        switch (currentPerDiem.MultipleRegionSameDayPriority)
                        {
                            case MultipleRegionSameDayPriority.FirstVisited:
                                totalListP = listP.OrderBy(a => a.IsForeignPlace == false ? 1 : 0).ToList();
                                break;

                            case MultipleRegionSameDayPriority.LonguestStay:
                                totalListP = listP.OrderBy(a => a.IsForeignPlace == false ? 1 : 0).ThenByDescending(a => a.Duration).ToList();

                                break;

                            default:
                                totalListP = listP.OrderBy(a => a.IsForeignPlace == false ? 1 : 0).ThenByDescending(a => a.Amount.Amount).ToList();
                                break;
                        }

                        var perDiemAmountDuration = totalListP;

                        // A day where no stay earns a rate gets no expense.
                        if (!listP.Any())
                        {
                            continue;
                        }

                        // The expense is attached to the first step of the highest-priority
                        // candidate.
                        var newExpense = createExpense(perDiemAmountDuration.First().Steps.Select(s => s.UniqueID).First(), currentPerDiem.DeviseID, company.DeviseID, stay.Key, company.ID, category, user, report);

                        // Rate lines are built in priority order below; AmountTTC stays 0 until
                        // the deduction total is added.
                        newExpense.Rates = new List<ExpensePerDiemVariableAmountModel>();
                        // Candidate hours rounded up and capped at 12. Example: candidates of 7 h
                        // and 8 h give min(15, 12) = 12.
                        var total = Math.Min(Math.Ceiling(listP.Sum(a => a.Duration) / 60 / 60), 12);

                        // Walks candidates until 12 paid hours, or the candidate total, is
                        // reached. Continuing the example: the first candidate pays 7 hours; the
                        // second would reach 15, so it is cut to 12 − 7 = 5 hours and the loop
                        // ends. A single candidate whose rounded hours exceed the total is not
                        // cut, since currentListP is still 0.
                        do
                        {
                            var amountDuration = totalListP.ElementAt(jk);
                            // only create rate amount if perdiem amount exists
                            if (amountDuration.Amount is object)
                            {
                                var dur = Math.Ceiling(amountDuration.Duration / 60 / 60);
                                if (currentListP > 0 && currentListP + dur > total)
                                {
                                    dur = total - currentListP;
                                }

                                // Hours below twelve pay that many twelfths of the amount.
                                // Example: 5 h 20 rounds up to 6, so an amount of 40 pays 20;
                                // twelve or more hours pay the full amount.
                                var newAmount = DecimalHelper.Fix((amountDuration.Amount.Amount * (dur < 12 ? ((decimal)dur) / 12 : 1)), 2);
                                currentListP += dur;

                                // Filter amount by place
                                var selectedRate = JsonConvert.DeserializeObject<PerDiemVariableModel>(JsonConvert.SerializeObject(amountDuration.Rate));
                                // Runs on a clone so the rate kept in totalListP keeps every
                                // place; the stored copy keeps only the paid place.
                                selectedRate.PerDiemAmounts.RemoveAll(a => a.PerDiemPlaceID != amountDuration.Amount.PerDiemPlaceID);

                                var arate = new ExpensePerDiemVariableAmountModel
                                {
                                    UniqueID = context.NewGuid(),
                                    PerDiemAmountID = amountDuration.Amount.ID,
                                    PerDiemAmount = amountDuration.Amount,
                                    PerDiemVariable = selectedRate,
                                    AmountCalculated = newAmount
                                };

                                newExpense.Rates.Add(arate);
                            }
                            jk++;
                        } while (currentListP < total && jk < totalListP.Count);

                        // Sum over the rate lines of each prorated amount after its default
                        // deductions. It becomes the expense amount below.
                        decimal totalDeducted = 0;

                        foreach (var rate in newExpense.Rates)
                        {
                            var amountDeducted = rate.AmountCalculated.GetValueOrDefault();
                            foreach (var deduction in currentPerDiem.Deductions.Where(d => d.DeductionApplyIfApplyPerDiemVariableID == null || d.DeductionApplyIfApplyPerDiemVariableID == rate.PerDiemVariable.ID))
                            {
                                var arate = new ExpensePerDiemVariableAmountModel { UniqueID = context.NewGuid() };
                                var tmp = JsonConvert.DeserializeObject<PerDiemVariableModel>(JsonConvert.SerializeObject(deduction));
                                tmp.PerDiemAmounts.RemoveAll(a => a.PerDiemPlaceID != rate.PerDiemAmount.PerDiemPlaceID);
                                arate.PerDiemVariable = tmp;

                                if (deduction.DeductionDefaultDeducted == true)
                                {
                                    arate.Activated = true;
                                }

                                // After the place filter at most the paid place's amount remains;
                                // without one the line keeps no amount and subtracts nothing.
                                var amount = tmp.PerDiemAmounts.FirstOrDefault();
                                if (amount is object)
                                {
                                    arate.PerDiemAmount = amount;
                                    arate.PerDiemAmountID = amount.ID;
                                    arate.AmountCalculated = amount.Amount;

                                    if (deduction.DeductionDefaultDeducted == true)
                                    {
                                        // Each default deduction lowers the rate's share, never
                                        // below 0. Example: rates of 40 and 20, each with a
                                        // default deduction of 15, add (40 − 15) + (20 − 15) = 30
                                        // to the total.
                                        amountDeducted = amountDeducted - arate.AmountCalculated > 0 ? amountDeducted - arate.AmountCalculated.GetValueOrDefault(0) : 0;
                                    }
                                }

                                // Foreign here means the paid amount's input place name differs
                                // from the per diem's host input name; it decides whether the
                                // deduction line is attached at all.
                                var isForeignPlace = perDiem.HostPlaceInputName != rate.PerDiemAmount.InputPlaceName;

                                if (deduction.IsRatesPlaceApplicable(isForeignPlace))
                                {
                                    newExpense.Deductions.Add(arate);
                                }
                            }

                            // Overnights are priced for the paid place but never change the
                            // amount.
                            foreach (var overnight in currentPerDiem.Overnights.Where(d => d.ApplyIfIsAppliedPerDiemVariableID == null || d.ApplyIfIsAppliedPerDiemVariableID == rate.PerDiemVariable.ID))
                            {
                                var arate = new ExpensePerDiemVariableAmountModel { UniqueID = context.NewGuid() };
                                var tmp = JsonConvert.DeserializeObject<PerDiemVariableModel>(JsonConvert.SerializeObject(overnight));
                                tmp.PerDiemAmounts.RemoveAll(a => a.PerDiemPlaceID != rate.PerDiemAmount.PerDiemPlaceID);
                                arate.PerDiemVariable = tmp;

                                var amount = tmp.PerDiemAmounts.FirstOrDefault();
                                if (amount is object)
                                {
                                    arate.PerDiemAmount = amount;
                                    arate.PerDiemAmountID = amount.ID;
                                    arate.AmountCalculated = amount.Amount;
                                }

                                newExpense.Overnights.Add(arate);
                            }

                            totalDeducted += amountDeducted;
                        }

                        // One part per place, joined by "; ". A place total of exactly 86400 s
                        // shows as 24:00, since the hh:mm format would wrap to 00:00; other totals
                        // show as hh:mm, so 19800 s shows as 05:30.
                        newExpense.Expense.Comment = string.Join("; ", placeDurations.Select(d =>
                        {
                            var t = TimeSpan.FromSeconds(d.Value);
                            if (t.Days == 1)
                            {
                                return string.Format(translationProvider.GetAppTranslation(CodeTradAPP.DailyAllowance.DAILY_ALLOWANCE_24_HOURS_RULE_HOURS_COMMENT, user.Culture), "24:00", d.Key);
                            }
                            else
                            {
                                return string.Format(translationProvider.GetAppTranslation(CodeTradAPP.DailyAllowance.DAILY_ALLOWANCE_24_HOURS_RULE_HOURS_COMMENT, user.Culture), t.ToString("hh\\:mm"), d.Key);
                            }
                        }));
                                
                        // AmountTTC was 0, so the expense amount equals the summed rate shares
                        // after deductions.
                        newExpense.Expense.AmountTTC += totalDeducted;

                        newExpense.Expense.ExpenseType = ExpenseTypeValue.PerDiem;

                        /** handle additional reimbursment **/
                        foreach (var step in totalListP.SelectMany(e => e.Steps).ToList())
                        {
                            // The steps of the candidates are tried in priority order, and the
                            // first step that finds an additional reimbursement adds it; later
                            // steps are ignored.
                            var additionalReimbursmentAmount = getAdditionalReimbursmentAmount(currentPerDiem.AdditionalReimbursments, step, newExpense.Expense.AmountTTC.GetValueOrDefault(), newExpense.Rates.Select(rate => rate.PerDiemVariable));
                            if (additionalReimbursmentAmount != null)
                            {
                                newExpense.AdditionalReimbursmentAmountCalculated = DecimalHelper.Fix(additionalReimbursmentAmount.Item1, 2);
                                newExpense.Expense.AmountTTC = newExpense.Expense.AmountTTC + newExpense.AdditionalReimbursmentAmountCalculated;
                                newExpense.AdditionalReimbursmentVariable = additionalReimbursmentAmount.Item2;
                                break;
                            }
                        }

                        newExpenses.Add(newExpense);
                    }
                }
            }

            return newExpenses;
        }

        /// <summary>
        /// Twenty-four-hours rule: each step span becomes one trip, and consecutive spans at the
        /// same place merge. Each trip is cut into 24-hour pieces that each earn the most demanding
        /// rate they qualify for, giving one expense per trip. Rates are used at full value,
        /// deductions and overnights are attached but not subtracted, and times come from UTC.
        /// </summary>
        private List<ExpensePerDiemExpenseModel> calculateExpensesTwentyFourHours(int userId, int reportId, int categoryId, List<ExpensePerDiemModel> expensePerDiems)
        {
            List<ExpensePerDiemExpenseModel> newExpenses = new List<ExpensePerDiemExpenseModel>();

            var perDiems = dailyAllowanceProvider.GetActiveUserPerDiems(userId, type: DailyAllowanceTypeValue.TwentyFourHoursRule);

            var report = reportManager.Get(reportId);
            var user = userManager.GetUser(userId);
            var company = companyProvider.Get(user.CompanyID.Value);
            var category = categoryManager.GetCategory(categoryId);

            foreach (var perDiem in expensePerDiems)
            {
                var steps = JsonConvert.DeserializeObject<List<ExpensePerDiemStepModel>>(JsonConvert.SerializeObject(perDiem.ExpensePerDiemSteps));

                // One slice per step span, measured in UTC and dated locally. The trip total is
                // taken before the merge; merging keeps the same seconds.
                var trips = extractTripsFromExpensePerDiemSteps(steps, perDiems);
                var globalTripDuration = trips.Select(x => (double)x.Duration).Sum();
                trips = groupTripsByPlace(trips);

                foreach (var trip in trips)
                {
                    // Besides the date rule, the setup must list the connected user's company,
                    // which may not be the company of the user the expense is for.
                    var currentPerDiem = perDiems.Where(p => p.AppliesFrom <= trip.Date && p.Companies.Exists(c => c.ID == connectedUser.CompanyID))
                        // Sort by AppliesFrom DESC & Id ASC
                        .OrderByDescending(p => p.AppliesFrom).ThenBy(p => p.ID)
                        .FirstOrDefault();

                    if (currentPerDiem is object)
                    {
                        if (currentPerDiem.Rates == null)
                        {
                            var fullPerDiem = dailyAllowanceProvider.Get(currentPerDiem.ID);
                            currentPerDiem.Rates = fullPerDiem.Rates;
                            currentPerDiem.Deductions = fullPerDiem.Deductions;
                            currentPerDiem.Overnights = fullPerDiem.Overnights;
                            currentPerDiem.AdditionalReimbursments = fullPerDiem.AdditionalReimbursments;
                        }

                        // Devise of the first rate amount for the trip's place, else the setup's
                        // devise.
                        long? deviseID = null;
                        var selectedAmount = currentPerDiem.Rates
                            .Find(r => r.PerDiemAmounts.Exists(pda => pda.PerDiemPlaceID == trip.SelectedPlace.ID))
                            ?.PerDiemAmounts.Find(pda => pda.PerDiemPlaceID == trip.SelectedPlace.ID);

                        if (selectedAmount is object)
                        {
                            deviseID = selectedAmount.DeviseID;
                        }

                        // Cloned so sorting and filtering never touch the cached setup.
                        var perDiemVariables = JsonConvert.DeserializeObject<List<PerDiemVariableModel>>(JsonConvert.SerializeObject(currentPerDiem.Rates));

                        if (trip.IsForeignPlace)
                        {
                            perDiemVariables = perDiemVariables.Where(r => r.RatesApplyPlaceType == PerDiemRateType.OnAllPlaces || r.RatesApplyPlaceType == PerDiemRateType.OnAllPlacesExceptHostPlace)
                                .ToList();
                        }
                        else
                        {
                            perDiemVariables = perDiemVariables.Where(r => r.RatesApplyPlaceType == PerDiemRateType.OnAllPlaces || r.RatesApplyPlaceType == PerDiemRateType.OnlyOnHostPlace)
                                .ToList();
                        }
                        // Most demanding first, compared by daily, then single-trip, then global
                        // minimum. Nullable sorting puts rates without a minimum after those with
                        // one, so the first qualifying rate found later is the strictest one met.
                        perDiemVariables = perDiemVariables.OrderByDescending(sr => sr.RatesDailyMinimumLast)
                            .ThenByDescending(sr => sr.RatesSingleTripMinimumLast)
                            .ThenByDescending(sr => sr.RatesGlobalTripMinimumLast)
                            .ToList();

                        // Each piece is rated on its own; only single-trip and global durations
                        // are shared between pieces.
                        var tripSplitted = splitTripInto24HourPeriods(trip);

                        /**
                         * Do the calculation
                         */
                        var newExpense = createExpense(trip.Step.UniqueID, deviseID ?? currentPerDiem.DeviseID, company.DeviseID, trip.Date, company.ID, category, user, report);
                        // Copied onto the expense; nothing in this method applies the limit.
                        newExpense.DeductionRatioLimit = currentPerDiem.DeductionRatioLimit;

                        // Built before the rates are checked, so a trip with no rated piece still
                        // ran the axe prefill lookups before it is skipped.
                        newExpense.Rates = getCorrespondingRates(tripSplitted, perDiemVariables, globalTripDuration);

                        // A trip where no piece earns a rate gets no expense.
                        if (!newExpense.Rates.Any())
                        {
                            continue;
                        }

                        // The amount is the plain sum of the rate lines; deductions are attached
                        // for the user to activate and never subtracted here.
                        var amount = 0.0m;
                        foreach (var rate in newExpense.Rates)
                        {
                            var amountCalculated = rate.AmountCalculated.GetValueOrDefault(0);

                            addDeductionsToExpense(currentPerDiem, trip, rate, newExpense);
                            addOvernightsToExpense(currentPerDiem, newExpense, rate);

                            amount += amountCalculated;
                        }

                        // Total hours can exceed 24. Example: 99000 s gives hh = 27 and mm = 30,
                        // shown as 27:30.
                        TimeSpan t = TimeSpan.FromSeconds(trip.Duration);
                        int hh = (Int32)(t.TotalHours);
                        int mm = (Int32)(t.TotalMinutes - (hh * 60));
                        var comment = string.Format(translationProvider.GetAppTranslation(CodeTradAPP.DailyAllowance.DAILY_ALLOWANCE_24_HOURS_RULE_HOURS_COMMENT, user.Culture), hh.ToString().PadLeft(2, '0') + ":" + mm.ToString().PadLeft(2, '0'), trip.SelectedPlace.Name);

                        newExpense.Expense.Comment = comment;
                        newExpense.Expense.AmountTTC = amount;
                        newExpense.Expense.ExpenseType = ExpenseTypeValue.PerDiem;

                        newExpenses.Add(newExpense);
                    }
                }
            }

            return newExpenses;
        }

        /// <summary>
        /// Merges consecutive trips at the same place into one, keeping the first trip's date and
        /// step. Example: A 10 h, A 5 h, B 3 h, A 2 h gives A 15 h, B 3 h, A 2 h; places are only
        /// merged when adjacent.
        /// </summary>
        private List<TripStay> groupTripsByPlace(List<TripStay> trips)
        {
            var result = new List<TripStay>();
            string lastPlaceID = null;

            foreach (var trip in trips)
            {
                // Compares the matched place's PlaceID, so two step spans matched to the same
                // place entry merge even when their step places differ.
                if (trip.SelectedPlace.PlaceID == lastPlaceID)
                {
                    result[result.Count - 1].Duration += trip.Duration;
                }
                else
                {
                    var newTrip = new TripStay
                    {
                        Date = trip.Date,
                        Duration = trip.Duration,
                        HostPlaceName = trip.HostPlaceName,
                        IsForeignPlace = trip.IsForeignPlace,
                        SelectedPlace = trip.SelectedPlace,
                        Step = trip.Step
                    };
                    result.Add(newTrip);
                }

                lastPlaceID = trip.SelectedPlace.PlaceID;
            }
            return result;
        }

        /// <summary>
        /// Like the calendar-day slicing, but spans are neither cut at midnight nor dropped when
        /// unmatched. Each step yields one slice from its start (the previous step's border
        /// crossing, or its own UTC date) to its end (its own crossing, or the next step's UTC
        /// date).
        /// </summary>
        private List<TripStay> extractTripsFromExpensePerDiemSteps(List<ExpensePerDiemStepModel> steps, List<PerDiemModel> perDiems)
        {
            var tripStays = new List<TripStay>();
            foreach (var step in steps)
            {
                DateTime currentDate;
                DateTime limitDate;
                var prev = steps.FirstOrDefault(s => s.StepOrder == step.StepOrder - 1);
                var next = steps.FirstOrDefault(s => s.StepOrder == step.StepOrder + 1);
                if (prev is object && prev.BorderCrossingDate.HasValue == true)
                {
                    currentDate = prev.UtcBorderCrossingDate;
                }
                else if (next is null)
                {
                    continue;
                }
                else
                {
                    currentDate = step.UtcDate;
                }

                if (step.BorderCrossingDate.HasValue == true)
                {
                    limitDate = step.UtcBorderCrossingDate;
                }
                else if (next is object)
                {
                    limitDate = next.UtcDate;
                }
                else
                {
                    limitDate = step.UtcDate;
                }


                // Chosen by the slice's UTC start date, so a trip starting shortly after local
                // midnight can fall on the previous UTC day.
                var currentPerDiem = perDiems.Where(p => p.AppliesFrom <= currentDate.Date && p.Companies.Exists(c => c.ID == connectedUser.CompanyID))
                        // Sort by AppliesFrom DESC & Id ASC
                        .OrderByDescending(p => p.AppliesFrom).ThenBy(p => p.ID)
                        .FirstOrDefault();

                if (currentPerDiem is object)
                {
                    if (currentPerDiem.Rates == null)
                    {
                        var fullPerDiem = dailyAllowanceProvider.Get(currentPerDiem.ID);
                        currentPerDiem.Rates = fullPerDiem.Rates;
                        currentPerDiem.Deductions = fullPerDiem.Deductions;
                        currentPerDiem.Overnights = fullPerDiem.Overnights;
                        currentPerDiem.AdditionalReimbursments = fullPerDiem.AdditionalReimbursments;
                    }

                    var placesToSet = currentPerDiem.Rates.SelectMany(r => r.PerDiemAmounts.Select(a => a.PerDiemPlace)).Distinct().ToList();
                    var selectedPlace = GetSelectedPlace(placesToSet, step);
                    // Duration comes from the UTC span; Date is moved by the step's UtcOffset
                    // minutes so it holds local time.
                    tripStays.Add(new TripStay
                    {
                        Date = currentDate.AddMinutes(step.UtcOffset),
                        Duration = limitDate.Subtract(currentDate).TotalSeconds,
                        Step = step,
                        SelectedPlace = selectedPlace,
                        IsForeignPlace = selectedPlace?.PlaceID != currentPerDiem.HostPlace?.PlaceID,
                        HostPlaceName = currentPerDiem.HostPlaceInputName
                    });
                }
            }
            return tripStays;
        }

        /// <summary>
        /// Cuts a trip into full days plus a remainder. Example: 216000 s (60 h) gives 86400, 86400
        /// and 43200. Exactly 86400 s gives a single piece, and exactly 172800 s gives two full
        /// pieces, since the loop needs more than a day left.
        /// </summary>
        private List<TripStays> splitTripInto24HourPeriods(TripStay trip)
        {
            var result = new List<TripStays>();

            if (trip.Duration < 60 * 60 * 24)
            {
                result.Add(new TripStays
                {
                    Date = trip.Date,
                    Steps = new List<ExpensePerDiemStepModel> { trip.Step },
                    Duration = trip.Duration,
                    SelectedPlace = trip.SelectedPlace,
                    IsForeignPlace = trip.IsForeignPlace,
                    HostPlaceName = trip.HostPlaceName
                });
            }
            else
            {
                var tripInSeconds = trip.Duration;
                // Every piece keeps the trip's date and step, so pieces differ only by duration.
                while (tripInSeconds > 60 * 60 * 24)
                {
                    result.Add(new TripStays
                    {
                        Date = trip.Date,
                        Steps = new List<ExpensePerDiemStepModel> { trip.Step },
                        Duration = 60 * 60 * 24,
                        SelectedPlace = trip.SelectedPlace,
                        IsForeignPlace = trip.IsForeignPlace,
                        HostPlaceName = trip.HostPlaceName
                    });
                    tripInSeconds -= 60 * 60 * 24;
                }

                if (tripInSeconds > 0)
                {
                    result.Add(new TripStays
                    {
                        Date = trip.Date,
                        Steps = new List<ExpensePerDiemStepModel> { trip.Step },
                        Duration = tripInSeconds,
                        SelectedPlace = trip.SelectedPlace,
                        IsForeignPlace = trip.IsForeignPlace,
                        HostPlaceName = trip.HostPlaceName
                    });
                }
            }
            return result;
        }

        private List<ExpensePerDiemVariableAmountModel> getCorrespondingRates(List<TripStays> dayStays, IEnumerable<PerDiemVariableModel> selectedRates, double globalTripDuration)
        {
            var result = new List<ExpensePerDiemVariableAmountModel>();
            // Total of all pieces, which equals the trip duration and is tested against
            // RatesSingleTripMinimumLast.
            var singleTripDuration = dayStays.Select(ds => ds.Duration).Sum();

            foreach (var stay in dayStays)
            {
                // A null minimum defaults to -1, so it is always met, since durations are never
                // negative. The first rate in sorted order that meets all three minimums and prices
                // this piece's place wins.
                var perDiemVariable = selectedRates.FirstOrDefault(r => stay.Duration > r.RatesDailyMinimumLast.GetValueOrDefault(-1) &&
                            singleTripDuration > r.RatesSingleTripMinimumLast.GetValueOrDefault(-1) &&
                            globalTripDuration > r.RatesGlobalTripMinimumLast.GetValueOrDefault(-1) &&
                            r.PerDiemAmounts.Exists(pda => pda.PerDiemPlaceID == stay.SelectedPlace.ID));
                // A piece where no rate qualifies earns no rate line.
                var amount = perDiemVariable?.PerDiemAmounts.FirstOrDefault(pda => pda.PerDiemPlaceID == stay.SelectedPlace.ID);
                if (amount is null)
                {
                    continue;
                }
                var newRate = new ExpensePerDiemVariableAmountModel
                {
                    UniqueID = context.NewGuid(),
                    PerDiemAmountID = amount.ID,
                    PerDiemAmount = amount,
                    PerDiemVariable = perDiemVariable,
                    AmountCalculated = amount.Amount
                };

                result.Add(newRate);
            }

            return result;
        }

        /// <summary>
        /// Attaches the deductions that apply to this rate's ID and to the trip's host or foreign
        /// status, copied with amounts for the rate's place. Default deductions are activated but
        /// nothing is subtracted from the expense.
        /// </summary>
        private void addDeductionsToExpense(PerDiemModel perDiem, TripStay trip, ExpensePerDiemVariableAmountModel rate, ExpensePerDiemExpenseModel newExpense)
        {
            var deductions = perDiem.Deductions
                .Where(d => d.DeductionApplyIfApplyPerDiemVariableID == null || d.DeductionApplyIfApplyPerDiemVariableID == rate.PerDiemVariable.ID)
                .ToList();

            foreach (var deduction in deductions)
            {
                if (deduction.IsRatesPlaceApplicable(trip.IsForeignPlace))
                {
                    var arate = new ExpensePerDiemVariableAmountModel { UniqueID = context.NewGuid() };
                    var tmp = JsonConvert.DeserializeObject<PerDiemVariableModel>(JsonConvert.SerializeObject(deduction));
                    tmp.PerDiemAmounts.RemoveAll(a => a.PerDiemPlaceID != rate.PerDiemAmount.PerDiemPlaceID);
                    arate.PerDiemVariable = tmp;

                    if (deduction.DeductionDefaultDeducted == true)
                    {
                        arate.Activated = true;
                    }

                    var deductionAmount = tmp.PerDiemAmounts.FirstOrDefault();
                    if (deductionAmount is object)
                    {
                        arate.PerDiemAmount = deductionAmount;
                        arate.PerDiemAmountID = deductionAmount.ID;
                        arate.AmountCalculated = deductionAmount.Amount;
                    }

                    // Set to 0 for every new line.
                    arate.DeductionCount = 0;

                    // A deduction already attached for an earlier rate is not added again, so one
                    // trip lists it once even when several pieces apply.
                    if (!newExpense.Deductions.Exists(d => d.PerDiemVariable.ID == deduction.ID))
                    {
                        newExpense.Deductions.Add(arate);
                    }
                }
            }
        }

        /// <summary>
        /// Same as the deduction pass but without the place-applicability check. The overnight copy
        /// keeps every place's amounts, and only the line's price is taken from the rate's place.
        /// </summary>
        private void addOvernightsToExpense(PerDiemModel perDiem, ExpensePerDiemExpenseModel newExpense, ExpensePerDiemVariableAmountModel rate)
        {
            var overnights = perDiem.Overnights
                .Where(d => d.ApplyIfIsAppliedPerDiemVariableID == null || d.ApplyIfIsAppliedPerDiemVariableID == rate.PerDiemVariable.ID)
                .ToList();

            foreach (var overnight in overnights)
            {
                var arate = new ExpensePerDiemVariableAmountModel { UniqueID = context.NewGuid() };
                var tmp = JsonConvert.DeserializeObject<PerDiemVariableModel>(JsonConvert.SerializeObject(overnight));
                arate.PerDiemVariable = tmp;

                var amount = tmp.PerDiemAmounts?.FirstOrDefault(s => s.PerDiemPlaceID == rate.PerDiemAmount.PerDiemPlaceID);
                if (amount is object)
                {
                    arate.PerDiemAmount = amount;
                    arate.PerDiemAmountID = amount.ID;
                    arate.AmountCalculated = amount.Amount;
                }

                arate.DeductionCount = 0;

                if (!newExpense.Overnights.Exists(o => o.PerDiemVariable.ID == overnight.ID))
                {
                    newExpense.Overnights.Add(arate);
                }
            }
        }

        /// <summary>
        /// Keeps one entry per axe whose chosen value forces rebillable or not rebillable, then
        /// lets the best-ranked entry decide the flag. A value with no impact removes its axe's
        /// entry. With no entries left, IsRebillable keeps whatever it had.
        /// </summary>
        private void onCompAxeChanged(ExpenseModel expense, List<AxeImpactRebillable> axeImpactRebillable, int axeValeurID, AxeStatusInCategModel axeStatus)
        {
            AxeValeurModel axeValeur = axeManager.GetAxeValeur<AxeValeurModel>(axeValeurID);

            if (axeValeur == null)
            {
                var listToRemove = axeImpactRebillable.FirstOrDefault(r => r.Axe.ID == axeStatus.Axe.ID);
                if (listToRemove != null)
                {
                    axeImpactRebillable.Remove(listToRemove);
                }
            }
            else
            {
                var listToRemove = axeImpactRebillable.FirstOrDefault(r => r.Axe.ID == axeStatus.AxeID);
                if (listToRemove != null)
                {
                    axeImpactRebillable.Remove(listToRemove);
                }

                if (axeValeur.ImpactRebillableValue == AxeRebillable.NotRebillable || axeValeur.ImpactRebillableValue == AxeRebillable.Rebillable)
                {
                    axeImpactRebillable.Add(new AxeImpactRebillable { Axe = axeStatus.Axe, AxeValeur = axeValeur });
                }
            }

            // Lowest RankOrder wins, then lowest ImpactRebillableRankOrder, with a missing one
            // counted as 999. Example: two axes of rank 1, with impact ranks null and 2, let the
            // one with 2 decide.
            var axeValeurCalculated = axeImpactRebillable.OrderBy(a => a.Axe.RankOrder).ThenBy(a => a.Axe.ImpactRebillableRankOrder ?? 999).FirstOrDefault()?.AxeValeur;

            if (axeValeurCalculated?.ImpactRebillableValue == AxeRebillable.NotRebillable)
            {
                expense.IsRebillable = false;
            }
            else if (axeValeurCalculated?.ImpactRebillableValue == AxeRebillable.Rebillable)
            {
                expense.IsRebillable = true;
            }
        }

        /// <summary>
        /// Finds the first additional reimbursement that applies to the step and to one of the
        /// applied rates. Returns its fixed amount, or a percentage of totalAmount; null means
        /// nothing to add.
        /// </summary>
        private Tuple<decimal?, PerDiemVariableModel> getAdditionalReimbursmentAmount(List<PerDiemVariableModel> variables, ExpensePerDiemStepModel step, decimal totalAmount, IEnumerable<PerDiemVariableModel> appliedRates)
        {
            PerDiemVariableModel variable;
            try
            {
                // find by name
                var addressComponents = step.AddressComponent != null ? JsonConvert.DeserializeObject<List<PerDiemAddressComponentModel>>(step.AddressComponent) : new List<PerDiemAddressComponentModel>();

                // Matches the place ID first, then any address component by name (and short name
                // when the component has one), then the restOfTheWorld entry. Every tier also
                // requires the variable to be unconditional or tied to an applied rate.
                variable = variables.FirstOrDefault(p => p.AdditionalApplyOnPerDiemPlace.PlaceID == step.PlaceID && (p.ApplyIfIsAppliedPerDiemVariableID == null || appliedRates.Any(rate => rate.ID == p.ApplyIfIsAppliedPerDiemVariableID)))
                ?? variables.FirstOrDefault(p => addressComponents is object && addressComponents.Any(ac => ac.Name == p.AdditionalApplyOnPerDiemPlace.Name && (string.IsNullOrEmpty(ac.ShortName) || ac.ShortName == p.AdditionalApplyOnPerDiemPlace.ShortName)) && (p.ApplyIfIsAppliedPerDiemVariableID == null || appliedRates.Any(rate => rate.ID == p.ApplyIfIsAppliedPerDiemVariableID)))
                ?? variables.FirstOrDefault(p => p.AdditionalApplyOnPerDiemPlace.PlaceID == "restOfTheWorld" && (p.ApplyIfIsAppliedPerDiemVariableID == null || appliedRates.Any(rate => rate.ID == p.ApplyIfIsAppliedPerDiemVariableID)))
                ;
            }
            catch
            {
                // ignore the first exception
                var addressComponents = step.AddressComponent != null ? JsonConvert.DeserializeObject<List<string>>(step.AddressComponent) : new List<string>();

                // Reached when AddressComponent is not a list of component objects. It is then
                // read as a list of plain names, and names are compared without short names.
                variable = variables.FirstOrDefault(p => p.AdditionalApplyOnPerDiemPlace.PlaceID == step.PlaceID && (p.ApplyIfIsAppliedPerDiemVariableID == null || appliedRates.Any(rate => rate.ID == p.ApplyIfIsAppliedPerDiemVariableID)))
                ?? variables.FirstOrDefault(p => addressComponents is object && addressComponents.Any(ac => ac == p.AdditionalApplyOnPerDiemPlace.Name) && (p.ApplyIfIsAppliedPerDiemVariableID == null || appliedRates.Any(rate => rate.ID == p.ApplyIfIsAppliedPerDiemVariableID)))
                ?? variables.FirstOrDefault(p => p.AdditionalApplyOnPerDiemPlace.PlaceID == "restOfTheWorld" && (p.ApplyIfIsAppliedPerDiemVariableID == null || appliedRates.Any(rate => rate.ID == p.ApplyIfIsAppliedPerDiemVariableID)))
                ;
            }

            if (variable is object)
            {
                // A fixed amount wins regardless of totalAmount.
                if (variable.AdditionalIsFixedAmount == true)
                {
                    return new Tuple<decimal?, PerDiemVariableModel>(variable.AdditionalFixedAmount, variable);
                }
                else if (!variable.RatesAndDeductionPerDiemVariableID.HasValue)
                {
                    // Percentages are of the amount passed in. Example: 12.5 percent of 80 gives
                    // 10; a missing percentage gives 0.
                    var percent = totalAmount * ((variable.AdditionalPercentage ?? 0) / 100);
                    return new Tuple<decimal?, PerDiemVariableModel>(percent, variable);
                }
            }

            return null;
        }

        /// <summary>
        /// Resolves a step to one of the given places: by exact PlaceID, then by the first address
        /// component that names a place, then the restOfTheWorld entry. Returns null when none
        /// match.
        /// </summary>
        public PerDiemPlaceModel GetSelectedPlace(List<PerDiemPlaceModel> places, ExpensePerDiemStepModel step)
        {
            PerDiemPlaceModel place = null;
            try
            {
                // find by name
                var addressComponents = step.AddressComponent != null ? JsonConvert.DeserializeObject<List<PerDiemAddressComponentModel>>(step.AddressComponent) :  new List<PerDiemAddressComponentModel>();

                place = places.FirstOrDefault(p => p.PlaceID == step.PlaceID);

                // Address components are tried in their stored order, so the first component that
                // names any place decides, not the most specific one.
                if (place is null && addressComponents is object)
                {
                    foreach (var addressComponent in addressComponents) {
                        place = places.FirstOrDefault(p => addressComponent.Name == p.Name && (string.IsNullOrEmpty(addressComponent.ShortName) || addressComponent.ShortName == p.ShortName));
                        if (place is object) {
                            break;
                        }
                    }
                }
            }
            catch
            {
                // ignore the first exception
                var addressComponents = step.AddressComponent != null ? JsonConvert.DeserializeObject<List<string>>(step.AddressComponent) : new List<string>();
                // Same lookup for steps whose AddressComponent holds plain name strings; if that
                // parse also fails, the exception propagates.
                place = places.FirstOrDefault(p => p.PlaceID == step.PlaceID);

                if (place is null && addressComponents is object)
                {
                    foreach (var addressComponent in addressComponents)
                    {
                        place = places.FirstOrDefault(p => addressComponent == p.Name);
                        if (place is object)
                        {
                            break;
                        }
                    }
                }
            }

            if (place is null)
            {
                place = places.FirstOrDefault(p => p.PlaceID == "restOfTheWorld");
            }

            if (place is object)
            {
                return place;
            }

            return null;
        }

        /// <summary>
        /// Same place matching as GetSelectedPlace, but only among places this variable prices;
        /// returns that place's amount or null.
        /// </summary>
        public PerDiemAmountModel GetAmount(PerDiemVariableModel variable, ExpensePerDiemStepModel step)
        {
            var places = variable.PerDiemAmounts.Select(a => a.PerDiemPlace).ToList();

            PerDiemPlaceModel selectedPlace = null;
            try
            {
                // find by name
                var addressComponents = step.AddressComponent != null ? JsonConvert.DeserializeObject<List<PerDiemAddressComponentModel>>(step.AddressComponent) : new List< PerDiemAddressComponentModel>();

                selectedPlace = places.FirstOrDefault(p => p.PlaceID == step.PlaceID);

                if (selectedPlace is null && addressComponents is object)
                {
                    foreach (var addressComponent in addressComponents)
                    {
                        selectedPlace = places.FirstOrDefault(p => addressComponent.Name == p.Name && (string.IsNullOrEmpty(addressComponent.ShortName) || addressComponent.ShortName == p.ShortName));
                        if (selectedPlace is object)
                        {
                            break;
                        }
                    }
                }
            }
            catch
            {
                // ignore the first exception
                var addressComponents = step.AddressComponent != null ? JsonConvert.DeserializeObject<List<string>>(step.AddressComponent) : new List<string>();

                selectedPlace = places.FirstOrDefault(p => p.PlaceID == step.PlaceID);

                if (selectedPlace is null && addressComponents is object)
                {
                    foreach (var addressComponent in addressComponents)
                    {
                        selectedPlace = places.FirstOrDefault(p => addressComponent == p.Name);
                        if (selectedPlace is object)
                        {
                            break;
                        }
                    }
                }
            }

            if (selectedPlace is null)
            {
                selectedPlace = places.FirstOrDefault(p => p.PlaceID == "restOfTheWorld");
            }

            if (selectedPlace is object)
            {
                // First cannot fail here, since the matched place was taken from these same
                // amounts.
                return variable.PerDiemAmounts.First(a => a.PerDiemPlaceID == selectedPlace.ID);
            }
            return null;
        }

        /// <summary>
        /// Looks up the step behind an already generated expense and reuses the step-based lookup.
        /// </summary>
        public PerDiemAmountModel GetAmount(PerDiemVariableModel perDiemVariable, int expensePerDiemExpenseID)
        {
            var expensePerDiemStep = dailyAllowanceProvider.GetExpensePerDiemStepByExpenseID(expensePerDiemExpenseID);
            return GetAmount(perDiemVariable, expensePerDiemStep);
        }

        #endregion PerDiems

        #region generate Expenses

        [ErrorContextResolver]
        public List<ExpenseDisplayModel> GenerateExpenses(List<ExpensePerDiemModel> expensePerDiems)
        {
            // Collects the calculated expenses of every step that has some. The query is lazy and
            // runs again on each use, but it always yields the same objects, so the changes made
            // below stick.
            var expensePerDiemExpenses = expensePerDiems.SelectMany(p => p.ExpensePerDiemSteps).Where(s => s.ExpensePerDiemExpenses is object).SelectMany(s => s.ExpensePerDiemExpenses);

            // The user and category of the first calculated expense are used for the incomplete
            // check of every expense; with no expenses, categoryID is null and .Value throws.
            var affectedUserID = expensePerDiemExpenses.Select(e => e.Expense.AffectedUserID).FirstOrDefault();
            var affectedUser = userManager.GetUser(affectedUserID);

            var categoryID = expensePerDiemExpenses.Select(e => e.Expense.ExpenseCategoryID).FirstOrDefault();
            var category = categoryManager.GetCategory(categoryID.Value);

            #region prepare expense to taking save

            // Null lists become empty lists. Rate, deduction and overnight lines keep only their
            // amount IDs, and the linked variable objects are cleared before saving.
            foreach (var expensePerDiemExpense in expensePerDiemExpenses)
            {
                if (expensePerDiemExpense.Deductions == null)
                {
                    expensePerDiemExpense.Deductions = new List<ExpensePerDiemVariableAmountModel>();
                }

                if (expensePerDiemExpense.Overnights == null)
                {
                    expensePerDiemExpense.Overnights = new List<ExpensePerDiemVariableAmountModel>();
                }

                if (expensePerDiemExpense.Rates == null)
                {
                    expensePerDiemExpense.Rates = new List<ExpensePerDiemVariableAmountModel>();
                }

                if (expensePerDiemExpense.Expense != null && expensePerDiemExpense.Expense.ExpensesAxesValeurs == null)
                {
                    expensePerDiemExpense.Expense.ExpensesAxesValeurs = new List<ExpensesAxesValeurModel>();
                }

                if (expensePerDiemExpense.Expense.Receipts == null)
                {
                    expensePerDiemExpense.Expense.Receipts = new List<ReceiptModel>();
                }

                foreach (var deduction in expensePerDiemExpense.Deductions)
                {
                    // Every rate, deduction and overnight line must carry a PerDiemAmount by now;
                    // a line without one throws here.
                    deduction.PerDiemAmountID = deduction.PerDiemAmount.ID;
                    deduction.PerDiemVariable = null; // No complex value in XML
                }

                foreach (var overnight in expensePerDiemExpense.Overnights)
                {
                    overnight.PerDiemAmountID = overnight.PerDiemAmount.ID;
                    overnight.PerDiemVariable = null; // No complex value in XML
                }

                if (expensePerDiemExpense.AdditionalReimbursmentVariable is object)
                {
                    expensePerDiemExpense.AdditionalReimbursmentVariableID = expensePerDiemExpense.AdditionalReimbursmentVariable.ID;
                    expensePerDiemExpense.AdditionalReimbursmentVariable = null; // No complex value in XML
                }

                foreach (var rate in expensePerDiemExpense.Rates)
                {
                    rate.PerDiemAmountID = rate.PerDiemAmount.ID;
                    rate.PerDiemVariable = null; // No complex value in XML
                }

                // The flag set during calculation is reset and then worked out again by the
                // expense manager.
                expensePerDiemExpense.Expense.IsIncomplete = false;
                expenseManager.UpdateIncompleteState(expensePerDiemExpense.Expense, category, affectedUser);
            }

            #endregion prepare expense to taking save

            #region Call transaction

            var newExpensesIDs = new List<long>();
            // All deletes and saves for every per diem run inside this one transaction and are
            // committed together at the end.
            using (var transaction = syncManager.CreateTransaction(expensePerDiems))
            {
                foreach (var expensePerDiem in expensePerDiems)
                {
                    // Delete ancient generated expenses
                    var deletedExpensesIDModel = dailyAllowanceProvider.DeleteExpensePerDiem(expensePerDiem.ID, removeExpensePerDiem: false);
                    // Expenses generated earlier for this per diem are deleted while the per diem
                    // itself is kept; their IDs are collected too, so the returned views also show
                    // what was removed.
                    foreach (var expenseIDModel in deletedExpensesIDModel)
                    {
                        var deletedExpenses = expenseManager.DeleteWithoutSync(expenseIDModel);
                        newExpensesIDs.AddRange(deletedExpenses.Select(e => e.ID));
                    }
                    
                    foreach (var newExpense in dailyAllowanceProvider.GenerateExpensePerDiemExpenses(expensePerDiem))
                    {
                        // Finds the step that holds the calculated expense with the same UniqueID;
                        // a generated expense that matches no step makes First throw.
                        var step = expensePerDiem.ExpensePerDiemSteps.First(s => s.ExpensePerDiemExpenses is object && s.ExpensePerDiemExpenses.Any(e => e.Expense.UniqueID == newExpense.UniqueID));

                        // Calendar-day expenses are described as the label plus the date in the
                        // user's date format, for example "Label (date)"; the other rules use the
                        // label plus the step's place label.
                        if (expensePerDiem.PerDiemType == DailyAllowanceTypeValue.CalendarDayRule)
                        {
                            // Expense description for CALENDAR_DAY_RULE use dateFormat
                            var dateFormat = appManager.DateFormats.First(d => d.ID == affectedUser.DateFormatID).Format;
                            newExpense.Description = expensePerDiem.Label + " (" + newExpense.ExpenseDate.Value.ToString(dateFormat) + ")";
                        }
                        else
                        {
                            newExpense.Description = expensePerDiem.Label + " (" + step.PlaceLabel + ")";
                        }

                        var newSaveExpenses = expenseManager.SaveWithoutSync(newExpense);

                        newExpensesIDs.AddRange(newSaveExpenses.Select(e => e.ID));
                    }
                }

                transaction.Commit();
            }
            #endregion Call transaction

            // Released after the transaction has been disposed and before the views are read.
            dbProvider.ReleaseConnection();

            // IDs can repeat across deletes and saves, hence Distinct.
            return expenseManager.GetExpenseViews(new ExpenseQueryOptions() { IDs = newExpensesIDs.Distinct().ToList(), IncludeExpensePreApprovedByExpense = true });
        }

        [ErrorContextResolver]
        public List<ExpenseDisplayModel> DeleteExpenses(ExpensePerDiemExpenseIDModel expenseIDModel)
        {
            // Holds the IDs of the deleted expenses, plus the expense IDs returned by the
            // provider.
            List<long> deletedExpenseIDs = new List<long>();

            // Refuses the delete unless all expenses generated by this per diem sit in the same
            // report.
            if (!dailyAllowanceProvider.AllExpensesAreInTheSameReport(expenseIDModel.ID))
            {
                throw new obsarioException(obsarioErrorCode.Exception, CodeTradAPP.DailyAllowance.DAILY_ALLOWANCE_DELETE_ERROR) { AppTradCode = true };
            }

            var deleteMessage = string.Empty;
            if (!string.IsNullOrEmpty(expenseIDModel.DeleteMessage))
            {
                // The delete message arrives as Base64 of UTF-8 text and is decoded once before
                // the loop.
                deleteMessage = Encoding.UTF8.GetString(Convert.FromBase64String(expenseIDModel.DeleteMessage));
            }

            using (var transaction = syncManager.CreateTransaction(expenseIDModel))
            {
                // Removes the whole per diem with its generated expenses, then deletes each
                // expense; the optional message and the connected user's ID are stored as metadata
                // first.
                foreach (var expenseID in deleteExpensePerDiemExpenses(expenseIDModel.ID))
                {
                    if (!string.IsNullOrEmpty(deleteMessage))
                    {
                        expenseManager.SetMetadata(expenseID.ID, MetadataParameter.DeleteComment, deleteMessage);
                        expenseManager.SetMetadata(expenseID.ID, MetadataParameter.DeleteUserId, connectedUser.ID.ToString());
                    }
                    var deletedExpense = expenseManager.DeleteWithoutSync(expenseID);

                    // The provider's expense ID is added alongside the IDs returned by the delete,
                    // and duplicates are removed when the views are queried.
                    deletedExpenseIDs.AddRange(deletedExpense.Select(e => e.ID).Append(expenseID.ID));
                }
                transaction.Commit();
            }

            if (deletedExpenseIDs.Any())
            {
                // IncludeDeleted is needed, since every returned ID now refers to a deleted
                // expense.
                return expenseManager.GetExpenseViews(new ExpenseQueryOptions() { IDs = deletedExpenseIDs.Distinct().ToList(), IncludeDeleted = true });
            }
            else
            {
                return new List<ExpenseDisplayModel>();
            }
        }

        /// <summary>
        /// Resolves the per diem that owns the generated expense, then removes the per diem
        /// together with its generated expenses.
        /// </summary>
        private List<ExpenseIDModel> deleteExpensePerDiemExpenses(int expensePerDiemExpenseID)
        {
            var expensePerDiem = dailyAllowanceProvider.GetExpensePerDiemByExpenseID(expensePerDiemExpenseID);
            return dailyAllowanceProvider.DeleteExpensePerDiem(expensePerDiem.ID, removeExpensePerDiem: true);
        }

        /// <summary>
        /// Only the per diem linked to the first matching expense of the report is removed; a
        /// report with no linked expense is left unchanged.
        /// </summary>
        public void DeleteExpensePerDiemExpensesFromReport(ReportIDModel reportIDModel)
        {
            var expenses = expenseManager.GetExpenses(new ExpenseQueryOptions() { ReportID = reportIDModel.ID });
            var expensePerDiemExpenseID = expenses.FirstOrDefault(e => e.ExpensePerDiemExpenseID.HasValue)?.ExpensePerDiemExpenseID;
            if (expensePerDiemExpenseID.HasValue)
            {
                deleteExpensePerDiemExpenses(expensePerDiemExpenseID.Value);
            }
        }

        public int CountExpenses(int expensePerDiemExpenseID)
        {
            return dailyAllowanceProvider.CountExpenses(expensePerDiemExpenseID);
        }

        [ErrorContextResolver]
        public List<ExpenseDisplayModel> ChangeExpenseReport(ExpensePerDiemExpenseIDModel expenseIDModel, ReportIDModel reportIDModel)
        {
            var expenseIDs = new List<long>();

            // Moves are refused unless all expenses of this per diem currently share one report.
            if (!dailyAllowanceProvider.AllExpensesAreInTheSameReport(expenseIDModel.ID))
            {
                throw new obsarioException(obsarioErrorCode.Exception, CodeTradAPP.DailyAllowance.DAILY_ALLOWANCE_MOVE_ERROR) { AppTradCode = true };
            }

            using (var transaction = syncManager.CreateTransaction(expenseIDModel, reportIDModel))
            {
                var expensePerDiem = dailyAllowanceProvider.GetExpensePerDiemByExpenseID(expenseIDModel.ID);

                // Moves every expense of the per diem at once and returns their IDs for the views
                // below.
                var movedIds = dailyAllowanceProvider.ChangeExpenseReport(expensePerDiem.ID, reportIDModel.ID);

                expenseIDs.AddRange(movedIds);

                transaction.Commit();

            }
            return expenseManager.GetExpenseViews(new ExpenseQueryOptions() { IDs = expenseIDs });
        }
                    
        public ExpensePerDiemModel GetExpensePerDiem(int paramExpensePerDiemID)
        {
            return dailyAllowanceProvider.GetExpensePerDiem(paramExpensePerDiemID);
        }

        /// <summary>
        /// One provider call per ID, results in input order; duplicate IDs give duplicate entries.
        /// </summary>
        public List<ExpensePerDiemModel> GetExpensePerDiems(List<int> paramExpensePerDiemIDs)
        {
            var result = new List<ExpensePerDiemModel>();

            foreach (int paramExpensePerDiemID in paramExpensePerDiemIDs)
            {
                result.Add(this.GetExpensePerDiem(paramExpensePerDiemID));
            }

            return result;
        }

        public ExpensePerDiemModel GetExpensePerDiemByExpenseID(int expensePerDiemExpenseID)
        {
            return dailyAllowanceProvider.GetExpensePerDiemByExpenseID(expensePerDiemExpenseID);
        }

        public ExpensePerDiemStepModel GetExpensePerDiemStepByExpenseID(int expensePerDiemExpenseID)
        {
            return dailyAllowanceProvider.GetExpensePerDiemStepByExpenseID(expensePerDiemExpenseID);
        }

        #endregion generate Expenses

        public CloneTemplateResultModel CloneFromTemplate(int perDiemID, int perDiemTemplateID, DateTime appliesDate, int accountID)
        {
            return dailyAllowanceProvider.CloneFromTemplate(perDiemID, perDiemTemplateID, appliesDate, accountID);
        }

        public PerDiemModel GetTemplateByUpdateCode(string updateCode)
        {
            return dailyAllowanceProvider.GetTemplateByUpdateCode(updateCode);
        }

        public List<PerDiemVariableModel> GetVariables(int perdiemId, int placeId, string type)
        {
            return dailyAllowanceProvider.GetVariables(perdiemId, placeId, type);
        }

        public List<PerDiemPlaceModel> GetPlacesForEpxenseStep(int expenseStepId)
        {
            return dailyAllowanceProvider.GetPlacesForEpxenseStep(expenseStepId);
        }

        public void UnlockVariable(int perdiemVariableID)
        {
            dailyAllowanceProvider.UnlockVariable(perdiemVariableID);
        }

        public bool SaveVariableName(int perdiemVariableID, List<TraductionModel> translations)
        {
            return dailyAllowanceProvider.SaveVariableName(perdiemVariableID, translations);
        }
    }


}
#pragma warning restore 1591
