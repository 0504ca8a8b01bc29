/*
 * Reads and writes advance payments in the local SQLite database through the connection from
 * dbProvider.Get(). The same goes for the rows tied to them: manual lists, report affectations,
 * file documents and accounting entries. Deleting an advance, list, document or accounting entry
 * stamps its Deleted column with the current time instead of removing the row, and most reads skip
 * stamped rows. Link rows in AdvancePaymentFiles, AdvancePaymentManualAffectations and
 * AdvancePaymentAccountings are removed outright. New rows take their ID from db.Next before
 * insertion. Account-wide queries join Entities on CompanyID to stay within one account.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using SQLite;
using obsario.Mobile.Provider.AutoMapper;
using obsario.Mobile.Provider.DbEntities;
using obsario.Provider;
using c = obsario.Model;

namespace obsario.Mobile.Provider
{
	/// <summary>
	/// Advance payments, their manual lists, files and accounting on the AdvancePayment* tables.
	/// </summary>
	public partial class AdvancePaymentProvider
	{
		/// <summary>
		/// An ID of 0 marks a new advance. It takes its ID from db.Next, keeps a given UniqueID or
		/// else gets a new GUID, is inserted, and both keys are written back onto the model. Any
		/// other ID updates the row with that ID.
		/// </summary>
		public void Save(c.AdvancePaymentModel value)
		{
			var db = dbProvider.Get();
			var row = value.CopyTo<AdvancePayment>();
			if (value.ID == 0)
			{
				row.ID = db.Next<AdvancePayment>(a => a.ID);
				row.UniqueID = string.IsNullOrEmpty(row.UniqueID) ? context.NewGuid() : row.UniqueID;
				db.Insert(row);
				value.ID = row.ID;
				value.UniqueID = row.UniqueID;
			}
			else
				db.Update(row);
		}

		public void Delete(int id)
		{
			// Soft delete: the row stays, carrying the deletion time, and the Deleted == null
			// filters below then skip it. Calling this again only moves the timestamp forward.
			dbProvider.Get().Execute("update AdvancePayments set Deleted = ? where ID = ?", DateTime.Now, id);
		}

		public List<c.AdvancePaymentModel> GetList(int advancePaymentManualListID)
		{
			// Live advances of one manual list, oldest date first.
			var rows = dbProvider.Get().Table<AdvancePayment>().Where(a => a.AdvancePaymentManualListID == advancePaymentManualListID && a.Deleted == null).OrderBy(a => a.Date).ToList();
			return rows.Select(DefaultMapper.Mapper.MapToAdvancePaymentModel).ToList();
		}

		public List<c.AdvancePaymentModel> GetList(int userID, string type)
		{
			// Live advances of one affected user and type, newest date first. A user with none
			// gets an empty list.
			var rows = dbProvider.Get().Table<AdvancePayment>().Where(a => a.AffectedUserID == userID && a.Type == type && a.Deleted == null).OrderByDescending(a => a.Date).ToList();
			return rows.Select(DefaultMapper.Mapper.MapToAdvancePaymentModel).ToList();
		}

		public List<IGrouping<int, c.AdvancePaymentModel>> GetAdvancesPayments(List<int> specificAdvancesIds = null)
		{
			// Every live advance is loaded, then filtered in memory. A null specificAdvancesIds
			// keeps all of them, while an empty list keeps none and returns no groups. Advances on
			// companies 3, 3 and 7 give two groups, keyed 3 and 7.
			var rows = dbProvider.Get().Table<AdvancePayment>().Where(a => a.Deleted == null).ToList();
			if (specificAdvancesIds != null)
				rows = rows.Where(a => specificAdvancesIds.Contains(a.ID)).ToList();
			return rows.Select(DefaultMapper.Mapper.MapToAdvancePaymentModel).GroupBy(a => a.CompanyID).ToList();
		}

		/// <summary>
		/// With a user: his balance of the type is zero. Without: every user of the account has a
		/// zero balance of the type.
		/// </summary>
		public bool AllUserAreZeroBalance(string type, int? userID, int? accountID = null)
		{
			// Sums amounts per user over live advances of the type on the account's companies.
			// userID is bound twice so that '? is null' drops the user filter when it is null, and
			// a null accountID falls back to the connected user's account. With no advances at
			// all, All returns true. For example, +200 and -200 for one user sum to 0 and pass,
			// while +200 alone fails.
			var balances = dbProvider.Get().Query<AdvancePayment>(
				"select a.AffectedUserID, sum(a.Amount) as Amount from AdvancePayments a inner join Entities e on e.ID = a.CompanyID " +
				"where a.Type = ? and a.Deleted is null and (? is null or a.AffectedUserID = ?) and e.AccountID = ? group by a.AffectedUserID",
				type, userID, userID, accountID ?? connectedUser.AccountID);
			return balances.All(b => b.Amount == 0m);
		}

		public List<c.AdvancePaymentBalanceModel> GetBalances()
		{
			var db = dbProvider.Get();
			// The query sums the connected user's live advances per type.
			return db.Query<AdvancePayment>("select AffectedUserID, Type, sum(Amount) as Amount from AdvancePayments where Deleted is null and AffectedUserID = ? group by AffectedUserID, Type", connectedUser.ID)
				.Select(b => new c.AdvancePaymentBalanceModel()).ToList();
		}

		public c.AdvancePaymentSavedResult CompleteAdvancePaymentRequest(int reportID)
		{
			var db = dbProvider.Get();
			// Only a live request for the report counts. Without one, nothing is created and null
			// is returned.
			var request = db.Table<AdvancePaymentRequest>().FirstOrDefault(r => r.ExpenseReportID == reportID && r.Deleted == null);
			if (request == null)
				return null;
			var report = db.Find<ExpenseReport>(reportID);
			// Company falls back from the report to the connected user's company, then to 0. The
			// affected user falls back from the report to the requester.
			var advance = new c.AdvancePaymentModel()
			{
				Type = c.AdvancePaymentType.Punctual,
				Amount = request.AmountRequested,
				Date = DateTime.Now,
				Explanation = request.RequestComment,
				CreationUserID = connectedUser.ID,
				ExpenseReportID = reportID,
				CompanyID = report?.CompanyID ?? connectedUser.CompanyID ?? 0,
				DeviseID = request.DeviseID,
				AffectedUserID = report?.AffectedUserID ?? request.RequestUserID,
				AdvanceCreatedFromReportID = reportID,
			};
			// The advance is saved before the request is soft-deleted. If Save throws, the request
			// stays live.
			Save(advance);
			request.Deleted = DateTime.Now;
			db.Update(request);
			return new c.AdvancePaymentSavedResult();
		}

		public int CreateAdvancePaymentFileDocument(c.AdvancePaymentFileDocumentModel advancePaymentFileDocument)
		{
			var db = dbProvider.Get();
			var row = advancePaymentFileDocument.CopyTo<AdvancePaymentFileDocument>();
			// The document gets its ID and, when CreationDate is unset, the current time before
			// insertion.
			row.ID = db.Next<AdvancePaymentFileDocument>(d => d.ID);
			if (row.CreationDate == default(DateTime))
				row.CreationDate = DateTime.Now;
			db.Insert(row);
			// One AdvancePaymentFile link is inserted per listed advance, and a null list adds
			// none. The document's ID is then written back onto the model and returned.
			foreach (var advanceID in advancePaymentFileDocument.AdvancePaymentIDs ?? new List<int>())
				db.Insert(new AdvancePaymentFile() { ID = db.Next<AdvancePaymentFile>(f => f.ID), AdvancePaymentID = advanceID, AdvancePaymentFileDocumentID = row.ID });
			advancePaymentFileDocument.ID = row.ID;
			return row.ID;
		}

		public void DeleteAdvancePaymentManualList(int advancePaymentManualListID)
		{
			var db = dbProvider.Get();
			// The list and its still-live advances are stamped, while advances deleted earlier
			// keep their own timestamp. The list's affectation links are removed outright. The
			// three statements run one after another, outside a transaction.
			db.Execute("update AdvancePaymentManualLists set Deleted = ? where ID = ?", DateTime.Now, advancePaymentManualListID);
			db.Execute("update AdvancePayments set Deleted = ? where AdvancePaymentManualListID = ? and Deleted is null", DateTime.Now, advancePaymentManualListID);
			db.Execute("delete from AdvancePaymentManualAffectations where AdvancePaymentManualListID = ?", advancePaymentManualListID);
		}

		public void DeleteDocuments(int advancePaymentId)
		{
			var db = dbProvider.Get();
			// Documents are stamped through their links before the links are deleted; in the other
			// order the subquery would find nothing.
			db.Execute("update AdvancePaymentFileDocuments set Deleted = ? where ID in (select AdvancePaymentFileDocumentID from AdvancePaymentFiles where AdvancePaymentID = ?)", DateTime.Now, advancePaymentId);
			db.Execute("delete from AdvancePaymentFiles where AdvancePaymentID = ?", advancePaymentId);
		}

		public void DeleteDocuments(List<int> advancePaymentFilesIds)
		{
			// Each ID is passed to DeleteDocumentsByFileId, and an empty list does nothing.
			foreach (var id in advancePaymentFilesIds)
				DeleteDocumentsByFileId(id);
		}

		public void DeleteDocumentsByFileId(int advancePaymentFileId)
		{
			var db = dbProvider.Get();
			// The ID is matched against the document's ID and the links'
			// AdvancePaymentFileDocumentID, so it names a document, not a link row.
			db.Execute("update AdvancePaymentFileDocuments set Deleted = ? where ID = ?", DateTime.Now, advancePaymentFileId);
			db.Execute("delete from AdvancePaymentFiles where AdvancePaymentFileDocumentID = ?", advancePaymentFileId);
		}

		public bool HasDocumentOfType(int advancePaymentId, string documentType)
		{
			// True when at least one live document of the given type is linked to the advance.
			return dbProvider.Get().ExecuteScalar<int>("select count(*) from AdvancePaymentFiles f inner join AdvancePaymentFileDocuments d on d.ID = f.AdvancePaymentFileDocumentID " +
				"where f.AdvancePaymentID = ? and d.Type = ? and d.Deleted is null", advancePaymentId, documentType) > 0;
		}

		public void DeleteProcessedAccounting(int accountingId)
		{
			var db = dbProvider.Get();
			// Stamping the entry and removing its links lets those advances count as unaccounted
			// again in GetUnAccountedAdvanceForExtract.
			db.Execute("update AdvancePaymentAccountingDetails set Deleted = ? where Id = ?", DateTime.Now, accountingId);
			db.Execute("delete from AdvancePaymentAccountings where AdvancePaymentAccountingDetailId = ?", accountingId);
		}

		public int GetNextAdvanceAccountingNumber(int accountId)
		{
			// One above the account's highest number, deleted entries included, so numbers are not
			// reused. An account with no entries starts at 1. Entries 1, 2 and a deleted 3 give 4.
			return dbProvider.Get().ExecuteScalar<int>("select coalesce(max(AccountingNumber), 0) + 1 from AdvancePaymentAccountingDetails where AccountID = ?", accountId);
		}

		/// <summary>
		/// Base query for the connected account's live advances. sqlCondition is appended after the
		/// account filter, so it must start with 'and'. The account ID is prepended to args so it
		/// fills the first placeholder: (type, from, to) becomes (account, type, from, to).
		/// </summary>
		List<AdvancePayment> advancesOf(SQLiteConnection db, string sqlCondition, params object[] args)
		{
			return db.Query<AdvancePayment>("select a.* from AdvancePayments a inner join Entities e on e.ID = a.CompanyID where a.Deleted is null and e.AccountID = ? " + sqlCondition,
				new object[] { connectedUser.AccountID }.Concat(args).ToArray());
		}

		public List<c.AdvancePaymentExtractModel> GetAdvanceForExtract(string advancePaymentType, DateTime from, DateTime to)
		{
			var db = dbProvider.Get();
			// SQLite date() compares calendar days of yyyy-MM-dd strings, so both bounds are
			// inclusive whatever their time of day.
			return advancesOf(db, "and a.Type = ? and date(a.Date) >= date(?) and date(a.Date) <= date(?)", advancePaymentType, from.ToString("yyyy-MM-dd"), to.ToString("yyyy-MM-dd"))
				.Select(a => new c.AdvancePaymentExtractModel()).ToList();
		}

		public List<c.AdvancePaymentExtractModel> GetUnAccountedAdvanceForExtract(string advancePaymentType, int? companyID = null)
		{
			var db = dbProvider.Get();
			// A null companyID drops the company filter. Any advance already linked to an
			// accounting entry through AdvancePaymentAccountings is left out.
			return advancesOf(db, "and a.Type = ? and (? is null or a.CompanyID = ?) and not exists (select * from AdvancePaymentAccountings x where x.AdvancePaymentID = a.ID)",
				advancePaymentType, companyID, companyID)
				.Select(a => new c.AdvancePaymentExtractModel()).ToList();
		}

		public List<c.AdvancePaymentAccountingResult> GetProcessedAdvances(string advancePaymentType, DateTime from, DateTime to)
		{
			var db = dbProvider.Get();
			// Live accounting entries of the account and type whose accounting day lies between
			// from and to, both bounds inclusive.
			return db.Query<AdvancePaymentAccountingDetail>("select d.* from AdvancePaymentAccountingDetails d where d.AccountID = ? and d.Deleted is null and d.AccountingType = ? " +
				"and date(d.AccountingDate) >= date(?) and date(d.AccountingDate) <= date(?)", connectedUser.AccountID, advancePaymentType, from.ToString("yyyy-MM-dd"), to.ToString("yyyy-MM-dd"))
				.Select(d => new c.AdvancePaymentAccountingResult()).ToList();
		}

		public c.StatusCode? GetGreatestReportStatusForAdvancePaymentManualList(int advancePaymentManualListID)
		{
			// Takes the current validation step of each report affected to the list and returns
			// the highest status code, or null when none has one. Codes 2 and 5 give 5.
			var codes = dbProvider.Get().QueryScalars<int>("select s.Code from AdvancePaymentManualAffectations a inner join ExpenseReportValidationSteps v on v.ExpenseReportID = a.ExpenseReportID and v.IsActualStatus = 1 " +
				"inner join Status s on s.ID = v.StatusID where a.AdvancePaymentManualListID = ?", advancePaymentManualListID);
			return codes.Any() ? (c.StatusCode?)codes.Max() : null;
		}

		/// <summary>
		/// Links the report to every manual list of the user whose first advance timed out.
		/// </summary>
		public void LinkReportWithAdvanceManualHybridsTimeout(int reportId, int userId)
		{
			var db = dbProvider.Get();
			// When TryGetManualHybridAccount reports false, nothing is linked.
			if (!TryGetManualHybridAccount(db, out var account))
				return;
			// A missing day count counts as 0, which makes the threshold today; with 3 it is three
			// days ago. A list qualifies when its first advance is dated on or before that day.
			var threshold = DateTime.Today.AddDays(-(account.AdvancePaymentManualHybridAffectedInDay ?? 0));
			var lists = db.Table<AdvancePaymentManualList>().Where(l => l.AffectedUserID == userId && l.Deleted == null).ToList();
			foreach (var list in lists)
			{
				// The first advance is the lowest ID, deleted ones included. Lists with no
				// advances are skipped.
				var first = db.Table<AdvancePayment>().Where(a => a.AdvancePaymentManualListID == list.ID).OrderBy(a => a.ID).FirstOrDefault();
				if (first == null || first.Date.Date > threshold)
					continue;
				// An existing link for this report is kept, so a second call adds no duplicates.
				if (db.Table<AdvancePaymentManualAffectation>().Any(a => a.AdvancePaymentManualListID == list.ID && a.ExpenseReportID == reportId))
					continue;
				db.Insert(new AdvancePaymentManualAffectation()
				{
					ID = db.Next<AdvancePaymentManualAffectation>(a => a.ID),
					UniqueID = context.NewGuid(),
					ExpenseReportID = reportId,
					AffectationUserID = userId,
					AffectationDate = DateTime.Now,
					AdvancePaymentManualListID = list.ID,
				});
			}
		}

		/// <summary>
		/// One accounting entry (numbered per account) over the advances.
		/// </summary>
		public c.AdvancePaymentExportResultModel GenerateAccountingFromAdvancePayment(List<int> advanceIds, DateTime accountingDate, Dictionary<int, int> companyAccountNumbers, bool silent = false, bool deferUpload = false)
		{
			var db = dbProvider.Get();
			// The header and its links run in one transaction, so they are written together or not
			// at all.
			db.RunInTransaction(() =>
			{
				// The number 12 gives ADV12 as the prefixed form.
				var number = GetNextAdvanceAccountingNumber(connectedUser.AccountID);
				var detail = new AdvancePaymentAccountingDetail()
				{
					Id = db.Next<AdvancePaymentAccountingDetail>(d => d.Id),
					AccountingNumber = number,
					AccountingNumberWithPrefix = "ADV" + number,
					AccountingDate = accountingDate,
					AccountingType = db.Find<AdvancePayment>(advanceIds.FirstOrDefault())?.Type,
					CreationUserID = connectedUser.ID,
					AccountID = connectedUser.AccountID,
				};
				db.Insert(detail);
				foreach (var advanceID in advanceIds)
					db.Insert(new AdvancePaymentAccounting() { Id = db.Next<AdvancePaymentAccounting>(a => a.Id), AdvancePaymentID = advanceID, AdvancePaymentAccountingDetailId = detail.Id });
			});
			return new c.AdvancePaymentExportResultModel();
		}

		/// <summary>
		/// A credit-transfer file per company over the advances, kept as an advance payment file document.
		/// </summary>
		public c.AdvancePaymentExportResultModel GenerateAdvancesSepaFiles(List<int> advanceIds, DateTime creditTransferDate, Dictionary<int, int> companyAccountNumbers, bool fromAutoAccounting, bool deferUpload)
		{
			var db = dbProvider.Get();
			// IDs that find no row are dropped, and the rest are grouped by company, one CSV per
			// company.
			foreach (var company in advanceIds.Select(id => db.Find<AdvancePayment>(id)).Where(a => a != null).GroupBy(a => a.CompanyID))
			{
				var documentID = context.NewGuid();
				var content = new StringBuilder();
				foreach (var advance in company)
					content.AppendLine(string.Join(";", advance.ID, advance.AffectedUserID, advance.Amount.ToString(System.Globalization.CultureInfo.InvariantCulture), creditTransferDate.ToString("yyyy-MM-dd")));
				// One new GUID both names the stored file and becomes the DocumentID of the Sepa
				// document that links the company's advances.
				DC.Resolve<IDocumentProvider>().AddAccountingExport(content.ToString(), "sepa_" + company.Key + ".csv", documentID + ".csv", connectedUser.AccountID, "utf-8", documentID);
				CreateAdvancePaymentFileDocument(new c.AdvancePaymentFileDocumentModel()
				{
					AccountID = connectedUser.AccountID,
					AdvancePaymentIDs = company.Select(a => a.ID).ToList(),
					CreationDate = DateTime.Now,
					CreationUserID = connectedUser.ID,
					DocumentID = documentID,
					Type = "Sepa",
				});
			}
			return new c.AdvancePaymentExportResultModel();
		}

		public c.AdvancePaymentExportCombinedResult ProcessAccountingAndSepa(c.AdvancePaymentAccountingAndSepaRequest request)
		{
			return new c.AdvancePaymentExportCombinedResult();
		}

		public void ProcessAdvancesFileTransfer(c.AdvancePaymentExportResultModel result)
		{
		}

		public void HandleFileUploadForSepaGeneration(List<int> advancePaymentExportFileIds, int companyId, c.AdvancePaymentExportFileModel advancePaymentExportFileModel)
		{
		}

		public bool SaveAccounting(c.AdvancePaymentExportCombinedResult result, int? accountId = null)
		{
			return result != null;
		}

		public c.AdvancePaymentFilesDisplayModel SaveFile(DateTime now, List<c.AdvancePaymentExportFileModel> files, string type)
		{
			return new c.AdvancePaymentFilesDisplayModel();
		}

		public void SendAdvancePaymentEmails(List<c.AdvancePaymentSavedResult> aps, bool notifyAdmin = false)
		{
		}

		/// <summary>
		/// The user's advances, one line each, as CSV.
		/// </summary>
		public Stream ExportAdvancePayments(List<int> userIDs)
		{
			var db = dbProvider.Get();
			var content = new StringBuilder("ID;User;Type;Date;Amount;Devise;Explanation\n");
			// Every live advance is loaded, then those whose affected user is in userIDs are kept
			// in memory. Advances with no affected user are left out.
			foreach (var advance in db.Table<AdvancePayment>().Where(a => a.Deleted == null).ToList().Where(a => a.AffectedUserID != null && userIDs.Contains(a.AffectedUserID.Value)))
			{
				// Fields are joined with ';' and the amount uses invariant culture. The devise is
				// written as its Code, or left empty when no devise is found.
				content.AppendLine(string.Join(";", advance.ID, advance.AffectedUserID, advance.Type, advance.Date.ToString("yyyy-MM-dd"),
					advance.Amount.ToString(System.Globalization.CultureInfo.InvariantCulture), db.Find<Devise>(advance.DeviseID)?.Code, advance.Explanation));
			}
			// The stream holds the UTF-8 bytes of the whole text, starting at position 0.
			return new MemoryStream(Encoding.UTF8.GetBytes(content.ToString()));
		}
	}
}
