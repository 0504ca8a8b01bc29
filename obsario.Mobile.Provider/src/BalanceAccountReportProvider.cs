/*
 * Implements IBalanceAccountReportProvider for the mobile layer, and each member throws
 * NotImplementedException when called, keeping no state and reading no data. The methods are not
 * async, so the exception is raised synchronously at the call rather than through the returned
 * task.
 */
using obsario.Model;
using obsario.Model.Models;
using obsario.Provider;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;

namespace obsario.Mobile.Provider
{
    public class BalanceAccountReportProvider : IBalanceAccountReportProvider
    {
        public Task<BalanceAccountReportModel> AddOrUpdateReportAsync(BalanceAccountReportModel reportModel)
        {
            throw new System.NotImplementedException();
        }

        public Task<List<BalanceAccountReportItem>> GetReportsAsync(int balanceAccountId)
        {
            throw new System.NotImplementedException();
        }

        public Task<List<BalanceAccountReportLineModel>> GetReportLinesAsync(int balanceAccountId, BalanceAccountBankStatementsQueryOptions options)
        {
            throw new System.NotImplementedException();
        }

        public Task<int> GetReportLinesCountAsync(int balanceAccountId, BalanceAccountBankStatementsQueryOptions options)
        {
            throw new System.NotImplementedException();
        }

        public Task<BalanceAccountReportModel> GetReportAsync(int balanceAccountReportId)
        {
            throw new System.NotImplementedException();
        }

        /// <summary>
        /// No stream is opened for the given url, so the caller has nothing to dispose. The call
        /// throws before any download starts.
        /// </summary>
        public Task<Stream> DownloadReportAsync(string url)
        {
            throw new System.NotImplementedException();
        }

        public Task<BalanceAccountReportModel> GetReportWithPrivilegeAsync(int balanceAccountReportId)
        {
            throw new System.NotImplementedException();
        }
    }
}
