/*
 * Shows a decimal as a whole-number string and reads such strings back, both in invariant culture.
 */
using System.Globalization;
using MvvmCross.Converters;

namespace obsario.Mobile.Core.Converters
{
    public class DecimalToIntegerStringConverter : MvxValueConverter<decimal, string>
    {
        protected override string Convert(decimal value, System.Type targetType, object parameter, CultureInfo culture)
        {
            // F0 drops the decimals with rounding, so 12.7 shows as "13".
            return value.ToString("F0", CultureInfo.InvariantCulture);
        }

        protected override decimal ConvertBack(string value, System.Type targetType, object parameter, CultureInfo culture)
        {
            // Text that does not parse, including null or empty, becomes zero instead of failing
            // the binding.
            if (!decimal.TryParse(value, NumberStyles.Any, CultureInfo.InvariantCulture, out decimal result))
            {
                return decimal.Zero;
            }

            return result;
        }
    }
}
