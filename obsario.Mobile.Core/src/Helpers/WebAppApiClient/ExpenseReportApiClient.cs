/*
 * Lists expense reports, fetches candidate managers and posts report workflow actions to the web
 * app. The list calls build query strings and throw HttpRequestException on any non-success
 * status. Validate, complete, reject and transfer share one pattern: success returns, 422 becomes
 * a obsarioException with the server's message, and any other failure throws HttpRequestException.
 * GetManagersAsync returns null on a non-200 reply instead of throwing. Request bodies use private
 * classes or an anonymous object, and their property names are sent as written.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using obsario.Exceptions;
using obsario.Model;
using Newtonsoft.Json;

namespace obsario.Mobile.Core.Helpers.WebAppApiClient
{
    public class ExpenseReportApiClient
    {
        private readonly HttpClient httpClient;

        public ExpenseReportApiClient(IWebAppHttpClient webAppHttpClient)
        {
            httpClient = webAppHttpClient.Client;
        }

        public async Task<List<ReportDisplayModel>> GetElementWaitingApproval()
        {
            // Every filter is fixed except ManagerID, which is read from CoreHelper.Context.Me. A
            // current user must therefore be present in that context before this call. The status
            // values are passed as fixed strings.
            var queryParameters = HttpUtility.ParseQueryString(string.Empty);
            queryParameters["Validation"] = "true";
            queryParameters["Accounting"] = "false";
            queryParameters["ManagerID"] = CoreHelper.Context.Me.ID.ToString();
            queryParameters["NextStepStatus"] = "30";
            queryParameters["FromMobile"] = "true";
            queryParameters["ReportMasterType"] = "ALL";
            queryParameters["IncludeRefusedExpensesCount"] = "true";

            var response = await httpClient.GetAsync($"api/expensereport/list?{queryParameters}");
            response.EnsureSuccessStatusCode();

            var responseAsList = JsonConvert.DeserializeObject<List<ReportDisplayModel>>(
                await response.Content.ReadAsStringAsync()
            );

            return responseAsList;
        }

        /// <summary>
        /// Unlike the approval list, the user, master type and report type come from the caller,
        /// and Status is fixed at "10"; reportTypeId 3 gives ReportTypeId=3.
        /// </summary>
        public async Task<List<ReportDisplayModel>> GetOpenElements(long userId, string reportMasterType, int reportTypeId)
        {
            var queryParameters = HttpUtility.ParseQueryString(string.Empty);
            queryParameters["IncludeDeleted"] = "false";
            queryParameters["UserID"] = userId.ToString();
            queryParameters["Status"] = "10";
            queryParameters["ReportMasterType"] = reportMasterType;
            queryParameters["ReportTypeId"] = reportTypeId.ToString();

            var response = await httpClient.GetAsync($"api/expensereport/list?{queryParameters}");
            response.EnsureSuccessStatusCode();

            var responseAsList = JsonConvert.DeserializeObject<List<ReportDisplayModel>>(
                await response.Content.ReadAsStringAsync()
            );

            return responseAsList;
        }

        public async Task ValidateReport(long reportId, int? stepId)
        {
            // stepId may be null, and it is then sent as "stepID": null rather than left out.
            var httpContent = new StringContent(JsonConvert.SerializeObject(new ValidateReportRequest
            {
                reportID = reportId,
                stepID = stepId
            }), Encoding.UTF8, "application/json");
            var response = await httpClient.PostAsync("api/expensereport/validate/", httpContent);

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

        public async Task CompleteMissionOrder(long reportId)
        {
            // The anonymous object serializes to {"reportId": <id>}, taking the variable's name as
            // the property name.
            var httpContent = new StringContent(JsonConvert.SerializeObject(new { reportId }), Encoding.UTF8, "application/json");
            var response = await httpClient.PostAsync("api/expensereport/complete/", httpContent);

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
        public async Task RejectReport(long reportId, string reason)
        {
            // The reason is sent under the "comment" property.
            var httpContent = new StringContent(JsonConvert.SerializeObject(new RejectReportRequest
            {
                reportID = reportId,
                comment = reason
            }), Encoding.UTF8, "application/json");
            var response = await httpClient.PostAsync("api/expensereport/reject/", httpContent);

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

        public async Task<List<UserModel>> GetManagersAsync(string reportMasterType, string predicate)
        {
            // Both values are placed into the query as given. For example, predicate "smi" with
            // master type "ALL" gives predicate=smi&reportMasterType=ALL.
            var response = await httpClient.GetAsync($"api/account/managers?predicate={predicate}&reportMasterType={reportMasterType}");

            // Any status other than 200 returns null, so callers must handle null as well as an
            // empty list.
            if (response.StatusCode != System.Net.HttpStatusCode.OK)
            {
                return null;
            }
            return JsonConvert.DeserializeObject<List<UserModel>>(await response.Content.ReadAsStringAsync());
        }

        /// <summary>
        /// Same failure handling as the other write calls: 422 turns into a obsarioException with
        /// the server's message.
        /// </summary>
        public async Task Transfer(int reportId, int managerId, string comment)
        {
            // The ids are ints here, while ValidateReport and RejectReport take long report ids.
            var httpContent = new StringContent(JsonConvert.SerializeObject(new TransferRequest
            {
                reportId = reportId,
                managerId = managerId,
                comment = comment
            }), Encoding.UTF8, "application/json");
            var response = await httpClient.PostAsync("api/expensereport/transfer/", httpContent);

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
        /// Sends all ids as {"reportIds": [...]} in a single POST and returns the id list the
        /// server sends back.
        /// </summary>
        public async Task<List<int>> GetReportIdsWithAiDocumentsAsync(List<int> reportIds)
        {
            var httpContent = new StringContent(JsonConvert.SerializeObject(new GetReportIdsWithAiDocumentsRequest
            {
                reportIds = reportIds
            }), Encoding.UTF8, "application/json");
            var response = await httpClient.PostAsync("api/expensereport/ids-with-ai-docs", httpContent);
            response.EnsureSuccessStatusCode();

            var responseAsIntList = JsonConvert.DeserializeObject<List<int>>(
                await response.Content.ReadAsStringAsync()
            );
            return responseAsIntList;
        }

        /// <summary>
        /// These classes exist only to shape request bodies; their names, such as reportID and
        /// stepID, are the exact JSON property names.
        /// </summary>
        private sealed class ValidateReportRequest
        {
            public long reportID { get; set; }
            public int? stepID { get; set; }
        }

        private sealed class RejectReportRequest
        {
            public long reportID { get; set; }
            public string comment { get; set; }
        }

        private sealed class TransferRequest
        {
            public int reportId { get; set; }
            public int managerId { get; set; }
            public string comment { get; set; }
        }

        private sealed class GetReportIdsWithAiDocumentsRequest
        {
            public List<int> reportIds { get; set; }
        }
    }
}
