/*
 * Android activities and a ViewPager2 page callback for the card issuing screens, each tied to its
 * MvvmCross view model. The limits approval screen fills static labels with the initial limits. It
 * then builds binding descriptions per limit type in a dictionary and applies them in one
 * AddBindings call. The activation screens pick translated texts from the card type and run the
 * view model's Save command from a toolbar item. The chooser pushes search text into FilterQuery.
 * The increase screen shows the current limits with the unit suffix.
 */
using System.Collections.Generic;
using Android.App;
using Android.OS;
using Android.Widget;
using Android.Content;
using Android.Views;
using ZendaNoFramework;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Android.Views;
using obsario.Manager;
using obsario.Mobile.Droid.Helpers;
using obsario.Mobile.Core.ViewModels.CardIssuing;

namespace obsario.Mobile.Droid.Views.CardIssuing
{
    [Activity(ConfigurationChanges = Android.Content.PM.ConfigChanges.Orientation | Android.Content.PM.ConfigChanges.ScreenSize, ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
    public class CardLimitsRequestApprovalView : BaseToolbarActivity<CardLimitsRequestApprovalViewModel>
    {
        protected override int ContentViewId => Resource.Layout.activity_limits_request_approval;

        /// <summary>
        /// Maps each view to its binding description. setLimitValue fills it during OnCreate, and
        /// it is applied once afterwards. Dictionary.Add throws on a duplicate key, so each view
        /// may be registered only once.
        /// </summary>
        Dictionary<object, string> bindings { get; set; } = new Dictionary<object, string>();

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            // With no view model, no labels are filled and AddBindings is never called.
            if (ViewModel == null)
                return;

            setLimitLabel(Resource.Id.txt_monthly_initial_limit, ViewModel.MonthlyLimitInit);
            setLimitLabel(Resource.Id.txt_weekly_initial_limit, ViewModel.WeeklyLimitInit);
            setLimitLabel(Resource.Id.txt_daily_initial_limit, ViewModel.DailyLimitInit);
            setLimitLabel(Resource.Id.txt_transaction_initial_limit, ViewModel.PerTransactionLimitInit);

            // The limit type is the prefix of the view-model property names. For example,
            // "Monthly" binds to MonthlyLimitValidated or MonthlyLimitRequested and to
            // MonthlyLimitError.
            setLimitValue(Resource.Id.edt_monthly_requested_limit, Resource.Id.txt_monthly_requested_limit, "Monthly");
            setLimitValue(Resource.Id.edt_weekly_requested_limit, Resource.Id.txt_weekly_requested_limit, "Weekly");
            setLimitValue(Resource.Id.edt_daily_requested_limit, Resource.Id.txt_daily_requested_limit, "Daily");
            setLimitValue(Resource.Id.edt_transaction_requested_limit, Resource.Id.txt_transaction_requested_limit, "PerTransaction");

            // Must come after all four setLimitValue calls, because only entries added before this
            // point get bound.
            this.AddBindings(bindings);
        }

        /// <summary>
        /// Registers a pair of bindings to the same limit property, both through
        /// DecimalToIntegerString. The edit text, with its error message, is visible in edit mode
        /// and the text view is visible otherwise. If either view is missing, neither binding is
        /// added.
        /// </summary>
        private void setLimitValue(int editTextResourceId, int textViewResourceId, string bindingLimitType)
        {
            var editText = FindViewById<EditText>(editTextResourceId);
            if (editText == null)
                return;

            var textView = FindViewById<TextView>(textViewResourceId);
            if (textView == null)
                return;

            // Only the status "Validated" selects the validated figures. Any other status,
            // including null, selects the requested ones.
            var postFix = ViewModel.RequestedLimits.Status == "Validated" ? "LimitValidated" : "LimitRequested";
            // Clauses are separated by semicolons. Visibility and InvertedVisibility of IsEditMode
            // show the edit text while editing and the plain text view the rest of the time.
            string editTextBinding = $"Text {bindingLimitType}{postFix}, " +
                $"Converter=DecimalToIntegerString; " +
                $"ErrorMessage {bindingLimitType}LimitError; " +
                $"Visibility Visibility(IsEditMode)";
            bindings.Add(editText, editTextBinding);

            string textViewBinding = $"Text {bindingLimitType}{postFix}, " +
                $"Converter=DecimalToIntegerString; " +
                $"Visibility InvertedVisibility(IsEditMode)";
            bindings.Add(textView, textViewBinding);
        }

        /// <summary>
        /// Writes the limit with no decimals inside parentheses, followed by RequestedLimits.Sigle.
        /// For example, 1500.6 with Sigle "€" gives "(1501€)".
        /// </summary>
        private void setLimitLabel(int resourceId, decimal limit)
        {
            var textView = FindViewById<TextView>(resourceId);
            if (textView == null)
                return;

            textView.Text = $"({limit:F0}{ViewModel.RequestedLimits.Sigle})";
        }
    }

    [Activity(ConfigurationChanges = Android.Content.PM.ConfigChanges.Orientation | Android.Content.PM.ConfigChanges.ScreenSize, ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
    public class MyCardActivateAuthView : BaseToolbarActivity<MyCardActivateAuthViewModel>
    {
        protected override int ContentViewId => Resource.Layout.activity_mycard_activate_auth;

        /// <summary>
        /// Physical cards keep the layout's own title and instruction. For "VirtualUnique" cards
        /// the texts come from the unique-card keys, and any other type uses the generic 3DS keys.
        /// </summary>
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            var appManager = ZendaNo.DefaultContainer.Resolve<IAppManager>();

            if (ViewModel.CurrentCard.Type == "Physical")
                return;

            var textTitle = FindViewById<TextView>(Resource.Id.text_title);
            var titleKey = ViewModel.CurrentCard.Type == "VirtualUnique" ? "CARD_UNIQUE_3DS_ACTIVATION_PATH_MAIN" : "CARD_3DS_ACTIVATION_PATH_MAIN";
            textTitle.Text = appManager.Translate(titleKey);

            var textInstruction = FindViewById<TextView>(Resource.Id.text_instruction);
            var instructionKey = ViewModel.CurrentCard.Type == "VirtualUnique" ? "CARD_UNIQUE_3DS_ACTIVATION_PATH_INFO" : "CARD_3DS_ACTIVATION_PATH_INFO";
            textInstruction.Text = appManager.Translate(instructionKey);
        }
        
        /// <summary>
        /// Uses the same menu resource as the physical activation screen.
        /// </summary>
        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            MenuInflater.Inflate(Resource.Menu.menu_card3ds_activate, menu);
            AndroidHelper.SetItemsIcon(menu, this);
            return true;
        }

        /// <summary>
        /// Only action_save is handled here; every other item goes to the base activity.
        /// </summary>
        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            switch (item.ItemId)
            {
                case Resource.Id.action_save:
                    ViewModel.Save.Execute();
                    return true;

                default:
                    return base.OnOptionsItemSelected(item);
            }
        }
    }
    
