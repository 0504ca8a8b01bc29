/*
 * Saves one export attempt for a balance account report, asynchronously.
 */
using obsario.Model;
using System.Threading.Tasks;

namespace obsario.Provider
{
    public interface IBalanceAccountReportExportAttemptProvider
    {
        Task SaveAsync(BalanceAccountReportExportAttemptModel balanceAccountReportExportAttemptModel);
    }
}
