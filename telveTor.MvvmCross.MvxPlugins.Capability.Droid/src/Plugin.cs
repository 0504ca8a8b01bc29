/*
 * Registers one shared Capability instance as the ICapability singleton when MvvmCross loads this
 * plugin.
 */
using MvvmCross;
using MvvmCross.IoC;
using MvvmCross.Plugin;

namespace telveTor.MvvmCross.MvxPlugins.Capability.Droid
{
	[MvxPlugin]
	public class Plugin : IMvxPlugin
	{
		public void Load(IMvxIoCProvider provider)
		{
			provider.RegisterSingleton<ICapability>(new Capability());
		}
	}
}