    [Activity(ConfigurationChanges = Android.Content.PM.ConfigChanges.Orientation | Android.Content.PM.ConfigChanges.ScreenSize, ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
    public class MyCardActivatePhysicalView : BaseToolbarActivity<MyCardActivatePhysicalViewModel>
    {
        protected override int ContentViewId => Resource.Layout.activity_mycard_activate_physical;

        /// <summary>
        /// Only the info text is set in code; the rest of the screen comes from the layout and its
        /// bindings.
        /// </summary>
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            var appManager = ZendaNo.DefaultContainer.Resolve<IAppManager>();

            var textCodeInfo = FindViewById<TextView>(Resource.Id.text_code_info);
            textCodeInfo.Text = appManager.Translate("ACTIVATE_MY_CARD_INFO");
        }

        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            MenuInflater.Inflate(Resource.Menu.menu_card3ds_activate, menu);
            AndroidHelper.SetItemsIcon(menu, this);
            return true;
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            switch (item.ItemId)
            {
                case Resource.Id.action_save:
                    ViewModel.Save.Execute();
                    return true;

                default:
                    return base.OnOptionsItemSelected(item);
            }
        }
        
    }

    /// <summary>
    /// Hooks ViewPager2 page selection to the card adapter and a caller-supplied callback.
    /// </summary>
    public class MyCardChangeCallback : AndroidX.ViewPager2.Widget.ViewPager2.OnPageChangeCallback
    {
        MyCardItemAdapter myCardItemAdapter;
        System.Action<MyCardItem> onPageChanged;
        public MyCardChangeCallback(MyCardItemAdapter adapter, System.Action<MyCardItem> onPageChanged)
        {
            this.myCardItemAdapter = adapter;
            this.onPageChanged = onPageChanged;
        }
        /// <summary>
        /// On each selection it first calls FlipCardAsync(false) on the adapter, then looks up the
        /// item at the new position and reports it.
        /// </summary>
        public override void OnPageSelected(int position)
        {
            base.OnPageSelected(position);
            // The call's result is not awaited, so the callback below can run before the flip
            // completes.
            myCardItemAdapter.FlipCardAsync(false);
            // The as cast gives null when the adapter item is not a MyCardItem, and the callback
            // then receives null.
            var mcvm = myCardItemAdapter.GetItem(position) as MyCardItem;
            onPageChanged?.Invoke(mcvm);
        }
    }

