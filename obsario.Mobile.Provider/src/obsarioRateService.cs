/*
 * Looks up a currency exchange rate. It returns 1 when both currencies match, otherwise a cached
 * positive rate, otherwise a rate fetched from the web client. Positive fetched rates are cached,
 * and any exception from the fetch yields -1.
 */
using ZendaNoFramework;
using obsario.Mobile.Core.WebServices;
using obsario.Model;
using obsario.Provider;
using obsario.Services;

namespace obsario.Mobile.Provider
{
    public class obsarioRateService : In2fRateService
    {
        private readonly IExchangeRateWebServiceClient exchangeRateClient;
        private readonly ICacheProvider cacheProvider;

        public obsarioRateService(IExchangeRateWebServiceClient exchangeRateClient, ICacheProvider cacheProvider)
        {
            this.exchangeRateClient = exchangeRateClient;
            this.cacheProvider = cacheProvider;
        }

        public async Task<decimal> GetAsync(Func<string> dbNameFunc,
            string from, string to, DateTime date, int userID, int? companyID = null)
        {
            if (from == to)
                return decimal.One;

            // Date precision stops at seconds, so calls differing only in milliseconds share one
            // cache entry.
            string cacheKey = $"{from}_{to}_{date:yyyy-MM-ddTHH:mm:ss}";
            ExchangeRate? cachedRate = cacheProvider.Get<ExchangeRate>(cacheKey);

            // Cached rates of zero or below are ignored and fetched again.
            if (cachedRate is not null && cachedRate.Rate > 0)
                return cachedRate.Rate;

            ConnectedUser connectedUser = ZendaNo.Resolve<ConnectedUser>();

            if (userID == 0)
            {
                // Use logged-in user and company
                userID = connectedUser.ID;
                // Any companyID the caller passed is replaced here whenever userID is 0.
                companyID = connectedUser.CompanyID;
            }

            try
            {
                decimal rate = await exchangeRateClient.GetAsync(from, to, date, userID, companyID);

                // Non-positive replies are returned but not cached, so the next call asks the
                // client again.
                if (rate > 0)
                {
                    cacheProvider.Set(cacheKey, new ExchangeRate { From = from, To = to, Date = date, Rate = rate });
                }

                return rate;
            }
            catch (Exception)
            {
                // Failure is signalled as -1 and never cached.
                return decimal.MinusOne;
            }
        }

        private sealed class ExchangeRate
        {
            public string From { get; set; } = default!;
            public string To { get; set; } = default!;
            public DateTime Date { get; set; }
            public decimal Rate { get; set; }
        }
    }
}
