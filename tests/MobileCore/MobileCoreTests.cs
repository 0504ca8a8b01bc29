using obsario.Manager;
using obsario.Mobile.Core;
using obsario.Mobile.Core.ViewModels.CardIssuing;
using obsario.Mobile.Core.ViewModels.InternalMail;
using obsario.Mobile.Core.ViewModels.Main;
using obsario.Model;
using obsario.Provider;
using obsario.Services;
using obsario.Tests.Managers;
using Plugin.Fingerprint;
using Xunit;
using E = obsario.Mobile.Provider.DbEntities;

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
    /// Anna's cards screen loads her card from the web app once her finger is on the sensor, and reveals its PAN after
    /// her finger again.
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
        Assert.Equal("****1111", screen.CurrentCard.LastFour);
        Assert.Null(screen.CurrentCard.CardReveal);

        var reveal = screen.CurrentCard.RevealPan.ExecuteAsync();
        await Screens.Until(() => CrossFingerprint.Pending != null);
        CrossFingerprint.Pending.Touch();
        await reveal;

        Assert.Equal("5555 4444 3333 1111", screen.CurrentCard.CardReveal.Pan);
    }

    /// <summary>
    /// The internal mail screen lists the conversation on Anna's expense, under its day, with its last message's time.
    /// </summary>
    [Fact]
    public async Task InternalMailListsConversationsByDay()
    {
        await using var host = await ServerAppHost.StartAsync();
        var main = await host.SignInAsync();
        // David asked about her taxi receipt in the web app.
        using (var server = new SQLite.SQLiteConnection(host.ServerDatabase(101), false))
        {
            server.Insert(new E.Expense { ID = 5, UniqueID = Guid.NewGuid().ToString(), AffectedUserID = 101, ExpenseCategoryID = 2, ExpenseDate = DateTime.Today, AmountTTC = 32m, DeviseID = 1, Reference = "12", Description = "Taxi" });
            server.Insert(new E.InternalMailConversation { ID = 9, UniqueID = Guid.NewGuid().ToString(), ExpenseID = 5, CreationUserID = 104, CreationDate = new DateTime(2026, 5, 4, 9, 5, 0), Status = "Open" });
            server.Insert(new E.InternalMailMessage { ID = 1, UniqueID = Guid.NewGuid().ToString(), InternalMailConversationID = 9, CreationUserID = 104, CreationDate = new DateTime(2026, 5, 4, 9, 5, 0), Message = "Receipt?" });
        }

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
                Assert.StartsWith("12 - ", b.ExpenseTitle);
            });
    }
}
