using obsario.Model.Models;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace obsario.Model.Manager
{
    /// <summary>
    /// Gestion des rapports avec reception des evenements
    /// </summary>
    public interface IBalanceAccountReportManager
    {
        /// <summary>
        /// Creation des Reports a partir de la réception des evenements de Bridge
        /// </summary>
        Task ProcessNewReportReceivedAsync(BalanceAccountReportEventReceived reportEventReceived);

        /// <summary>
        /// Recuperation de la liste des rapports d'un balance account
        /// </summary>
        Task<List<BalanceAccountReportItem>> GetReportsAsync(int balanceAccountId);

        /// <summary>
        /// Lines and their count take the same options so that a page and its total stay
        /// consistent.
        /// </summary>
        Task<List<BalanceAccountReportLineModel>> GetReportLinesAsync(int balanceAccountId, BalanceAccountBankStatementsQueryOptions options);

        Task<int> GetReportLinesCountAsync(int balanceAccountId, BalanceAccountBankStatementsQueryOptions options);

        /// <summary>
        /// Statement exports by report id in PDF, CAMT and CFONB forms; the synchronous overloads
        /// below work from already loaded models.
        /// </summary>
        Task<byte[]> GetBankStatementPdfReportBlob(int reportId);

        Task<byte[]> GetBankStatementCamtReportBlobAsync(int reportId);

        Task<byte[]> GetBankStatementCfonbReportBlobAsync(int reportId);
        /// <summary>
        /// The CFONB export also needs the balance account, while the CAMT export needs only the
        /// report.
        /// </summary>
        byte[] GetBankStatementCfonbReportBlob(BalanceAccountReportModel report, BalanceAccountModel balanceAccount);
        byte[] GetBankStatementCamtReportBlob(BalanceAccountReportModel report);
    }
}
