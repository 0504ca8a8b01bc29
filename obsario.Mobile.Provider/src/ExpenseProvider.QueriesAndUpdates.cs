/*
 * Implements expense queries and updates on the local SQLite connection from dbProvider. Many
 * methods read Expense rows and then look up related reports, categories, currencies and payment
 * methods one row at a time before shaping models. Several queries compare days on the local
 * calendar date, using SQLite's date(datetime(..., 'localtime')). Amount totals multiply AmountTTC
 * by a conversion rate, treating a missing amount as 0 and a missing rate as 1. The async-named
 * methods run synchronously and return completed tasks.
 */
using SQLite;
using obsario.Model;
using obsario.Model.QueryOptions;
using obsario.Mobile.Provider.DbEntities;
using obsario.Mobile.Provider.AutoMapper;
using System.Collections.Generic;
using System;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using obsario.Provider;

namespace obsario.Mobile.Provider
{
	/// <summary>
	/// The IExpenseProvider members the other pieces leave out, on the same tables.
	/// </summary>
	public partial class ExpenseProvider
	{
		public int CountExpenses(ExpenseQueryOptions options)
		{
			// Counts the list that GetExpenses returns for the same options, so the whole list is
			// loaded just to count it.
			return this.GetExpenses(options).Count;
		}

		public AnalyticValue SumExpenses(ExpenseQueryOptions options)
		{
			var expenses = this.GetExpenses(options);
			// The total is converted to the user's currency. For example, 12.50 at rate 2 plus 10
			// with no rate gives 35.
			return new AnalyticValue()
			{
				Name = options.ReportMasterType,
				Value = expenses.Sum(e => (e.AmountTTC ?? 0m) * (e.UserDeviseConvRate ?? 1m))
			};
		}

		List<Expense> analyticExpenses(SQLiteConnection db, DateTime from, DateTime to, string reportMasterType)
		{
			// Selects non-deleted top-level expenses of the connected user whose report type has
			// the given master type, which defaults to "Reports". Both date bounds are inclusive,
			// compared as local calendar days, and any time of day in from or to is ignored.
			return db.Query<Expense>(
				"select Expenses.* from Expenses inner join ExpenseReportTypes on ExpenseReportTypes.ID = Expenses.ExpenseReportTypeID " +
				"where Expenses.Deleted is null and Expenses.ParentExpenseID is null and Expenses.AffectedUserID = ? and ExpenseReportTypes.MasterType = ? " +
				"and date(datetime(ExpenseDate, 'localtime')) >= date(?) and date(datetime(ExpenseDate, 'localtime')) <= date(?)",
				this.connectedUser.ID, reportMasterType ?? "Reports", from.ToString("yyyy-MM-dd 00:00:00"), to.ToString("yyyy-MM-dd 00:00:00"));
		}

		public List<AnalyticValue> GetAmountsByMonth(DateTime from, DateTime to, string reportMasterType)
		{
			var expenses = this.analyticExpenses(this.dbProvider.Get(), from, to, reportMasterType);
			var values = new List<AnalyticValue>();
			// Starts at the first of the starting month, so a partial first month still gets its
			// own entry.
			var dt = new DateTime(from.Year, from.Month, 1);
			// Counts one entry per month, empty months included. For example, from the 15th of one
			// month to the 10th two months later gives three entries.
			while (dt <= to)
			{
				values.Add(new AnalyticValue()
				{
					Name = dt.ToString("MMM", CultureInfo.CurrentCulture),
					Value = expenses.Where(e => e.ExpenseDate?.Year == dt.Year && e.ExpenseDate?.Month == dt.Month)
						.Sum(e => (e.AmountTTC ?? 0m) * (e.UserDeviseConvRate ?? 1m))
				});
				dt = dt.AddMonths(1);
			}
			return values;
		}

		public List<AnalyticValue> GetCategoryAnalytics(DateTime from, DateTime to, string reportMasterType)
		{
			var db = this.dbProvider.Get();
			// Category ID to category type. It is loaded once so the grouping needs no query per
			// expense.
			var categories = db.Table<ExpenseCategory>().ToList().ToDictionary(c => c.ID, c => c.Type);
			return this.analyticExpenses(db, from, to, reportMasterType)
				.GroupBy(e => e.ExpenseCategoryID != null && categories.TryGetValue(e.ExpenseCategoryID.Value, out var type) ? type : "MISC")
				.Select(g => new AnalyticValue() { Name = g.Key, Value = g.Sum(e => (e.AmountTTC ?? 0m) * (e.UserDeviseConvRate ?? 1m)) })
				.Where(v => v.Value > 0m)
				.ToList();
		}

