/*
 * Works out how much has been spent, and how many expenses have been made, in one category within
 * the year, month, week or day that holds a given expense, so that expense can be checked against
 * the category's limits. The public methods look at which limit periods the category defines. For
 * each one they call a private helper that turns the period name into a date range with
 * GetPeriodDates and loads the category's expenses in that range from the expense provider. The
 * helper then drops non-reimbursable expenses that were not paid by a pro payment method. Most
 * results then cut the list off at the given expense's place in it, so only expenses ranked before
 * it are summed or counted.
 */
namespace obsario.Manager
{
using System;
using System.Collections.Generic;
using System.Linq;
using Model;
using common.Helpers;
using Provider;

public class ExpensePeriodManager : BaseManager, IExpensePeriodManager
{
    #region Fields
    private readonly IExpenseProvider expenseProvider;
    /// <summary>
    /// Used only to load the category's limits when getPeriodAmounts is given no category.
    /// </summary>
    private readonly ICategoryProvider categoryProvider;
    #endregion

    #region Ctr
    public ExpensePeriodManager(IExpenseProvider expenseProvider, ICategoryProvider categoryProvider)
    {
        this.expenseProvider = expenseProvider;
        this.categoryProvider = categoryProvider;
    }
    #endregion

    #region Public Methods

    /// <summary>
    /// Limit periods are spelt "Yearly", "Monthly", "Weekly" and "Daily" on the limits, but "Year",
    /// "Month", "Week" and "Day" for the helpers. A period with no limit of that name leaves its
    /// fields at their defaults, and the day period fills no average amount.
    /// </summary>
    public CategoryInfoModel GetPeriodAmounts(ExpenseCategoryModel categ, ExpenseModel expense)
    {
        CategoryInfoModel catInfo = new CategoryInfoModel();

        bool yearlyLimit = categ.Limits.Any(l => l.Period == "Yearly");
        bool monthlyLimit = categ.Limits.Any(l => l.Period == "Monthly");
        bool weeklyLimit = categ.Limits.Any(l => l.Period == "Weekly");
        bool dailyLimit = categ.Limits.Any(l => l.Period == "Daily");

        // ExpenseDate must be set: .Value throws InvalidOperationException when it is null, and
        // the helpers read it the same way.
        catInfo.DateInfo = expense.ExpenseDate.Value;

        if (yearlyLimit)
        {
            PeriodInfoModel yearlyInfo = this.getPeriodAmounts("Year", expense, categ);
            catInfo.YearAmount = yearlyInfo.TotalAmount;
            catInfo.YearAmountForAverage = yearlyInfo.TotalAmountForAverage;
        }

        if (monthlyLimit)
        {
            PeriodInfoModel monthlyInfo = this.getPeriodAmounts("Month", expense, categ);
            catInfo.MonthAmount = monthlyInfo.TotalAmount;
            catInfo.MonthAmountForAverage = monthlyInfo.TotalAmountForAverage;
        }

        if (weeklyLimit)
        {
            PeriodInfoModel weeklyInfo = this.getPeriodAmounts("Week", expense, categ);
            catInfo.WeekAmount = weeklyInfo.TotalAmount;
            catInfo.WeekAmountForAverage = weeklyInfo.TotalAmountForAverage;
        }

        if (dailyLimit)
        {
            PeriodInfoModel dailyInfo = this.getPeriodAmounts("Day", expense, categ);
            catInfo.DayAmount = dailyInfo.TotalAmount;
        }

        return catInfo;
    }

