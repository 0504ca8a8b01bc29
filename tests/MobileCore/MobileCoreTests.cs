using Acr.UserDialogs;
using obsario.Manager;
using obsario.Mobile.Core;
using obsario.Mobile.Core.ViewModels.Authentication;
using obsario.Mobile.Core.ViewModels.CardIssuing;
using obsario.Mobile.Core.ViewModels.InternalMail;
using obsario.Mobile.Core.ViewModels.Main;
using obsario.Model;
using obsario.Provider;
using obsario.Services;
using obsario.Tests.Managers;
using Plugin.Fingerprint;
using Xunit;

namespace obsario.Tests.MobileCore;

[Collection("ZendaNo.DefaultContainer")]
public class MobileCoreTests
{
    [Fact]
    public void ReportListShowsTheUsersReportsAndFiltersPaidOnes()
    {
        using var host = new MobileCoreHost();
        var reportManager = host.Db.Resolve<IReportManager>();
        var report = reportManager.CreateReport(ManagerDb.UserID, null, ManagerDb.CompanyID, ManagerDb.ReportTypeID, false);
        reportManager.Save(report);

        var list = new ReportListViewModel();
        list.Filter = "ALL";

        Assert.Single(list.Reports);
        Assert.Equal(report.ID, list.Reports[0].ID);

        list.Filter = "PAID";
        Assert.Empty(list.Reports);
    }

    /// <summary>
    /// Anna's cards screen loads her card from the web app once her finger is on the sensor, active as the seed has it,
    /// and reveals its PAN after her finger again, and its PIN in the resource text that shows it; her transactions
    /// screen lists the seed's transactions of that card.
    /// </summary>
    [Fact]
    public async Task CardPanIsRevealedAfterTheUsersFinger()
    {
        await using var host = await ServerAppHost.StartAsync();
        var main = await host.SignInAsync();

        main.NavigateToMyCards.Execute(null);
        var screen = (MyCardsViewModel)await ServerAppHost.ScreenAsync<MyCardsViewModel>();
        await Screens.Until(() => CrossFingerprint.Pending != null);
        CrossFingerprint.Pending.Touch();
        await Screens.Until(() => screen.MyCards.Count == 1 && !screen.Loading);
        Assert.Equal(("****1111", "Activated"), (screen.CurrentCard.LastFour, screen.CurrentCard.Status));
        Assert.Null(screen.CurrentCard.CardReveal);

        var reveal = screen.CurrentCard.RevealPan.ExecuteAsync();
        await Screens.Until(() => CrossFingerprint.Pending != null);
        CrossFingerprint.Pending.Touch();
        await reveal;

        Assert.Equal("5555 4444 3333 1111", screen.CurrentCard.CardReveal.Pan);

        var stale = UserDialogs.Host.OpenDialogs;
        screen.DisplayPin.Execute(null);
        await Screens.Until(() => CrossFingerprint.Pending != null);
        CrossFingerprint.Pending.Touch();
        await Screens.Until(() => UserDialogs.Host.OpenDialogs.Except(stale).Any(d => d.Kind == DialogKind.Alert));
        Assert.Contains("1234", UserDialogs.Host.OpenDialogs.Except(stale).Single(d => d.Kind == DialogKind.Alert).Message);

        main.NavigateToMyCardTransactions.Execute(null);
        var transactions = (MyCardTransactionsViewModel)await ServerAppHost.ScreenAsync<MyCardTransactionsViewModel>();
        await Screens.Until(() => transactions.MyTransactions?.Count > 0);
        Assert.Equal(new[] { "TAXI LYON", "BRASSERIE DU PORT" }, transactions.MyTransactions.Select(t => t.TransactionMerchantInfo));
    }

