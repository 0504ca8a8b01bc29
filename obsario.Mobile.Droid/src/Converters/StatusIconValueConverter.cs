/*
 * Maps each StatusCode to a Font Awesome icon name and wraps it in braces for Iconify, for example
 * EXECUTED gives {fa-thumbs-o-up}.
 */
using Android.Runtime;
using MvvmCross.Converters;
using obsario.Model;
using System;
using System.Globalization;

namespace obsario.Mobile.Droid.Converters
{
	[Preserve(AllMembers = true)]
	public class StatusIconValueConverter : MvxValueConverter<StatusCode, string>
	{
		protected override string Convert(StatusCode value, Type targetType, object parameter, CultureInfo culture)
		{
			// Any code not listed falls to fa-times, so the result is never empty braces.
			var status = value switch
			{
				StatusCode.WAIT => "fa-pencil",
				StatusCode.WAITING => "fa-refresh",
				StatusCode.EXECUTED => "fa-thumbs-o-up",
				StatusCode.CLOSED => "fa-flag",
				StatusCode.INVOICED => "fa-archive",
				_ => "fa-times"
			};

			// Iconify
			return $"{{{status}}}";
		}
	}
}
