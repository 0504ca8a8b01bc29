using obsario.common.SmartScan.Ocr;
using obsario.Model;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using static obsario.common.SmartScan.Deductor.OcrTitleDeductor;

namespace obsario.common.SmartScan.Deductor
{
    /// <summary>
    /// The French company number: a SIRET (14 digits) or SIREN (9 digits) passing the Luhn check,
    /// on a line naming it (SIRET, SIREN, RCS). The description is the known merchant found by
    /// the title step, else the receipt's header line.
    /// </summary>
    public class OcrSirenDeductor : OcrDeductor<OcrSirenDeductor.OcrSiren, OcrSirenDeductor.SirenSettings>
    {
        private static readonly Regex sirenRegex = new Regex(@"(?<!\d)(\d{3}\s?\d{3}\s?\d{3})(?:\s?(\d{5}))?(?!\d)");
        private static readonly List<string> labels = new List<string>() { "siret", "siren", "rcs" };

        public class SirenSettings : OcrDeductorSettings
        {
            public CorrectString DescriptionFinded { get; set; }
            public List<string> ExcludeStrings { get; set; }
        }

        public class OcrSiren
        {
            public string Siren { get; set; }
            public string Siret { get; set; }
            public string Description { get; set; }
        }

        public OcrSirenDeductor(SirenSettings settings) : base(settings) { }

        public override OcrDeductorResult<OcrSiren> Deduct(OcrDocument document)
        {
            foreach (var entry in document)
            {
                if (!entry.String.Value.ContainsAny(labels)) continue;
                foreach (Match m in sirenRegex.Matches(entry.String.Value))
                {
                    var siren = m.Groups[1].Value.Replace(" ", "");
                    if (!Luhn(siren)) continue;
                    var siret = m.Groups[2].Success && Luhn(siren + m.Groups[2].Value) ? siren + m.Groups[2].Value : null;
                    var description = Settings.DescriptionFinded?.Key ?? document.HeaderLine(Settings.ExcludeStrings, 5)?.String.Value.Trim();
                    return new OcrDeductorResult<OcrSiren>(new OcrSiren() { Siren = siren, Siret = siret, Description = description }, entry.Box);
                }
            }
            return null;
        }

        /// <summary>
        /// Luhn check: from the right, every second digit is doubled (9 taken off above 9); the sum
        /// must end in 0.
        /// </summary>
        public static bool Luhn(string digits)
        {
            if (string.IsNullOrEmpty(digits) || !digits.All(char.IsDigit)) return false;
            var sum = 0;
            for (int i = 0; i < digits.Length; i++)
            {
                var d = digits[digits.Length - 1 - i] - '0';
                if (i % 2 == 1)
                {
                    d *= 2;
                    if (d > 9) d -= 9;
                }
                sum += d;
            }
            return sum % 10 == 0;
        }
    }
}
