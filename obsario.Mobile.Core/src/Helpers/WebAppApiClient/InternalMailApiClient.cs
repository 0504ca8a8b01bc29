/*
 * Calls the web app's internal mail endpoints through the shared HttpClient from
 * IWebAppHttpClient, sending and reading JSON with Newtonsoft.Json. The two read methods give each
 * request a 30-second timeout. They turn a timeout or a failed status into a fallback value
 * instead of an exception. SaveMessage wraps the message in a request envelope and unwraps the
 * server's success flag and saved message.
 */
using Newtonsoft.Json;
using obsario.Model;
using obsario.Provider;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace obsario.Mobile.Core.Helpers.WebAppApiClient
{
    public class InternalMailApiClient
    {
        /// <summary>
        /// Only its ID is read, as the userID filter for recent conversations, and the user is
        /// fixed at construction.
        /// </summary>
        private ConnectedUser _connectedUser;
        private readonly HttpClient httpClient;

        public InternalMailApiClient(IWebAppHttpClient webAppHttpClient, ConnectedUser connectedUser)
        {
            this._connectedUser = connectedUser;
            this.httpClient = webAppHttpClient.Client;
        }

        public async Task<List<InternalMailExpenseConversationsModel>> GetRecentConversations()
        {
            // The string form of this collection is appended after the '?' of the URL, carrying
            // the connected user's ID.
            var parameters = new HttpValueCollection
            {
                {"userID",_connectedUser.ID.ToString()}
            };

            HttpResponseMessage response;
            try
            {
                var cancellationTokenSource = new CancellationTokenSource(TimeSpan.FromSeconds(30));
                response = await httpClient.GetAsync($"api/internalmail/conversations/recent?{parameters}", cancellationTokenSource.Token);
            }
            catch (TaskCanceledException)
            {
                // A timeout, or a failed status below, yields an empty list, so callers can
                // iterate the result without a null check.
                return new List<InternalMailExpenseConversationsModel>();
            }

            var jsonResult = await response.Content.ReadAsStringAsync();
            if (!response.IsSuccessStatusCode)
            {
                return new List<InternalMailExpenseConversationsModel>();
            }

            return JsonConvert.DeserializeObject<List<InternalMailExpenseConversationsModel>>(jsonResult);
        }

        public async Task<List<InternalMailMessageModel>> GetConversationMessagesList(long id)
        {
            HttpResponseMessage response;
            try
            {
                var cancellationTokenSource = new CancellationTokenSource(TimeSpan.FromSeconds(30));
                response = await httpClient.GetAsync($"api/internalmail/conversations/{id}/messages", cancellationTokenSource.Token);
            }
            catch (TaskCanceledException)
            {
                // Unlike GetRecentConversations, a timeout or a failed status returns null here,
                // so callers must check for it.
                return null;
            }

            var jsonResult = await response.Content.ReadAsStringAsync();
            return response.IsSuccessStatusCode ? JsonConvert.DeserializeObject<List<InternalMailMessageModel>>(jsonResult) : null;
        }

        public async Task<(bool Success, InternalMailMessageModel Message)> SaveMessage(InternalMailMessageModel message)
        {
            var content = new StringContent(JsonConvert.SerializeObject(new InternalMailMessageRequest
            {
                message = message
            }), Encoding.UTF8, "application/json");
            // This call has no catch, so a timeout's TaskCanceledException reaches the caller.
            var cancellationTokenSource = new CancellationTokenSource(TimeSpan.FromSeconds(30));
            var response = await httpClient.PostAsync("api/internalmail/messages/0", content, cancellationTokenSource.Token);
            var jsonResult = await response.Content.ReadAsStringAsync();
            if (response.IsSuccessStatusCode)
            {
                var result = JsonConvert.DeserializeObject<InternalMailMessageResponse>(jsonResult);
                // A success status can still report failure through the body's success flag, and
                // data is the server's copy of the message.
                return (result.success, result.data);
            }

            // On a failed status the caller gets its own message back unchanged, with Success
            // false.
            return (false, message);
        }

        private sealed class InternalMailMessageRequest
        {
            public InternalMailMessageModel message { get; set; }
        }

        private sealed class InternalMailMessageResponse
        {
            public bool success { get; set; }
            public InternalMailMessageModel data { get; set; }
        }
    }
}