    [Activity(ConfigurationChanges = Android.Content.PM.ConfigChanges.Orientation | Android.Content.PM.ConfigChanges.ScreenSize, ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
    public class MyCardChooserView : BaseToolbarActivity<MyCardChooserViewModel>
    {
        protected override int ContentViewId => Resource.Layout.activity_mycard_chooser;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
        }
        /// <summary>
        /// Any item with the action_search ID gets a text-change handler, so each edit of the query
        /// updates FilterQuery; the view model does the filtering.
        /// </summary>
        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            MenuInflater.Inflate(Resource.Menu.menu_search, menu);
            AndroidHelper.SetItemsIcon(menu, this);

            for (var i = 0; i < menu.Size(); i++)
            {
                var item = menu.GetItem(i);

                if (item.ItemId == Resource.Id.action_search)
                {
                    var searchView = item.ActionView as AndroidX.AppCompat.Widget.SearchView;
                    // If the action view is not an AppCompat SearchView, the item stays in the
                    // menu but does no filtering.
                    if (searchView != null)
                    {
                        searchView.QueryTextChange += (s, e) => ViewModel.FilterQuery = e.NewText;
                        searchView.Style();
                    }
                }
            }

            return true;
        }
        /// <summary>
        /// No item is handled here; every selection goes to the base activity.
        /// </summary>
        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            return base.OnOptionsItemSelected(item);
        }
        

    }
    
    [Activity(ConfigurationChanges = Android.Content.PM.ConfigChanges.Orientation | Android.Content.PM.ConfigChanges.ScreenSize, ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
    public class MyCardIncreaseLimitsView : BaseToolbarActivity<MyCardIncreaseLimitsViewModel>
    {
        protected override int ContentViewId => Resource.Layout.activity_mycard_increase_limits;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            var edtMessage = FindViewById<EditText>(Resource.Id.edt_message);
            if (edtMessage != null)
            {
                // Attached before the view-model check, so the message box gets the expense
                // editor's scroll listener even when there is no view model.
                edtMessage.SetOnTouchListener(new Expense.ExpenseEditView.EditTextScrollListener() );
            }

            if (ViewModel == null)
                return;

            setLimitLabel(Resource.Id.txt_monthly_current_limit, ViewModel.CurrentLimits.MonthlyLimit);
            setLimitLabel(Resource.Id.txt_weekly_current_limit, ViewModel.CurrentLimits.WeeklyLimit);
            setLimitLabel(Resource.Id.txt_daily_current_limit, ViewModel.CurrentLimits.DailyLimit);
            setLimitLabel(Resource.Id.txt_transaction_current_limit, ViewModel.CurrentLimits.PerTransactionLimit);
        }
        /// <summary>
        /// A null limit is shown as 0. For example, null with Sigle "€" gives "(0€)".
        /// </summary>
        private void setLimitLabel(int resourceId, decimal? limit)
        {
            var textView = FindViewById<TextView>(resourceId);
            if (textView == null)
                return;

            textView.Text = $"({limit.GetValueOrDefault():F0}{ViewModel.CurrentLimits.Sigle})";
        }
        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            MenuInflater.Inflate(Resource.Menu.menu_card_limits_request, menu);
            AndroidHelper.SetItemsIcon(menu, this);
            return true;
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            switch (item.ItemId)
            {
                case Resource.Id.action_save:
                    // The null-conditional call makes save do nothing when there is no view model.
                    ViewModel?.Save.Execute();
                    return true;

                default:
                    return base.OnOptionsItemSelected(item);
            }
        }
    }
}
