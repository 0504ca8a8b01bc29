// Stands in for the backend's card issuing and MFA web routes (under /app/api): the signed-in
// user's cards with their limits, suspend / reactivate / activate, limit increase requests and their
// approval by the manager, and the one-time codes that verify a device before the card screens.
// Card changes are made on the holder's database and reach the app at the next sync; a limit increase
// request is mailed and pushed as a notification to the holder's manager.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Routing;
using Newtonsoft.Json.Linq;
using obsario.Mobile.Provider.DbEntities;
using SQLite;

namespace obsario.Server
{
	/// <summary>
	/// Routes built on cards(), and also reveal() and the two authentication routes, require a user
	/// under MFA to send an X-OBSARIO-Mfa-Token header. For such a user, mobile-request issues that
	/// 15-minute token only after mobile-validate has matched the six-digit code that sendCode
	/// recorded as a mail. Reads use a connection opened on the holder's database for each request.
	/// Writes dispose that connection first and pass SQL lines to store.Change. The MFA tokens and
	/// the RSA reveal key live only in this process's memory. Manager routes find requests by
	/// scanning the databases of the account users whose ManagerID is the manager's.
	/// </summary>
	public static class CardApi
	{
		const string MfaHeader = "X-OBSARIO-Mfa-Token";
		static readonly Dictionary<string, (int user, DateTime expires)> mfaTokens = new Dictionary<string, (int, DateTime)>();

