/*
 * Registers the Android analytics service as the app-wide IAnalyticsService singleton when
 * MvvmCross loads the plugin.
 */
using MvvmCross.Platform;
using MvvmCross.Platform.Plugins;

namespace telveTor.MvvmCross.MvxPlugins.Analytics.Droid
{
    public class Plugin : IMvxPlugin
    {
        public void Load()
        {
            Mvx.RegisterSingleton<IAnalyticsService>(() => new DroidAnalyticsService());
        }
    }
}
