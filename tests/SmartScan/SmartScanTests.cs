/*
 * Drives the Android app's smart scan service end to end on one receipt. Each test instance points
 * the app's data directories at a fresh temporary folder and resets the activity thread, the
 * MvvmCross setup singleton and the default container. That lets signedInApp launch the app from
 * scratch, seed a user database and resolve ISmartScanService. The picture and pdf helpers render
 * the same receipt lines as a JPEG or a PDF page, and assertReceipt checks the amount, date and
 * single VAT line read from either. Dispose releases the connection, restores the saved container
 * and deletes the folder.
 */
using Android.App;
using Microsoft.Maui.Storage;
using MvvmCross.Platforms.Android.Core;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using obsario.common.SmartScan;
using obsario.common.SmartScan.Deductor;
using obsario.common.SmartScan.Ocr;
using obsario.Mobile.Core;
using obsario.Mobile.Droid;
using obsario.Mobile.Droid.Views;
using obsario.Mobile.Provider;
using obsario.Model;
using obsario.Provider;
using obsario.Services;
using SkiaSharp;
using UglyToad.PdfPig.Content;
using UglyToad.PdfPig.Writer;
using Xunit;
using ZendaNoFramework;
using E = obsario.Mobile.Provider.DbEntities;

namespace obsario.Tests.SmartScan;

/// <summary>
/// Receipts scanned by the smart scan service of the Android app as its Setup registers it
/// (obsario.Mobile.Droid GoogleMobileVisionSmartScanService): the app is launched with its assets installed, a
/// signed-in user's database holds the VAT rates and currency, and the text recognizer hands on
/// to tesseract.
/// </summary>
[Collection("ZendaNo.DefaultContainer")]
public class SmartScanTests : IDisposable
{
    /// <summary>
    /// UserID names the database file and the connected user; Euro is the currency ID shared by the
    /// Devise row, DevisesUsed and the user.
    /// </summary>
    const int UserID = 101, Euro = 1;
    /// <summary>
    /// Printed as dd/MM/yyyy with a 12:45 time, yet compared with this midnight value, so the scan
    /// result must carry the date alone.
    /// </summary>
    static readonly DateTime receiptDate = DateTime.Today.AddDays(-3);
    /// <summary>
    /// 35,00 + 7,50 gives the 42,50 total, and VAT of 10% inside 42,50 is 42,50 − 42,50 / 1,1 ≈
    /// 3,86, the figure on the last line.
    /// </summary>
    static readonly string[] receipt =
    {
        "LE PETIT BISTROT",
        receiptDate.ToString("dd/MM/yyyy") + " 12:45",
        "2 MENU DU JOUR 35,00",
        "1 CAFE 7,50",
        "TOTAL TTC 42,50 €",
        "TVA 10% 3,86"
    };

    /// <summary>
    /// Field initializers run before the constructor body nulls the container, so this keeps the
    /// shared collection container for Dispose to put back.
    /// </summary>
    readonly IDCContainer previous = ZendaNo.DefaultContainer;
    readonly string data = Path.Combine(Path.GetTempPath(), "smartscan-tests-" + Guid.NewGuid().ToString("N"));

    public SmartScanTests()
    {
        // Resetting these singletons makes LaunchMain build a new setup and container instead of
        // reusing an earlier test's.
        Application.DataDirectory = data;
        FileSystem.AppDataDirectory = Path.Combine(data, "files");
        ActivityThread.Reset();
        MvxAndroidSetupSingleton.Reset();
        ZendaNo.DefaultContainer = null;
    }

    public void Dispose()
    {
        // The null-conditional covers ReceiptWithoutAmountGivesNone, which never launches the app
        // and leaves the container null.
        ZendaNo.DefaultContainer?.Resolve<IDbProvider>().ReleaseConnection();
        ActivityThread.Reset();
        MvxAndroidSetupSingleton.Reset();
        ZendaNo.DefaultContainer = previous;
        if (Directory.Exists(data))
            Directory.Delete(data, true);
    }

