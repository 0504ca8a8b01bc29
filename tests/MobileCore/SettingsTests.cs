using obsario.Mobile.Core;
using obsario.Mobile.Core.ViewModels.Main;
using MvvmCross.Platforms.Android.Presenters;
using MvvmCross.Views;
using telveTor.MvvmCross.Preference;
using Xunit;

namespace obsario.Tests.MobileCore;

/// <summary>
/// Tests in this collection run one at a time: they share ZendaNo.DefaultContainer and the static
/// AppSettings.
/// </summary>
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
        // The current value is flipped, so a change is checked whatever value the stored setting
        // starts with.
        var switched = !ocr.Value;

        ocr.Value = switched;
        // The user leaves the page with the back key: the main screen goes back to the report list.
        await ((MvxAndroidViewPresenter)MvvmCross.Mvx.IoCProvider.Resolve<IMvxViewDispatcher>()).Back();
        await ServerAppHost.ScreenAsync<ReportListViewModel>();

        // The value is stored only when the page stops, so it is read after the back navigation
        // has finished.
        Assert.Equal(switched, AppSettings.OcrEnabled);
        main.NavigateToSettings.Execute();
        var again = (SettingsViewModel)await ServerAppHost.ScreenAsync<SettingsViewModel>(settings);
        Assert.Equal(switched, ServerAppHost.Preference<MvxBooleanPreference>(again.Preferences, "OCR_ENABLED").Value);
    }
}
