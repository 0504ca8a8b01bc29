// Stands in for the backend's data store: the seed file (seed.json) loaded, for each user, into a
// SQLite database made with the provider's schema method (SQLiteSchema.Create), plus what the backend
// keeps about sign-ins, devices, tokens, web sessions, packages waiting for each device, uploaded
// files and the mails it sent.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using obsario.common;
using obsario.Mobile.Provider;
using obsario.Sync;
using obsario.WebServices;
using SQLite;

namespace obsario.Server
{
	/// <summary>A user as the seed describes them: the Entities_User row joined to Entities, plus the sign-in data.</summary>
	public class ServerUser
	{
		public int ID { get; set; }
		public string Mail { get; set; }
		public int AccountID { get; set; }
		public int? CompanyID { get; set; }
		public int? ManagerID { get; set; }
		public string Culture { get; set; }
		public string FirstName { get; set; }
		public string LastName { get; set; }
		public Guid? GalratixID { get; set; }
		public string Password { get; set; }
		public bool Mfa { get; set; }
		public bool Sso { get; set; }
		public string PairingToken { get; set; }
	}

	/// <summary>The seed's server-side secrets of a card: what the reveal calls hand out, encrypted.</summary>
	public class CardSecret
	{
		public int IssuedCardId { get; set; }
		public string Pan { get; set; }
		public string Pin { get; set; }
		public string Cvc { get; set; }
	}

	public class Seed
	{
		public List<ServerUser> SignIn { get; set; } = new List<ServerUser>();
		public List<CardSecret> Cards { get; set; } = new List<CardSecret>();
		public Dictionary<string, List<string>> Traductions { get; set; } = new Dictionary<string, List<string>>();
		public Dictionary<string, JArray> Tables { get; set; } = new Dictionary<string, JArray>();
	}

	public class Device
	{
		public string UniqueID { get; set; }
		public int UserID { get; set; }
		public DeviceInfo Info { get; set; }
		public bool Verified { get; set; }
		public DateTime? InitialDone { get; set; }
		/// <summary>Server packages this device has not yet said it applied, oldest first.</summary>
		public List<SyncPackage> Pending { get; } = new List<SyncPackage>();
		public string MfaCode { get; set; }
	}

	public class Session
	{
		public int UserID { get; set; }
		public string DeviceUniqueID { get; set; }
		public DateTime Expires { get; set; }
	}

	public class SentMail
	{
		public string Kind { get; set; }
		public int UserID { get; set; }
		public string To { get; set; }
		public string Body { get; set; }
		public DateTime Date { get; set; }
	}

	public class Store
	{
		public readonly object Lock = new object();
		public string DataDir { get; }
		public Seed Seed { get; }
		public List<ServerUser> Users { get; }
		public int DbVersion => obsario.Mobile.Core.DbUpdate.Scripts.Count + 1;

		public Dictionary<string, Device> Devices { get; } = new Dictionary<string, Device>();
		public Dictionary<string, Session> Tokens { get; } = new Dictionary<string, Session>();
		public Dictionary<string, Session> Cookies { get; } = new Dictionary<string, Session>();
		public Dictionary<string, string> DbKeys { get; } = new Dictionary<string, string>();
		public HashSet<string> ReceivedPackages { get; } = new HashSet<string>();
		public List<SentMail> Mails { get; } = new List<SentMail>();
		public List<string> Logs { get; } = new List<string>();

		/// <summary>[Table] name → entity class of the provider (the base class where a table has two).</summary>
		public Dictionary<string, Type> EntityTypes { get; }

