// Stands in for the backend's data store: the seed file (seed.json) loaded, for each user, into a
// SQLite database made with the provider's schema method (SQLiteSchema.Create), plus what the backend
// keeps about sign-ins, devices, tokens, web sessions, packages waiting for each device, uploaded
// files, the mails it sent and the pushes to devices.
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
		/// <summary>The account a registration copies.</summary>
		public bool Template { get; set; }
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
		public List<SyncPackage> Pending { get; set; } = new List<SyncPackage>();
		public string MfaCode { get; set; }
		/// <summary>The device gave back a mailed code (mfa/mobile-validate): it may ask for MFA tokens.</summary>
		public bool MfaVerified { get; set; }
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

		public Dictionary<string, Device> Devices { get; private set; } = new Dictionary<string, Device>();
		public Dictionary<string, Session> Tokens { get; private set; } = new Dictionary<string, Session>();
		public Dictionary<string, Session> Cookies { get; } = new Dictionary<string, Session>();
		public Dictionary<string, string> DbKeys { get; } = new Dictionary<string, string>();
		public HashSet<string> ReceivedPackages { get; private set; } = new HashSet<string>();
		public List<SentMail> Mails { get; } = new List<SentMail>();
		public List<string> Logs { get; } = new List<string>();

		/// <summary>[Table] name → entity class of the provider (the base class where a table has two).</summary>
		public Dictionary<string, Type> EntityTypes { get; }

		public Store(string dataDir, string seedPath)
		{
			DataDir = dataDir;
			Directory.CreateDirectory(Path.Combine(DataDir, "users"));
			Directory.CreateDirectory(Path.Combine(DataDir, "documents"));
			// Databases prepared for a download that never came are not kept.
			foreach (var stale in Directory.GetFiles(DataDir, "initial_*.db"))
				File.Delete(stale);
			// A data folder used before keeps its accounts (registrations) and what it knew of devices.
			var keptSeed = Path.Combine(DataDir, "seed.json");
			Seed = JsonConvert.DeserializeObject<Seed>(File.ReadAllText(File.Exists(keptSeed) ? keptSeed : seedPath));
			if (File.Exists(statePath))
			{
				var state = JsonConvert.DeserializeObject<State>(File.ReadAllText(statePath));
				Devices = state.Devices;
				Tokens = state.Tokens;
				ReceivedPackages = state.ReceivedPackages;
			}

			EntityTypes = typeof(SQLiteSchema).Assembly.GetTypes()
				.Where(t => t.IsClass && !t.IsAbstract && t.GetCustomAttribute<TableAttribute>() != null)
				.GroupBy(t => t.GetCustomAttribute<TableAttribute>().Name, StringComparer.OrdinalIgnoreCase)
				.ToDictionary(g => g.Key, g => g.OrderBy(t => g.Count(o => o != t && t.IsSubclassOf(o))).First(), StringComparer.OrdinalIgnoreCase);

			var entities = rows("Entities").ToDictionary(r => (int)r["ID"]);
			Users = rows("Entities_User").Select(u => userOf(u, entities)).ToList();
		}

		ServerUser userOf(JObject u, Dictionary<int, JObject> entities)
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
		}

		/// <summary>The account a seed row belongs to: its AccountID (an account's own ID), or for Entities_User/_Company the one of its Entities row, or for a company's row (its CompanyID) that company's; null for rows every account shares.</summary>
		int? accountOf(string table, JObject row)
		{
			if (row["AccountID"] != null)
				return (int)row["AccountID"];
			if (string.Equals(table, "Accounts", StringComparison.OrdinalIgnoreCase))
				return (int)row["ID"];
			if (table.StartsWith("Entities_", StringComparison.OrdinalIgnoreCase))
				return (int?)rows("Entities").FirstOrDefault(e => (int)e["ID"] == (int)row["ID"])?["AccountID"];
			if ((int?)row["CompanyID"] is int company)
				return (int?)rows("Entities").FirstOrDefault(e => (int)e["ID"] == company)?["AccountID"];
			return null;
		}

		/// <summary>
		/// A new account (Auth/Register): the rows of the seed's template account (the one the
		/// "Template" sign-in names) and of its company copied under a new account ID and company ID,
		/// the company and its first user.
		/// Later databases of that user are made from them like any seed row.
		/// </summary>
		public ServerUser Register(string mail, string password, string culture, string companyName, int countryId, long deviseId, string accountType)
		{
			var template = User(Seed.SignIn.First(s => s.Template).ID);
			var entities = rows("Entities").ToList();
			var accountId = rows("Accounts").Max(a => (int)a["ID"]) + 1;
			var companyId = entities.Max(e => (int)e["ID"]) + 1;
			var userId = companyId + 1;
			JArray table(string name) => Seed.Tables.TryGetValue(name, out var t) ? t : Seed.Tables[name] = new JArray();
			foreach (var name in Seed.Tables.Keys.Where(k => !k.StartsWith("Entities", StringComparison.OrdinalIgnoreCase) && k != "Accounts").ToList())
				foreach (var row in Seed.Tables[name].OfType<JObject>().Where(r => (int?)r["AccountID"] == template.AccountID || (int?)r["AccountID"] == null && (int?)r["CompanyID"] == template.CompanyID).ToList())
				{
					var copy = (JObject)row.DeepClone();
					if ((int?)copy["AccountID"] == template.AccountID)
						copy["AccountID"] = accountId;
					if ((int?)copy["CompanyID"] == template.CompanyID)
						copy["CompanyID"] = companyId;
					Seed.Tables[name].Add(copy);
				}
			var account = (JObject)rows("Accounts").First(a => (int)a["ID"] == template.AccountID).DeepClone();
			account["ID"] = accountId;
			account["UniqueID"] = Guid.NewGuid().ToString();
			account["Type"] = accountType ?? (string)account["Type"];
			account["GroupName"] = companyName;
			account["CreationDate"] = DateTime.Now;
			table("Accounts").Add(account);
			var templateCompany = (JObject)rows("Entities_Company").First(c => (int)c["ID"] == template.CompanyID).DeepClone();
			templateCompany["ID"] = companyId;
			templateCompany["AccountID"] = accountId;
			templateCompany["Name"] = companyName;
			templateCompany["CountryID"] = countryId;
			templateCompany["DeviseID"] = deviseId;
			table("Entities_Company").Add(templateCompany);
			table("Entities").Add(new JObject { ["ID"] = companyId, ["UniqueID"] = Guid.NewGuid().ToString(), ["Name"] = companyName, ["AccountID"] = accountId });
			table("Entities").Add(new JObject { ["ID"] = userId, ["UniqueID"] = Guid.NewGuid().ToString(), ["Name"] = mail, ["AccountID"] = accountId });
			var templateUser = (JObject)rows("Entities_User").First(u => (int)u["ID"] == template.ID).DeepClone();
			templateUser["ID"] = userId;
			templateUser["AccountID"] = accountId;
			templateUser["Mail"] = mail;
			templateUser["FirstName"] = "";
			templateUser["LastName"] = "";
			templateUser["Culture"] = culture ?? (string)templateUser["Culture"];
			templateUser["CompanyID"] = companyId;
			templateUser["DeviseID"] = deviseId;
			templateUser["GalratixID"] = null;
			templateUser["CreationDate"] = DateTime.Now;
			table("Entities_User").Add(templateUser);
			// The currency chosen is among the ones the user uses (the settings' currency list).
			table("DevisesUseds").Add(new JObject { ["ID"] = (rows("DevisesUseds").Max(d => (int?)d["ID"]) ?? 0) + 1, ["UniqueID"] = Guid.NewGuid().ToString(), ["DeviseID"] = deviseId, ["UserID"] = userId });
			var user = userOf(templateUser, rows("Entities").ToDictionary(r => (int)r["ID"]));
			user.Password = password;
			user.Mfa = user.Sso = user.Template = false;
			user.PairingToken = null;
			Users.Add(user);
			Seed.SignIn.Add(user);
			SaveSeed();
			return user;
		}

		/// <summary>The seed as it now stands (new accounts, used pairing codes), kept in the data folder for the next start.</summary>
		public void SaveSeed()
		{
			File.WriteAllText(Path.Combine(DataDir, "seed.json"), JsonConvert.SerializeObject(Seed, Formatting.Indented));
		}

		class State
		{
			public Dictionary<string, Device> Devices { get; set; }
			public Dictionary<string, Session> Tokens { get; set; }
			public HashSet<string> ReceivedPackages { get; set; }
		}

		string statePath => Path.Combine(DataDir, "state.json");

		/// <summary>Keeps the devices (with the packages waiting for them), the tokens and the packages received, for the next start.</summary>
		public void SaveState() =>
			File.WriteAllText(statePath, JsonConvert.SerializeObject(new State { Devices = Devices, Tokens = Tokens, ReceivedPackages = ReceivedPackages }));

		IEnumerable<JObject> rows(string table) =>
			Seed.Tables.TryGetValue(table, out var a) ? a.OfType<JObject>() : Enumerable.Empty<JObject>();

		public ServerUser User(int id) => Users.FirstOrDefault(u => u.ID == id);
		public ServerUser UserByMail(string mail) => Users.FirstOrDefault(u => string.Equals(u.Mail, mail?.Trim(), StringComparison.OrdinalIgnoreCase));

		public string UserDbPath(int userId) => Path.Combine(DataDir, "users", $"OBSARIO_{userId}.db");

		/// <summary>
		/// Opens the user's database, making it on first use: the app's schema, then every seed row of
		/// the user's account (rows of tables without an AccountID or CompanyID column go to every account; a row
		/// with a _UserID only to that user's database).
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
							foreach (var row in table.Value.OfType<JObject>())
							{
								if (accountOf(table.Key, row) is int account && account != user.AccountID || (int?)row["_UserID"] is int owner && owner != userId)
									continue;
								var entity = row.ToObject(type);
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
			var (table, columns, marks, values) = insertion(db, entity);
			db.Execute($"insert {(replace ? "or replace " : "")}into \"{table}\" ({columns}) values ({marks})", values);
		}

		/// <summary>The entity as the line a device's sync runs to add it ("insert into [table]"), with the columns the table has.</summary>
		public static SqlLine InsertLine(SQLiteConnection db, object entity)
		{
			var (table, columns, marks, values) = insertion(db, entity);
			return Line($"insert into [{table}] ({columns}) values ({marks})", values);
		}

		/// <summary>An insert of the entity: its table, the columns of it the table has, their parameter marks and values.</summary>
		static (string table, string columns, string marks, object[] values) insertion(SQLiteConnection db, object entity)
		{
			var mapping = db.GetMapping(entity.GetType());
			var existing = new HashSet<string>(db.GetTableInfo(mapping.TableName).Select(c => c.Name), StringComparer.OrdinalIgnoreCase);
			var columns = mapping.Columns.Where(c => existing.Contains(c.Name)).ToList();
			return (mapping.TableName, string.Join(", ", columns.Select(c => "\"" + c.Name + "\"")), string.Join(", ", columns.Select(c => "?")), columns.Select(c => c.GetValue(entity)).ToArray());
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

		static readonly System.Net.Http.HttpClient firebase = new System.Net.Http.HttpClient();

		/// <summary>
		/// A push to each of the user's devices that gave a push token, as the backend sends it through Firebase:
		/// the message's data, posted to the token (the Firebase stand-in's address of the phone's push channel).
		/// </summary>
		public void Push(int userId, Dictionary<string, string> data)
		{
			var json = JsonConvert.SerializeObject(data);
			foreach (var token in Devices.Values.Where(d => d.UserID == userId && Uri.TryCreate(d.Info?.PushID, UriKind.Absolute, out _)).Select(d => d.Info.PushID).ToList())
			{
				Console.WriteLine($"push to user {userId}: {json}");
				firebase.PostAsync(token, new System.Net.Http.StringContent(json)).ContinueWith(t =>
					Console.WriteLine($"push to user {userId} failed: {t.Exception?.GetBaseException().Message ?? t.Result.StatusCode.ToString()}"),
					System.Threading.Tasks.TaskContinuationOptions.NotOnRanToCompletion);
			}
		}

		public string DocumentPath(string documentId) =>
			Path.Combine(DataDir, "documents", string.Concat(documentId.Split(Path.GetInvalidFileNameChars())));
	}
}
