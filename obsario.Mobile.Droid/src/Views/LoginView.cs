/*
 * Login activity that switches between the Login and Password steps of its view model. OnCreate
 * matches a spacer to the new-account button's height, hides the no-payment text and subscribes
 * weakly to CurrentStep; each change slides a ViewSwitcher one way or the other and swaps which
 * buttons show. Intents go to HandleIntent both at creation and when the single-task activity is
 * reused. Each global layout pushes the scroll view below the status bar, and an Ok result for
 * request code 978 fills the email field from a picked credential.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Gms.Auth.Api.Credentials;
using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Views.Animations;
using Android.Widget;
using AndroidX.AppCompat.Widget;
using Google.Android.Material.Button;
using Java.Lang;
using MvvmCross.WeakSubscription;
using obsario.Mobile.Core.ViewModels;
using obsario.Mobile.Droid.Helpers;
using telveTor.Droid.Util;
using System.ComponentModel;
using System.Linq.Expressions;
using Result = Android.App.Result;
using Android.Content.Res;

namespace obsario.Mobile.Droid.Views
{
    [Activity(
    Theme = "@style/OBSARIOTheme.Orange",
    Label = "@string/APP_NAME",
    ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.ScreenSize,
    ScreenOrientation = ScreenOrientation.Portrait,
    LaunchMode = LaunchMode.SingleTask
    )]
    public class LoginView : BaseToolbarActivity<LoginViewModel>
    {
        /// <summary>
        /// Kept so OnActivityResult can write a picked credential into it.
        /// </summary>
        AppCompatEditText email;
        /// <summary>
        /// Holding the token keeps the weak CurrentStep subscription alive until OnDestroy disposes
        /// it.
        /// </summary>
        MvvmCross.WeakSubscription.MvxNamedNotifyPropertyChangedEventSubscription<LoginFormStep> currentStepToken;

        protected override int ContentViewId
        {
            get { return Resource.Layout.login_view; }
        }

        protected override bool UseObsarioTheme { get { return false; } }
        protected override bool UseHomeIndicator { get { return false; } }

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            var textNoPayment = FindViewById<TextView>(Resource.Id.textNoPayement);
            var viewSpacer = FindViewById<View>(Resource.Id.view_spacer);
            var btnNewAccount = FindViewById<TextView>(Resource.Id.btnNewAccount);
            // Post defers the copy until the button has been laid out; read directly in OnCreate,
            // Height would still be 0.
            btnNewAccount.Post(() =>
            {
                viewSpacer.LayoutParameters.Height = btnNewAccount.Height;
                viewSpacer.RequestLayout();
            });
            // Invisible, not Gone, so the text keeps its space; the Password step makes it Visible
            // again.
            textNoPayment.Visibility = ViewStates.Invisible;

            email = FindViewById<AppCompatEditText>(Resource.Id.email);

            // A weak subscription keeps the view model from holding this activity alive; the
            // handler fires on every CurrentStep change.
            currentStepToken = this.ViewModel.WeakSubscribe(() => ViewModel.CurrentStep, onCurrentStepEventHandler);
            // Handles the launch intent; later intents reach the same instance through OnNewIntent
            // because of SingleTask launch mode.
            this.Intent.HandleIntent();
        }

        /// <summary>
        /// Looks up the views and loads the four animations again on each change. Login slides the
        /// switcher back to its previous child, entering from the left; Password slides forward,
        /// entering from the right. Any other step value leaves the screen as it is.
        /// </summary>
        private void onCurrentStepEventHandler(object sender, PropertyChangedEventArgs e)
        {
            var slideInRight = AnimationUtils.LoadAnimation(this, Resource.Animation.slide_in_right);
            var slideInLeft = AnimationUtils.LoadAnimation(this, Resource.Animation.slide_in_left);
            var slideOutRight = AnimationUtils.LoadAnimation(this, Resource.Animation.slide_out_right);
            var slideOutLeft = AnimationUtils.LoadAnimation(this, Resource.Animation.slide_out_left);
            var slideShow = FindViewById<ViewSwitcher>(Resource.Id.slideShow);
            var nextButton = FindViewById<MaterialButton>(Resource.Id.next_button);
            var btnLogin = FindViewById<MaterialButton>(Resource.Id.btnLogin);
            var textNoPayement = FindViewById<TextView>(Resource.Id.textNoPayement);

            if (ViewModel.CurrentStep == LoginFormStep.Login)
            {
                slideShow.InAnimation = slideInLeft;
                slideShow.OutAnimation = slideOutRight;
                slideShow.ShowPrevious();
                nextButton.Visibility = ViewStates.Gone;
                textNoPayement.Visibility = ViewStates.Invisible;
                btnLogin.Visibility = ViewStates.Visible;
            }
            else if (ViewModel.CurrentStep == LoginFormStep.Password)
            {
                slideShow.InAnimation = slideInRight;
                slideShow.OutAnimation = slideOutLeft;
                slideShow.ShowNext();
                nextButton.Visibility = ViewStates.Visible;
                btnLogin.Visibility = ViewStates.Gone;
                textNoPayement.Visibility = ViewStates.Visible;
            }
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            // The null-conditional covers an activity destroyed before OnCreate stored the token;
            // clearing it stops a second dispose.
            currentStepToken?.Dispose();
            currentStepToken = null;
        }

        protected override void OnNewIntent(Intent intent)
        {
            base.OnNewIntent(intent);
            intent.HandleIntent();
        }

        /// <summary>
        /// Offsets the content by the status bar height: e.g. a 48 px status bar gives the scroll
        /// view a 48 px top margin and moves the logo down 24 px.
        /// </summary>
        public override void OnGlobalLayout()
        {
            base.OnGlobalLayout();

            var scrollView = FindViewById<ScrollView>(Resource.Id.login_scroll);
            // The cast needs margin-capable layout params from the scroll view's parent; with
            // other params lp is null and the next line throws.
            var lp = scrollView.LayoutParameters as ViewGroup.MarginLayoutParams;
            lp.TopMargin = StatusBarHeight;
            scrollView.RequestLayout();
            var logoView = FindViewById<ImageView>(Resource.Id.logo);
            logoView.TranslationY = (float)StatusBarHeight / 2;
        }

        protected override void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);
            // Only an Ok result carrying request code 978 is read; any other result is left to the
            // base.
            if (resultCode == Result.Ok && requestCode == 978)
            {
                // The Credential parcel in the extras supplies Id, which becomes the email field's
                // text.
                Credential credential = (Credential)data.GetParcelableExtra(Credential.ExtraKey);
                email.Text = credential.Id;
            }
        }
    }
}
