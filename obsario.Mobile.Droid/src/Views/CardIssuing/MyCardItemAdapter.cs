/*
 * Binds each card of a horizontal card list to a two-faced item view, and flips a card between its
 * faces with a pair of animators. Every text size and margin on both faces is set from
 * DesiredHeight when an item view is inflated. A click on one of the two reveal layouts either
 * runs the card's RevealPan command or clears HasRevealPan, then finds both face layouts through
 * their shared parent, animates the flip and records the result in a PreviousCardLayout. A scroll
 * calls FlipCardAsync without a view, which replays that record so a card left on its other face
 * turns back, then clears it. _frontView, _backView and the animators are shared by all items.
 */
using Android.Animation;
using Android.Content;
using Android.Views;
using Android.Widget;
using AndroidX.ConstraintLayout.Widget;
using AndroidX.RecyclerView.Widget;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using System;

namespace obsario.Mobile.Droid.Views.CardIssuing
{
    public class MyCardItemAdapter : MvvmCross.DroidX.RecyclerView.MvxRecyclerAdapter, View.IOnClickListener
    {
        private readonly Context _context;
        private ConstraintLayout _frontView;
        private ConstraintLayout _backView;
        private Animator _flipInAnimation;
        private Animator _flipOutAnimation;
        /// <summary>
        /// Camera distance for the flip rotation, scaled by screen density; at density 2.0 it is
        /// 16000. A large distance reduces the perspective distortion of the rotating face.
        /// </summary>
        private readonly float _cameraScale;
        /// <summary>
        /// These ratios are multiplied by DesiredHeight in setFontSize and setMargins.
        /// HorizontalRatioFactor also feeds left margins, because every margin is derived from the
        /// card height, not its width.
        /// </summary>
        private const float SmallRatioFactor = 0.025f;
        private const float MediumRatioFactor = 0.04f;
        private const float HorizontalRatioFactor = 0.15f;
        private const float VerticalRatioFactor = 0.1f;
        /// <summary>
        /// The card that OnClick acts on. It is set through the binding to the view model's
        /// CurrentCard, which the scroll listener updates.
        /// </summary>
        public obsario.Mobile.Core.ViewModels.CardIssuing.MyCardItem CurrentCard { get; set; }
        public MyCardItemAdapter(IMvxAndroidBindingContext bindingContext, Context context): base(bindingContext)
        {
            _context = context;

            _cameraScale = _context.Resources.DisplayMetrics.Density * 8000;
            _previousCardLayout = new PreviousCardLayout();
        }


        /// <summary>
        /// Remembers the layouts and the side left by the last click flip, so the next scroll can
        /// undo it.
        /// </summary>
        private PreviousCardLayout _previousCardLayout { get; }

        /// <summary>
        /// Both sizes are read while each item view is inflated, so they must be set before the
        /// list lays out its first item. Left at zero, both faces would be zero-sized and all text
        /// would be size 0.
        /// </summary>
        public int DesiredWidth { get; set; }
        public int DesiredHeight { get; set; }

        /// <summary>
        /// Every new holder view gets fixed 32-pixel side margins, click listeners on its two
        /// reveal layouts, and both faces resized to the card size.
        /// </summary>
        protected override View InflateViewForHolder(ViewGroup parent, int viewType, IMvxAndroidBindingContext bindingContext)
        {
            var view = base.InflateViewForHolder(parent, viewType, bindingContext);

            var layoutParams = view.LayoutParameters as RecyclerView.LayoutParams;
            if (layoutParams != null)
            {
                layoutParams.LeftMargin = 32;
                layoutParams.RightMargin = 32;
                view.LayoutParameters = layoutParams;
            }

            setupFlipCardAnimation(view);
            resizeIssuedCardFrontElements(view);
            resizeIssuedCardBackElements(view);

            return view;
        }

