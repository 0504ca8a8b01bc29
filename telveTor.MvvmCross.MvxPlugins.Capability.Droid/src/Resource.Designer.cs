#pragma warning disable 1591

namespace telveTor.MvvmCross.MvxPlugins.Capability.Droid {
	public partial class Resource : _Microsoft.Android.Resource.Designer.Resource {
	}
}
#pragma warning restore 1591
