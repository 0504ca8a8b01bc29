/*
 * Shows a nullable date-time as a 24-hour hours:minutes string, such as "14:05", or an empty
 * string when there is no value.
 */
using System;
using System.Globalization;
using MvvmCross.Converters;

namespace obsario.Mobile.Core.Converters
{
    public class TimeFormatValueConverter : MvxValueConverter<DateTime?, string>
    {
        protected override string Convert(DateTime? value, Type targetType, object parameter, CultureInfo culture)
        {
            if (!value.HasValue)
                return string.Empty;

            return value.Value.ToString("HH:mm");
        }
    }
}