		public Store(string dataDir, string seedPath)
		{
			DataDir = dataDir;
			Directory.CreateDirectory(Path.Combine(DataDir, "users"));
			Directory.CreateDirectory(Path.Combine(DataDir, "documents"));
			Seed = JsonConvert.DeserializeObject<Seed>(File.ReadAllText(seedPath));

			EntityTypes = typeof(SQLiteSchema).Assembly.GetTypes()
				.Where(t => t.IsClass && !t.IsAbstract && t.GetCustomAttribute<TableAttribute>() != null)
				.GroupBy(t => t.GetCustomAttribute<TableAttribute>().Name, StringComparer.OrdinalIgnoreCase)
				.ToDictionary(g => g.Key, g => g.OrderBy(t => g.Count(o => o != t && t.IsSubclassOf(o))).First(), StringComparer.OrdinalIgnoreCase);

			var entities = rows("Entities").ToDictionary(r => (int)r["ID"]);
			Users = rows("Entities_User").Select(u =>
			{
				var id = (int)u["ID"];
				var signIn = Seed.SignIn.FirstOrDefault(s => s.ID == id) ?? new ServerUser();
				signIn.ID = id;
				signIn.Mail = (string)u["Mail"];
				signIn.AccountID = entities.TryGetValue(id, out var e) ? (int)e["AccountID"] : (int?)u["AccountID"] ?? 0;
				signIn.CompanyID = (int?)u["CompanyID"];
				signIn.ManagerID = (int?)u["ManagerID"];
				signIn.Culture = (string)u["Culture"] ?? "en-US";
				signIn.FirstName = (string)u["FirstName"];
				signIn.LastName = (string)u["LastName"];
				signIn.GalratixID = (Guid?)u["GalratixID"];
				return signIn;
			}).ToList();
		}

		IEnumerable<JObject> rows(string table) =>
			Seed.Tables.TryGetValue(table, out var a) ? a.OfType<JObject>() : Enumerable.Empty<JObject>();

		public ServerUser User(int id) => Users.FirstOrDefault(u => u.ID == id);
		public ServerUser UserByMail(string mail) => Users.FirstOrDefault(u => string.Equals(u.Mail, mail?.Trim(), StringComparison.OrdinalIgnoreCase));

		public string UserDbPath(int userId) => Path.Combine(DataDir, "users", $"OBSARIO_{userId}.db");

