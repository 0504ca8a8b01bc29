/*
 * Converts an integer vehicle type to Iconify markup by wrapping IconProvider's icon name in
 * braces, and a null or empty name gives an empty string.
 */
using Android.Runtime;
using MvvmCross.Converters;
using obsario.Mobile.Core.Helpers;
using System;
using System.Globalization;

namespace obsario.Mobile.Droid.Converters
{
	[Preserve(AllMembers = true)]
	public class VehicleTypeIconValueConverter : MvxValueConverter<int, string>
	{
		protected override string Convert(int value, Type targetType, object parameter, CultureInfo culture)
		{
			var icon = IconProvider.GetVehicleTypeIcon(value);
			return !string.IsNullOrEmpty(icon)
				? $"{{{icon}}}"
				: string.Empty;
		}
	}
}