		public static void Map(IEndpointRouteBuilder root, Store store)
		{
			var api = root.MapGroup("/app/api");

			// ---- MFA: a code is "sent" (recorded as a mail); once the device has given it back, the request
			// the app makes after the fingerprint gets the token the card routes require.
			api.MapPost("/security/mfa/mobile-request", (HttpContext http) => WebAppApi.withBody(http, store, (user, body) =>
			{
				var uid = (string)body["DeviceUniqueId"];
				if (uid == null || !store.Devices.TryGetValue(uid, out var device) || device.UserID != user.ID)
					return Json.Result(new { IsSuccess = false, Error = "MFA_UNKNOWN_DEVICE" });
				if (user.Mfa && !device.MfaVerified)
					return Json.Result(new { IsSuccess = false, Error = "MFA_REQUIRED" });
				var token = Guid.NewGuid().ToString("N");
				var expires = DateTime.UtcNow.AddMinutes(15);
				mfaTokens[token] = (user.ID, expires);
				return Json.Result(new { IsSuccess = true, Token = token, ExpireOn = expires });
			}));
			api.MapPost("/security/mfa/verified-mobile-request", (HttpContext http) => WebAppApi.withBody(http, store, (user, body) => sendCode(store, user, (string)body["DeviceUniqueId"])));
			api.MapPost("/security/mfa/verified-mobile-resend-request", (HttpContext http) => WebAppApi.withBody(http, store, (user, body) => sendCode(store, user, (string)body["DeviceUniqueId"])));
			api.MapPost("/security/mfa/mobile-validate", (HttpContext http) => WebAppApi.withBody(http, store, (user, body) =>
			{
				var uid = (string)body["DeviceUniqueId"];
				if (uid == null || !store.Devices.TryGetValue(uid, out var device) || device.UserID != user.ID || device.MfaCode == null || device.MfaCode != (string)body["Code"])
					return Json.Result(new { IsSuccess = false, Error = "MFA_INVALID_CODE" });
				device.MfaCode = null;
				device.MfaVerified = true;
				return Json.Result(new { IsSuccess = true });
			}));
			api.MapGet("/security/mfa/is-mobile-verified/{deviceId}", (HttpContext http, string deviceId) => WebAppApi.signedIn(http, store, user =>
			{
				var verified = !user.Mfa || mfaValid(http, user);
				return Json.Result(new { IsSuccess = verified, Error = verified ? null : "MFA_REQUIRED" });
			}));

			// ---- my cards
			api.MapGet("/card-issuing/my-cards", (HttpContext http) => cards(http, store, (user, db) =>
				Json.Result(db.Query<IssuedCard>("select * from IssuedCards where CardHolderId = ?", user.ID).Select(c => detail(db, c)).ToList())));

			api.MapGet("/card-issuing/my-cards/{id:int}", (HttpContext http, int id) => cards(http, store, (user, db) =>
				own(db, user, id) is IssuedCard c ? Json.Result(detail(db, c)) : Results.NotFound()));

			api.MapGet("/card-issuing/my-cards/{id:int}/limits", (HttpContext http, int id) => cards(http, store, (user, db) =>
				own(db, user, id) is IssuedCard c ? Json.Result(limits(db, c)) : Results.NotFound()));

			api.MapGet("/card-issuing/my-cards/balance-accounts/balance", (HttpContext http) => cards(http, store, (user, db) =>
				// What is left of the month's limits on the balance account's cards.
				Json.Result(db.Query<IssuedCard>("select * from IssuedCards where CardHolderId = ?", user.ID).GroupBy(c => c.BalanceAccountId)
					.Select(g => new { Id = g.Key, Balance = g.Select(c => limits(db, c)).Sum(l => l["MonthlyLimit"].Value<decimal>() - l["MonthlyUsed"].Value<decimal>()) }).ToList())));

			api.MapPost("/card-issuing/my-cards/{id:int}/suspend", (HttpContext http, int id) => cards(http, store, (user, db) =>
				setStatus(store, db, user, id, new[] { "Activated" }, "Suspended")));
			api.MapPost("/card-issuing/my-cards/{id:int}/reactivate", (HttpContext http, int id) => cards(http, store, (user, db) =>
				setStatus(store, db, user, id, new[] { "Suspended" }, "Activated")));
			api.MapPost("/card-issuing/my-cards/{id:int}/activate", (HttpContext http, int id) => cards(http, store, (user, db) =>
				setStatus(store, db, user, id, new[] { "Ordered", "Created" }, "Activated")));

			// ---- PAN / PIN reveal: the app sends an AES key encrypted with the public key handed out here;
			// the PAN comes back AES-CBC encrypted (zero IV), the PIN as an ISO 9564 format 4 block.
			api.MapGet("/card-issuing/my-cards/public-key/{kind}", (HttpContext http, string kind) => cards(http, store, (user, db) =>
				kind == "pan" || kind == "pin" ? Json.Result(new { PublicKey = Convert.ToBase64String(revealKey.ExportSubjectPublicKeyInfo()) }) : Results.NotFound()));

			api.MapPost("/card-issuing/my-cards/{id:int}/reveal-pan", (HttpContext http, int id) => WebAppApi.withBody(http, store, (user, body) =>
				reveal(http, store, user, id, body, (secret, card, key) =>
				{
					var json = Newtonsoft.Json.JsonConvert.SerializeObject(new
					{
						pan = secret.Pan, cvc = secret.Cvc,
						expiration = new { month = card.ExpirationDate?.ToString("MM"), year = card.ExpirationDate?.ToString("yyyy") }
					});
					var bytes = System.Text.Encoding.UTF8.GetBytes(json).ToList();
					while (bytes.Count % 16 != 0)
						bytes.Add(0x10);
					using var aes = Aes.Create();
					aes.Key = key;
					return new { IsSuccess = true, EncryptedData = Convert.ToHexString(aes.EncryptCbc(bytes.ToArray(), new byte[16], PaddingMode.None)) };
				})));

			api.MapPost("/card-issuing/my-cards/{id:int}/reveal-pin", (HttpContext http, int id) => WebAppApi.withBody(http, store, (user, body) =>
				reveal(http, store, user, id, body, pin: true, answer: (secret, card, key) =>
				{
					using var aes = Aes.Create();
					aes.Key = key;
					var token = secret.Pan;
					var random = Convert.ToHexString(RandomNumberGenerator.GetBytes(8));
					var plain = Convert.FromHexString(("4" + secret.Pin.Length.ToString("X") + secret.Pin).PadRight(16, 'A') + random);
					var intermediate = aes.EncryptEcb(plain, PaddingMode.None);
					var panBlock = Convert.FromHexString(("4" + token).PadRight(32, '0'));
					var mixed = intermediate.Select((b, i) => (byte)(b ^ panBlock[i])).ToArray();
					return new { IsSuccess = true, EncryptedPinBlock = Convert.ToHexString(aes.EncryptEcb(mixed, PaddingMode.None)), Token = token };
				})));

			api.MapPost("/card-issuing/my-cards/{id:int}/check-last-four-number", (HttpContext http, int id) => WebAppApi.withBody(http, store, (user, body) =>
			{
				using var db = store.Open(user.ID);
				return own(db, user, id) is IssuedCard c ? Json.Result(c.LastFour == (string)body["lastFourNumber"]) : Results.NotFound();
			}));

			// ---- the card's online payment authentication (3-D Secure): a password and the phone the codes go to.
			foreach (var (route, reconfigure) in new[] { ("authentication", false), ("authentication/reconfigure", true) })
				api.MapPost("/card-issuing/my-cards/{id:int}/" + route, (HttpContext http, int id) => WebAppApi.withBody(http, store, (user, body) =>
				{
					if (user.Mfa && !mfaValid(http, user))
						return Json.Failure("MFA_REQUIRED");
					using var db = store.Open(user.ID);
					var card = own(db, user, id);
					if (card == null)
						return Results.NotFound();
					var password = (string)body["Password"] ?? "";
					var phone = ((string)body["Phone"] ?? "").Replace(" ", "");
					string error = (card.AuthenticationConfigured == true) != reconfigure ? (reconfigure ? "AUTHENTICATION_NOT_CONFIGURED" : "AUTHENTICATION_ALREADY_CONFIGURED")
						: password.Length < 8 || !password.Any(char.IsLetter) || !password.Any(char.IsDigit) ? "INVALID_PASSWORD"
						: phone.Length < 8 || phone[0] != '+' || !phone.Skip(1).All(char.IsDigit) ? "INVALID_PHONE"
						: null;
					if (error != null)
						return Json.Result(new { IsSuccess = false, ErrorCode = error });
					db.Dispose();
					store.Change(user.ID, new List<obsario.Sync.SqlLine>
					{
						Store.Line("update [IssuedCards] set AuthenticationConfigured = 1, AuthenticationMethod = ? where Id = ?", "PasswordAndPhone", id)
					});
					return Json.Result(new { IsSuccess = true });
				}));

			// ---- limit increase requests
			api.MapPost("/card-issuing/increase-limit-request", (HttpContext http) => WebAppApi.withBody(http, store, (user, body) =>
			{
				using var db = store.Open(user.ID);
				var card = own(db, user, (int)body["IssuedCardId"]);
				if (card == null)
					return Json.Result(new { success = false });
				var configuration = configurationOf(db, card);
				var id = Store.ServerId(db, "IssuedCardLimitIncreaseRequests", "Id");
				var line = Store.Line("insert into [IssuedCardLimitIncreaseRequests] (Id, Comment, Status, RequestDate, DailyLimit, WeeklyLimit, MonthlyLimit, PerTransactionLimit, CardHolderID, IssuedCardId, DailyLimitInit, WeeklyLimitInit, MonthlyLimitInit, PerTransactionLimitInit) values (?, ?, 'Waiting', ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?)",
					id, (string)body["Comment"], DateTime.Now, (decimal?)body["DailyLimit"], (decimal?)body["WeeklyLimit"], (decimal?)body["MonthlyLimit"], (decimal?)body["PerTransactionLimit"],
					user.ID, card.Id, configuration?.DailyLimit, configuration?.WeeklyLimit, configuration?.MonthlyLimit, configuration?.PerTransactionLimit);
				db.Dispose();
				store.Change(user.ID, new List<obsario.Sync.SqlLine> { line });
				if (user.ManagerID is int manager)
				{
					store.Mail("IncreaseLimitRequest", manager, store.User(manager)?.Mail, $"{user.FirstName} {user.LastName} asks for higher card limits");
					store.Push(manager, new Dictionary<string, string>
					{
						["Type"] = nameof(obsario.Model.Services.PushMessageType.Notification), ["Title"] = "Card limit increase request",
						["Text"] = $"{user.FirstName} {user.LastName} asks for higher card limits", ["NotificationType"] = obsario.Model.Models.PushNotifications.MobilePushNotificationType.CardIssuingIncreaseLimitRequested
					});
				}
				return Json.Result(new { success = true });
			}));

			api.MapGet("/card-issuing/increase-limit-request/for-manager", (HttpContext http) => WebAppApi.signedIn(http, store, user =>
			{
				var statuses = http.Request.Query["statuses"].ToArray();
				// The newest first unless sortReverse says otherwise.
				var items = new List<JObject>();
				foreach (var holder in store.AccountUsers(user.AccountID).Where(u => u.ManagerID == user.ID))
					using (var db = store.Open(holder.ID))
						foreach (var r in db.Query<IssuedCardLimitIncreaseRequest>("select * from IssuedCardLimitIncreaseRequests where CardHolderID = ?", holder.ID))
							if (statuses.Length == 0 || statuses.Contains(r.Status))
								items.Add(new JObject
								{
									["Id"] = r.Id, ["Status"] = r.Status, ["RequestDate"] = r.RequestDate, ["CardHolderFirstName"] = holder.FirstName,
									["CardHolderLastName"] = holder.LastName, ["CardHolderEmail"] = holder.Mail, ["LastFour"] = db.Find<IssuedCard>(r.IssuedCardId)?.LastFour ?? ""
								});
				var sorted = items.OrderByDescending(i => (DateTime)i["RequestDate"]).ToList();
				if (http.Request.Query["sortReverse"] == "True")
					sorted.Reverse();
				return Json.Result(sorted);
			}));

			api.MapGet("/card-issuing/increase-limit-request/{id:int}", (HttpContext http, int id) => WebAppApi.signedIn(http, store, user =>
			{
				var (db, holder, request) = findRequest(store, user, id);
				if (db == null)
					return Results.NotFound();
				using (db)
					return Json.Result(new JObject
					{
						["Id"] = request.Id, ["IssuedCardId"] = request.IssuedCardId, ["Status"] = request.Status, ["Comment"] = request.Comment, ["RefusedComment"] = request.RefusedComment,
						["DailyLimitInit"] = request.DailyLimitInit, ["DailyLimitRequested"] = request.DailyLimit, ["DailyLimitValidated"] = request.DailyLimitValidated,
						["WeeklyLimitInit"] = request.WeeklyLimitInit, ["WeeklyLimitRequested"] = request.WeeklyLimit, ["WeeklyLimitValidated"] = request.WeeklyLimitValidated,
						["MonthlyLimitInit"] = request.MonthlyLimitInit, ["MonthlyLimitRequested"] = request.MonthlyLimit, ["MonthlyLimitValidated"] = request.MonthlyLimitValidated,
						["PerTransactionLimitInit"] = request.PerTransactionLimitInit, ["PerTransactionLimitRequested"] = request.PerTransactionLimit, ["PerTransactionLimitValidated"] = request.PerTransactionLimitValidated,
						["Sigle"] = db.Find<Devise>(db.FindWithQuery<User>("select * from Entities_User where ID = ?", holder.ID)?.DeviseID ?? 0)?.Sigle
					});
			}));

			api.MapPost("/card-issuing/increase-limit-request/validate-increase-limit-request", (HttpContext http) => WebAppApi.withBody(http, store, (user, body) =>
				decide(store, user, body, approve: true)));
			api.MapPost("/card-issuing/increase-limit-request/refuse-increase-limit-request", (HttpContext http) => WebAppApi.withBody(http, store, (user, body) =>
				decide(store, user, body, approve: false)));
		}

