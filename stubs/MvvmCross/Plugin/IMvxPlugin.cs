// Stands in for MvvmCross.Plugin.IMvxPlugin and MvxPluginAttribute (loaded by the setup), and for the
// older MvvmCross.Platform.Plugins.IMvxPlugin with the static MvvmCross.Platform.Mvx registration
// that one plugin still uses.
using System;
using MvvmCross.IoC;

namespace MvvmCross.Plugin
{
    public interface IMvxPlugin
    {
        void Load(IMvxIoCProvider provider);
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class MvxPluginAttribute : Attribute
    {
    }
}

namespace MvvmCross.Platform.Plugins
{
    public interface IMvxPlugin
    {
        void Load();
    }
}

namespace MvvmCross.Platform
{
    public static class Mvx
    {
        /// <summary>
        /// Registers a singleton built by the factory at its first resolve.
        /// </summary>
        public static void RegisterSingleton<TInterface>(Func<TInterface> constructor) where TInterface : class
        {
            MvvmCross.Mvx.IoCProvider.LazyConstructAndRegisterSingleton(constructor);
        }
    }
}
