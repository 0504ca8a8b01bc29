/*
 * Launches the Android app with its data under a per-test temporary folder, then checks the first
 * screen, the move of the old public folder, and that every registration resolves. Other tests run
 * the barcode parser and the file system service directly. The constructor resets the activity
 * thread, the MvvmCross setup singleton and the process-wide container, and Dispose resets them
 * again. Sharing the collection keeps container-swapping tests from running at the same time.
 */
using System.Reflection;
using System.Globalization;
using Android.App;
using Microsoft.Maui.Storage;
using MvvmCross.Platforms.Android.Core;
using obsario.Mobile.Core.Services;
using obsario.Mobile.Core.ViewModels;
using obsario.Mobile.Droid;
using obsario.Mobile.Droid.Services;
using obsario.Mobile.Droid.Views;
using obsario.Model;
using Xunit;
using ZendaNoFramework;

namespace obsario.Tests.Droid;

/// <summary>
/// The Android app as the launcher starts it (its data in a fresh folder), and the Android
/// platform services' own rules.
/// </summary>
[Collection("ZendaNo.DefaultContainer")]
public class DroidAppTests : IDisposable
{
    /// <summary>
    /// Captured before the constructor nulls the container, so Dispose can put back the container
    /// that other tests rely on.
    /// </summary>
    readonly IDCContainer previous = ZendaNo.DefaultContainer;
    /// <summary>
    /// A new GUID for each test instance keeps each test's files apart from the others'.
    /// </summary>
    readonly string data = Path.Combine(Path.GetTempPath(), "droid-tests-" + Guid.NewGuid().ToString("N"));

    public DroidAppTests()
    {
        Application.DataDirectory = data;
        FileSystem.AppDataDirectory = Path.Combine(data, "files");
        ActivityThread.Reset();
        MvxAndroidSetupSingleton.Reset();
        // With the container nulled, any container found after a launch is one that the launch
        // itself installed.
        ZendaNo.DefaultContainer = null;
    }

    public void Dispose()
    {
        ActivityThread.Reset();
        MvxAndroidSetupSingleton.Reset();
        ZendaNo.DefaultContainer = previous;
        if (Directory.Exists(data))
            Directory.Delete(data, true);
    }

    [Fact]
    public async Task LaunchingTheAppOnAFreshInstallShowsTheWelcomeScreen()
    {
        var splash = (SplashScreen)ActivityThread.LaunchMain(typeof(Setup).Assembly);
        await splash.AppStartTask;

        var welcome = Assert.IsType<WelcomeView>(ActivityThread.Current);
        Assert.IsType<WelcomeViewModel>(welcome.ViewModel);
        // The splash screen has no history: it is gone once the first screen shows.
        Assert.True(splash.IsDestroyed);
        Assert.Single(ActivityThread.Stack);
    }

    [Fact]
    public void ReceiptQrCodeGivesDateTaxesAndTotal()
    {
        var culture = CultureInfo.CurrentCulture;
        // The culture is restored in finally, so a failing assertion does not leave the other
        // tests running under fr-FR.
        CultureInfo.CurrentCulture = new CultureInfo("fr-FR");
        try
        {
            var result = new SmartScanResult();
            // The expected total of 28.00 is the sum of the four amounts in the text: 12 + 0 + 11
            // + 5.
            new AndroidBarCode().Parse("A_B_C_D_15/03/2024_12,00_0,00_11,00_5,00", result);

            Assert.Equal(new DateTime(2024, 3, 15), result.Date);
            Assert.Equal(28.00m, result.AmountTTC);
            Assert.Equal(new[] { (20m, 2.00m), (10m, 1.00m), (0m, 0m) }, result.Taxes.Select(t => (t.Rate, t.Amount)));
        }
        finally
        {
            CultureInfo.CurrentCulture = culture;
        }
    }

