/*
 * Formats amounts for display by replacing both commas and periods with the decimal separator from
 * the resolved mobile context. It also parses edited text back into a nullable decimal, returning
 * the raw text whenever parsing would change it.
 */
using System;
using System.Globalization;
using ZendaNoFramework;
using MvvmCross.Converters;
using obsario.common.Helpers;
using obsario.Model;

namespace obsario.Mobile.Core.Converters
{
    public class AmountValueConverter : MvxValueConverter
    {
        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null) return null;
            return value.ToString().Replace(",", (ZendaNo.DefaultContainer.Resolve<In2fContext>() as MobileContext).DecimalSeparator)
                                   .Replace(".", (ZendaNo.DefaultContainer.Resolve<In2fContext>() as MobileContext).DecimalSeparator);
        }

        public override object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null || string.IsNullOrEmpty(value.ToString()))
                return null;

            decimal? v = DecimalHelper.ToDecimal(value.ToString());
            // When the parsed value, printed with a period separator, does not match the typed
            // text, the text itself is returned instead of the number, so the binding gets back
            // exactly what was typed.
            if (v != null && v.ToString().Replace(",", ".") != value.ToString())
                return value;

            return v;
        }
    }
}
