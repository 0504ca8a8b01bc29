using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using obsario.common.SmartScan;
using obsario.common.SmartScan.Deductor;
using obsario.common.SmartScan.Ocr;
using obsario.Model;
using SkiaSharp;
using UglyToad.PdfPig.Content;
using UglyToad.PdfPig.Fonts.Standard14Fonts;
using UglyToad.PdfPig.Writer;
using Xunit;

namespace obsario.Tests.SmartScan;

public class SmartScanTests
{
    private static readonly DateTime receiptDate = DateTime.Today.AddDays(-3);

    private static string[] Receipt(bool withTotal = true) => new[]
    {
        "LE PETIT BISTROT",
        "SIRET 732 829 320 00074",
        receiptDate.ToString("dd/MM/yyyy") + " 12:45",
        "2 MENU DU JOUR 35,00",
        "1 CAFE 7,50",
        withTotal ? "TOTAL TTC 42,50 EUR" : "MERCI",
        "TVA 10% 3,86"
    };

    private static MemoryStream Picture(string[] lines)
    {
        using var bmp = new SKBitmap(800, 60 + lines.Length * 50);
        using (var canvas = new SKCanvas(bmp))
        using (var paint = new SKPaint() { Color = SKColors.Black, IsAntialias = true })
        using (var font = new SKFont(SKTypeface.FromFile("/usr/share/fonts/truetype/dejavu/DejaVuSansMono.ttf"), 30))
        {
            canvas.Clear(SKColors.White);
            for (int i = 0; i < lines.Length; i++)
                canvas.DrawText(lines[i], 40, 60 + i * 50, SKTextAlign.Left, font, paint);
        }
        return new MemoryStream(bmp.Encode(SKEncodedImageFormat.Png, 100).ToArray());
    }

    private static MemoryStream Pdf(string[] lines)
    {
        var builder = new PdfDocumentBuilder();
        var font = builder.AddStandard14Font(Standard14Font.Helvetica);
        var page = builder.AddPage(PageSize.A4);
        for (int i = 0; i < lines.Length; i++)
            page.AddText(lines[i], 12, new UglyToad.PdfPig.Core.PdfPoint(50, 780 - i * 20), font);
        return new MemoryStream(builder.Build());
    }

    private static void AssertReceipt(SmartScanResult result)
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
        var result = await new ReceiptScanService().Scan(new SmartScanSource() { Stream = Picture(Receipt()), Type = SmartScanSourceType.Jpg });

        AssertReceipt(result);
        Assert.Equal("LE PETIT BISTROT", result.Description);
        Assert.Equal("73282932000074", result.Siret);
    }

    [Fact]
    public async Task ScanOfPdfReceiptReadsItsText()
    {
        var result = await new ReceiptScanService().Scan(new SmartScanSource() { Stream = Pdf(Receipt()), Type = SmartScanSourceType.PDF });

        AssertReceipt(result);
    }

    [Fact]
    public async Task TotalIsRebuiltFromTheTaxWhenNoneIsWritten()
    {
        var result = await new ReceiptScanService().Scan(new SmartScanSource() { Stream = Picture(new[] { "BOULANGERIE", "TVA 20,00% 10,00" }), Type = SmartScanSourceType.Jpg });

        Assert.Equal(60.00m, result.AmountTTC);
        Assert.True(result.AmountCalculated);
    }

    private static OcrAmountDeductor.OcrAmount Amount(params string[] lines)
    {
        var settings = (JObject)JsonConvert.DeserializeObject(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "ocr", "settings.json")));
        var amountSettings = JsonConvert.DeserializeObject<OcrAmountDeductor.AmountSettings>(settings.Property("Amount").Value.ToString());
        amountSettings.Currencies = new List<string>() { @"\bEUR\b" };
        amountSettings.TaxeRates = new List<decimal>() { 20m };
        var entries = lines.Select((l, i) => new OcrTextEntry(l, new OcrRect(0, i * 20, 200, i * 20 + 15))).ToList();
        return new OcrDocument(entries, new OcrDocument.OcrSettings()).Find<OcrAmountDeductor, OcrAmountDeductor.OcrAmount, OcrAmountDeductor.AmountSettings>(amountSettings)?.Value;
    }

    [Fact]
    public void ReceiptWithoutAmountGivesNone()
    {
        Assert.Null(Amount("MERCI DE VOTRE VISITE", "A BIENTOT"));
    }

    [Fact]
    public void NumbersWithoutSeparatorAreReadAsCents()
    {
        Assert.Equal(12.50m, Amount("CAFE DU PORT", "TOTAL 1250")?.Amount);
    }
}
