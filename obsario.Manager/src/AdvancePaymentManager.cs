/*
 * Fronts the advance payment provider for balances, extracts, exports, accounting and SEPA file
 * generation, manual advance lists and attached documents. Most members are one-line
 * pass-throughs. Three operations, deleting an advance request, linking a report to manual
 * advances and requesting an advance, run inside a sync transaction created from their arguments
 * and commit only after the provider call returns. The class adds its own logic in just three
 * places: it reads company parameters into advance options, skips the document lookup for id 0,
 * and turns a null or empty list of processed advances into an empty list.
 */
using obsario.Attributes;
using obsario.Model;
using obsario.Model.Models;
using obsario.Provider;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace obsario.Manager
{
    public class AdvancePaymentManager : IAdvancePaymentManager, In2fManager
    {
        private readonly IAdvancePaymentProvider advancePaymentProvider;
        private readonly ISyncManager syncManager;

        /// <summary>
        /// Only the advance payment provider and the sync manager are kept in fields; the other
        /// constructor arguments are accepted but not stored.
        /// </summary>
        public AdvancePaymentManager(
            IAdvancePaymentProvider advancePaymentProvider,
            ISyncManager syncManager,
            IDbProvider dbProvider,
            IDocumentManager documentManager,
            ConnectedUser connectedUser)
        {
            this.advancePaymentProvider = advancePaymentProvider;
            this.syncManager = syncManager;
        }

        /// <summary>
        /// The account filter defaults to null, and the type, user and account values all go to the
        /// provider unchanged.
        /// </summary>
        public bool AllUserAreZeroBalance(string type, int? userID, int? accountID = null)
            => advancePaymentProvider.AllUserAreZeroBalance(type, userID, accountID);

        public decimal CalculateBalance(AdvancePaymentBalanceQueryOptions options)
            => advancePaymentProvider.CalculateBalance(options);

        public void Delete(int id)
            => advancePaymentProvider.Delete(id);

        public void DeleteAdvancePaymentManualList(int advancePaymentManualListID)
            => advancePaymentProvider.DeleteAdvancePaymentManualList(advancePaymentManualListID);

        /// <summary>
        /// The sync transaction is created from the report before the provider deletes the request
        /// by the report's ID. Commit runs only if the delete returns normally; on an exception the
        /// using block disposes the transaction without Commit having been called.
        /// </summary>
        public void DeleteAdvancePaymentRequest(ReportIDModel report)
        {
            using (var transaction = syncManager.CreateTransaction(report))
            {
                advancePaymentProvider.DeleteAdvancePaymentRequest(report.ID);
                transaction.Commit();
            }
        }

        public Stream ExportAdvancePayments(List<int> userIDs)
            => advancePaymentProvider.ExportAdvancePayments(userIDs);

        public List<AdvancePaymentExtractModel> GetAdvanceForExtract(string advancePaymentType, DateTime from, DateTime to)
            => advancePaymentProvider.GetAdvanceForExtract(advancePaymentType, from, to);

        public List<AdvancePaymentExtractModel> GetUnAccountedAdvanceForExtract(string advancePaymentType, int? companyID = null)
            => advancePaymentProvider.GetUnAccountedAdvanceForExtract(advancePaymentType, companyID);

        public bool SaveAccounting(AdvancePaymentExportCombinedResult result, int? accountId = null)
            => advancePaymentProvider.SaveAccounting(result, accountId);

        public void DeleteDocuments(int advancePaymentId)
            => advancePaymentProvider.DeleteDocuments(advancePaymentId);

        public void DeleteDocuments(List<int> advancePaymentFileIds)
            => advancePaymentProvider.DeleteDocuments(advancePaymentFileIds);

        public void DeleteDocumentsByFileId(int advancePaymentFileId)
            => advancePaymentProvider.DeleteDocumentsByFileId(advancePaymentFileId);

        public void DeleteProcessedAccounting(int accountingId)
            => advancePaymentProvider.DeleteProcessedAccounting(accountingId);

        public List<AdvancePaymentBalanceModel> GetBalances()
            => advancePaymentProvider.GetBalances();

        public StatusCode? GetGreatestReportStatusForAdvancePaymentManualList(int advancePaymentManualListID)
            => advancePaymentProvider.GetGreatestReportStatusForAdvancePaymentManualList(advancePaymentManualListID);

        public List<AdvancePaymentModel> GetList(int userID, string type)
            => advancePaymentProvider.GetList(userID, type);

        public List<AdvancePaymentModel> GetList(int advancePaymentManualListID)
            => advancePaymentProvider.GetList(advancePaymentManualListID);

        public List<AdvancePaymentManualListModel> GetPunctualManualList(AdvancePaymentManualQueryOptions options)
            => advancePaymentProvider.GetPunctualManualList(options);

        [ErrorContextResolver]
        public void LinkReportWithAdvanceManuals(ReportIDModel report, List<AdvancePaymentManualAffectationModel> advancePaymentManualAffectations)
        {
            // The transaction is built from both the report and the affectation list. Commit
            // follows the provider link call, so a failure there leaves the transaction
            // uncommitted when it is disposed.
            using (ISyncTransaction transaction = syncManager.CreateTransaction(report, advancePaymentManualAffectations))
            {
                advancePaymentProvider.LinkReportWithAdvanceManuals(report.ID, advancePaymentManualAffectations);
                transaction.Commit();
            }
        }

        [ErrorContextResolver]
        public void RequestAdvancePayment(AdvancePaymentRequestModel request, StatusCode reportStatus)
        {
            // Follows the same create, call, commit order, with the request and the report status
            // passed both to the transaction and to the provider.
            using (var transaction = syncManager.CreateTransaction(request, reportStatus))
            {
                advancePaymentProvider.RequestAdvancePayment(request, reportStatus);
                transaction.Commit();
            }
        }

        public void Save(AdvancePaymentModel value)
            => advancePaymentProvider.Save(value);

        public AdvancePaymentFilesDisplayModel SaveFile(DateTime now, List<AdvancePaymentExportFileModel> files, string type)
            => advancePaymentProvider.SaveFile(now, files, type);

        /// <summary>
        /// Defaults fromAutoAccounting and deferUpload to false. The SEPA method below gives no
        /// defaults, so its callers must always supply both flags.
        /// </summary>
        public AdvancePaymentExportResultModel GenerateAccountingFromAdvancePayment(
            List<int> advanceIds,
            DateTime accountingDate,
            Dictionary<int, int> companyAccountNumbers,
            bool fromAutoAccounting = false,
            bool deferUpload = false)
        {
            return advancePaymentProvider.GenerateAccountingFromAdvancePayment(advanceIds, accountingDate, companyAccountNumbers, fromAutoAccounting, deferUpload);
        }
        public AdvancePaymentExportResultModel GenerateAdvancesSepaFiles(
            List<int> advanceIds,
            DateTime creditTransferDate,
            Dictionary<int, int> companyAccountNumbers,
            bool fromAutoAccounting,
            bool deferUpload)
        {
            return advancePaymentProvider.GenerateAdvancesSepaFiles(advanceIds, creditTransferDate, companyAccountNumbers, fromAutoAccounting, deferUpload);
        }

        /// <summary>
        /// A null company returns a freshly constructed options object without reading parameters.
        /// Otherwise a null parameter list makes each flag false through the ?? false fallback. The
        /// matches use exact, case-sensitive string equality, so "True" does not enable auto
        /// accounting.
        /// </summary>
        public AdvancesCompanyOptions GetCompanyAdvancesOptions(CompanyModel company)
        {
            var options = new AdvancesCompanyOptions();
            if (company == null)
            {
                return options;
            }
            options.AutoAccountingEnabled = company.CompanyParameters?.Any(param => param.Key == "ExportAdvancesAutoAccounting" && param.Value == "true") ?? false;
            // The file flags depend on the value of ExportAdvancesAutoAccountingFiles.
            // ExportAdvancesCreateAccountingAndTransferFile sets both flags,
            // ExportAdvancesCreateOnlyAccountingFile sets only this one and
            // ExportAdvancesCreateOnlyTransferFile sets only the transfer flag. Because Any scans
            // every entry, duplicate keys with different values can turn on both flags.
            options.ShouldGenerateAccountingFile = company.CompanyParameters?.Any(param => param.Key == "ExportAdvancesAutoAccountingFiles" && (param.Value == "ExportAdvancesCreateOnlyAccountingFile" || param.Value == "ExportAdvancesCreateAccountingAndTransferFile")) ?? false;
            options.ShouldGenerateTransferFile = company.CompanyParameters?.Any(param => param.Key == "ExportAdvancesAutoAccountingFiles" && (param.Value == "ExportAdvancesCreateAccountingAndTransferFile" || param.Value == "ExportAdvancesCreateOnlyTransferFile")) ?? false;
            return options;
        }

        /// <summary>
        /// An id of 0 short-circuits to false before the provider is called. Every other id,
        /// negatives included, is looked up by the provider.
        /// </summary>
        public bool HasDocumentOfType(int advancePaymentId, string documentType)
        {
            return advancePaymentId != 0 && advancePaymentProvider.HasDocumentOfType(advancePaymentId, documentType);
        }

        /// <summary>
        /// Passing null, the default, forwards null to the provider. The result comes back grouped
        /// by an integer key chosen by the provider.
        /// </summary>
        public List<IGrouping<int, AdvancePaymentModel>> GetAdvancesPayments(List<int> specificAdvancesIds = null)
        => advancePaymentProvider.GetAdvancesPayments(specificAdvancesIds);

        public int GetAdvancePaymentManualTimeoutAffected(int reportID) => advancePaymentProvider.GetAdvancePaymentManualTimeoutAffected(reportID);

        public int GetAdvancePaymentManualTimeoutTotal() => advancePaymentProvider.GetAdvancePaymentManualTimeoutTotal();

        /// <summary>
        /// A null or empty provider result is replaced with a new empty list, so callers can
        /// enumerate the return value without a null check.
        /// </summary>
        public List<AdvancePaymentAccountingResult> GetProcessedAdvances(string advancePaymentType, DateTime from, DateTime to)
        {
            var advances = advancePaymentProvider.GetProcessedAdvances(advancePaymentType, from, to);
            return (advances == null || !advances.Any()) ? new List<AdvancePaymentAccountingResult>() : advances;
        }
        /// <summary>
        /// The combined accounting and SEPA request is forwarded as a whole; no transaction wraps
        /// this call, unlike the request and link operations above.
        /// </summary>
        public AdvancePaymentExportCombinedResult ProcessAccountingAndSepa(AdvancePaymentAccountingAndSepaRequest request)
        {
            return advancePaymentProvider.ProcessAccountingAndSepa(request);
        }

        public void HandleFileUploadForSepaGeneration(List<int> advancePaymentExportFileIds, int companyId, AdvancePaymentExportFileModel advancePaymentExportFileModel)
        {
            advancePaymentProvider.HandleFileUploadForSepaGeneration(advancePaymentExportFileIds, companyId, advancePaymentExportFileModel);
        }

        /// <summary>
        /// Forwards the export result for file transfer, with no transaction or result handling
        /// added here.
        /// </summary>
        public void ProcessAdvancesFileTransfer(AdvancePaymentExportResultModel result)
        {
            advancePaymentProvider.ProcessAdvancesFileTransfer(result);
        }
    }
}
