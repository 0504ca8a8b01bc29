// Stands in for the backend's web app API (under /app): the cookie sign-in with the app's token and
// the expense, expense report, manager, advance payment, axe value, category, internal mail and
// document routes the app's clients call. Reads come from the users' databases; each change is
// made on the owner's database and reaches the owner's app at the next sync; a manager's decision on a
// report pushes an AutoSync to the owner's devices, which starts that sync.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Routing;
using Newtonsoft.Json.Linq;
using obsario.Mobile.Provider.AutoMapper;
using obsario.Mobile.Provider.DbEntities;
using obsario.Model;
using SQLite;

namespace obsario.Server
{
	public static class WebAppApi
	{
		public const string CookieName = ".ASPXAUTH";

		public static void Map(IEndpointRouteBuilder root, Store store)
		{
			var app = root.MapGroup("/app");

			app.MapPost("/Home/Login", async (HttpContext http) =>
			{
				var form = await http.Request.ReadFormAsync();
				lock (store.Lock)
				{
					var token = store.FindToken(form["MobileAuthToken"]);
					var user = store.UserByMail(form["Username"]);
					if (token == null || user == null || token.UserID != user.ID)
						return Results.Unauthorized();
					var value = Guid.NewGuid().ToString("N");
					store.Cookies[value] = new Session { UserID = user.ID, DeviceUniqueID = token.DeviceUniqueID, Expires = DateTime.UtcNow.AddMinutes(30) };
					return Json.Result(new { cookie = $"{CookieName}={value}; path=/; HttpOnly" });
				}
			});

			// ---- expense reports
			app.MapGet("/api/expensereport/list", (HttpContext http) => signedIn(http, store, user =>
			{
				var q = http.Request.Query;
				var reports = new List<JObject>();
				if (q["Validation"] == "true")
				{
					// Reports of the account waiting for the signed-in manager.
					foreach (var owner in store.AccountUsers(user.AccountID))
						using (var db = store.Open(owner.ID))
							reports.AddRange(reportList(db, owner.ID).Where(r => (int?)r["NextValidatorID"] == user.ID && (StatusCode)(int)r["StatusCode"] == StatusCode.WaitingApproval));
				}
				else
				{
					var ownerId = int.TryParse(q["UserID"], out var u) ? u : user.ID;
					if (store.User(ownerId)?.AccountID != user.AccountID)
						return Results.Forbid();
					using var db = store.Open(ownerId);
					IEnumerable<JObject> list = reportList(db, ownerId);
					if (int.TryParse(q["Status"], out var status))
						list = list.Where(r => (int)r["StatusCode"] == status);
					if (int.TryParse(q["ReportTypeId"], out var typeId))
						list = list.Where(r => (int)r["ExpenseReportTypeID"] == typeId);
					if (!string.IsNullOrEmpty(q["ReportMasterType"]) && q["ReportMasterType"] != "ALL")
						list = list.Where(r => (string)r["ReportMasterType"] == q["ReportMasterType"]);
					reports.AddRange(list);
				}
				return Json.Result(reports);
			}));

			app.MapPost("/api/expensereport/validate", (HttpContext http) => withBody(http, store, (user, body) =>
				decide(store, user, (int)body["reportID"], (db, owner) =>
				{
					// The manager's approval sends the report on to checking when the account has a checker, else it is validated.
					var next = store.AccountUsers(user.AccountID).FirstOrDefault(u => u.ID != owner.ID && db.ExecuteScalar<int>("select count(*) from UserParameters where UserID = ? and Key = 'IsAccountant' and Value = 'true'", u.ID) > 0);
					return Workflow.StatusLines(store, owner.ID, (int)body["reportID"], next != null ? StatusCode.ForChecking : StatusCode.Validated, user.ID, next?.ID, null);
				})));

			app.MapPost("/api/expensereport/reject", (HttpContext http) => withBody(http, store, (user, body) =>
			{
				var comment = (string)body["comment"];
				if (string.IsNullOrWhiteSpace(comment))
					return Json.Failure("A reason is needed to reject a report");
				return decide(store, user, (int)body["reportID"], (db, owner) =>
					Workflow.StatusLines(store, owner.ID, (int)body["reportID"], StatusCode.Rejected, user.ID, null, comment));
			}));

			app.MapPost("/api/expensereport/transfer", (HttpContext http) => withBody(http, store, (user, body) =>
			{
				var manager = store.User((int)body["managerId"]);
				if (manager == null || manager.AccountID != user.AccountID || manager.ID == user.ID)
					return Json.Failure("This manager cannot receive the report");
				return decide(store, user, (int)body["reportId"], (db, owner) =>
				{
					var lines = Workflow.StatusLines(store, owner.ID, (int)body["reportId"], StatusCode.WaitingApproval, user.ID, manager.ID, null);
					lines.Add(Store.Line("update [ExpenseReportValidationSteps] set CommentTransfer = ?, TransferUserID = ? where ExpenseReportID = ? and IsActualStatus = 1", (string)body["comment"], manager.ID, (int)body["reportId"]));
					return lines;
				});
			}));

			app.MapPost("/api/expensereport/complete", (HttpContext http) => withBody(http, store, (user, body) =>
			{
				var reportId = (int)body["reportId"];
				using var db = store.Open(user.ID);
				var report = db.Find<ExpenseReport>(reportId);
				if (report == null)
					return Json.Failure("Unknown mission order");
				var (code, _) = Workflow.Current(db, reportId);
				if (code < StatusCode.Approved)
					return Json.Failure("The mission order is not approved yet");
				db.Dispose();
				store.Change(user.ID, Workflow.StatusLines(store, user.ID, reportId, StatusCode.Validated, user.ID, null, null));
				return Results.Ok();
			}));

			app.MapPost("/api/expensereport/ids-with-ai-docs", (HttpContext http) => withBody(http, store, (user, body) =>
			{
				var ids = body["reportIds"]?.ToObject<List<int>>() ?? new List<int>();
				using var db = store.Open(user.ID);
				return Json.Result(ids.Where(id => aiExpenseIds(db, id).Any()).ToList());
			}));

			app.MapGet("/api/account/managers", (HttpContext http) => signedIn(http, store, user =>
			{
				var predicate = (string)http.Request.Query["predicate"] ?? string.Empty;
				using var db = store.Open(user.ID);
				var managers = store.AccountUsers(user.AccountID)
					.Where(u => u.ID != user.ID && store.Users.Any(o => o.ManagerID == u.ID))
					.Where(u => $"{u.FirstName} {u.LastName} {u.Mail}".Contains(predicate, StringComparison.OrdinalIgnoreCase))
					.Select(u => userModel(db, u.ID)).Where(m => m != null).ToList();
				return Json.Result(managers);
			}));

			// ---- expenses
			app.MapGet("/api/expense", (HttpContext http) => signedIn(http, store, user =>
			{
				var reportId = int.Parse(http.Request.Query["ReportID"]);
				var (db, owner) = reportOwner(store, user, reportId);
				if (db == null)
					return Results.NotFound();
				using (db)
					return Json.Result(db.Query<Expense>("select * from Expenses where ExpenseReportID = ? and Deleted is null order by ExpenseDate", reportId)
						.Select(e => expenseDisplay(db, e)).ToList());
			}));

			app.MapGet("/api/expense/details/{reportId:int}", (HttpContext http, int reportId) => signedIn(http, store, user =>
			{
				var (db, owner) = reportOwner(store, user, reportId);
				if (db == null)
					return Results.NotFound();
				using (db)
					return Json.Result(db.Query<Expense>("select * from Expenses where ExpenseReportID = ? and Deleted is null order by ExpenseDate", reportId)
						.Select(e => DefaultMapper.Mapper.MapToExpenseModel(e)).ToList());
			}));

			app.MapGet("/api/expense/{id:long}", (HttpContext http, long id) => signedIn(http, store, user =>
			{
				foreach (var owner in store.AccountUsers(user.AccountID))
					using (var db = store.Open(owner.ID))
					{
						var expense = db.Find<Expense>(id);
						if (expense != null && (owner.ID == user.ID || owner.ManagerID == user.ID))
							return Json.Result(DefaultMapper.Mapper.MapToExpenseModel(expense));
					}
				return Results.NotFound();
			}));

			app.MapGet("/api/expense/ids-with-ai-docs/{reportId:int}", (HttpContext http, int reportId) => signedIn(http, store, user =>
			{
				var (db, owner) = reportOwner(store, user, reportId);
				if (db == null)
					return Results.NotFound();
				using (db)
					return Json.Result(aiExpenseIds(db, reportId));
			}));

			app.MapPost("/api/expense/refuse", (HttpContext http) => withBody(http, store, (user, body) =>
			{
				long id = (long)body["id"];
				long destination = (long)body["destinationReportId"];
				return changeExpense(store, user, id, (db, expense) =>
				{
					var lines = new List<obsario.Sync.SqlLine>();
					// Destination 0 is the app's "add in a new report": a new draft report of the expense's owner, of its report's type.
					if (destination == 0)
					{
						var report = db.Find<ExpenseReport>(expense.ExpenseReportID ?? 0);
						if (report == null)
							return null;
						destination = Store.ServerId(db, "ExpenseReports");
						lines.Add(Store.Line("insert into [ExpenseReports] (ID, UniqueID, CreationDate, CreationUserID, AffectedUserID, ExpenseReportTypeID, CompanyID, Name) values (?, ?, ?, ?, ?, ?, ?, ?)",
							destination, Guid.NewGuid().ToString(), DateTime.Now, user.ID, report.AffectedUserID, report.ExpenseReportTypeID, report.CompanyID,
							refusalReportName(store, db.Find<ExpenseReportType>(report.ExpenseReportTypeID), store.User(report.AffectedUserID))));
						lines.AddRange(Workflow.StatusLines(db, (int)destination, StatusCode.Draft, user.ID, null, null, null));
					}
					else if (db.Find<ExpenseReport>((int)destination) == null)
						return null;
					lines.Add(Store.Line("update [Expenses] set ExpenseReportID = ?, Comment = trim(coalesce(Comment, '') || ' ' || ?), LastModificationDate = ? where ID = ?", destination, (string)body["reason"], DateTime.Now, id));
					return lines;
				});
			}));

			app.MapPost("/api/expense/{id:long}/raiselimit", (HttpContext http, long id) => withBody(http, store, (user, body) =>
			{
				var amount = (decimal?)body["amount"];
				if (amount == null || amount <= 0)
					return Json.Failure("The amount must be positive");
				return changeExpense(store, user, id, (db, expense) => new List<obsario.Sync.SqlLine>
				{
					Store.Line("update [Expenses] set PlafondIsRaised = 1, PlafondRaisedDate = ?, PlafondRaisingUserID = ?, AmountReimbursableEffective = min(coalesce(AmountTTC, 0), coalesce(AmountReimbursableCalculated, 0) + ?) where ID = ?", DateTime.Now, user.ID, amount, id)
				});
			}));

			app.MapPost("/api/expense/{id:long}/nonreimbursable", (HttpContext http, long id) => signedIn(http, store, user =>
				changeExpense(store, user, id, (db, expense) => new List<obsario.Sync.SqlLine>
				{
					Store.Line("update [Expenses] set IsReimbursable = 0, AmountReimbursableEffective = 0, LastModificationDate = ? where ID = ?", DateTime.Now, id)
				})));

			app.MapGet("/api/expensereporttype/{id:int}", (HttpContext http, int id) => signedIn(http, store, user =>
			{
				using var db = store.Open(user.ID);
				var type = db.Find<ExpenseReportType>(id);
				return type == null ? Results.NotFound() : Json.Result(toModel(type));
			}));

			app.MapGet("/api/expensecategory/{id:int}", (HttpContext http, int id) => signedIn(http, store, user =>
			{
				using var db = store.Open(user.ID);
				var category = db.Find<ExpenseCategory>(id);
				return category == null ? Results.NotFound() : Json.Result(toModel(category));
			}));

			// ---- advance payment
			app.MapPost("/api/advancepayment/requestadvancepayment", (HttpContext http) => withBody(http, store, (user, body) =>
			{
				var request = body["request"] as JObject;
				var reportId = (int?)request?["ExpenseReportID"];
				var amount = (decimal?)request?["AmountRequested"];
				if (reportId == null || amount == null || amount <= 0)
					return Json.Failure("An advance needs a report and a positive amount");
				using var db = store.Open(user.ID);
				if (db.Find<ExpenseReport>(reportId.Value) == null)
					return Json.Failure("Unknown report");
				var id = (int?)request["ID"] ?? 0;
				var lines = new List<obsario.Sync.SqlLine>();
				if (id > 0 && db.Find<AdvancePaymentRequest>(id) != null)
					lines.Add(Store.Line("update [AdvancePaymentRequests] set AmountRequested = ?, DeviseID = ?, RequestComment = ?, Deleted = ? where ID = ?",
						amount, (long?)request["DeviseID"] ?? 0, (string)request["RequestComment"], (DateTime?)request["Deleted"], id));
				else
					lines.Add(Store.Line("insert into [AdvancePaymentRequests] (ID, UniqueID, RequestDate, RequestUserID, AmountRequested, DeviseID, RequestComment, ExpenseReportID) values (?, ?, ?, ?, ?, ?, ?, ?)",
						Store.ServerId(db, "AdvancePaymentRequests"), (string)request["UniqueID"] ?? Guid.NewGuid().ToString(),
						DateTime.Now, user.ID, amount, (long?)request["DeviseID"] ?? 0, (string)request["RequestComment"], reportId));
				db.Dispose();
				store.Change(user.ID, lines);
				return Results.Ok();
			}));

			// ---- axe values: under the first parent value (by code), its children ("exercises") and their children ("missions").
			app.MapPost("/api/axevaleur/getAxeValuesFilter", (HttpContext http) => withBody(http, store, (user, body) =>
			{
				var parents = body["query"]?.ToObject<List<string>>() ?? new List<string>();
				using var db = store.Open(user.ID);
				var values = db.Query<AxeValeur>("select * from AxeValeurs where Deleted is null").ToList();
				var root = values.FirstOrDefault(v => v.Code == parents.FirstOrDefault());
				List<AxeValeur> childrenOf(AxeValeur parent) => values.Where(v => v.ParentAxeValeurID == parent.ID).OrderBy(v => v.Code).ToList();
				var exercises = root == null ? new List<AxeValeur>() : childrenOf(root);
				return Json.Result(new JObject
				{
					["Exercises"] = new JArray(exercises.Select(e => new JObject
					{
						["Code"] = e.Code,
						["Missions"] = new JArray(childrenOf(e).Select(m => m.Code)),
						["SpecificLabels"] = new JArray(childrenOf(e).Select(m => new JObject { ["Code"] = m.Code, ["Label"] = m.TradCode }))
					}))
				});
			}));

			// ---- internal mail
			// Each expense with a conversation the user takes part in (as owner or manager), latest message first.
			app.MapGet("/api/internalmail/conversations/recent", (HttpContext http) => signedIn(http, store, user =>
			{
				var result = new List<(DateTime date, JObject item)>();
				foreach (var owner in store.AccountUsers(user.AccountID).Where(o => o.ID == user.ID || o.ManagerID == user.ID))
					using (var db = store.Open(owner.ID))
						foreach (var group in db.Query<InternalMailConversation>("select * from InternalMailConversations where Deleted is null").GroupBy(c => c.ExpenseID))
						{
							var expense = db.Find<Expense>(group.Key);
							if (expense == null)
								continue;
							var category = expense.ExpenseCategoryID == null ? null : db.Find<ExpenseCategory>(expense.ExpenseCategoryID.Value);
							var report = expense.ExpenseReportID == null ? null : db.Find<ExpenseReport>(expense.ExpenseReportID.Value);
							var conversations = group.Select(c =>
							{
								var messages = db.Query<InternalMailMessage>("select * from InternalMailMessages where InternalMailConversationID = ? and Deleted is null order by CreationDate", c.ID);
								var participants = messages.Select(m => m.CreationUserID).Append(c.CreationUserID).Distinct().Select(id => mailUser(store, id)).ToList();
								var last = messages.LastOrDefault();
								return (date: last?.CreationDate ?? c.CreationDate, item: new JObject
								{
									["ID"] = c.ID, ["Status"] = c.Status, ["ClosureDate"] = c.ClosureDate, ["Author"] = mailUser(store, c.CreationUserID),
									["AllParticipants"] = new JArray(participants), ["ParticipantsDescription"] = string.Join(", ", participants.Select(p => $"{p["FirstName"]} {p["LastName"]}")),
									["LastParticipant"] = last == null ? null : mailUser(store, last.CreationUserID),
									["LastMessage"] = last == null ? null : messageModel(store, last, (int)expense.ID),
									["ClosureUser"] = c.ClosureUserID == null ? null : mailUser(store, c.ClosureUserID.Value)
								});
							}).OrderByDescending(c => c.date).ToList();
							result.Add((conversations.First().date, new JObject
							{
								["Expense"] = new JObject
								{
									["ID"] = expense.ID, ["Reference"] = expense.Reference, ["Description"] = expense.Description, ["FullDescription"] = expense.Description,
									["CategoryTradCode"] = category?.TradCode, ["IconGlyph"] = category?.IconGlyph, ["IconBgColor"] = category?.IconBgColor, ["IconTextColor"] = category?.IconTextColor,
									["ReportNumber"] = report?.ReportNumber, ["ReportName"] = report?.Name,
									["ReportTypeTradCode"] = report == null ? null : db.Find<ExpenseReportType>(report.ExpenseReportTypeID)?.TradCode
								},
								["Conversations"] = new JArray(conversations.Select(c => c.item))
							}));
						}
				return Json.Result(result.OrderByDescending(r => r.date).Select(r => r.item).ToList());
			}));

			app.MapGet("/api/internalmail/conversations/{id:int}/messages", (HttpContext http, int id) => signedIn(http, store, user =>
			{
				foreach (var owner in store.AccountUsers(user.AccountID).Where(o => o.ID == user.ID || o.ManagerID == user.ID))
					using (var db = store.Open(owner.ID))
						if (db.Find<InternalMailConversation>(id) is InternalMailConversation c)
							return Json.Result(db.Query<InternalMailMessage>("select * from InternalMailMessages where InternalMailConversationID = ? and Deleted is null order by CreationDate", id)
								.Select(m => messageModel(store, m, (int)c.ExpenseID)).ToList());
				return Results.NotFound();
			}));

			app.MapPost("/api/internalmail/messages/0", (HttpContext http) => withBody(http, store, (user, body) =>
			{
				var message = body["message"] as JObject;
				var expenseId = (long?)message?["ExpenseID"];
				var text = (string)message?["Message"];
				if (expenseId == null || string.IsNullOrWhiteSpace(text))
					return Json.Result(new { success = false, data = message });
				foreach (var owner in store.AccountUsers(user.AccountID).Where(o => o.ID == user.ID || o.ManagerID == user.ID))
				{
					var db = store.Open(owner.ID);
					if (db.Find<Expense>(expenseId.Value) == null) { db.Dispose(); continue; }
					var conversation = db.FindWithQuery<InternalMailConversation>("select * from InternalMailConversations where ExpenseID = ? and Deleted is null", expenseId.Value);
					var lines = new List<obsario.Sync.SqlLine>();
					var conversationId = conversation?.ID ?? Store.ServerId(db, "InternalMailConversations");
					if (conversation == null)
						lines.Add(Store.Line("insert into [InternalMailConversations] (ID, UniqueID, ExpenseID, CreationUserID, CreationDate, CreationReportValidationStepID, Status) values (?, ?, ?, ?, ?, ?, 'Open')",
							conversationId, Guid.NewGuid().ToString(), expenseId, user.ID, DateTime.Now, (int?)message["CurrentReportStepID"] ?? 0));
					var messageId = Store.ServerId(db, "InternalMailMessages");
					var now = DateTime.Now;
					lines.Add(Store.Line("insert into [InternalMailMessages] (ID, InternalMailConversationID, CreationDate, Message, UniqueID, CreationUserID, RealUserID) values (?, ?, ?, ?, ?, ?, ?)",
						messageId, conversationId, now, text, (string)message["UniqueID"] ?? Guid.NewGuid().ToString(), user.ID, (int?)message["RealUserID"]));
					db.Dispose();
					store.Change(owner.ID, lines);
					if (owner.ID != user.ID)
						store.Mail("InternalMail", owner.ID, owner.Mail, text);
					using var after = store.Open(owner.ID);
					return Json.Result(new { success = true, data = messageModel(store, after.Find<InternalMailMessage>(messageId), (int)expenseId.Value) });
				}
				return Json.Result(new { success = false, data = message });
			}));

			// ---- documents
			app.MapGet("/Documents/{id}", (HttpContext http, string id) => signedIn(http, store, user =>
			{
				var path = store.DocumentPath(id);
				return File.Exists(path) ? Results.Bytes(File.ReadAllBytes(path), "application/octet-stream") : Results.NotFound();
			}));

			app.MapGet("/Documents/check-and-translate/{id}", (HttpContext http, string id) => signedIn(http, store, user =>
			{
				var path = store.DocumentPath(id);
				if (!File.Exists(path))
					return Results.NotFound();
				var bytes = File.ReadAllBytes(path);
				var isPdf = bytes.Length > 4 && bytes[0] == '%' && bytes[1] == 'P' && bytes[2] == 'D' && bytes[3] == 'F';
				return Results.Bytes(bytes, isPdf ? "application/pdf" : "image/jpeg");
			}));
		}