		static readonly RSA revealKey = RSA.Create(2048);

		/// <summary>A card's PAN or PIN, for an activated card; a physical card's PIN also before its first activation, which shows it.</summary>
		static IResult reveal(HttpContext http, Store store, ServerUser user, int id, JObject body, Func<CardSecret, IssuedCard, byte[], object> answer, bool pin = false)
		{
			if (user.Mfa && !mfaValid(http, user))
				return Json.Failure("MFA_REQUIRED");
			using var db = store.Open(user.ID);
			var card = own(db, user, id);
			var secret = store.Seed.Cards.FirstOrDefault(c => c.IssuedCardId == id);
			if (card == null || secret == null || card.CardExternalId != (string)body["PaymentInstrumentId"])
				return Json.Result(new { IsSuccess = false, ErrorCode = "CARD_NOT_FOUND" });
			if (card.Status != "Activated" && !(pin && card.Status == "Ordered" && card.CardType == "Physical"))
				return Json.Result(new { IsSuccess = false, ErrorCode = "CARD_NOT_ACTIVE" });
			byte[] key;
			try
			{
				key = revealKey.Decrypt(Convert.FromHexString((string)body["EncryptedKey"] ?? ""), RSAEncryptionPadding.Pkcs1);
			}
			catch (Exception ex) when (ex is CryptographicException || ex is FormatException)
			{
				return Json.Result(new { IsSuccess = false, ErrorCode = "INVALID_KEY" });
			}
			return Json.Result(answer(secret, card, key));
		}

