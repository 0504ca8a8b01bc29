/*
 * Finds the merchant's VAT number. Lines are scanned top to bottom, and within each line the
 * formats in Settings.TaxNumbers are tried in list order; the first accepted match wins. Each line
 * is upper-cased and stripped of spaces, dots and dashes before the patterns run, and a French
 * match must also pass the key check. Deduct uses only the list placed in TaxNumbers, not the
 * built-in table returned by Get.
 */
using obsario.common.SmartScan.Ocr;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace obsario.common.SmartScan.Deductor
{
    /// <summary>
    /// The intra-community VAT number of the merchant, in the formats of TaxNumberSettings. When
    /// DoSearch is set (no title found yet) the receipt's header line becomes the description.
    /// </summary>
    public class OcrTaxNumberDeductor : OcrDeductor<OcrTaxNumberDeductor.OcrTaxNumber, OcrTaxNumberDeductor.TaxNumberSettings>
    {
        public class TaxNumberFormat
        {
            public string Country { get; set; }
            public string Pattern { get; set; }
        }

        public class TaxNumberSettings : OcrDeductorSettings
        {
            /// <summary>
            /// One shared settings object.
            /// </summary>
            public static TaxNumberSettings Instance { get; } = new TaxNumberSettings();

            private static readonly List<TaxNumberFormat> formats = new List<TaxNumberFormat>()
            {
                new TaxNumberFormat() { Country = "FR", Pattern = @"FR[0-9A-HJ-NP-Z]{2}\d{9}" },
                new TaxNumberFormat() { Country = "DE", Pattern = @"DE\d{9}" },
                new TaxNumberFormat() { Country = "BE", Pattern = @"BE[01]\d{9}" },
                new TaxNumberFormat() { Country = "LU", Pattern = @"LU\d{8}" },
                new TaxNumberFormat() { Country = "NL", Pattern = @"NL\d{9}B\d{2}" },
                new TaxNumberFormat() { Country = "IT", Pattern = @"IT\d{11}" },
                new TaxNumberFormat() { Country = "ES", Pattern = @"ES[A-Z0-9]\d{7}[A-Z0-9]" },
                new TaxNumberFormat() { Country = "AT", Pattern = @"ATU\d{8}" },
                new TaxNumberFormat() { Country = "PT", Pattern = @"PT\d{9}" },
                new TaxNumberFormat() { Country = "GB", Pattern = @"GB\d{9}(?:\d{3})?" },
                new TaxNumberFormat() { Country = "CH", Pattern = @"CHE\d{9}(?:MWST|TVA|IVA)?" }
            };

            /// <summary>
            /// The VAT number formats known to the scan.
            /// </summary>
            public List<TaxNumberFormat> Get()
            {
                // Returns a new list on each call, so callers can change it without touching the
                // built-in table.
                return formats.ToList();
            }

            public List<TaxNumberFormat> TaxNumbers { get; set; }
            public bool DoSearch { get; set; }
        }

        public class OcrTaxNumber
        {
            public string TaxNumber { get; set; }
            public string Description { get; set; }
        }

        public OcrTaxNumberDeductor(TaxNumberSettings settings) : base(settings) { }

        public override OcrDeductorResult<OcrTaxNumber> Deduct(OcrDocument document)
        {
            // With a null or empty TaxNumbers no format is tried, and Deduct returns null.
            var formats = Settings.TaxNumbers ?? new List<TaxNumberFormat>();
            foreach (var entry in document)
            {
                // Spaces, dots and dashes inside the number are dropped: "FR 12 345 678 901".
                var compact = Regex.Replace(entry.String.Value.ToUpperInvariant(), @"[\s.\-]", "");
                foreach (var format in formats)
                {
                    // The lookbehind stops a match from starting inside a longer code. The
                    // lookahead stops a pattern from taking the front of a longer digit run, so LU
                    // followed by nine digits is not read as LU plus eight.
                    foreach (Match m in Regex.Matches(compact, "(?<![A-Z0-9])" + format.Pattern + "(?![0-9])"))
                    {
                        // A French match with a wrong key is skipped, and the search goes on to
                        // later matches, formats and lines.
                        if (format.Country == "FR" && !frenchKeyMatches(m.Value)) continue;
                        return new OcrDeductorResult<OcrTaxNumber>(new OcrTaxNumber()
                        {
                            TaxNumber = m.Value,
                            Description = Settings.DoSearch ? document.HeaderLine(null, 5)?.String.Value.Trim() : null
                        }, entry.Box);
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// A French number with a numeric key has key = (12 + 3 × (SIREN mod 97)) mod 97.
        /// </summary>
        private static bool frenchKeyMatches(string number)
        {
            // Characters 2 and 3 are the key and the rest are the nine SIREN digits. The pattern
            // ensures exactly nine digits, so long.Parse gets a valid number.
            var key = number.Substring(2, 2);
            // Keys holding a letter are not checked and are accepted.
            if (!key.All(char.IsDigit)) return true;
            var siren = long.Parse(number.Substring(4));
            // For SIREN 123456789: 123456789 mod 97 = 39, and (12 + 3 × 39) mod 97 = 129 mod 97 =
            // 32. So FR32123456789 passes.
            return int.Parse(key) == (12 + 3 * (siren % 97)) % 97;
        }
    }
}
