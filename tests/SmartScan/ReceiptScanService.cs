using Android.Gms.Vision.Texts;
using obsario.common.SmartScan;
using obsario.common.SmartScan.Ocr;
using obsario.Model;
using SkiaSharp;

namespace obsario.Tests.SmartScan;

/// <summary>
/// The platform half of the smart scan as the Android app's GoogleMobileVisionSmartScanService
/// does it (until 009 builds here): the picture goes to the text recognizer stand-in, the options
/// are the user's, and the culture settings are the app's "ocr" assets.
/// </summary>
public class ReceiptScanService : BaseOBSARIOSmartScanService
{
    public ReceiptScanService() : base(null, null, null, null, null, null, null, null) { }

    public override int OcrPictureSize => 2560;

    protected override async Task<OcrResult> OnReadImage(SmartScanSource source, bool fromReadPdf)
    {
        using var memory = new MemoryStream();
        source.Stream.CopyTo(memory);
        var bytes = memory.ToArray();
        using (var bmp = SKBitmap.Decode(bytes))
        {
            source.Width = bmp.Width;
            source.Height = bmp.Height;
        }
        var lines = await Task.Run(() => TesseractEngine.Recognize(bytes));
        var result = new OcrResult();
        result.OcrTextEntries.AddRange(lines.Select(l => new OcrTextEntry(l.Text, new OcrRect(l.Left, l.Top, l.Right, l.Bottom))));
        return result;
    }

    protected override SmartScanOption OnRequestOptions() => new SmartScanOption()
    {
        Culture = "fr",
        Currencies = new List<SmartScanCurrencyOption>() { new SmartScanCurrencyOption() { Code = "EUR", Sigle = "€" } },
        TaxeRates = new List<decimal>() { 5.5m, 10m, 20m }
    };

    /// <summary>
    /// Same reading as the app's loadSettings: the culture is what is left of the file name once
    /// "settings" and dots are removed, "*" when nothing is left.
    /// </summary>
    protected override Dictionary<string, string> OnRequestCultureSettings() =>
        Directory.GetFiles(Path.Combine(AppContext.BaseDirectory, "ocr")).ToDictionary(
            f => Path.GetFileNameWithoutExtension(f).Replace("settings", "").Replace(".", "") is var c && c.Length > 0 ? c : "*",
            File.ReadAllText);
}