		// ---- helpers

		public static ServerUser SignedInUser(HttpContext http, Store store)
		{
			var value = http.Request.Cookies[CookieName];
			return value != null && store.Cookies.TryGetValue(value, out var s) && s.Expires > DateTime.UtcNow ? store.User(s.UserID) : null;
		}

		public static IResult signedIn(HttpContext http, Store store, Func<ServerUser, IResult> action)
		{
			lock (store.Lock)
			{
				var user = SignedInUser(http, store);
				return user == null ? Results.Unauthorized() : action(user);
			}
		}

		/// <summary>A request delegate: reads the JSON body, runs the action for the signed-in user and writes its answer.</summary>
		public static async Task withBody(HttpContext http, Store store, Func<ServerUser, JObject, IResult> action)
		{
			var body = await Json.Read<JObject>(http) ?? new JObject();
			await signedIn(http, store, user => action(user, body)).ExecuteAsync(http);
		}

		/// <summary>A decision of the manager the report waits for, made on the owner's report.</summary>
		static IResult decide(Store store, ServerUser manager, int reportId, Func<SQLiteConnection, ServerUser, List<obsario.Sync.SqlLine>> lines)
		{
			foreach (var owner in store.AccountUsers(manager.AccountID))
			{
				var db = store.Open(owner.ID);
				try
				{
					if (db.Find<ExpenseReport>(reportId) == null)
						continue;
					var (code, step) = Workflow.Current(db, reportId);
					if (step?.HaveToBeValidatedUserID != manager.ID || code != StatusCode.WaitingApproval)
						continue;
					var change = lines(db, owner);
					db.Dispose();
					store.Change(owner.ID, change);
					store.Push(owner.ID, new Dictionary<string, string> { ["Type"] = nameof(obsario.Model.Services.PushMessageType.AutoSync) });
					using (var after = store.Open(owner.ID))
						store.Mail("ReportDecision", owner.ID, owner.Mail, $"Report {reportId}: {Workflow.Current(after, reportId).code}");
					return Results.Ok();
				}
				finally
				{
					db.Dispose();
				}
			}
			return Json.Failure("This report is not waiting for your approval");
		}

