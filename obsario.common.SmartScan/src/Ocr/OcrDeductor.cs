using obsario.Model;
using System.Collections.Generic;
using System.Linq;

namespace obsario.common.SmartScan.Ocr
{
    public class OcrDeductorSettings
    {
        /// <summary>
        /// Characters the recognizer mistakes for digits ("O" for "0"), for deductors that read
        /// numbers next to a word.
        /// </summary>
        public Dictionary<string, string> NumberReplacementStrings { get; set; }
    }

    public class OcrDeductorResult<T>
    {
        public OcrDeductorResult(T value, OcrRect box)
        {
            Value = value;
            Box = box;
        }

        public T Value { get; set; }

        /// <summary>
        /// Where the value was read on the picture.
        /// </summary>
        public OcrRect Box { get; set; }
    }

    /// <summary>
    /// Deduces one field of the receipt from the entries of a document.
    /// </summary>
    public abstract class OcrDeductor<TValue, TSettings> where TSettings : OcrDeductorSettings
    {
        protected OcrDeductor(TSettings settings)
        {
            Settings = settings;
        }

        public TSettings Settings { get; private set; }

        /// <summary>
        /// Null when nothing was found.
        /// </summary>
        public abstract OcrDeductorResult<TValue> Deduct(OcrDocument document);

        /// <summary>
        /// Gives each value probabilityKey = confidence × (1 + the sum of its other weights) and
        /// returns the values from the most to the least probable.
        /// </summary>
        protected List<T> CalculateProbability<T>(List<T> values, string confidenceKey, string probabilityKey) where T : OcrValue
        {
            foreach (var v in values)
            {
                var confidence = v.Weight.TryGetValue(confidenceKey, out var c) ? c : 0;
                var others = v.Weight.Where(w => w.Key != confidenceKey && w.Key != probabilityKey).Sum(w => w.Value);
                v.Weight[probabilityKey] = confidence * (1 + others);
            }
            return values.OrderByDescending(v => v.Weight[probabilityKey]).ToList();
        }

        /// <summary>
        /// The numbers of an entry's text once the settings' digit look-alikes are mended in the
        /// words that are otherwise numeric ("42,5O" reads 42.50).
        /// </summary>
        protected List<OcrDecimalValue> MendedNumbers(OcrTextEntry entry)
        {
            var replacements = Settings.NumberReplacementStrings;
            if (replacements == null || replacements.Count == 0) return entry.Numbers;
            var words = entry.String.Value.Split(' ').Select(w =>
            {
                var rest = replacements.Keys.Aggregate(w, (s, k) => s.Replace(k, ""));
                if (!w.Any(char.IsDigit) || rest.Any(char.IsLetter)) return w;
                return replacements.Aggregate(w, (s, r) => s.Replace(r.Key, r.Value));
            });
            var numbers = OcrTextEntry.ParseNumbers(string.Join(" ", words));
            numbers.ForEach(n => n.Parent = entry);
            return numbers;
        }
    }
}
