using telveTor.MvvmCross.Preference;
using Xunit;

namespace obsario.Tests.Mvx;

public class PreferenceTests
{
    [Fact]
    public void A_value_refused_by_CanChangeValue_is_dropped_without_notification()
    {
        var preference = new MvxIntegerPreference { Value = 3 };
        var notified = 0;
        preference.PropertyChanged += (s, e) => notified++;
        preference.CanChangeValue = (p, value) => value <= preference.Max;

        ((IMvxEditablePreference)preference).SetValue(50);
        preference.Value = 500;

        Assert.Equal(50, preference.Value);
        Assert.Equal(1, notified);
    }
}
