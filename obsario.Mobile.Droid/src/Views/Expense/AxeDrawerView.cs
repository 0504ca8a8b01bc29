/*
 * Shows one form field for an AxeDrawer view model inside a FrameLayout. CreateView picks one
 * layout from the view model's Show* flags and adds it as a child. Once a data context arrives,
 * bindingView goes through a similar chain of flags and binds the controls in that layout by id,
 * using MvvmCross binding description strings. For date and time fields, CreateView also hooks
 * click handlers. These handlers read the current Value, open a picker seeded from it, and write
 * the chosen value back in the same text format.
 */
using System;
using System.Globalization;
using Android.Content;
using Android.Text;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.App;
using AndroidX.AppCompat.Widget;
using AndroidX.Fragment.App;
using MvvmCross;
using MvvmCross.Base;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Android;
using MvvmCross.Platforms.Android.Binding.Views;
using obsario.Mobile.Core.ViewModels.Expense;
using obsario.Mobile.Droid.Helpers;
using telveTor.Iconify.Droid.Widget;

namespace obsario.Mobile.Droid.Views.Expense
{
    public class AxeDrawerView : FrameLayout, IMvxBindingContextOwner
	{
		public IMvxBindingContext BindingContext { get; set; }
		/// <summary>
		/// Yields null when the data context is not an AxeDrawer, so every flag read below depends
		/// on the context being of that type.
		/// </summary>
		AxeDrawer ViewModel => ((IMvxDataConsumer)BindingContext).DataContext as AxeDrawer;

        public AxeDrawerView(Context context, IAttributeSet attrs) : base(context, attrs)
		{
			this.CreateBindingContext();
			// Binding is deferred until a data context is present, because bindingView reads the
			// Show* flags from ViewModel to decide what to bind.
			this.DelayBind(() =>
			{
				bindingView();
			});
		}

