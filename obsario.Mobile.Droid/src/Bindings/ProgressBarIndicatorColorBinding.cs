/*
 * Sets a LinearProgressIndicator's indicator color from a bound color string parsed by
 * Color.ParseColor. A string Android cannot parse falls back to a color read from the theme.
 */
using Android.Graphics;
using Android.Views;
using Google.Android.Material.ProgressIndicator;
using MvvmCross.Platforms.Android.Binding.Target;
using System;
using _Microsoft.Android.Resource.Designer;

namespace obsario.Mobile.Droid.Bindings
{
	public class ProgressBarIndicatorColorBinding : MvxAndroidTargetBinding
	{
		public ProgressBarIndicatorColorBinding(LinearProgressIndicator linearProgressIndicator) : base(linearProgressIndicator)
		{
		}

		protected LinearProgressIndicator LinearProgressIndicator => (LinearProgressIndicator)Target;

		public override void SetValue(object value)
		{
			// A null value keeps the current indicator color.
			if (value == null)
				return;

			Color color;
			try
			{
				color = Color.ParseColor(value.ToString());
			}
			catch (Java.Lang.IllegalArgumentException)
			{
				var targetToCast = Target as View;
				var styles = targetToCast.Context.ObtainStyledAttributes(ResourceConstant.Styleable.OBSARIOTheme_Base);

				// If the theme attribute is unset, the literal default color is used.
				color = styles.GetColor(43, Color.ParseColor("#808080"));
			}

			// The indicator takes an array of colors, and a single element gives it this one
			// color.
			LinearProgressIndicator.SetIndicatorColor(new int[] { (int)color });
		}

		protected override void SetValueImpl(object target, object value)
		{
			SetValue(value);
		}

		public override Type TargetValueType => typeof(string);
	}
}
