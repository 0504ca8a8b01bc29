// Stands in for the backend's "Services" JSON API ({Services}/{Svc}/{Action}): Auth, Sync, Receipt,
// ExchangeRate, RemoteLogging and C2pa, answered from the Store.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Security.Cryptography;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Routing;
using Newtonsoft.Json;
using obsario.Exceptions;
using obsario.Mobile.Provider.DbEntities;
using obsario.Model;
using StatusCodes = Microsoft.AspNetCore.Http.StatusCodes;
using obsario.Model.Models;
using obsario.WebServices;
using SQLite;

namespace obsario.Server
{
	public static class ServicesApi
	{
		const int TokenValidityMinutes = 60;

		public static void Map(IEndpointRouteBuilder app, Store store)
		{
			var services = app.MapGroup("/services");

			// ---- Auth
			services.MapPost("/Auth/GetAuthMethod", (HttpContext http) => Json.Handle<AuthMethodRequest>(http, store, r =>
			{
				var user = store.UserByMail(r.Mail);
				if (user == null)
					return new AuthMethodResult().SetError(obsarioErrorCode.WsErrAuthAccessDenied, "Unknown user");
				return user.Sso ? AuthMethodResult.ToSso(OidcProvider.Authority(http), OidcProvider.ClientId, OidcProvider.Scope) : AuthMethodResult.ToIntegrated();
			}));

			services.MapPost("/Auth/ValidateUser", (HttpContext http) => Json.Handle<AuthRequest>(http, store, r =>
			{
				var user = store.UserByMail(r.Mail);
				if (user == null || user.Sso || user.Password == null || user.Password != r.Password)
					return new ValidateUserResult().SetError(obsarioErrorCode.WsErrAuthAccessDenied, "Wrong mail or password");
				store.DeviceFor(user.ID, r.DeviceInfo).Verified = true;
				return new ValidateUserResult { UserID = user.ID, GalratixID = user.GalratixID };
			}));

			services.MapPost("/Auth/ValidateOidcUser", (HttpContext http) => Json.Handle<OidcAuthRequest>(http, store, r =>
			{
				var user = store.UserByMail(r.Mail);
				var subject = OidcProvider.SubjectOfAccessToken(r.Token);
				if (user == null || !user.Sso || subject != user.ID)
					return new ValidateUserResult().SetError(obsarioErrorCode.WsErrAuthAccessDenied, "The sign-in was not accepted");
				store.DeviceFor(user.ID, r.DeviceInfo).Verified = true;
				return new ValidateUserResult { UserID = user.ID, GalratixID = user.GalratixID };
			}));

			services.MapPost("/Auth/PairDevice", (HttpContext http) => Json.Handle<PairingRequest>(http, store, r =>
			{
				var user = store.Users.FirstOrDefault(u => u.PairingToken != null && u.PairingToken == r.PairingToken);
				if (user == null)
					return new PairingResult().SetError(obsarioErrorCode.WsErrAuthAccessDenied, "Unknown pairing code");
				store.DeviceFor(user.ID, r.DeviceInfo).Verified = true;
				user.PairingToken = null;
				store.SaveSeed();
				return new PairingResult { UserID = user.ID, GalratixID = user.GalratixID };
			}));

			services.MapPost("/Auth/GetAuthentificationToken", (HttpContext http) => Json.Handle<AuthRequest>(http, store, r =>
			{
				var uid = r.DeviceInfo?.UniqueID;
				var user = uid != null && store.Devices.TryGetValue(uid, out var signedIn) && signedIn.Verified ? store.User(signedIn.UserID) : store.UserByMail(r.Mail);
				if (user == null || uid == null || !store.Devices.TryGetValue(uid, out var device) || device.UserID != user.ID || !device.Verified)
					return new AuthTokenResult().SetError(obsarioErrorCode.WsErrAuthAccessDenied, "This device is not signed in");
				device.Info = r.DeviceInfo;
				var session = store.NewToken(user.ID, uid, TimeSpan.FromMinutes(TokenValidityMinutes));
				return new AuthTokenResult { AuthentificationToken = store.TokenOf(session), Validity = TokenValidityMinutes };
			}));

			services.MapPost("/Auth/Register", (HttpContext http) => Json.Handle<RegisterRequest>(http, store, r =>
			{
				if (string.IsNullOrWhiteSpace(r?.Mail) || !r.Mail.Contains('@') || string.IsNullOrEmpty(r.Password))
					return new ValidateUserResult().SetError(obsarioErrorCode.WsErrAuthAccessDenied, "A mail and a password are needed");
				if (store.UserByMail(r.Mail) != null)
					return new ValidateUserResult().SetError(obsarioErrorCode.WsErrAuthAccessDenied, "This mail already has an account");
				var user = store.Register(r.Mail.Trim(), r.Password, r.Culture, string.IsNullOrWhiteSpace(r.CompanyName) ? r.Mail.Trim() : r.CompanyName, r.CountryID, r.DeviseID, r.AccountType);
				store.DeviceFor(user.ID, r.DeviceInfo).Verified = true;
				return new ValidateUserResult { UserID = user.ID, GalratixID = user.GalratixID };
			}));

			services.MapPost("/Auth/RefreshFcmToken", (HttpContext http) => Json.Handle<AuthRequest>(http, store, r =>
			{
				var uid = r.DeviceInfo?.UniqueID;
				if (uid == null || !store.Devices.TryGetValue(uid, out var device))
					return new WebServiceResult().SetError(obsarioErrorCode.WsErrAuthAccessDenied, "Unknown device");
				device.Info = r.DeviceInfo;
				return new WebServiceResult();
			}));

			services.MapPost("/Auth/SwitchAccount", (HttpContext http) => Json.Handle<SwitchAccountRequest>(http, store, r =>
			{
				var source = store.UserByMail(r.Mail);
				var destination = store.User(r.DestinationUserID);
				var uid = r.DeviceInfo?.UniqueID;
				if (source == null || destination == null || uid == null || !string.Equals(destination.Mail, r.DestinationMail, StringComparison.OrdinalIgnoreCase)
					|| !store.Devices.TryGetValue(uid, out var device) || device.UserID != source.ID || !device.Verified
					|| (destination.ID != source.ID && (destination.GalratixID == null || destination.GalratixID != source.GalratixID)))
					return new SwitchAccountResult(obsarioErrorCode.WsErrAuthAccessDenied, "This account cannot be switched to");
				var moved = store.DeviceFor(destination.ID, r.DeviceInfo);
				moved.Verified = true;
				var session = store.NewToken(destination.ID, uid, TimeSpan.FromMinutes(TokenValidityMinutes));
				return new SwitchAccountResult { AuthToken = new AuthTokenResult { AuthentificationToken = store.TokenOf(session), Validity = TokenValidityMinutes } };
			}));

			// ---- Sync
			services.MapPost("/Sync/PrepareInitialDatabase", (HttpContext http) => Json.Handle<OBSARIOAuthentification>(http, store, auth =>
			{
				var session = store.FindToken(auth?.AuthentificationToken);
				if (session == null)
					return new InitialResult().SetError(obsarioErrorCode.WsErrAuthTokenInvalid, "Authentication token not valid");
				var key = Guid.NewGuid().ToString("N");
				var file = Path.Combine(store.DataDir, "initial_" + key + ".db");
				using (var db = store.Open(session.UserID))
					db.Backup(file);
				using (var db = new SQLiteConnection(file, false))
				{
					var device = store.Devices[session.DeviceUniqueID];
					db.Execute("delete from MobileDevices where UniqueID = ?", device.UniqueID);
					db.Insert(new MobileDevice
					{
						ID = db.ExecuteScalar<int>("select coalesce(max(ID), 0) + 1 from MobileDevices"),
						UniqueID = device.UniqueID,
						Brand = device.Info?.Brand,
						Model = device.Info?.Model,
						OSVersion = device.Info?.OS,
						ReadableName = device.Info?.ReadableName,
						AppVersion = device.Info?.AppVersion,
						GcmOrAppleId = device.Info?.PushID,
						Platform = device.Info?.Platform ?? default,
						Activated = true,
						CreationDate = DateTime.Now,
						UserID = session.UserID,
						AccountID = store.User(session.UserID).AccountID,
						InitialRequired = false
					});
				}
				// What the file holds is what the device will have: the packages queued until now are in it.
				store.Devices[session.DeviceUniqueID].Pending.Clear();
				store.DbKeys[key] = file;
				return new InitialResult { DbKey = key };
			}));

			services.MapPost("/Sync/DownloadInitialDatabase", async (HttpContext http) =>
			{
				var request = await Json.Read<DownloadInitialRequest>(http);
				byte[] zip;
				lock (store.Lock)
				{
					var session = store.FindToken(request?.Auth?.AuthentificationToken);
					if (session == null || request.DbKey == null || !store.DbKeys.Remove(request.DbKey, out var file))
						return Results.StatusCode(StatusCodes.Status403Forbidden);
					using (var ms = new MemoryStream())
					{
						using (var archive = new ZipArchive(ms, ZipArchiveMode.Create, true))
						using (var entry = archive.CreateEntry("OBSARIO.db").Open())
						using (var source = File.OpenRead(file))
							source.CopyTo(entry);
						zip = ms.ToArray();
					}
					File.Delete(file);
				}
				return Results.Bytes(zip, "application/zip");
			});

			services.MapPost("/Sync/NotifyInitialDone", (HttpContext http) => Json.Handle<OBSARIOAuthentification>(http, store, auth =>
				withSession(store, auth, session => { store.Devices[session.DeviceUniqueID].InitialDone = DateTime.Now; return new WebServiceResult(); })));

			services.MapPost("/Sync/Sync", (HttpContext http) => Json.Handle<SyncRequest>(http, store, r => withSession(store, r?.Auth, session =>
			{
				var device = store.Devices[session.DeviceUniqueID];
				var processed = new List<string>();
				var errors = new List<string>();
				foreach (var package in r.Packages ?? Enumerable.Empty<SyncPackage>())
				{
					// A package sent again (its answer was lost) is acknowledged without being applied twice.
					if (!store.ReceivedPackages.Contains(package.UniqueID))
					{
						try
						{
							PackageApplier.Apply(store, session.UserID, package);
						}
						catch (Exception ex)
						{
							// "context :\r\nmessage", as the app's sync report splits it.
							errors.Add(package.UniqueID + " :\r\n" + ex.Message);
							store.Logs.Add("Sync package " + package.UniqueID + " failed: " + ex);
						}
						store.ReceivedPackages.Add(package.UniqueID);
					}
					processed.Add(package.UniqueID);
				}
				device.InitialDone ??= DateTime.Now;
				var result = new SyncResult
				{
					PackagesProcessed = processed,
					Packages = device.Pending.ToList(),
					SyncErrors = errors,
					SyncCommonEntities = new List<SyncCommonEntity> { new SyncCommonEntity { Key = "CommonTraductionsHash", Value = traductionsHash(store) } }
				};
				// A package that could not be applied clears the device's queue: the app reads the errors from that
				// answer (SyncHandler), takes the initial database again and shows its sync report.
				return errors.Count == 0 ? result : result.SetError(obsarioErrorCode.UserErrSyncQueueCleared, string.Join(Environment.NewLine, errors));
			})));

			services.MapPost("/Sync/NotifyPackagesProcessed", (HttpContext http) => Json.Handle<PackagesProcessedRequest>(http, store, r => withSession(store, r?.Auth, session =>
			{
				var done = new HashSet<string>(r.Packages ?? Enumerable.Empty<string>());
				store.Devices[session.DeviceUniqueID].Pending.RemoveAll(p => done.Contains(p.UniqueID));
				return new WebServiceResult();
			})));

			services.MapPost("/Sync/IsSyncAwaited", (HttpContext http) => Json.Handle<OBSARIOAuthentification>(http, store, auth => withSession(store, auth, session =>
				new IsSyncAwaitedResult { IsSyncAwaited = store.Devices[session.DeviceUniqueID].Pending.Any() })));

			services.MapPost("/Sync/GetDbUpdate", (HttpContext http) => Json.Handle<OBSARIOAuthentification>(http, store, auth => withSession(store, auth, session =>
			{
				// Script n brings a database to version n + 1: those above the device's version are sent.
				var scripts = obsario.Mobile.Core.DbUpdate.Scripts;
				return new SyncResult
				{
					Packages = Enumerable.Range(1, scripts.Count).Where(v => v + 1 > auth.DbVersion).Select(v => new SyncPackage
					{
						UniqueID = "DB_SCRIPT_" + (v + 1),
						Json = obsario.common.StringCompressorService.Compress(JsonConvert.SerializeObject(scripts[v - 1]))
					}).ToList(),
					SyncErrors = new List<string>(),
					SyncCommonEntities = new List<SyncCommonEntity>()
				};
			})));

			services.MapPost("/Sync/GetCommonTraductions", (HttpContext http) => Json.Handle<OBSARIOAuthentification>(http, store, auth => withSession(store, auth, session =>
			{
				var culture = auth.Culture ?? store.User(session.UserID).Culture;
				return new SyncCommonTraductionsResult
				{
					CommonTraductions = traductions(store, culture),
					CommonTraductionsHash = traductionsHash(store)
				};
			})));

			services.MapPost("/Sync/GetPractitionerGuestCount", (HttpContext http) => Json.Handle<PractitionerGuestRequest>(http, store, r => withSession(store, r?.Auth, session =>
			{
				var counts = new Dictionary<string, int>();
				using (var db = store.Open(session.UserID))
				{
					foreach (var practitioner in r.Practitioner ?? new List<string>())
						counts[practitioner] = db.ExecuteScalar<int>(
							"select count(*) from Expenses where Deleted is null and MealExternalGuests like ? and strftime('%Y', ExpenseDate) = ? and UniqueID <> ?",
							"%" + practitioner + "%", r.ExpenseDate.Year.ToString(), r.ExcludedExpenseUniqueID ?? string.Empty);
				}
				return new PractitionerGuestResult { PractitionerExpenseCountResult = counts };
			})));

			services.MapPost("/Sync/Upload", async (HttpContext http) =>
			{
				var body = new MemoryStream();
				await http.Request.Body.CopyToAsync(body);
				lock (store.Lock)
				{
					var session = store.FindToken(http.Request.Headers["AuthToken"].FirstOrDefault());
					if (session == null)
						return Json.Result(new UploadResult().SetError(obsarioErrorCode.WsErrAuthTokenInvalid, "Authentication token not valid"));
					var uploaded = new List<string>();
					body.Position = 0;
					using (var archive = new ZipArchive(body, ZipArchiveMode.Read))
					{
						foreach (var entry in archive.Entries)
						{
							using (var target = File.Create(store.DocumentPath(entry.FullName)))
							using (var source = entry.Open())
								source.CopyTo(target);
							uploaded.Add(entry.FullName);
						}
					}
					using (var db = store.Open(session.UserID))
						foreach (var id in uploaded)
							db.Execute("update Documents set FileExistsOnServer = 1 where ID = ?", id);
					return Json.Result(new UploadResult { UploadedDocumentIDs = uploaded });
				}
			});

			// ---- Receipt
			services.MapPost("/Receipt/Download", async (HttpContext http) =>
			{
				var r = await Json.Read<DownloadReceiptRequest>(http);
				lock (store.Lock)
				{
					if (store.FindToken(r?.Auth?.AuthentificationToken) == null)
						return Results.StatusCode(StatusCodes.Status403Forbidden);
					var path = r.DocumentID == null ? null : store.DocumentPath(r.DocumentID);
					return path != null && File.Exists(path) ? Results.Bytes(File.ReadAllBytes(path), "application/octet-stream") : Results.NotFound();
				}
			});

			services.MapPost("/Receipt/DownloadAll", async (HttpContext http) =>
			{
				var r = await Json.Read<DownloadAllReceiptRequest>(http);
				lock (store.Lock)
				{
					if (store.FindToken(r?.Auth?.AuthentificationToken) == null)
						return Results.StatusCode(StatusCodes.Status403Forbidden);
					using (var ms = new MemoryStream())
					{
						using (var archive = new ZipArchive(ms, ZipArchiveMode.Create, true))
							foreach (var id in r.DocumentIDs ?? new List<string>())
							{
								var path = store.DocumentPath(id);
								if (File.Exists(path))
									archive.CreateEntryFromFile(path, id);
							}
						return Results.Bytes(ms.ToArray(), "application/zip");
					}
				}
			});

			foreach (var export in new[] { "ExportReportToXls", "ExportReportToPdf", "ExportReportRebillable" })
				services.MapPost("/Receipt/" + export, (HttpContext http) => Json.Handle<ExportReportToXlsRequest>(http, store, r => withSession(store, r?.Auth, session =>
				{
					var user = store.User(session.UserID);
					using (var db = store.Open(session.UserID))
					{
						var report = r.ExpenseReportID != null
							? db.Find<ExpenseReport>(r.ExpenseReportID.Value)
							: db.FindWithQuery<ExpenseReport>("select * from ExpenseReports where UniqueID = ?", r.ExpenseReportUniqueID);
						if (report == null)
							return new WebServiceResult().SetError(obsarioErrorCode.WsException, "Unknown report");
						var lines = db.Query<Expense>("select * from Expenses where ExpenseReportID = ? and Deleted is null order by ExpenseDate", report.ID);
						var body = $"{export} of \"{report.Name}\": {lines.Count} expense(s), total {lines.Sum(e => e.AmountTTC ?? 0):0.00}; "
							+ string.Join("; ", lines.Select(e => $"{e.ExpenseDate:yyyy-MM-dd} {e.Description} {e.AmountTTC:0.00}"));
						store.Mail(export, user.ID, user.Mail, body);
					}
					return new WebServiceResult();
				})));

			services.MapPost("/Receipt/ExportVehicleReportToPdf", (HttpContext http) => Json.Handle<ExportVehicleReportToPdfRequest>(http, store, r =>
				mail(store, http, "ExportVehicleReportToPdf", JsonConvert.SerializeObject(r))));
			services.MapPost("/Receipt/SendCheckVehicleMail", (HttpContext http) => Json.Handle<SendCheckVehicleMailRequest>(http, store, r =>
				mail(store, http, "SendCheckVehicleMail", JsonConvert.SerializeObject(r))));
			services.MapPost("/Receipt/SendCheckVehicleMailV2", (HttpContext http) => Json.Handle<SendCheckVehicleMailRequest2>(http, store, r =>
				mail(store, http, "SendCheckVehicleMailV2", JsonConvert.SerializeObject(r))));
			services.MapPost("/Receipt/SendSupportMail", (HttpContext http) => Json.Handle<SendSupportMailRequest>(http, store, r =>
				mail(store, http, "SendSupportMail", JsonConvert.SerializeObject(r))));

			// ---- ExchangeRate
			services.MapGet("/ExchangeRate/Get", (HttpContext http) =>
			{
				var q = http.Request.Query;
				lock (store.Lock)
				{
					if (!int.TryParse(q["userID"], out var userId) || store.User(userId) == null
						|| !DateTime.TryParse(q["date"], System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out var date))
						return Results.BadRequest();
					using (var db = store.Open(userId))
					{
						var rate = ExchangeRates.Get(db, q["from"], q["to"], date);
						return rate == null ? Results.NotFound() : Results.Content(JsonConvert.SerializeObject(rate.Value), "application/json");
					}
				}
			});

			// ---- RemoteLogging
			foreach (var level in new[] { "Debug", "Info", "Warn", "Error" })
				services.MapPost("/RemoteLogging/" + level, (HttpContext http) => Json.Handle<LoggingRequest>(http, store, r =>
				{
					var line = $"{DateTime.Now:s} {level} [{r?.DeviceInfo?.UniqueID}] {r?.Message} {r?.Stacktrace}";
					store.Logs.Add(line);
					File.AppendAllText(Path.Combine(store.DataDir, "remote.log"), line + Environment.NewLine);
					return new WebServiceResult();
				}));

			// ---- C2pa: a picture carries content credentials when it holds a C2PA manifest (JUMBF box labelled "c2pa").
			services.MapPost("/C2pa/Check", async (HttpContext http) =>
			{
				var form = await http.Request.ReadFormAsync();
				var file = form.Files.GetFile("file");
				if (file == null)
					return Results.BadRequest();
				using var ms = new MemoryStream();
				await file.CopyToAsync(ms);
				var bytes = ms.ToArray();
				var ascii = System.Text.Encoding.ASCII;
				var hasManifest = indexOf(bytes, ascii.GetBytes("jumb")) >= 0 && indexOf(bytes, ascii.GetBytes("c2pa")) >= 0;
				// A generative source is declared with the IPTC digital source type "trainedAlgorithmicMedia".
				var result = new C2paResult();
				result.SetState(hasManifest && indexOf(bytes, ascii.GetBytes("trainedAlgorithmicMedia")) >= 0, hasManifest ? claimGenerator(bytes) : null);
				return Json.Result(result);
			});
		}

