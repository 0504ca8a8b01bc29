/*
 * Stores the saved filters, date ranges and selected columns of one report, and turns a named
 * period such as "LastQuarter" into a concrete start and end date. GetPeriodsFromPeriodType reads
 * DateTime.Today on every call and relies on the private quarter, half-year and Monday helpers for
 * its boundaries. RestrictByCompany falls back to a value derived from ReportingType until it is
 * set explicitly. The three Is* properties compare ReportMasterType with fixed strings.
 */
using System;
using System.Collections.Generic;

namespace obsario.Model
{
    public class ReportingFileModel : obsarioModel
    {
        public int AccountID { get; set; } = default(int);
        public string AlertFilters { get; set; } = default(string);
        public string AxesValue { get; set; } = default(string);
        public string BreakingField { get; set; } = default(string);
        public string Company { get; set; } = default(string);
        public string ConcernedCategs { get; set; } = default(string);
        public string ConcernedStatus { get; set; } = default(string);
        public string ConcernedUserIDs { get; set; } = default(string);
        public System.DateTime? CreationDate { get; set; } = null;
        public int CreationUserID { get; set; } = default(int);
        public System.DateTime? Date2From { get; set; } = null;
        public System.DateTime? Date2To { get; set; } = null;
        public string Date2Type { get; set; } = default(string);
        public System.DateTime DateFrom { get; set; } = default(System.DateTime);
        public System.DateTime DateTo { get; set; } = default(System.DateTime);
        public string DateType { get; set; } = default(string);
        public System.DateTime? Deleted { get; set; } = null;
        public string ExpenseDescription { get; set; } = default(string);
        public int? ExpenseReference { get; set; } = null;
        public int? ExpenseReportID { get; set; } = null;
        public string FavoriteName { get; set; } = default(string);
        public string FilterDatePeriod { get; set; } = default(string);
        public string FilterDatePeriod2 { get; set; } = default(string);
        public int ID { get; set; } = default(int);
        public string IsAbroadExpense { get; set; } = default(string);
        public string IsExceedingOrToReimburse { get; set; } = default(string);
        public bool IsJustForCreationUser { get; set; } = default(bool);
        public bool IsTemporary { get; set; } = default(bool);
        public string MealDaysOfWeek { get; set; } = default(string);
        public byte? MealType { get; set; } = null;
        public string ReBillable { get; set; } = default(string);
        public string Reimbursable { get; set; } = default(string);
        public string ReportingType { get; set; } = default(string);
        public string ReportMasterType { get; set; } = default(string);
        public int? ReportNumber { get; set; } = null;
        public string Separator { get; set; } = default(string);
        public System.Nullable<bool> ShowMealDetails { get; set; } = null;
        public System.Nullable<bool> SplitMealCategs { get; set; } = null;
        /// <summary>
        /// Starts as null, not an empty list, so readers must check for null before iterating.
        /// </summary>
        public System.Collections.Generic.List<ReportingDataOrSortModel> ReportingSelectedDatas { get; set; } = default(System.Collections.Generic.List<ReportingDataOrSortModel>);
        public string CategFilterPattern { get; set; } = default(string);
        public string ModuleName { get; set; } = default(string);

        /// <summary>
        /// Backing field for RestrictByCompany. While it is null, the getter derives the value
        /// instead.
        /// </summary>
        private bool? restrictByCompany = null;
        /// <summary>
        /// When no value has been set, this is true for every ReportingType except "MealByTickets".
        /// Assigning null brings back the derived value; assigning true or false overrides it.
        /// </summary>
        public bool? RestrictByCompany { get { return restrictByCompany != null ? restrictByCompany : ReportingType != "MealByTickets"; } set { restrictByCompany = value; } }

