using Acr.UserDialogs;
using Android.App;
using Android.Content;
using obsario.Mobile.Core.ViewModels.Expense;
using obsario.Mobile.Core.ViewModels.Main;
using obsario.Mobile.Core.ViewModels.Report;
using obsario.Provider;
using Xunit;
using ZendaNoFramework;
using E = obsario.Mobile.Provider.DbEntities;

namespace obsario.Tests.MobileCore;

[Collection("ZendaNo.DefaultContainer")]
public class ExpenseJobTests
{
    /// <summary>
    /// A new expense in a new report: its receipt comes from the gallery (the app's intent answered with a picture
    /// as the phone's gallery does), Save stores the expense with it, and the sync that follows uploads the picture and gives the server the receipt's rows.
    /// </summary>
    [Fact]
    public async Task ExpenseIsCreatedAndSavedWithItsReceipt()
    {
        await using var host = await ServerAppHost.StartAsync();
        var expense = await newExpenseAsync(host, categories => categories[2]);
        expense.Description = "Lunch with a client";

        expense.TakePicture.Execute(null);
        await press("RECEIPT_FROM_GALLERY");
        await Screens.Until(() => ActivityThread.PendingResults.Count == 1);
        ActivityThread.Answer(ActivityThread.PendingResults[0].Intent, Result.Ok, new Intent().SetData(Android.Net.Uri.FromFile(new Java.IO.File(Receipt))));
        await Screens.Until(() => expense.ReceiptCount == 1);
        expense.AmountTTC = "25.50";
        expense.Save.Execute(null);
        await ServerAppHost.ScreenAsync<ReportEditViewModel>(expense);

        var app = (SQLite.SQLiteConnection)ZendaNo.DefaultContainer.Resolve<IDbProvider>().GetConnection();
        var saved = app.FindWithQuery<E.Expense>("select * from Expenses where Description = ?", "Lunch with a client");
        Assert.Equal(25.50m, saved.AmountTTC);
        var document = app.Find<E.Document>(app.FindWithQuery<E.Receipt>("select * from Receipts where ExpenseID = ?", saved.ID).Document_ID);
        Assert.Equal(("Gallery", "Image"), (document.Source, document.Type));
        var uploaded = Path.Combine(Path.GetDirectoryName(Path.GetDirectoryName(host.ServerDatabase(101))), "documents", document.ID);
        await Screens.Until(() => File.Exists(uploaded));
        using var server = new SQLite.SQLiteConnection(host.ServerDatabase(101));
        Assert.Equal(1, server.ExecuteScalar<int>("select count(*) from Receipts r inner join Documents d on d.ID = r.Document_ID where d.ID = ? and d.Source = 'Gallery'", document.ID));
    }

    /// <summary>
    /// A mileage expense's trip: the user picks Paris then Lyon from the places suggested as they type; the map
    /// screen's view routes them and Save hands the route's distance and its map receipt back to the expense.
    /// </summary>
    [Fact]
    public async Task MileageExpenseTakesTheDistanceOfTheRouteBetweenTwoPlaces()
    {
        await using var host = await ServerAppHost.StartAsync();
        var expense = await newExpenseAsync(host, categories => categories.Single(c => c.Type == "Km"));

        expense.TakePicture.Execute(null);
        var map = Assert.IsType<MapViewModel>(await ServerAppHost.ScreenAsync<MapViewModel>());
        foreach (var (step, typed) in map.Steps.Zip(new[] { "Paris", "Lyon" }))
        {
            step.AutoCompleteItem.CurrentTextHint = typed;
            await Screens.Until(() => step.AutoCompleteItem.AutoCompleteList.Count > 1);
            step.AutoCompleteItem.SelectedObject = step.AutoCompleteItem.AutoCompleteList[1];
        }
        // The view sets the route's distance, then its map picture, which Save needs.
        await Screens.Until(() => map.Distance != "0 KM" && map.MapStream != null);

        Assert.Equal("391.5 KM", map.Distance);
        map.Save.Execute(null);
        await ServerAppHost.ScreenAsync<ExpenseEditViewModel>(map);
        // The result reaches the expense once its screen is back.
        await Screens.Until(() => expense.MileageDistance == "391.5");
        await Screens.Until(() => expense.Receipt != null);
    }

