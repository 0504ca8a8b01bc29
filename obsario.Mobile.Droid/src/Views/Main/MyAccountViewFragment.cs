using System.Linq;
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
		/// Restored through the parameterless constructor, the fragment takes the view model of the
		/// MyAccountView page it is shown in.
		/// </summary>
		protected override IMvxPreferenceGroup OnRequestPreferenceGroup()
		{
			if (ViewModel == null)
				ViewModel = Activity.SupportFragmentManager.Fragments.OfType<MyAccountView>().FirstOrDefault()?.ViewModel;
			var viewModel = ViewModel as MyAccountViewModel;

            return viewModel?.Preferences;
        }
    }
}
