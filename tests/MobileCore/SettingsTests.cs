using obsario.Mobile.Core;
using obsario.Mobile.Core.ViewModels.CardIssuing;
using obsario.Mobile.Core.ViewModels.Main;
using obsario.Mobile.Droid.Views.Main;
using MvvmCross.Platforms.Android.Presenters;
using MvvmCross.Views;
using Plugin.Fingerprint;
using telveTor.MvvmCross.Preference;
using Xunit;

namespace obsario.Tests.MobileCore;

[Collection("ZendaNo.DefaultContainer")]
public class SettingsTests
{
    [Fact]
    public async Task ReceiptReadingSwitchedInTheSettingsIsStoredWhenTheirPageStopsAndShownNextTime()
    {
        await using var host = await ServerAppHost.StartAsync();
        var main = await host.SignInAsync();
        main.NavigateToSettings.Execute();
        var settings = (SettingsViewModel)await ServerAppHost.ScreenAsync<SettingsViewModel>();
        var ocr = ServerAppHost.Preference<MvxBooleanPreference>(settings.Preferences, "OCR_ENABLED");
        var switched = !ocr.Value;

        ocr.Value = switched;
        // The user leaves the page with the back key: the main screen goes back to the report list.
        await ((MvxAndroidViewPresenter)MvvmCross.Mvx.IoCProvider.Resolve<IMvxViewDispatcher>()).Back();
        await ServerAppHost.ScreenAsync<ReportListViewModel>();

        Assert.Equal(switched, AppSettings.OcrEnabled);
        main.NavigateToSettings.Execute();
        var again = (SettingsViewModel)await ServerAppHost.ScreenAsync<SettingsViewModel>(settings);
        Assert.Equal(switched, ServerAppHost.Preference<MvxBooleanPreference>(again.Preferences, "OCR_ENABLED").Value);
    }

    /// <summary>
    /// When Android recreates the main screen (a rotation) it restores the profile page's preference fragment
    /// through its parameterless constructor: the restored fragment shows the profile's preferences again, and the
    /// page's view made again shows the avatar and refreshes it.
    /// </summary>
    [Fact]
    public async Task ProfilePreferencesShowInTheFragmentAndroidRestores()
    {
        await using var host = await ServerAppHost.StartAsync();
        var main = await host.SignInAsync();
        main.NavigateToMyCards.Execute(null);
        var cards = (MyCardsViewModel)await ServerAppHost.ScreenAsync<MyCardsViewModel>();
        await Screens.Until(() => CrossFingerprint.Pending != null);
        CrossFingerprint.Pending.Touch();
        await Screens.Until(() => !cards.Loading);
        cards.AvatarClick.Execute(null);
        var account = (MyAccountViewModel)await ServerAppHost.ScreenAsync<MyAccountViewModel>();

        var restored = new MyAccountViewFragment();
        ((AndroidX.Fragment.App.FragmentActivity)Android.App.ActivityThread.Current).SupportFragmentManager.BeginTransaction()
            .Add(obsario.Mobile.Droid.Resource.Id.root_container, restored, restored.GetType().ToString()).Commit();

        Assert.Equal(account.Preferences.Count(), restored.Preferences.Count(p => p is MvxPreferenceCategory));

        // The page's own view, made again from the saved state, shows the avatar and takes the view model's handlers.
        var page = restored.Activity.SupportFragmentManager.Fragments.OfType<MyAccountView>().Single();
        account.GetPermissionFunc = null;
        var avatar = page.OnCreateView(new Android.Views.LayoutInflater(page.Activity), null, new Android.OS.Bundle())
            .FindViewById<Android.Views.View>(obsario.Mobile.Droid.Resource.Id.avatar);
        var drawn = avatar.Background;
        account.ViewCommand("RefreshAvatar");
        Assert.IsType<Android.Graphics.Drawables.BitmapDrawable>(drawn);
        Assert.NotSame(drawn, avatar.Background);
        Assert.NotNull(account.GetPermissionFunc);
    }
}
