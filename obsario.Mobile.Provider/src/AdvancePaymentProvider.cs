/*
 * Reads and writes advance-payment data in a local SQLite database obtained from the injected
 * database provider, scoped to the connected user and their account. Balances and consumed amounts
 * are sums over non-deleted AdvancePayment rows. Manual lists are loaded with hand-built SQL, and
 * each list's model gets a balance from CalculateBalance. Deletions are soft: a Deleted timestamp
 * is set, and the read queries skip such rows. Timeout checks only apply when the account's mode
 * is "ManualHybrid". They compare a list's first payment date, by lowest ID, with today minus the
 * account's day allowance.
 */
using ZendaNoFramework;
using obsario.Provider;
using SQLite;
using System;
using System.Collections.Generic;
using System.Linq;
using c = obsario.Model;
using obsario.Mobile.Provider.DbEntities;
using obsario.Mobile.Provider.AutoMapper;

namespace obsario.Mobile.Provider
{
	/// <summary>
	/// Advances Payments services
	/// </summary>
	public partial class AdvancePaymentProvider : SqlBaseProvider, IAdvancePaymentProvider
	{
		#region Inject

		[InjectField]
		private IDbProvider dbProvider;

		[InjectField]
        private ConnectedUser connectedUser;

		[InjectField]
		private c.In2fContext context;

		#endregion

		#region Public methods

		public decimal CalculateBalance(c.AdvancePaymentBalanceQueryOptions options)
		{
			var db = dbProvider.Get();

			// The filter on user, type and not-deleted always applies; the date and manual-list
			// filters are added only when their options are set.
			var q = db.Table<DbEntities.AdvancePayment>().Where(ap =>
				 ap.AffectedUserID == options.UserID &&
						 ap.Type == options.AdvancePaymentType &&
						 ap.Deleted == null);

			if (options.DateMax != null)
				q = q.Where(ap => ap.Date <= options.DateMax);

			if (options.AdvanceManualListID != null)
				q = q.Where(ap => ap.AdvancePaymentManualListID == options.AdvanceManualListID);

            // A null conversion rate counts as 1, so an amount of 100 with no rate adds 100, while
            // a rate of 1.1 adds 110.
            if (options.UseUserDevise.GetValueOrDefault(false))
                return q.Sum(ap => ap.Amount * ap.UserDeviseConvRate.GetValueOrDefault(1));

            return q.Sum(ap => ap.Amount);
		}

		public void DeleteAdvancePaymentRequest(int reportID)
		{
			var db = dbProvider.Get();

			// Only the first non-deleted request for the report is soft-deleted; the row stays in
			// the table with a Deleted timestamp.
			var row = db.Table<DbEntities.AdvancePaymentRequest>().FirstOrDefault(u => u.ExpenseReportID == reportID && u.Deleted == null);

			if (row != null)
			{
				row.Deleted = DateTime.Now;
				db.Update(row);
			}
		}

		public decimal GetConsumedAdvanceAmount(int reportID, string advancePaymentType, bool useUserDevise = false)
		{
			var db = dbProvider.Get();

			var advancesPayments = db.Table<DbEntities.AdvancePayment>().Where(ap =>
				 ap.ExpenseReportID == reportID &&
						 ap.Type == advancePaymentType &&
						 ap.Deleted == null);

            // The sum is negated, so rows totalling -80 return 80.
            if (useUserDevise)
                return advancesPayments.Sum(ap => ap.Amount * ap.UserDeviseConvRate.GetValueOrDefault(1)) * -1;

            return advancesPayments.Sum(ap => ap.Amount) * -1;
		}