		static int indexOf(byte[] data, byte[] pattern)
		{
			for (var i = 0; i + pattern.Length <= data.Length; i++)
				if (data.AsSpan(i, pattern.Length).SequenceEqual(pattern))
					return i;
			return -1;
		}

		/// <summary>The manifest's claim_generator text, as far as its first non-printable byte.</summary>
		static string claimGenerator(byte[] bytes)
		{
			var at = indexOf(bytes, System.Text.Encoding.ASCII.GetBytes("claim_generator"));
			if (at < 0)
				return null;
			var start = at + "claim_generator".Length;
			while (start < bytes.Length && (bytes[start] < 0x21 || bytes[start] > 0x7e || bytes[start] == (byte)'"' || bytes[start] == (byte)':'))
				start++;
			var end = start;
			while (end < bytes.Length && bytes[end] >= 0x20 && bytes[end] < 0x7f && bytes[end] != (byte)'"')
				end++;
			return System.Text.Encoding.ASCII.GetString(bytes, start, end - start);
		}

		static WebServiceResult mail(Store store, HttpContext http, string kind, string body)
		{
			var session = store.FindToken(http.Request.Headers["AuthToken"].FirstOrDefault());
			if (session == null)
				return new WebServiceResult().SetError(obsarioErrorCode.WsErrAuthTokenInvalid, "Authentication token not valid");
			var user = store.User(session.UserID);
			store.Mail(kind, user.ID, kind == "SendSupportMail" ? "support" : user.Mail, body);
			return new WebServiceResult();
		}

