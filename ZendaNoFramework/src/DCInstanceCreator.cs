/*
 * Creates instances for registered settings. Any implementation type derived from DCObject is
 * wrapped by DCProxy so its calls can be intercepted, and every other type is built by the base
 * creator. DCProxy calls createRootInstance to get the real object it wraps, which skips the
 * subclass check below. GetUnwrapped undoes the wrapping for a caller holding a transparent proxy.
 */
using System;
using System.Runtime.Remoting.Proxies;
using System.Runtime.Remoting;

namespace ZendaNoFramework
{
    [RegisterInstanceCreator(InstanceCreatorPriority.Android)]
    public class DCInstanceCreator : DCCoreInstanceCreator
    {
        internal static Type interceptType = typeof(DCObject);

        public override Type SettingsType
        {
            get { return typeof(DCSettings); }
        }

        internal object createRootInstance(IDCSettings setting)
        {
            return base.CreateInstance(setting);
        }

        public override object CreateInstance(IDCSettings setting)
        {
            var dcSetting = setting as DCSettings;

            // IsSubclassOf is strict, so DCObject itself as an implementation type is built
            // directly and not proxied.
            if (setting.ImplementationType.IsSubclassOf(interceptType))
            {
                return DCProxy._Create(this.DCContainer, dcSetting);
            }
            
            return createRootInstance(setting);
        }
        public static T GetUnwrapped<T>(T proxyInstance)
        {
            RealProxy real = RemotingServices.GetRealProxy(proxyInstance);
            // Objects that are not transparent proxies have no RealProxy and are returned
            // unchanged.
            if (real == null)
                return proxyInstance;
            else
                return (T)((DCProxy)real).GetUnwrapped();
        }

        public override void onTypeRegistered(IDCSettings setting)
        {
            base.onTypeRegistered(setting);
        }

        public override void onInstall(ZendaNoFramework.Collections.Concurrent.ConcurrentStack<IDCSettings> settings)
        {
            base.onInstall(settings);
        }
    }
}
