/*
 * Calls the expense web app over HTTP for the connected mobile user. It logs in with a form post
 * and then sends the session cookie it gets back on each request. login posts the user's mail, the
 * mobile auth token and the culture, then stores the returned cookie value with a 30 minute local
 * expiry. Every public call first runs ensureCookieValidity, which logs in again only once that
 * expiry has passed. Each request builds a fresh handler from the injected factory and a fresh
 * HttpClient, and both are disposed when the call ends. On a failed write call, a 422 reply
 * becomes an obsarioException with the server's message, and any other failure becomes an
 * HttpRequestException.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading.Tasks;
using System.Net.Http;
using obsario.SharedConfiguration;
using obsario.Model;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Net;
using ZendaNoFramework;
using obsario.Exceptions;
using obsario.Services;
using obsario.Provider;

namespace obsario.Mobile.Core.Helpers
{
	/// <summary>
	/// The session cookie and its expiry live in instance fields, so calls made through one
	/// instance share one login.
	/// </summary>
	public class ApiClient
	{
		#region fields

		/// <summary>
		/// Supplies a new handler for every request. Each call casts the result to
		/// HttpClientHandler, so the factory must return that type or the cast throws
		/// InvalidCastException.
		/// </summary>
		[InjectField]
		private IHttpClientHandlerFactory httpClientHandlerFactory;

		[InjectField]
		private SyncMobileHelper syncHelper;

		[InjectField]
		private ConnectedUser connectedUser;

		/// <summary>
		/// Value sent as the .ASPXAUTH cookie. It is null until the first login and again after
		/// ClearCookie.
		/// </summary>
		private string authCookie;
		/// <summary>
		/// Local time after which the cookie counts as expired. It starts at DateTime.MinValue, so
		/// the first call on a new instance always logs in.
		/// </summary>
		private DateTime cookieTimeout;

		#endregion

		#region login

		private async Task login()
		{
			// The token is refreshed before the form is built because AppSettings.AuthToken is
			// read into the posted values below; in the other order the form would carry the token
			// from before the refresh.
			if (!syncHelper.IsAuthTokenValid())
				await syncHelper.RefreshAuthToken();

			using (var handler = (HttpClientHandler)httpClientHandlerFactory.GetHttpClientHandler())
			{
				using (var http = new HttpClient(handler))
				{
					var values = new[]
					{
						new KeyValuePair<string, string>("Username", connectedUser.Mail),
						new KeyValuePair<string, string>("MobileAuthToken", AppSettings.AuthToken),
						new KeyValuePair<string, string>("Culture", connectedUser.Culture)
					};

					var content = new FormUrlEncodedContent(values);
					var response = await http.PostAsync(GlobalSettings.Instance.Urls.ObsarioApp + "/Home/Login", content);
					// A non-2xx reply throws here before either field is assigned, so the previous
					// cookie and expiry stay as they were and the next call still finds the cookie
					// expired and tries to log in again.
					response.EnsureSuccessStatusCode();
					var responseString = await response.Content.ReadAsStringAsync();
					JObject jsonObject = JObject.Parse(responseString);

					// The reply's "cookie" property is read as a string and its first ten
					// characters are dropped. The next line cuts everything from the first
					// semicolon onward and trims spaces. For example, if the text after those ten
					// characters is "abc; path=/", authCookie becomes "abc".
					authCookie = jsonObject["cookie"].ToString().Substring(10);
					authCookie = authCookie.Split(';')[0].Replace(";", String.Empty).Trim();
					// The 30 minute lifetime is fixed here from the device clock and is not read
					// from the login reply.
					cookieTimeout = DateTime.Now.AddMinutes(30);
				}
			}
		}

		private async Task ensureCookieValidity()
		{
			// The comparison is strict, so a cookie stays in use up to its exact expiry time.
			if (cookieTimeout < DateTime.Now)
				await login();
		}

		public void ClearCookie()
		{
			// new DateTime() equals DateTime.MinValue, which is earlier than any current time, so
			// the next call through ensureCookieValidity logs in again.
			cookieTimeout = new DateTime();
			authCookie = null;
		}

		#endregion

		#region get

		public async Task<List<ExpenseDisplayModel>> GetExpenses(long reportId)
		{
			await ensureCookieValidity();

			using (var handler = (HttpClientHandler)httpClientHandlerFactory.GetHttpClientHandler())
			{
				// Each request gets a new container, so only the .ASPXAUTH cookie built from
				// authCookie is sent. Cookies set by the reply are dropped when the call ends.
				handler.CookieContainer = new CookieContainer();
				handler.CookieContainer.Add(new System.Uri(GlobalSettings.Instance.Urls.ObsarioApp), new Cookie(".ASPXAUTH", authCookie));
				var builder = new UriBuilder(GlobalSettings.Instance.Urls.ObsarioApp + "api/expense/");

				// The query starts from the builder's current query, which is empty here, so the
				// result holds only the added pairs; reportId 42 gives ?ReportID=42.
				var query = HttpUtility.ParseQueryString(builder.Query);
				query["ReportID"] = reportId.ToString();
				builder.Query = query.ToString();

				using (var http = new HttpClient(handler))
				{
					var response = await http.GetAsync(builder.ToString());
					response.EnsureSuccessStatusCode();
					var responseString = await response.Content.ReadAsStringAsync();
					// The body must be a JSON array; an empty array yields an empty list.
					return JsonConvert.DeserializeObject<List<ExpenseDisplayModel>>(responseString);
				}
			}
		}

		public async Task<List<ReportDisplayModel>> GetReportWaitingApproval()
		{
			await ensureCookieValidity();

			using (var handler = (HttpClientHandler)httpClientHandlerFactory.GetHttpClientHandler())
			{
				handler.CookieContainer = new CookieContainer();
				handler.CookieContainer.Add(new System.Uri(GlobalSettings.Instance.Urls.ObsarioApp), new Cookie(".ASPXAUTH", authCookie));
				var builder = new UriBuilder(GlobalSettings.Instance.Urls.ObsarioApp + "api/expensereport/list/");

				var query = HttpUtility.ParseQueryString(builder.Query);
				query["Validation"] = "true";
				query["Accounting"] = "false";
				// Only the manager ID changes between calls, and it is read from
				// CoreHelper.Context each time. The other filters are sent as fixed literal
				// strings.
				query["ManagerID"] = CoreHelper.Context.Me.ID.ToString();
				query["NextStepStatus"] = "30";
				query["FromMobile"] = "true";
				query["ReportMasterType"] = "Reports";
				builder.Query = query.ToString();

				using (var http = new HttpClient(handler))
				{
					var response = await http.GetAsync(builder.ToString());
					response.EnsureSuccessStatusCode();
					var responseString = await response.Content.ReadAsStringAsync();
					return JsonConvert.DeserializeObject<List<ReportDisplayModel>>(responseString);
				}
			}
		}

		public async Task ValidateReport(long reportId)
		{
			await ensureCookieValidity();

			using (var handler = (HttpClientHandler)httpClientHandlerFactory.GetHttpClientHandler())
			{
				handler.CookieContainer = new CookieContainer();
				handler.CookieContainer.Add(new System.Uri(GlobalSettings.Instance.Urls.ObsarioApp), new Cookie(".ASPXAUTH", authCookie));

				using (var http = new HttpClient(handler))
				{
					// The body is a single JSON object, for example {"ReportId":7} for report 7.
					var json = JsonConvert.SerializeObject(new { ReportId = reportId });
					var content = new StringContent(json, Encoding.UTF8, "application/json");
					var response = await http.PostAsync(GlobalSettings.Instance.Urls.ObsarioApp + "/api/expensereport/validate/", content);

					// A 422 status carries a readable "message" from the server and becomes a
					// obsarioException for display. Any other failure becomes a plain
					// HttpRequestException with no detail.
					if (!response.IsSuccessStatusCode)
					{
						if (response.StatusCode == HttpStatusCode.UnprocessableEntity)
						{
							JObject jsonObject = JObject.Parse(await response.Content.ReadAsStringAsync());

							throw new obsarioException(jsonObject["message"].ToString());
						}

						throw new HttpRequestException();
					}
				}
			}
		}

		public async Task RejectReport(long reportId, string reason)
		{
			await ensureCookieValidity();

			using (var handler = (HttpClientHandler)httpClientHandlerFactory.GetHttpClientHandler())
			{
				handler.CookieContainer = new CookieContainer();
				handler.CookieContainer.Add(new System.Uri(GlobalSettings.Instance.Urls.ObsarioApp), new Cookie(".ASPXAUTH", authCookie));

				using (var http = new HttpClient(handler))
				{
					// Uses the same 422 and other-failure handling as ValidateReport. The reason
					// is sent as Reason, and a null reason is serialized as JSON null.
					var json = JsonConvert.SerializeObject(new { ReportId = reportId, Reason = reason });
					var content = new StringContent(json, Encoding.UTF8, "application/json");
					var response = await http.PostAsync(GlobalSettings.Instance.Urls.ObsarioApp + "/api/expensereport/reject/", content);

					if (!response.IsSuccessStatusCode)
					{
						if (response.StatusCode == HttpStatusCode.UnprocessableEntity)
						{
							JObject jsonObject = JObject.Parse(await response.Content.ReadAsStringAsync());

							throw new obsarioException(jsonObject["message"].ToString());
						}

						throw new HttpRequestException();
					}
				}
			}
		}

		/// <summary>
		/// Declared internal, so only code in this assembly can post an advance payment request
		/// update.
		/// </summary>
		internal async Task SaveAdvancePaymentRequestUpdate(AdvancePaymentRequestModel request, int reportStatus)
		{
			await ensureCookieValidity();

			using (var handler = (HttpClientHandler)httpClientHandlerFactory.GetHttpClientHandler())
			{
				handler.CookieContainer = new CookieContainer();
				handler.CookieContainer.Add(new System.Uri(GlobalSettings.Instance.Urls.ObsarioApp), new Cookie(".ASPXAUTH", authCookie));

				// The model and the status are wrapped in one JSON object under the property names
				// request and reportStatus.
				var json = JsonConvert.SerializeObject(new { request = request, reportStatus = reportStatus });
				var content = new StringContent(json, Encoding.UTF8, "application/json");

				using (var http = new HttpClient(handler))
				{
					var response = await http.PostAsync(GlobalSettings.Instance.Urls.ObsarioApp + "/api/advancepayment/requestadvancepayment/", content);

					if (!response.IsSuccessStatusCode)
					{
						if (response.StatusCode == HttpStatusCode.UnprocessableEntity)
						{
							JObject jsonObject = JObject.Parse(await response.Content.ReadAsStringAsync());

							throw new obsarioException(jsonObject["message"].ToString());
						}

						throw new HttpRequestException();
					}
				}
			}
		}

		#endregion

		#region set

		public async Task<ExpenseModel> GetExpense(long id)
		{
			await ensureCookieValidity();

			using (var handler = (HttpClientHandler)httpClientHandlerFactory.GetHttpClientHandler())
			{
				handler.CookieContainer = new CookieContainer();
				handler.CookieContainer.Add(new System.Uri(GlobalSettings.Instance.Urls.ObsarioApp), new Cookie(".ASPXAUTH", authCookie));
				// The id goes in the path rather than the query, so id 15 requests api/expense/15.
				var builder = new UriBuilder(GlobalSettings.Instance.Urls.ObsarioApp + "api/expense/" + id.ToString());

				using (var http = new HttpClient(handler))
				{
					var response = await http.GetAsync(builder.ToString());
					response.EnsureSuccessStatusCode();
					var responseString = await response.Content.ReadAsStringAsync();
					// Deserializes a single object; a JSON null body yields null.
					return JsonConvert.DeserializeObject<ExpenseModel>(responseString);
				}
			}
		}

		public async Task RaiseLimit(long expenseId, decimal amount)
		{
			await ensureCookieValidity();

			using (var handler = (HttpClientHandler)httpClientHandlerFactory.GetHttpClientHandler())
			{
				handler.CookieContainer = new CookieContainer();
				handler.CookieContainer.Add(new System.Uri(GlobalSettings.Instance.Urls.ObsarioApp), new Cookie(".ASPXAUTH", authCookie));

				using (var http = new HttpClient(handler))
				{
					// The amount is sent in the JSON body as newLimit, while the expense id goes
					// in the path.
					var json = JsonConvert.SerializeObject(new { newLimit = amount });
					var content = new StringContent(json, Encoding.UTF8, "application/json");
					var response = await http.PostAsync(GlobalSettings.Instance.Urls.ObsarioApp + "/api/expense/" + expenseId.ToString() + "/raiselimit/", content);

					if (!response.IsSuccessStatusCode)
					{
						if (response.StatusCode == HttpStatusCode.UnprocessableEntity)
						{
							JObject jsonObject = JObject.Parse(await response.Content.ReadAsStringAsync());

							throw new obsarioException(jsonObject["message"].ToString());
						}

						throw new HttpRequestException();
					}
				}
			}
		}

		public async Task MakeNonReimbursable(long expenseId)
		{
			await ensureCookieValidity();

			using (var handler = (HttpClientHandler)httpClientHandlerFactory.GetHttpClientHandler())
			{
				handler.CookieContainer = new CookieContainer();
				handler.CookieContainer.Add(new System.Uri(GlobalSettings.Instance.Urls.ObsarioApp), new Cookie(".ASPXAUTH", authCookie));

				using (var http = new HttpClient(handler))
				{
					// Posts with no body, so the expense id in the path is the only input the
					// endpoint receives.
					var response = await http.PostAsync(GlobalSettings.Instance.Urls.ObsarioApp + "/api/expense/" + expenseId.ToString() + "/nonreimbursable/", null);

					if (!response.IsSuccessStatusCode)
					{
						if (response.StatusCode == HttpStatusCode.UnprocessableEntity)
						{
							JObject jsonObject = JObject.Parse(await response.Content.ReadAsStringAsync());

							throw new obsarioException(jsonObject["message"].ToString());
						}

						throw new HttpRequestException();
					}
				}
			}
		}

		#endregion
	}
}
