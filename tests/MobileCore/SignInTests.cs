using Acr.UserDialogs;
using obsario.Mobile.Core;
using obsario.Mobile.Core.Helpers;
using obsario.Mobile.Core.ViewModels;
using obsario.Mobile.Core.ViewModels.CardIssuing;
using obsario.Mobile.Core.ViewModels.Main;
using MvvmCross.Commands;
using Plugin.Fingerprint;
using telveTor.MvvmCross.Preference;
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

    /// <summary>
    /// On the profile page, an account of another environment is added but that server is out of reach (as every
    /// environment but the local one is here): the error shows and the signed-in user stays on their own server.
    /// </summary>
    [Fact]
    public async Task AddingAnAccountWhoseServerIsOutOfReachKeepsTheUserOnTheirServer()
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
        var stale = UserDialogs.Host.OpenDialogs;

        ServerAppHost.Preference<MvxActionPreference>(account.Preferences, "ADD_NEW_ACCOUNT").Action();
        await Screens.Until(() => UserDialogs.Host.OpenDialogs.Any(d => d.Kind == DialogKind.Prompt));
        UserDialogs.Host.OpenDialogs.Single(d => d.Kind == DialogKind.Prompt).Press(0, "david@northwind.test.obsarioqa");
        for (int i = 0; i < 400 && !UserDialogs.Host.OpenDialogs.Except(stale).Any(d => d.Kind != DialogKind.Prompt); i++)
            await Task.Delay(50);

        Assert.Equal("local", AppSettings.ServerUrl);
        Assert.Contains(UserDialogs.Host.OpenDialogs.Except(stale), d => d.Kind != DialogKind.Prompt);
    }
}