		public long EnsureExpenseID(long expenseId, string uniqueID)
		{
			// A non-zero ID is returned as is. With no unique ID to search by, 0 stays 0.
			if (expenseId != 0 || string.IsNullOrEmpty(uniqueID))
				return expenseId;
			return this.GetExpenseIdFromUniqueId(uniqueID);
		}

		public long GetExpenseIdFromUniqueId(string uniqueID)
		{
			// ExecuteScalar yields 0 when no expense has this unique ID.
			return this.dbProvider.Get().ExecuteScalar<long>("select ID from Expenses where UniqueID = ?", uniqueID);
		}

		public int? GetExpenseReportId(int expenseId)
		{
			// The int ID is widened to long before the lookup. A missing expense or one in no
			// report both give null.
			return this.dbProvider.Get().Find<Expense>((long)expenseId)?.ExpenseReportID;
		}

		public string GetExpenseCategoryType(long expenseId)
		{
			return this.dbProvider.Get().ExecuteScalar<string>(
				"select ExpenseCategories.Type from Expenses inner join ExpenseCategories on ExpenseCategories.ID = Expenses.ExpenseCategoryID where Expenses.ID = ?", expenseId);
		}

		public Dictionary<string, string> GetExpenseAxeValues(long iD)
		{
			var db = this.dbProvider.Get();
			// Uses a left join on AxeValeurs, so axes stored as free text still return a row.
			var rows = db.Query<ExpenseAxeValueRow>(
				"select Axes.TradCode as AxeTradCode, AxeValeurs.Code as ValueCode, ExpensesAxesValeurs.Value as Value from ExpensesAxesValeurs " +
				"inner join Axes on Axes.ID = ExpensesAxesValeurs.AxeID left join AxeValeurs on AxeValeurs.ID = ExpensesAxesValeurs.AxeValeurID " +
				"where ExpensesAxesValeurs.ExpenseID = ? order by Axes.RankOrder", iD);
			var values = new Dictionary<string, string>();
			foreach (var row in rows)
				values[row.AxeTradCode] = row.ValueCode ?? row.Value;
			return values;
		}

		/// <summary>
		/// Row shape for the axe value query; the column aliases in the SQL must match these
		/// property names.
		/// </summary>
		class ExpenseAxeValueRow
		{
			public string AxeTradCode { get; set; }
			public string ValueCode { get; set; }
			public string Value { get; set; }
		}

		public List<ExpenseLight> GetExpenseForBankReconciliation(int userId, DateTime since, DateTime to)
		{
			var db = this.dbProvider.Get();
			// Same local-day range as analyticExpenses, but for the given user and any report
			// type. It excludes expenses already linked to a card transaction, so only unmatched
			// expenses are offered.
			var expenses = db.Query<Expense>(
				"select * from Expenses where AffectedUserID = ? and Deleted is null and ParentExpenseID is null " +
				"and date(datetime(ExpenseDate, 'localtime')) >= date(?) and date(datetime(ExpenseDate, 'localtime')) <= date(?) " +
				"and not exists (select * from CardTransactions where CardTransactions.ExpenseID = Expenses.ID)",
				userId, since.ToString("yyyy-MM-dd 00:00:00"), to.ToString("yyyy-MM-dd 00:00:00"));
			return expenses.Select(e => this.toExpenseLight(db, e)).ToList();
		}

