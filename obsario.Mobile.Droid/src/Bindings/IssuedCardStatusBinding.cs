/*
 * Shows an issued card's status string in a TextView. The text comes from a translation key built
 * from the upper-cased status, and the text color and background drawable are chosen by switching
 * on the exact status string. AppManager is resolved from the ZendaNo default container on first
 * use and cached in its field.
 */
using Android.Graphics;
using Android.Views;
using Android.Widget;
using ZendaNoFramework;
using MvvmCross.Platforms.Android.Binding.Target;
using obsario.Manager;
using System;
using _Microsoft.Android.Resource.Designer;

namespace obsario.Mobile.Droid.Bindings
{
	public class IssuedCardStatusBinding : MvxAndroidTargetBinding
	{
		private TextView hr;
		private IAppManager appManager;
		public IAppManager AppManager => appManager ??= ZendaNo.DefaultContainer.Resolve<IAppManager>();

		public IssuedCardStatusBinding(TextView target) : base(target)
		{
			hr = target;
		}

		public override void SetValue(object value)
		{
			// A null status leaves the view as it was.
			if (value == null)
				return;

			var v = (string)value;
			// For example "Suspended" becomes the key CARD_STATUS_SUSPENDED.
			hr.Text = AppManager.Translate($"CARD_STATUS_{v.ToUpper()}");
			hr.SetTextColor(getTextColor(v));
			hr.SetBackgroundResource(_GetBackgroundResource(v));
		}

		protected override void SetValueImpl(object target, object value)
		{
			SetValue(value);
		}

		public override Type TargetValueType => typeof(string);

		private Color getTextColor(string value)
		{
			var targetToCast = Target as View;
			// Each status reads its own styleable index from the theme, and the literal color is
			// the default when that attribute is not set.
			var styles = targetToCast.Context.ObtainStyledAttributes(ResourceConstant.Styleable.OBSARIOTheme_Base);

			var color = value switch
			{
				"Activated" => styles.GetColor(1, Color.ParseColor("#55bc75")),		// activate_card
				"Closed" => styles.GetColor(16, Color.ParseColor("#e25331")),		// close_card
				"Created" => styles.GetColor(19, Color.ParseColor("#eaac00")),		// create_card
				"Expired" => styles.GetColor(22, Color.ParseColor("#e25331")),		// expire_card
				"Ordered" => styles.GetColor(40, Color.ParseColor("#1e7ee6")),		// order_card
				"Suspended" => styles.GetColor(44, Color.ParseColor("#ee6f24")),	// suspend_card
				_ => styles.GetColor(1, Color.ParseColor("#55bc75"))
			};
			// The TypedArray is recycled once the color has been read, so it must not be used
			// after this point.
			styles.Recycle();

			return color;
		}

		private static int _GetBackgroundResource(string value)
		{
			// Matching here and in the color switch is case-sensitive, unlike the upper-cased
			// translation key, so "suspended" gets the Activated drawable and color while its key
			// still reads CARD_STATUS_SUSPENDED.
			return value switch
			{
				"Expired" => Resource.Drawable.issue_card_status_expired,
				"Closed" => Resource.Drawable.issue_card_status_closed,
				"Created" => Resource.Drawable.issue_card_status_created,
				"Ordered" => Resource.Drawable.issue_card_status_ordered,
				"Suspended" => Resource.Drawable.issue_card_status_suspended,
				"Activated" => Resource.Drawable.issue_card_status_activated,
				_ => Resource.Drawable.issue_card_status_activated
			};
		}
	}
}
