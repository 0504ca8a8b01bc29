// Stands in for Microcharts' Chart, ChartEntry, LineChart, DonutChart and LineMode: the charts hold their
// entries and settings and raise PropertyChanged when one changes; there is no canvas to draw on here.
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using SkiaSharp;

namespace Microcharts
{
    public class ChartEntry
    {
        public ChartEntry(float value)
        {
            Value = value;
        }

        public float Value { get; }
        public string Label { get; set; }
        public string ValueLabel { get; set; }
        public SKColor Color { get; set; } = SKColors.Black;
        public SKColor ValueLabelColor { get; set; } = SKColors.Gray;
    }

    /// <summary>
    /// Microcharts' Chart has a Draw method onto an SKCanvas; this one has none, so callers cannot
    /// render it.
    /// </summary>
    public abstract class Chart : INotifyPropertyChanged
    {
        IEnumerable<ChartEntry> entries = Enumerable.Empty<ChartEntry>();
        SKColor backgroundColor = SKColors.White;
        SKColor labelColor = SKColors.Gray;
        float labelTextSize = 16;
        float margin = 20;

        public event PropertyChangedEventHandler PropertyChanged;

        public IEnumerable<ChartEntry> Entries
        {
            get => entries;
            set => set(ref entries, value, nameof(Entries));
        }

        public SKColor BackgroundColor
        {
            get => backgroundColor;
            set => set(ref backgroundColor, value, nameof(BackgroundColor));
        }

        public SKColor LabelColor
        {
            get => labelColor;
            set => set(ref labelColor, value, nameof(LabelColor));
        }

        public float LabelTextSize
        {
            get => labelTextSize;
            set => set(ref labelTextSize, value, nameof(LabelTextSize));
        }

        public float Margin
        {
            get => margin;
            set => set(ref margin, value, nameof(Margin));
        }

        protected void set<T>(ref T field, T value, string propertyName)
        {
            if (EqualityComparer<T>.Default.Equals(field, value))
                return;
            field = value;
            OnPropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        protected virtual void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            PropertyChanged?.Invoke(sender, e);
        }
    }

    public enum LineMode
    {
        None,
        Spline,
        Straight
    }

    public class LineChart : Chart
    {
        LineMode lineMode = LineMode.Spline;

        public LineMode LineMode
        {
            get => lineMode;
            set => set(ref lineMode, value, nameof(LineMode));
        }
    }

    public class DonutChart : Chart
    {
    }
}
