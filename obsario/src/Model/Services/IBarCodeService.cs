/*
 * Reads barcode text from base64 text, a PDF page or a stream, and Parse fills a SmartScanResult.
 */
using System.IO;
using Mivoza.Pdf;

namespace obsario.Model.Services;

public interface IBarCodeService
{
    void Parse(string qrCodeText, SmartScanResult result);

    string Scan(string base64);


    string Scan(PdfPage page);

    string Scan(Stream stream);
}