    /// <summary>Signs in, makes a new report and opens a new expense of the category <paramref name="pick"/> chooses.</summary>
    static async Task<ExpenseEditViewModel> newExpenseAsync(ServerAppHost host, Func<IList<CategoryItem>, CategoryItem> pick)
    {
        await host.SignInAsync();
        var list = (ReportListViewModel)ServerAppHost.Screen;
        // Dialogs other tests left open stay under the ones this test answers.
        stale = UserDialogs.Host.OpenDialogs;
        list.NewReport.Execute(null);
        var report = (ReportEditViewModel)await ServerAppHost.ScreenAsync<ReportEditViewModel>(list);
        // Add is ignored while the report's pending receipts load: the user taps again.
        for (int i = 0; i < 50 && opened == null; i++)
        {
            report.AddExpense.Execute(null);
            await Task.Delay(100);
        }
        await press("OK");
        var categories = (CategoryChooserViewModel)await ServerAppHost.ScreenAsync<CategoryChooserViewModel>();
        categories.ItemSelected.Execute(pick(categories.Categories));
        return (ExpenseEditViewModel)await ServerAppHost.ScreenAsync<ExpenseEditViewModel>(categories);
    }

    /// <summary>
    /// A picture shared from another app (ACTION_SEND to MainView, as the share sheet sends it) is taken by the app's intent
    /// handling into the report list's shared-receipts menu; added to a new report, the scan's category chooser and the
    /// expense screen follow, and Save stores the expense with the picture as its receipt.
    /// </summary>
    [Fact]
    public async Task SharedPictureBecomesAnExpense()
    {
        await using var host = await ServerAppHost.StartAsync();
        await host.SignInAsync();
        var main = ServerAppHost.Screen;
        // The scan help was seen once: it opens again only on the 10th failed scan.
        obsario.Mobile.Core.AppSettings.OcrFailureCount = 1;
        var share = new Intent(Application.Context, typeof(obsario.Mobile.Droid.Views.Main.MainView)).SetAction(Intent.ActionSend).SetType("image/png")
            .AddFlags(ActivityFlags.NewTask | ActivityFlags.SingleTop);
        share.ClipData = ClipData.NewUri(Application.Context.ContentResolver, "", Android.Net.Uri.FromFile(new Java.IO.File(Receipt)));
        ActivityThread.StartActivity(Application.Context, share, -1);
        var list = (ReportListViewModel)await ServerAppHost.ScreenAsync<ReportListViewModel>(main);
        Assert.True(list.IsSharedReceiptsMenuVisible);

        list.AddSharedReceipts.Execute(null);
        var waiting = (obsario.Mobile.Core.ViewModels.OcrWaitingViewModel)await ServerAppHost.ScreenAsync<obsario.Mobile.Core.ViewModels.OcrWaitingViewModel>(list);
        for (int i = 0; i < 600 && !waiting.OcrCompleted; i++)
            await Task.Delay(100);
        waiting.Complete.Execute(null);
        var categories = (CategoryChooserViewModel)await ServerAppHost.ScreenAsync<CategoryChooserViewModel>(waiting);
        categories.ItemSelected.Execute(categories.Categories[2]);
        var expense = (ExpenseEditViewModel)await ServerAppHost.ScreenAsync<ExpenseEditViewModel>(categories);
        await Screens.Until(() => expense.ReceiptCount == 1);
        expense.AmountTTC = "12.40";
        expense.Save.Execute(null);
        await ServerAppHost.ScreenAsync<ReportListViewModel>(expense);

        var app = (SQLite.SQLiteConnection)ZendaNo.DefaultContainer.Resolve<IDbProvider>().GetConnection();
        var saved = app.FindWithQuery<E.Expense>("select * from Expenses where AmountTTC = ?", 12.40m);
        var document = app.Find<E.Document>(app.FindWithQuery<E.Receipt>("select * from Receipts where ExpenseID = ?", saved.ID).Document_ID);
        Assert.Equal(("MobileShare", "Image"), (document.Source, document.Type));
    }

    static IReadOnlyList<OpenDialog> stale;

    static OpenDialog opened => UserDialogs.Host.OpenDialogs.Except(stale).LastOrDefault();

    static async Task press(string button)
    {
        await Screens.Until(() => opened?.Buttons.Contains(button) == true);
        opened.Press(button);
    }

    /// <summary>The receipt picture the phone's stand-in plays with.</summary>
    static string Receipt
    {
        get
        {
            var dir = new DirectoryInfo(AppContext.BaseDirectory);
            while (!File.Exists(Path.Combine(dir.FullName, "stubs", "Device", "receipt.png")))
                dir = dir.Parent;
            return Path.Combine(dir.FullName, "stubs", "Device", "receipt.png");
        }
    }
}