    /// <summary>
    /// Fills two separate sets of counts. The first is the occurrence count for the single period
    /// named by MaxOccurencePeriod, filled only when the occurrence cap is on. The second is an
    /// average count for each yearly, monthly or weekly limit whose calculation mode is "AVG". A
    /// daily average limit yields no count.
    /// </summary>
    public CategoryInfoModel GetPeriodCounts(ExpenseCategoryModel categ, ExpenseModel expense)
    {
        CategoryInfoModel catInfo = new CategoryInfoModel();
        var averageLimits = categ.Limits.Where(l => l.CalculationMode == "AVG").ToList();

        if (categ.MaxOccurenceActivated)
        {
            var categMaxOccurenceYear = categ.MaxOccurencePeriod == "Year";
            var categMaxOccurenceMonth = categ.MaxOccurencePeriod == "Month";
            var categMaxOccurenceWeek = categ.MaxOccurencePeriod == "Week";
            var categMaxOccurenceDay = categ.MaxOccurencePeriod == "Day";

            if (categMaxOccurenceYear)
            {
                catInfo.YearCount = getPeriodCount("Year", expense);
            }

            if (categMaxOccurenceMonth)
            {
                catInfo.MonthCount = getPeriodCount("Month", expense);
            }

            if (categMaxOccurenceWeek)
            {
                catInfo.WeekCount = getPeriodCount("Week", expense);
            }

            if (categMaxOccurenceDay)
            {
                catInfo.DayCount = getPeriodCount("Day", expense);
            }
        }

        if (averageLimits.Any())
        {
            bool isYearlyLimitAvg = averageLimits.Any(l => l.Period == "Yearly");
            bool isMonthlyLimitAvg = averageLimits.Any(l => l.Period == "Monthly");
            bool isWeeklyLimitAvg = averageLimits.Any(l => l.Period == "Weekly");

            if (isYearlyLimitAvg)
            {
                catInfo.YearCountForAverage = getPeriodCount("Year", expense, true);
            }

            if (isMonthlyLimitAvg)
            {
                catInfo.MonthCountForAverage = getPeriodCount("Month", expense, true);
            }
            if (isWeeklyLimitAvg)
            {
                catInfo.WeekCountForAverage = getPeriodCount("Week", expense, true);
            }
        }

        return catInfo;
    }

    #endregion

    #region Private methods

