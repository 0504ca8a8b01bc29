using obsario.Mobile.Core.ViewModels;
using obsario.Mobile.Core.ViewModels.Main;
using Xunit;

namespace obsario.Tests.MobileCore;

[Collection("ZendaNo.DefaultContainer")]
public class SignInTests
{
    [Fact]
    public async Task SigningInWithPasswordDownloadsTheUsersDatabaseAndOpensTheMainScreen()
    {
        await using var host = await ServerAppHost.StartAsync();
        ((WelcomeViewModel)ServerAppHost.Screen).NavigateToLogin.Execute(null);
        var login = Assert.IsType<LoginViewModel>(await ServerAppHost.ScreenAsync<LoginViewModel>());

        login.Login = ServerAppHost.Mail;
        await ((MvvmCross.Commands.IMvxAsyncCommand)login.Continue).ExecuteAsync();
        Assert.Equal(LoginFormStep.Password, login.CurrentStep);
        login.Password = ServerAppHost.Password;
        await ((MvvmCross.Commands.IMvxAsyncCommand)login.Connect).ExecuteAsync();

        Assert.IsType<MainViewModel>(await ServerAppHost.ScreenAsync<MainViewModel>());
        // AppStart's test for a signed-in user: the user's id and their database on the phone.
        Assert.Equal(101, obsario.Mobile.Core.AppSettings.UserID);
        Assert.True(obsario.Mobile.Core.Helpers.CoreHelper.IsUserConnected());
    }
}
