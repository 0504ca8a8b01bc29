using obsario.Model;
using System.Threading.Tasks;

namespace obsario.common.SmartScan
{
    /// <summary>
    /// Reads a receipt (picture or PDF) and deduces the expense fields from its text.
    /// </summary>
    public interface ISmartScanService
    {
        /// <summary>
        /// Longest side, in pixels, of the pictures taken for recognition.
        /// </summary>
        int OcrPictureSize { get; }

        Task<SmartScanResult> Scan(SmartScanSource source);
    }
}