		/// <summary>
		/// Builds the light model with separate lookups for the report, the three currencies, the
		/// category and the payment method. Each expense therefore costs several queries.
		/// </summary>
		ExpenseLight toExpenseLight(SQLiteConnection db, Expense e)
		{
			var report = e.ExpenseReportID != null ? db.Find<ExpenseReport>(e.ExpenseReportID.Value) : null;
			// Null when no axe value of the expense is a payment method.
			var paymentMethod = this.paymentMethodOf(db, e.ID);
			return new ExpenseLight()
			{
				ID = e.ID,
				AmountTTC = e.AmountTTC,
				DeviseID = e.DeviseID,
				CurrencySigle = db.Find<Devise>(e.DeviseID)?.Sigle,
				ImputCompanyDeviseConvRate = e.ImputCompanyDeviseConvRate,
				CompanyCurrencySigle = db.Find<Devise>(e.ImputCompanyDeviseID)?.Sigle,
				UserDeviseConvRate = e.UserDeviseConvRate,
				UserCurrencySigle = db.Find<Devise>(e.UserDeviseID)?.Sigle,
				CategoryType = e.ExpenseCategoryID != null ? db.Find<ExpenseCategory>(e.ExpenseCategoryID.Value)?.Type : null,
				ExpenseDate = e.ExpenseDate,
				Description = e.Description,
				Reference = e.Reference,
				ReportID = e.ExpenseReportID,
				ReportNumber = report?.ReportNumber,
				ReportName = report?.Name,
				PaymentMethodId = paymentMethod?.ID,
				PaymentMethodTradCode = paymentMethod?.TradCode,
				PaymentMethodIsPro = paymentMethod?.IsPro,
			};
		}

		PaymentMethod paymentMethodOf(SQLiteConnection db, long expenseID)
		{
			// A payment method is an axe value that also has a row in AxeValeurs_PaymentMethod.
			// When several match, the first row returned is used, and null when none.
			return db.FindWithQuery<PaymentMethod>(
				"select AxeValeurs.*, AxeValeurs_PaymentMethod.* from ExpensesAxesValeurs " +
				"inner join AxeValeurs_PaymentMethod on AxeValeurs_PaymentMethod.ID = ExpensesAxesValeurs.AxeValeurID " +
				"inner join AxeValeurs on AxeValeurs.ID = AxeValeurs_PaymentMethod.ID where ExpensesAxesValeurs.ExpenseID = ?", expenseID);
		}

		public List<KeyValuePair<long, PaymentMethodModel>> GetExpensesPaymentMethod(List<long> expensesIds)
		{
			var db = this.dbProvider.Get();
			var result = new List<KeyValuePair<long, PaymentMethodModel>>();
			foreach (var id in expensesIds)
			{
				// Expenses without a payment method are left out of the result rather than paired
				// with null.
				var paymentMethod = this.paymentMethodOf(db, id);
				if (paymentMethod != null)
					result.Add(new KeyValuePair<long, PaymentMethodModel>(id, DefaultMapper.Mapper.MapToPaymentMethodModel(paymentMethod)));
			}
			return result;
		}

		public int GetLastPaymentMethodUsed(int categID, int? userId = null)
		{
			// Returns the payment-method axe value on the most recently created non-deleted
			// expense of the category for the user. The user defaults to the connected one, and ID
			// breaks creation-date ties. The result is 0 when there is none.
			return this.dbProvider.Get().ExecuteScalar<int>(
				"select ExpensesAxesValeurs.AxeValeurID from Expenses " +
				"inner join ExpensesAxesValeurs on ExpensesAxesValeurs.ExpenseID = Expenses.ID " +
				"inner join AxeValeurs_PaymentMethod on AxeValeurs_PaymentMethod.ID = ExpensesAxesValeurs.AxeValeurID " +
				"where Expenses.ExpenseCategoryID = ? and Expenses.AffectedUserID = ? and Expenses.Deleted is null " +
				"order by Expenses.CreationDate desc, Expenses.ID desc limit 1",
				categID, userId ?? this.connectedUser.ID);
		}

		public Task<List<ExpenseModel>> GetLinkedExpensesAsync(int transactionId)
		{
			var db = this.dbProvider.Get();
			// Only non-deleted expenses linked to the card transaction are returned.
			var expenses = db.Query<Expense>(
				"select Expenses.* from Expenses inner join CardTransactions on CardTransactions.ExpenseID = Expenses.ID where CardTransactions.Id = ? and Expenses.Deleted is null",
				transactionId);
			return Task.FromResult(DefaultMapper.Mapper.MapToExpenseModel(expenses).ToList());
		}

