/*
 * Chooses the user-currency label for a report from its first expense: the currency code when it
 * differs from the company's and is in appManager.DeviseWithSameSigle, otherwise that expense's
 * UserCurrency value.
 */
using System.Linq;
using obsario.Model;

namespace obsario.Manager
{
    public partial class ExportManager : BaseManager, IExportManager, In2fManager
    {
        #region private

        private string getReportUserCurrency(ReportPdFModel report)
        {
            // The result stays empty when the report has no expenses, and only the first expense
            // is read.
            var userCurrency = string.Empty;
            var reportPdFModel = report.Expenses.FirstOrDefault();

            if (reportPdFModel != null)
            {
                var userCurrencyCode = reportPdFModel.UserCurrencyCode;
                var companyCurrencyCode = reportPdFModel.CompanyCurrencyCode;

                // If the user code is "USD", the company code is "EUR", and "USD" is listed, the
                // result is "USD"; equal codes fall through to UserCurrency.
                if (userCurrencyCode != companyCurrencyCode && appManager.DeviseWithSameSigle.Any(d => d.Code == userCurrencyCode))
                    userCurrency = userCurrencyCode;
                else
                    userCurrency = reportPdFModel.UserCurrency;
            }

            return userCurrency;
        }
        #endregion
    }
}