		static IResult sendCode(Store store, ServerUser user, string deviceUid)
		{
			if (deviceUid == null || !store.Devices.TryGetValue(deviceUid, out var device) || device.UserID != user.ID)
				return Json.Result(new { IsSuccess = false, Error = "MFA_UNKNOWN_DEVICE" });
			device.MfaCode = RandomNumberGenerator.GetInt32(0, 1000000).ToString("D6");
			store.Mail("MfaCode", user.ID, user.Mail, device.MfaCode);
			return Json.Result(new { IsSuccess = true });
		}

		static bool mfaValid(HttpContext http, ServerUser user)
		{
			var token = (string)http.Request.Headers[MfaHeader];
			return token != null && mfaTokens.TryGetValue(token, out var t) && t.user == user.ID && t.expires > DateTime.UtcNow;
		}

		/// <summary>The card routes: signed in, and for a user under MFA, with a valid MFA token.</summary>
		static IResult cards(HttpContext http, Store store, Func<ServerUser, SQLiteConnection, IResult> action) => WebAppApi.signedIn(http, store, user =>
		{
			if (user.Mfa && !mfaValid(http, user))
				return Json.Failure("MFA_REQUIRED");
			using var db = store.Open(user.ID);
			return action(user, db);
		});

		static IssuedCard own(SQLiteConnection db, ServerUser user, int id) =>
			db.FindWithQuery<IssuedCard>("select * from IssuedCards where Id = ? and CardHolderId = ?", id, user.ID);

