/*
 * Wraps icon names in braces for Iconify markup: a value containing a hyphen, such as fa-flag,
 * becomes {fa-flag}, and other values pass through unchanged.
 */
using Android.Runtime;
using MvvmCross.Converters;
using System;
using System.Globalization;

namespace obsario.Mobile.Droid.Converters
{
	[Preserve(AllMembers = true)]
	public class IconifyValueConverter : MvxValueConverter<string, string>
	{
		protected override string Convert(string value, Type targetType, object parameter, CultureInfo culture)
		{
			// Iconify
			return value.Contains("-")
				? $"{{{value}}}"
				: value;
		}
	}
}
