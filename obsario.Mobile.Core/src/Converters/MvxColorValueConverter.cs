/*
 * Turns view-model values into platform colors. The base converter asks a subclass for a
 * System.Drawing.Color and hands it to the IoC-resolved native color service. The generic layer
 * filters values by type, and the concrete converter passes colors through unchanged.
 */
using System;
using System.Drawing;
using System.Globalization;
using MvvmCross.Converters;
using MvvmCross.UI;
using MvvmCross;
using MvvmCross.UI;

namespace obsario.Mobile.Core.Converters
{
    public abstract class MvxColorValueConverter : MvxValueConverter
    {
        private readonly IMvxNativeColor _nativeColor;
        protected abstract Color Convert(object value, object parameter, CultureInfo culture);

        protected MvxColorValueConverter()
        {
            // Resolution is optional: with no container or no registered service, the field stays
            // null.
            Mvx.IoCProvider?.TryResolve(out _nativeColor);
        }

        public sealed override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Without a native color service, the binding receives UnsetValue instead of a color.
            return _nativeColor?.ToNative(Convert(value, parameter, culture)) ?? MvxBindingConstant.UnsetValue;
        }
    }
    
    public abstract class MvxColorValueConverter<T> : MvxColorValueConverter
    {
        protected abstract Color Convert(T value, object parameter, CultureInfo culture);
        protected sealed override Color Convert(object value, object parameter, CultureInfo culture)
        {
            if (value is T typedValue)
                return Convert(typedValue, parameter, culture);
            
            // Values that are not a T, including null, give the default Color instead of an error.
            return default;
        }
    }
    
    [MvvmCross.Preserve(AllMembers = true)] 
    public class MvxNativeColorValueConverter : MvxColorValueConverter<Color>
    {
        protected override Color Convert(Color value, object parameter, CultureInfo culture)
        {
            return value;
        }
    }
}
