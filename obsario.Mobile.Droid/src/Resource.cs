/*
 * Empty subclass of the generated resource constants, with missing-documentation warnings turned
 * off around it.
 */
#pragma warning disable 1591

namespace obsario.Mobile.Droid {
	public class Resource : global::_Microsoft.Android.Resource.Designer.ResourceConstant {
		
		public Resource() {
		}
	}
}
#pragma warning restore 1591
