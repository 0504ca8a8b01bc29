using System.Reflection;
using obsario.Manager;
using obsario.Mobile.Core;
using obsario.Mobile.Core.ViewModels;
using obsario.Mobile.Core.ViewModels.Referentiels;
using obsario.Provider;
using obsario.Tests.MobileCore;
using ZendaNoFramework;
using Xunit;

namespace obsario.Tests.Container;

// Install replaces the process-wide ZendaNo.DefaultContainer: tests that install one share this collection.
[Collection("ZendaNo.DefaultContainer")]
public class ContainerTests
{
    static object field(object o, string name)
    {
        for (var t = o.GetType(); t != null; t = t.BaseType)
            if (t.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.DeclaredOnly) is { } f)
                return f.GetValue(o);
        throw new MissingFieldException(o.GetType().Name, name);
    }

    /// <summary>
    /// The managers registered as obsario.Mobile.Droid Setup registers them (the host's ManagerDb), then obsario.Mobile.Core's own
    /// DCRegistration.Register, as Setup calls it. No two of the app's classes point at each other
    /// through [InjectField] fields, so there is no field cycle to resolve here.
    /// </summary>
    [Fact]
    public void Container_builds_the_apps_registered_classes()
    {
        using var host = new MobileCoreHost();
        var c = host.Db.Container;
        DCRegistration.Register(c);

        // obsario.Manager: constructor injection with the providers DCRegistration registers
        var periods = c.Resolve<IExpensePeriodManager>();
        Assert.Same(c.Resolve<IExpenseProvider>(), field(periods, "expenseProvider"));
        Assert.Same(c.Resolve<ICategoryProvider>(), field(periods, "categoryProvider"));
        Assert.Same(c, ((IDCObject)periods).DC);

        // obsario.Mobile.Provider: [InjectField] fields of a provider
        var categories = c.Resolve<ICategoryProvider>();
        Assert.Same(c.Resolve<IDbProvider>(), field(categories, "dbProvider"));
        Assert.Same(c.Resolve<ConnectedUser>(), field(categories, "connectedUser"));

        // obsario.Mobile.Core: view models registered by name as singletons, their [InjectField] managers shared
        var edit = c.Resolve<FavTripEditViewModel>();
        var list = c.Resolve<FavTripListViewModel>();
        Assert.Same(edit, c.Resolve<FavTripEditViewModel>());
        Assert.Same(c.Resolve<IAppManager>(), field(edit, "appManager"));
        Assert.Same(field(edit, "appManager"), field(list, "appManager"));
        Assert.Same(c.Resolve<IUserManager>(), field(list, "userManager"));
        Assert.Same(c, edit.DC);
    }
}