		public int? GetLinkedTransactionId(long expenseId)
		{
			// If several transactions point to the expense, the first one found is used.
			var transaction = this.dbProvider.Get().Table<CardTransaction>().Where(t => t.ExpenseID == expenseId).FirstOrDefault();
			return transaction?.Id;
		}

		public string GetMetadata(long expenseId, string metadataKey, string defaultValue = null)
		{
			var metadata = this.dbProvider.Get().Table<ExpenseMetadata>().Where(m => m.ExpenseID == expenseId && m.Key == metadataKey).FirstOrDefault();
			// Falls back to defaultValue only when no metadata row exists. A stored null value is
			// returned as null.
			return metadata != null ? metadata.Value : defaultValue;
		}

		public List<ExpenseMetadataModel> GetMetadatas(long expenseId)
		{
			var metadatas = this.dbProvider.Get().Table<ExpenseMetadata>().Where(m => m.ExpenseID == expenseId).ToList();
			return DefaultMapper.Mapper.MapToExpenseMetadataModel(metadatas).ToList();
		}

		public void SetMetadata(long expenseId, string metadataKey, string value)
		{
			var db = this.dbProvider.Get();
			// Any earlier entries for the key are deleted first, so at most one row per key
			// remains.
			db.Execute("delete from ExpenseMetadatas where ExpenseID = ? and Key = ?", expenseId, metadataKey);
			// A null value only removes the key.
			if (value != null)
				db.Insert(new ExpenseMetadata() { ExpenseID = expenseId, Key = metadataKey, Value = value });
		}

		public void SetCheckedState(int expenseId, bool? state)
		{
			// Only true stamps the current time and user; false and null both clear the check.
			if (state == true)
				this.dbProvider.Get().Execute("update Expenses set CheckDate = ?, CheckUserID = ? where ID = ?", DateTime.Now, this.connectedUser.ID, (long)expenseId);
			else
				this.dbProvider.Get().Execute("update Expenses set CheckDate = null, CheckUserID = null where ID = ?", (long)expenseId);
		}

		public void SaveInternalMailConversationStatus(long expenseID, string status)
		{
			this.dbProvider.Get().Execute("update Expenses set InternalMailConversationStatus = ? where ID = ?", status, expenseID);
		}

		/// <summary>
		/// Card issuing is on for the connected user's account once it holds a balance account.
		/// </summary>
		public bool IsCardIssuingActivated()
		{
			// Any balance account on the connected user's account is enough.
			return this.dbProvider.Get().Table<BalanceAccount>().Any(b => b.AccountId == this.connectedUser.AccountID);
		}

		public bool IsVehicleUsedInExpense(int userID, int vehicleID)
		{
			// A vehicle counts as used when it is any of the mileage, fuel or axe vehicle of a
			// non-deleted expense of the user.
			return this.dbProvider.Get().ExecuteScalar<int>(
				"select count(*) from Expenses where AffectedUserID = ? and Deleted is null and (MileageVehiculeID = ? or FuelVehiculeID = ? or AxeVehiculeID = ?)",
				userID, vehicleID, vehicleID, vehicleID) > 0;
		}

		public void UpdateMileageInfos(long expenseID, VehiculeModel vehicle, bool logSync = false)
		{
			// coalesce keeps the stored mileage rate when the vehicle has no IndemniteKm. The date
			// and vehicle are always written.
			this.dbProvider.Get().Execute("update Expenses set MileageVehiculeID = ?, MileageRateImputed = coalesce(?, MileageRateImputed), LastModificationDate = ? where ID = ?",
				vehicle.ID, vehicle.IndemniteKm, DateTime.Now, expenseID);
		}

