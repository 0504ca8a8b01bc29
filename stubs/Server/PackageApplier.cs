// Stands in for the backend's processing of the app's sync packages: each package is the list of
// manager calls the app logged (class, method, JSON arguments). The arguments are read with the
// manager interface's parameter types (obsario) and written to the user's database through the
// provider's own mapper (SourceMapper, obsario.Mobile.Provider) or provider (DocumentProvider); a new report gets the account's next number and a submitted
// report enters its approval workflow.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using obsario.common;
using obsario.Mobile.Provider;
using obsario.Mobile.Provider.AutoMapper;
using obsario.Mobile.Provider.DbEntities;
using obsario.Model;
using obsario.Provider;
using obsario.Sync;
using obsario.WebServices;
using SQLite;

namespace obsario.Server
{
	public static class PackageApplier
	{
		public static void Apply(Store store, int userId, SyncPackage package)
		{
			var calls = JsonConvert.DeserializeObject<List<SyncClientDataModel>>(StringCompressorService.Decompress(package.Json));
			var followUps = new List<Action>();
			using (var db = store.Open(userId))
			{
				db.RunInTransaction(() =>
				{
					foreach (var call in calls.OrderBy(c => c.ID))
						apply(store, db, userId, call, followUps);
				});
			}
			foreach (var followUp in followUps)
				followUp();
			number(store, userId);
		}

		/// <summary>
		/// A report the server receives for the first time gets the account's next number; the change
		/// goes back to the app's devices like the server's other changes.
		/// </summary>
		static void number(Store store, int userId)
		{
			List<int> reportIds;
			using (var db = store.Open(userId))
				reportIds = db.QueryScalars<int>("select ID from ExpenseReports where ReportNumber is null and Deleted is null order by ID");
			foreach (var reportId in reportIds)
			{
				var next = 1 + store.AccountUsers(store.User(userId).AccountID).Where(u => System.IO.File.Exists(store.UserDbPath(u.ID))).Max(u =>
				{
					using var db = store.Open(u.ID);
					return db.ExecuteScalar<int>("select coalesce(max(ReportNumber), 0) from ExpenseReports");
				});
				store.Change(userId, new List<SqlLine> { Store.Line("update [ExpenseReports] set ReportNumber = ? where ID = ?", next, reportId) });
			}
		}