		/// <summary>
		/// Opens the user's database, making it on first use: the app's schema, then every seed row of
		/// the user's account (rows of tables without an AccountID column go to every account).
		/// </summary>
		public SQLiteConnection Open(int userId)
		{
			var path = UserDbPath(userId);
			if (!File.Exists(path))
			{
				var user = User(userId) ?? throw new InvalidOperationException("Unknown user " + userId);
				var temp = path + ".new";
				File.Delete(temp);
				SQLiteSchema.Create(temp, DbVersion);
				using (var db = new SQLiteConnection(temp, false))
				{
					db.RunInTransaction(() =>
					{
						foreach (var table in Seed.Tables)
						{
							if (!EntityTypes.TryGetValue(table.Key, out var type))
							{
								// A table the schema makes without an entity (AxeValeurs_PaymentMethod...): its columns as the seed names them.
								foreach (var row in table.Value.OfType<JObject>())
								{
									var columns = row.Properties().ToList();
									db.Execute($"insert into \"{table.Key}\" ({string.Join(", ", columns.Select(c => "\"" + c.Name + "\""))}) values ({string.Join(", ", columns.Select(c => "?"))})",
										columns.Select(c => ((JValue)c.Value).Value).ToArray());
								}
								continue;
							}
							var accountColumn = type.GetProperty("AccountID");
							foreach (var row in table.Value.OfType<JObject>())
							{
								var entity = row.ToObject(type);
								if (accountColumn != null && row["AccountID"] != null && Convert.ToInt32(accountColumn.GetValue(entity)) != user.AccountID)
									continue;
								Write(db, entity, false);
							}
						}
					});
				}
				File.Move(temp, path);
			}
			return new SQLiteConnection(path, false);
		}

		/// <summary>
		/// Writes an entity into its table, with the columns the table has: Entities_User and
		/// Entities_Company keep only what a user or company adds to its Entities row.
		/// </summary>
		public static void Write(SQLiteConnection db, object entity, bool replace)
		{
			var mapping = db.GetMapping(entity.GetType());
			var existing = new HashSet<string>(db.GetTableInfo(mapping.TableName).Select(c => c.Name), StringComparer.OrdinalIgnoreCase);
			var columns = mapping.Columns.Where(c => existing.Contains(c.Name)).ToList();
			db.Execute($"insert {(replace ? "or replace " : "")}into \"{mapping.TableName}\" ({string.Join(", ", columns.Select(c => "\"" + c.Name + "\""))}) values ({string.Join(", ", columns.Select(c => "?"))})",
				columns.Select(c => c.GetValue(entity)).ToArray());
		}

		/// <summary>The users whose databases hold the account's data (the account's users).</summary>
		public IEnumerable<ServerUser> AccountUsers(int accountId) => Users.Where(u => u.AccountID == accountId);

		/// <summary>
		/// A change made on the server: runs the lines on the user's database and queues them as one
		/// package for each of the user's devices, which apply it at their next sync.
		/// </summary>
		public void Change(int userId, List<SqlLine> lines)
		{
			if (lines.Count == 0)
				return;
			using (var db = Open(userId))
			{
				db.RunInTransaction(() =>
				{
					foreach (var line in lines)
						db.Execute(line.Sql, (line.Parameters ?? new List<string>()).Cast<object>().ToArray());
				});
			}
			var package = new SyncPackage
			{
				UniqueID = Guid.NewGuid().ToString(),
				Json = StringCompressorService.Compress(JsonConvert.SerializeObject(lines))
			};
			foreach (var device in Devices.Values.Where(d => d.UserID == userId))
				device.Pending.Add(package);
		}

		/// <summary>
		/// An ID for a row the server adds: counting down from -1, so it never meets the IDs the app
		/// allocates (the highest one + 1) in the same table.
		/// </summary>
		public static int ServerId(SQLiteConnection db, string table, string key = "ID") =>
			db.ExecuteScalar<int>($"select min(coalesce(min(\"{key}\"), 0), 0) - 1 from \"{table}\"");

		public static SqlLine Line(string sql, params object[] parameters) => new SqlLine
		{
			Sql = sql,
			Parameters = parameters.Select(p => p switch
			{
				null => null,
				DateTime d => d.ToString("yyyy-MM-ddTHH:mm:ss.fff"),
				bool b => b ? "1" : "0",
				IFormattable f => f.ToString(null, System.Globalization.CultureInfo.InvariantCulture),
				_ => p.ToString()
			}).ToList()
		};

		public Session NewToken(int userId, string deviceUid, TimeSpan validity)
		{
			var session = new Session { UserID = userId, DeviceUniqueID = deviceUid, Expires = DateTime.UtcNow + validity };
			Tokens[Guid.NewGuid().ToString("N")] = session;
			return session;
		}

		public string TokenOf(Session session) => Tokens.First(t => t.Value == session).Key;

		public Session FindToken(string token) =>
			token != null && Tokens.TryGetValue(token, out var s) && s.Expires > DateTime.UtcNow ? s : null;

		public Device DeviceFor(int userId, DeviceInfo info)
		{
			var uid = info?.UniqueID ?? throw new InvalidOperationException("No device");
			if (!Devices.TryGetValue(uid, out var device) || device.UserID != userId)
				Devices[uid] = device = new Device { UniqueID = uid, UserID = userId };
			device.Info = info;
			return device;
		}

		public void Mail(string kind, int userId, string to, string body)
		{
			Mails.Add(new SentMail { Kind = kind, UserID = userId, To = to, Body = body, Date = DateTime.Now });
			File.AppendAllText(Path.Combine(DataDir, "mails.log"), $"{DateTime.Now:s} {kind} to {to}: {body}{Environment.NewLine}");
		}

		public string DocumentPath(string documentId) =>
			Path.Combine(DataDir, "documents", string.Concat(documentId.Split(Path.GetInvalidFileNameChars())));
	}
}
