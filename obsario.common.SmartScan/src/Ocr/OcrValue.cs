using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace obsario.common.SmartScan.Ocr
{
    /// <summary>
    /// A value read in a text entry, with the weights the deductors give it.
    /// </summary>
    public abstract class OcrValue
    {
        public Dictionary<string, decimal> Weight { get; set; } = new Dictionary<string, decimal>();

        /// <summary>
        /// The entry the value was read in (not serialized: it points back to its owner).
        /// </summary>
        [JsonIgnore]
        public OcrTextEntry Parent { get; set; }

        /// <summary>
        /// The text of the value as written in the entry.
        /// </summary>
        public string AsString { get; set; }
    }

    public class OcrValue<T> : OcrValue
    {
        public T Value { get; set; }
    }

    public class OcrDecimalValue : OcrValue<decimal>
    {
        /// <summary>
        /// True when the number was written with a decimal separator ("12,50"), false for "1250".
        /// </summary>
        public bool ContainSeparator { get; set; }
    }

    public class OcrDateValue : OcrValue<DateTime>
    {
        /// <summary>
        /// The month-first reading of a numeric date when it differs from Value (day first).
        /// </summary>
        public DateTime? MonthFirst { get; set; }
    }
}
