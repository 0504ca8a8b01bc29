using Newtonsoft.Json;

namespace obsario.common.SmartScan
{
    public class GoogleCloudVisionSmartScanService
    {
        /// <summary>
        /// Settings for the OCR payloads exchanged with the vision services: nulls and reference
        /// loops are left out.
        /// </summary>
        public static JsonSerializerSettings SerializerSettings { get; } = new JsonSerializerSettings()
        {
            NullValueHandling = NullValueHandling.Ignore,
            ReferenceLoopHandling = ReferenceLoopHandling.Ignore
        };
    }
}
