/*
 * Turns a payment method type into Iconify markup: the icon name from IconProvider is wrapped in
 * braces, and a null or empty name yields an empty string instead of empty braces.
 */
using Android.Runtime;
using MvvmCross.Converters;
using obsario.Mobile.Core.Helpers;
using System;
using System.Globalization;

namespace obsario.Mobile.Droid.Converters
{
	[Preserve(AllMembers = true)]
	public class PaymentMethodIconValueConverter : MvxValueConverter<string, string>
	{
		protected override string Convert(string value, Type targetType, object parameter, CultureInfo culture)
		{
			return IconProvider.GetPaymentMethodTypeIcon(value) is string icon && !string.IsNullOrEmpty(icon) 
				? $"{{{icon}}}" 
				: string.Empty;
		}
	}
}