		static void apply(Store store, SQLiteConnection db, int userId, SyncClientDataModel call, List<Action> followUps)
		{
			var args = string.IsNullOrEmpty(call.Parameters) ? new JArray() : JArray.Parse(call.Parameters);
			// The call's parameter types: from the manager's interface, else from the manager interface that has such a method.
			var contracts = typeof(obsario.Manager.ISyncManager).Assembly.GetTypes().Where(t => t.IsInterface && t.Namespace == "obsario.Manager")
				.OrderBy(t => t.Name == "I" + call.ClassName ? 0 : 1);
			var method = contracts.SelectMany(t => t.GetMethods()).FirstOrDefault(m => m.Name == call.MethodName && m.GetParameters().Length == args.Count)
				?? throw new InvalidOperationException($"Unknown call {call.ClassName}.{call.MethodName}({args.Count})");
			var values = method.GetParameters().Select((p, i) => args[i].Type == JTokenType.Null ? null : args[i].ToObject(p.ParameterType)).ToArray();

			switch (call.ClassName + "." + call.MethodName)
			{
				case "ReportManager.Submit":
					var reportId = ((ReportIDModel)values[0]).ID;
					run(db, Workflow.SubmittedLines(db, reportId));
					followUps.Add(() => Workflow.Submit(store, userId, reportId));
					return;
				// Status changes the app made itself are mirrored here; the app already has them.
				case "ReportManager.SetNewStatus":
					run(db, Workflow.StatusLines(db, ((ReportIDModel)values[0]).ID, (StatusCode)values[1], userId, null, null, (string)values[2] ?? string.Empty));
					return;
				case "ReportManager.Recall":
					var recall = Workflow.StatusLines(db, ((ReportIDModel)values[0]).ID, StatusCode.Draft, userId, null, null, (string)values[3] ?? string.Empty);
					recall.Add(Store.Line("update [ExpenseReportValidationSteps] set IsRecallFromUser = 1, CommentRecallFromUser = ? where ExpenseReportID = ? and IsActualStatus = 1", (string)values[1], ((ReportIDModel)values[0]).ID));
					run(db, recall);
					return;
				// The user's own record (the settings): mapped onto the row as the app's provider does, parameters replaced.
				case "UserManager.Save":
					var user = (UserModel)values[0];
					var row = db.Find<UserSave>(user.ID);
					if (row == null)
						return;
					DefaultMapper.Mapper.MapToUserSave(user, row);
					db.Update(row);
					db.Execute("delete from UserParameters where UserID = ?", row.ID);
					foreach (var parameter in user.UserParameters ?? new List<UserParameterModel>())
						db.Insert(new UserParameter { Key = parameter.Key, Value = parameter.Value, UserID = row.ID });
					// The saved rows go back to the user's devices: the app rewrites its cached user from them (SyncMobileProvider.RunScript).
					var saved = new List<SqlLine> { Store.Line("delete from [Entities_User] where ID = ?", row.ID), Store.InsertLine(db, db.Get<User>(row.ID)), Store.Line("delete from [UserParameters] where UserID = ?", row.ID) };
					saved.AddRange(db.Query<UserParameter>("select * from UserParameters where UserID = ?", row.ID).Select(p => Store.InsertLine(db, p)));
					followUps.Add(() => store.Change(userId, saved));
					return;
				// A new document (a receipt's file): written by the app's own provider.
				case "DocumentManager.Add":
					var connection = DispatchProxy.Create<IDbProvider, Connection>();
					((Connection)(object)connection).Db = db;
					new DocumentProvider(connection, null).Add((DocumentModel)values[0]);
					return;
				// A new favourite trip is the user's, as the app's UserProvider.Save makes it.
				case "UserManager.SaveTrip":
					if (((FavTripModel)values[0]).ID == 0)
						((FavTripModel)values[0]).UserID = userId;
					break;
				// Deleting an advance request marks the report's request deleted, as the app's AdvancePaymentProvider does; the report stays.
				case "AdvancePaymentManager.DeleteAdvancePaymentRequest":
					db.Execute("update AdvancePaymentRequests set Deleted = ? where ExpenseReportID = ? and Deleted is null", DateTime.Now, ((ReportIDModel)values[0]).ID);
					return;
				// A saved expense linked to a card transaction justifies it, as ExpenseManager.Save does through
				// CardTransactionManager.JustifyTransactionAsync: the transaction the expense held before loses it.
				case "ExpenseManager.Save":
					var expense = (ExpenseModel)values[0];
					write(db, expense, false, null, 0);
					if (!expense.NeedToUpdateLinkToTransaction() || expense.IsChildSplitExpense)
						return;
					foreach (var linked in db.Query<CardTransaction>("select * from CardTransactions where ExpenseID = ? or UniqueID = ?", expense.ID, expense.LinkedCardTransactionUniqueId))
					{
						var transaction = DefaultMapper.Mapper.MapToCardTransactionModel(linked);
						if (linked.UniqueID != expense.LinkedCardTransactionUniqueId)
							transaction.SetNoExpense();
						else if (expense.HasReceipts())
							transaction.SetJustified(expense.ID);
						else
							transaction.SetNotJustified(expense.ID);
						DefaultMapper.Mapper.MapToCardTransaction(transaction, linked);
						db.Update(linked);
					}
					return;
				// A vehicle's grantings are the rows the app's VehicleProvider.Save makes of them: rebuilt from the ones it carries,
				// and a new personal vehicle granted to its creator.
				case "VehicleManager.Save":
					var vehicle = (VehiculeModel)values[0];
					var creatorGrant = vehicle.IsVehiculePerso && db.Find<Vehicule>(vehicle.ID) == null ? new[] { userId } : new int[0];
					write(db, vehicle, false, null, 0);
					db.Execute("delete from VehiculeGrantings where VehiculeID = ?", vehicle.ID);
					foreach (var entityId in creatorGrant.Concat((vehicle.Grantings ?? new List<GrantingsModel>()).Select(g => g.EntityID)))
						db.Insert(new VehiculeGranting { ID = db.ExecuteScalar<int>("select coalesce(max(ID), 0) + 1 from VehiculeGrantings"), VehiculeID = vehicle.ID, EntityID = entityId, LastModificationDate = DateTime.Now });
					return;
				// A client is an axis value with its address beside it (AxeValeurs_Client) and its name as the user's translation, as the app's AxeProvider.Save stores it.
				case "AxeManager.SaveClient":
					var client = (ClientModel)values[0];
					var added = client.ID == 0;
					write(db, client, false, null, 0);
					var me = db.Find<UserSave>(userId);
					if (added)
						db.Execute("insert into AxeValeurs_Client(ID, Address, DistanceIsKm) values(?, ?, ?)", client.ID, client.Address, me.DistanceMeasureIsKm != false);
					else
						db.Execute("update AxeValeurs_Client set Address = ? where ID = ?", client.Address, client.ID);
					if (db.Execute("update Traductions set Value = ? where TradCode = ? and LanguageCode = ?", client.Name, client.TradCode, me.Culture) == 0)
						db.Insert(new Traduction { AccountID = store.User(userId).AccountID, LanguageCode = me.Culture, TradCode = client.TradCode, Value = client.Name });
					return;
			}

			var deleting = call.MethodName.StartsWith("Delete", StringComparison.Ordinal);
			foreach (var value in values)
				write(db, value, deleting, null, 0);
		}