        public string DocumentId { get; set; }
        public decimal? WithoutTaxMinimalAmount { get; set; }
        public decimal? WithoutTaxMaximalAmount { get; set; }
        public decimal? TaxesMinimalAmount { get; set; }
        public decimal? TaxesMaximalAmount { get; set; }
        public decimal? TaxRate { get; set; }
        public bool? OnlyProbatingProcessedDocuments { get; set; }
        public string InvoiceNumber { get; set; }
        /// <summary>
        /// Maps a period name to an inclusive (start, end) pair of dates at midnight, based on
        /// DateTime.Today. Names are matched exactly and are case-sensitive. Both ends are whole
        /// days, so a caller filtering on time stamps must allow for the whole end day.
        /// </summary>
        public (DateTime, DateTime) GetPeriodsFromPeriodType(string filterPeriod)
        {
            // First day of the current month, used by the ThisMonth and LastMonth cases.
            DateTime currentMonthStart = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
            // Monday of the current week; the weeks handled here run Monday to Sunday.
            DateTime currentWeekStart = getMonday(DateTime.Today);
            switch (filterPeriod)
            {
                case "Today":
                    return (DateTime.Today, DateTime.Today);
                case "Yesterday":
                    return (DateTime.Today.AddDays(-1), DateTime.Today.AddDays(-1));
                case "ThisWeek":
                    return (currentWeekStart, DateTime.Today);
                case "LastWeek":
                    return (currentWeekStart.AddDays(-7), currentWeekStart.AddDays(-1));
                case "ThisMonth":
                    return (currentMonthStart, DateTime.Today);
                case "LastMonth":
                    // Ends on the day before the first of this month, so the year rolls over
                    // correctly. On 15 January 2024, this gives 1 to 31 December 2023.
                    return (currentMonthStart.AddMonths(-1), currentMonthStart.AddDays(-1));
                case "LastThirtyDays":
                    // Steps back one calendar month rather than a fixed 30 days. On 31 March this
                    // starts on 28 or 29 February, because AddMonths clamps to the last valid day.
                    return (DateTime.Today.AddMonths(-1), DateTime.Today);
                case "LastThreeMonths":
                    return (DateTime.Today.AddMonths(-3), DateTime.Today);
                case "LastSixMonths":
                    return (DateTime.Today.AddMonths(-6), DateTime.Today);
                case "LastTwelveMonths":
                    return (DateTime.Today.AddMonths(-12), DateTime.Today);
                case "ThisYear":
                    // Covers the whole calendar year, so the end date can lie in the future.
                    return (new DateTime(DateTime.Today.Year, 1, 1), new DateTime(DateTime.Today.Year, 12, 31));
                case "LastYear":
                    return (new DateTime(DateTime.Today.Year - 1, 1, 1), new DateTime(DateTime.Today.Year - 1, 12, 31));
                case "ThisQuarter":
                    DateTime startOfCurrentQuarter = getCurrentQuarterStart();
                    return (startOfCurrentQuarter, startOfCurrentQuarter.AddMonths(3).AddDays(-1));
                case "LastQuarter":
                    // Steps back three months from the current quarter start, which crosses the
                    // year boundary. In February 2024 the current quarter starts on 1 January
                    // 2024, so this range is 1 October 2023 to 31 December 2023.
                    DateTime startOfPreviousQuarter = getCurrentQuarterStart().AddMonths(-3);
                    return (startOfPreviousQuarter, getCurrentQuarterStart().AddDays(-1));
                case "FirstQuarter":
                    DateTime startOfFirstQuarter = getQuarterStart(1);
                    return (startOfFirstQuarter, getQuarterStart(2).AddDays(-1));
                case "SecondQuarter":
                    DateTime startOfSecondQuarter = getQuarterStart(2);
                    return (startOfSecondQuarter, getQuarterStart(3).AddDays(-1));
                case "ThirdQuarter":
                    DateTime startOfThirdQuarter = getQuarterStart(3);
                    return (startOfThirdQuarter, getQuarterStart(4).AddDays(-1));
                case "FourthQuarter":
                    DateTime startOfFourthQuarter = getQuarterStart(4);
                    // No fifth quarter exists, so the end date is 1 January of next year minus one
                    // day, which is 31 December.
                    return (startOfFourthQuarter, getQuarterStart(1).AddYears(1).AddDays(-1));
                case "ThisHalfYear":
                    DateTime startOfCurrentHalfYear = getCurrentHalfYearStart();
                    return (startOfCurrentHalfYear, startOfCurrentHalfYear.AddMonths(6).AddDays(-1));
                case "LastHalfYear":
                    DateTime startOfPreviousHalfYear = getCurrentHalfYearStart().AddMonths(-6);
                    return (startOfPreviousHalfYear, getCurrentHalfYearStart().AddDays(-1));
                case "FirstHalfYear":
                    DateTime startOfFirstSemester = getHalfYearStart(1);
                    return (startOfFirstSemester, getHalfYearStart(2).AddDays(-1));
                case "SecondHalfYear":
                    DateTime startOfSecondSemester = getHalfYearStart(2);
                    // Same pattern as the fourth quarter: 1 January of next year minus one day
                    // gives 31 December.
                    return (startOfSecondSemester, getHalfYearStart(1).AddYears(1).AddDays(-1));
                // Any name not listed above, including null, falls back to today alone instead of
                // throwing.
                default:
                    return (DateTime.Today, DateTime.Today);
            }
        }

        /// <summary>
        /// Maps the month to its quarter number. For August, (8 - 1) / 3 + 1 = 3.
        /// </summary>
        private DateTime getCurrentQuarterStart()
        {
            return getQuarterStart(((DateTime.Today.Month - 1) / 3) + 1);
        }

        /// <summary>
        /// Quarter 3 gives month 1 + 2 * 3 = 7, so 1 July of the current year. Values outside 1 to
        /// 4 produce an invalid month, and the DateTime constructor then throws.
        /// </summary>
        private DateTime getQuarterStart(int quarter)
        {
            return new DateTime(DateTime.Today.Year, 1 + ((quarter - 1) * 3), 1);
        }

        /// <summary>
        /// For August, (8 - 1) / 6 + 1 = 2, which is the second half-year.
        /// </summary>
        private DateTime getCurrentHalfYearStart()
        {
            return getHalfYearStart(((DateTime.Today.Month - 1) / 6) + 1);
        }

        /// <summary>
        /// Half 2 gives month 7; only 1 and 2 produce a valid month.
        /// </summary>
        private DateTime getHalfYearStart(int half)
        {
            return new DateTime(DateTime.Today.Year, 1 + ((half - 1) * 6), 1);
        }

        private DateTime getMonday(DateTime date)
        {
            // The offset is the number of days since Monday, and adding 7 before the modulo keeps
            // it non-negative. For Sunday (0), (7 + 0 - 1) % 7 = 6, so the result is six days
            // back. For Wednesday (3), the offset is 2.
            int offset = (7 + ((int)date.DayOfWeek - (int)DayOfWeek.Monday)) % 7;
            return date.AddDays(-offset);
        }

        /// <summary>
        /// These flags are derived from ReportMasterType and are not stored. The comparisons are
        /// exact and case-sensitive.
        /// </summary>
        [obsario.Attributes.SkipTypeScriptProperty]
        public bool IsSupplierInvoices { get { return ReportMasterType == "SupplierInvoices"; } }
        [obsario.Attributes.SkipTypeScriptProperty]
        public bool IsReports { get { return ReportMasterType == "Reports"; } }
        [obsario.Attributes.SkipTypeScriptProperty]
        public bool IsMissionOrders { get { return ReportMasterType == "MissionOrders"; } }
    }
}
