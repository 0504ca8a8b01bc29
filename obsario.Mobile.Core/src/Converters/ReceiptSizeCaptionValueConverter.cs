/*
 * Maps a receipt size code to its name through CoreHelper, then translates that name for the
 * connected user through the base converter.
 */
using System.Globalization;
using obsario.Mobile.Core.Helpers;

namespace obsario.Mobile.Core.Converters
{
    public class ReceiptSizeCaptionValueConverter : TranslateValueConverter
    {
        protected override string Convert(string value, System.Type targetType, object parameter, CultureInfo culture)
        {
            value = CoreHelper.GetReceiptSizeName(value);

            return base.Convert(value, targetType,  parameter, culture);
        }
    }
}