		static void run(SQLiteConnection db, List<SqlLine> lines)
		{
			foreach (var line in lines)
				db.Execute(line.Sql, (line.Parameters ?? new List<string>()).Cast<object>().ToArray());
		}

		/// <summary>
		/// Upserts a model (and the models in its lists) as the entity the provider's mapper makes of
		/// it; deletes for ID models. The app logs a call before its provider gives a new row its ID,
		/// so a row without one gets the ID the app gave it: the next of its table (or the one its
		/// UniqueID already has here), and the rows in its lists point to it.
		/// </summary>
		static void write(SQLiteConnection db, object value, bool deleting, string parentName, long parentId)
		{
			if (value == null || value is string || value.GetType().IsPrimitive || value is decimal || value is DateTime || value.GetType().IsEnum)
				return;
			if (value is IEnumerable list)
			{
				foreach (var item in list)
					write(db, item, deleting, parentName, parentId);
				return;
			}

			var type = value.GetType();
			if (deleting && type.Name.EndsWith("IDModel", StringComparison.Ordinal))
			{
				delete(db, type.Name.Substring(0, type.Name.Length - "IDModel".Length), type.GetProperty("ID")?.GetValue(value));
				return;
			}

			var parentKey = parentName == null ? null : type.GetProperty(parentName + "ID");
			if (parentKey != null && Convert.ToInt64(parentKey.GetValue(value) ?? 0L) == 0)
				parentKey.SetValue(value, Convert.ChangeType(parentId, Nullable.GetUnderlyingType(parentKey.PropertyType) ?? parentKey.PropertyType));

			// A receipt and an axis value are the rows the app's ExpenseProvider.Save makes of them: the document a receipt carries;
			// an axis value holding neither a value nor a free text is not kept. A client is the axis value row AxeProvider.Save makes of it.
			var entity = value is ReceiptModel receipt ? new Receipt { ID = receipt.ID, ExpenseID = receipt.ExpenseID, Document_ID = receipt.Document?.ID ?? receipt.Document_ID, Size = receipt.Size }
				: value is ExpensesAxesValeurModel axe ? (axe.AxeValeurID.HasValue || !string.IsNullOrEmpty(axe.Value) ? new ExpensesAxesValeur { ID = axe.ID, ExpenseID = axe.ExpenseID, AxeID = axe.AxeID, AxeValeurID = axe.AxeValeurID, Value = axe.Value } : null)
				: value is ClientModel client ? DefaultMapper.Mapper.MapToAxeValeur((AxeValeurModel)client)
				: mapperTo(type)?.Invoke(DefaultMapper.Mapper, new[] { value });
			if (entity == null)
				return;
			var mapping = db.GetMapping(entity.GetType());
			// Rows without a key (parameter lists) are the app's own business: they would only pile up here.
			if (mapping.PK == null)
				return;
			if (deleting)
			{
				db.Execute($"delete from \"{mapping.TableName}\" where \"{mapping.PK.Name}\" = ?", mapping.PK.GetValue(entity));
				return;
			}

			var key = mapping.PK.GetValue(entity);
			if ((key is int || key is long) && Convert.ToInt64(key) == 0)
			{
				var unique = mapping.FindColumnWithPropertyName("UniqueID")?.GetValue(entity) as string;
				var id = unique == null ? 0 : db.ExecuteScalar<long>($"select coalesce(max(\"{mapping.PK.Name}\"), 0) from \"{mapping.TableName}\" where UniqueID = ?", unique);
				if (id == 0)
					id = db.ExecuteScalar<long>($"select coalesce(max(\"{mapping.PK.Name}\"), 0) + 1 from \"{mapping.TableName}\"");
				mapping.PK.SetValue(entity, Convert.ChangeType(id, key.GetType()));
				type.GetProperty(mapping.PK.PropertyName)?.SetValue(value, Convert.ChangeType(id, key.GetType()));
				key = id;
			}
			// A report sent again before the app has its number keeps the one the server gave it.
			if (entity is ExpenseReport report && report.ReportNumber == null)
				report.ReportNumber = db.ExecuteScalar<int?>("select ReportNumber from ExpenseReports where ID = ?", report.ID);
			Store.Write(db, entity, true);
			// As in the app, a saved expense's receipts are rebuilt from the ones it carries, and its stored axis values not among the kept ones it carries go.
			if (value is ExpenseModel { Receipts: not null })
				db.Execute("delete from Receipts where ExpenseID = ?", key);
			if (value is ExpenseModel { ExpensesAxesValeurs: { } axes })
				foreach (var id in db.QueryScalars<long>("select ID from ExpensesAxesValeurs where ExpenseID = ?", key)
					.Except(axes.Where(v => v != null && v.ID != 0 && (v.AxeValeurID.HasValue || !string.IsNullOrEmpty(v.Value))).Select(v => v.ID)))
					db.Execute("delete from ExpensesAxesValeurs where ID = ?", id);
			foreach (var property in type.GetProperties().Where(p => p.PropertyType != typeof(string) && typeof(IEnumerable).IsAssignableFrom(p.PropertyType) && p.GetIndexParameters().Length == 0))
				write(db, property.GetValue(value), false, entity.GetType().Name, Convert.ToInt64(key));
		}

