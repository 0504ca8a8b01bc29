/*
 * Static helpers that turn local SQLite card rows into card models and back, and that compute how
 * much of a card's limits its transactions have used. ToModel and Detail both add the card's
 * balance account and configuration to the card data. They look the configuration up by the card's
 * own Id, and Save writes it back under that same key so those lookups find it. Limits drops
 * transactions in refused statuses, then sums the absolute amounts since the start of the month,
 * the start of the week and today. Each method works on a connection passed in by the caller and
 * keeps no state of its own.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SQLite;
using obsario.Model;
using obsario.Mobile.Provider.DbEntities;

namespace obsario.Mobile.Provider
{
	/// <summary>
	/// Reads shared by the issued-card providers: a card with its balance account, its limits and
	/// what its transactions used of them. A card's configuration row has the card's Id.
	/// </summary>
	internal static class CardQueries
	{
		/// <summary>
		/// Transactions in these statuses are left out of Limits before any usage sum or
		/// last-transaction field is computed; the match is exact and case-sensitive.
		/// </summary>
		static readonly string[] refusedStatuses = { "Refused", "Cancelled", "Expired" };

		/// <summary>
		/// Returns null for a null card. A missing balance account or configuration leaves the
		/// fields copied from the card as they are.
		/// </summary>
		public static IssuedCardModel ToModel(SQLiteConnection db, IssuedCard card)
		{
			if (card == null)
				return null;
			var model = card.CopyTo<IssuedCardModel>();
			var balanceAccount = db.Find<BalanceAccount>(card.BalanceAccountId);
			if (balanceAccount != null)
			{
				model.AccountId = balanceAccount.AccountId;
				model.BalanceAccountName = balanceAccount.Name;
				model.LegalEntityId = balanceAccount.LegalEntityId;
				model.DeviseID = (int)balanceAccount.DeviseID;
				model.CurrencyIsoCode = balanceAccount.CurrencyIsoCode;
			}
			var configuration = db.Find<IssuedCardConfiguration>(card.Id);
			if (configuration != null)
			{
				// The configuration model starts from Empty with the row's UniqueID, and the row's
				// fields are then copied over it.
				model.IssuedCardConfiguration = IssuedCardConfigurationModel.Empty(configuration.UniqueID);
				EntityCopy.CopyInto(configuration, model.IssuedCardConfiguration);
			}
			return model;
		}

		/// <summary>
		/// An Id of 0 marks a new card, which gets the next free Id, a CreatedOn of now when it has
		/// none, and a fresh GUID when UniqueID is empty. Only the new Id is written back to the
		/// model; the CreatedOn and UniqueID filled in here stay on the returned row.
		/// </summary>
		public static IssuedCard Save(SQLiteConnection db, IssuedCardModel model)
		{
			var row = model.CopyTo<IssuedCard>();
			if (row.Id == 0)
			{
				row.Id = db.Next<IssuedCard>(c => c.Id);
				if (row.CreatedOn == default(DateTime))
					row.CreatedOn = DateTime.Now;
				if (string.IsNullOrEmpty(row.UniqueID))
					row.UniqueID = Guid.NewGuid().ToString();
				db.Insert(row);
				model.Id = row.Id;
			}
			else
				db.Update(row);
			if (model.IssuedCardConfiguration != null)
			{
				var configuration = model.IssuedCardConfiguration.CopyTo<IssuedCardConfiguration>();
				// The configuration row takes the card's Id so that ToModel, Limits and Detail
				// find it. InsertOrReplace lets repeated saves overwrite it.
				configuration.Id = row.Id;
				db.InsertOrReplace(configuration);
			}
			return row;
		}

		/// <summary>
		/// Counts a transaction by its authorization date, or by its creation date when it has
		/// none. Amounts are summed as absolute values, so a -20 and a 50 add up to 70.
		/// </summary>
		static decimal used(List<CardTransaction> transactions, DateTime from)
		{
			return transactions.Where(t => (t.AuthorizationDate ?? t.CreationDate) >= from).Sum(t => Math.Abs(t.Amount));
		}

		/// <summary>
		/// Returns null when the card does not exist. With no configuration row, the monthly limit
		/// becomes 0 while the other limits stay null.
		/// </summary>
		public static IssuedCardLimitsModel Limits(SQLiteConnection db, int cardId)
		{
			var card = db.Find<IssuedCard>(cardId);
			if (card == null)
				return null;
			var configuration = db.Find<IssuedCardConfiguration>(cardId);
			// The status filter runs in memory, after the card's transactions have been read.
			var transactions = db.Table<CardTransaction>().Where(t => t.IssuedCardId == cardId).ToList()
				.Where(t => !refusedStatuses.Contains(t.Status)).ToList();
			// The week starts on Monday: (DayOfWeek + 6) % 7 is the number of days back to it. On
			// a Wednesday (3) that is 2 days back, and on a Sunday (0) it is 6.
			var today = DateTime.Today;
			// The last transaction is the latest one by the same date that the usage sums use,
			// among the non-refused transactions only.
			var last = transactions.OrderByDescending(t => t.AuthorizationDate ?? t.CreationDate).FirstOrDefault();
			var balanceAccount = db.Find<BalanceAccount>(card.BalanceAccountId);
			return new IssuedCardLimitsModel()
			{
				MonthlyLimit = configuration?.MonthlyLimit ?? 0m,
				WeeklyLimit = configuration?.WeeklyLimit,
				DailyLimit = configuration?.DailyLimit,
				PerTransactionLimit = configuration?.PerTransactionLimit,
				MonthlyUsed = used(transactions, new DateTime(today.Year, today.Month, 1)),
				WeeklyUsed = used(transactions, today.AddDays(-(((int)today.DayOfWeek + 6) % 7))),
				DailyUsed = used(transactions, today),
				LastTransactionLabel = last?.MerchantName ?? last?.Description,
				LastTransactionAmount = last?.Amount,
				LastTransactionDeviseSigle = last != null ? db.Find<Devise>(last.DeviseID)?.Sigle : null,
				LastTransactionDate = last?.AuthorizationDate ?? last?.CreationDate,
				Sigle = balanceAccount != null ? db.Find<Devise>(balanceAccount.DeviseID)?.Sigle : null,
			};
		}

		public static IssuedCardDetail Detail(SQLiteConnection db, IssuedCard card)
		{
			if (card == null)
				return null;
			var holder = db.Find<User>(card.CardHolderId);
			var modifier = card.StatusModifiedById != null ? db.Find<User>(card.StatusModifiedById.Value) : null;
			var configuration = db.Find<IssuedCardConfiguration>(card.Id);
			var balanceAccount = db.Find<BalanceAccount>(card.BalanceAccountId);
			var paymentMethod = card.PaymentMethodId != null ? db.Find<AxeValeur>(card.PaymentMethodId.Value) : null;
			// The action flags come from exact status strings. Active allows suspend, close and
			// revealing the PAN and PIN; Suspended allows reactivate and close; Created or Ordered
			// allows cancel and first activation.
			return new IssuedCardDetail()
			{
				Id = card.Id,
				ExternalId = card.CardExternalId,
				PaymentMethodId = card.PaymentMethodId,
				Type = card.CardType,
				Status = card.Status,
				LastFour = card.LastFour,
				CreatedOn = card.CreatedOn,
				ExpireOn = card.ExpirationDate,
				LastTransactionOn = card.LastTransaction,
				CardHolderFirstName = holder?.FirstName,
				CardHolderLastName = holder?.LastName,
				CardHolderEmail = holder?.Mail,
				CardHolderAvatarId = holder?.AvatarID,
				StatusModifiedByFirstName = modifier?.FirstName,
				StatusModifiedByLastName = modifier?.LastName,
				CardHolderLegalEntity = balanceAccount?.Name,
				AllowInternet = configuration?.AllowInternet ?? false,
				AllowForeignCurrency = configuration?.AllowForeignCurrency ?? false,
				AllowWithdrawal = configuration?.AllowWithdrawal ?? false,
				AllowChangeLimit = configuration?.AllowChangeLimit ?? false,
				IsLocked = card.IsLocked,
				IsConfigured = card.AuthenticationConfigured ?? false,
				CanSuspend = card.Status == "Active",
				CanReactivate = card.Status == "Suspended",
				CanClose = card.Status == "Active" || card.Status == "Suspended",
				CanCancel = card.Status == "Created" || card.Status == "Ordered",
				CanFirstActivate = card.Status == "Created" || card.Status == "Ordered",
				CanRevealPan = card.Status == "Active",
				CanRevealPin = card.Status == "Active",
				StatusReason = card.StatusReason,
				PaymentMethodName = paymentMethod?.TradCode,
				TrackingNumber = card.TrackingNumber,
				ShippingMethod = card.ShippingMethod,
				ShippingDate = card.ShippingDate,
			};
		}
	}
}