    /// <summary>
    /// Bruno is under MFA: his cards screen first asks for the code mailed to him, then for his finger, and then loads his ordered card; activating it shows his PIN.
    /// </summary>
    [Fact]
    public async Task UserUnderMfaReachesHisCardsWithTheMailedCodeAndHisFinger()
    {
        await using var host = await ServerAppHost.StartAsync();
        var main = await host.SignInAsync("bruno@northwind.test", "bruno-pass");

        main.NavigateToMyCards.Execute(null);
        var mfa = (MfaAuthenticationViewModel)await ServerAppHost.ScreenAsync<MfaAuthenticationViewModel>();
        await Screens.Until(() => mfa.ShowActionButtons);
        mfa.VerificationCode = File.ReadLines(host.MailLog).Last(l => l.Contains("MfaCode")).Split(' ').Last();
        mfa.Validate.Execute(null);
        var screen = (MyCardsViewModel)await ServerAppHost.ScreenAsync<MyCardsViewModel>();
        await Screens.Until(() => CrossFingerprint.Pending != null);
        CrossFingerprint.Pending.Touch();
        await Screens.Until(() => screen.MyCards.Count == 1 && !screen.Loading);

        Assert.Equal(("PI-0002", "Ordered"), (screen.CurrentCard.ExternalId, screen.CurrentCard.Status));

        // He activates it: his finger, the card's last four, then the dialog shows his PIN before the activation.
        var staleProgress = UserDialogs.Host.ShowingProgress;
        screen.ActivateCard.Execute(null);
        await Screens.Until(() => CrossFingerprint.Pending != null);
        CrossFingerprint.Pending.Touch();
        await Screens.Until(() => UserDialogs.Host.OpenDialogs.Any(d => d.Kind == DialogKind.Confirm));
        UserDialogs.Host.OpenDialogs.Last(d => d.Kind == DialogKind.Confirm).Press(0);
        var activate = (MyCardActivatePhysicalViewModel)await ServerAppHost.ScreenAsync<MyCardActivatePhysicalViewModel>();
        activate.LastFourNumber = "2222";
        activate.Save.Execute(null);
        await Screens.Until(() => UserDialogs.Host.OpenDialogs.Any(d => d.Buttons.Contains("ACTIVATE_MY_CARD")));
        var pin = UserDialogs.Host.OpenDialogs.Single(d => d.Buttons.Contains("ACTIVATE_MY_CARD"));
        Assert.Contains("4321", pin.Message);
        // No progress dialog of the number check is left over the PIN.
        Assert.Empty(UserDialogs.Host.ShowingProgress.Except(staleProgress));
        pin.Press("ACTIVATE_MY_CARD");
        await Screens.Until(() => screen.CurrentCard.Status == "Activated");
    }

    /// <summary>
    /// Anna's card is closed in the web app while her cards screen shows it active: her suspension is refused, which she
    /// is told, and the card is not shown suspended; once the card is gone from the server, her reactivation tells her too.
    /// </summary>
    [Fact]
    public async Task CardSuspensionTheServerRefusesIsShownToTheUser()
    {
        await using var host = await ServerAppHost.StartAsync();
        var main = await host.SignInAsync();
        main.NavigateToMyCards.Execute(null);
        var screen = (MyCardsViewModel)await ServerAppHost.ScreenAsync<MyCardsViewModel>();
        await Screens.Until(() => CrossFingerprint.Pending != null);
        CrossFingerprint.Pending.Touch();
        await Screens.Until(() => screen.MyCards.Count == 1 && !screen.Loading);
        using (var server = new SQLite.SQLiteConnection(host.ServerDatabase(101)))
            server.Execute("update IssuedCards set Status = ? where Id = ?", "Closed", 1);

        var stale = UserDialogs.Host.OpenDialogs;
        screen.SuspendCard.Execute(null);
        await Screens.Until(() => UserDialogs.Host.OpenDialogs.Any(d => d.Kind == DialogKind.Confirm));
        UserDialogs.Host.OpenDialogs.Last(d => d.Kind == DialogKind.Confirm).Press("YES");
        await Screens.Until(() => UserDialogs.Host.OpenDialogs.Except(stale).Any(d => d.Kind == DialogKind.Alert));
        var refused = UserDialogs.Host.OpenDialogs.Except(stale).Single(d => d.Kind == DialogKind.Alert);
        Assert.Contains("Closed", refused.Message);
        Assert.Equal("Activated", screen.CurrentCard.Status);
        refused.Press(0);

        stale = UserDialogs.Host.OpenDialogs;
        using (var server = new SQLite.SQLiteConnection(host.ServerDatabase(101)))
            server.Execute("delete from IssuedCards where Id = ?", 1);
        screen.ReactivateCard.Execute(null);
        await Screens.Until(() => UserDialogs.Host.OpenDialogs.Except(stale).Any());
        var failed = UserDialogs.Host.OpenDialogs.Except(stale).Single();
        Assert.Equal("Oops!", failed.Title);
        failed.Press(1);
    }

