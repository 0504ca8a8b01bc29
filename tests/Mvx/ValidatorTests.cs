using System.Reflection;
using MvvmCross.Views;
using obsario.Mobile.Core;
using obsario.Mobile.Core.Helpers;
using obsario.Mobile.Core.Services;
using obsario.Mobile.Core.ViewModels;
using obsario.Mobile.Core.ViewModels.Referentiels;
using obsario.Model;
using obsario.Services;
using obsario.Tests.Managers;
using obsario.Tests.MobileCore;
using telveTor.MvvmCross.MvxPlugins.Connectivity;
using telveTor.MvvmCross.Validator;
using Xunit;
using E = obsario.Mobile.Provider.DbEntities;

namespace obsario.Tests.Mvx;

/// <summary>
/// The favourite trips screens of obsario.Mobile.Core as the app opens them: the list through obsario.Mobile.Core's
/// NavigationService on the MvvmCross stand-in, the editor for a result from the list.
/// </summary>
[Collection("ZendaNo.DefaultContainer")]
public class ValidatorTests
{
    static async Task<(MvxViewDispatcher, FavTripListViewModel)> openList(MobileCoreHost host)
    {
        var c = host.Db.Container;
        DCRegistration.Register(c);
        // The app keeps one context for the process (CoreHelper.Context): this container hands that one out.
        var context = CoreHelper.Context;
        c.Register<In2fContext>().LifestyleSingleton().ConstructedBy(() => context);
        // obsario.Mobile.Droid's connectivity plugin, which this build lacks: offline, so no sync starts.
        var offline = DispatchProxy.Create<IConnectivity, ManagerDb.DefaultAnswers>();
        c.Register<IConnectivity>().LifestyleSingleton().ConstructedBy(() => offline);
        var files = DispatchProxy.Create<IFileSystemService, MemoryFiles>();
        c.Register<IFileSystemService>().LifestyleSingleton().ConstructedBy(() => files);
        // The company's country and this device, as the initial sync leaves them.
        host.Db.Db.Insert(new E.Country { ID = 1, Name = "France", Culture = "fr", DeviseID = ManagerDb.Euro });
        host.Db.Db.Insert(new E.MobileDevice { ID = ManagerDb.DeviceID, UserID = ManagerDb.UserID, AccountID = ManagerDb.AccountID, UniqueID = c.Resolve<SyncMobileHelper>().DeviceUniqueID, Activated = true });
        // Signed in: the app is initialized (database, connected user) before the menu opens a screen.
        AppSettings.UserID = ManagerDb.UserID;
        await CoreHelper.EnsureAppIsInitialized();
        Assert.True(CoreHelper.Initialized);

        var navigation = MvvmCross.Mvx.IoCProvider.Resolve<INavigationService>();
        await navigation.NavigateAsync<FavTripListViewModel, FavTripListViewModel.NavigationParameter, FavTripListViewModel.NavigationResult>(new FavTripListViewModel.NavigationParameter());
        var dispatcher = (MvxViewDispatcher)MvvmCross.Mvx.IoCProvider.Resolve<IMvxViewDispatcher>();
        return (dispatcher, (FavTripListViewModel)dispatcher.Current);
    }

    /// <summary>
    /// obsario.Mobile.Droid's file system service, which this build lacks: files kept in memory.
    /// </summary>
    public class MemoryFiles : ManagerDb.DefaultAnswers
    {
        readonly Dictionary<string, byte[]> files = new();

        protected override object Invoke(MethodInfo method, object[] args) => method.Name switch
        {
            "WriteFile" => files[(string)args[0]] = ((MemoryStream)args[1]).ToArray(),
            "FileExists" => files.ContainsKey((string)args[0]),
            "ReadAllText" => files.TryGetValue((string)args[0], out var bytes) ? System.Text.Encoding.UTF8.GetString(bytes) : null,
            "DeleteFile" => files.Remove((string)args[0]),
            _ => base.Invoke(method, args),
        };
    }

    /// <summary>Add on the list, then the editor filled with a trip of that distance and saved.</summary>
    static async Task<FavTripEditViewModel> saveNewTrip(MvxViewDispatcher dispatcher, FavTripListViewModel list, string distance)
    {
        list.Add.Execute(null);
        await until(() => dispatcher.Current is FavTripEditViewModel { IsViewModelStarted: true });
        var edit = (FavTripEditViewModel)dispatcher.Current;
        edit.Name = "Office";
        edit.Departure = "Home";
        edit.Arrival = "Office";
        edit.Distance = distance;
        edit.Save.Execute(null);
        return edit;
    }

    static async Task until(Func<bool> done)
    {
        for (var i = 0; i < 200 && !done(); i++)
            await Task.Delay(25);
        Assert.True(done());
    }

    [Fact]
    public async Task Trip_saved_in_the_editor_comes_back_to_the_list_that_opened_it()
    {
        using var host = new MobileCoreHost();
        var (dispatcher, list) = await openList(host);

        await saveNewTrip(dispatcher, list, "12.5");

        await until(() => dispatcher.Current == list);
        var trip = Assert.Single(list.FavTrips);
        Assert.Equal(("Office", 12.5m), (trip.Name, trip.Distance));
    }

    [Fact]
    public async Task Editor_keeps_a_trip_whose_distance_is_not_positive()
    {
        using var host = new MobileCoreHost();
        var (dispatcher, list) = await openList(host);

        var edit = await saveNewTrip(dispatcher, list, "0");

        Assert.Same(edit, dispatcher.Current);
        Assert.IsType<PositiveRule>(Assert.Single(edit.DistanceErrors));
        Assert.Null(edit.NameErrors);
        Assert.Empty(list.FavTrips);

        // Property changes reach the validator through the main thread dispatcher.
        edit.Distance = "3";
        await until(() => edit.DistanceErrors == null);
    }
}
