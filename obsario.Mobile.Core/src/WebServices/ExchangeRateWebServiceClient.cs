/*
 * Fetches one exchange rate as a decimal with a GET to the Get action of the ExchangeRate service.
 * The currencies, date, user and optional company are passed as parameters.
 */
using Newtonsoft.Json;
using obsario.WebServices;
using obsario.Mobile.Core.Services;

namespace obsario.Mobile.Core.WebServices;

public class ExchangeRateWebServiceClient : WebServiceClient, IExchangeRateWebServiceClient
{
    protected override string BaseUrl => $"{WebServiceUrl}\\ExchangeRate";
    #region Service Method 
 
    public async Task<decimal> GetAsync(string from, string to, DateTime date, int userID, int? companyID, int? timeout = null, Dictionary<string, string> headersParams = null)
    {
        Timeout = timeout ?? 10000;
        Dictionary<string, string> parameters = new Dictionary<string, string>();
        // from and to are already strings, so ToString returns the same value. A null argument
        // throws NullReferenceException here.
        parameters.Add("from", from.ToString());
        parameters.Add("to", to.ToString()); 
        // Sent as year-month-day, a T, then hours, minutes and seconds, with no fraction and no
        // time zone.
        parameters.Add("date", date.ToString("yyyy-MM-ddTHH:mm:ss"));
        parameters.Add("userID", userID.ToString()); 
        // Left out when null, so the service receives no companyID parameter at all.
        if (companyID != null)   parameters.Add("companyID", companyID.ToString());    
        
        return await SendGetRequestAsync<decimal>("Get", parameters, headersParams).ConfigureAwait(false);
    }
    #endregion
}