        private void bindingView()
		{
			// Maps each control to its binding description string, and AddBindings applies them
			// all together at the end. The controls within any one branch are distinct, so Add
			// never meets a duplicate key.
			var bind = new System.Collections.Generic.Dictionary<object, string>();

			// Branch order decides the field kind when several flags are set: with ShowCombo and
			// ShowText both true, only the combo bindings are made.
			if (ViewModel.ShowAndroidLabel)
			{
				if (ViewModel.ShowCombo)
				{
					bind.Add(FindViewById<AppCompatTextView>(Resource.Id.controlTitle), "Text Title");
					bind.Add(FindViewById<AppCompatTextView>(Resource.Id.controlValue), "Text AxeCombo.SelectedItem; Click AxeCombo.Click; ErrorMessage AxeValeurIDErrors; TextColor RGB(AxeCombo.TextColor)");

                }
                else if (ViewModel.ShowText)
                {
					var controlValue = FindViewById<MvxAutoCompleteTextView>(Resource.Id.controlValue);

					bind.Add(FindViewById<AppCompatTextView>(Resource.Id.controlTitle), "Text Title");
					// InvertedVisibility(Enabled) shows cvMain only while the field is disabled,
					// and cvMain then takes clicks for the Click command.
					bind.Add(FindViewById<View>(Resource.Id.cvMain), "Visibility InvertedVisibility(Enabled); Click Click");
					bind.Add(controlValue, "Text Value; Hint Title; ItemsSource AutoCompleteValue.AutoCompleteList; PartialText AutoCompleteValue.CurrentTextHint; SelectedObject AutoCompleteValue.SelectedObject; TextColor RGB(TextColor); Enabled Enabled; ErrorMessage ValueErrors;");
					// The length filter is set directly on the view rather than bound, so it uses
					// MaxLength as read at bind time. With MaxLength 20, typing past 20 characters
					// is rejected.
					if (ViewModel.MaxLength.HasValue)
						controlValue.SetFilters(new IInputFilter[] { new InputFilterLengthFilter(ViewModel.MaxLength.Value) });
				}
                else if (ViewModel.ShowInteger)
                {
					bind.Add(FindViewById<AppCompatTextView>(Resource.Id.controlTitle), "Text Title");
					bind.Add(FindViewById<AppCompatEditText>(Resource.Id.controlValue), "Text ValueAsInt; Hint Title; ErrorMessage ValueErrors; TextColor RGB(TextColor)");
                }
                else if (ViewModel.ShowDecimal)
                {
					bind.Add(FindViewById<AppCompatTextView>(Resource.Id.controlTitle), "Text Title");
					bind.Add(FindViewById<AppCompatEditText>(Resource.Id.controlValue), "Text ValueAsDecimal; Hint Title; ErrorMessage ValueErrors; DecimalPlaces NbDecimales; TextColor RGB(TextColor)");
					bind.Add(FindViewById<AppCompatTextView>(Resource.Id.controlAddon), "Visibility Visibility(ShowAddon); Text Addon;");
				}
                else if (!string.IsNullOrEmpty(ViewModel.Addon) && !ViewModel.ShowHotelTaxAmount && !ViewModel.ShowTipAmount)
                {
					bind.Add(FindViewById<AppCompatTextView>(Resource.Id.controlTitle), "Text Title");
					bind.Add(FindViewById<AppCompatTextView>(Resource.Id.controlAddon), "Text Addon;");
				}
                else if (ViewModel.ShowDefinedDropdown)
                {
					bind.Add(FindViewById<AppCompatTextView>(Resource.Id.controlTitle), "Text Title");
					bind.Add(FindViewById<MvxSpinner>(Resource.Id.controlDefinedValueSelection), "ItemsSource PredefinedValues; SelectedItem SelectedPredefinedValue;");
				}
                else if (ViewModel.ShowHotelTaxAmount || ViewModel.ShowTipAmount)
                {
					bind.Add(FindViewById<AppCompatTextView>(Resource.Id.controlTitle), "Text Title");
					// Unlike the plain decimal field, this binds no hint, and the addon is always
					// shown rather than toggled by ShowAddon.
					bind.Add(FindViewById<AppCompatEditText>(Resource.Id.controlValue), "Text ValueAsDecimal; ErrorMessage ValueErrors; DecimalPlaces NbDecimales; TextColor RGB(TextColor)");
					bind.Add(FindViewById<AppCompatTextView>(Resource.Id.controlAddon), "Text Addon;");
				}
                else if (ViewModel.ShowInternalGuest)
                {
					// The title view shows the internal guest count, and tapping it runs
					// ManageInternalGuest.
					bind.Add(FindViewById<AppCompatTextView>(Resource.Id.controlTitle), "Text InternalGuestCount; Click ManageInternalGuest; ErrorMessage ValueErrors;");
				}
                else if (ViewModel.ShowTime)
                {
					bind.Add(FindViewById<AppCompatTextView>(Resource.Id.controlTitle), "Text Title");
					bind.Add(FindViewById<AppCompatTextView>(Resource.Id.controlValue), "Text ValueAsFormattedTime; Hint Title; ErrorMessage ValueErrors; TextColor RGB(TextColor)");
				} 
                else if (ViewModel.ShowDate)
                {
					bind.Add(FindViewById<AppCompatTextView>(Resource.Id.controlTitle), "Text Title");
					bind.Add(FindViewById<AppCompatTextView>(Resource.Id.controlValue), "Text ValueAsFormattedDate; Hint Title; ErrorMessage ValueErrors; TextColor RGB(TextColor)");
                }
            }
			else if (ViewModel.ShowCheckbox)
			{
				// The switch label is the translation of the axe's TradCode.
				bind.Add(FindViewById<SwitchCompat>(Resource.Id.controlCheckbox), "Checked ValueAsBool; Text Translate(AxeStatus.Axe.TradCode);");
            }
			else if (ViewModel.ShowClient)
            {
				// Key presses in the client field are forwarded to the KeyPressed command.
				bind.Add(FindViewById<AppCompatEditText>(Resource.Id.controlValue), "Text Value; Hint Translate(AxeStatus.Axe.TradCode); ErrorMessage ValueErrors; KeyPressEvent KeyPressed");
				bind.Add(FindViewById<IconTextView>(Resource.Id.controlAddClient), "Visibility Visibility(ShowClientSearch); Click AddClient");
				bind.Add(FindViewById<AppCompatTextView>(Resource.Id.controlClientPractitionerGuestCount), "Text PractitionerGuestInfos; Visibility Visibility(ShowPractitionerGuestCount);");
            }

			// If no branch matched, the dictionary is empty and no bindings are added.
			this.AddBindings(bind);
		}