		static IResult changeExpense(Store store, ServerUser user, long id, Func<SQLiteConnection, Expense, List<obsario.Sync.SqlLine>> lines)
		{
			foreach (var owner in store.AccountUsers(user.AccountID).Where(o => o.ID == user.ID || o.ManagerID == user.ID))
			{
				var db = store.Open(owner.ID);
				var expense = db.Find<Expense>(id);
				if (expense == null) { db.Dispose(); continue; }
				var change = lines(db, expense);
				db.Dispose();
				if (change == null)
					return Json.Failure("The destination report is unknown");
				store.Change(owner.ID, change);
				return Results.Ok();
			}
			return Json.Failure("Unknown expense");
		}

		/// <summary>
		/// The name the app's ReportManager.GenerateRefusalReportName gives a refusal report: the type's refusal
		/// (else default) name format, each {...} a date pattern written with today's date in the owner's culture;
		/// without a format, the type's name and the month.
		/// </summary>
		static string refusalReportName(Store store, ExpenseReportType type, ServerUser owner)
		{
			var format = string.IsNullOrEmpty(type?.ExpenseRefusalDefaultNameFormat) ? type?.DefaultNameFormat : type.ExpenseRefusalDefaultNameFormat;
			if (string.IsNullOrEmpty(format))
				format = (type == null ? "" : (store.Seed.Traductions.TryGetValue(type.TradCode, out var names) ? names[0] : type.TradCode) + " ") + "{MMMM yyyy}";
			var culture = new System.Globalization.CultureInfo(string.IsNullOrEmpty(owner?.Culture) ? "en" : owner.Culture);
			return System.Text.RegularExpressions.Regex.Replace(format, @"\{([^}]*)\}", m => DateTime.Today.ToString(m.Groups[1].Value, culture)).Trim();
		}

