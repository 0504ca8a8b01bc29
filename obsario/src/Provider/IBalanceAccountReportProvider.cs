/*
 * Async store for balance account reports: add or update a report, list reports, fetch one with or
 * without privilege, read its lines, and download a file as a Stream from a URL.
 */
using obsario.Model;
using obsario.Model.Models;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;

namespace obsario.Provider
{
    public interface IBalanceAccountReportProvider
    {
        Task<BalanceAccountReportModel> AddOrUpdateReportAsync(BalanceAccountReportModel reportModel);
        Task<List<BalanceAccountReportItem>> GetReportsAsync(int balanceAccountId);
        Task<BalanceAccountReportModel> GetReportAsync(int balanceAccountReportId);
        Task<BalanceAccountReportModel> GetReportWithPrivilegeAsync(int balanceAccountReportId);
        Task<List<BalanceAccountReportLineModel>> GetReportLinesAsync(int balanceAccountId, BalanceAccountBankStatementsQueryOptions options);
        /// <summary>
        /// Takes the same options as GetReportLinesAsync, so one filter gives both the lines and
        /// their count.
        /// </summary>
        Task<int> GetReportLinesCountAsync(int balanceAccountId, BalanceAccountBankStatementsQueryOptions options);
        Task<Stream> DownloadReportAsync(string url);
    }
}
