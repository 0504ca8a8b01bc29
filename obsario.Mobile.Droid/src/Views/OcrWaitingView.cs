/*
 * Animated waiting screen: a phone image with a scanner bar sweeping up and down, replaced by a
 * check-mark animation once the view model sets OcrCompleted. OnCreate caches the views, applies
 * theme colors, registers for global layout and subscribes weakly to OcrCompleted. The first
 * layout pass that finds the views sizes the scanner, overlay, check icon and card from the phone
 * image's measured size and starts the endless sweep. Completion hides the scanner, fades in the
 * overlay and check, drops the check with a bounce, and runs Complete only when that bounce ends.
 */
using System;
using Android.App;
using Android.Content.PM;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Views;
using Android.Views.Animations;
using Android.Widget;
using AndroidX.AppCompat.Widget;
using AndroidX.CardView.Widget;
using Google.Android.Material.AppBar;
using MvvmCross.WeakSubscription;
using obsario.Mobile.Core.ViewModels;

namespace obsario.Mobile.Droid.Views
{
    [Activity(
    ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.ScreenSize,
    ScreenOrientation = ScreenOrientation.Portrait
    )]
    public class OcrWaitingView : BaseToolbarActivity<OcrWaitingViewModel>
    {
        /// <summary>
        /// Keeps the weak OcrCompleted subscription alive until OnDestroy disposes it.
        /// </summary>
        IDisposable ocrCompletedToken;
        ImageView mobile;
        ImageView ocrCompleteView;
        ImageView circleCheck;
        View scanner;
        CardView phoneCardView;

        protected override int ContentViewId
        {
            get { return Resource.Layout.ocr_waiting_view; }
        }

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            mobile = FindViewById<ImageView>(Resource.Id.mobile);
            ocrCompleteView = FindViewById<ImageView>(Resource.Id.ocr_complete_view);
            circleCheck = FindViewById<ImageView>(Resource.Id.crossed_circle_green);
            scanner = FindViewById<View>(Resource.Id.ocr_scanner);
            phoneCardView = FindViewById<CardView>(Resource.Id.phone_card_view);

            var rootMainActivity = FindViewById<View>(Resource.Id.root_waiting_ocr);
            var buttonIgnore = FindViewById<Button>(Resource.Id.buttonIgnore);
            // Ignore is executed straight from the click, not through a binding.
            buttonIgnore.Click += (sender, args) => ViewModel.Ignore.Execute();

            // Both attributes fall back to white when the theme does not set them.
            var style = ObtainStyledAttributes(Resource.Styleable.OBSARIOTheme_Base);
            var customBackground = style.GetColor(Resource.Styleable.OBSARIOTheme_obsarioBackgroundColor, (int)Color.ParseColor("#FFFFFF"));
            var colorPrimary = style.GetColor(Resource.Styleable.OBSARIOTheme_colorPrimary, (int)Color.ParseColor("#FFFFFF"));

            // A white background, including the fallback, is swapped for the primary color; any
            // other background stays and the Ignore text takes the primary color instead.
            if (customBackground == Color.White)
                customBackground = colorPrimary;
            else
                buttonIgnore.SetTextColor(colorPrimary);

            // The one color goes to the root, both system bars and the phone card so they read as
            // one surface.
            rootMainActivity.SetBackgroundColor(customBackground);
            Window.SetNavigationBarColor(customBackground);
            Window.SetStatusBarColor(customBackground);
            phoneCardView.SetCardBackgroundColor((int)customBackground);

            // Releases the TypedArray; both colors were read before this.
            style.Recycle();

            // This activity is the listener; OnGlobalLayout removes it again once it has run with
            // both views found.
            if (mobile.ViewTreeObserver.IsAlive)
                mobile.ViewTreeObserver.AddOnGlobalLayoutListener(this);

            // Runs on every OcrCompleted change; only a true value starts the completion sequence.
            ocrCompletedToken = ViewModel.WeakSubscribe(() => ViewModel.OcrCompleted, (sender, args) =>
            {
                if (ViewModel.OcrCompleted)
                    onOcrCompleted();
            });
        }