		static (SQLiteConnection, ServerUser) reportOwner(Store store, ServerUser user, int reportId)
		{
			foreach (var owner in store.AccountUsers(user.AccountID).Where(o => o.ID == user.ID || o.ManagerID == user.ID).OrderBy(o => o.ID == user.ID ? 0 : 1))
			{
				var db = store.Open(owner.ID);
				if (db.Find<ExpenseReport>(reportId) != null)
					return (db, owner);
				db.Dispose();
			}
			return (null, null);
		}

		static List<long> aiExpenseIds(SQLiteConnection db, int reportId) =>
			db.QueryScalars<long>("select distinct e.ID from Expenses e inner join Receipts r on r.ExpenseID = e.ID inner join Documents d on d.ID = r.Document_ID where e.ExpenseReportID = ? and e.Deleted is null and d.IsAIGenerated = 1", reportId);

		static IEnumerable<JObject> reportList(SQLiteConnection db, int ownerId)
		{
			foreach (var report in db.Query<ExpenseReport>("select * from ExpenseReports where Deleted is null and AffectedUserID = ?", ownerId))
			{
				var (code, step) = Workflow.Current(db, report.ID);
				var expenses = db.Query<Expense>("select * from Expenses where ExpenseReportID = ? and Deleted is null and ParentExpenseID is null", report.ID);
				var owner = db.FindWithQuery<User>("select * from Entities_User where ID = ?", report.AffectedUserID);
				var type = db.Find<ExpenseReportType>(report.ExpenseReportTypeID);
				var devise = db.Find<Devise>(owner?.DeviseID ?? 0);
				yield return new JObject
				{
					["ID"] = report.ID, ["Name"] = report.Name, ["Active"] = true, ["ExpenseReportTypeID"] = report.ExpenseReportTypeID,
					["CompanyID"] = report.CompanyID, ["StatusCode"] = (int)code, ["NextStepID"] = step?.ID,
					["NextValidatorID"] = step?.HaveToBeValidatedUserID, ["ValidationDate"] = step?.CreationDate, ["ReportNumber"] = report.ReportNumber, ["ExpensesCount"] = expenses.Count,
					["IncompleteCount"] = expenses.Count(e => e.IsIncomplete == true),
					["AmountTTC"] = expenses.Sum(e => (e.AmountTTC ?? 0) * (e.UserDeviseConvRate ?? 1)),
					["AmountReimbursed"] = expenses.Sum(e => e.AmountReimbursableEffective ?? 0),
					["MinDate"] = expenses.Min(e => e.ExpenseDate) ?? report.CreationDate,
					["MaxDate"] = expenses.Max(e => e.ExpenseDate) ?? report.CreationDate,
					["ModificationDate"] = report.LastModificationDate, ["AffectedUserID"] = report.AffectedUserID,
					["AffectedUserName"] = owner == null ? null : $"{owner.LastName} {owner.FirstName}", ["AffectedUserMail"] = owner?.Mail,
					["DeviseID"] = owner?.DeviseID ?? 0, ["Currency"] = devise?.Sigle, ["ReportMasterType"] = type?.MasterType
				};
			}
		}

