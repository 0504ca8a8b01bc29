// Stands in for the backend's receipt reading service ({Services}/vision): "scan" reads the picture
// the app sends (base64) with Tesseract, the text recognizer the device stand-in also hands on to,
// and deduces the receipt's amount, date, currency and taxes with the app's own smart scan (obsario.common.SmartScan)
// and OCR settings, with the currencies and tax rates the request gives; "trace" records the scans
// the device made itself.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Android.Gms.Vision.Texts;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Routing;
using Newtonsoft.Json;
using obsario.common.SmartScan;
using obsario.common.SmartScan.Ocr;
using obsario.Model;

namespace obsario.Server
{
	public static class VisionService
	{
		public static void Map(IEndpointRouteBuilder root, Store store)
		{
			root.MapPost("/services/vision/scan", async (HttpContext http) =>
			{
				var request = await Json.Read<obsarioCloudVisionService.Request>(http);
				lock (store.Lock)
					if (request?.Source == null || store.UserByMail(request.Username) == null)
						return Results.BadRequest();
				var service = new ServerScanService(request);
				var result = await service.Scan(new SmartScanSource
				{
					Stream = new MemoryStream(Convert.FromBase64String(request.Source)),
					Type = SmartScanSourceType.Jpg,
					DocumentID = request.DocumentID
				});
				return Results.Content(JsonConvert.SerializeObject(result, GoogleCloudVisionSmartScanService.SerializerSettings), "application/json");
			});

			root.MapPost("/services/vision/trace", async (HttpContext http) =>
			{
				var trace = await Json.Read<DocumentScanModel>(http);
				lock (store.Lock)
					File.AppendAllText(Path.Combine(store.DataDir, "scans.log"),
						$"{DateTime.Now:s} {trace?.Mail} {trace?.ID} {trace?.OcrEngine} {trace?.ProcessDuration} ms {trace?.DetectionResult}{Environment.NewLine}");
				return Results.Ok();
			});
		}

		/// <summary>The smart scan run on the server: the request's options, the app's OCR settings, Tesseract for the text.</summary>
		class ServerScanService : BaseOBSARIOSmartScanService
		{
			readonly obsarioCloudVisionService.Request request;

			public ServerScanService(obsarioCloudVisionService.Request request) : base(null, null, null, null, null, null, null, null)
			{
				this.request = request;
			}

			public override int OcrPictureSize => 1024;

			protected override async Task<OcrResult> OnReadImage(SmartScanSource source, bool fromReadPdf)
			{
				using var memory = new MemoryStream();
				source.Stream.CopyTo(memory);
				var bytes = memory.ToArray();
				(source.Width, source.Height) = pictureSize(bytes);
				var lines = await Task.Run(() => TesseractEngine.Recognize(bytes, language(request.Culture)));
				var result = new OcrResult();
				result.OcrTextEntries.AddRange(lines.Select(l => new OcrTextEntry(l.Text, new OcrRect(l.Left, l.Top, l.Right, l.Bottom))));
				return result;
			}

			protected override SmartScanOption OnRequestOptions() => new SmartScanOption
			{
				Culture = request.Culture,
				Currencies = request.NewCurrencies ?? new List<SmartScanCurrencyOption>(),
				UserCurrency = request.UserCurrency,
				CompanyCurrency = request.CompanyCurrency,
				TaxeRates = request.TaxeRates ?? new List<decimal>(),
				CountriesCurrencies = request.CountriesCurrencies ?? new List<SmartScanCountryCurrencyOption>()
			};

			/// <summary>The app's OCR assets, keyed as its loadSettings keys them: the culture left in the file name, "*" when none.</summary>
			protected override Dictionary<string, string> OnRequestCultureSettings() =>
				Directory.GetFiles(Path.Combine(AppContext.BaseDirectory, "ocr")).ToDictionary(
					f => Path.GetFileNameWithoutExtension(f).Replace("settings", "").Replace(".", "") is var c && c.Length > 0 ? c : "*",
					File.ReadAllText);

			/// <summary>Tesseract's language packs for the user's language (English is always there).</summary>
			static string language(string culture) =>
				(culture ?? "").StartsWith("fr", StringComparison.OrdinalIgnoreCase) && File.Exists("/usr/share/tesseract-ocr/5/tessdata/fra.traineddata") ? "fra+eng" : "eng";

			/// <summary>Width and height from a PNG or JPEG header.</summary>
			static (int, int) pictureSize(byte[] b)
			{
				if (b.Length > 24 && b[0] == 0x89 && b[1] == (byte)'P')
					return ((b[16] << 24) | (b[17] << 16) | (b[18] << 8) | b[19], (b[20] << 24) | (b[21] << 16) | (b[22] << 8) | b[23]);
				for (var i = 2; i + 9 < b.Length && b[i] == 0xFF;)
				{
					var marker = b[i + 1];
					if (marker >= 0xC0 && marker <= 0xCF && marker != 0xC4 && marker != 0xC8 && marker != 0xCC)
						return ((b[i + 7] << 8) | b[i + 8], (b[i + 5] << 8) | b[i + 6]);
					i += 2 + ((b[i + 2] << 8) | b[i + 3]);
				}
				return (0, 0);
			}
		}
	}
}
