/*
 * Reads expense report types and their submission rules from the local SQLite database for the
 * mobile app. GetList loads the connected account's report types once, fills their derived fields
 * from categories and workflow profiles, and stores the list in MobileCacheProvider. Get and later
 * GetList calls read that cached list. CanSubmitReportLimit counts the user's accepted reports in
 * the current week, month or submission period with one parameterized SQL query, and throws
 * obsarioException when the count reaches the limit. For a submission period it uses
 * GetSubmissionPeriodAllowed to fill in the message. Every query gets its connection from the
 * injected IDbProvider through the Get extension.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Newtonsoft.Json;

namespace obsario.Mobile.Provider
{
    using obsario.common;
    using obsario.common.Helpers;
    using obsario.Exceptions;
    using obsario.Model;

    public class ReportTypeProvider : SqlBaseProvider, obsario.Provider.IReportTypeProvider
    {
        /// <summary>
        /// Supplies the SQLiteConnection for every query; connectedUser gives the account filter
        /// and the default company and profile.
        /// </summary>
        private readonly obsario.Provider.IDbProvider dbProvider;
        private readonly obsario.Provider.ConnectedUser connectedUser;
        /// <summary>
        /// Per-instance lock that makes the cache check and fill in GetList one step, so two calls
        /// on this instance cannot both build the list.
        /// </summary>
        private readonly object locker = new object();

        public ReportTypeProvider(obsario.Provider.IDbProvider dbProvider, obsario.Provider.ConnectedUser connectedUser)
        {
            this.dbProvider = dbProvider;
            this.connectedUser = connectedUser;
        }

        /// <summary>
        /// Calls GetList only to make sure the cache is filled, then searches the cached list
        /// itself, which still holds types that have a Deleted value. First throws
        /// InvalidOperationException when no cached type has this ID.
        /// </summary>
        public ExpenseReportTypeModel Get(int reportTypeID)
        {
            this.GetList();
            return MobileCacheProvider.Get<List<ExpenseReportTypeModel>>().First(rt => rt.ID == reportTypeID);
        }

        /// <summary>
        /// The cache is filled only when it has no list yet, so userID only affects the Allowed
        /// values computed on the call that fills it. Every call returns a new list without the
        /// types that have a Deleted value.
        /// </summary>
        public List<ExpenseReportTypeModel> GetList(bool userGrantedOnly = true, int? userID = null)
        {
            // The connection is fetched before taking the lock, so any wait inside GetConnection
            // happens outside it.
            var cnx = this.dbProvider.Get();
            lock (locker)
            {
                // On filling, a null userID takes company and profile from the connected user;
                // otherwise the User row with that ID is read, keeping only CompanyID and
                // UserProfileID.
                if (!MobileCacheProvider.Contains<List<ExpenseReportTypeModel>>())
                {
                    //user informations
                    var user = userID == null ? this.connectedUser : cnx.Table<DbEntities.User>().Where(u => u.ID == userID).Select(u => new UserModel { CompanyID = u.CompanyID, UserProfileID = u.UserProfileID }).FirstOrDefault();

                    // Report types are always filtered by the connected user's account, even when
                    // userID names another user.
                    var reportTypeDbEntities = cnx.Table<DbEntities.ExpenseReportType>().Where(rt => rt.AccountID == this.connectedUser.AccountID);
                    // ToList materializes the models, so the loop below sets fields on the same
                    // objects that go into the cache.
                    List<ExpenseReportTypeModel> reportTypes = AutoMapper.DefaultMapper.Mapper.MapToExpenseReportTypeModel(reportTypeDbEntities).ToList();

                    foreach (var rt in reportTypes)
                    {
                        // Deferred query that Count and Any below each run separately;
                        // ActiveCategories counts every category row of the type, with no Deleted
                        // or Activated filter.
                        var categories = cnx.Table<DbEntities.ExpenseCategory>().Where(c => c.ExpenseReportTypeID == rt.ID);

                        //set properties
                        rt.ActiveCategories = categories.Count();

                        // True when a workflow profile row links this type to the user's company
                        // and profile together.
                        rt.Allowed = cnx.Table<DbEntities.ExpenseReportTypeWfProfile>().Any(
                            wfp => wfp.ExpenseReportTypeID == rt.ID
                                    && wfp.CompanyID == user.CompanyID
                                    && wfp.UserProfileID == user.UserProfileID
                        );

                        // Permission flags that are not set default to true; the two modify
                        // settings fall back to "YesBoth".
                        rt.CanCreateExpense = rt.CanCreateExpense ?? true;
                        rt.CanCreateReport = rt.CanCreateReport ?? true;
                        rt.CanDeleteExpense = rt.CanDeleteExpense ?? true;
                        rt.CanDeleteReport = rt.CanDeleteReport ?? true;
                        rt.CanModifyExpense = rt.CanModifyExpense.GetValueOrDefault("YesBoth");
                        rt.CanModifyReportTitle = rt.CanModifyReportTitle.GetValueOrDefault("YesBoth");
                        // Needs at least one category with no Deleted value, Activated set and an
                        // auto-create count above zero; a null count counts as 0, so a category
                        // with count 2 qualifies and one with null does not.
                        rt.WillCreateAutoExpense = categories.Any(c => !c.Deleted.HasValue && c.Activated && c.AutoCreateExpenseCount.GetValueOrDefault() > 0);
                    }
                    // The cached list keeps deleted types, so Get can still find them by ID.
                    MobileCacheProvider.Add(reportTypes);
                }
            }

            return MobileCacheProvider.Get<List<ExpenseReportTypeModel>>().Where(rt => !rt.Deleted.HasValue).ToList();
        }

        public List<ExpenseReportTypeWfProfileModel> GetWorkflowProfiles(int reportTypeID)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// True only when one row matches the company, the report type and the user profile
        /// together.
        /// </summary>
        public bool WfProfileExists(ExpenseReportTypeWfProfileModel model)
        {
            var cnx = this.dbProvider.Get();
            return cnx.Table<DbEntities.ExpenseReportTypeWfProfile>().Any(wfp => wfp.CompanyID == model.CompanyID
                        && wfp.ExpenseReportTypeID == model.ExpenseReportTypeID
                        && wfp.UserProfileID == model.UserProfileID
            );
        }

        /// <summary>
        /// currentMonth is compared to MonthNumber as given, the way DateTime.Month values 1 to 12
        /// are passed by CanSubmitReportLimit; returns null when that type has no row for the
        /// month.
        /// </summary>
        public ExpenseReportTypesSubmissionPeriodAllowedModel GetSubmissionPeriodAllowed(int expenseReportTypeID, int currentMonth)
        {
            var cnx = this.dbProvider.Get();
            var submissionPeriodAllowedDbEntities =cnx.Table<DbEntities.ExpenseReportTypesSubmissionPeriodAllowed>().FirstOrDefault(a => a.ExpenseReportTypeID == expenseReportTypeID && a.MonthNumber == currentMonth);

            if (submissionPeriodAllowedDbEntities == null)
            {
                return null;
            }
             return AutoMapper.DefaultMapper.Mapper.MapToExpenseReportTypesSubmissionPeriodAllowedModel(submissionPeriodAllowedDbEntities);
        }

        /// <summary>
        /// Throws obsarioException when the user's accepted reports of this type in the current
        /// period already reach canSubmitReportMaxLimit. With a limit of 3 and a count of 3,
        /// submission is refused; a limit of 0 always refuses.
        /// </summary>
        public void CanSubmitReportLimit(int affectedUserID, int expenseReportTypeID, string canSubmitReportMaxLimitPeriod, int canSubmitReportMaxLimit, bool submissionPeriodActivated)
        {
            // Today's local date is passed to SQLite as "yyyy-MM-dd" text, which strftime can
            // read.
            var cnx = this.dbProvider.Get();
            DateTime today = System.DateTime.Today;

            // The ? placeholders are bound by position from parameters: report type ID, then user
            // ID. Each branch below appends its own placeholders and adds its values in the same
            // order.
            string sql = $"select count(*) from ExpenseReports where ExpenseReports.Deleted is null and ExpenseReports.ExpenseReportTypeID = ? and ExpenseReports.AffectedUserID = ?";

            // Counts only reports with an active validation step (IsActualStatus = 1) whose status
            // code is above Decisional; enum values are written into the SQL text as integers, not
            // bound as parameters.
            sql += $" and exists(select * from ExpenseReportValidationSteps inner join Status on Status.ID = ExpenseReportValidationSteps.StatusID where ExpenseReportValidationSteps.ExpenseReportID = ExpenseReports.ID and ExpenseReportValidationSteps.Deleted is null and Code > {((int)StatusTypeEnum.Decisional)} and IsActualStatus = 1)";
            List<Object> parameters = new List<Object> { expenseReportTypeID, affectedUserID };

            var errorWording = "";

            // Week limit: the accepted step must fall in today's year and in the same %W week
            // number, which counts weeks starting on Monday, so a step in week 10 counts only
            // while today is also in week 10.
            if (canSubmitReportMaxLimitPeriod == "Week")
            {
                sql += $" and exists(select * from ExpenseReportValidationSteps inner join Status on Status.ID = ExpenseReportValidationSteps.StatusID where ExpenseReportValidationSteps.ExpenseReportID = ExpenseReports.ID and ExpenseReportValidationSteps.Deleted is null and Code = {((int)StatusTypeEnum.AcceptedWithRemarks)} and ValidationDate is not null and strftime('%Y',ValidationDate) = strftime('%Y',?) and strftime('%W',ValidationDate) = strftime('%W',?))";
                parameters.AddRange(
                    new List<Object>() { 
                        today.ToString("yyyy-MM-dd"),
                        today.ToString("yyyy-MM-dd")
                    }
                );
                errorWording = "REPORT_SUBMIT_ERROR_CAN_NOT_SUBMIT_MAX_LIMIT_WEEK";
            }
            else if (canSubmitReportMaxLimitPeriod == "SubmitPeriod" &submissionPeriodActivated)
            {
                // Used only when the period is "SubmitPeriod" and submissionPeriodActivated is
                // true. The step must fall in today's year and month, with its day between the
                // start and end days read from the period row for today's month. Parameters 3-4
                // are the dates, 5-6 feed the start-day subquery and 7-8 the end-day subquery.
                sql += $" and exists(select * from ExpenseReportValidationSteps inner join Status on Status.ID = ExpenseReportValidationSteps.StatusID where ExpenseReportValidationSteps.ExpenseReportID = ExpenseReports.ID and ExpenseReportValidationSteps.Deleted is null and Code = {((int)StatusTypeEnum.AcceptedWithRemarks)} and ValidationDate is not null and strftime('%Y',ValidationDate) = strftime('%Y',?) and strftime('%m',ValidationDate) = strftime('%m',?) and strftime('%d',ValidationDate) >= strftime('%d',(select SubmissionPeriodStartDayIncluded from ExpenseReportTypesSubmissionPeriodAlloweds where ExpenseReportTypeID = ? and MonthNumber = ?)) and strftime('%d',ValidationDate) <= strftime('%d',(select SubmissionPeriodEndDayIncluded from ExpenseReportTypesSubmissionPeriodAlloweds where ExpenseReportTypeID = ? and MonthNumber = ?)))";
                parameters.AddRange(
                    new List<Object>() {
                        today.ToString("yyyy-MM-dd"),
                        today.ToString("yyyy-MM-dd"),
                        expenseReportTypeID,
                        today.Month,
                        expenseReportTypeID,
                        today.Month
                    }
                );
                errorWording = "REPORT_SUBMIT_ERROR_CAN_NOT_SUBMIT_MAX_LIMIT_SUBMIT_PERIOD";
            }
            else
            {
                // Handles "Month", any other period string, and "SubmitPeriod" when periods are
                // not activated; only this branch also leaves out steps whose IsNewWorkflow is 1.
                sql += $" and exists(select * from ExpenseReportValidationSteps inner join Status on Status.ID = ExpenseReportValidationSteps.StatusID where (ExpenseReportValidationSteps.IsNewWorkflow <> 1 or ExpenseReportValidationSteps.IsNewWorkflow is null) and ExpenseReportValidationSteps.ExpenseReportID = ExpenseReports.ID and ExpenseReportValidationSteps.Deleted is null and Code = {((int)StatusTypeEnum.AcceptedWithRemarks)} and ValidationDate is not null and strftime('%Y',ValidationDate) = strftime('%Y',?) and strftime('%m',ValidationDate) = strftime('%m',?))";
                parameters.AddRange(
                    new List<Object>() {
                        today.ToString("yyyy-MM-dd"),
                        today.ToString("yyyy-MM-dd")
                    }
                );
                errorWording = "REPORT_SUBMIT_ERROR_CAN_NOT_SUBMIT_MAX_LIMIT_MONTH";
            }

            // The scalar is the number of matching reports.
            var countVal = cnx.ExecuteScalar<int>(
                sql,
                parameters.ToArray()
            );

            // errorWording from the chosen branch goes into the exception; ReplacementValues is
            // set only in the submission-period case and stays null otherwise.
            if (countVal >= canSubmitReportMaxLimit)
            {
                Dictionary<string, string> replacementValues = null;
                if (canSubmitReportMaxLimitPeriod == "SubmitPeriod" &submissionPeriodActivated)
                {
                    // The message points to next month's period; in December AddMonths gives
                    // January, month 1. If that month has no period row,
                    // GetSubmissionPeriodAllowed returns null and the from and to values are
                    // left null.
                    var nextMonth = today.AddMonths(1).Month;
                    var nexSubmissionPeriodAllowed = this.GetSubmissionPeriodAllowed(expenseReportTypeID, nextMonth);
                    // The month is written with two digits, so January gives "01".
                    replacementValues = new Dictionary<string, string>
                    {
                        { "from", nexSubmissionPeriodAllowed?.SubmissionPeriodStartDayIncluded.ToString() },
                        { "to", nexSubmissionPeriodAllowed?.SubmissionPeriodEndDayIncluded.ToString() },
                        { "month", nextMonth.ToString("d2") }
                    };
                }

                // Always carries the ReportTypeCanSubmitReportMaxLimit code, whichever period
                // branch ran.
                throw new obsarioException(obsarioErrorCode.ReportTypeCanSubmitReportMaxLimit, errorWording)
                {
                    ReplacementValues = replacementValues
                };
            }
        }

        public void VatNumberAxeActivation(int accountID, List<CompanyAxesActivationModel> companies = null, int? categoryID = null)
        {
            throw new NotImplementedException();
        }

        public bool CanAddWfp(ExpenseReportTypeWfProfileModel model)
        {
            throw new NotImplementedException();
        }

        public bool CanAddWfpWithStepPayment(ExpenseReportTypeWfProfileModel model)
        {
            throw new NotImplementedException();
        }

        public bool IsCompanyExistsForReportType(ExpenseReportTypeWfProfileModel model)
        {
            throw new NotImplementedException();
        }

        public ExpenseReportTypeWfProfileModel AddProfile(ExpenseReportTypeWfProfileModel model, int srcReportTypeID, int srcCompanyID)
        {
            throw new NotImplementedException();
        }

        public void ChangeProfileWorkflow(int reportTypeID, int companyID, int profileID, int oldWorkflowID, int newWorkflowID)
        {
            throw new NotImplementedException();
        }

        public bool DeleteWorkflowProfile(int wfpID, bool checkReports = false)
        {
            throw new NotImplementedException();
        }

        public void Save(ExpenseReportTypeModel reportType)
        {
            throw new NotImplementedException();
        }

        public void Delete(int ID)
        {
            throw new NotImplementedException();
        }

        public void AddGrantings(int entityID, int reportTypeID)
        {
            throw new NotImplementedException();
        }

        public void RemoveGrantings(int entityID, int reportTypeID)
        {
            throw new NotImplementedException();
        }

        public ExpenseReportTypeModel Clone(int id)
        {
            throw new NotImplementedException();
        }

        public bool AnyExpenseReportAffected(int reportTypeID)
        {
            throw new NotImplementedException();
        }

        public List<ReportDisplayModel> GetActiveAffectedExpenseReports(int reportTypeID)
        {
            throw new NotImplementedException();
        }

        public bool IsUserAllowed(int expenseReportTypeID, int companyID, int userProfileID)
        {
            throw new NotImplementedException();
        }

        public DeviseModel GetFirstCompanyDevise(int expenseReportTypeId)
        {
            throw new NotImplementedException();
        }

        public List<InvoiceDisplayModel> GetPendingInvoices(int reportTypeId, int limit)
        {
            throw new NotImplementedException();
        }

        public List<CompanyModel> GetCompaniesUsingReportTypeForInvoiceImport(int reportTypeId)
        {
            throw new NotImplementedException();
        }

    }
}
