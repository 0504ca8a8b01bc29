/*
 * Runs receipt OCR on Android, choosing between a cloud vision service and on-device Google Mobile
 * Vision text recognition. OnProcessScanAsync sends non-PDF sources to the cloud when cloud OCR is
 * enabled and the device is connected. Otherwise it sets a local engine type, lets the base class
 * scan, and posts a trace of the result in the background without awaiting it. If the local path
 * throws an OcrException with code GvNotAvailable, the scan is retried in the cloud after a host
 * reachability check. The overrides supply the base class with recognized text boxes, currency and
 * tax options, and per-culture settings read once from the app's "ocr" asset folder into a static
 * dictionary shared by every instance.
 */
using Acr.UserDialogs;
using obsario.common;
using obsario.common.Services;
using obsario.common.SmartScan;
using obsario.common.SmartScan.Ocr;
using obsario.Manager;
using obsario.Model;
using obsario.Model.Enum;
using obsario.Model.Models;
using obsario.Model.Services;
using obsario.Mobile.Core;
using obsario.Mobile.Core.Helpers;
using obsario.Provider;
using obsario.Services;
using obsario.SharedConfiguration;
using ZendaNoFramework;
using Android.Content;
using Android.Graphics;
using Android.Gms.Vision;
using Android.Gms.Vision.Texts;
using Android.Util;
using Emgu.CV;
using Emgu.CV.CvEnum;
using Emgu.CV.Structure;
using MvvmCross;
using MvvmCross.Platforms.Android;
using telveTor.MvvmCross.MvxPlugins.Connectivity;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using Application = Android.App.Application;
using Environment = Android.OS.Environment;

namespace obsario.Mobile.Droid.Services
{
    [global::Android.Runtime.Preserve(AllMembers = true)]
    public class GoogleMobileVisionSmartScanService : BaseOBSARIOSmartScanService, IDCObject
    {
        /// <summary>
        /// Handler factory passed to cloud vision requests; the background trace post resolves its
        /// own factory from DC instead.
        /// </summary>
        private readonly IHttpClientHandlerFactory httpClientHandlerFactory;

        /// <summary>
        /// Per-culture settings keyed by the culture taken from each asset file name, with the file
        /// text as value; null until loadSettings first runs.
        /// </summary>
        private static Dictionary<string, string> cultureSettings;

        /// <summary>
        /// Picture size this service reports to the base class for OCR.
        /// </summary>
        public override int OcrPictureSize => 2560;

        /// <summary>
        /// Every scan and option method resolves its services through DC, so it must be set before
        /// any of them runs or a NullReferenceException follows.
        /// </summary>
        public IDCContainer DC { get; set; }

        public GoogleMobileVisionSmartScanService(IHttpClientHandlerFactory httpClientHandlerFactory, IImageService imageService, In2fContext context, ITraceService traceService, In2fVatNumberService vatNumberService, IBarCodeService barCodeService, IDependencyResolverService dependencyResolver, ICacheProvider cacheProvider, IGlobalSettingsService globalSettingsService) : base(imageService, context, traceService, vatNumberService, barCodeService, dependencyResolver, cacheProvider, globalSettingsService)
        {
            this.httpClientHandlerFactory = httpClientHandlerFactory;
        }
        /// <summary>
        /// Loads at most once: the dictionary is filled locally and published to the static field
        /// only after every file has been read.
        /// </summary>
        static void loadSettings()
        {
            if (cultureSettings != null)
            {
                return;
            }

            var tCultureSettings = new Dictionary<string, string>();

            var files = Application.Context.Assets.List("ocr");

            foreach (var file in files)
            {
                // Derives the key from the file name, e.g. "settings.fr.json" gives "settings.fr",
                // then ".fr", then "fr".
                var culture = System.IO.Path.GetFileNameWithoutExtension(file).Replace("settings", "").Replace(".", "");

                if (string.IsNullOrEmpty(culture))
                {
                    // A file with no culture part, such as "settings.json", becomes the wildcard
                    // "*" entry.
                    culture = "*";
                }

                string settingstext;

                using (StreamReader sr = new StreamReader(Application.Context.Assets.Open($"ocr/" + file)))
                {
                    settingstext = sr.ReadToEnd();
                }

                // Two files reducing to the same culture make Add throw, and the cache stays null.
                tCultureSettings.Add(culture, settingstext);
            }

            cultureSettings = tCultureSettings;
        }
        /// <summary>
        /// Returns true only when Play Services reports Success; otherwise it shows a dialog and
        /// returns false.
        /// </summary>
        private static bool isGooglePlayServicesAvailable(global::Android.App.Activity activity)
        {
            var googleApiAvailability = global::Android.Gms.Common.GoogleApiAvailability.Instance;
            var status = googleApiAvailability.IsGooglePlayServicesAvailable(global::Android.App.Application.Context);
            if (status != global::Android.Gms.Common.ConnectionResult.Success)
            {
                if (googleApiAvailability.IsUserResolvableError(status))
                {
                    // The system resolution dialog must be shown on the UI thread; a null activity
                    // shows nothing but still yields false.
                    activity?.RunOnUiThread(() =>
                    {
                        var dialog = googleApiAvailability.GetErrorDialog(activity, status, 2404);
                        dialog?.Show();
                    });
                }
                else
                {
                    // Errors the user cannot resolve get a plain alert instead.
                    UserDialogs.Instance.Alert(new AlertConfig()
                    {
                        Message = "PlayService is not available",
                        OkText = "OK"
                    });
                }
                return false;
            }
            return true;
        }

