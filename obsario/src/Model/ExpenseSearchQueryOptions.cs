/*
 * Carries filter, sort and paging criteria for an expense search. It also turns named relative
 * period codes into inclusive date ranges based on DateTime.Today. GetPeriodsFromPeriodType
 * switches on the code and calls private helpers for this week's Monday, quarter starts and
 * half-year starts. Unknown codes return today only. RestrictByCompany returns a value that was
 * set explicitly, or otherwise derives one from ReportingType. Three computed flags test
 * ReportMasterType.
 */
using obsario.Attributes;
using System;
using System.Collections.Generic;

namespace obsario.Model;

public class ExpenseSearchQueryOptions
{
    public int AccountID { get; set; }
    public string AlertFilters { get; set; }
    public string AxesValue { get; set; }
    public string BreakingField { get; set; }
    public string Company { get; set; }
    public string ConcernedCategs { get; set; }
    public string ConcernedStatus { get; set; }
    public string ConcernedUserIDs { get; set; }
    public DateTime? CreationDate { get; set; }
    public int CreationUserID { get; set; }
    public DateTime? Date2From { get; set; }
    public DateTime? Date2To { get; set; }
    public string Date2Type { get; set; }
    /// <summary>
    /// DateFrom and DateTo are not nullable, unlike Date2From and Date2To, so an unset value reads
    /// as DateTime.MinValue rather than null.
    /// </summary>
    public DateTime DateFrom { get; set; }
    public DateTime DateTo { get; set; }
    public string DateType { get; set; }
    public DateTime? Deleted { get; set; }
    public string ExpenseDescription { get; set; }
    public int? ExpenseReference { get; set; }
    public int? ExpenseReportID { get; set; }
    public string FavoriteName { get; set; }
    public string FilterDatePeriod { get; set; }
    public string FilterDatePeriod2 { get; set; }
    public int ID { get; set; }
    public string IsAbroadExpense { get; set; }
    public string IsExceedingOrToReimburse { get; set; }
    public bool IsJustForCreationUser { get; set; }
    public bool IsTemporary { get; set; }
    public string MealDaysOfWeek { get; set; }
    public byte? MealType { get; set; }
    public string ReBillable { get; set; }
    public string Reimbursable { get; set; }
    public string ReportingType { get; set; }
    public string ReportMasterType { get; set; }
    public int? ReportNumber { get; set; }
    public string Separator { get; set; }
    public bool? ShowMealDetails { get; set; }
    public bool? SplitMealCategs { get; set; }
    public List<ReportingDataOrSortModel> ReportingSelectedDatas { get; set; }
    public string CategFilterPattern { get; set; }
    public decimal? AmountMin { get; set; }
    public decimal? AmountMax { get; set; }
    public int? Limit { get; set; }
    public int? Start { get; set; }
    public string SortKey { get; set; }
    public bool? SortReverse { get; set; }

    private bool? restrictByCompany = null;
    public bool? RestrictByCompany
    {
        // If the property was never set, or was set back to null, it derives a value. It returns
        // false only when ReportingType is exactly "MealByTickets", and true otherwise, including
        // when ReportingType is null. So the getter never yields null.
        get { return restrictByCompany != null ? restrictByCompany : ReportingType != "MealByTickets"; }
        set { restrictByCompany = value; }
    }

    public string DocumentId { get; set; }

    public decimal? WithoutTaxMinimalAmount { get; set; }
    public decimal? WithoutTaxMaximalAmount { get; set; }
    public decimal? TaxesMinimalAmount { get; set; }
    public decimal? TaxesMaximalAmount { get; set; }
    public decimal? TaxRate { get; set; }
    public bool? OnlyProbatingProcessedDocuments { get; set; }
    public string InvoiceNumber { get; set; }