		public void UpdateNextAverageFuelConsumption(ExpenseModel expense)
		{
			// Without a fuel vehicle and date there is no following refill to update.
			if (expense.FuelVehiculeID == null || expense.ExpenseDate == null)
				return;
			var db = this.dbProvider.Get();
			// Finds the next refill of the same vehicle: the earliest later expense, with ID
			// breaking ties.
			var next = db.FindWithQuery<Expense>(
				"select * from Expenses where FuelVehiculeID = ? and Deleted is null and ID != ? and ExpenseDate > ? order by ExpenseDate, ID limit 1",
				expense.FuelVehiculeID.Value, expense.ID, expense.ExpenseDate.Value);
			if (next == null)
				return;
			decimal previousMileage, nextMileage, volume;
			// Mileages and volume are stored as text and parsed with invariant culture. If any one
			// fails to parse, nothing is changed.
			if (!decimal.TryParse(expense.FuelMileage, NumberStyles.Any, CultureInfo.InvariantCulture, out previousMileage)
				|| !decimal.TryParse(next.FuelMileage, NumberStyles.Any, CultureInfo.InvariantCulture, out nextMileage)
				|| !decimal.TryParse(next.FuelVolume, NumberStyles.Any, CultureInfo.InvariantCulture, out volume))
				return;
			// For example, a previous mileage of 10000, a next mileage of 10500 and 30 units of
			// volume give a distance of 500 and a consumption of 30 × 100 / 500 = 6.00 per 100.
			var distance = nextMileage - previousMileage;
			next.MileageDistanceSinceLastRefill = distance;
			// A zero or negative distance stores the distance but leaves the consumption null.
			next.FuelAverageConsumptionSinceLastRefill = distance > 0 ? Math.Round(volume * 100m / distance, 2) : null;
			db.Update(next);
		}

		public List<long> GetSplitExpenses(long expenseId)
		{
			// Returns the IDs of non-deleted expenses created from this one. The overload below
			// returns the same set as models.
			return this.dbProvider.Get().Table<Expense>().Where(e => e.CreatedFromExpenseID == expenseId && e.Deleted == null).ToList().Select(e => e.ID).ToList();
		}

		public List<ExpenseModel> GetSplitExpenses(ExpenseModel expense)
		{
			var expenses = this.dbProvider.Get().Table<Expense>().Where(e => e.CreatedFromExpenseID == expense.ID && e.Deleted == null).ToList();
			return DefaultMapper.Mapper.MapToExpenseModel(expenses).ToList();
		}

		public List<SplittedExpenseModel> GetExpensesSplittedFrom(int expenseID)
		{
			var db = this.dbProvider.Get();
			long id = expenseID;
			// The int ID is held as a long local before use in the query.
			var expenses = db.Table<Expense>().Where(e => e.CreatedFromExpenseID == id && e.Deleted == null).ToList();
			return expenses.Select(e =>
			{
				// Each split needs its own report, category and currency lookups.
				var report = e.ExpenseReportID != null ? db.Find<ExpenseReport>(e.ExpenseReportID.Value) : null;
				var category = e.ExpenseCategoryID != null ? db.Find<ExpenseCategory>(e.ExpenseCategoryID.Value) : null;
				return new SplittedExpenseModel()
				{
					ID = e.ID,
					AmountTTC = e.AmountTTC,
					DeviseID = e.DeviseID,
					CurrencySigle = db.Find<Devise>(e.DeviseID)?.Sigle,
					CategoryType = category?.Type,
					CategoryID = e.ExpenseCategoryID,
					CategoryName = category?.TradCode,
					ExpenseDate = e.ExpenseDate,
					Description = e.Description,
					ReportID = e.ExpenseReportID,
					ReportNumber = report?.ReportNumber,
					ReportName = report?.Name,
					Reference = e.Reference,
					CreatedFromExpenseID = e.CreatedFromExpenseID,
				};
			}).ToList();
		}