        /// <summary>
        /// A new animator pair is loaded on each inflation and replaces the pair held in the
        /// fields. The adapter therefore keeps only the latest pair, and animateFlipCard retargets
        /// it at each flip. Both reveal layouts share this adapter as their listener; OnClick tells
        /// them apart by ID.
        /// </summary>
        private void setupFlipCardAnimation(View view)
        {
            _flipInAnimation = AnimatorInflater.LoadAnimator(_context, Resource.Animation.flip_in);
            _flipOutAnimation = AnimatorInflater.LoadAnimator(_context, Resource.Animation.flip_out);

            var btnRevealPan = view.FindViewById<LinearLayout>(Resource.Id.issued_card_reveal_pan_back_layout);
            var btnHidePan = view.FindViewById<LinearLayout>(Resource.Id.issued_card_reveal_pan_front_layout);
            if (btnRevealPan is not null)
            {
                btnRevealPan.SetOnClickListener(this);
            }
            if (btnHidePan is not null)
            {
                btnHidePan.SetOnClickListener(this);
            }
        }

        private void resizeIssuedCardFrontElements(View view)
        {
            var background = view.FindViewById(Resource.Id.my_cards_issued_card_front_constraint_layout);
            background.LayoutParameters.Width = DesiredWidth;
            background.LayoutParameters.Height = DesiredHeight;

            var issuerSloganTV = view.FindViewById<TextView>(Resource.Id.my_cards_issued_card_front_issuer_slogan);
            setFontSize(issuerSloganTV, SmallRatioFactor);
            setMargins(issuerSloganTV, HorizontalRatioFactor, VerticalRatioFactor);

            var displayNameTV = view.FindViewById<TextView>(Resource.Id.my_cards_issued_card_display_name_tv);
            setFontSize(displayNameTV, MediumRatioFactor);
            // With DesiredHeight 200, the top margin here is 0.4 × 200 = 80 pixels.
            setMargins(displayNameTV, topRatio: 0.4f);

            var revealPanFrontLayout = view.FindViewById(Resource.Id.issued_card_reveal_pan_back_layout);
            setMargins(revealPanFrontLayout, bottomRatio: VerticalRatioFactor);

            var expiryDateLabelTV = view.FindViewById<TextView>(Resource.Id.my_cards_issued_card_front_expiry_label);
            setFontSize(expiryDateLabelTV, SmallRatioFactor);

            var expiryDateTV = view.FindViewById<TextView>(Resource.Id.my_cards_issued_card_front_expiry);
            setFontSize(expiryDateTV, SmallRatioFactor);
            setMargins(expiryDateTV, 0.05f);
        }

        private void resizeIssuedCardBackElements(View view)
        {
            var background = view.FindViewById(Resource.Id.my_cards_issued_card_back_constraint_layout);
            background.LayoutParameters.Width = DesiredWidth;
            background.LayoutParameters.Height = DesiredHeight;


            var issuerSloganTV = view.FindViewById<TextView>(Resource.Id.my_cards_issued_card_back_issuer_slogan);
            setFontSize(issuerSloganTV, SmallRatioFactor);
            setMargins(issuerSloganTV, HorizontalRatioFactor, VerticalRatioFactor);

            var iinTV = view.FindViewById<TextView>(Resource.Id.my_cards_issued_card_back_iin);
            setFontSize(iinTV, SmallRatioFactor);
            setMargins(iinTV, topRatio: VerticalRatioFactor);

            var panTV = view.FindViewById<TextView>(Resource.Id.my_cards_issued_card_back_pan);
            setFontSize(panTV, MediumRatioFactor);
            // With no ratios given, panTV ends with all four margins at zero.
            setMargins(panTV);

            var cvvTV = view.FindViewById<TextView>(Resource.Id.my_cards_issued_card_back_cvv);
            setFontSize(cvvTV, MediumRatioFactor);
            setMargins(cvvTV, 0.075f);

            var cvvLabelTV = view.FindViewById<TextView>(Resource.Id.my_cards_issued_card_back_cvv_label);
            setFontSize(cvvLabelTV, SmallRatioFactor);
            setMargins(cvvLabelTV, topRatio: 0.05f);

            var externalWarningLabel = view.FindViewById<TextView>(Resource.Id.my_cards_issued_card_external_warning_label);
            setFontSize(externalWarningLabel, MediumRatioFactor);
            setMargins(externalWarningLabel, 0.075f);

            var expiryDateLabelTV = view.FindViewById<TextView>(Resource.Id.my_cards_issued_card_back_expiry_label);
            setFontSize(expiryDateLabelTV, SmallRatioFactor);
            setMargins(expiryDateLabelTV, HorizontalRatioFactor);

            var validLabel = view.FindViewById<TextView>(Resource.Id.my_cards_issued_card_back_cvv_issuer_slogan);
            setFontSize(validLabel, MediumRatioFactor);
            setMargins(validLabel, 0.075f);

            var revealPanBackLayout = view.FindViewById(Resource.Id.issued_card_reveal_pan_front_layout);
            setMargins(revealPanBackLayout, bottomRatio: VerticalRatioFactor);

            var hidePanLabel = view.FindViewById<TextView>(Resource.Id.issued_card_reveal_pan_back_hide_pan_label);
            setFontSize(hidePanLabel, SmallRatioFactor);

            var clickLabel = view.FindViewById<TextView>(Resource.Id.issued_card_reveal_pan_back_click_label);
            setFontSize(clickLabel, SmallRatioFactor);
            setMargins(clickLabel, 0.05f);
        }

