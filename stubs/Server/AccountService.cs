// Stands in for the sign-in service at GalratixAuthUrl (under /auth): the lost-password page and the
// password reset request the login screen (JSON) or that page's form posts; a reset for a known password user is recorded as a mail.
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Routing;
using Newtonsoft.Json.Linq;

namespace obsario.Server
{
	public static class AccountService
	{
		public static void Map(IEndpointRouteBuilder root, Store store)
		{
			var auth = root.MapGroup("/auth");

			auth.MapGet("/lostpassword", () => Results.Content("<html><body><form method=\"post\" action=\"account/requestpasswordreset\"><input name=\"username\"/><button>Reset</button></form></body></html>", "text/html"));

			auth.MapPost("/account/requestpasswordreset", async (HttpContext http) =>
			{
				// the login screen posts JSON; the lost-password page's form posts its fields
				var body = http.Request.HasFormContentType
					? new JObject { ["username"] = (string)(await http.Request.ReadFormAsync())["username"] }
					: await Json.Read<JObject>(http) ?? new JObject();
				IResult result;
				lock (store.Lock)
				{
					var user = store.UserByMail((string)body["username"]);
					if (user == null)
						result = Json.Result(new { code = "FakeMailError" }, StatusCodes.Status400BadRequest);
					else if (user.Sso)
						result = Json.Result(new { code = "SsoLoginError" }, StatusCodes.Status400BadRequest);
					else
					{
						store.Mail("PasswordReset", user.ID, user.Mail, "A link to choose a new password");
						result = Results.Ok();
					}
				}
				await result.ExecuteAsync(http);
			});
		}
	}
}