		public List<ExpenseModel> GetExpensesByReportNumber(int reportNumber, int userId, int companyId, ExpensesByReportNameQueryOptions options)
		{
			var db = this.dbProvider.Get();
			// Finds expenses of the user's report with this number in the company. The report type
			// join is there only for the optional master-type filter.
			var sql = "select Expenses.* from Expenses inner join ExpenseReports on ExpenseReports.ID = Expenses.ExpenseReportID " +
				"inner join ExpenseReportTypes on ExpenseReportTypes.ID = ExpenseReports.ExpenseReportTypeID " +
				"where ExpenseReports.ReportNumber = ? and ExpenseReports.AffectedUserID = ? and ExpenseReports.CompanyID = ? and Expenses.Deleted is null";
			var parameters = new List<object>() { reportNumber, userId, companyId };
			// The filter and its parameter are added together, so placeholders and values stay in
			// the same order.
			if (!string.IsNullOrEmpty(options?.ExpenseReportTypeMasterType))
			{
				sql += " and ExpenseReportTypes.MasterType = ?";
				parameters.Add(options.ExpenseReportTypeMasterType);
			}
			var expenses = DefaultMapper.Mapper.MapToExpenseModel(db.Query<Expense>(sql, parameters.ToArray())).ToList();
			foreach (var expense in expenses)
			{
				// These extra lookups run once per expense and only when the options ask for them.
				if (options?.IncludeExpenseAxeValues == true)
					expense.ExpensesAxesValeurs = DefaultMapper.Mapper.MapToExpensesAxesValeurModel(db.Table<ExpensesAxesValeur>().Where(v => v.ExpenseID == expense.ID).ToList()).ToList();
				if (options?.IncludeExpenseCategory == true && expense.ExpenseCategoryID != null)
					expense.ExpenseCategoryModel = DefaultMapper.Mapper.MapToExpenseCategoryModel(db.Find<ExpenseCategory>(expense.ExpenseCategoryID.Value));
			}
			return expenses;
		}

		public ExpenseDoublonResult CheckForDoublon(ExpenseDoublonQueryOptions options)
		{
			var db = this.dbProvider.Get();
			// The expense being checked and those already handled are never reported as their own
			// duplicate.
			var excluded = new List<long>(options.AlreadyProcessedExpenses ?? new List<long>()) { options.ID };
			// Candidates share user, category, exact amount and local day, and are non-deleted and
			// top-level. The paired "? is null" clause makes a null master type match every report
			// type.
			var candidates = db.Query<Expense>(
				"select Expenses.* from Expenses inner join ExpenseReportTypes on ExpenseReportTypes.ID = Expenses.ExpenseReportTypeID " +
				"where Expenses.AffectedUserID = ? and Expenses.ExpenseCategoryID = ? and Expenses.AmountTTC = ? and Expenses.Deleted is null and Expenses.ParentExpenseID is null " +
				"and date(datetime(Expenses.ExpenseDate, 'localtime')) = date(?) and (? is null or ExpenseReportTypes.MasterType = ?)",
				options.UserID, options.CategoryID, options.Amount, options.Date.ToString("yyyy-MM-dd 00:00:00"), options.ReportMasterType, options.ReportMasterType);
			// When a meal type is given, the candidate's meal type must equal it.
			var doublon = candidates.FirstOrDefault(e => !excluded.Contains(e.ID) && (options.MealType == null || e.MealType == options.MealType));
			return doublon == null ? null : this.doublonResult<ExpenseDoublonResult>(db, doublon);
		}

		public ExpensePerDiemMealResult CheckForPerDiemMeal(ExpensePerDiemMealQueryOptions expensePerDiemMealQueryOptions)
		{
			var options = expensePerDiemMealQueryOptions;
			var db = this.dbProvider.Get();
			// A per diem meets a meal expense of the same day, and a meal a per diem.
			var type = db.Find<ExpenseCategory>(options.CategoryID)?.Type;
			// Any category other than "PerDiem", including a missing one, searches for "PerDiem"
			// expenses.
			var otherType = type == "PerDiem" ? "Resto" : "PerDiem";
			var excluded = new List<long>(options.AlreadyProcessedExpenses ?? new List<long>()) { options.ID };
			var candidates = db.Query<Expense>(
				"select Expenses.* from Expenses inner join ExpenseCategories on ExpenseCategories.ID = Expenses.ExpenseCategoryID " +
				"where Expenses.AffectedUserID = ? and ExpenseCategories.Type = ? and Expenses.Deleted is null " +
				"and date(datetime(Expenses.ExpenseDate, 'localtime')) = date(?)",
				options.UserID, otherType, options.Date.ToString("yyyy-MM-dd 00:00:00"));
			// Unlike CheckForDoublon, amount and report type are not compared; any other matching
			// expense that day counts.
			var meal = candidates.FirstOrDefault(e => !excluded.Contains(e.ID));
			return meal == null ? null : this.doublonResult<ExpensePerDiemMealResult>(db, meal);
		}