    /// <summary>
    /// Returns two totals in company currency, each amount being multiplied by
    /// ImputCompanyDeviseConvRate. TotalAmount sums the expenses ranked before the given one, and
    /// TotalAmountForAverage is the total used for average limits.
    /// </summary>
    private PeriodInfoModel getPeriodAmounts(string periodName, ExpenseModel expenseToExclude, ExpenseCategoryModel category)
    {
        var dates = GetPeriodDates(periodName, expenseToExclude.ExpenseDate.Value);

        PeriodInfoModel periodInfo = new PeriodInfoModel();
        List<ExpenseProjection> periodExpenses = this.expenseProvider.GetPeriodExpenses(expenseToExclude.ExpenseCategoryID.Value, dates.Item1, dates.Item2, expenseToExclude.AffectedUserID, expenseToExclude);
        // Non-reimbursable expenses are kept only when their payment method is found and marked
        // IsPro. The given expense is left out of this check, so it is never removed, and the
        // payment-method lookup is skipped when no ids qualify.
        var paidExpensesIds = periodExpenses.Where(e => !e.IsReimbursable && e.ID != expenseToExclude.ID).Select(e => e.ID).ToList();
        if (paidExpensesIds.Count > 0)
        {
            var periodExpensesPaymentMethod = this.expenseProvider.GetExpensesPaymentMethod(paidExpensesIds);
            foreach (var paidExpenseId in paidExpensesIds)
            {
                if (periodExpensesPaymentMethod.Any(pm => pm.Key == paidExpenseId))
                {
                    if (periodExpensesPaymentMethod.First(pm => pm.Key == paidExpenseId).Value.IsPro)
                    {
                        continue;
                    }
                }

                // Reached when the id has no payment-method entry or its method is not pro.
                periodExpenses.RemoveAll(e => e.ID == paidExpenseId);
            }
        }
        IEnumerable<ExpenseProjection> sortedPeriodExpense = periodExpenses.AsEnumerable();
        // Set only when the edited expense's stored date is earlier than its new date; it switches
        // on the capped valuation in TotalAmount.
        bool dateChangeToFuture = false;
        
        // The expense being edited is never removed by the filter above, because its own ID is
        // left out of paidExpensesIds. If its stored date is earlier than the new date, the copy
        // is moved to the new date, the list is re-sorted as the provider sorts it (status, then
        // date), and the older expenses are valued by the rule below.
        ExpenseProjection expenseToModify = periodExpenses.FirstOrDefault(e => e.ID == expenseToExclude.ID);
        if (expenseToModify != null)
        {
            if (expenseToModify.ExpenseDate < expenseToExclude.ExpenseDate)
            {
                dateChangeToFuture = true;
                expenseToModify.ExpenseDate = expenseToExclude.ExpenseDate;
                sortedPeriodExpense = periodExpenses.OrderByDescending(e => e.StatusCode).ThenBy(e => e.ExpenseDate).ThenBy(e => e.CreationDate);
            }
        }


        // When no category is passed, its limits are loaded by the expense's category id.
        ExpenseCategoryModel cat = category;
        if (category == null)
        {
            cat = categoryProvider.GetCategory(expenseToExclude.ExpenseCategoryID.Value);
        }

        var limits = cat.Limits;
        // A double limit means more than one non-alert limit. Its per-expense cap is the
        // non-alert limit with period "Expense", or 0 (no cap) when there is none.
        bool doubleLimit = limits.Count(l => !l.IsAlert) > 1;

        // Stays 0 unless the limit is double, and the cap is applied only when it is above 0.
        decimal expenseLimitAmount = 0;
        if (doubleLimit)
        {
            expenseLimitAmount = limits.FirstOrDefault(l => !l.IsAlert && l.Period == "Expense")?.Amount ?? 0;
        }

        // TakeWhile stops at the first expense that fails the test, so the list order decides
        // what is summed. In an edit the total stops at the edited expense. For a
        // new expense it stops at the first one dated after it.
        periodInfo.TotalAmount = sortedPeriodExpense
            .TakeWhile(e => expenseToExclude.ID > 0
                ? e.ID != expenseToExclude.ID && e.ExpenseDate <= expenseToExclude.ExpenseDate
                : e.ExpenseDate <= expenseToExclude.ExpenseDate)
            .Sum(e =>
            {
                // Only after a move to a later date, and only in a double-limit category, is an
                // expense ranked before the new place valued at its full converted TTC amount,
                // capped by the per-expense limit. Ranked before means an earlier date, or the
                // same date and an earlier creation. Example: with a cap of 50 and a rate of 1, an
                // AmountTTC of 80 adds 50 and an AmountTTC of 30 adds 30. Every other expense adds
                // its converted calculated reimbursable amount.
                if (dateChangeToFuture &&
                    (e.ExpenseDate < expenseToExclude.ExpenseDate ||
                    e.ExpenseDate == expenseToExclude.ExpenseDate &&
                    e.CreationDate < expenseToExclude.CreationDate) &&
                    doubleLimit)
                {
                    if (expenseLimitAmount > 0 &&
                        expenseLimitAmount < (e.AmountTTC * e.ImputCompanyDeviseConvRate))
                    {
                        return expenseLimitAmount;
                    }
                    return (e.AmountTTC * e.ImputCompanyDeviseConvRate);
                }
                return (e.AmountReimbursableCalculated * e.ImputCompanyDeviseConvRate);
            }) ?? 0;

        // Stops at the given expense. When the given expense's date is set, it also stops at the
        // first paid expense dated after it, while unpaid expenses never stop the sum on date.
        // Paid expenses add their converted TTC amount, and all others add their converted
        // reimbursable amount.
        periodInfo.TotalAmountForAverage = sortedPeriodExpense
            .TakeWhile(e => e.ID != expenseToExclude.ID && (e.StatusCode == StatusCode.Paid && expenseToExclude.ExpenseDate != null
                ? e.ExpenseDate <= expenseToExclude.ExpenseDate
                : true))
            .Sum(e => (e.StatusCode != StatusCode.Paid)
                ? (e.AmountReimbursableCalculated * e.ImputCompanyDeviseConvRate)
                : (e.AmountTTC * e.ImputCompanyDeviseConvRate)) ?? 0;

        return periodInfo;
    }

