/*
 * Reads and writes card limit increase requests for the connected user's account. requests runs
 * the joined SQL query, scoped by account and, for a manager, by the holder's ManagerID, then
 * filters statuses in memory. items orders, pages and enriches those rows. The admin and manager
 * list and count methods share both, so a count covers the same rows as the unpaged list.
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
	/// Limit increase requests on the IssuedCardLimitIncreaseRequests table. A manager sees the
	/// requests of the users he manages, an administrator those of the account.
	/// </summary>
	public partial class IssuedCardLimitIncreaseRequestProvider
	{
		public Task<IssuedCardLimitIncreaseRequestModel> GetIssuedCardLimitIncreaseRequestAsync(int id)
		{
			// An unknown id gives a null row, and the ?. then yields a null model instead of
			// throwing.
			return Task.FromResult(dbProvider.Get().Find<IssuedCardLimitIncreaseRequest>(id)?.CopyTo<IssuedCardLimitIncreaseRequestModel>());
		}

		/// <summary>
		/// The joins through IssuedCards and BalanceAccounts tie each request to the account of its
		/// card's balance account; the join on Entities_User also drops requests whose CardHolderID
		/// has no user row.
		/// </summary>
		List<IssuedCardLimitIncreaseRequest> requests(IssuedCardLimitIncreaseRequestOptions queryOptions, bool forManager)
		{
			var db = dbProvider.Get();
			var sql = "select r.* from IssuedCardLimitIncreaseRequests r inner join IssuedCards c on c.Id = r.IssuedCardId inner join BalanceAccounts b on b.Id = c.BalanceAccountId " +
				"inner join Entities_User u on u.ID = r.CardHolderID where b.AccountId = ?";
			// Parameters follow the order of the ? placeholders: the account first, then the
			// manager id appended together with its clause.
			var parameters = new List<object> { connectedUser.AccountID };
			if (forManager)
			{
				sql += " and u.ManagerID = ?";
				parameters.Add(connectedUser.ID);
			}
			var result = db.Query<IssuedCardLimitIncreaseRequest>(sql, parameters.ToArray());
			// Null options or a null or empty Statuses list apply no status filter; otherwise a
			// request is kept only when its Status is in the list.
			if (queryOptions?.Statuses?.Any() == true)
				result = result.Where(r => queryOptions.Statuses.Contains(r.Status)).ToList();
			return result;
		}

		List<IssuedCardLimitIncreaseRequestItem> items(IssuedCardLimitIncreaseRequestOptions queryOptions, bool forManager)
		{
			var db = dbProvider.Get();
			IEnumerable<IssuedCardLimitIncreaseRequest> list = requests(queryOptions, forManager).OrderByDescending(r => r.RequestDate);
			if (queryOptions?.PageSize != null)
				list = list.Skip((queryOptions.Page ?? 0) * queryOptions.PageSize.Value).Take(queryOptions.PageSize.Value);
			return list.Select(r =>
			{
				// Holder and card are looked up one row at a time, only for the requests of the
				// page; a missing row leaves its fields null.
				var holder = db.Find<User>(r.CardHolderID);
				return new IssuedCardLimitIncreaseRequestItem()
				{
					Id = r.Id,
					CardHolderFirstName = holder?.FirstName,
					CardHolderLastName = holder?.LastName,
					CardHolderEmail = holder?.Mail,
					CardHolderAvatarId = holder?.AvatarID,
					RequestDate = r.RequestDate,
					Status = r.Status,
					LastFour = db.Find<IssuedCard>(r.IssuedCardId)?.LastFour,
				};
			}).ToList();
		}

		public Task<List<IssuedCardLimitIncreaseRequestItem>> GetIssuedCardLimitIncreaseRequestForAdminAsync(IssuedCardLimitIncreaseRequestOptions queryOptions)
		{
			return Task.FromResult(items(queryOptions, false));
		}

		public Task<int> GetIssuedCardLimitIncreaseRequestForAdminCountAsync(IssuedCardLimitIncreaseRequestOptions queryOptions)
		{
			// Counts the same filtered rows that items pages, ignoring Page and PageSize, so it
			// gives the total across all pages.
			return Task.FromResult(requests(queryOptions, false).Count);
		}

		public Task<List<IssuedCardLimitIncreaseRequestItem>> GetIssuedCardLimitIncreaseRequestForManagerAsync(IssuedCardLimitIncreaseRequestOptions queryOptions)
		{
			return Task.FromResult(items(queryOptions, true));
		}

		public Task<int> GetIssuedCardLimitIncreaseRequestForManagerCountAsync(IssuedCardLimitIncreaseRequestOptions queryOptions)
		{
			return Task.FromResult(requests(queryOptions, true).Count);
		}

		public Task<IssuedCardLimitCurrentAndRequested> GetIssuedCardLimitsAndRequestedAsync(int limitIncreaseId)
		{
			var db = dbProvider.Get();
			var request = db.Find<IssuedCardLimitIncreaseRequest>(limitIncreaseId);
			if (request == null)
				return Task.FromResult<IssuedCardLimitCurrentAndRequested>(null);
			// Current card limits fill each Init value the request did not store: with
			// DailyLimitInit null and a card daily limit of 500, DailyLimitInit is 500; a stored
			// value wins.
			var limits = CardQueries.Limits(db, request.IssuedCardId);
			return Task.FromResult(new IssuedCardLimitCurrentAndRequested()
			{
				Id = request.Id,
				IssuedCardId = request.IssuedCardId,
				Comment = request.Comment,
				RefusedComment = request.RefusedComment,
				Status = request.Status,
				DailyLimitRequested = request.DailyLimit,
				DailyLimitValidated = request.DailyLimitValidated,
				DailyLimitInit = request.DailyLimitInit ?? limits?.DailyLimit,
				WeeklyLimitRequested = request.WeeklyLimit,
				WeeklyLimitValidated = request.WeeklyLimitValidated,
				WeeklyLimitInit = request.WeeklyLimitInit ?? limits?.WeeklyLimit,
				MonthlyLimitRequested = request.MonthlyLimit,
				MonthlyLimitValidated = request.MonthlyLimitValidated,
				MonthlyLimitInit = request.MonthlyLimitInit ?? limits?.MonthlyLimit,
				PerTransactionLimitRequested = request.PerTransactionLimit,
				PerTransactionLimitValidated = request.PerTransactionLimitValidated,
				PerTransactionLimitInit = request.PerTransactionLimitInit ?? limits?.PerTransactionLimit,
				Sigle = limits?.Sigle,
			});
		}

		public Task SaveAsync(IssuedCardLimitIncreaseRequestModel issueCardLimit)
		{
			var db = dbProvider.Get();
			var row = issueCardLimit.CopyTo<IssuedCardLimitIncreaseRequest>();
			// The id comes from Next over the Id column, so any Id set on the model is replaced,
			// and the new one is written back to the model after the insert.
			row.Id = db.Next<IssuedCardLimitIncreaseRequest>(r => r.Id);
			// An unset RequestDate is stamped with local time; a supplied one is kept.
			if (row.RequestDate == default(DateTime))
				row.RequestDate = DateTime.Now;
			db.Insert(row);
			issueCardLimit.Id = row.Id;
			issueCardLimit.RequestDate = row.RequestDate;
			return Task.CompletedTask;
		}

		public Task UpdateAsync(IssuedCardLimitIncreaseRequestModel issueCardLimitIncreaseRequest)
		{
			// The row is rebuilt from the model and written whole, so every column takes the
			// model's value.
			dbProvider.Get().Update(issueCardLimitIncreaseRequest.CopyTo<IssuedCardLimitIncreaseRequest>());
			return Task.CompletedTask;
		}
	}
}
