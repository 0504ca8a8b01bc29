/*
 * Reads expenses, report details, expense report types and the ids of expenses with AI documents
 * from the web app. It also sends refusal, limit-raise and non-reimbursable actions. Reads and
 * RefuseExpense throw HttpRequestException on any non-success status. RaiseLimit and
 * MakeNonReimbursable turn a 422 into a obsarioException carrying the server's message. Only
 * RefuseExpense sends camelCase property names.
 */
using System.Collections.Generic;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using obsario.Exceptions;
using obsario.Model;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace obsario.Mobile.Core.Helpers.WebAppApiClient
{
    public class ExpenseApiClient
    {
        private readonly HttpClient httpClient;

        public ExpenseApiClient(IWebAppHttpClient webAppHttpClient)
        {
            httpClient = webAppHttpClient.Client;
        }

        public async Task<List<ExpenseDisplayModel>> GetExpenses(long reportId, bool loadAxeValues, bool loadGuests)
        {
            // Every value is stored as a string, and bool.ToString gives "True" or "False". For
            // example, reportId 12 with both flags false sends ReportID=12, LoadAxeValues=False
            // and both guest flags False, plus the two fixed flags set to True. The query text
            // comes from the collection's ToString inside the interpolation.
            var queryParameters = HttpUtility.ParseQueryString(string.Empty);
            queryParameters["ReportID"] = reportId.ToString();
            queryParameters["LoadAxeValues"] = loadAxeValues.ToString();
            queryParameters["IncludeInternalGuests"] = loadGuests.ToString();
            // One loadGuests argument drives both the internal and the external guest flag.
            queryParameters["IncludeExternalGuests"] = loadGuests.ToString();
            queryParameters["IncludeMobileExcludeAxeValueHidden"] = true.ToString();
            queryParameters["IncludeMetadatas"] = true.ToString();

            var response = await httpClient.GetAsync($"api/expense?{queryParameters}");
            response.EnsureSuccessStatusCode();

            var responseAsList = JsonConvert.DeserializeObject<List<ExpenseDisplayModel>>(
                await response.Content.ReadAsStringAsync()
            );

            return responseAsList;
        }

        /// <summary>
        /// Returns full ExpenseModel items from the details endpoint, rather than the display
        /// models that GetExpenses returns.
        /// </summary>
        public async Task<List<ExpenseModel>> GetReportDetails(long reportId, bool loadAxeValues, bool loadGuests)
        {
            var response = await httpClient.GetAsync($"api/expense/details/{reportId}");
            response.EnsureSuccessStatusCode();
            var responseAsList = JsonConvert.DeserializeObject<List<ExpenseModel>>(
                await response.Content.ReadAsStringAsync()
            );

            return responseAsList;
        }

        public async Task<ExpenseModel> GetExpense(long id)
        {
            var response = await httpClient.GetAsync($"api/expense/{id}");
            response.EnsureSuccessStatusCode();

            var expenseModel = JsonConvert.DeserializeObject<ExpenseModel>(
                await response.Content.ReadAsStringAsync()
            );

            return expenseModel;
        }

        public async Task<ExpenseReportTypeModel> GetExpenseReportType(long id)
        {
            var response = await httpClient.GetAsync($"api/expensereporttype/{id}");
            response.EnsureSuccessStatusCode();

            var expenseReportTypeModel = JsonConvert.DeserializeObject<ExpenseReportTypeModel>(
                await response.Content.ReadAsStringAsync()
            );

            return expenseReportTypeModel;
        }

        public async Task RefuseExpense(long expenseId, long newReportId, string reason)
        {
            // CamelCase applies only to this payload, so the body is {"id":...,
            // "destinationReportId":..., "reason":...}.
            var jsonSettings = new JsonSerializerSettings
            {
                ContractResolver = new CamelCasePropertyNamesContractResolver()
            };
            var httpContent = new StringContent(JsonConvert.SerializeObject(new RefuseExpensePayload
            {
                Id = expenseId,
                DestinationReportId = newReportId,
                Reason = reason
            }, jsonSettings), Encoding.UTF8, "application/json");

            var response = await httpClient.PostAsync($"api/expense/refuse", httpContent);
            response.EnsureSuccessStatusCode();
        }

        /// <summary>
        /// 422 carries a server message that becomes a obsarioException; other failures throw
        /// HttpRequestException.
        /// </summary>
        public async Task RaiseLimit(long expenseId, decimal amount)
        {
            // The amount is sent as a JSON number under "amount".
            var httpContent = new StringContent(JsonConvert.SerializeObject(new RaiseLimitRequest
            {
                amount = amount
            }), Encoding.UTF8, "application/json");
            var response = await httpClient.PostAsync($"api/expense/{expenseId}/raiselimit/", httpContent);

            if (response.IsSuccessStatusCode)
            {
                return;
            }

            if (response.StatusCode == System.Net.HttpStatusCode.UnprocessableEntity)
            {
                var failResponse = JsonConvert.DeserializeObject<FailureResponse>(
                    await response.Content.ReadAsStringAsync());

                throw new obsarioException(failResponse.message);
            }

            throw new HttpRequestException();
        }

        public async Task MakeNonReimbursable(long expenseId)
        {
            // No body is posted; success, 422 and other failures are handled as in RaiseLimit.
            var response = await httpClient.PostAsync($"api/expense/{expenseId}/nonreimbursable/", null);

            if (response.IsSuccessStatusCode)
            {
                return;
            }

            if (response.StatusCode == System.Net.HttpStatusCode.UnprocessableEntity)
            {
                var failResponse = JsonConvert.DeserializeObject<FailureResponse>(
                    await response.Content.ReadAsStringAsync());

                throw new obsarioException(failResponse.message);
            }

            throw new HttpRequestException();
        }

        /// <summary>
        /// Takes an int report id, unlike the long ids of the other calls, and returns the ids of
        /// that report's expenses that have AI documents.
        /// </summary>
        public async Task<List<long>> GetAiGeneratedExpensesAsync(int reportId)
        {
            var response = await httpClient.GetAsync($"api/expense/ids-with-ai-docs/{reportId}");
            response.EnsureSuccessStatusCode();

            var responseAsList = JsonConvert.DeserializeObject<List<long>>(
                await response.Content.ReadAsStringAsync());

            return responseAsList;
        }

        /// <summary>
        /// These property names are rewritten to camelCase by the settings in RefuseExpense.
        /// </summary>
        private sealed class RefuseExpensePayload
        {
            public long Id { get; set; }
            public long DestinationReportId { get; set; }
            public string Reason { get; set; }
        }

        /// <summary>
        /// With default settings the lowercase name is sent as written.
        /// </summary>
        private sealed class RaiseLimitRequest
        {
            public decimal amount { get; set; }
        }
    }
}
