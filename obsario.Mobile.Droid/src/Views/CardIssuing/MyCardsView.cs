/*
 * Fragment in the main view's content frame that shows the user's cards in a horizontal
 * RecyclerView, one card at a time, with card actions as buttons. OnCreateView sizes the card
 * adapter from the screen width, wires each button to a view model command, and binds the
 * adapter's items and current card to the view model. A scroll listener writes the first fully
 * visible card into the view model's CurrentCard. The binding then pushes that card to the adapter
 * for its flip clicks.
 */
using Android.Content.Res;
using Android.Graphics;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using AndroidX.ViewPager2.Widget;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using MvvmCross.Presenters.Attributes;
using obsario.Mobile.Core;
using obsario.Mobile.Core.ViewModels.Main;
using obsario.Mobile.Droid.Helpers;
using telveTor.Mvx;
using System.Linq;

namespace obsario.Mobile.Droid.Views.CardIssuing
{
    [MvxFragmentPresentation(typeof(MainViewModel), Resource.Id.content_frame, addToBackStack: false)]
    [Android.Runtime.Register("obsario.mobile.droid.views.cardIssuing.MyCardsView")]
    public class MyCardsView : BaseToolbarFragment<obsario.Mobile.Core.ViewModels.CardIssuing.MyCardsViewModel>
    {
        protected override int ContentViewId => Resource.Layout.fragment_my_cards;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Android.OS.Bundle savedInstanceState)
        {
            var view = base.OnCreateView(inflater, container, savedInstanceState);

            var typedArray = Activity.ObtainStyledAttributes(Resource.Styleable.OBSARIOTheme_Base);
            // The theme's accent colour outlines the avatar drawable on the cancel button; white
            // is used when the theme does not define it.
            var strokeColor = typedArray.GetColor(Resource.Styleable.OBSARIOTheme_Base_C_Accent, Color.ParseColor("#FFFFFF"));

            var button = view.FindViewById<View>(Resource.Id.my_cards_form_cancel_btn_view);
            button.Background = AndroidHelper.CreateAvatarDrawable(Context, strokeColor, obsario.Mobile.Core.Helpers.CoreHelper.GetAvatar(AppSettings.AvatarID), 128, 6);

            var adapter = new MyCardItemAdapter(this.BindingContext, Context)
            {
                ItemTemplateSelector = new MvvmCross.DroidX.RecyclerView.ItemTemplates.MvxDefaultTemplateSelector(Resource.Layout.my_cards_page_item)
            };

            var pager = view.FindViewById<RecyclerView>(Resource.Id.my_cards_page);
            if (pager is not null)
            {
                pager.SetLayoutManager(new LinearLayoutManager(Context, LinearLayoutManager.Horizontal, false));

                // PagerSnapHelper makes each fling settle on a single card, as a pager does.
                var pagerSnapHelper = new PagerSnapHelper();
                pagerSnapHelper.AttachToRecyclerView(pager);

                pager.SetAdapter(adapter);

                var layoutWidth = Resources.DisplayMetrics.WidthPixels;

                // Card width is the smaller of 377 dp and 85% of the screen. Example: a screen
                // 1080 pixels wide at density 2.625 gives min(989.6, 918) = 918. The height is
                // then 918 / 1.625 ≈ 564, each side padding is (1080 − 918) / 2.75 ≈ 58, and the
                // list height is 564 + 125 = 689 pixels.
                float desiredWidth = System.Math.Min(377f * Resources.DisplayMetrics.Density, (int)(layoutWidth * 0.85));
                adapter.DesiredWidth = (int)desiredWidth;

                //1.625 aspect ratio for id1 cards
                double desiredHeight = desiredWidth / 1.625;
                adapter.DesiredHeight = (int)desiredHeight;

                var horizontalPadding = (int)((layoutWidth - desiredWidth) / 2.75);
                pager.SetPadding(horizontalPadding, 0, horizontalPadding, 0);

                // so that the item height doesn't dynamically change
                pager.LayoutParameters.Height = (int)desiredHeight + 125;
                // DesiredWidth and DesiredHeight are assigned before this point, before the list
                // has laid out any item view.
                pager.SetAdapter(adapter);

                // Scroll events flip any revealed card back and report the first completely
                // visible card as current, so a partly scrolled neighbour is not reported.
                pager.AddOnScrollListener(new MyCardScrollListener(adapter, (currentCard) =>
                {
                    // Setting the view model's CurrentCard also reaches the adapter through the
                    // binding below, so OnClick acts on the card scrolled to.
                    ViewModel.CurrentCard = currentCard;
                }));
            }

            var pinBtn = view.FindViewById<telveTor.Iconify.Droid.Widget.IconTextView>(Resource.Id.my_cards_pin_btn);
            // Each action button only runs its view model command. Which card the command affects
            // depends on the view model's CurrentCard.
            pinBtn.Click += (s, a) =>
            {
                ViewModel.DisplayPin.Execute();
            };
            var blinkBtn = view.FindViewById<telveTor.Iconify.Droid.Widget.IconTextView>(Resource.Id.my_cards_blink_btn);
            blinkBtn.Click += (s, a) =>
            {
                ViewModel.ActivateCard.Execute();
            };

            var suspendBtn = view.FindViewById<telveTor.Iconify.Droid.Widget.IconTextView>(Resource.Id.my_cards_suspend_btn);
            suspendBtn.Click += (s, a) =>
            {
                ViewModel.SuspendCard.Execute();
            };

            var resumeBtn = view.FindViewById<telveTor.Iconify.Droid.Widget.IconTextView>(Resource.Id.my_cards_resume_btn);
            resumeBtn.Click += (s, a) =>
            {
                ViewModel.ReactivateCard.Execute();
            };

            var confAuthBtn = view.FindViewById<telveTor.Iconify.Droid.Widget.IconTextView>(Resource.Id.my_cards_config_auth_btn);
            confAuthBtn.Click += (s, a) =>
            {
                ViewModel.ReconfigureAuthentication.Execute();
            };

            var increaseLimitsBtn = view.FindViewById<telveTor.Iconify.Droid.Widget.IconTextView>(Resource.Id.my_cards_set_limits_btn);
            increaseLimitsBtn.Click += (s, a) =>
            {
                ViewModel.IncreaseLimitsRequest.Execute();
            };

            var seeTranxBtn = view.FindViewById<telveTor.Iconify.Droid.Widget.IconTextView>(Resource.Id.my_cards_see_last_transactions_btn);
            seeTranxBtn.Click += (s, a) =>
            {
                ViewModel.DisplayLastTransaction.Execute();
            };

            var set = this.CreateBindingSet<MyCardsView, obsario.Mobile.Core.ViewModels.CardIssuing.MyCardsViewModel>();

            set.Bind(adapter).For(a => a.ItemsSource).To(vm => vm.MyCards);

            // OnClick reads CurrentCard, so the adapter depends on this binding to know which card
            // the flip buttons belong to.
            set.Bind(adapter).For(a => a.CurrentCard).To(vm => vm.CurrentCard);
            set.Apply();
            
            return view;
        }
    }
    
    /// <summary>
    /// Scales a page vertically by its offset from the centre: position 0 gives 0.99, ±0.5 gives
    /// 0.92 and ±1 gives 0.85. Beyond ±1 it keeps shrinking, for example to 0.71 at ±2.
    /// </summary>
    public class ScalePageTransformer : Java.Lang.Object, ViewPager2.IPageTransformer
    {
        public void TransformPage(View p0, float p1)
        {
            var normalizedPosition = 1f - System.Math.Abs(p1);
            p0.ScaleY = 0.85f + normalizedPosition * (0.99f - 0.85f);
        }
    }

    /// <summary>
    /// OnScrolled runs for every scroll step, so both the flip-back and the callback fire many
    /// times per swipe. FlipCardAsync animates only on the first call after a reveal, and the
    /// callback repeats the same card until another becomes fully visible.
    /// </summary>
    public class MyCardScrollListener : RecyclerView.OnScrollListener
    {
        private readonly MyCardItemAdapter _adapter;
        private readonly System.Action<obsario.Mobile.Core.ViewModels.CardIssuing.MyCardItem> _onPageChanged;

        public MyCardScrollListener(MyCardItemAdapter adapter, System.Action<obsario.Mobile.Core.ViewModels.CardIssuing.MyCardItem> onPageChanged)
        {
            _adapter = adapter;
            _onPageChanged = onPageChanged;
        }

        public override void OnScrolled(RecyclerView recyclerView, int dx, int dy)
        {
            base.OnScrolled(recyclerView, dx, dy);

            var layoutManager = recyclerView.GetLayoutManager() as LinearLayoutManager;
            if (layoutManager is null) return;

            var position = layoutManager.FindFirstCompletelyVisibleItemPosition();
            // -1 means no item is completely visible, for example while the list is empty.
            if(position == -1) return;

            // Turns back any card left flipped by a reveal click before the new current card is
            // reported.
            _ = _adapter.FlipCardAsync(isFrontShowing: false);

            var currentCard = _adapter.GetItem(position) as obsario.Mobile.Core.ViewModels.CardIssuing.MyCardItem;
            _onPageChanged?.Invoke(currentCard);
        }
    }
}
