/*
 * Renders a nullable date in the long format of the connected user's chosen date format, with the
 * first letter capitalized; a missing date gives an empty string.
 */
using System;
using System.Globalization;
using System.Linq;
using ZendaNoFramework;
using MvvmCross.Converters;
using obsario.common.Helpers;
using obsario.Manager;
using obsario.Model;
using obsario.Provider;

namespace obsario.Mobile.Core.Converters
{
    public class DateLongValueConverter : MvxValueConverter<DateTime?, string>
    {
        protected override string Convert(DateTime? value, Type targetType, object parameter, CultureInfo culture)
        {
            if (!value.HasValue)
                return string.Empty;

            var user = ZendaNo.Resolve<ConnectedUser>();
            // First throws if no format known to the application manager has the user's
            // DateFormatID.
            DateFormatModel df = ZendaNo.Resolve<IAppManager>().DateFormats.First(format => format.ID == user.DateFormatID);

            return StringHelper.CapitalizeFirstLetter(value.Value.ToString(df.FormatLong), false);
        }
    }
}