		static readonly Dictionary<string, string> idModelTables = new Dictionary<string, string>
		{
			["Report"] = "ExpenseReports", ["Expense"] = "Expenses", ["Vehicle"] = "Vehicules", ["FavTrip"] = "FavTrips",
			["ExpensePending"] = "ExpensePendings", ["InternalGuest"] = "InternalGuests", ["AxeValeur"] = "AxeValeurs",
			["ExpensePerDiemExpense"] = "ExpensePerDiemExpenses"
		};

		/// <summary>A deleted row keeps its place with Deleted set, as the provider does; a table without that column loses the row.</summary>
		static void delete(SQLiteConnection db, string name, object id)
		{
			if (id == null || !idModelTables.TryGetValue(name, out var table))
				return;
			var hasDeleted = db.GetTableInfo(table).Any(c => c.Name == "Deleted");
			db.Execute(hasDeleted ? $"update \"{table}\" set Deleted = ? where ID = ?" : $"delete from \"{table}\" where ID = ?",
				hasDeleted ? new object[] { DateTime.Now, id } : new[] { id });
		}

		static readonly Dictionary<Type, MethodInfo> mappers = new Dictionary<Type, MethodInfo>();

		static MethodInfo mapperTo(Type modelType)
		{
			if (!mappers.TryGetValue(modelType, out var method))
			{
				method = typeof(SourceMapper).GetMethods()
					.Where(m => m.GetParameters().Length == 1 && m.GetParameters()[0].ParameterType == modelType
						&& m.ReturnType.GetCustomAttribute<TableAttribute>() != null)
					.OrderBy(m => m.Name == "MapTo" + m.ReturnType.Name ? 0 : 1)
					.FirstOrDefault();
				mappers[modelType] = method;
			}
			return method;
		}
	}

	/// <summary>The user's database as the app's providers reach theirs.</summary>
	public class Connection : DispatchProxy
	{
		public SQLiteConnection Db;

		protected override object Invoke(MethodInfo method, object[] args) =>
			method.Name == nameof(IDbProvider.GetConnection) ? Db : throw new NotSupportedException(method.Name);
	}

	/// <summary>The approval workflow the server runs on reports: the status is the report's current validation step.</summary>
	public static class Workflow
	{
		/// <summary>A submitted report waits for the owner's manager; without one it is approved at once.</summary>
		public static void Submit(Store store, int userId, int reportId)
		{
			var user = store.User(userId);
			var code = user.ManagerID != null ? StatusCode.WaitingApproval : StatusCode.Approved;
			store.Change(userId, StatusLines(store, userId, reportId, code, userId, user.ManagerID, null));
		}

