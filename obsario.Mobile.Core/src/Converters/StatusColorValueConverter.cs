/*
 * Supplies the color CoreHelper assigns to a StatusCode, which the base converter turns into a
 * native color; values that are not StatusCode get the default color.
 */
using System;
using System.Drawing;
using Color = System.Drawing.Color;
using System.Globalization;
using MvvmCross.UI;
using obsario.Mobile.Core.Helpers;
using obsario.Model;

namespace obsario.Mobile.Core.Converters
{
    public class StatusColorValueConverter : MvxColorValueConverter<StatusCode>
    {
        protected override Color Convert(StatusCode value, object parameter, System.Globalization.CultureInfo culture)
        {
            return CoreHelper.GetStatusColor(value);
        }
    }
}