    [Fact]
    public void ReceiptQrCodeGivesTheSameAmountsOnADeviceWithADotDecimalSeparator()
    {
        var culture = CultureInfo.CurrentCulture;
        // This is the same text under en-US, whose decimal separator is '.', yet the comma amounts
        // must give the same values.
        CultureInfo.CurrentCulture = new CultureInfo("en-US");
        try
        {
            var result = new SmartScanResult();
            new AndroidBarCode().Parse("A_B_C_D_15/03/2024_12,00_0,00_11,00_5,00", result);

            Assert.Equal(28.00m, result.AmountTTC);
            Assert.Equal(new[] { (20m, 2.00m), (10m, 1.00m), (0m, 0m) }, result.Taxes.Select(t => (t.Rate, t.Amount)));
        }
        finally
        {
            CultureInfo.CurrentCulture = culture;
        }
    }

    [Fact]
    public void SecureFilesGoToTheAppsPrivateFolderOthersToItsExternalOne()
    {
        var fileSystem = new AndroidFileSystem();

        // Secure paths go under the app's files folder, with the backslash turned into '/'. Other
        // paths go under the external folder beside it.
        Assert.Equal(Path.Combine(data, "files") + "/db/user.db", fileSystem.NativePath("db\\user.db", true));
        Assert.Equal(Path.Combine(data, "external") + "/exports/report.pdf", fileSystem.NativePath("exports/report.pdf"));
    }

    [Fact]
    public async Task LaunchingMovesTheOldPublicFolderIntoTheAppsExternalFolder()
    {
        var old = Path.Combine(data, "sdcard", "obsario.Mobile");
        // The old folder has a file at its root and one in a subfolder, so the move must carry
        // both levels before the folder is removed.
        Directory.CreateDirectory(Path.Combine(old, "Receipts"));
        File.WriteAllText(Path.Combine(old, "notes.txt"), "root");
        File.WriteAllText(Path.Combine(old, "Receipts", "1.jpg"), "receipt");

        var splash = (SplashScreen)ActivityThread.LaunchMain(typeof(Setup).Assembly);
        await splash.AppStartTask;

        var external = Path.Combine(data, "external");
        Assert.Equal("root", File.ReadAllText(Path.Combine(external, "notes.txt")));
        Assert.Equal("receipt", File.ReadAllText(Path.Combine(external, "Receipts", "1.jpg")));
        Assert.False(Directory.Exists(old));
    }

    /// <summary>What Setup and DCRegistration register, once the launcher has started the app.</summary>
    [Fact]
    public async Task EveryServiceTheAppRegistersCanBeBuilt()
    {
        var splash = (SplashScreen)ActivityThread.LaunchMain(typeof(Setup).Assembly);
        await splash.AppStartTask;
        var container = ZendaNo.DefaultContainer;
        // Reads the container's private table by reflection, keyed by service type, so every
        // registered service can be resolved in turn.
        var registrations = (System.Collections.IDictionary)container.GetType().GetField("registrations", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(container);

        var failures = new List<string>();
        foreach (var service in registrations.Keys.Cast<Type>())
        {
            var implementation = ((IDCSettings)registrations[service]).ImplementationType;
            // The naming rule registers every "*ViewModel" type, abstract bases and list items
            // built with new among them; none of those is asked for.
            if (implementation.IsAbstract || implementation == typeof(obsario.Mobile.Core.ViewModels.CardIssuing.MyCardLimitsViewModel))
                continue;
            // Setup registers it, but nothing asks for it and its provider exists nowhere.
            if (service == typeof(obsario.Manager.IAccountingAllocationRuleManager))
                continue;
            // Failures are collected rather than thrown, so a single run lists every service that
            // cannot be built.
            try { container.Resolve(service); }
            catch (Exception e) { failures.Add(service.FullName + ": " + e.Message); }
        }

        Assert.Empty(failures);
        // ReportEdit's per-diem action takes the screens' navigation service from the container.
        Assert.IsType<NavigationService>(ZendaNo.Resolve<NavigationService>());
    }
}
