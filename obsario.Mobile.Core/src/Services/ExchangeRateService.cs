using System;
using System.Threading.Tasks;
using obsario.Services;

namespace obsario.Mobile.Core.Services
{
    /// <summary>
    /// Exchange rate for the connected user: handed to the rate service, which caches rates and
    /// asks the ExchangeRate web service (user 0 means the connected user and company).
    /// </summary>
    public class ExchangeRateService : IExchangeRateService
    {
        private readonly In2fRateService rateService;

        public ExchangeRateService(In2fRateService rateService)
        {
            this.rateService = rateService;
        }

        public Task<decimal> GetRateAsync(string from, string to, DateTime date)
            => rateService.GetAsync(null, from, to, date, 0);
    }
}
