/*
 * Android implementation of the barcode service. Parse splits an underscore-separated QR payload
 * into a receipt date, per-rate tax lines and a tax-inclusive total, and writes them into a
 * SmartScanResult. The Scan overloads decode a barcode from a base64 image, an image stream or a
 * rendered PDF page. Each Scan overload first measures the image, then picks a downsampling factor
 * that keeps the longest side near 1600 pixels. It decodes the bitmap with that factor and passes
 * it to a ZXing BarcodeReader, returning the decoded text or null.
 */
using System;
using System.Globalization;
using System.IO;
using Android.Graphics;
using obsario.Model;
using obsario.Model.Services;
using Mivoza.Pdf;
using Mivoza.Pdf.Rendering;
using ZXing;
using ZXing.Android;

namespace obsario.Mobile.Droid.Services
{
    [Android.Runtime.Preserve(AllMembers = true)]
    public class AndroidBarCode : IBarCodeService
    {
        /// <summary>
        /// Amounts in the payload use a comma as decimal separator and a dot for grouping, so
        /// "1.234,56" parses to 1234.56 whatever the device culture is.
        /// </summary>
        private static readonly NumberFormatInfo QrNumberFormat = new NumberFormatInfo { NumberDecimalSeparator = ",", NumberGroupSeparator = "." };
        /// <summary>
        /// Expects at least nine fields after splitting on '_': field 4 is the date and fields 5 to
        /// 8 are tax-inclusive amounts at 20%, 13%, 10% and 0%. A missing field, or an amount that
        /// fails to parse, throws inside the try and is swallowed. Fields of result assigned before
        /// the failure keep their new values and the rest stay untouched.
        /// </summary>
        public void Parse(string qrCodeText, SmartScanResult result)
        {
            var qrCodeData = qrCodeText.Split('_');

            try
            {
                string date = qrCodeData[4];
                // The TryParse outcome is not checked, and it uses the current culture, unlike the
                // amounts. On an unparsable date parsedDate holds the default DateTime value, and
                // Date and ExpenseTime both receive it.
                DateTime.TryParse(date, out var parsedDate);

                result.Date = parsedDate;
                result.ExpenseTime = parsedDate;

                decimal ttcAmount = 0;
                var taxes = new OcrTaxes();

                // Only the exact text "0,00" is skipped; another spelling of zero, such as "0" or
                // "0,0", still adds a tax line with amount 0.
                if (qrCodeData[5] != "0,00")
                {
                    // Multiplying by 1/6, which is 20/120, extracts the tax contained in a 20%
                    // inclusive amount: "12,00" gives 2.00.
                    decimal taxAmount = decimal.Parse(qrCodeData[5], QrNumberFormat) * 0.1666666666666666666666666667M;
                    // Math.Round without a mode rounds midpoints to even, so 0.125 becomes 0.12.
                    decimal round = System.Math.Round(taxAmount, 2);
                    var tax = new OcrTaxe()
                    {
                        Rate = 20,
                        Amount = round
                    };
                    taxes.Add(tax);
                    // The total adds the inclusive amount itself, not the extracted tax, so
                    // AmountTTC is the sum of every non-skipped field.
                    ttcAmount += decimal.Parse(qrCodeData[5], QrNumberFormat);
                }
                if (qrCodeData[6] != "0,00")
                {
                    // Multiplying by 13/113 extracts the tax from a 13% inclusive amount: "113,00"
                    // gives 13.00, and "10,00" gives 1.1504… rounded to 1.15.
                    decimal taxAmount = decimal.Parse(qrCodeData[6], QrNumberFormat) * 0.1150442477876106194690265487M;
                    decimal round = System.Math.Round(taxAmount, 2);
                    var tax = new OcrTaxe()
                    {
                        Rate = 13,
                        Amount = round
                    };
                    taxes.Add(tax);
                    ttcAmount += decimal.Parse(qrCodeData[6], QrNumberFormat);
                }
                if (qrCodeData[7] != "0,00")
                {
                    // Multiplying by 1/11, which is 10/110, extracts the tax from a 10% inclusive
                    // amount: "22,00" gives 2.00.
                    decimal taxAmount = decimal.Parse(qrCodeData[7], QrNumberFormat) * 0.0909090909090909090909090909M;
                    decimal round = System.Math.Round(taxAmount, 2);
                    var tax = new OcrTaxe()
                    {
                        Rate = 10.0M,
                        Amount = round
                    };
                    taxes.Add(tax);
                    ttcAmount += decimal.Parse(qrCodeData[7], QrNumberFormat);
                }
                // The 0% field adds a zero-amount tax line so that the rate still appears in
                // Taxes, while its amount still counts toward the total.
                if (qrCodeData[8] != "0,00")
                {
                    var tax = new OcrTaxe()
                    {
                        Rate = 0.0M,
                        Amount = decimal.Zero
                    };
                    taxes.Add(tax);
                    ttcAmount += decimal.Parse(qrCodeData[8], QrNumberFormat);
                }

                // Taxes and the total are assigned only after all four fields parse. For example,
                // fields "12,00", "0,00", "22,00", "0,00" give two lines (2.00 at 20%, 2.00 at
                // 10%) and AmountTTC 34.00.
                result.Taxes = taxes;
                result.AmountTTC = ttcAmount;
            }
            catch(System.Exception)
            {

            }
        }

