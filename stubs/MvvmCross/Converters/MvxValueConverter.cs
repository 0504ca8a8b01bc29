// Stands in for MvvmCross.Converters: IMvxValueConverter, MvxValueConverter, MvxValueConverter<TFrom, TTo>
// and MvxBindingConstant (the binding layer calls Convert/ConvertBack).
using System;
using System.Globalization;

namespace MvvmCross.Converters
{
    public static class MvxBindingConstant
    {
        /// <summary>
        /// Returned by a converter that has no value to give; the binding then leaves the target as it is.
        /// </summary>
        public static readonly object UnsetValue = new object();

        public static readonly object DoNothing = new object();
    }

    public interface IMvxValueConverter
    {
        object Convert(object value, Type targetType, object parameter, CultureInfo culture);

        object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture);
    }

    /// <summary>
    /// A converter that does not override a direction gives UnsetValue for it.
    /// </summary>
    public abstract class MvxValueConverter : IMvxValueConverter
    {
        public virtual object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return MvxBindingConstant.UnsetValue;
        }

        public virtual object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return MvxBindingConstant.UnsetValue;
        }
    }

    /// <summary>
    /// Typed converter: a value that is not a TFrom (or a TTo going back), or a direction the
    /// subclass does not override, gives UnsetValue.
    /// </summary>
    public abstract class MvxValueConverter<TFrom, TTo> : IMvxValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (!Overrides(nameof(Convert), typeof(TFrom)) || !TryCast(value, out TFrom from))
            {
                return MvxBindingConstant.UnsetValue;
            }
            return Convert(from, targetType, parameter, culture);
        }

        protected virtual TTo Convert(TFrom value, Type targetType, object parameter, CultureInfo culture)
        {
            return default(TTo);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (!Overrides(nameof(ConvertBack), typeof(TTo)) || !TryCast(value, out TTo to))
            {
                return MvxBindingConstant.UnsetValue;
            }
            return ConvertBack(to, targetType, parameter, culture);
        }

        protected virtual TFrom ConvertBack(TTo value, Type targetType, object parameter, CultureInfo culture)
        {
            return default(TFrom);
        }

        private static bool TryCast<T>(object value, out T typed)
        {
            if (value is T t)
            {
                typed = t;
                return true;
            }
            typed = default(T);
            return value == null && default(T) == null;
        }

        private bool Overrides(string name, Type valueType)
        {
            var method = GetType().GetMethod(name,
                System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic,
                null, new[] { valueType, typeof(Type), typeof(object), typeof(CultureInfo) }, null);
            return method != null && method.DeclaringType != typeof(MvxValueConverter<TFrom, TTo>);
        }
    }
}
