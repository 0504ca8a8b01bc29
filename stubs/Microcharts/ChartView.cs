// Stands in for Microcharts.Droid.ChartView, the Android view a chart is bound to: it keeps the chart it shows.
namespace Microcharts.Droid
{
    public class ChartView
    {
        public Chart Chart { get; set; }
    }
}
