/*
 * Bindable preference item exposing an optional title and summary.
 */
namespace telveTor.MvvmCross.Preference;

using global::MvvmCross.ViewModels;

public interface IMvxPreference : IMvxNotifyPropertyChanged
{
    public string? Title { get; set; }
    public string? Summary { get; set; }
}
