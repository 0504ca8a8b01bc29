/*
 * Builds a settings screen when the view is created. The subclass supplies a preference group, and
 * each preference becomes a text row in a vertical layout. A nested group's members follow the
 * group's own row. Every row's tap goes to OnPreferenceClick. The rows list pairs each preference
 * with its row, so Preferences reflects the last screen built.
 */
using System.Collections.Generic;
using System.Linq;
using Android.OS;
using Android.Views;
using Android.Widget;
using MvvmCross.Platforms.Android.Views.Fragments;
using telveTor.MvvmCross.Preference;

namespace telveTor.MvvmCross.Droid.Preference
{
    /// <summary>
    /// A preference screen built from the preference group the subclass gives: one row per
    /// preference, categories flattened in order. A tap on a row runs an action preference and
    /// toggles a boolean one.
    /// </summary>
    public abstract class MvxAutoPreferenceFragmentCompat : MvxFragment
    {
        private readonly List<(IMvxPreference Preference, View Row)> rows = new List<(IMvxPreference, View)>();

        protected abstract IMvxPreferenceGroup OnRequestPreferenceGroup();

        public IReadOnlyList<IMvxPreference> Preferences => rows.Select(r => r.Preference).ToList();

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var screen = new LinearLayout(Activity) { Orientation = Orientation.Vertical };
            // Cleared first because the view may be created again, and without this the rows of an
            // earlier view would stay in Preferences.
            rows.Clear();
            var group = OnRequestPreferenceGroup();
            if (group != null)
                addRows(screen, group);
            return screen;
        }

        private void addRows(LinearLayout screen, IEnumerable<IMvxPreference> preferences)
        {
            foreach (var preference in preferences)
            {
                // A null title leaves the text empty, so the summary, set as the hint, shows in
                // its place.
                var row = new TextView(Activity) { Text = preference.Title ?? string.Empty, Hint = preference.Summary };
                var item = preference;
                row.Click += (s, e) => OnPreferenceClick(item);
                rows.Add((preference, row));
                screen.AddView(row);
                // The group's own row is already added; its members then follow it depth first.
                if (preference is IMvxPreferenceGroup subGroup)
                    addRows(screen, subGroup);
            }
        }

        /// <summary>
        /// True when the tap did something.
        /// </summary>
        public virtual bool OnPreferenceClick(IMvxPreference preference)
        {
            switch (preference)
            {
                // An action preference with a null action falls through to default and reports
                // false.
                case MvxActionPreference action when action.Action != null:
                    action.Action();
                    return true;
                case MvxBooleanPreference boolean:
                    boolean.Value = !boolean.Value;
                    return true;
                default:
                    return false;
            }
        }
    }
}