		/// <summary>
		/// Inflates with a null root, so the layout_ attributes on each layout's root element are
		/// not applied. AddView attaches the view with this FrameLayout's default parameters.
		/// </summary>
		public void CreateView(AxeDrawer viewModel)
		{
			var layoutInflater = (LayoutInflater)Context.GetSystemService(Context.LayoutInflaterService);
			if (viewModel.ShowAndroidLabel)
			{
				if (viewModel.ShowCombo)
				{
					var control = layoutInflater.Inflate(Resource.Layout.controlFormDropdown, null);
					AddView(control);
				}
				else if (viewModel.ShowText)
				{
					var control = layoutInflater.Inflate(Resource.Layout.controlFormInputText, null);
					AddView(control);
				}
				else if (viewModel.ShowInteger)
				{
					var control = layoutInflater.Inflate(Resource.Layout.controlFormInputNumeric, null);
					AddView(control);
				}
				else if (viewModel.ShowDecimal)
				{
					var control = layoutInflater.Inflate(Resource.Layout.controlFormInputDecimal, null);
					AddView(control);
				}
				else if (!string.IsNullOrEmpty(viewModel.Addon) && !viewModel.ShowHotelTaxAmount && !viewModel.ShowTipAmount)
				{
					var control = layoutInflater.Inflate(Resource.Layout.controlFormLabel, null);
					AddView(control);
				}
				else if (viewModel.ShowDefinedDropdown)
				{
					var control = layoutInflater.Inflate(Resource.Layout.controlFormPredefinedListDropdown, null);
					AddView(control);
				}
                else if (viewModel.ShowInternalGuest)
                {
					var control = layoutInflater.Inflate(Resource.Layout.controlFormInternalGuest, null);
					AddView(control);

                }
				else if (viewModel.ShowHotelTaxAmount || viewModel.ShowTipAmount)
                {
					var control = layoutInflater.Inflate(Resource.Layout.controlFormAmountWithAddon, null);
					AddView(control);
				}
				else if (viewModel.ShowTime)
				{
					var control = layoutInflater.Inflate(Resource.Layout.controlFormInputTime, null);
					AddView(control);

					// The value text view acts as the button that opens the time picker.
					var btnNewCard = control.FindViewById<TextView>(Resource.Id.controlValue);
					btnNewCard.Click += btnTime_Click;
				}
                else if (viewModel.ShowDate)
                {
					var control = layoutInflater.Inflate(Resource.Layout.controlFormInputDate, null);
					AddView(control);

					var btnNewCard = control.FindViewById<TextView>(Resource.Id.controlValue);
					btnNewCard.Click += btnDate_Click;
				}
			}
			else if (viewModel.ShowCheckbox)
			{
				var control = layoutInflater.Inflate(Resource.Layout.controlFormInputSwitch, null);
				AddView(control);
			}
			else if (viewModel.ShowClient)
            {
				var control = layoutInflater.Inflate(Resource.Layout.controlFormClient, null);
				AddView(control);
			}
		}

        private void btnDate_Click(object sender, EventArgs e)
        {
			// Today is the default when Value is empty or cannot be parsed.
			var dt = DateTime.Today;
			if (!string.IsNullOrEmpty(ViewModel.Value))
            {
                try
                {
					// Tries a date-only value first, then one with a time part. If both fail, dt
					// stays today and the picker still opens.
					dt = DateTime.ParseExact(ViewModel.Value, "dd/MM/yyyy", CultureInfo.InvariantCulture);
                }
                catch (Exception)
                {
                    try
                    {
						dt = DateTime.ParseExact(ViewModel.Value, "dd/MM/yyyy HH:mm:ss", CultureInfo.InvariantCulture);
                    }
                    catch { }
                }
			}

			// The picker dialog needs the fragment manager of whichever activity is on top,
			// resolved through the IoC container.
			var activity = Mvx.IoCProvider.Resolve<IMvxAndroidCurrentTopActivity>().Activity as AppCompatActivity;
			AndroidHelper.ShowDatePicker(activity.SupportFragmentManager, dt, (dt) =>
			{
				// Writes back date-only text, so a value that carried a time part loses it after a
				// pick.
				ViewModel.Value = dt.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture);
			});
        }

		private void btnTime_Click(object sender, EventArgs e)
		{
			// The current time is the default when Value is empty.
			DateTime dt = DateTime.Now;
			if (!string.IsNullOrEmpty(ViewModel.Value))
			{
				// Value must be in HH:mm form. Because the format has no date part, the parsed
				// result carries today's date.
				dt = DateTime.ParseExact(ViewModel.Value, "HH:mm", CultureInfo.InvariantCulture);
			}

			var activity = Mvx.IoCProvider.Resolve<IMvxAndroidCurrentTopActivity>().Activity as AppCompatActivity;
			AndroidHelper.ShowTimePicker(activity.SupportFragmentManager, dt, (dt) =>
			{
				// Zero-pads both parts: hour 9 and minute 5 become "09:05", the same form that
				// ParseExact above reads back.
				ViewModel.Value = dt.Hour.ToString("00") + ":" + dt.Minute.ToString("00");
			});
		}

	}
}
