// Stands in for the backend's JSON handling: bodies read and answers written with Newtonsoft.Json,
// as the app's clients write and read them; every handler runs under the store's lock.
using System;
using System.IO;
using System.Text;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Http;
using Newtonsoft.Json;

namespace obsario.Server
{
	public static class Json
	{
		public static async Task<T> Read<T>(HttpContext http)
		{
			using var reader = new StreamReader(http.Request.Body, Encoding.UTF8);
			var text = await reader.ReadToEndAsync();
			return string.IsNullOrWhiteSpace(text) ? default : JsonConvert.DeserializeObject<T>(text);
		}

		public static IResult Result(object value, int status = StatusCodes.Status200OK) =>
			Results.Content(JsonConvert.SerializeObject(value), "application/json", Encoding.UTF8, status);

		/// <summary>422 with the message the app's clients show ({ "message": ... }).</summary>
		public static IResult Failure(string message) => Result(new { message }, StatusCodes.Status422UnprocessableEntity);

		/// <summary>Reads the body, runs the handler under the store's lock and writes its answer (a request delegate: it writes the response itself).</summary>
		public static async Task Handle<T>(HttpContext http, Store store, Func<T, object> handler)
		{
			var request = await Read<T>(http);
			IResult result;
			lock (store.Lock)
				result = Result(handler(request));
			await result.ExecuteAsync(http);
		}
	}
}
