using obsario.common.Helpers;
using obsario.common.SmartScan.Ocr;
using System.Collections.Generic;
using System.Linq;

namespace obsario.common.SmartScan.Deductor
{
    /// <summary>
    /// The title of the expense: a known merchant named on the receipt (its corrected name), else
    /// the first top line that reads as a name.
    /// </summary>
    public class OcrTitleDeductor : OcrDeductor<string, OcrTitleDeductor.TitleDeductorSettings>
    {
        public class TitleDeductorSettings : OcrDeductorSettings
        {
            /// <summary>
            /// Known merchants: Key is the name to show, Values the spellings found on receipts.
            /// </summary>
            public List<CorrectString> CorrectStrings { get; set; } = new List<CorrectString>();
            public List<string> ExcludeStrings { get; set; }
            public int MaxLines { get; set; } = 5;
        }

        public class CorrectString
        {
            public string Key { get; set; }
            public List<string> Values { get; set; }
        }

        public OcrTitleDeductor(TitleDeductorSettings settings) : base(settings) { }

        public override OcrDeductorResult<string> Deduct(OcrDocument document)
        {
            foreach (var entry in document)
            {
                var text = CommonHelper.RemoveDiacritics(entry.String.Value.ToLower());
                var known = (Settings.CorrectStrings ?? new List<CorrectString>())
                    .FirstOrDefault(c => text.ContainsAny((c.Values ?? new List<string>()).Select(v => CommonHelper.RemoveDiacritics(v.ToLower()))));
                if (known != null)
                    return new OcrDeductorResult<string>(known.Key, entry.Box);
            }

            var header = document.HeaderLine(Settings.ExcludeStrings, Settings.MaxLines);
            return header == null ? null : new OcrDeductorResult<string>(header.String.Value.Trim(), header.Box);
        }
    }
}