    /// <summary>
    /// A refused card payment is pushed while Anna edits a report: the notification she taps opens a main screen on
    /// her transactions, which rebuilds its menu when asked, as any main screen does.
    /// </summary>
    [Fact]
    public async Task MainScreenOpenedByARefusedPaymentRebuildsItsMenuWhenAsked()
    {
        await using var host = await ServerAppHost.StartAsync();
        var first = await host.SignInAsync();
        var list = (ReportListViewModel)ServerAppHost.Screen;
        list.NewReport.Execute(null);
        await ServerAppHost.ScreenAsync<obsario.Mobile.Core.ViewModels.Report.ReportEditViewModel>(list);
        using (var http = new HttpClient())
            await http.PostAsync(Firebase.Messaging.FirebaseMessaging.Start(), new StringContent("{\"Type\":\"Notification\",\"Title\":\"Payment refused\",\"Text\":\"TAXI LYON\",\"NotificationType\":\"CardIssuingPaymentRefused\",\"Data\":\"{\\\"UniqueId\\\":\\\"x\\\"}\"}"));
        var notifications = AndroidX.Core.App.NotificationManagerCompat.From(Android.App.Application.Context);
        Android.App.Notification refused = null;
        await Screens.Until(() => { lock (notifications.Shown) refused = notifications.Shown.Values.FirstOrDefault(n => n.Title == "Payment refused"); return refused != null; });
        refused.ContentIntent.Send();
        MainViewModel main = null;
        await Screens.Until(() => (main = Android.App.ActivityThread.Stack.Select(a => (a as MvvmCross.Views.IMvxView)?.ViewModel).OfType<MainViewModel>().LastOrDefault(m => m != first))?.IsViewModelStarted == true);

        var menu = main.MenuItems;
        MainViewMessenger.RaiseResetMainMenu();
        Assert.NotSame(menu, main.MenuItems);
    }

    /// <summary>
    /// The internal mail screen lists the conversation on Anna's expense, under its day, with its last message's time.
    /// </summary>
    [Fact]
    public async Task InternalMailListsConversationsByDay()
    {
        await using var host = await ServerAppHost.StartAsync();
        var main = await host.SignInAsync();
        // David asked about her taxi receipt in the web app (the seed's conversation).
        main.NavigateToInternalMail.Execute();
        var mail = (InternalMailListViewModel)await ServerAppHost.ScreenAsync<InternalMailListViewModel>();
        for (var i = 0; i < 200 && mail.Conversations == null; i++)
            await Task.Delay(50);

        Assert.Collection(mail.Conversations,
            day => Assert.IsType<InternalMailListViewModel.ConversationDate>(day),
            bubble =>
            {
                var b = Assert.IsType<InternalMailListViewModel.ConversationBubble>(bubble);
                Assert.Equal("09:05", b.LastMessageTime);
                Assert.StartsWith("100 - ", b.ExpenseTitle);
            });
    }
}