        /// <summary>
        /// An invalid base64 string makes FromBase64String throw, and nothing here catches it. The
        /// MemoryStream wrapper is seekable, as Scan(Stream) requires.
        /// </summary>
        public string Scan(string base64)
        {
            var data = System.Convert.FromBase64String(base64);
            using (var stream = new MemoryStream(data))
                return Scan(stream);
        }

        public string Scan(PdfPage page)
        {
            var reader = new BarcodeReader();
            using (var stream = new MemoryStream())
            {
                var pageRenderer = new PdfPageRenderer(page);
                var settings = new PdfRendererSettings() { ErrorHandling = PdfRenderingErrorHandling.ContinueRendering };
                // The page is rendered as BMP into memory, and rendering errors do not stop the
                // conversion.
                pageRenderer.ConvertPageToImage(stream, PdfPageImageFormat.Bmp, settings);
                // With InJustDecodeBounds the decoder only fills OutWidth and OutHeight and
                // allocates no pixels.
                var decodeOption = new BitmapFactory.Options() { InJustDecodeBounds = true };
                BitmapFactory.DecodeStream(stream, null, decodeOption);
                var maxDimension = System.Math.Max(decodeOption.OutWidth, decodeOption.OutHeight);
                // The sample size is the longest side divided by 1600, floored, with a minimum of
                // 1. A 4000-pixel page gives 2 and is decoded at about half size; anything under
                // 3200 pixels is decoded at full size.
                var sampleSize = (int)System.Math.Floor(maxDimension / (double)1600);
                if (sampleSize < 1)
                    sampleSize = 1;
                var actualDecodeOption = new BitmapFactory.Options() { InSampleSize = sampleSize };
                // The bounds pass has read the stream, so it is rewound before the real decode.
                stream.Seek(0, SeekOrigin.Begin);
                using (var bitmap = BitmapFactory.DecodeStream(stream, null, actualDecodeOption))
                {
                    Result result = null;
                    {
                        // A null result means no barcode was found, and the method then returns
                        // null.
                        result = reader.Decode(bitmap);
                        if (result != null)
                            return result.Text;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// The stream must be seekable and hold the image from position 0, because it is read
        /// twice: once for the bounds and again after Seek(0).
        /// </summary>
        public string Scan(Stream stream)
        {
            var reader = new BarcodeReader();
            var decodeOption = new BitmapFactory.Options() { InJustDecodeBounds = true };
            BitmapFactory.DecodeStream(stream, null, decodeOption);
            var maxDimension = System.Math.Max(decodeOption.OutWidth, decodeOption.OutHeight);
            var sampleSize = (int)System.Math.Floor(maxDimension / (double)1600);
            if (sampleSize < 1)
                sampleSize = 1;
            var actualDecodeOption = new BitmapFactory.Options() { InSampleSize = sampleSize };
            stream.Seek(0, SeekOrigin.Begin);
            using (var bitmap = BitmapFactory.DecodeStream(stream, null, actualDecodeOption))
            {
                Result result = null;
                {
                    result = reader.Decode(bitmap);
                    if (result != null)
                        return result.Text;
                }
            }
            return null;
        }
    }
}
