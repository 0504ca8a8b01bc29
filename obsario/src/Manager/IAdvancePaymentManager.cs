/*
 * Declares the synchronous contract for advance payments. It covers saving and deleting them,
 * balances, manual lists and their link to reports, and document cleanup. It also covers the
 * accounting and SEPA export pipeline. Export results flow between members:
 * ProcessAccountingAndSepa returns the combined result type that SaveAccounting accepts. The
 * generation methods return AdvancePaymentExportResultModel, which ProcessAdvancesFileTransfer
 * takes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace obsario.Manager
{
    public interface IAdvancePaymentManager : In2fManager
    {
        void Save(obsario.Model.AdvancePaymentModel value);
        void Delete(int id);
        void DeleteAdvancePaymentManualList(int advancePaymentManualListID);
        decimal CalculateBalance(obsario.Model.AdvancePaymentBalanceQueryOptions options);
        List<obsario.Model.AdvancePaymentBalanceModel> GetBalances();
        Stream ExportAdvancePayments(List<int> userIDs);
        /// <summary>
        /// userID is nullable and accountID defaults to null, so callers can leave either unset and
        /// only type is always given.
        /// </summary>
        bool AllUserAreZeroBalance(string type, int? userID, int? accountID = null);
        List<obsario.Model.AdvancePaymentManualListModel> GetPunctualManualList(obsario.Model.AdvancePaymentManualQueryOptions options);
        List<obsario.Model.AdvancePaymentModel> GetList(int userID, string type);
        /// <summary>
        /// Overload keyed by a manual list ID, distinct from the user-and-type overload above.
        /// </summary>
        List<obsario.Model.AdvancePaymentModel> GetList(int advancePaymentManualListID);
        /// <summary>
        /// The return type is nullable, so callers must handle a null status.
        /// </summary>
        obsario.Model.StatusCode? GetGreatestReportStatusForAdvancePaymentManualList(int advancePaymentManualListID);
        void LinkReportWithAdvanceManuals(obsario.Model.ReportIDModel reportId, List<obsario.Model.AdvancePaymentManualAffectationModel> advancePaymentManualAffectations);

        // auto advance exportation
        List<obsario.Model.AdvancePaymentExtractModel> GetAdvanceForExtract(string advancePaymentType, DateTime from, DateTime to);
        /// <summary>
        /// Takes no date range, unlike GetAdvanceForExtract, and companyID is optional.
        /// </summary>
        List<obsario.Model.AdvancePaymentExtractModel> GetUnAccountedAdvanceForExtract(string advancePaymentType, int? companyID = null);
        /// <summary>
        /// Accepts the combined result type produced by ProcessAccountingAndSepa, and returns a
        /// bool instead of throwing a typed result.
        /// </summary>
        bool SaveAccounting(obsario.Model.AdvancePaymentExportCombinedResult result, int? accountId = null);
        List<obsario.Model.AdvancePaymentAccountingResult> GetProcessedAdvances(string advancePaymentType, DateTime from, DateTime to);
        obsario.Model.AdvancePaymentExportCombinedResult ProcessAccountingAndSepa(obsario.Model.AdvancePaymentAccountingAndSepaRequest request);
        /// <summary>
        /// Three deletion overloads: by advance payment ID here, by a list of file IDs below, and
        /// by a single file ID after that.
        /// </summary>
        void DeleteDocuments(int advancePaymentId);
        void DeleteDocuments(List<int> advancePaymentFilesIds);
        void DeleteDocumentsByFileId(int advancePaymentFileId);
        void DeleteProcessedAccounting(int accountingId);

        void RequestAdvancePayment(obsario.Model.AdvancePaymentRequestModel request, obsario.Model.StatusCode reportStatus);

        void DeleteAdvancePaymentRequest(obsario.Model.ReportIDModel reportId);
        obsario.Model.Models.AdvancesCompanyOptions GetCompanyAdvancesOptions(obsario.Model.CompanyModel company);

        bool HasDocumentOfType(int advancePaymentId, string documentType);

        /// <summary>
        /// Results are grouped by an int key, and a null specificAdvancesIds is the default when no
        /// subset is passed.
        /// </summary>
        List<IGrouping<int, obsario.Model.AdvancePaymentModel>> GetAdvancesPayments(List<int> specificAdvancesIds = null);
        /// <summary>
        /// fromAutoAccounting and deferUpload default to false here but must be passed explicitly
        /// to GenerateAdvancesSepaFiles.
        /// </summary>
        obsario.Model.AdvancePaymentExportResultModel GenerateAccountingFromAdvancePayment(List<int> advanceIds, DateTime accountingDate, Dictionary<int, int> companyAccountNumbers, bool fromAutoAccounting = false, bool deferUpload = false);

        obsario.Model.AdvancePaymentExportResultModel GenerateAdvancesSepaFiles(List<int> advanceIds, DateTime creditTransferDate, Dictionary<int, int> companyAccountNumbers,  bool fromAutoAccounting, bool deferUpload);
        void HandleFileUploadForSepaGeneration(List<int> advancePaymentExportFileIds, int companyId, obsario.Model.AdvancePaymentExportFileModel advancePaymentExportFileModel);
        /// <summary>
        /// Takes the export result type returned by the two Generate methods above.
        /// </summary>
        void ProcessAdvancesFileTransfer(obsario.Model.AdvancePaymentExportResultModel result);
        obsario.Model.AdvancePaymentFilesDisplayModel SaveFile(DateTime now, List<obsario.Model.AdvancePaymentExportFileModel> files, string type);
        int GetAdvancePaymentManualTimeoutAffected(int reportID);
        int GetAdvancePaymentManualTimeoutTotal();
    }
}
