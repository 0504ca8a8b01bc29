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
}
