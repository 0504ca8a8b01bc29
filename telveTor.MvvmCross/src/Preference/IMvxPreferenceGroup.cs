/*
 * A preference that also enumerates child preferences, which may themselves be groups, with add
 * and clear operations.
 */
namespace telveTor.MvvmCross.Preference;

using global::MvvmCross.ViewModels;
using System.Collections.Generic;

public interface IMvxPreferenceGroup : IMvxPreference, IEnumerable<IMvxPreference>
{
    void AddPreference(IMvxPreference preference);

    void AddPreferences(IEnumerable<IMvxPreference> preferences);

    void ClearPreferences();
}
