using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using obsario.Model;
using obsario.Model.Models;

namespace obsario.Provider;

/// <summary>
/// Contract for advance payments: saving, balances, manual lists, report links, accounting and SEPA
/// exports, and documents.
/// </summary>
public interface IAdvancePaymentProvider
{
    /// <summary>
    /// Save a advance payment.
    /// </summary>
    void Save(AdvancePaymentModel value);

    void Delete(int id);

    void DeleteAdvancePaymentManualList(int advancePaymentManualListID);

    void DeleteAdvancePaymentRequest(int reportID);

    /// <summary>
    /// Get sum of consumed amount of Advance payments from report
    /// </summary>
    decimal GetConsumedAdvanceAmount(int reportID, string advancePaymentType, bool useUserDevise = false);

    decimal CalculateBalance(AdvancePaymentBalanceQueryOptions options);

    List<AdvancePaymentBalanceModel> GetBalances();

    Stream ExportAdvancePayments(List<int> userIDs);

    /// <summary>
    /// Both the user and the account are optional filters. The type is required.
    /// </summary>
    bool AllUserAreZeroBalance(string type, int? userID, int? accountID = null);

    List<AdvancePaymentManualListModel> GetPunctualManualList(AdvancePaymentManualQueryOptions options);

    List<AdvancePaymentModel> GetList(int advancePaymentManualListID);

    /// <summary>
    /// Get advance payment Date - Amount list for a specific user and type.
    /// In the order they were created.
    /// </summary>
    List<AdvancePaymentModel> GetList(int userID, string type);

    /// <summary>
    /// Gets the report status that has the greatest impact of all
    /// reports linked with the timeout advance
    /// </summary>
    StatusCode? GetGreatestReportStatusForAdvancePaymentManualList(int advancePaymentManualListID);

    /// <summary>
    /// Links a report to manual advances using the given affectation list.
    /// </summary>
    void LinkReportWithAdvanceManuals(int reportId,
        List<AdvancePaymentManualAffectationModel> advancePaymentManualAffectations);

    List<AdvancePaymentExtractModel> GetAdvanceForExtract(string advancePaymentType, DateTime from, DateTime to);

    List<AdvancePaymentExtractModel> GetUnAccountedAdvanceForExtract(string advancePaymentType, int? companyID = null);

    /// <summary>
    ///     Saves accounting data for advances using an explicit account ID.
    /// </summary>
    /// <param name="result">
    ///     AdvancePaymentExportCombinedResult containing both accounting export and bank transfer generation results.
    /// </param>
    /// <param name="accountId">
    ///     The explicit account ID to use for saving the accounting data. If null, the current user's account will be used.
    /// </param>
    /// <returns>
    ///     A boolean indicating whether the accounting data was successfully saved.
    ///     True if the save operation succeeded, otherwise false.
    /// </returns>
    bool SaveAccounting(AdvancePaymentExportCombinedResult result, int? accountId = null);

    /// <summary>
    /// Reads accounting results for a type over a date range, like GetAdvanceForExtract.
    /// </summary>
    List<AdvancePaymentAccountingResult> GetProcessedAdvances(string advancePaymentType, DateTime from, DateTime to);

    /// <summary>
    /// Produces accounting and SEPA results together in one combined result.
    /// </summary>
    AdvancePaymentExportCombinedResult ProcessAccountingAndSepa(AdvancePaymentAccountingAndSepaRequest request);

    void DeleteDocuments(int advancePaymentId);

    /// <summary>
    /// Overloads take one advance, a list of file IDs or a single file ID; check which kind of ID
    /// is passed.
    /// </summary>
    void DeleteDocuments(List<int> advancePaymentFilesIds);

    void DeleteDocumentsByFileId(int advancePaymentFileId);

    void DeleteProcessedAccounting(int accountingId);

    int CreateAdvancePaymentFileDocument(AdvancePaymentFileDocumentModel advancePaymentFileDocument);

    /// <summary>
    /// The report status is passed in with the request.
    /// </summary>
    void RequestAdvancePayment(AdvancePaymentRequestModel value, StatusCode reportStatus);

    AdvancePaymentSavedResult CompleteAdvancePaymentRequest(int reportID);

    /// <summary>
    /// Admins are notified only when notifyAdmin is true.
    /// </summary>
    void SendAdvancePaymentEmails(List<AdvancePaymentSavedResult> aps, bool notifyAdmin = false);

    void LinkReportWithAdvanceManualHybridsTimeout(int reportId, int userId);
    /// <summary>
    /// Groups advances under an int key. With no IDs given, the filter is not applied.
    /// </summary>
    List<IGrouping<int, AdvancePaymentModel>> GetAdvancesPayments(List<int> specificAdvancesIds = null);

    /// <summary>
    /// Generates and registers to persisted storage an advances accounting file and some of its infos
    /// </summary>
    /// <param name="advanceIds">
    /// Advances to generate the accounting file for
    /// </param>
    /// <param name="accountingDate">
    /// The day the accounting file applies to
    /// </param>
    /// <param name="companyAccountNumbers">
    /// Per company account numbers used for generation files
    /// </param>
    /// <returns>
    /// Advances accounting export results
    /// </returns>
    AdvancePaymentExportResultModel GenerateAccountingFromAdvancePayment(List<int> advanceIds, DateTime accountingDate, Dictionary<int, int> companyAccountNumbers, bool silent = false, bool deferUpload = false);

    /// <summary>
    /// Generates and registers to persisted storage an advances sepa file and some of its infos
    /// </summary>
    /// <param name="advanceIds">
    /// Advances to generate the sepa file for
    /// </param>
    /// <param name="creditTransferDate">
    /// The day the sepa file applies to
    /// </param>
    /// <param name="companyAccountNumbers">
    /// Per company account numbers used for generation files
    /// </param>
    /// <returns>
    /// Advances credit transfer export results
    /// </returns>
    AdvancePaymentExportResultModel GenerateAdvancesSepaFiles(List<int> advanceIds, DateTime creditTransferDate, Dictionary<int, int> companyAccountNumbers, bool fromAutoAccounting, bool deferUpload);

    /// <summary>
    /// Runs after SEPA generation for one company and the given export file IDs.
    /// </summary>
    void HandleFileUploadForSepaGeneration(List<int> advancePaymentExportFileIds, int companyId, AdvancePaymentExportFileModel advancePaymentExportFileModel);

    void ProcessAdvancesFileTransfer(AdvancePaymentExportResultModel result);

    bool HasDocumentOfType(int advancePaymentId, string documentType);

    AdvancePaymentFilesDisplayModel SaveFile(DateTime now, List<AdvancePaymentExportFileModel> files, string type);

    /// <summary>
    /// Get next available number for an accounting submission on a specific account.
    /// </summary>
    int GetNextAdvanceAccountingNumber(int accountId);

    int GetAdvancePaymentManualTimeoutAffected(int reportID);

    int GetAdvancePaymentManualTimeoutTotal();
}