		static JObject expenseDisplay(SQLiteConnection db, Expense e)
		{
			// fields the expense has no value for are left out: the display model keeps its defaults
			var model = JObject.FromObject(DefaultMapper.Mapper.MapToExpenseModel(e), Newtonsoft.Json.JsonSerializer.Create(new Newtonsoft.Json.JsonSerializerSettings { NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore }));
			var category = e.ExpenseCategoryID == null ? null : db.Find<ExpenseCategory>(e.ExpenseCategoryID.Value);
			model["CategoryTradCode"] = category?.TradCode;
			model["CategoryIconGlyph"] = category?.IconGlyph;
			model["Currency"] = db.Find<Devise>(e.DeviseID)?.Sigle;
			model["ReportTypeID"] = e.ExpenseReportTypeID;
			return model;
		}

		static object userModel(SQLiteConnection db, int userId)
		{
			var user = db.FindWithQuery<User>("select Entities_User.*, Entities.AccountID, Entities.Name, Entities.Code, Entities.UniqueID, Entities.Deleted from Entities_User inner join Entities on Entities.ID = Entities_User.ID where Entities_User.ID = ?", userId);
			return user == null ? null : DefaultMapper.Mapper.MapToUserModel(user);
		}

		static JObject messageModel(Store store, InternalMailMessage m, int expenseId)
		{
			var model = JObject.FromObject(m);
			model["ExpenseID"] = expenseId;
			model["Sender"] = mailUser(store, m.CreationUserID);
			model["RealSender"] = m.RealUserID == null ? null : mailUser(store, m.RealUserID.Value);
			return model;
		}

		static JObject mailUser(Store store, int userId)
		{
			var user = store.User(userId);
			return user == null ? null : new JObject { ["ID"] = user.ID, ["FirstName"] = user.FirstName, ["LastName"] = user.LastName, ["Mail"] = user.Mail, ["IsMentionable"] = true };
		}

		/// <summary>The entity as the provider's mapper turns it into its model (MapTo{Entity}Model).</summary>
		public static object toModel(object entity)
		{
			var method = typeof(SourceMapper).GetMethods().FirstOrDefault(m => m.Name == "MapTo" + entity.GetType().Name + "Model"
				&& m.GetParameters().Length == 1 && m.GetParameters()[0].ParameterType == entity.GetType());
			return method == null ? entity : method.Invoke(DefaultMapper.Mapper, new[] { entity });
		}
	}
}
