/*
 * Queries and saves issued cards. cardsFor loads the cards of the connected user's account by
 * joining each card to its balance account, then narrows them in memory by legal entity, holders,
 * types, statuses and a search text. The count and the paged list both start from it. Single-card
 * lookups read by id or external ids and pass the row, or null when none qualifies, to
 * CardQueries.ToModel; saves go through CardQueries.Save.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using obsario.Model;
using obsario.Mobile.Provider.DbEntities;

namespace obsario.Mobile.Provider
{
	/// <summary>
	/// Issued cards on the IssuedCards / IssuedCardConfigurations tables.
	/// </summary>
	public partial class IssuedCardProvider
	{
		/// <summary>
		/// Statuses GetNotBlockedIssuedCardAsync refuses; the in-memory comparison is ordinal, so
		/// any status outside these five, or spelled with other casing, counts as not blocked.
		/// </summary>
		static readonly string[] blockedStatuses = { "Closed", "Lost", "Stolen", "Cancelled", "Blocked" };

		List<IssuedCard> cardsFor(IssuedCardQueryOptions queryOptions)
		{
			var db = dbProvider.Get();
			// Only the account filter runs in SQL; every other filter below works on the loaded
			// list.
			var cards = db.Query<IssuedCard>("select c.* from IssuedCards c inner join BalanceAccounts b on b.Id = c.BalanceAccountId where b.AccountId = ?", connectedUser.AccountID);
			// Each card's balance account is looked up for this test, and a card whose balance
			// account row is missing is dropped.
			if (queryOptions?.LegalEntityId != null)
				cards = cards.Where(c => db.Find<BalanceAccount>(c.BalanceAccountId)?.LegalEntityId == queryOptions.LegalEntityId).ToList();
			if (queryOptions?.CardHolderIds?.Any() == true)
				cards = cards.Where(c => queryOptions.CardHolderIds.Contains(c.CardHolderId)).ToList();
			if (queryOptions?.CardTypes?.Any() == true)
				cards = cards.Where(c => queryOptions.CardTypes.Contains(c.CardType)).ToList();
			if (queryOptions?.CardStatuses?.Any() == true)
				cards = cards.Where(c => queryOptions.CardStatuses.Contains(c.Status)).ToList();
			// The search text is lowercased and matched as a substring of the lowercased holder
			// name or of LastFour, so "dup" finds "Dupont" and "12" finds a card ending 1234; null
			// fields count as empty.
			if (!string.IsNullOrEmpty(queryOptions?.Predicate))
			{
				var predicate = queryOptions.Predicate.ToLower();
				cards = cards.Where(c => (c.CardHolderName ?? string.Empty).ToLower().Contains(predicate) || (c.LastFour ?? string.Empty).Contains(predicate)).ToList();
			}
			return cards;
		}

		public Task<int> CountCardsForAccountAsync(IssuedCardQueryOptions queryOptions)
		{
			return Task.FromResult(cardsFor(queryOptions).Count);
		}

		public Task<List<IssuedCardItem>> GetCardsForAccountAsync(IssuedCardQueryOptions queryOptions)
		{
			var db = dbProvider.Get();
			IEnumerable<IssuedCard> cards = cardsFor(queryOptions).OrderByDescending(c => c.CreatedOn);
			// Zero-based paging after newest-first ordering by CreatedOn: Page 1 with PageSize 20
			// returns cards 21 to 40, and without PageSize all cards come back.
			if (queryOptions?.PageSize != null)
				cards = cards.Skip((queryOptions.Page ?? 0) * queryOptions.PageSize.Value).Take(queryOptions.PageSize.Value);
			return Task.FromResult(cards.Select(c =>
			{
				var holder = db.Find<User>(c.CardHolderId);
				// One Limits call supplies the limits, the used amounts and the currency symbol
				// shown with the balance account name.
				var limits = CardQueries.Limits(db, c.Id);
				var line = new IssuedCardLineResponseModel()
				{
					Id = c.Id,
					Status = c.Status,
					CardType = c.CardType,
					ExpirationDate = c.ExpirationDate,
					LastFourNumber = c.LastFourNumber,
					LastTransactionOn = c.LastTransaction,
					MonthlyLimit = limits.MonthlyLimit,
					WeeklyLimit = limits.WeeklyLimit,
					CardHolder = new IssuedCardLineCardHolder() { FirstName = holder?.FirstName, LastName = holder?.LastName, Mail = holder?.Mail, AvatarId = holder?.AvatarID },
					BalanceAccount = new IssuedCardLineBalanceAccount() { Name = db.Find<BalanceAccount>(c.BalanceAccountId)?.Name, CurrencySymbol = limits.Sigle },
				};
				return IssuedCardItem.Build(line, new IssuedCardItemLimitsModel() { MonthlyUsed = limits.MonthlyUsed, WeeklyUsed = limits.WeeklyUsed });
			}).ToList());
		}

		public Task CreateIssuedCardAsync(IssuedCardModel issuedCardModel)
		{
			CardQueries.Save(dbProvider.Get(), issuedCardModel);
			return Task.CompletedTask;
		}

		public Task<IssuedCardModel> UpdateIssuedCardAsync(IssuedCardModel issuedCardModel)
		{
			var db = dbProvider.Get();
			// The row is read back after Save so the returned model shows what was stored.
			var row = CardQueries.Save(db, issuedCardModel);
			return Task.FromResult(CardQueries.ToModel(db, db.Find<IssuedCard>(row.Id)));
		}

		public Task<IssuedCardModel> FindByDefaultCardByExternalIdAsync(int balanceAccountId, string externalCardId)
		{
			var db = dbProvider.Get();
			// Matches the internal balance account id together with the card's external id; the
			// first match, or null, is passed on.
			var card = db.Table<IssuedCard>().Where(c => c.BalanceAccountId == balanceAccountId && c.CardExternalId == externalCardId).FirstOrDefault();
			return Task.FromResult(CardQueries.ToModel(db, card));
		}

		public Task<IssuedCardModel> FindByExternalIdAsync(string externalBalanceAccountId, string externalIssuedCardId)
		{
			var db = dbProvider.Get();
			// Here the balance account is identified by its ExternalId, not by its internal id.
			var card = db.FindWithQuery<IssuedCard>("select c.* from IssuedCards c inner join BalanceAccounts b on b.Id = c.BalanceAccountId where b.ExternalId = ? and c.CardExternalId = ?",
				externalBalanceAccountId, externalIssuedCardId);
			return Task.FromResult(CardQueries.ToModel(db, card));
		}

		public Task<IssuedCardModel> GetByExternalIdAsync(string externalCardId)
		{
			var db = dbProvider.Get();
			return Task.FromResult(CardQueries.ToModel(db, db.Table<IssuedCard>().Where(c => c.CardExternalId == externalCardId).FirstOrDefault()));
		}

		public Task<IssuedCardModel> GetByIdAsync(int issuedCardId)
		{
			var db = dbProvider.Get();
			return Task.FromResult(CardQueries.ToModel(db, db.Find<IssuedCard>(issuedCardId)));
		}

		/// <summary>
		/// The card when it belongs to the connected user or to a balance account of the user's
		/// account; null otherwise.
		/// </summary>
		public Task<IssuedCardModel> GetByIdWithPrivilegeAsync(int issuedCardId)
		{
			var db = dbProvider.Get();
			var card = db.Find<IssuedCard>(issuedCardId);
			if (card != null && card.CardHolderId != connectedUser.ID && db.Find<BalanceAccount>(card.BalanceAccountId)?.AccountId != connectedUser.AccountID)
				card = null;
			return Task.FromResult(CardQueries.ToModel(db, card));
		}

		public Task<IssuedCardDetail> GetCardDetailAsync(int cardId)
		{
			var db = dbProvider.Get();
			return Task.FromResult(CardQueries.Detail(db, db.Find<IssuedCard>(cardId)));
		}

		public Task<IssuedCardLimitsModel> GetCardLimitsAsync(int cardId)
		{
			return Task.FromResult(CardQueries.Limits(dbProvider.Get(), cardId));
		}

		public Task<string> GetExternalIdFromUserIdAsync(int cardHolderId)
		{
			// Returns the external holder id from the first of the holder's cards that has one;
			// null when no such card exists.
			var card = dbProvider.Get().Table<IssuedCard>().Where(c => c.CardHolderId == cardHolderId && c.CardHolderExternalId != null).FirstOrDefault();
			return Task.FromResult(card?.CardHolderExternalId);
		}

		public Task<IssuedCardModel> GetNotBlockedIssuedCardAsync(int issuedCardId)
		{
			var db = dbProvider.Get();
			var card = db.Find<IssuedCard>(issuedCardId);
			// A locked card is refused whatever its status, and a card with a blocked status is
			// refused even when unlocked.
			if (card != null && (card.IsLocked || blockedStatuses.Contains(card.Status)))
				card = null;
			return Task.FromResult(CardQueries.ToModel(db, card));
		}

		public bool HasActiveCard(int userId)
		{
			// Only the status Active counts, and IsLocked is not checked; unlike the other members
			// this runs and returns synchronously.
			return dbProvider.Get().Table<IssuedCard>().Any(c => c.CardHolderId == userId && c.Status == "Active");
		}
	}
}