    /// <summary>
    /// The app launched with its assets, and the state sign-in leaves: the user's database (VAT
    /// rates 5.5, 10 and 20 for the report type, euro used) and the connected user. OCR runs on
    /// the phone, as the user chooses in About.
    /// </summary>
    async Task<ISmartScanService> signedInApp()
    {
        var splash = (SplashScreen)ActivityThread.LaunchMain(typeof(Setup).Assembly);
        // Awaiting app start ensures Setup has registered its services before anything is resolved
        // from the container.
        await splash.AppStartTask;
        var app = ZendaNo.DefaultContainer;

        MobileCacheProvider.ClearAllCachedData();
        AppSettings.UserID = UserID;
        AppSettings.OcrCloudEnabled = false;
        // The schema is created at this per-user path before the provider opens its connection to
        // it.
        var path = app.Resolve<IFileSystemService>().NativePath("OBSARIO_" + UserID + ".db", true);
        SQLiteSchema.Create(path, 178);
        var db = (SQLite.SQLiteConnection)app.Resolve<IDbProvider>().GetConnection();
        db.Insert(new E.Devise { ID = Euro, Code = "EUR", Sigle = "€", Libelle = "Euro", CodeISO = "978" });
        db.Insert(new E.DevisesUsed { DeviseID = Euro, UserID = UserID });
        db.Insert(new E.ExpenseReportType { ID = 1, MasterType = "Reports", AccountID = 1, TaxActivated = true, TaxName = "TVA", TradCode = "EXPENSE_REPORT" });
        // IDs 1 to 3 each get one tax type and one rate; 10 is the rate the receipt's TVA line
        // must match.
        var rates = new[] { 5.5m, 10m, 20m };
        for (int id = 1; id <= rates.Length; id++)
        {
            db.Insert(new E.TaxType { ID = id, Activated = true, ExpenseReportTypeID = 1, TradCode = "TVA" });
            // AppliesFrom lies well before receiptDate, so every rate applies on the receipt's
            // date.
            db.Insert(new E.TaxRate { ID = id, TaxTypeID = id, Rate = rates[id - 1], AppliesFrom = new DateTime(2014, 1, 1) });
        }
        var user = app.Resolve<ConnectedUser>();
        user.ID = UserID;
        user.DeviseID = Euro;
        user.Culture = "fr";
        user.Mail = "ada@example.test";
        return app.Resolve<ISmartScanService>();
    }

    static MemoryStream picture(string[] lines)
    {
        // Each line takes 50 px with a 60 px top margin: six lines give a 360 px bitmap with
        // baselines from 60 to 310.
        using var bmp = new SKBitmap(800, 60 + lines.Length * 50);
        using (var canvas = new SKCanvas(bmp))
        using (var paint = new SKPaint() { Color = SKColors.Black, IsAntialias = true })
        using (var font = new SKFont(SKTypeface.FromFile("/usr/share/fonts/truetype/dejavu/DejaVuSansMono.ttf"), 30))
        {
            canvas.Clear(SKColors.White);
            for (int i = 0; i < lines.Length; i++)
                canvas.DrawText(lines[i], 40, 60 + i * 50, SKTextAlign.Left, font, paint);
        }
        // The stream wraps the finished JPEG bytes and starts at position zero, ready for Scan to
        // read.
        return new MemoryStream(bmp.Encode(SKEncodedImageFormat.Jpeg, 95).ToArray());
    }

    static MemoryStream pdf(string[] lines)
    {
        var builder = new PdfDocumentBuilder();
        var font = builder.AddTrueTypeFont(File.ReadAllBytes("/usr/share/fonts/truetype/dejavu/DejaVuSans.ttf"));
        var page = builder.AddPage(PageSize.A4);
        for (int i = 0; i < lines.Length; i++)
            page.AddText(lines[i], 12, new UglyToad.PdfPig.Core.PdfPoint(50, 780 - i * 20), font);
        return new MemoryStream(builder.Build());
    }

    static void assertReceipt(SmartScanResult result)
    {
        Assert.Equal(42.50m, result.AmountTTC);
        Assert.Equal(receiptDate, result.Date);
        var vat = Assert.Single(result.Taxes);
        Assert.Equal(10m, vat.Rate);
        Assert.Equal(3.86m, vat.Amount);
    }

    [Fact]
    public async Task ScanOfReceiptPictureFillsAmountDateAndVat()
    {
        var scan = await signedInApp();

        assertReceipt(await scan.Scan(new SmartScanSource() { Stream = picture(receipt), Type = SmartScanSourceType.Jpg, ReportTypeID = 1 }));
    }

    [Fact]
    public async Task ScanOfPdfReceiptReadsItsText()
    {
        var scan = await signedInApp();

        assertReceipt(await scan.Scan(new SmartScanSource() { Stream = pdf(receipt), Type = SmartScanSourceType.PDF, ReportTypeID = 1 }));
    }

    [Fact]
    public void ReceiptWithoutAmountGivesNone()
    {
        var settings = (JObject)JsonConvert.DeserializeObject(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Assets", "ocr", "settings.json")));
        // The shipped amount settings are loaded and then narrowed to EUR and a single 20% rate.
        var amountSettings = JsonConvert.DeserializeObject<OcrAmountDeductor.AmountSettings>(settings.Property("Amount").Value.ToString());
        amountSettings.Currencies = new List<string>() { @"\bEUR\b" };
        amountSettings.TaxeRates = new List<decimal>() { 20m };
        // Two lines with no digits, stacked 20 units apart, so no candidate amount exists.
        var entries = new[] { "MERCI DE VOTRE VISITE", "A BIENTOT" }.Select((l, i) => new OcrTextEntry(l, new OcrRect(0, i * 20, 200, i * 20 + 15))).ToList();

        Assert.Null(new OcrDocument(entries, new OcrDocument.OcrSettings()).Find<OcrAmountDeductor, OcrAmountDeductor.OcrAmount, OcrAmountDeductor.AmountSettings>(amountSettings));
    }
}