		static T withSession<T>(Store store, OBSARIOAuthentification auth, Func<Session, T> action) where T : WebServiceResult, new()
		{
			var session = store.FindToken(auth?.AuthentificationToken);
			if (session == null || !store.Devices.ContainsKey(session.DeviceUniqueID))
				return new T().SetError(obsarioErrorCode.WsErrAuthTokenInvalid, "Authentication token not valid");
			return action(session);
		}

		static List<TraductionModel> traductions(Store store, string culture)
		{
			var language = (culture ?? "en").Split('-')[0];
			// The seed gives each code its English text first, then its French one.
			return store.Seed.Traductions.Select(t => new TraductionModel
			{
				TradCode = t.Key,
				InitialTradCode = t.Key,
				LanguageCode = language,
				Value = t.Value.Skip(language == "fr" ? 1 : 0).FirstOrDefault() ?? t.Value.FirstOrDefault()
			}).ToList();
		}

		static string traductionsHash(Store store) =>
			Convert.ToHexString(SHA1.HashData(System.Text.Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(store.Seed.Traductions))));
	}

	/// <summary>Rates from the database's DeviseConversionRates: the latest on or before the date, direct or inverse.</summary>
	public static class ExchangeRates
	{
		public static decimal? Get(SQLiteConnection db, string from, string to, DateTime date)
		{
			if (string.Equals(from, to, StringComparison.OrdinalIgnoreCase))
				return 1m;
			long? id(string code) => db.FindWithQuery<Devise>("select * from Devises where Code = ? or CodeISO = ?", code, code)?.ID;
			var fromId = id(from);
			var toId = id(to);
			if (fromId == null || toId == null)
				return null;
			var direct = db.FindWithQuery<DeviseConversionRate>("select * from DeviseConversionRates where DeviseIDFrom = ? and DeviseIDTo = ? and Date <= ? order by Date desc", fromId, toId, date);
			if (direct != null)
				return direct.ConversionRate;
			var inverse = db.FindWithQuery<DeviseConversionRate>("select * from DeviseConversionRates where DeviseIDFrom = ? and DeviseIDTo = ? and Date <= ? order by Date desc", toId, fromId, date);
			return inverse != null && inverse.ConversionRate != 0 ? Math.Round(1 / inverse.ConversionRate, 6) : null;
		}
	}
}
