/*
 * Declares an async fetch of a decimal exchange rate between two codes at a date, with optional
 * company, timeout and extra headers.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace obsario.Mobile.Core.WebServices
{
    public interface IExchangeRateWebServiceClient
    {
        Task<decimal> GetAsync(string from, string to, DateTime date, int userID, int? companyID, int? timeout = null, Dictionary<string, string> headersParams = null);
    }
}
