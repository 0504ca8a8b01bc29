using System.Globalization;

namespace obsario.common.Helpers
{
    /// <summary>
    /// The conversions the mobile screens call on typed text and amounts: text to number, and
    /// rounding (two decimals unless told, halves away from zero).
    /// </summary>
    public static class ConversionExtensions
    {
        public static decimal? ToDecimal(this string value) => DecimalHelper.ToDecimal(value);

        public static int? ToInt(this string value)
            => int.TryParse(value?.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out int result) ? result : (int?)null;

        public static decimal Fix(this decimal value, int decimals = 2) => DecimalHelper.Fix(value, decimals);

        public static decimal? Fix(this decimal? value, int decimals = 2) => DecimalHelper.Fix(value, decimals);
    }
}
