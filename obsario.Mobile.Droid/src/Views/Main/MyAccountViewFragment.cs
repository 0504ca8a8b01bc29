using obsario.Mobile.Core.ViewModels.Main;
using telveTor.MvvmCross.Droid.Preference;
using telveTor.MvvmCross.Preference;

namespace obsario.Mobile.Droid.Views.Main
{
	/// <summary>
	/// Preference screen for the profile page; the preference group comes from the view model.
	/// </summary>
	public sealed class MyAccountViewFragment : MvxAutoPreferenceFragmentCompat
	{
        public MyAccountViewFragment()
        { }

        public MyAccountViewFragment(MyAccountViewModel viewModel)
        {
            this.ViewModel = viewModel;
        }

		/// <summary>
		/// Returns null when no MyAccountViewModel is set, as after the parameterless constructor.
		/// </summary>
		protected override IMvxPreferenceGroup OnRequestPreferenceGroup()
		{
			var viewModel = ViewModel as MyAccountViewModel;

            return viewModel?.Preferences;
        }
    }
}