		static IResult setStatus(Store store, SQLiteConnection db, ServerUser user, int id, string[] from, string to)
		{
			var card = own(db, user, id);
			if (card == null)
				return Results.NotFound();
			if (!from.Contains(card.Status))
				return Json.Result(new { IssuedCardId = id, IsSuccess = false, Error = $"The card is {card.Status}" });
			db.Dispose();
			store.Change(user.ID, new List<obsario.Sync.SqlLine>
			{
				Store.Line("update [IssuedCards] set Status = ?, StatusModifiedById = ? where Id = ?", to, user.ID, id)
			});
			return Json.Result(new { IssuedCardId = id, IsSuccess = true });
		}

		/// <summary>The card as the list (IssuedCardListDetail) and the card screen (IssuedCardDetail) read it.</summary>
		static JObject detail(SQLiteConnection db, IssuedCard c)
		{
			var holder = db.FindWithQuery<User>("select * from Entities_User where ID = ?", c.CardHolderId);
			var modifiedBy = c.StatusModifiedById == null ? null : db.FindWithQuery<User>("select * from Entities_User where ID = ?", c.StatusModifiedById);
			var configuration = configurationOf(db, c);
			var paymentMethod = c.PaymentMethodId == null ? null : db.Find<AxeValeur>(c.PaymentMethodId.Value);
			return new JObject
			{
				["Id"] = c.Id, ["PaymentInstrumentId"] = c.CardExternalId, ["ExternalId"] = c.CardExternalId, ["BalanceAccountId"] = c.BalanceAccountId,
				["Type"] = c.CardType, ["Status"] = c.Status, ["StatusReason"] = c.StatusReason, ["NumberRaw"] = c.LastFourNumber, ["LastFour"] = c.LastFour ?? "",
				["CreatedOn"] = c.CreatedOn, ["ExpireOn"] = c.ExpirationDate, ["LastTransactionOn"] = c.LastTransaction,
				["CardHolderFirstName"] = holder?.FirstName, ["CardHolderLastName"] = holder?.LastName, ["CardHolderEmail"] = holder?.Mail, ["CardHolderAvatarId"] = holder?.AvatarID,
				["StatusModifiedByFirstName"] = modifiedBy?.FirstName, ["StatusModifiedByLastName"] = modifiedBy?.LastName,
				["IsLocked"] = c.IsLocked, ["AuthenticationConfigured"] = c.AuthenticationConfigured, ["IsConfigured"] = c.AuthenticationConfigured == true,
				["CanSuspend"] = c.Status == "Activated", ["CanReactivate"] = c.Status == "Suspended",
				["CanFirstActivate"] = (c.Status == "Ordered" && c.CardType == "Physical") || (c.Status == "Created" && (c.CardType == "Virtual" || c.CardType == "VirtualUnique") && configuration?.AllowInternet == true),
				["CanRevealPan"] = c.Status == "Activated", ["CanRevealPin"] = c.Status == "Activated" && c.CardType == "Physical",
				["CanBeConfiguredWithActivation"] = c.AuthenticationConfigured != true && configuration?.AllowInternet == true && c.Status == "Ordered" && c.CardType == "Physical",
				["AllowInternet"] = configuration?.AllowInternet ?? false, ["AllowForeignCurrency"] = configuration?.AllowForeignCurrency ?? false,
				["AllowWithdrawal"] = configuration?.AllowWithdrawal ?? false, ["AllowChangeLimit"] = configuration?.AllowChangeLimit ?? false,
				["CurrencySymbol"] = db.Find<Devise>(holder?.DeviseID ?? 0)?.Sigle, ["PaymentMethodId"] = c.PaymentMethodId, ["PaymentMethodID"] = c.PaymentMethodId,
				["PaymentMethodName"] = paymentMethod?.TradCode, ["TrackingNumber"] = c.TrackingNumber, ["ShippingMethod"] = c.ShippingMethod, ["ShippingDate"] = c.ShippingDate,
				["Limits"] = limits(db, c)
			};
		}

