using obsario.common.Helpers;
using obsario.common.SmartScan.Ocr;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace obsario.common.SmartScan.Deductor
{
    /// <summary>
    /// The fuel volume: a number written with a separator and followed by a volume unit ("42,35 L")
    /// or on a line naming the volume. The line is marked FUEL_VOLUME so the amount deductor
    /// leaves its numbers.
    /// </summary>
    public class OcrFuelVolumeDeductor : OcrDeductor<decimal?, OcrFuelVolumeDeductor.FuelSettings>
    {
        public class FuelSettings : OcrDeductorSettings
        {
            /// <summary>
            /// Units written right after the volume, such as "l" or "litres".
            /// </summary>
            public List<string> UnitStrings { get; set; }
            /// <summary>
            /// Words naming the volume on its line, such as "volume" or "quantite".
            /// </summary>
            public List<string> VolumeStrings { get; set; }
            public decimal MaxVolume { get; set; } = 200;
        }

        public OcrFuelVolumeDeductor(FuelSettings settings) : base(settings) { }

        public override OcrDeductorResult<decimal?> Deduct(OcrDocument document)
        {
            foreach (var entry in document)
            {
                var text = CommonHelper.RemoveDiacritics(entry.String.Value.ToLower());
                var namesVolume = text.ContainsAny(Settings.VolumeStrings);
                foreach (var number in MendedNumbers(entry))
                {
                    if (!number.ContainSeparator || number.Value <= 0 || number.Value > Settings.MaxVolume) continue;
                    var followedByUnit = (Settings.UnitStrings ?? new List<string>())
                        .Any(u => Regex.IsMatch(text, Regex.Escape(number.AsString) + @"\s?" + Regex.Escape(u) + @"\b"));
                    if (!followedByUnit && !namesVolume) continue;
                    entry.String.Weight["FUEL_VOLUME"] = 1;
                    return new OcrDeductorResult<decimal?>(number.Value, entry.Box);
                }
            }
            return null;
        }
    }
}
