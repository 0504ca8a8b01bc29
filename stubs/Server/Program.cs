// Stands in for the backend the app talks to: one ASP.NET Core program on 127.0.0.1 serving the
// Services API under /services (with the receipt reading service under /services/vision), the web
// app under /app, the SSO authority under /oidc and the sign-in service under /auth.
// Port: first argument, "--port N", or the OBSARIO_SERVER_PORT environment variable (default 5080).
// Data folder: "--data DIR" or OBSARIO_SERVER_DATA (default: a folder under the temp directory).
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;

namespace obsario.Server
{
	public static class Program
	{
		public static void Main(string[] args)
		{
			var app = Build(args);
			app.Start();
			Console.WriteLine($"Listening on {string.Join(", ", app.Urls)}");
			app.WaitForShutdown();
		}

		/// <summary>The server, ready to start; port 0 picks a free one (read it from Urls once started).</summary>
		public static WebApplication Build(string[] args)
		{
			string option(string name) => args.SkipWhile(a => a != name).Skip(1).FirstOrDefault();
			var port = option("--port") ?? args.FirstOrDefault(a => int.TryParse(a, out _)) ?? Environment.GetEnvironmentVariable("OBSARIO_SERVER_PORT") ?? "5080";
			var dataDir = option("--data") ?? Environment.GetEnvironmentVariable("OBSARIO_SERVER_DATA") ?? Path.Combine(Path.GetTempPath(), "obsario-server");
			var seed = option("--seed") ?? Path.Combine(AppContext.BaseDirectory, "seed.json");

			var builder = WebApplication.CreateBuilder(new WebApplicationOptions { ContentRootPath = AppContext.BaseDirectory });
			builder.WebHost.UseUrls($"http://127.0.0.1:{int.Parse(port)}");
			builder.Logging.SetMinimumLevel(LogLevel.Warning);
			var app = builder.Build();

			var store = new Store(dataDir, seed);
			Console.WriteLine($"Data: {dataDir}");
			if (obsario.Mobile.Provider.AutoMapper.DefaultMapper.Mapper == null)
				obsario.Mobile.Provider.AutoMapper.DefaultMapper.Initialize();

			// The app joins "{Services}\Auth" and "/ValidateUser", which gives "services//Auth/ValidateUser".
			app.Use((context, next) =>
			{
				if (context.Request.Path.Value?.Contains("//") == true)
					context.Request.Path = new PathString(Regex.Replace(context.Request.Path.Value, "/{2,}", "/"));
				return next(context);
			});
			app.UseRouting();
			// What a change made is kept for the next start.
			app.Use(async (context, next) =>
			{
				await next(context);
				if (!HttpMethods.IsGet(context.Request.Method))
					lock (store.Lock)
						store.SaveState();
			});
			app.MapGet("/", () => "obsario stand-in backend");
			ServicesApi.Map(app, store);
			WebAppApi.Map(app, store);
			CardApi.Map(app, store);
			OidcProvider.Map(app, store);
			AccountService.Map(app, store);
			VisionService.Map(app, store);
			MapsApi.Map(app);

			return app;
		}
	}
}