		/// <summary>The card's configured limits and what its transactions used this day, week and month.</summary>
		static JObject limits(SQLiteConnection db, IssuedCard c)
		{
			var configuration = configurationOf(db, c);
			var today = DateTime.Today;
			decimal used(DateTime from) => db.ExecuteScalar<decimal>("select coalesce(sum(Amount), 0) from CardTransactions where IssuedCardId = ? and coalesce(AuthorizationDate, CreationDate) >= ?", c.Id, from);
			var last = db.FindWithQuery<CardTransaction>("select * from CardTransactions where IssuedCardId = ? order by coalesce(AuthorizationDate, CreationDate) desc", c.Id);
			var holderDevise = db.ExecuteScalar<long>("select DeviseID from Entities_User where ID = ?", c.CardHolderId);
			return new JObject
			{
				["LastTransactionLabel"] = last?.MerchantName ?? last?.Description, ["LastTransactionAmount"] = last?.Amount,
				["LastTransactionDate"] = last?.AuthorizationDate ?? last?.CreationDate, ["LastTransactionDeviseSigle"] = last == null ? null : db.Find<Devise>(last.DeviseID)?.Sigle,
				["Sigle"] = db.Find<Devise>(holderDevise)?.Sigle,
				["MonthlyLimit"] = configuration?.MonthlyLimit ?? 0, ["WeeklyLimit"] = configuration?.WeeklyLimit, ["DailyLimit"] = configuration?.DailyLimit,
				["PerTransactionLimit"] = configuration?.PerTransactionLimit,
				["MonthlyUsed"] = used(new DateTime(today.Year, today.Month, 1)), ["WeeklyUsed"] = used(today.AddDays(-(((int)today.DayOfWeek + 6) % 7))), ["DailyUsed"] = used(today)
			};
		}