        /// <summary>
        /// Order matters: Complete runs only from the bounce's AnimationEnd, and the bounce starts
        /// only when the 250 ms fade of the check ends, so the view model moves on about 1250 ms
        /// after completion. The bounce drops the check by 40% of the phone height, e.g. 200 px for
        /// a 500 px phone, and FillAfter keeps it there.
        /// </summary>
        private void onOcrCompleted()
        {
            scanner.Alpha = 0;

            var circleCheckAnimation = new TranslateAnimation(0, 0, 0, mobile.MeasuredHeight * .4f);
            circleCheckAnimation.Duration = 1000;
            circleCheckAnimation.Interpolator = new BounceInterpolator();
            circleCheckAnimation.FillAfter = true;
            circleCheckAnimation.FillEnabled = true;
            circleCheckAnimation.AnimationEnd += (s, e) =>
            {
                ViewModel.Complete.Execute();
            };

            circleCheck.Animate().Alpha(1).SetDuration(250).WithEndAction(new global::Java.Lang.Runnable(() =>
            {
                circleCheck.StartAnimation(circleCheckAnimation);
            }));

            ocrCompleteView.Animate().Alpha(1).SetDuration(250);
        }

        /// <summary>
        /// Example for a phone measured 250x500 px: scanner 237 px wide and 10 px high, check 50 px
        /// wide with a 25 px top margin, overlay and card matching the phone, scanSize 225 px.
        /// </summary>
        public override void OnGlobalLayout()
        {
            base.OnGlobalLayout();

            // When either view is missing nothing is done and the listener stays registered for
            // the next pass.
            if (scanner != null && mobile != null)
            {
                // Removed first so the sizing and the endless animation are set up only once.
                mobile.ViewTreeObserver.RemoveOnGlobalLayoutListener(this);

                float scale = (float)0.45;
                var scanSize = mobile.MeasuredHeight * scale;

                scanner.LayoutParameters.Height = (int)(mobile.MeasuredHeight * 0.02f);//Ocr options Height
                scanner.LayoutParameters.Width = (int)(mobile.MeasuredWidth * 0.95f);//Ocr options Width
                scanner.RequestLayout();

                // Rounded white rectangle with a 95 px corner radius, used as the completion
                // overlay's background over the phone image.
                var gradientDrawable = new GradientDrawable();
                gradientDrawable.SetShape(ShapeType.Rectangle);
                gradientDrawable.SetCornerRadius(95);
                gradientDrawable.SetColor((int)Color.White);

                ocrCompleteView.LayoutParameters.Width = mobile.MeasuredWidth;
                ocrCompleteView.LayoutParameters.Height = mobile.MeasuredHeight;
                ocrCompleteView.RequestLayout();
                ocrCompleteView.Background = gradientDrawable;

                // The cast needs the check icon to sit in a FrameLayout.
                var lp = circleCheck.LayoutParameters as FrameLayout.LayoutParams;
                lp.Width = mobile.MeasuredWidth / 5;
                lp.TopMargin = (int)(mobile.MeasuredHeight * 0.05f);
                circleCheck.LayoutParameters = lp;
                circleCheck.RequestLayout();

                phoneCardView.LayoutParameters.Width = mobile.MeasuredWidth;
                phoneCardView.RequestLayout();

                //animation
                var top = (mobile.LayoutParameters.Height / 2f) - (scanSize / 2f) - 5;
                // Sweep bounds centre a scanSize band on half of mobile's layout height, 5 px
                // higher; e.g. a layout height of 500 and scanSize 225 give top 132.5 and bottom
                // 357.5.
                var bottom = top + scanSize;


                // RepeatCount -1 repeats forever and Reverse sweeps back each time, 2 s per
                // direction.
                var animation = new TranslateAnimation(0, 0, top, bottom);
                animation.Duration = 2000;
                animation.RepeatCount = -1;
                animation.RepeatMode = RepeatMode.Reverse;

                scanner.StartAnimation(animation);
            }
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            // Stops the OcrCompleted callbacks; the null-conditional covers a token never created.
            ocrCompletedToken?.Dispose();
            ocrCompletedToken = null;
        }
    }
}