		T doublonResult<T>(SQLiteConnection db, Expense expense) where T : new()
		{
			var report = expense.ExpenseReportID != null ? db.Find<ExpenseReport>(expense.ExpenseReportID.Value) : null;
			// Fields are set through dynamic binding, so T must expose ID, Reference,
			// ReportNumber, ReportName and AffectedUserID. An expense in no report gets report
			// number 0.
			dynamic result = new T();
			result.ID = expense.ID;
			result.Reference = expense.Reference;
			result.ReportNumber = report?.ReportNumber ?? 0;
			result.ReportName = report?.Name;
			result.AffectedUserID = expense.AffectedUserID;
			return (T)result;
		}

		public void RefreshClonesStatus(ExpenseModel expense)
		{
			var db = this.dbProvider.Get();
			// Clones that no longer share the amount and the day of the expense stop pointing to it.
			var clones = db.Table<Expense>().Where(e => e.AlertCloneExpenseID == expense.ID).ToList();
			// When the expense is deleted, all of its clones are detached.
			foreach (var clone in clones.Where(c => expense.Deleted != null || c.AmountTTC != expense.AmountTTC || c.ExpenseDate?.Date != expense.ExpenseDate?.Date))
			{
				clone.AlertCloneExpenseID = null;
				db.Update(clone);
			}
		}

		public List<ExpenseModel> RemoveObsoleteClonesOf(long expenseID)
		{
			var db = this.dbProvider.Get();
			var clones = db.Table<Expense>().Where(e => e.AlertCloneExpenseID == expenseID).ToList();
			// Detaches every clone with no condition. The returned models already show a null
			// AlertCloneExpenseID.
			foreach (var clone in clones)
			{
				clone.AlertCloneExpenseID = null;
				db.Update(clone);
			}
			return DefaultMapper.Mapper.MapToExpenseModel(clones).ToList();
		}

		public void MoveReportWithSameTemplate(long expenseID, int reportID)
		{
			var db = this.dbProvider.Get();
			// The report must exist, since its type ID is read from it.
			var report = db.Find<ExpenseReport>(reportID);
			// Moves the expense and its child expenses together, and gives them the report's type.
			db.Execute("update Expenses set ExpenseReportID = ?, ExpenseReportTypeID = ?, LastModificationDate = ? where ID = ? or ParentExpenseID = ?",
				reportID, report.ExpenseReportTypeID, DateTime.Now, expenseID, expenseID);
		}

		public void SwitchReportAndRefuseExpenses(List<ExpenseModel> expenses, int expenseReportId, string reason)
		{
			var db = this.dbProvider.Get();
			foreach (var expense in expenses)
			{
				// Moves the expense and its children but keeps their report type.
				db.Execute("update Expenses set ExpenseReportID = ?, LastModificationDate = ? where ID = ? or ParentExpenseID = ?",
					expenseReportId, DateTime.Now, expense.ID, expense.ID);
				// Stored as "RefusalReason" metadata. A null reason removes any earlier one.
				this.SetMetadata(expense.ID, "RefusalReason", reason);
			}
		}

		ExpenseMissionOrderModel toMissionOrderModel(SQLiteConnection db, Expense e, long? currentExpenseID)
		{
			var report = e.ExpenseReportID != null ? db.Find<ExpenseReport>(e.ExpenseReportID.Value) : null;
			var category = e.ExpenseCategoryID != null ? db.Find<ExpenseCategory>(e.ExpenseCategoryID.Value) : null;
			// Counts non-deleted expenses pre-approved by this mission order, leaving out the one
			// being edited so it is not counted twice.
			var preApproved = db.Table<Expense>().Where(p => p.ExpensePreApprovedByExpenseID == e.ID && p.Deleted == null).ToList()
				.Where(p => p.ID != currentExpenseID).ToList();
			return new ExpenseMissionOrderModel()
			{
				ID = e.ID,
				Reference = e.Reference,
				ExpenseDate = e.ExpenseDate,
				ExpenseReportID = e.ExpenseReportID,
				AmountTTC = e.AmountTTC,
				ReportName = report?.Name,
				ReportNumber = report?.ReportNumber ?? 0,
				Description = e.Description,
				Currency = db.Find<Devise>(e.DeviseID)?.Sigle,
				DeviseID = e.DeviseID,
				CategoryType = category?.Type,
				CategoryName = category?.TradCode,
				IconGlyph = category?.IconGlyph,
				IconBgColor = category?.IconBgColor,
				IconTextColor = category?.IconTextColor,
				ExpenseCategoryID = e.ExpenseCategoryID,
				ExpenseReportTypeID = e.ExpenseReportTypeID,
				PreApprovedExpensesCount = preApproved.Count,
				PreApprovedExpensesTotalAmount = preApproved.Sum(p => (p.AmountTTC ?? 0m) * (p.ImputCompanyDeviseConvRate ?? 1m)),
				PreApprovedExpensesCurrency = db.Find<Devise>(e.ImputCompanyDeviseID)?.Sigle,
			};
		}

