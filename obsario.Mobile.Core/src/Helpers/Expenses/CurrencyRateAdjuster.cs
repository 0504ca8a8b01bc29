/*
 * Builds the converted-amount caption for an expense and sets its conversion rates from a linked
 * card transaction. A card payment made in the expense's currency and settled in the user's
 * currency takes priority, and its rate comes from the transaction amounts. Otherwise a foreign
 * expense uses the stored user rate, or shows an update message when fetching the rate failed. A
 * user allowed to handle exchange rates sees the company-currency conversion. Each caption shows
 * the amount, its currency, and the rate per unit of the target currency.
 */
using ZendaNoFramework;
using obsario.common.Helpers;
using obsario.Manager;
using obsario.Mobile.Core.ViewModels.Expense;
using obsario.Model;
using obsario.Provider;
using System;
using System.Globalization;

namespace obsario.Mobile.Core.Helpers.Expenses
{
    public class CurrencyRateAdjuster
    {
        public string GetConvertedAmount(ExpenseModel expense, Boolean changeRateFailed, ConnectedUser user, DeviseModel userDevise, ExpenseEditViewModel.ExpenseDeviseModel deviseToConvertTo,
            DeviseModel companyDevise)
        {
            var transaction = expense.LinkedCardTransactionPaymentDetail;

            if (_IsTransactionAndCurrencyMatch(expense, userDevise, transaction))
                return updateConvertedForTransaction(userDevise, transaction, user.Culture);

            if (expense.DeviseID != userDevise.ID)
            {
                if (changeRateFailed)
                {
                    var exchangeRateUpdateResourceString = "EXCHANGE_RATE_UPDATE";
                    return GetResource(exchangeRateUpdateResourceString);
                }

                // For example, an amount of 100 at rate 1.1 gives 110; a null amount or rate gives
                // null, which GetValueOrDefault turns into 0.
                var convertedUserAmountTTC = expense.AmountTTC * expense.UserDeviseConvRate;
                return _ToConvertedString(DecimalHelper.Fix(convertedUserAmountTTC.GetValueOrDefault(), 2), userDevise.Sigle, expense.UserDeviseConvRate,
                    deviseToConvertTo.Sigle, user.Culture);
            }

            // This branch is reached only when the expense is already in the user's currency.
            if (user.UserRole.CanHandleExchangeRate.GetValueOrDefault()
                && expense.DeviseID != expense.ImputCompanyDeviseID)
            {
                var convertedCompanyAmountTTC = expense.AmountTTC * expense.ImputCompanyDeviseConvRate;
                return _ToConvertedString(convertedCompanyAmountTTC.GetValueOrDefault(), companyDevise.Sigle, expense.ImputCompanyDeviseConvRate,
                    deviseToConvertTo.Sigle, user.Culture);
            }

            return string.Empty;
        }

        public void AdjustRatesFromTransaction(ExpenseModel expense)
        {
            var transaction = expense?.LinkedCardTransactionPaymentDetail;
            if (transaction == null)
                return;

            // The settled transaction Amount sets the rate, and the same rate is written to both
            // the user and company fields.
            var valueInEuro = transaction.Amount;
            var conversionRate = getConversionRate(transaction, valueInEuro);
            expense.UserDeviseConvRate = conversionRate;
            expense.ImputCompanyDeviseConvRate = conversionRate;
        }

        protected virtual string GetResource(string exchangeRateUpdateResourceString)
        {
            return CoreHelper.MobileStrings(exchangeRateUpdateResourceString);
        }

        private string updateConvertedForTransaction(DeviseModel userDevise, CardTransactionPaymentDetail transaction, string userCulture)
        {
            var valueInUserCurrency = transaction.Amount;
            var conversionRate = getConversionRate(transaction, valueInUserCurrency);
            return _ToConvertedString(valueInUserCurrency, userDevise.Sigle, conversionRate, transaction.OriginalSigle, userCulture);
        }

        private static decimal getConversionRate(CardTransactionPaymentDetail transaction, decimal euroValue)
        {
            // A zero original amount divides by one, so the rate equals the settled amount instead
            // of throwing DivideByZeroException; 110 settled for 100 original gives 1.1.
            var divider = transaction.OriginalAmount == decimal.Zero
                 ? decimal.One
                 : transaction.OriginalAmount;
            return euroValue / divider;
        }

        private static bool _IsTransactionAndCurrencyMatch(ExpenseModel expense, DeviseModel userDevise, CardTransactionPaymentDetail transaction)
        {
            // True only for a cross-currency transaction whose original currency is the expense's
            // and whose settled currency is the user's.
            return transaction != null
                && transaction.OriginalCurrencyId != transaction.CurrencyId
                && expense.DeviseID == transaction.OriginalCurrencyId
                && transaction.CurrencyId == userDevise.ID;
        }

        private static string _ToConvertedString(decimal amountInUserCurrency, string deviseFrom, decimal? conversionRate, string deviseTo, string userCulture)
        {
            var culture = _GetCultureInfoSafely(userCulture);
            // {0} is the amount, {1} the from-currency, {3} the to-currency and {2} the rate fixed
            // to 12 places, giving for example "110 A (1 B = 1.1 A)" with the culture's decimal
            // separator; a null rate prints as empty.
            return string.Format(culture, "{0} {1} (1 {3} = {2} {1})", DecimalHelper.Fix(amountInUserCurrency, 2), deviseFrom,
                    conversionRate is null ? null : DecimalHelper.Fix(conversionRate.GetValueOrDefault(), 12), deviseTo);
        }

        private static CultureInfo _GetCultureInfoSafely(string userCulture)
        {
            try
            {
                return new CultureInfo(userCulture);
            }
            catch (CultureNotFoundException)
            {
                // An unknown culture name falls back to French formatting.
                return CultureInfo.GetCultureInfo("fr");
            }
        }
    }
}
