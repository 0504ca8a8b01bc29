/*
 * Subclasses the Microcharts donut chart so every property-change notification reaches the base
 * handler on the MAUI main thread.
 */
using Microcharts;
using Microsoft.Maui.ApplicationModel;
using System.ComponentModel;

namespace obsario.Mobile.Core.ViewModels.Main;
public class OBSARIODonutChart : DonutChart
{
    protected override void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        MainThread.BeginInvokeOnMainThread(() => base.OnPropertyChanged(sender, e));
    }
}