		public ExpenseMissionOrderModel GetExpenseMissionOrder(long expenseID, long? currentExpenseID = null)
		{
			var db = this.dbProvider.Get();
			var expense = db.Find<Expense>(expenseID);
			return expense == null ? null : this.toMissionOrderModel(db, expense, currentExpenseID);
		}

		public List<ExpenseMissionOrderModel> GetMissionOrderExpenses(int missionOrderReportID)
		{
			var db = this.dbProvider.Get();
			// Non-deleted top-level expenses of the mission order report, shaped without leaving
			// any expense out.
			return db.Table<Expense>().Where(e => e.ExpenseReportID == missionOrderReportID && e.Deleted == null && e.ParentExpenseID == null).ToList()
				.Select(e => this.toMissionOrderModel(db, e, null)).ToList();
		}

		public List<ExpenseLight> GetMissionOrderPreApprovedExpenses(MissionOrderPreApprovedExpensesQueryOptions options)
		{
			var db = this.dbProvider.Get();
			// Each filter pair is skipped when its parameter is null. With both null, every
			// non-deleted pre-approved expense is returned.
			var expenses = db.Query<Expense>(
				"select Expenses.* from Expenses inner join Expenses MissionOrder on MissionOrder.ID = Expenses.ExpensePreApprovedByExpenseID " +
				"where Expenses.Deleted is null and (? is null or MissionOrder.ID = ?) and (? is null or MissionOrder.ExpenseReportID = ?)",
				options.MissionOrderExpenseID, options.MissionOrderExpenseID, options.MissionOrderReportID, options.MissionOrderReportID);
			return expenses.Select(e => this.toExpenseLight(db, e)).ToList();
		}

		public ExpenseMissionOrderAnalyticsModel GetMissionOrderExpenseAnalytics(long expenseID)
		{
			var db = this.dbProvider.Get();
			var expense = db.Find<Expense>(expenseID);
			if (expense == null)
				return null;
			// Axe values are loaded separately and attached to the mapped model.
			var analytics = DefaultMapper.Mapper.MapToExpenseMissionOrderAnalyticsModel(expense);
			analytics.ExpensesAxesValeurs = DefaultMapper.Mapper.MapToExpensesAxesValeurModel(db.Table<ExpensesAxesValeur>().Where(v => v.ExpenseID == expenseID).ToList()).ToList();
			return analytics;
		}

		public int? LastMissionOrderUsed(int reportID)
		{
			// Returns the report of the mission order linked to the report's most recently
			// modified non-deleted expense, or null when none is linked.
			return this.dbProvider.Get().ExecuteScalar<int?>(
				"select MissionOrder.ExpenseReportID from Expenses inner join Expenses MissionOrder on MissionOrder.ID = Expenses.ExpensePreApprovedByExpenseID " +
				"where Expenses.ExpenseReportID = ? and Expenses.Deleted is null order by Expenses.LastModificationDate desc, Expenses.CreationDate desc limit 1", reportID);
		}

		public Task<List<long>> GetExpenseIdsWithAiDocumentsFromExpenseReportAsync(int expenseReportId)
		{
			// distinct keeps one ID per expense even when it has several AI-generated receipts.
			var ids = this.dbProvider.Get().QueryScalars<long>(
				"select distinct Expenses.ID from Expenses inner join Receipts on Receipts.ExpenseID = Expenses.ID inner join Documents on Documents.ID = Receipts.Document_ID " +
				"where Expenses.ExpenseReportID = ? and Expenses.Deleted is null and Documents.IsAIGenerated = 1", expenseReportId);
			return Task.FromResult(ids);
		}
	}
}