		/// <summary>What the app's Submit did on its side: the current step now has the Submitted status.</summary>
		public static List<SqlLine> SubmittedLines(SQLiteConnection db, int reportId)
		{
			var status = db.FindWithQuery<Status>("select * from Status where Code = ?", (int)StatusCode.Submitted)
				?? throw new InvalidOperationException("No status Submitted in the seed");
			return new List<SqlLine> { Store.Line("update [ExpenseReportValidationSteps] set StatusID = ? where ExpenseReportID = ? and IsActualStatus = 1", status.ID, reportId) };
		}

		/// <summary>
		/// The lines that make <paramref name="code"/> the report's current status: the current step is
		/// closed (validated by <paramref name="byUserId"/>) and a new current step is added.
		/// </summary>
		public static List<SqlLine> StatusLines(Store store, int ownerId, int reportId, StatusCode code, int byUserId, int? nextValidatorId, string comment)
		{
			using var db = store.Open(ownerId);
			return StatusLines(db, reportId, code, byUserId, nextValidatorId, comment, null);
		}

		/// <param name="stepUniqueId">Given when the app made the step: it then has the ID the app gave it (the highest + 1).</param>
		public static List<SqlLine> StatusLines(SQLiteConnection db, int reportId, StatusCode code, int byUserId, int? nextValidatorId, string comment, string stepUniqueId)
		{
			var status = db.FindWithQuery<Status>("select * from Status where Code = ?", (int)code)
				?? throw new InvalidOperationException("No status " + code + " in the seed");
			var id = stepUniqueId == null ? Store.ServerId(db, "ExpenseReportValidationSteps")
				: db.ExecuteScalar<int>("select coalesce(max(ID), 0) + 1 from ExpenseReportValidationSteps");
			var now = DateTime.Now;
			// A validated mission order's step is also its next (last) one, and holds the day the order is
			// considered expired: its type's validity period after the validation (ReportProvider reads both).
			var type = db.FindWithQuery<ExpenseReportType>("select t.* from ExpenseReportTypes t inner join ExpenseReports r on r.ExpenseReportTypeID = t.ID where r.ID = ?", reportId);
			var missionOrderDone = code == StatusCode.Validated && type?.MasterType == "MissionOrders";
			var lines = new List<SqlLine>
			{
				Store.Line("update [ExpenseReportValidationSteps] set IsActualStatus = 0, ValidationDate = coalesce(ValidationDate, ?), ValidationUserID = coalesce(ValidationUserID, ?) where ExpenseReportID = ? and IsActualStatus = 1",
					now, byUserId, reportId)
			};
			if (missionOrderDone)
				lines.Add(Store.Line("update [ExpenseReportValidationSteps] set IsNextStatus = 0 where ExpenseReportID = ?", reportId));
			lines.AddRange(new[]
			{
				Store.Line("insert into [ExpenseReportValidationSteps] (ID, UniqueID, CreationDate, CreationUserID, StatusID, IsActualStatus, IsNextStatus, ExpenseReportID, HaveToBeValidatedUserID, CommentFullyRejected, IsFullyRejected, IsNewWorkflow, MissionOrderConsideredExpiredDate) values (?, ?, ?, ?, ?, 1, ?, ?, ?, ?, ?, 1, ?)",
					id, string.IsNullOrEmpty(stepUniqueId) ? Guid.NewGuid().ToString() : stepUniqueId, now, byUserId, status.ID, missionOrderDone, reportId, nextValidatorId, comment, code == StatusCode.FullyRejected || code == StatusCode.Rejected,
					missionOrderDone && type.MissionOrderValidityPeriod != null ? now.Date.AddDays(type.MissionOrderValidityPeriod.Value) : null),
				Store.Line("update [ExpenseReports] set LastModificationDate = ? where ID = ?", now, reportId)
			});
			return lines;
		}

		/// <summary>The current step of a report: its status code and who it waits for.</summary>
		public static (StatusCode code, ExpenseReportValidationStep step) Current(SQLiteConnection db, int reportId)
		{
			var step = db.FindWithQuery<ExpenseReportValidationStep>("select * from ExpenseReportValidationSteps where ExpenseReportID = ? and IsActualStatus = 1 and Deleted is null order by ID desc", reportId);
			if (step == null)
				return (StatusCode.Draft, null);
			var status = db.Find<Status>(step.StatusID);
			return (status?.Code ?? StatusCode.Draft, step);
		}
	}
}
