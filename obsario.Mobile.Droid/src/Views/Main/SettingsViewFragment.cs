/*
 * Shows one preference group in the settings tabs, taken from the selector given by SettingsView;
 * a fragment made with the parameterless constructor, as the system does when restoring it, has no
 * selector and returns no group.
 */
using System;
using obsario.Mobile.Core.ViewModels.Main;
using telveTor.MvvmCross.Droid.Preference;
using telveTor.MvvmCross.Preference;

namespace obsario.Mobile.Droid.Views.Main
{
	public class SettingsViewFragment : MvxAutoPreferenceFragmentCompat
    {
        private readonly Func<IMvxPreferenceGroup> groupSelector;

        public SettingsViewFragment()
        { }

        public SettingsViewFragment(SettingsViewModel viewModel, Func<IMvxPreferenceGroup> groupSelector)
        {
            this.ViewModel = viewModel;
            this.groupSelector = groupSelector;
        }

        protected override IMvxPreferenceGroup OnRequestPreferenceGroup()
		{
			// Without a selector there is nothing to show.
			if (this.groupSelector == null)
				return null;

			return this.groupSelector();
		}
	}
}
