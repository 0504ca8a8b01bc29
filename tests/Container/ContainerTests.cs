using ZendaNoFramework;
using Xunit;

namespace obsario.Tests.Container;

// Install replaces the process-wide ZendaNo.DefaultContainer: tests that install one share this collection.
[Collection("ZendaNo.DefaultContainer")]
public class ContainerTests
{
    public interface IClock { }
    public class Clock : IClock { }
    public interface IRepo { IClock Clock { get; } }
    public class Repo : IRepo
    {
        public IClock Clock { get; }
        public Repo() { }
        public Repo(IClock clock) { Clock = clock; }
    }
    public abstract class ManagerBase : DCObject
    {
        [InjectField] private IRepo repo;
        public IRepo Repo => repo;
    }
    public class Manager : ManagerBase
    {
        [InjectField] private Handler handler;
        [InjectField] private static IClock clock;
        public Handler Handler => handler;
        public static IClock StaticClock => clock;
    }
    public class Handler
    {
        [InjectField] private Manager manager;
        public Manager Manager => manager;
    }
    public class Transaction { }

    [Fact]
    public void Container_builds_registrations_through_constructor_and_field_injection()
    {
        var previous = ZendaNo.DefaultContainer;
        try
        {
            // As 009 Setup and 008 DCRegistration use it.
            IDCContainer container = ZendaNo.Install<DCCoreInstanceCreator>(null);
            container.Register<IClock>().ImplementedBy<Clock>().LifestyleSingleton();
            container.Register<IRepo>().ImplementedBy<Repo>().LifestyleSingleton();
            container.Register<Manager>().LifestyleSingleton();
            container.Register<Handler>();
            container.Register<Transaction>().LifestylePerCall();

            var manager = ZendaNo.Resolve<Manager>();

            Assert.Same(container, manager.DC);
            Assert.Same(container.Resolve<IClock>(), manager.Repo.Clock);
            Assert.Same(manager, manager.Handler.Manager);
            Assert.Same(manager.Handler, container.Resolve<Handler>());
            Assert.Same(container.Resolve<IClock>(), Manager.StaticClock);
            Assert.NotSame(container.Resolve<Transaction>(), container.Resolve<Transaction>());
        }
        finally
        {
            ZendaNo.DefaultContainer = previous;
        }
    }
}