        /// <summary>
        /// Hides the base static Init; it builds a throwaway recognizer only to read IsOperational,
        /// and any exception counts as not available.
        /// </summary>
        public static new bool Init()
        {
            try
            {
                using (var recognizer = new TextRecognizer.Builder(global::Android.App.Application.Context).Build())
                {
                    return recognizer.IsOperational;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }

        protected override async Task<SmartScanResult> OnProcessScanAsync(SmartScanSource source)
        {
            // PDFs never take this cloud shortcut; they go through the base scan below.
            if (AppSettings.OcrCloudEnabled
                && DC.Resolve<IConnectivity>().IsConnected
                && source.Type != SmartScanSourceType.Pdf)
            {
                EngineType = SmartScanEgineType.OBSARIOCloudVision;
                return await processViaOBSARIOCloud(source);
            }


            try
            {
                var connectedUser = DC.Resolve<ConnectedUser>();

                // Trace record for this scan; the OCR fields and duration are filled in after the
                // base scan finishes.
                var model = new DocumentScanModel()
                {
                    ImageLength = (int)source.Stream.Length,
                    Mail = connectedUser.Mail,
                    ID = source.DocumentID,
                    OcrEngine = "AndroidMobileVision",
                    RequestDate = DateTime.Now
                };

                // The stopwatch covers only the base scan, not the trace serialization or post.
                var sw = Stopwatch.StartNew();
                // A PDF is labelled PdfReader only while connected; offline PDFs are labelled as
                // local OCR.
                if (DC.Resolve<IConnectivity>().IsConnected && source.Type == SmartScanSourceType.Pdf)
                {
                    EngineType = SmartScanEgineType.PdfReader;
                    
                }
                else
                {
                    EngineType = SmartScanEgineType.OBSARIOLocalOcr;
                }

                var tOcrResult = await base.OnProcessScanAsync(source);

                sw.Stop();

                // OcrResult is the base class's result; the document language falls back to the
                // user's culture when none was detected.
                OcrResult.Language = connectedUser.Culture;
                OcrResult.DocumentLanguage = tOcrResult.DetectedLanguage ?? connectedUser.Culture;

                // Ignoring reference loops keeps serialization from throwing on cyclic object
                // graphs in the result.
                model.OcrResult = JsonConvert.SerializeObject(OcrResult, Formatting.None, new JsonSerializerSettings()
                {
                    NullValueHandling = NullValueHandling.Ignore,
                    ReferenceLoopHandling = ReferenceLoopHandling.Ignore
                });

                model.DetectionResult = JsonConvert.SerializeObject(tOcrResult, Formatting.None);
                model.ProcessDuration = (int)sw.ElapsedMilliseconds;

                // Fire-and-forget: the task is not awaited, so the scan returns at once; any
                // failure is only written to the console.
                Task.Run(async () =>
               {
                   using (var httpClient = new HttpClient(DC.Resolve<IHttpClientHandlerFactory>().GetHttpClientHandler()))
                   {
                       var content = new StringContent(JsonConvert.SerializeObject(model));
                       content.Headers.ContentType = new MediaTypeHeaderValue("application/json");

                       // Both the client timeout and the cancellation token limit the trace post
                       // to 3000 ms.
                       httpClient.Timeout = TimeSpan.FromMilliseconds(3000);

                       try
                       {
                           // Uses the dedicated vision URL when configured, else the services URL
                           // with "/vision" appended; "/trace" is then added to either.
                           var serviceUri = GlobalSettings.Instance.Urls.Vision ?? (GlobalSettings.Instance.Urls.Services + "/vision");

                           await httpClient.PostAsync(serviceUri + "/trace", content, new CancellationTokenSource(3000).Token);
                       }
                       catch (Exception e)
                       {
                           System.Console.WriteLine(e);
                       }
                   }
               });
                return tOcrResult;
            }
            catch (OcrException ex) when (ex.ErrorCode == "GvNotAvailable")
            {
                EngineType = SmartScanEgineType.OBSARIOCloudVision;
                return await processViaOBSARIOCloud(source, checkConnection: true);
            }
        }

        /// <summary>
        /// Sends a downscaled grayscale JPEG of the source to the cloud vision service; connection
        /// errors surface as OcrException with NoNetwork or BadNetwork.
        /// </summary>
        async Task<SmartScanResult> processViaOBSARIOCloud(SmartScanSource source, bool checkConnection = false)
        {
            if (checkConnection)
            {
                var connectivity = DC.Resolve<IConnectivity>();
                var isConnected = connectivity.IsConnected;

                var cts = new CancellationTokenSource(500);
                // Short-circuits without probing when offline; otherwise the probe gets 500 ms.
                var canReachHost = isConnected && await connectivity.GetHostReachableAsync(GlobalSettings.Instance.Urls.Services, cts.Token);

                if (!canReachHost)
                {
                    throw new OcrException(CoreHelper.MobileStrings("OCR_SCAN_FAILED_NO_NETWORK"))
                    {
                        ErrorCode = "NoNetwork"
                    };
                }
            }

            var bmp = BitmapFactory.DecodeStream(source.Stream);
            var image = bmp.ToImage<Gray, Byte>();
            bmp.Dispose();
            // Scales so the longer side becomes 1024 px, e.g. 2048x1536 gives factor min(0.5,
            // 0.667) = 0.5 and 1024x768; a 512x512 image is enlarged to 1024x1024.
            var canvasSize = Math.Min(1024f / image.Width, 1024f / image.Height);
            var width = canvasSize * image.Width;
            var height = canvasSize * image.Height;

            var localImage = image.Resize((int)width, (int)height, Inter.Linear);
            image.Dispose();
            // JPEG quality 60 keeps the base64 payload small.
            var bytes = localImage.ToJpegData(60);
            var base64String = Convert.ToBase64String(bytes);
            localImage.Dispose();

            // Reuses the same currency and tax options the local path gives the base class.
            var options = OnRequestOptions();

            var connectedUser = DC.Resolve<ConnectedUser>();

            try
            {
                CoreHelper.LastOcrResult = "Google Cloud vision";
                // PythonLayerActivated defaults to true and ExcludedTermActivated to false when
                // the user has no value.
                return await obsarioCloudVisionService.ScanAsync(new obsarioCloudVisionService.Request()
                {
                    DocumentID = source.DocumentID,
                    NewCurrencies = options.Currencies,
                    UserCurrency = options.UserCurrency,
                    CountriesCurrencies = options.CountriesCurrencies,
                    CompanyCurrency = options.CompanyCurrency,
                    TaxeRates = options.TaxeRates,
                    Culture = connectedUser.Culture,
                    Source = base64String,
                    Username = connectedUser.Mail,
                    AccountID = connectedUser.AccountID,
                    CompanyID = connectedUser.CompanyID,
                    PythonLayerActivated = connectedUser.PythonLayerActivated ?? true,
                    ExcludedTermActivated = connectedUser.SmartScanExcludedTermActivated ?? false,
                    AccountUniqueID = CoreHelper.Context.Me.Account.UniqueID
                }, httpClientHandlerFactory);
            }
            catch (HttpRequestException)
            {
                // Only HttpRequestException is mapped to BadNetwork; other exceptions propagate
                // unchanged.
                throw new OcrException(CoreHelper.MobileStrings("OCR_SCAN_FAILED_BAD_NETWORK"))
                {
                    ErrorCode = "BadNetwork"
                };
            }
        }
        /// <summary>
        /// Runs on-device text recognition on the source bitmap and returns one OcrTextEntry per
        /// recognized line, tagged with its block's language.
        /// </summary>
        protected override async Task<OcrResult> OnReadImage(SmartScanSource source, bool fromReadPdf)
        {
            var topActivity = Mvx.IoCProvider.Resolve<IMvxAndroidCurrentTopActivity>();

            if (!isGooglePlayServicesAvailable(topActivity.Activity))
            {
                // The GvNotAvailable code is what OnProcessScanAsync catches to fall back to the
                // cloud.
                throw new OcrException("PlayService not available") { Handled = true, ErrorCode = "GvNotAvailable" };
            }

            var textRecognizer = new TextRecognizer.Builder(global::Android.App.Application.Context).Build();
            if (!textRecognizer.IsOperational)
            {
                textRecognizer.Release();
                textRecognizer.Dispose();

                // Registering a null receiver returns the sticky low-storage broadcast if one is
                // current, so a non-null result means storage is low.
                var filter = new IntentFilter("android.intent.action.DEVICE_STORAGE_LOW");
                var hasLowStorage = topActivity.Activity.RegisterReceiver(null, filter) != null;

                // The message tells the user why the recognizer is not ready: low storage or its
                // data still downloading.
                var stringId = hasLowStorage ? "GV_NOT_READY_LOW_STORAGE" : "GV_NOT_READY_DOWNLOADING";

                throw new OcrException(CoreHelper.MobileStrings(stringId)) { ErrorCode = "GvNotAvailable" };
            }

            using (var bmp = BitmapFactory.DecodeStream(source.Stream))
            {
                Frame frame = null;

                // Records the decoded dimensions on the source for later use.
                source.Width = bmp.Width;
                source.Height = bmp.Height;

                // Detection runs off the calling thread; the frame is captured so it can be
                // disposed afterwards.
                var textBlocks = await Task.Run(() =>
                {
                    frame = new Frame.Builder().SetBitmap(bmp).Build();

                    return textRecognizer.Detect(frame);
                });

                var ocrResult = new OcrResult();

                // QR codes are read only for images, not for PDF pages.
                if (!fromReadPdf)
                {
                    var barcodeService = ZendaNo.DefaultContainer.Resolve<IBarCodeService>();
                    ocrResult.QRCodeText = barcodeService.Scan(source.Stream);
                }

                // Detect returns a SparseArray, so blocks are visited by index and type-checked
                // before use.
                for (int i = 0; i < textBlocks.Size(); i++)
                {
                    if (textBlocks.ValueAt(i) is TextBlock textBlock)
                    {
                        var lang = textBlock.Language;

                        foreach (var text in textBlock.Components)
                        {
                            if (text != null)
                            {
                                // Each component's bounding box becomes an OcrRect given as left,
                                // top, right, bottom.
                                ocrResult.OcrTextEntries.Add(new OcrTextEntry(text.Value, new OcrRect((decimal)text.BoundingBox.Left, (decimal)text.BoundingBox.Top, (decimal)text.BoundingBox.Right, (decimal)text.BoundingBox.Bottom))
                                {
                                    Language = lang
                                });
                            }
                        }
                    }
                }

                // The recognizer, frame and bitmap are freed here, before the bitmap's using block
                // ends.
                textRecognizer.Release();
                textRecognizer.Dispose();
                frame?.Dispose();
                bmp.Recycle();

                return ocrResult;
            }
        }

        protected override void OnImageRead(string readText)
        {
            // Stores the engine label followed by the raw text.
            CoreHelper.LastOcrResult = "Google Mobile Vision :\r\n\r\n" + readText;
        }

        /// <summary>
        /// Builds scan options: tax rates in force at any time during the last 30 days, used
        /// currencies with regex-escaped symbols, and the user, company and per-country currencies.
        /// </summary>
        protected override SmartScanOption OnRequestOptions()
        {
            var limitDate = DateTime.Today.AddDays(-30);
            var taxeTypes = DC.Resolve<ITaxManager>().GetTaxe(Source.ReportTypeID)
                .TaxTypes.Where(tt => tt.Rates != null && tt.Activated);

            var taxeRates = new List<decimal>();

            try
            {
                foreach (var taxeType in taxeTypes)
                {
                    // Sorting by start date lets each rate's end be the next rate's start.
                    var rates = taxeType.Rates.OrderBy(tr => tr.AppliesFrom).ToList();
                    var count = rates.Count;

                    for (var i = 0; i < count; i++)
                    {
                        var rate = rates[i];
                        var endDate = DateTime.Today;

                        if (i + 1 < count)
                        {
                            endDate = rates[i + 1].AppliesFrom;
                        }

                        // Keeps rates active at some point in the window: e.g. a rate replaced 10
                        // days ago ends inside the window and is kept, one replaced 40 days ago is
                        // dropped, and one starting in the future is skipped.
                        if (limitDate <= endDate && rate.AppliesFrom <= DateTime.Today)
                        {
                            taxeRates.Add(rate.Rate);
                        }
                    }
                }
            }
            catch
            {
                // If anything in the date logic throws, every rate of the activated types is used
                // regardless of dates.
                taxeRates = taxeTypes.SelectMany(tt => tt.Rates.Select(tr => tr.Rate)).Distinct().ToList();
            }

            // Several tax types can share a rate, so duplicates are removed.
            taxeRates = taxeRates.Distinct().ToList();


            var devises = DC.Resolve<IAppManager>().GetUsedDevise(false);

            var currencies = devises.Select(d => new SmartScanCurrencyOption()
            {
                Code = d.Code,
                Sigle = Regex.Escape(d.Sigle)
            })
            .ToList();

            var connectedUser = DC.Resolve<ConnectedUser>();

            // Null when none of the used currencies matches the user's devise.
            var userCurrency = devises.Where(d => d.ID == connectedUser.DeviseID).Select(d => new SmartScanCurrencyOption()
            {
                Code = d.Code,
                Sigle = Regex.Escape(d.Sigle)
            })
            .FirstOrDefault();

            // With no company the ID is 0, so companyCurrency matches only a devise whose ID is 0.
            var companyDeviseId = connectedUser.CompanyID.HasValue ? DC.Resolve<ICompanyProvider>().GetCompanyDeviseID(connectedUser.CompanyID.Value) : 0;
            var companyCurrency = DC.Resolve<IAppManager>().Devises.Where(d => d.ID == companyDeviseId).Select(d => new SmartScanCurrencyOption()
            {
                Code = d.Code,
                Sigle = Regex.Escape(d.Sigle)
            })
            .FirstOrDefault();

            var countriesCurrencies = DC.Resolve<IAppManager>().GetCountriesCurrencies().Select(cc => new SmartScanCountryCurrencyOption()
            {
                CountryCulture = cc.Country.Culture,
                CurrencyCode = cc.Currency.Code,
                CurrencySigle = cc.Currency.Sigle
            });

            return new SmartScanOption()
            {
                Culture = DC.Resolve<ConnectedUser>().Culture,
                Currencies = currencies,
                UserCurrency = userCurrency,
                CompanyCurrency = companyCurrency,
                TaxeRates = taxeRates.ToList(),
                CountriesCurrencies = countriesCurrencies.ToList()
            };
        }

        protected override Dictionary<string, string> OnRequestCultureSettings()
        {
            // Lazy load; every call returns the same shared dictionary instance.
            loadSettings();
            return cultureSettings;
        }
    }
}
