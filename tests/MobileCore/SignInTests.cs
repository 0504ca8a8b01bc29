using obsario.Mobile.Core;
using obsario.Mobile.Core.Helpers;
using obsario.Mobile.Core.ViewModels;
using obsario.Mobile.Core.ViewModels.Main;
using MvvmCross.Commands;
using Xunit;

namespace obsario.Tests.MobileCore;

[Collection("ZendaNo.DefaultContainer")]
public class SignInTests
{
    [Fact]
    public async Task SigningInWithPasswordDownloadsTheUsersDatabaseAndOpensTheMainScreen()
    {
        await using var host = await ServerAppHost.StartAsync();
        ((WelcomeViewModel)await ServerAppHost.ScreenAsync<WelcomeViewModel>()).NavigateToLogin.Execute(null);
        var login = Assert.IsType<LoginViewModel>(await ServerAppHost.ScreenAsync<LoginViewModel>());

        login.Login = ServerAppHost.Mail;
        await ((IMvxAsyncCommand)login.Continue).ExecuteAsync();
        Assert.Equal(LoginFormStep.Password, login.CurrentStep);
        login.Password = ServerAppHost.Password;
        await ((IMvxAsyncCommand)login.Connect).ExecuteAsync();

        // The main screen with its first page, the user's reports.
        Assert.IsType<ReportListViewModel>(await ServerAppHost.ScreenAsync<ReportListViewModel>());
        Assert.IsType<MainViewModel>(ServerAppHost.Activity);
        // AppStart's test for a signed-in user: the user's id and their database on the phone.
        Assert.Equal(101, AppSettings.UserID);
        Assert.True(CoreHelper.IsUserConnected());
    }

    /// <summary>
    /// The account wizard, opened from the welcome screen (its lists read from the app's assets): the account made
    /// there is signed in and lands on the main screen.
    /// </summary>
    [Fact]
    public async Task AccountMadeInTheWizardSignsInToTheMainScreen()
    {
        await using var host = await ServerAppHost.StartAsync();
        ((WelcomeViewModel)await ServerAppHost.ScreenAsync<WelcomeViewModel>()).NavigateToWizard.Execute(null);
        var wizard = Assert.IsType<WizardViewModel>(await ServerAppHost.ScreenAsync<WizardViewModel>());
        // The currency offered is the one of the country the phone's language suggests.
        Assert.Equal(((obsario.Model.CountryModel)wizard.SelectedCountry.Tag).DeviseID, ((obsario.Model.DeviseModel)wizard.SelectedCurrency.Tag).ID);

        // The ".obsariolocal" ending points the new account at the local backend.
        wizard.Email = "zoe@contoso.test.obsariolocal";
        wizard.Password = "zoe-pass1";
        wizard.CreateAccountPerso.Execute(null);

        Assert.IsType<ReportListViewModel>(await ServerAppHost.ScreenAsync<ReportListViewModel>());
        Assert.IsType<MainViewModel>(ServerAppHost.Activity);
        Assert.True(CoreHelper.IsUserConnected());
    }
}