        /// <summary>
        /// Every margin is a fraction of DesiredHeight, including the left one, and the right
        /// margin is always set to 0. For DesiredHeight 200, leftRatio 0.15 and topRatio 0.1 give
        /// margins of 30 and 20 pixels. Views whose layout params are not margin params are left
        /// unchanged.
        /// </summary>
        private void setMargins(
            View view,
            float leftRatio = 0,
            float topRatio = 0,
            float bottomRatio = 0)
        {
            var layoutParams = view.LayoutParameters as ViewGroup.MarginLayoutParams;
            if (layoutParams is null) return;

            var leftMargin = (int)(DesiredHeight * leftRatio);
            var topMargin = (int)(DesiredHeight * topRatio);
            var bottomMargin = (int)(DesiredHeight * bottomRatio);
            layoutParams.SetMargins(leftMargin, topMargin, 0, bottomMargin);
            view.LayoutParameters = layoutParams;
        }

        /// <summary>
        /// Text size scales with the card height and is applied in scaled pixels. DesiredHeight 200
        /// gives 5 for SmallRatioFactor and 8 for MediumRatioFactor.
        /// </summary>
        private void setFontSize(TextView view, float ratio)
        {
            view.TextSize = DesiredHeight * ratio;
        }

        /// <summary>
        /// Handles clicks from the two reveal layouts wired in setupFlipCardAnimation. The
        /// reveal_pan_back layout starts a reveal flip and the reveal_pan_front layout starts a
        /// hide flip. The flip is not awaited, so the click returns before RevealPan finishes.
        /// </summary>
        public void OnClick(View v)
        {
            // Clicks do nothing while the current card's CanRevealPan is false.
            if (!CurrentCard.CanRevealPan || v is null) return;

            var frontLayout = v.Parent as View;
            // A parent with Alpha 0 is not visible, so clicks on it are ignored.
            if (frontLayout is null || frontLayout.Alpha == 0) return;

            var viewClicked = v.Id;
            switch (viewClicked)
            {
                case Resource.Id.issued_card_reveal_pan_back_layout:
                    _ = this.FlipCardAsync(isFrontShowing: true, frontLayout);
                    break;
                case Resource.Id.issued_card_reveal_pan_front_layout:
                    _ = this.FlipCardAsync(isFrontShowing: false, frontLayout);
                    break;
                default:
                    // Only those two layouts use this listener, so any other ID throws.
                    throw new System.Runtime.CompilerServices.SwitchExpressionException(viewClicked);
            }
        }


        /// <summary>
        /// Shared by clicks, which pass the clicked face, and by scrolling, which passes no view
        /// and reuses the layouts recorded by the last click. Both prepare steps set _frontView and
        /// _backView, and clear them when there is nothing to flip.
        /// </summary>
        public async System.Threading.Tasks.Task FlipCardAsync(bool isFrontShowing, View view = null)
        {
            if (view is not null)
            {
                await this.prepareFlipFromClickAsync(isFrontShowing, view);
            }
            else
            {
                prepareFlipFromSwipe();
            }

            // Both views are null when RevealPan left HasRevealPan false, or when a scroll had no
            // recorded flip to undo. No animation runs in either case.
            if (_frontView is null && _backView is null) return;

            animateFlipCard(_frontView, _backView, isFrontShowing);
        }