		public List<c.AdvancePaymentManualListModel> GetPunctualManualList(c.AdvancePaymentManualQueryOptions options)
		{
			var db = dbProvider.Get();

			var parameters = new List<object>();
			// Parameters are positional, so values must be added to the list in the same order as
			// their '?' placeholders. The user ID goes first, then the report ID.
			var requete = @"select distinct l.*
							from AdvancePaymentManualLists l
							left join AdvancePaymentManualAffectations a on l.ID = a.AdvancePaymentManualListID
							where l.AffectedUserID = ?";

            // Deleted lists are excluded unless Accounted is true; a null options argument also
            // excludes them.
            if (options == null || !options.Accounted.GetValueOrDefault())
                requete += " and l.Deleted is null";

            // A null options argument falls back to the connected user.
            parameters.Add(options != null ? options.UserID : this.connectedUser.ID);
			var additionalFilters = new List<string>();
			if (options != null)
			{
				if (options.ReportID != null)
				{
					additionalFilters.Add("a.ExpenseReportID = ?");
					parameters.Add(options.ReportID);
				}
			}

			// When Accounted is explicitly false, lists with a positive remaining sum of
			// non-deleted payments also match. This filter is ORed with the report filter.
			if (options != null && options.Accounted == false)
			{
				additionalFilters.Add("coalesce((select sum(ap.Amount) from AdvancePayments ap where ap.AdvancePaymentManualListID = l.ID and ap.Deleted is null),0) > 0");
			}

			if (additionalFilters.Any())
			{
				// The added filters are wrapped in parentheses so their OR does not bypass the
				// user and Deleted conditions.
				requete += " and (" + string.Join(" or ", additionalFilters) + ")";
			}


			var result = db.Query<DbEntities.AdvancePaymentManualList>(requete, parameters.ToArray());

			var account = db.Table<DbEntities.Account>().FirstOrDefault(a => a.ID == this.connectedUser.AccountID);

			return result.Select(l =>
			{
				// First() throws when a list has no AdvancePayment rows, so every returned list
				// must have at least one payment. Deleted payments are not filtered here.
				var firstAdd = db.Table<DbEntities.AdvancePayment>().Where(ap => ap.AdvancePaymentManualListID == l.ID).OrderBy(ap => ap.ID).First();

				var reports = db.Query<DbEntities.ExpenseReport>(@"select r.*
								from AdvancePaymentManualAffectations a
								inner join ExpenseReports r on a.ExpenseReportID = r.ID
								where a.AdvancePaymentManualListID = ? and r.Deleted is null", l.ID);

				var affectations = db.Table<DbEntities.AdvancePaymentManualAffectation>().Where(ap => ap.AdvancePaymentManualListID == l.ID).ToList();

                // Balance reuses CalculateBalance with the "PunctualManual" type, restricted to
                // this list.
                return new c.AdvancePaymentManualListModel()
                {
					ID = l.ID,
					InternalID = l.InternalID,
					AffectedUserID = l.AffectedUserID,
					CompanyID = l.CompanyID,
					CreationUserID = l.CreationUserID,
					UniqueID = l.UniqueID,
                    Balance = CalculateBalance(new c.AdvancePaymentBalanceQueryOptions
                    {
                        UserID = l.AffectedUserID,
                        AdvancePaymentType = "PunctualManual",
                        AdvanceManualListID = l.ID
                    }),
                    FirstAdvancePayment = DefaultMapper.Mapper.MapToAdvancePaymentModel(firstAdd),
					CreationDate = l.CreationDate,
					ReportsAffected = DefaultMapper.Mapper.MapToExpenseReportModel(reports).ToList(),
					IsTimeout = account?.AdvancePaymentMode != "ManualHybrid"
						? null
						: DateTime.Today.AddDays(-(account.AdvancePaymentManualHybridAffectedInDay ?? 0)) >= firstAdd.Date.Date
				};
			}).OrderByDescending(ap => ap.ID).ToList();
		}

		public void LinkReportWithAdvanceManuals(int reportId, List<c.AdvancePaymentManualAffectationModel> advancePaymentManualAffectations)
		{
			var db = dbProvider.Get();

			// All existing affectations for the report are removed first, so the passed list
			// replaces them entirely; a null list just clears them.
			db.Query<DbEntities.AdvancePaymentManualAffectation>("delete from AdvancePaymentManualAffectations where ExpenseReportID = ?", reportId);

			if (advancePaymentManualAffectations == null)
				return;

			foreach (var advancePaymentManualAffectation in advancePaymentManualAffectations)
			{
				var adv = DefaultMapper.Mapper.MapToAdvancePaymentManualAffectation(advancePaymentManualAffectation);
				// Each inserted row gets its ID from db.Next just before its own insert.
				adv.ID = db.Next<DbEntities.AdvancePaymentManualAffectation>(du => du.ID);
				db.Insert(adv);
			}
		}

		public void RequestAdvancePayment(c.AdvancePaymentRequestModel request, c.StatusCode reportStatus)
		{
			// A report ID of 0 makes the call a no-op.
			if (request.ExpenseReportID == 0)
				return;

			var db = dbProvider.Get();

			// Only one active request is kept per report: a new row is inserted when none exists,
			// otherwise the existing one is updated.
			var current = db.Table<DbEntities.AdvancePaymentRequest>().FirstOrDefault(a => a.ExpenseReportID == request.ExpenseReportID && a.Deleted == null);

			if(current == null)
			{
				var row = DefaultMapper.Mapper.MapToAdvancePaymentRequest(request);
				// New requests get a fresh UniqueID from the injected context.
				row.UniqueID = context.NewGuid();
				row.ID = db.Next<DbEntities.AdvancePaymentRequest>(s => s.ID);
				db.Insert(row);				
			}
			else
			{
				// On ne met à jour que si l'état du rapport est inférieur ou égal à l'état "Waiting for approval"
				if (reportStatus <= c.StatusCode.WaitingForApproval)
				{
					current.AmountRequested			= request.AmountRequested;
					current.RequestComment			= request.RequestComment;

					db.Update(current);
				}

			}
		}

		#endregion

		#region Private methods


		/// <summary>
		/// Get the number of manual advance payment lists where effective timeout
		/// i.e. the first manual advance payment of the list is timeout, otherwise it is not counted
		/// </summary>
		/// <param name="reportID"></param>
		/// <returns></returns>
		public int GetAdvancePaymentManualTimeoutAffected(int reportID)
		{
			var db = dbProvider.Get();
			if (!TryGetManualHybridAccount(db, out var account))
				return 0;

			// Several affectations can point to the same list, so Distinct stops a list from being
			// counted twice.
			var listIds = db.Table<DbEntities.AdvancePaymentManualAffectation>()
				.Where(a => a.ExpenseReportID == reportID)
				.Select(a => a.AdvancePaymentManualListID)
				.Distinct()
				.ToList();

			return CountTimeouts(db, account, listIds);
		}

		/// <summary>
		/// Get the number of manual advance payment lists where effective timeout
		/// i.e. the first manual advance payment of the list is timeout, otherwise it is not counted
		/// </summary>
		/// <returns></returns>
		public int GetAdvancePaymentManualTimeoutTotal()
		{
			var db = dbProvider.Get();
			if (!TryGetManualHybridAccount(db, out var account))
				return 0;

			// This counts every non-deleted list of the connected user, not only those linked to
			// one report.
			var listIds = db.Table<DbEntities.AdvancePaymentManualList>()
				.Where(l => l.AffectedUserID == this.connectedUser.ID && l.Deleted == null)
				.Select(l => l.ID)
				.ToList();

			return CountTimeouts(db, account, listIds);
		}

		/// <summary>
		/// Returns false when the account row is missing or its mode differs; both timeout counters
		/// then return 0.
		/// </summary>
		private bool TryGetManualHybridAccount(SQLiteConnection db, out DbEntities.Account account)
		{
			account = db.Table<DbEntities.Account>().FirstOrDefault(a => a.ID == this.connectedUser.AccountID);
			return account != null && account.AdvancePaymentMode == "ManualHybrid";
		}

		private int CountTimeouts(SQLiteConnection db, DbEntities.Account account, IEnumerable<int> listIds)
		{
			// A null day allowance counts as 0, so the threshold is today.
			var thresholdDate = DateTime.Today.AddDays(-(account.AdvancePaymentManualHybridAffectedInDay ?? 0));

			return listIds.Count(listId =>
			{
				var first = db.Table<DbEntities.AdvancePayment>().Where(ap => ap.AdvancePaymentManualListID == listId)
							  .OrderBy(ap => ap.ID)
							  .Select(ap => ap.Date)
							  .FirstOrDefault();

				// A default DateTime means the list has no payments, and such a list is not
				// counted. The comparison matches IsTimeout in GetPunctualManualList.
				return first != default && first.Date <= thresholdDate;
			});
		}


		#endregion

	}
}
