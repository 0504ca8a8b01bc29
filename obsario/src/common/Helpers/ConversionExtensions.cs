using System.Globalization;

namespace obsario
{
    /// <summary>
    /// The conversions the mobile screens call on typed text and amounts: text to number, and
    /// rounding (two decimals unless told, halves away from zero).
    /// </summary>
    public static class ConversionExtensions
    {
        public static decimal? ToDecimal(this string value) => obsario.common.Helpers.DecimalHelper.ToDecimal(value);

        public static int? ToInt(this string value)
            => int.TryParse(value?.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out int result) ? result : (int?)null;

        /// <summary>
        /// A percentage as a fraction: 20 gives 0.2.
        /// </summary>
        public static decimal? ToFraction(this decimal? percent) => percent / 100;

        public static string CapitalizeFirstLetter(this string value, bool restToLower = true)
            => obsario.common.Helpers.StringHelper.CapitalizeFirstLetter(value, restToLower);

        public static decimal Fix(this decimal value, int digits = 2) => obsario.common.Helpers.DecimalHelper.Fix(value, digits);

        public static decimal? Fix(this decimal? value, int digits = 2) => obsario.common.Helpers.DecimalHelper.Fix(value, digits);
    }
}