    /// <summary>
    /// Returns a (start, end) pair of midnight dates taken from local DateTime.Today. The end is
    /// the last day included, not an exclusive bound.
    /// </summary>
    public (DateTime, DateTime) GetPeriodsFromPeriodType(string filterPeriod)
    {
        // Useful dates...
        var beginThisMonth = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
        // The week starts on Monday. If today is a Wednesday, this is the date two days earlier.
        var beginThisWeek = getMonday(DateTime.Today);

        switch (filterPeriod)
        {
            case "Today":
                return (DateTime.Today, DateTime.Today);
            case "Yesterday":
                return (DateTime.Today.AddDays(-1), DateTime.Today.AddDays(-1));
            case "ThisWeek":
                return (beginThisWeek, DateTime.Today);
            case "LastWeek":
                // LastWeek runs from the Monday seven days before this week's Monday to the Sunday
                // just before it.
                return (beginThisWeek.AddDays(-7), beginThisWeek.AddDays(-1));
            case "ThisMonth":
                return (beginThisMonth, DateTime.Today);
            case "LastMonth":
                // The start of this month minus one day gives the last day of the previous month,
                // whatever that month's length.
                return (beginThisMonth.AddMonths(-1), beginThisMonth.AddDays(-1));
            case "LastThirtyDays":
                // This subtracts a calendar month, not 30 days, so the span is 28 to 31 days.
                // AddMonths clamps to a valid day: from the 31st, a preceding 30-day month gives
                // its 30th.
                return (DateTime.Today.AddMonths(-1), DateTime.Today);
            case "LastThreeMonths":
                return (DateTime.Today.AddMonths(-3), DateTime.Today);
            case "LastSixMonths":
                return (DateTime.Today.AddMonths(-6), DateTime.Today);
            case "LastTwelveMonths":
                return (DateTime.Today.AddMonths(-12), DateTime.Today);
            case "ThisYear":
                return (new DateTime(DateTime.Today.Year, 1, 1), new DateTime(DateTime.Today.Year, 12, 31));
            case "LastYear":
                return (new DateTime(DateTime.Today.Year-1, 1, 1), new DateTime(DateTime.Today.Year-1, 12, 31));
            case "ThisQuarter":
                return (getCurrentQuarterStart(), getCurrentQuarterStart().AddMonths(3).AddDays(-1));
            case "LastQuarter":
                // In the first quarter, subtracting three months crosses into October of the
                // previous year. The end is the day before the current quarter starts.
                return (getCurrentQuarterStart().AddMonths(-3), getCurrentQuarterStart().AddDays(-1));
            case "FirstQuarter":
                return (getQuarterStart(1), getQuarterStart(2).AddDays(-1));
            case "SecondQuarter":
                return (getQuarterStart(2), getQuarterStart(3).AddDays(-1));
            case "ThirdQuarter":
                return (getQuarterStart(3), getQuarterStart(4).AddDays(-1));
            case "FourthQuarter":
                // The quarter starting in January, moved forward one year and back one day, gives
                // December 31 of this year.
                return (getQuarterStart(4), getQuarterStart(1).AddYears(1).AddDays(-1));
            case "ThisHalfYear":
                return (getCurrentHalfYearStart(), getCurrentHalfYearStart().AddMonths(6).AddDays(-1));
            case "LastHalfYear":
                return (getCurrentHalfYearStart().AddMonths(-6), getCurrentHalfYearStart().AddDays(-1));
            case "FirstHalfYear":
                return (getHalfYearStart(1), getHalfYearStart(2).AddDays(-1));
            case "SecondHalfYear":
                return (getHalfYearStart(2), getHalfYearStart(1).AddYears(1).AddDays(-1));
        }
        // A null, empty or unrecognised code falls through to a range of today only.
        return (DateTime.Today, DateTime.Today);
    }

    private DateTime getCurrentQuarterStart()
    {
        // Integer division maps a month to its quarter. For example, May gives (5-1)/3 = 1, plus
        // 1, which is quarter 2.
        return getQuarterStart(((DateTime.Today.Month - 1) / 3) + 1);
    }

    private DateTime getQuarterStart(int quarter)
    {
        // Quarters 1 to 4 start in months 1, 4, 7 and 10. Any other number gives an invalid month,
        // and the DateTime constructor then throws ArgumentOutOfRangeException.
        return new DateTime(DateTime.Today.Year, 1 + ((quarter - 1) * 3), 1);
    }

    private DateTime getCurrentHalfYearStart()
    {
        // June gives (6-1)/6 = 0, which is half 1. July gives (7-1)/6 = 1, which is half 2.
        return getHalfYearStart(((DateTime.Today.Month - 1) / 6) + 1);
    }

    private DateTime getHalfYearStart(int half)
    {
        return new DateTime(DateTime.Today.Year, 1 + ((half - 1) * 6), 1);
    }

    private DateTime getMonday(DateTime date)
    {
        // Sunday is 0 and Monday is 1 in DayOfWeek. Adding 7 before the modulo keeps the result
        // non-negative, so a Sunday gives (7-1)%7 = 6 and maps back to the Monday six days
        // earlier.
        int diff = (7 + (date.DayOfWeek - DayOfWeek.Monday)) % 7;
        return date.AddDays(-1 * diff);
    }


    /// <summary>
    /// These three flags use an exact, case-sensitive comparison, so a null ReportMasterType makes
    /// all of them false.
    /// </summary>
    [SkipTypeScriptProperty]
    public bool IsSupplierInvoices => ReportMasterType == "SupplierInvoices";

    [SkipTypeScriptProperty]
    public bool IsReports => ReportMasterType == "Reports";

    [SkipTypeScriptProperty]
    public bool IsMissionOrders => ReportMasterType == "MissionOrders";
}
