/*
 * Resolves currency exchange rates for a date, answering from a process-wide in-memory list when
 * possible and otherwise fetching the rate over HTTP from the configured app URL. GetRateAsync
 * does the work. A same-currency pair returns 1 and a cached positive rate is returned directly.
 * Otherwise a request is built from the pair, the date and a user ID, with the connected user's ID
 * used when the ID is 0. Only positive fetched rates are cached, any exception yields -1, and
 * GetRate and GetAsync both route through GetRateAsync.
 */
using System;
using obsario.Provider;
using System.Collections.Generic;
using System.Threading.Tasks;
using obsario.SharedConfiguration;
using System.Net.Http;
using Newtonsoft.Json;
using obsario.Model;
using System.Linq;
using ZendaNoFramework;
using obsario.Services;

namespace obsario.Mobile.Provider
{
    public class CachingExchangeRate : In2fRateService
    {
        /// <summary>
        /// The placeholders are filled in order with the from-currency, to-currency, formatted date
        /// and user ID, and the result is appended to the base app URL.
        /// </summary>
        private const string url = "ExchangeRate/{0}/{1}/{2}/{3}";

        private sealed class ExchangeRate
        {
            public string From { get; set; }
            public string To { get; set; }
            public DateTime Date { get; set; }
            public decimal Rate { get; set; }
        }

        /// <summary>
        /// Static, so one list is shared by every instance and every caller. Entries are only ever
        /// added, and lookups match the pair and the exact DateTime, time of day included.
        /// </summary>
        private static List<ExchangeRate> _cache = new List<ExchangeRate>();

        private static decimal getFromCache(string From, string To, DateTime rateDate)
        {
            var rateInCache = _cache.FirstOrDefault(c => c.From == From && c.To == To && c.Date == rateDate);

            if (rateInCache != null)
            {
                return rateInCache.Rate;
            }
            else
            {
                // 0 signals a miss, and the caller treats only values above 0 as cached hits.
                return 0;
            }
        }

        public static decimal GetRate(string From, string To, DateTime rateDate)
        {
            var task = GetRateAsync(From, To, rateDate, 0);
            // Blocks the calling thread until the fetch finishes. Because userID is passed as 0,
            // the connected user's ID is used.
            task.Wait();
            return task.Result;
        }

        public static async Task<decimal> GetRateAsync(string From, string To, DateTime rateDate, int userID = 0)
        {
            if (From == To) return 1;

            decimal cachedRate = getFromCache(From, To, rateDate);
            if (cachedRate > 0) return cachedRate;

            if (userID == 0)
            {
                var connectedUser = ZendaNo.Resolve<ConnectedUser>();
                userID = connectedUser.ID;
            }

            using (HttpClient http = new HttpClient(ZendaNo.Resolve<IHttpClientHandlerFactory>().GetHttpClientHandler()))
            {
                try
                {
                    http.Timeout = TimeSpan.FromMilliseconds(5000);
                    // The date is sent as day-month-year with no time part, even though the cache
                    // entry keeps the full DateTime.
                    var response = await http.GetAsync(string.Format(GlobalSettings.Instance.Urls.ObsarioApp + url, From, To, rateDate.ToString("dd-MM-yyyy"), userID)).ConfigureAwait(false);
                    var rateJSON = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                    // The body is read as a bare JSON number, and a non-numeric body throws into
                    // the catch below.
                    var rate = JsonConvert.DeserializeObject<decimal>(rateJSON);

                    if (rate > 0)
                    {
                        _cache.Add(new ExchangeRate()
                        {
                            From = From,
                            To = To,
                            Date = rateDate,
                            Rate = rate
                        });
                    }

                    return rate;
                }
                catch (Exception)
                {
                    // -1 covers a timeout, a network error or an unreadable body. It is never
                    // cached, so the next call tries the request again.
                    return -1;
                }
            }
        }

        public Task<decimal> GetAsync(string From, string To, DateTime rateDate, int userID, int? companyID = null)
        {
            return GetRateAsync(From, To, rateDate, userID);
        }
    }
}
