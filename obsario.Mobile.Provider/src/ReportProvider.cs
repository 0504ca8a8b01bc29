/*
 * Reads and writes expense reports and their validation-step history in a local SQLite database,
 * taking a fresh connection from the injected dbProvider in every method. Get builds a full report
 * model from the report row, its steps, the status list, the report type's permission settings and
 * advance-payment totals from a resolved IAdvancePaymentProvider; GetModels runs one large
 * aggregate query for list display and then filters and sorts in memory. A report's current status
 * is the step row flagged IsActualStatus. Recall, Reject, SetNewStatus and Submit clear that flag
 * on existing rows and insert new rows with explicitly assigned IDs, while ChangeActualStatus
 * rewrites the status of the flagged row in place. The connectedUser field supplies the user ID
 * stamped on new steps and the account used for status and advance-payment lookups.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using obsario.Model;
using obsario.common;
using obsario.common.Helpers;
using obsario.Mobile.Provider.DbEntities;
using obsario.Mobile.Provider.AutoMapper;
using SQLite;
using ZendaNoFramework;
using obsario.Provider;
using obsario.Exceptions;

namespace obsario.Mobile.Provider
{
    public class ReportProvider : SqlBaseProvider, IReportProvider
    {
        #region fields
        /// <summary>
        /// Filled by the framework through InjectField; methods call Get() on it each time instead
        /// of holding a connection in a field.
        /// </summary>
        [InjectField]
        private IDbProvider dbProvider;

        /// <summary>
        /// Used only by Get, to load the status list that is attached to each validation step.
        /// </summary>
        [InjectField]
        private IApplicationProvider appProvider;

        /// <summary>
        /// Its ID is stamped as creation and validation user on steps created here, and its
        /// AccountID selects the account row and the account's statuses.
        /// </summary>
        [InjectField]
        private ConnectedUser connectedUser;
        #endregion

        #region methods
        /// <summary>
        /// Soft-deletes a report and its expenses by stamping Deleted with SQLite's date('now'),
        /// which holds a date without a time, and returns the expenses that were still live before
        /// this call.
        /// </summary>
        public List<ExpenseModel> Delete(int id)
        {
            SQLiteConnection conn = dbProvider.Get();

            conn.Execute("update ExpenseReports set Deleted = date('now') where ID = " + id);
            // This read has to come before the update below: once that update sets Deleted, the
            // "Deleted is null" filter would return nothing. The returned models carry only the
            // four selected columns.
            List<ExpenseModel> expenses = conn.Query<ExpenseModel>("select AffectedUserID, ExpenseCategoryID, ExpenseDate, ExpenseReportID from Expenses where Deleted is null and ExpenseReportID = " + id);
            conn.Execute("update Expenses set Deleted = date('now') where ExpenseReportID = " + id);

            return expenses;
        }

        /// <summary>
        /// Returns null when no report row has this ID. Otherwise it maps the row and then fills in
        /// steps, statuses, the latest advance request, advance totals and report-type permissions,
        /// in that order.
        /// </summary>
        public ExpenseReportModel Get(int ID)
        {
            SQLiteConnection conn = dbProvider.Get();
            var expReport = conn.Find<DbEntities.ExpenseReport>(ID);

            if (expReport == null)
                return null;

            var result = AutoMapper.DefaultMapper.Mapper.MapToExpenseReportModel(expReport);

            result.ExpenseReportValidationSteps = new List<ExpenseReportValidationStepModel>();
            foreach (var step in conn.Table<DbEntities.ExpenseReportValidationStep>().Where(r => r.ExpenseReportID == result.ID))
                result.ExpenseReportValidationSteps.Add(AutoMapper.DefaultMapper.Mapper.MapToExpenseReportValidationStepModel(step));

            // Each step gets its Status object from the full list through First, which throws if a
            // step's StatusID is not in that list.
            List<StatusModel> allStatus = this.appProvider.GetStatus();
            foreach (var item in result.ExpenseReportValidationSteps)
                item.Status = allStatus.First(s => s.ID == item.StatusID);

            // Resolved from the ZendaNo container on every call rather than injected like the
            // fields above.
            var advPaymentProvider = ZendaNoFramework.ZendaNo.Resolve<IAdvancePaymentProvider>();


            // The account is the connected user's, not the report owner's. reportType can be null,
            // and the blocks that read it check for that first.
            var account = conn.Find<Account>(connectedUser.AccountID);
            var reportType = conn.Find<ExpenseReportType>(result.ExpenseReportTypeID);


            if (account.AdvancePaymentMode != null && reportType != null)
            {
                if (reportType.AdvancePaymentRequestActivated.GetValueOrDefault())
                {
                    // Ordering by RequestDate ascending and then taking the last non-deleted row
                    // gives the most recent live request. For example, with requests on days 1
                    // (live), 3 (live) and 5 (deleted), the order is 1, 3, 5 and the result is the
                    // day-3 request.
                    var lastRequest = conn.Table<DbEntities.AdvancePaymentRequest>()
                        .Where(r => r.ExpenseReportID == ID)
                        .OrderBy(r => r.RequestDate)
                        .LastOrDefault(r => !r.Deleted.HasValue);

                    if (lastRequest != null)
                    {
                        // Only amount, currency and comment are copied into the display model.
                        // With no live request, AdvancePaymentRequest keeps whatever the mapper
                        // set.
                        result.AdvancePaymentRequest = new AdvancePaymentRequestDisplayModel();
                        result.AdvancePaymentRequest.Amount = lastRequest.AmountRequested;
                        result.AdvancePaymentRequest.DeviseID = lastRequest.DeviseID;
                        result.AdvancePaymentRequest.Comment = lastRequest.RequestComment;
                    }
                }
            }


            // Only "Manual", "ManualHybrid" and "Auto" change the advance totals. Any other mode,
            // including null, leaves the mapped values unchanged.
            if (account.AdvancePaymentMode == "Manual" || account.AdvancePaymentMode == "ManualHybrid")
            {
                // While the report is below Validated, or has no accounting ID yet, the totals are
                // open balances computed now. Once it is validated and accounted, the amounts
                // already consumed by the report are read instead.
                if (result.GetActualStatus() < StatusCode.Validated || expReport.ExpenseReportAccountingID == null)
                {
                    /// Totaux S'ils sont dans les avances remboursement Manuelles
                    result.CompanyAdvanceAmount = 0;
                    result.AdvanceAmount = 0;

                    // Both totals were reset to zero so that the loop below can add to them. The
                    // join selects every manual advance list affected to this report, and the
                    // report ID is bound to the ? placeholder.
                    var lists = conn.Query<DbEntities.AdvancePaymentManualList>(@"
                                                select l.* from AdvancePaymentManualLists l
                                                inner join AdvancePaymentManualAffectations a on l.ID = a.AdvancePaymentManualListID
                                                where a.ExpenseReportID = ?", result.ID).ToList();

                    foreach (var list in lists)
                    {
                        //We don't add global advances to the report using the "followed" method
                        var balanceOptions = new AdvancePaymentBalanceQueryOptions()
                        {
                            UserID = result.AffectedUserID,
                            AdvancePaymentType = "PunctualManual",
                            AdvanceManualListID = list.ID
                        };

                        // Each list is queried twice with the same options object. The first call
                        // has UseUserDevise unset, which gives the company-side amount; the second
                        // sets it and gives AdvanceAmount. With two lists whose balances are 100
                        // and 50, CompanyAdvanceAmount ends at 150. A new options object is built
                        // on each iteration, so the flag never carries over into the next list's
                        // first call.
                        result.CompanyAdvanceAmount = result.CompanyAdvanceAmount.GetValueOrDefault() + advPaymentProvider.CalculateBalance(balanceOptions);

                        balanceOptions.UseUserDevise = true;

                        result.AdvanceAmount = result.AdvanceAmount.GetValueOrDefault() + advPaymentProvider.CalculateBalance(balanceOptions);
                    }
                }
                else
                {
                    // Totaux S'ils sont dans le rapport
                    result.CompanyAdvanceAmount = ZendaNoFramework.ZendaNo.Resolve<IAdvancePaymentProvider>().GetConsumedAdvanceAmount(result.ID, "PunctualManual", false);
                    // Same split as above: false feeds CompanyAdvanceAmount and true feeds
                    // AdvanceAmount, mirroring UseUserDevise.
                    result.AdvanceAmount = ZendaNoFramework.ZendaNo.Resolve<IAdvancePaymentProvider>().GetConsumedAdvanceAmount(result.ID, "PunctualManual", true);
                }
            }
            else if (account.AdvancePaymentMode == "Auto")
            {
                // Auto mode computes a single balance over the user's "Punctual" advances, with no
                // per-list loop and no reset to zero, because each assignment replaces the value
                // outright.
                if (result.GetActualStatus() < StatusCode.Validated || expReport.ExpenseReportAccountingID == null)
                {
                    /// Totaux S'ils sont dans les avances remboursement auto
                    var balanceOptions = new AdvancePaymentBalanceQueryOptions()
                    {
                        UserID = result.AffectedUserID,
                        AdvancePaymentType = "Punctual"
                    };

                    result.CompanyAdvanceAmount = advPaymentProvider.CalculateBalance(balanceOptions);

                    balanceOptions.UseUserDevise = true;

                    result.AdvanceAmount = advPaymentProvider.CalculateBalance(balanceOptions);
                }
                else
                {
                    // Totaux S'ils sont dans le rapport
                    result.CompanyAdvanceAmount = advPaymentProvider.GetConsumedAdvanceAmount(result.ID, "Punctual", false);
                    // Consumed amounts for the "Punctual" type, using the same false/true pairing
                    // as in the manual branch.
                    result.AdvanceAmount = advPaymentProvider.GetConsumedAdvanceAmount(result.ID, "Punctual", true);
                }
            }

            // reportType is read here only when it exists, as with the check above. When a rule is
            // unset it defaults to allowing the action, and recall is allowed up to Approved.
            if (reportType != null)
            {
                result.ReportTypeAllowDelete = reportType.CanDeleteReport.GetValueOrDefault(true);
                result.ReportTypeAllowExpenseCreation = reportType.CanCreateExpense.GetValueOrDefault(true);
                result.ReportTypeAllowExpenseDelete = reportType.CanDeleteExpense.GetValueOrDefault(true);
                result.ReportTypeAllowExpenseModification = StringHelper.GetValueOrDefault(reportType.CanModifyExpense, "YesBoth");
                result.ReportTypeCanRecallUntilStatus = reportType.CanRecallUntilStatus.GetValueOrDefault(StatusCode.Approved);
                result.ReportMasterType = reportType.MasterType;
            }

            return result;
        }

        /// <summary>
        /// Returns the reference of the report's live top-level expense with the highest number, or
        /// null when there are none. The text after the first character is parsed as an integer, so
        /// the order is numeric rather than textual.
        /// </summary>
        public string GetLastReference(int reportID)
        {
            SQLiteConnection conn = dbProvider.Get();
            List<string> expenseReport =
                        conn.Table<DbEntities.Expense>()
                            .Where(e => e.ExpenseReportID == reportID && e.ParentExpenseID == null && e.Deleted == null)
                            .Select(e => e.Reference).ToList();

            // For example, "A2" and "A10" sort as 10 before 2, so "A10" is returned. A textual
            // sort would have picked "A2". A reference whose text after its first character is not
            // an integer makes int.Parse throw.
            string reference = expenseReport.OrderByDescending(e=> int.Parse(e.Substring(1))).FirstOrDefault();

            return reference;
        }

        /// <summary>
        /// Builds one SQL statement that yields one display row per live report that has a current
        /// step. It then applies the optional date, status and ordering rules in memory on the
        /// returned list.
        /// </summary>
        public List<ReportDisplayModel> GetModels(ExpenseReportQueryOptions options)
        {
            SQLiteConnection conn = dbProvider.Get();

            StringBuilder query = new StringBuilder();
            List<object> parameters = new List<object>();

            // Column aliases must match ReportDisplayModel property names, because Query maps them
            // by name. IncompleteCount adds the report's incomplete primary expenses to the
            // incomplete expenses that name it as DetailExpenseReportID. Both are coalesced to 0
            // because either left join may match nothing. MinDate and MaxDate fall back to the
            // report's CreationDate, so a report without expenses still has a date range for the
            // filters and sort below.
            query.Append("select DISTINCT Name, ExpenseReportTypeID, ExpenseReports.ID as ID, 1 as Active, ExpenseReports.CompanyID as CompanyID, AffectedUserID, ExpensesCount, (COALESCE(IncompleteCount, 0) + COALESCE(IncompleteDetailCount, 0)) as IncompleteCount, AmountTTC, LimitOverflow, AmountReimbursed, RaisedAmount, Comments, coalesce(MinDate, ExpenseReports.CreationDate) as MinDate, coalesce(MaxDate, ExpenseReports.CreationDate) as MaxDate, ModificationDate, ToleranceBeforeAccountingProcess, BlockingAlert, WarningAlert, RefusedExpensesCount, \n");
            query.Append("       (case PlafondIsRaised when 0 then 0 else 1 end) as PlafondIsRaised, \n");
            query.Append("       s.Code as StatusCode, \n");
            query.Append("       Entities_User.Mail as AffectedUserMail, \n");
            // Gives an empty name when first and last name together are empty. Otherwise it gives
            // last name, a space, then first name; last "L" with first "F" becomes "L F".
            query.Append("       (case Entities_User.FirstName||Entities_User.LastName when '' then '' else Entities_User.LastName|| ' ' || Entities_User.FirstName end) as AffectedUserName, \n");
            query.Append("       Entities_User.DeviseID as DeviseID, \n");
            query.Append("       vs.ReportConsideredPaidDate as ReportConsideredPaidDate, \n");
            query.Append("       (select count(*) from AdvancePaymentManualAffectations where ExpenseReportID = ExpenseReports.ID) as AdvanceManualsCount, \n");
            // This subquery and the next two each pick the most recent non-deleted advance request
            // by RequestDate, the same request Get chooses.
            query.Append("       (select apr.AmountRequested from AdvancePaymentRequests apr where apr.ExpenseReportID = ExpenseReports.ID and apr.Deleted is null order by apr.RequestDate desc limit 1) as AdvanceRequestAmount, \n");
            query.Append("       (select apr.DeviseID from AdvancePaymentRequests apr where apr.ExpenseReportID = ExpenseReports.ID and apr.Deleted is null order by apr.RequestDate desc limit 1) as AdvanceRequestDeviseID, \n");
            query.Append("       (select apr.RequestComment from AdvancePaymentRequests apr where apr.ExpenseReportID = ExpenseReports.ID and apr.Deleted is null order by apr.RequestDate desc limit 1) as AdvanceRequestComment, \n");
            query.Append("       ExpenseReportTypes.AdvancePaymentRequestActivated as AdvancePaymentRequestActivated, \n");
            query.Append("       Entities_Company.DeviseID as CompanyDeviseID, \n");
            query.Append("       vs.ReportConsideredPaidDate as ReportConsideredPaidDate, \n");
            query.Append("       ExpenseReportTypes.CanModifyExpense as ReportTypeAllowExpenseModification, \n");
            query.Append("       ExpenseReportTypes.CanDeleteReport as ReportTypeAllowDelete, \n");
            query.Append("       ExpenseReportTypes.CanDeleteExpense as ReportTypeAllowExpenseDelete, \n");
            query.Append("       ExpenseReportTypes.CanCreateExpense as ReportTypeAllowExpenseCreation, \n");
            query.Append("       ExpenseReportTypes.CanRecallUntilStatus as ReportTypeCanRecallUntilStatus, \n");
            query.Append("       ExpenseReportTypes.SubmissionPeriodActivated as ReportTypeSubmissionPeriodActivated, \n");
            query.Append("       ExpenseReportTypes.SubmissionPeriodIdenticalEachMonth as ReportTypeSubmissionPeriodIdenticalEachMonth, \n");
            query.Append("       ExpenseReportTypes.MasterType as ReportMasterType, \n");
            query.Append("       ExpenseReportTypes.CanSubmitReportMaxLimit as ReportTypeCanSubmitReportMaxLimit, \n");
            query.Append("       ExpenseReportTypes.CanSubmitReportMaxLimitPeriod as ReportTypeCanSubmitReportMaxLimitPeriod, \n");
            query.Append("       ExpenseReportTypes.SubmissionDisallowCondition as ReportTypeSubmissionDisallowCondition, \n");
            // Filled only when the status code is above 10. It counts unvalidated, non-deleted
            // steps whose ID is greater than the current step's ID, which relies on step IDs
            // rising in workflow order, as Submit assigns them.
            query.Append("       CASE WHEN s.Code > 10 THEN (select count(*) from ExpenseReportValidationSteps rvs where rvs.ID > vs.ID and rvs.ValidationDate is null and rvs.ExpenseReportID = ExpenseReports.ID and rvs.Deleted is null) ELSE null END as ValidationStepRemaining, \n");
            // The expiry date is returned only when the current status code equals the code of the
            // report's live next step, taking the one with the highest status ID. Otherwise the
            // column is null.
            query.Append("       CASE WHEN s.Code = (select s.Code from ExpenseReportValidationSteps vs inner join Status s on s.ID = vs.StatusID where vs.ExpenseReportID = ExpenseReports.ID and vs.IsNextStatus = 1 and vs.Deleted is null order by s.ID desc limit 1) THEN vs.MissionOrderConsideredExpiredDate END as MissionOrderConsideredExpiredDate, \n");
            query.Append("       Entities_Company.AutoAccounting as CompanyAutoAccounting \n");
            query.Append("from ExpenseReports \n");
            query.Append(" \n");
            // The inner joins mean that a report with no step flagged IsActualStatus, or with no
            // matching status or user row, does not appear in the list at all.
            query.Append("inner join ExpenseReportValidationSteps vs on vs.ExpenseReportID = ExpenseReports.ID and vs.[IsActualStatus] = 1 \n");
            query.Append("inner join Status s on s.ID = vs.StatusID \n");
            query.Append("inner join Entities_User on Entities_User.ID = ExpenseReports.AffectedUserID \n");
            query.Append(" \n");
            query.Append("left outer join \n");
            query.Append("( \n");
            query.Append(" select ExpenseReportID, \n");
            query.Append("        count(*) as ExpensesCount, \n");
            query.Append("        sum(case IsIncomplete when 1 then 1 else 0 end) as IncompleteCount \n");
            query.Append(" from expenses \n");
            query.Append(" where deleted is null \n");
            query.Append(" and ParentExpenseID is null \n");
            query.Append(" group by ExpenseReportID \n");
            // Counts live top-level expenses per report; child expenses with a ParentExpenseID are
            // left out of ExpensesCount and IncompleteCount.
            query.Append(") as PrimaryExpenses on PrimaryExpenses.ExpenseReportID = ExpenseReports.ID \n");
            query.Append("left outer join \n");
            query.Append("( \n");
            query.Append(" select DetailExpenseReportID, \n");
            query.Append("        sum(case IsIncomplete when 1 then 1 else 0 end) as IncompleteDetailCount \n");
            query.Append(" from expenses \n");
            query.Append(" where deleted is null \n");
            query.Append(" and ParentExpenseID is null \n");
            query.Append(" group by DetailExpenseReportID \n");
            // Grouped by DetailExpenseReportID, so a report counts incomplete expenses for which
            // it is named as the detail report, even when they belong to another report.
            query.Append(") as DetailExpenses on DetailExpenses.DetailExpenseReportID = ExpenseReports.ID \n");
            query.Append(" \n");
            query.Append("left outer join \n");
            query.Append("( \n");
            query.Append(" select ExpenseReportID, \n");
            // Each line is converted with UserDeviseConvRate and rounded to 2 decimals before
            // summing. Two lines of 10.004 give 10.00 + 10.00 = 20.00, where summing first and
            // then rounding would give 20.01. Unlike PrimaryExpenses, this subquery includes child
            // expenses.
            query.Append("        sum(round(AmountTTC * UserDeviseConvRate,2)) as AmountTTC, \n");
            // The overflow is the part of the amount that is neither calculated as reimbursable
            // nor covered by an applied deduction.
            query.Append("        sum(round((AmountTTC-AmountReimbursableCalculated-DeductionAmountApplied) * UserDeviseConvRate,2)) as LimitOverflow, \n");
            query.Append("        sum(case IsReimbursable when 1 then round(AmountReimbursableEffective * UserDeviseConvRate,2) else 0 end) as AmountReimbursed, \n");
            // The raised amount is the effective reimbursable amount minus the calculated one,
            // counted only for reimbursable lines.
            query.Append("        sum(case IsReimbursable when 1 then round((AmountReimbursableEffective-AmountReimbursableCalculated) * UserDeviseConvRate,2) else 0 end) as RaisedAmount, \n");
            query.Append("        sum(case coalesce(Comment, '') when '' then 0 else 1 end) as Comments, \n");
            query.Append("        min(ExpenseDate) as MinDate, \n");
            query.Append("        max(ExpenseDate) as MaxDate, \n");
            query.Append("        max(coalesce(LastModificationDate, CreationDate)) as ModificationDate, \n");
            query.Append("        sum(PlafondIsRaised) as PlafondIsRaised, \n");
            // Both alert counts tally validation messages of any live expense in the same report,
            // correlated through ex.ExpenseReportID, with one count for the 'Blocking' type and
            // one for 'Alert'.
            query.Append("        (select sum(case Type when 'Blocking' then 1 else 0 end) from ExpenseValidationMessages evm1 inner join Expenses ex2 on ex2.ID = evm1.ExpenseID and ex2.ExpenseReportID = ex.ExpenseReportID and ex2.Deleted is null) as BlockingAlert, \n");
            query.Append("        (select sum(case Type when 'Alert' then 1 else 0 end) from ExpenseValidationMessages evm2 inner join Expenses ex3 on ex3.ID = evm2.ExpenseID and ex3.ExpenseReportID = ex.ExpenseReportID and ex3.Deleted is null) as WarningAlert, \n");
            // An expense counts as refused when it has a RejectDate metadata entry, and it is
            // counted once however many such entries it has.
            query.Append("        (select count(distinct metadatas.ExpenseID) from ExpenseMetadatas metadatas inner join Expenses ex4 on ex4.ID = metadatas.ExpenseID and ex4.ExpenseReportID = ex.ExpenseReportID and ex4.Deleted is null where metadatas.[Key] = 'RejectDate') as RefusedExpensesCount \n");
            query.Append(" from expenses ex \n");
            query.Append(" where deleted is null \n");
            query.Append(" group by ExpenseReportID \n");
            query.Append(") as AllExpenses on AllExpenses.ExpenseReportID = ExpenseReports.ID \n");
            query.Append(" \n");
            query.Append("left outer join ExpenseReportTypes on ExpenseReportTypes.ID = ExpenseReports.ExpenseReportTypeID \n");
            query.Append("left outer join Entities_Company on ExpenseReports.CompanyID = Entities_Company.ID \n");
            query.Append(" \n");
            query.Append("where ExpenseReports.deleted is null \n");

            // The ID and user filters apply only to positive values, so 0 behaves like no filter.
            if (options.ID.HasValue && options.ID.Value > 0)
            {
                query.Append("and ExpenseReports.ID = " + options.ID.Value + " \n");
            }

            if (options.UserID.HasValue && options.UserID.Value > 0)
            {
                query.Append("and AffectedUserID = " + options.UserID.Value + " \n");
            }

            // The master-type filter is skipped for "ALL", when IDs is set, or when ID has any
            // value, including 0. An ID of 0 therefore adds neither the ID clause nor the type
            // clause and returns reports of every type. Otherwise an unset master type falls back
            // to "Reports".
            if (options.ReportMasterType != "ALL" && options.IDs == null && !options.ID.HasValue)
            {
                string masterType = StringHelper.GetValueOrDefault(options.ReportMasterType, "Reports");

                query.Append("and ExpenseReportTypes.MasterType = ? \n");
                parameters.Add(masterType);
            }

            query.Append("order by MaxDate desc, COALESCE(ModificationDate,ExpenseReports.CreationDate) desc \n");

            // Only the master type is passed as a bound parameter, so the parameters list holds at
            // most one value for the single ? placeholder.
            var result = conn.Query<ReportDisplayModel>(query.ToString(), parameters.ToArray());

            if (options != null && (options.DateMin.HasValue || options.DateMax.HasValue))
            {
                // Dates filter on the expense date range only when DateType is empty or
                // "ExpenseDate"; any other DateType leaves the list unfiltered by date.
                if (String.IsNullOrEmpty(options.DateType) || options.DateType == "ExpenseDate")
                {
                    // When both bounds are equal, a report is kept if its range contains that day.
                    // A report spanning D-5 to D+2 is kept for day D.
                    if (options.DateMin == options.DateMax)
                    {
                        result = result
                            .Where(s => s.MaxDate >= options.DateMin.Value && s.MinDate <= options.DateMin.Value)
                            .ToList();
                    }
                    else
                    {
                        // With distinct bounds this is an overlap test. A report is kept if it
                        // ends on or after DateMin and starts on or before DateMax, and each bound
                        // is applied only when it is set.
                        if (options.DateMin.HasValue)
                        {
                            result = result
                            .Where(s => s.MaxDate >= options.DateMin.Value)
                            .ToList();
                        }

                        if (options.DateMax.HasValue)
                        {
                            result = result
                            .Where(s => s.MinDate <= options.DateMax.Value)
                            .ToList();
                        }
                    }
                }
            }

            if (options?.Status?.Count > 0)
            {
                // Status codes arrive as integers and are cast to StatusCode to compare with each
                // row's code.
                result = result.Where(r => options.Status.Any(s => (StatusCode)s == r.StatusCode)).ToList();
            }

            // This in-memory sort sets the final order, by MaxDate and then ModificationDate, both
            // descending.
            result = result.OrderByDescending(r => r.MaxDate)
                    .ThenByDescending(r => r.ModificationDate)
                    .ToList();

            return result;
        }

        public List<InvoiceDisplayModel> GetModels(SupplierInvoiceQueryOptions options)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Recall and Reject share RecallOrReject, and the boolean only decides which flag and
        /// comment fields go on the new step.
        /// </summary>
        public void Recall(int reportID, string comment, DateTime date, string uniqueID, int? realUserID)
        {
            RecallOrReject(reportID, comment, true, date, uniqueID, realUserID);
        }

        public void Reject(int reportID, string comment, DateTime date, string uniqueID, int? realUserID)
        {
            RecallOrReject(reportID, comment, false, date, uniqueID, realUserID);
        }

        /// <summary>
        /// Resets the report's workflow: every existing step loses its actual and next flags, and
        /// one new validated step is added with the account's TravelCreated status, dated with the
        /// given date.
        /// </summary>
        private void RecallOrReject(int reportID, string comment, bool recall, DateTime date, string uniqueID, int? realUserID)
        {
            SQLiteConnection conn = dbProvider.Get();
            var expReport = conn.Find<DbEntities.ExpenseReport>(reportID);

            #region we disable all validation step for this report

            // Steps that were already validated stay in place as history, while pending steps
            // without a ValidationDate are soft-deleted with the given date.
            foreach (var step in conn.Table<DbEntities.ExpenseReportValidationStep>().Where(s => s.ExpenseReportID == reportID))
            {
                step.IsActualStatus = false;
                step.IsNextStatus = false;
                if (step.ValidationDate == null)
                    step.Deleted = date;
                conn.Update(step);
            }
            #endregion

            //we create new status line

            DbEntities.ExpenseReportValidationStep stepDb = new DbEntities.ExpenseReportValidationStep()
            {
                ExpenseReportID = reportID,
                CreationDate = date,
                CreationUserID = connectedUser.ID,
                ValidationDate = date,
                ValidationUserID = connectedUser.ID,
                IsActualStatus = true,
                StatusID = conn.Table<Status>().First(s => s.AccountID == connectedUser.AccountID && s.Code == StatusCode.TravelCreated).ID,
                UniqueID = uniqueID
            };

            // The ID is set explicitly from conn.Next before Insert, as every insert in this class
            // does.
            stepDb.ID = conn.Next<DbEntities.ExpenseReportValidationStep>(s => s.ID);

            // A recall stores its comment only when it is not empty, while a rejection always
            // stores the comment as given, even null.
            if (recall)
            {
                stepDb.IsRecallFromUser = true;
                if (!String.IsNullOrEmpty(comment))
                    stepDb.CommentRecallFromUser = comment;
            }
            else
            {
                stepDb.IsFullyRejected = true;
                stepDb.CommentFullyRejected = comment;
            }
            stepDb.RealValidationUserID = realUserID;

            // The TravelCreated lookup above uses First, so an account without that status makes
            // this method throw before anything is inserted.
            conn.Insert(stepDb);
        }

        /// <summary>
        /// An ID of 0 means a new report. It is inserted together with the first step from
        /// report.ExpenseReportValidationSteps, which must contain at least one step or First
        /// throws. An existing report has only its type and name copied, plus a fresh
        /// LastModificationDate.
        /// </summary>
        public void Save(ExpenseReportModel report)
        {
            SQLiteConnection conn = dbProvider.Get();
            DbEntities.ExpenseReport db;

            if (report.ID == 0)
            {
                db = AutoMapper.DefaultMapper.Mapper.MapToExpenseReport(report);

                db.ID = conn.Next<DbEntities.ExpenseReport>(r => r.ID);
                conn.Insert(db);

                #region let's add a default step

                var step = report.ExpenseReportValidationSteps.First();
                var exValStepDb = AutoMapper.DefaultMapper.Mapper.MapToExpenseReportValidationStep(step);
                exValStepDb.ID = conn.Next<DbEntities.ExpenseReportValidationStep>(s => s.ID);
                // The step is linked to the report ID just assigned, which is why the report row
                // is inserted first.
                exValStepDb.ExpenseReportID = db.ID;
                conn.Insert(exValStepDb);

                #endregion
            }
            else
            {
                db = conn.Find<DbEntities.ExpenseReport>(report.ID);
                db.ExpenseReportTypeID = report.ExpenseReportTypeID;
                db.Name = report.Name;
                db.LastModificationDate = DateTime.Now;
                conn.Update(db);
            }

            // The ID is written back to the model so that the caller can see the ID of a newly
            // created report.
            report.ID = db.ID;
        }

        /// <summary>
        /// Moves the report to a status by clearing the actual flag on the current steps and
        /// appending a step validated now by the connected user. Unlike RecallOrReject, it leaves
        /// IsNextStatus flags and pending steps untouched.
        /// </summary>
        public void SetNewStatus(int reportID, int statusID, string newUniqueID)
        {
            SQLiteConnection conn = dbProvider.Get();

            foreach (DbEntities.ExpenseReportValidationStep actualStatus in conn.Table<DbEntities.ExpenseReportValidationStep>().Where(s => s.ExpenseReportID == reportID && s.IsActualStatus == true))
            {
                actualStatus.IsActualStatus = false;
                conn.Update(actualStatus);
            }

            DbEntities.ExpenseReportValidationStep newStatus = new DbEntities.ExpenseReportValidationStep();
            newStatus.ID = conn.Next<DbEntities.ExpenseReportValidationStep>(s => s.ID);
            newStatus.CreationUserID = connectedUser.ID;
            newStatus.CreationDate = DateTime.Now;
            newStatus.IsActualStatus = true;
            newStatus.StatusID = statusID;
            newStatus.ValidationDate = DateTime.Now;
            newStatus.ValidationUserID = connectedUser.ID;
            newStatus.UniqueID = newUniqueID;
            newStatus.ExpenseReportID = reportID;
            conn.Insert(newStatus);
        }

        /// <summary>
        /// Replaces the current status with the given workflow steps. Each step's Status must be
        /// set, because its Code is read.
        /// </summary>
        public void Submit(int reportID, int workflowID, List<ExpenseReportValidationStepModel> steps, bool sendMail = true, int? realUserID = null)
        {
            SQLiteConnection conn = dbProvider.Get();

            foreach (DbEntities.ExpenseReportValidationStep actualStatus in conn.Table<DbEntities.ExpenseReportValidationStep>().Where(s => s.ExpenseReportID == reportID && s.IsActualStatus == true))
            {
                actualStatus.IsActualStatus = false;
                conn.Update(actualStatus);
            }

            // Steps get consecutive IDs in list order, starting from conn.Next. The ID, report ID
            // and real user are written into the caller's step models themselves.
            int newStepID = conn.Next<DbEntities.ExpenseReportValidationStep>(st => st.ID);
            foreach (var step in steps)
            {
                step.ID = newStepID;
                step.ExpenseReportID = reportID;

                //Need to set the RealValidationUserID at the same time as we submit otherwise the sorting doesn't work
                if (step.Status.Code == StatusCode.Submitted)
                {
                    step.RealValidationUserID = realUserID;
                }

                newStepID++;
            }

            // The sqlite-net InsertAll overload with true runs all the inserts in one transaction.
            // Which new step becomes current depends on the IsActualStatus values in the supplied
            // models.
            conn.InsertAll(AutoMapper.DefaultMapper.Mapper.MapToExpenseReportValidationStep(steps).ToList(), true);
        }

        public void Transfer(int reportID, int? managerID, string comment, int transferUserID)
        {
            throw new NotImplementedException("Unused on mobile");
        }

        public void Validate(int reportID, DateTime validationDate, int? stepID, bool sendMail = true, int? realUserID = null)
        {
            throw new NotImplementedException("Unused on mobile");
        }

        public List<AccountingDisplayModel> GetAccountingModels(ExpenseReportAccountingsQueryOptions options)
        {
            throw new NotImplementedException("Unused on mobile");
        }

        public void DeleteAccounting(int id)
        {
            throw new NotImplementedException("Unused on mobile");
        }

        public ExpenseReportModel GetSyncErrorReport()
        {
            throw new NotImplementedException("Unused on mobile");
        }

        public void CreateExpenseReportAccountingDocument(ExpenseReportAccountingDocumentModel accountingDoc)
        {
            throw new NotImplementedException("Unused on mobile");
        }

        public Tuple<int, int> CreateExpenseReportAccounting(DateTime? accountingDate, DateTime now, DateTime? requestedExecutionDate, bool isAutoAccounting, Dictionary<int, int> companyAccountNumbers)
        {
            throw new NotImplementedException("Unused on mobile");
        }

        public void CheckVehiculeAndSendMail(List<WorkflowStepModel> steps, string vehicleDisplayName, string userDisplayName, string culture)
        {
            throw new NotImplementedException("Unused on mobile");
        }

        /// <summary>
        /// Changes the status of the current step rows in place, without adding a history row, and
        /// regardless of their Deleted value.
        /// </summary>
        public void ChangeActualStatus(int reportID, int statusID)
        {
            SQLiteConnection conn = dbProvider.Get();

            foreach (var actualStatus in conn.Table<DbEntities.ExpenseReportValidationStep>().Where(s => s.ExpenseReportID == reportID && s.IsActualStatus))
            {
                actualStatus.StatusID = statusID;
                conn.Update(actualStatus);
            }
        }

        public Dictionary<int, TradFunc> ValidateReportProbatingDone(bool isValidateStep, bool isCompletionStep, bool throwError, params int[] reportIDs)
        {
            //Pas de probatoires sur l'appli mobile pour l'instant
            return new Dictionary<int, TradFunc>();
        }

        public void Recover(int id)
        {
            throw new NotImplementedException("Unused on mobile");
        }

        public List<ReportDisplayModel> GetNotProcessedReports(int userID)
        {
            throw new NotImplementedException("Unused on mobile");
        }

        public void RemoveRemainingValidationSteps(int reportID)
        {
            throw new NotImplementedException("Unused on mobile");
        }

        public void SetWorkflow(int reportID, int workflowID, bool approveBeforeCheck)
        {
            throw new NotImplementedException("Unused on mobile");
        }

        public List<ExpenseLimitRaiseModel> BulkCheckLimitRaised(List<int> reportIDs)
        {
            throw new NotImplementedException("Unused on mobile");
        }

        public void SendApproveOrVerifyMail(List<int> reportID)
        {
            throw new NotImplementedException("Unused on mobile");
        }

        public void SetAdvancePaymentManualAffectations(long originalReportID, int newReportID)
        {
            throw new NotImplementedException("Unused on mobile");
        }

        public Tuple<CompleteResult, AdvancePaymentSavedResult> Complete(int reportID, DateTime completeDate, int? realUserID)
        {
            //Pas de complétude sur l'appli mobile pour l'instant
            throw new NotImplementedException("Unused on mobile");
        }

        public void CancelMissionOrder(int reportID)
        {
            throw new NotImplementedException();
        }

        public List<ReportDisplayModel> GetValidatedMissionOrderModels(int userID)
        {
            throw new NotImplementedException();
        }

        public int CountReports(ExpenseReportQueryOptions options)
        {
            return 0;
        }

        public ExpenseReportValidationStepModel GetCurrentReportStepByExpense(int expenseID, AppModules appModule)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Expects the report to have a live step flagged IsActualStatus. With none, step is null
        /// and reading step.StatusID throws.
        /// </summary>
        public ExpenseReportValidationStepModel GetCurrentReportStep(int reportId)
        {
            SQLiteConnection conn = dbProvider.Get();
            var step = conn.Table<DbEntities.ExpenseReportValidationStep>().Where(s => s.ExpenseReportID == reportId && s.IsActualStatus && s.Deleted == null).FirstOrDefault();
            var result = AutoMapper.DefaultMapper.Mapper.MapToExpenseReportValidationStepModel(step);
            var stepStatus = conn.Table<DbEntities.Status>().FirstOrDefault(s => s.ID == step.StatusID);
            result.Status = AutoMapper.DefaultMapper.Mapper.MapToStatusModel(stepStatus);
            return result;
        }

        /// <summary>
        /// Same lookup as GetCurrentReportStep but for the live step flagged IsNextStatus, and it
        /// returns null when there is none.
        /// </summary>
        public ExpenseReportValidationStepModel GetNextReportStep(int id)
        {
            SQLiteConnection conn = dbProvider.Get();
            var step = conn.Table<DbEntities.ExpenseReportValidationStep>().Where(s => s.ExpenseReportID == id && s.IsNextStatus == true && s.Deleted == null).FirstOrDefault();

            if (step != null)
            {
                var result = AutoMapper.DefaultMapper.Mapper.MapToExpenseReportValidationStepModel(step);
                var stepStatus = conn.Table<DbEntities.Status>().FirstOrDefault(s => s.ID == step.StatusID);
                result.Status = AutoMapper.DefaultMapper.Mapper.MapToStatusModel(stepStatus);

                return result;
            }

            return null;
        }

        public bool Lock(int reportId)
        {
            throw new NotImplementedException();
        }

        public bool Unlock(int reportId, bool force)
        {
            throw new NotImplementedException();
        }

        public List<Tuple<CountResult, AdvancePaymentSavedResult>> Count(List<int> reportsIDs, DateTime now, int accountingID, DateTime? accountingDate, int? realUserID)
        {
            throw new NotImplementedException();
        }

        public void SetNewPaidDate(string reportUuid, DateTime newPaidDate)
        {
            throw new NotImplementedException();
        }

        public List<AutoSubmission> PendingAutoSubmissions()
        {
            throw new NotImplementedException();
        }

        public List<ExpenseReportValidationStepModel> GetReportsNextStep(List<long> reportIds)
        {
            throw new NotImplementedException();
        }

        #endregion

        public List<ExpenseReportValidationStepModel> MergeSteps(int reportID, List<ExpenseReportValidationStepModel> steps)
        {
            throw new NotImplementedException();
        }

        public void OrderExpenses(int reportId)
        {
            throw new NotImplementedException();
        }

        public Task<List<int>> GetReportIdsWithAiDocumentsAsync(List<int> expenseReportIds)
        {
            throw new NotImplementedException();
        }
    }
}