		/// <summary>The card's configuration: the one sharing its UniqueID (the seed pairs them so).</summary>
		static IssuedCardConfiguration configurationOf(SQLiteConnection db, IssuedCard card) =>
			db.FindWithQuery<IssuedCardConfiguration>("select * from IssuedCardConfigurations where UniqueID = ?", card.UniqueID);

		static (SQLiteConnection, ServerUser, IssuedCardLimitIncreaseRequest) findRequest(Store store, ServerUser manager, int id)
		{
			foreach (var holder in store.AccountUsers(manager.AccountID).Where(u => u.ManagerID == manager.ID || u.ID == manager.ID))
			{
				var db = store.Open(holder.ID);
				var request = db.Find<IssuedCardLimitIncreaseRequest>(id);
				if (request != null && request.CardHolderID == holder.ID)
					return (db, holder, request);
				db.Dispose();
			}
			return (null, null, null);
		}

		/// <summary>The manager's answer: an approval raises the card's limits to the approved values.</summary>
		static IResult decide(Store store, ServerUser manager, JObject body, bool approve)
		{
			var (db, holder, request) = findRequest(store, manager, (int)body["Id"]);
			if (db == null || holder.ID == manager.ID || request.Status != "Waiting")
			{
				db?.Dispose();
				return Json.Result(new { success = false });
			}
			var now = DateTime.Now;
			var lines = new List<obsario.Sync.SqlLine>();
			if (approve)
			{
				decimal? value(string name, decimal? requested) => (decimal?)body[name] ?? requested;
				var card = db.Find<IssuedCard>(request.IssuedCardId);
				var configuration = card == null ? null : configurationOf(db, card);
				lines.Add(Store.Line("update [IssuedCardLimitIncreaseRequests] set Status = 'Validated', ApprovingUserID = ?, RequestValidatedDate = ?, DailyLimitValidated = ?, WeeklyLimitValidated = ?, MonthlyLimitValidated = ?, PerTransactionLimitValidated = ? where Id = ?",
					manager.ID, now, value("DailyLimit", request.DailyLimit), value("WeeklyLimit", request.WeeklyLimit), value("MonthlyLimit", request.MonthlyLimit), value("PerTransactionLimit", request.PerTransactionLimit), request.Id));
				if (configuration != null)
					lines.Add(Store.Line("update [IssuedCardConfigurations] set DailyLimit = coalesce(?, DailyLimit), WeeklyLimit = coalesce(?, WeeklyLimit), MonthlyLimit = coalesce(?, MonthlyLimit), PerTransactionLimit = coalesce(?, PerTransactionLimit) where Id = ?",
						value("DailyLimit", request.DailyLimit), value("WeeklyLimit", request.WeeklyLimit), value("MonthlyLimit", request.MonthlyLimit), value("PerTransactionLimit", request.PerTransactionLimit), configuration.Id));
			}
			else
				lines.Add(Store.Line("update [IssuedCardLimitIncreaseRequests] set Status = 'Refused', ApprovingUserID = ?, RequestRefusedDate = ?, RefusedComment = ? where Id = ?", manager.ID, now, (string)body["RefusedComment"], request.Id));
			db.Dispose();
			store.Change(holder.ID, lines);
			store.Mail(approve ? "IncreaseLimitApproved" : "IncreaseLimitRefused", holder.ID, holder.Mail, (string)body["RefusedComment"] ?? "");
			return Json.Result(new { success = true });
		}
	}
}
