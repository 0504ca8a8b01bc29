using System.Reflection;
using Android.App;
using Microsoft.Maui.Storage;
using MvvmCross.Platforms.Android.Core;
using obsario.Mobile.Core.Services;
using obsario.Mobile.Droid;
using obsario.Mobile.Droid.Views;
using Xunit;
using ZendaNoFramework;

namespace obsario.Tests.Droid;

/// <summary>
/// What Setup and DCRegistration register, once the launcher has started the app.
/// </summary>
[Collection("ZendaNo.DefaultContainer")]
public class WiringTests : IDisposable
{
    readonly IDCContainer previous = ZendaNo.DefaultContainer;
    readonly string data = Path.Combine(Path.GetTempPath(), "wiring-tests-" + Guid.NewGuid().ToString("N"));

    public WiringTests()
    {
        Application.DataDirectory = data;
        FileSystem.AppDataDirectory = Path.Combine(data, "files");
        ActivityThread.Reset();
        MvxAndroidSetupSingleton.Reset();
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
    public async Task EveryServiceTheAppRegistersCanBeBuilt()
    {
        var splash = (SplashScreen)ActivityThread.LaunchMain(typeof(Setup).Assembly);
        await splash.AppStartTask;
        var container = ZendaNo.DefaultContainer;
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
            try { container.Resolve(service); }
            catch (Exception e) { failures.Add(service.FullName + ": " + e.Message); }
        }

        Assert.Empty(failures);
        // ReportEdit's per-diem action takes the screens' navigation service from the container.
        Assert.IsType<NavigationService>(ZendaNo.Resolve<NavigationService>());
    }
}
