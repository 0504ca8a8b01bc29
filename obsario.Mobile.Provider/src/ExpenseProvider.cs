/*
 * Reads and soft-deletes expense rows in a local SQLite database, taking a connection from
 * dbProvider in each method. GetExpenses turns optional filters into one select statement. It
 * gathers join text, a where string of fragments that each begin with " and ", and positional
 * parameters that must follow the order of their ? placeholders. It then maps each row to an
 * ExpenseModel, loads each model's dependencies and sorts the list newest first. GetDistanceDone
 * sums the mileage for a vehicle and user in the year up to a given date.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using obsario.Manager;
using obsario.Model;
using obsario.Model.Enum;
using obsario.Provider;
using obsario.Services;
using ML = obsario.Mobile.Provider.AutoMapper.DefaultMapper;
using PE = obsario.Mobile.Provider.DbEntities;

namespace obsario.Mobile.Provider;

public partial class ExpenseProvider : SqlBaseProvider, IExpenseProvider {
    /// <summary>
    /// Source of database connections; every method here calls Get() on it rather than keeping a
    /// connection.
    /// </summary>
    private readonly IDbProvider dbProvider;

    private readonly IApplicationProvider appProvider;

    private readonly ConnectedUser connectedUser;

    private readonly IAppManager appManager;

    private readonly ITraceService tracer;

    private readonly In2fContext context;

    public ExpenseProvider(IDbProvider dbProvider, IApplicationProvider appProvider, ConnectedUser connectedUser, IAppManager appManager, ITraceService tracer, In2fContext context) {
        this.dbProvider = dbProvider;
        this.appProvider = appProvider;
        this.connectedUser = connectedUser;
        this.appManager = appManager;
        this.tracer = tracer;
        this.context = context;
    }

    /// <summary>
    /// Marks the row as deleted by stamping SQLite's current date into Deleted; the row stays, and
    /// queries that test Deleted is null leave it out.
    /// </summary>
    public void Delete(long id) {
        this
            .dbProvider
            .Get()
            .Execute($"update Expenses set Deleted = date('now') where ID = {id}", []);
    }

    /// <summary>
    /// Totals the road-expense distance for one user and vehicle in Reports-type reports, dated on
    /// or before dt's day within dt's year, using the deducted distance where one is set and the
    /// raw mileage otherwise.
    /// </summary>
    public decimal? GetDistanceDone(int vehicleID, DateTime dt, int userID, long? skipExpenseID = null) {
        var conn = this.dbProvider.Get();
        // The three ? placeholders are bound in order: the formatted dt for date(?), dt's year as
        // a string for the strftime year match, then vehicleID.
        var sql = $"select sum(ifnull(MileageDistanceDeducted,MileageDistance)) from Expenses inner join ExpenseCategories on ExpenseCategories.ID = Expenses.ExpenseCategoryID inner join ExpenseReportTypes on Expenses.ExpenseReportTypeID = ExpenseReportTypes.ID where ExpenseType = 'Road' and AffectedUserID={userID} and ExpenseDate is not null and date(datetime(ExpenseDate, 'localtime'))<=date(?) and strftime('%Y', ExpenseDate)=? and MileageVehiculeID=? and Expenses.Deleted is null and ExpenseReportTypes.MasterType = 'Reports'";

        // Leaves out the skipped expense and any same-day expense with a higher ID, so only
        // distance recorded before it counts; with skip 10 and same-day expenses 8 and 12, 8 is
        // counted and 12 is not.
        if (skipExpenseID != null && skipExpenseID > 0) {
            sql += $" and Expenses.ID != {skipExpenseID} and not (Expenses.ID > {skipExpenseID} and date(datetime(ExpenseDate, 'localtime')) == date('{dt.ToString("yyyy-MM-dd hh:mm:ss")}'))";
        }

        return conn.ExecuteScalar<decimal>(sql, dt.ToString("yyyy-MM-dd hh:mm:ss"), dt.Year.ToString(), vehicleID);
    }

    public List<ExpenseModel> GetExpenses(ExpenseQueryOptions options) {
        var con = this.dbProvider.Get();
        // Query parts are built separately so joins go in only when a filter needs their alias,
        // and the leading " and " can be trimmed at the end.
        var tableExpense = "select Expenses.* from Expenses";
        var where = string.Empty;
        var join = string.Empty;
        var parameters = new List<object>();

        if (!options.IncludeChilds) {
            where += " and ParentExpenseID is null";
        }

        if (!options.IncludeDeleted) {
            where += " and Expenses.Deleted is null";
        }

        if (options.UserID != null) {
            where += $" and AffectedUserID = {options.UserID.Value}";
        }

        // && binds tighter than ||, so this join serves either a CategoryType filter or the
        // automatically-created report filter, both of which read the ExpenseCategory alias.
        if (!string.IsNullOrEmpty(options.CategoryType) || options.ReportID != null && options.AutomaticallyCreated == true) {
            join += " inner join ExpenseCategories ExpenseCategory on ExpenseCategory.ID = Expenses.ExpenseCategoryID";
        }

        // Matches an expense whose own category has the type, or a parent with a child expense of
        // that type; the two ? placeholders need the value added twice.
        if (!string.IsNullOrEmpty(options.CategoryType)) {
            where += " and (ExpenseCategory.Type = ? or exists (select * from Expenses ex2 inner join ExpenseCategories cat2 on cat2.ID = ex2.ExpenseCategoryID where ex2.ParentExpenseID = Expenses.ID and Type = ?))";
            parameters.Add(options.CategoryType);
            parameters.Add(options.CategoryType);
        }

        if (options.CategoryID != null) {
            where += $" and ExpenseCategoryID = {options.CategoryID.Value}";
        }

        // Details wins over AutomaticallyCreated; the latter matches either report column and
        // keeps only categories with AutoCreateExpenseCount above zero.
        if (options.ReportID != null) {
            if (options.Details == true) {
                where += $" and DetailExpenseReportID = {options.ReportID.Value}";
            }

            else if (options.AutomaticallyCreated == true) {
                where += $" and (DetailExpenseReportID = {options.ReportID.Value} or ExpenseReportID = {options.ReportID.Value}) and ExpenseCategory.AutoCreateExpenseCount > 0";
            }

            else {
                where += $" and ExpenseReportID = {options.ReportID.Value}";
            }
        }

        // DateType picks the column: "creation" means CreationDate, "modification" means
        // LastModificationDate, and any other value means ExpenseDate; each is compared as a local
        // calendar day.
        if (options.DateMin != null || options.DateMax != null) {
            switch (options.DateType) {
                // The outer test ensures one bound is set, so equal bounds are both set and one
                // equality test is enough.
                case "creation" when options.DateMin == options.DateMax:
                    where += $" and DATE(datetime(Expenses.CreationDate, 'localtime')) = date('{options.DateMin.Value:yyyy-MM-dd}')";
                    break;
                case "creation":
                    if (options.DateMin != null) {
                        where += $" and DATE(datetime(Expenses.CreationDate, 'localtime')) >= date('{options.DateMin.Value:yyyy-MM-dd}')";
                    }

                    if (options.DateMax != null) {
                        where += $" and DATE(datetime(Expenses.CreationDate, 'localtime')) <= date('{options.DateMax.Value:yyyy-MM-dd}')";
                    }

                    break;
                case "modification" when options.DateMin == options.DateMax:
                    where += $" and DATE(datetime(Expenses.LastModificationDate, 'localtime')) = date('{options.DateMin.Value:yyyy-MM-dd}')";
                    break;
                case "modification":
                    if (options.DateMin != null) {
                        where += $" and DATE(datetime(Expenses.LastModificationDate, 'localtime')) >= date('{options.DateMin.Value:yyyy-MM-dd}')";
                    }

                    if (options.DateMax != null) {
                        where += $" and DATE(datetime(Expenses.LastModificationDate, 'localtime')) <= date('{options.DateMax.Value:yyyy-MM-dd}')";
                    }

                    break;
                default:
                    if (options.DateMin == options.DateMax) {
                        where += $" and DATE(datetime(ExpenseDate, 'localtime')) = date('{options.DateMin.Value:yyyy-MM-dd}')";
                    }

                    else {
                        if (options.DateMin != null) {
                            where += $" and DATE(datetime(ExpenseDate, 'localtime')) >= date('{options.DateMin.Value:yyyy-MM-dd}')";
                        }

                        if (options.DateMax != null) {
                            where += $" and DATE(datetime(ExpenseDate, 'localtime')) <= date('{options.DateMax.Value:yyyy-MM-dd}')";
                        }
                    }

                    break;
            }
        }

        // Keeps expenses whose amount with tax is above the calculated reimbursable amount.
        if (options.LimitRaised == true) {
            where += " and (AmountTTC - AmountReimbursableCalculated) > 0";
        }

        // Equal bounds become one equality; for example, min 50 and max 50 bind 50 once, while min
        // 10 with no max adds only AmountTTC >= 10.
        if (options.AmountMin != null || options.AmountMax != null) {
            if (options.AmountMin == options.AmountMax) {
                where += " and AmountTTC = ?";
                parameters.Add(options.AmountMin.Value);
            }

            else {
                if (options.AmountMin != null) {
                    where += " and AmountTTC >= ?";
                    parameters.Add(options.AmountMin.Value);
                }

                if (options.AmountMax != null) {
                    where += " and AmountTTC <= ?";
                    parameters.Add(options.AmountMax.Value);
                }
            }
        }

        // The lowercased text is bound three times and matched as a substring; "Taxi" becomes
        // "taxi" and matches a description such as "airport taxi".
        if (!string.IsNullOrWhiteSpace(options.Text)) {
            var text = options.Text.ToLower();
            where += " and (lower(Description) like '%' || ? || '%' or lower(Comment) like '%' || ? || '%' or lower(Reference) like '%' || ? || '%')";
            parameters.Add(text);
            parameters.Add(text);
            parameters.Add(text);
        }

        if (options.Reimbursable != null) {
            where += " and " + NullableBooleanCondition(nameof(Model.Db.Expense.IsReimbursable), options.Reimbursable.Value);
        }

        if (options.Rebillable != null) {
            where += " and " + NullableBooleanCondition(nameof(Model.Db.Expense.IsRebillable), options.Rebillable.Value);
        }

        // Reported true keeps expenses already attached to a report; false keeps those with no
        // report.
        if (options.Reported != null) {
            where += $" and ExpenseReportID {(options.Reported.Value ? "is not" : "is")} null";
        }

        // Only true adds a filter: the expense is incomplete or has a blocking validation message.
        // False returns every expense.
        if (options.HasErrors != null) {
            if (options.HasErrors.Value) {
                where += " and (IsIncomplete = true or exists (select * from ExpenseValidationMessages where ExpenseID = Expenses.ID and Type = 'Blocking'))";
            }
        }

        // Two or more IDs become an OR chain, for example [3, 7] gives (Expenses.ID = 3 or
        // Expenses.ID = 7). A single ID is handled below, and an empty list adds nothing.
        if (options.IDs != null && options.IDs.Count > 1) {
            where += $" and (Expenses.ID = {string.Join(" or Expenses.ID = ", options.IDs)})";
        }

        if (options.IDs != null && options.IDs.Count > 0 && options.IDs.Count == 1) {
            where += $" and Expenses.ID = {options.IDs[0]}";
        }

        if (options.NotSubmitted != null) {
            if (options.NotSubmitted.Value) {
                where += $" and exists (select * from ExpenseReportValidationSteps inner join Status on Status.ID = ExpenseReportValidationSteps.StatusID where ExpenseReportValidationSteps.ExpenseReportID = Expenses.ExpenseReportID and Code = {(int)StatusCodes.ToDo} and IsActualStatus = 1)";
            }
        }

        // This filter adds its own join; its ? comes last in the where string, which matches its
        // parameter being added last.
        if (!string.IsNullOrEmpty(options.ReportMasterType)) {
            join += " inner join ExpenseReportTypes ExpenseReportType on ExpenseReportType.ID = Expenses.ExpenseReportTypeID";
            where += " and ExpenseReportType.MasterType = ?";
            parameters.Add(options.ReportMasterType);
        }

        // Drops the first four characters of the leading " and ", so " and A and B" becomes "where
        // A and B".
        if (!string.IsNullOrEmpty(where)) {
            where = $"where {where[4..]}";
        }

        var expenses = new List<ExpenseModel>();

        // The parameter list is spread into an array whose order must follow the ? placeholders in
        // the where string.
        foreach (var entity in con.Query<PE.Expense>($"{tableExpense} {join} {where}", [.. parameters])) {
            var item = ML.Mapper.MapToExpenseModel(entity);
            expenses.Add(item);
        }

        // Dependencies are loaded in a second pass, once per expense, after every row has been
        // read and mapped.
        foreach (var expense in expenses) {
            this.loadExpenseDependancies(expense, options);
        }

        // Sorted in memory: latest ExpenseDate first, with ties broken by ReferenceToInt in
        // descending order.
        return expenses
            .OrderByDescending(e => e.ExpenseDate)
            .ThenByDescending(e => e.ReferenceToInt())
            .ToList();
    }
}