        /// <summary>
        /// The two animators swap targets depending on direction. With isFrontShowing true, flip-in
        /// drives the front layout and flip-out drives the back layout. Otherwise the roles are
        /// reversed and flip-out is started first.
        /// </summary>
        private void animateFlipCard(
            ConstraintLayout frontLayout,
            ConstraintLayout backLayout,
            bool isFrontShowing = false)
        {
            _frontView.SetCameraDistance(_cameraScale);
            _backView.SetCameraDistance(_cameraScale);

            if (isFrontShowing)
            {
                _flipInAnimation.SetTarget(frontLayout);
                _flipOutAnimation.SetTarget(backLayout);

                _flipInAnimation.Start();
                _flipOutAnimation.Start();
            }
            else
            {
                _flipInAnimation.SetTarget(backLayout);
                _flipOutAnimation.SetTarget(frontLayout);

                _flipOutAnimation.Start();
                _flipInAnimation.Start();
            }
        }

        /// <summary>
        /// For a reveal, the card's RevealPan command must finish and set HasRevealPan before the
        /// flip; if it does not, the flip is cancelled by clearing both views. A hide clears
        /// HasRevealPan directly.
        /// </summary>
        private async System.Threading.Tasks.Task prepareFlipFromClickAsync(bool isFrontShowing, View view)
        {
            if (isFrontShowing)
            {
                await CurrentCard.RevealPan.ExecuteAsync();
                if (!CurrentCard.HasRevealPan)
                {
                    _frontView = null;
                    _backView = null;
                    return;
                }
            }
            else
            {
                CurrentCard.HasRevealPan = false;
            }

            _frontView = view.FindViewById<ConstraintLayout>(Resource.Id.my_cards_issued_card_front_constraint_layout);
            _backView = view.FindViewById<ConstraintLayout>(Resource.Id.my_cards_issued_card_back_constraint_layout); 

            // The clicked view may hold only one face. Each face that is found is used to look up
            // its sibling through their shared parent, so both fields end up set whichever face
            // was clicked.
            if (_frontView is not null)
                _backView = (_frontView.Parent as View).FindViewById<ConstraintLayout>(Resource.Id.my_cards_issued_card_back_constraint_layout);
            if (_backView is not null)
                _frontView = (_backView.Parent as View).FindViewById<ConstraintLayout>(Resource.Id.my_cards_issued_card_front_constraint_layout);

            // Stores the side left after this flip: a reveal stores false and a hide stores true.
            // prepareFlipFromSwipe uses this to decide whether a scroll must turn the card back.
            _previousCardLayout.SetCardLayoutValues(_frontView, _backView, isFrontShowing: !isFrontShowing);
        }

        /// <summary>
        /// Runs on each scroll event and always clears HasRevealPan. After a reveal click, the
        /// record holds false and both layouts, so the first scroll flips them back and resets the
        /// record. Later scroll events find null layouts and stop at the null check in
        /// FlipCardAsync. After a hide click the record holds true, so nothing flips.
        /// </summary>
        private void prepareFlipFromSwipe()
        {
            CurrentCard.HasRevealPan = false;

            if (_previousCardLayout.IsFrontShowing)
            {
                _previousCardLayout.ResetValues();
                _frontView = null;
                _backView = null;
            }
            else
            {
                _frontView = _previousCardLayout.FrontLayout;
                _backView = _previousCardLayout.BackLayout;
                _previousCardLayout.ResetValues();
            }
        }

        /// <summary>
        /// Disposes the last flipped face views and both animators before the base adapter is
        /// disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            _frontView?.Dispose();
            _backView?.Dispose();
            _flipInAnimation?.Dispose();
            _flipOutAnimation?.Dispose();
            base.Dispose(disposing);
        }
    }
}
