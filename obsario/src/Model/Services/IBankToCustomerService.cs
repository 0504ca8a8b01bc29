using System.IO;

namespace obsario.Model.Services;

/// <summary>
/// Turns a stream of balance accounts into a PDF report stream.
/// </summary>
public interface IBankToCustomerService
{
    /// <summary>
    /// Generate report as a pdf from Balance Accounts.
    /// </summary>
    /// <param name="inputStream">Ensemble of all balanceAccounts : Mapped to List of BalanceAccountsFinanceHubApiWrapperModel.</param>
    Stream GenerateReportAsPdf(Stream inputStream, string culture = "fr", string externalBalanceAccountId = "");
}
