/*
 * Translates text into the connected user's culture through the application manager. Null or empty
 * input is returned unchanged without resolving any service.
 */
using System;
using System.Globalization;
using ZendaNoFramework;
using MvvmCross.Converters;
using obsario.Manager;
using obsario.Provider;

namespace obsario.Mobile.Core.Converters
{
    public class TranslateValueConverter : MvxValueConverter<string, string>
    {
        protected override string Convert(string value, Type targetType, object parameter, CultureInfo culture)
        {
            if (string.IsNullOrEmpty(value))
                return value;

            var appManager = ZendaNo.Resolve<IAppManager>();
            var user = ZendaNo.Resolve<ConnectedUser>();

            return appManager.Translate(value, user.Culture);
        }
    }
}
