using obsario.common.SmartScan.Ocr;
using obsario.Model;
using System.Collections.Generic;

namespace obsario.common.SmartScan
{
    /// <summary>
    /// An extra detection pass run beside the deductors on the raw entries; the scan merges the
    /// result of the layer whose Type is "Python".
    /// </summary>
    public abstract class BaseDetectionLayerService
    {
        public string Type { get; set; }

        public abstract SmartScanResult Deduct(List<OcrTextEntry> entries, SmartScanOption options);
    }
}