    /// <summary>
    /// Counts expenses in the period for an occurrence or average limit, after the same
    /// payment-method filter that getPeriodAmounts uses.
    /// </summary>
    private int getPeriodCount(string periodName, ExpenseModel filterExpense, bool isAverage = false)
    {
        var dates = GetPeriodDates(periodName, filterExpense.ExpenseDate.Value);

        List<ExpenseProjection> periodExpenses = this.expenseProvider.GetPeriodExpenses(filterExpense.ExpenseCategoryID.Value, dates.Item1, dates.Item2, filterExpense.AffectedUserID, filterExpense);
        var paidExpensesIds = periodExpenses.Where(e => !e.IsReimbursable && e.ID != filterExpense.ID).Select(e => e.ID).ToList();
        if (paidExpensesIds.Count > 0)
        {
            var periodExpensesPaymentMethod = this.expenseProvider.GetExpensesPaymentMethod(paidExpensesIds);
            foreach (var paidExpenseId in paidExpensesIds)
            {
                if (periodExpensesPaymentMethod.Any(pm => pm.Key == paidExpenseId))
                {
                    if (periodExpensesPaymentMethod.First(pm => pm.Key == paidExpenseId).Value.IsPro)
                    {
                        continue;
                    }
                }

                periodExpenses.RemoveAll(e => e.ID == paidExpenseId);
            }
        }
        if (filterExpense == null)
        {
            return periodExpenses.Count;
        }

        // An id above zero is treated as an edit of a stored expense.
        bool isEdition = filterExpense.ID > 0;
        if (!isAverage)
        {
            // As in getPeriodAmounts, an edited expense moved to a later date is counted from its
            // new place.
            ExpenseProjection expenseToModify = periodExpenses.FirstOrDefault(e => e.ID == filterExpense.ID);
            if (expenseToModify != null && expenseToModify.ExpenseDate < filterExpense.ExpenseDate)
            {
                expenseToModify.ExpenseDate = filterExpense.ExpenseDate;
                periodExpenses = periodExpenses.OrderByDescending(e => e.StatusCode).ThenBy(e => e.ExpenseDate).ThenBy(e => e.CreationDate).ToList();
            }
            // In an edit the count stops at the edited expense, and for a new expense it stops at
            // the first expense dated after it. Example: with the order A, B, edited E, C, the
            // result is 2.
            return periodExpenses.TakeWhile(e => isEdition ? e.ID != filterExpense.ID : e.ExpenseDate <= filterExpense.ExpenseDate).Count();
        }
        // Average counts take every expense in the period except the given one, not just those
        // ranked before it.
        return periodExpenses.Count(e => e.ID != filterExpense.ID);
    }

    /// <summary>
    /// Builds the start and end dates for a period name. The year and month ends carry no time of
    /// day, so they fall at midnight on the last day. Example: a date in a leap-year February gives
    /// the 1st to the 29th.
    /// </summary>
    public (DateTime StartOfPeriod, DateTime EndOfPeriod) GetPeriodDates(string period, DateTime date)
    {
        switch (period)
        {
            case "Year":
                return (new DateTime(date.Year, 1, 1), new DateTime(date.Year, 12, 31));
            case "Month":
                return (new DateTime(date.Year, date.Month, 1), new DateTime(date.Year, date.Month, DateTime.DaysInMonth(date.Year, date.Month)));
            case "Week":
                // Weeks run Monday to Sunday: six days are added to the Monday returned by the
                // helper.
                var startOfWeek = DateTimeHelper.StartOfWeek(date, DayOfWeek.Monday);
                return (startOfWeek, startOfWeek.AddDays(6));
            // Any unrecognised period name falls through to a single-day range that keeps the time
            // of the given date.
            case "Day":
            default:
                return (date, date);
        }
    }

    #endregion
}
}
