using System;
using System.Globalization;

namespace obsario.common.Helpers
{
    public static class DecimalHelper
    {
        /// <summary>
        /// Rounds to the given number of decimals (2 by default), halves away from zero: 2.345
        /// gives 2.35.
        /// </summary>
        public static decimal Fix(this decimal value, int decimals = 2) => Math.Round(value, decimals, MidpointRounding.AwayFromZero);

        public static decimal? Fix(this decimal? value, int decimals = 2) => value.HasValue ? Fix(value.Value, decimals) : (decimal?)null;

        /// <summary>
        /// Reads a typed amount, with a dot or a comma as decimal separator and spaces ignored;
        /// null when it is not a number.
        /// </summary>
        public static decimal? ToDecimal(this string value)
        {
            if (string.IsNullOrWhiteSpace(value))
            {
                return null;
            }

            var normalized = value.Replace(" ", string.Empty).Replace('\u00A0'.ToString(), string.Empty).Replace(',', '.');
            return decimal.TryParse(normalized, NumberStyles.Number, CultureInfo.InvariantCulture, out var result) ? result : (decimal?)null;
        }
    }
}
