// Stands in for Google.Android.Material (Xamarin.Google.Android.Material): plain views and pickers that hold what is
// set; a picker's positive button is pressed by the host (ClickPositive), as the user would.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Graphics.Drawables;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace Google.Android.Material.AppBar
{
    public class AppBarLayout : LinearLayout
    {
        public AppBarLayout(Context context) : base(context) { }
        public AppBarLayout(Context context, IAttributeSet attrs) : base(context, attrs) { }
    }
}

namespace Google.Android.Material.BottomAppBar
{
    public class BottomAppBar : AndroidX.AppCompat.Widget.Toolbar
    {
        public BottomAppBar(Context context) : base(context) { }
        public BottomAppBar(Context context, IAttributeSet attrs) : base(context, attrs) { }
    }
}

namespace Google.Android.Material.Button
{
    public class MaterialButton : global::Android.Widget.Button
    {
        public MaterialButton(Context context) : base(context) { }
        public MaterialButton(Context context, IAttributeSet attrs) : base(context, attrs) { }
    }
}

namespace Google.Android.Material.DatePicker
{
    public interface IMaterialPickerOnPositiveButtonClickListener { void OnPositiveButtonClick(Java.Lang.Object selection); }

    public class MaterialDatePicker : AndroidX.Fragment.App.DialogFragment
    {
        readonly List<IMaterialPickerOnPositiveButtonClickListener> listeners = new List<IMaterialPickerOnPositiveButtonClickListener>();
        /// <summary>The selected day, in UTC milliseconds since 1970.</summary>
        public Java.Lang.Object Selection { get; set; }
        public bool AddOnPositiveButtonClickListener(IMaterialPickerOnPositiveButtonClickListener listener) { listeners.Add(listener); return true; }
        /// <summary>
        /// Nothing is shown or added to the manager, and both arguments are ignored; the picker is
        /// only marked as showing and recorded in ShownPickers.Last, and listeners run only when
        /// the host calls ClickPositive.
        /// </summary>
        public new void Show(AndroidX.Fragment.App.FragmentManager manager, string tag) { IsShowing = true; ShownPickers.Last = this; }
        public bool IsShowing { get; private set; }
        /// <summary>The user's tap on OK.</summary>
        public void ClickPositive() { IsShowing = false; foreach (var l in listeners) l.OnPositiveButtonClick(Selection); }

        public class Builder : Java.Lang.Object
        {
            readonly MaterialDatePicker picker = new MaterialDatePicker();
            public static Builder DatePicker() => new Builder();
            public Builder SetSelection(Java.Lang.Object selection) { picker.Selection = selection; return this; }
            /// <summary>
            /// The title is dropped: the picker keeps no title text, unlike Material's builder.
            /// </summary>
            public Builder SetTitleText(string text) => this;
            public MaterialDatePicker Build() => picker;
        }
    }

    /// <summary>The last picker shown, for the host to act on.</summary>
    public static class ShownPickers { public static Java.Lang.Object Last { get; set; } }
}

namespace Google.Android.Material.FloatingActionButton
{
    public class FloatingActionButton : ImageButton
    {
        public FloatingActionButton(Context context) : base(context) { }
        public FloatingActionButton(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public void Show() { Visibility = ViewStates.Visible; }
        public void Hide() { Visibility = ViewStates.Gone; }
    }
}

namespace Google.Android.Material.ImageView
{
    public class ShapeableImageView : global::Android.Widget.ImageView
    {
        public ShapeableImageView(Context context) : base(context) { }
        public ShapeableImageView(Context context, IAttributeSet attrs) : base(context, attrs) { }
    }
}

namespace Google.Android.Material.Internal
{
    public class ScrimInsetsFrameLayout : FrameLayout
    {
        public ScrimInsetsFrameLayout(Context context) : base(context) { }
        public ScrimInsetsFrameLayout(Context context, IAttributeSet attrs) : base(context, attrs) { }
    }
}

namespace Google.Android.Material.Navigation
{
    public class NavigationView : Google.Android.Material.Internal.ScrimInsetsFrameLayout
    {
        public NavigationView(Context context) : base(context) { }
        public NavigationView(Context context, IAttributeSet attrs) : base(context, attrs) { }
    }
}

namespace Google.Android.Material.ProgressIndicator
{
    public class LinearProgressIndicator : ProgressBar
    {
        public LinearProgressIndicator(Context context) : base(context) { }
        public LinearProgressIndicator(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public int[] IndicatorColor { get; private set; }
        public void SetIndicatorColor(params int[] indicatorColors) { IndicatorColor = indicatorColors; }
    }
}

namespace Google.Android.Material.Shape
{
    /// <summary>
    /// Keeps only the start and the current end point; arcs and lines are not recorded as drawing
    /// operations, unlike Material's ShapePath.
    /// </summary>
    public class ShapePath : Java.Lang.Object
    {
        public float StartX { get; private set; }
        public float StartY { get; private set; }
        public float EndX { get; private set; }
        public float EndY { get; private set; }
        public void Reset(float startX, float startY, float shadowCompatFillAngle, float shadowCompatSweepAngle) { StartX = EndX = startX; StartY = EndY = startY; }
        public void Reset(float startX, float startY) { StartX = EndX = startX; StartY = EndY = startY; }
        public void AddArc(float left, float top, float right, float bottom, float startAngle, float sweepAngle)
        {
            double end = (startAngle + sweepAngle) * Math.PI / 180;
            // The end point lies on the ellipse inside the box at the final angle: AddArc(0, 0,
            // 10, 10, 180, 90) ends at 270 degrees, giving EndX 5 and EndY 0.
            EndX = (float)((left + right) / 2 + (right - left) / 2 * Math.Cos(end));
            EndY = (float)((top + bottom) / 2 + (bottom - top) / 2 * Math.Sin(end));
        }
        public void LineTo(float x, float y) { EndX = x; EndY = y; }
    }

    public class CornerTreatment : Java.Lang.Object
    {
        public virtual void GetCornerPath(ShapePath shapePath, float angle, float interpolation, float radius) { }
        public virtual void GetCornerPath(ShapePath shapePath, float angle, float interpolation, global::Android.Graphics.RectF bounds, CornerSize size) { }
    }

    public interface CornerSize { }
}

namespace Google.Android.Material.Tabs
{
    public class TabLayout : HorizontalScrollView_
    {
        readonly List<Tab> tabs = new List<Tab>();
        public TabLayout(Context context) : base(context) { }
        public TabLayout(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public int TabCount => tabs.Count;
        public Tab GetTabAt(int index) => index >= 0 && index < tabs.Count ? tabs[index] : null;
        /// <summary>
        /// One empty tab per adapter page: Text and Icon stay unset, whereas Material's TabLayout
        /// takes each tab's text from the adapter's page titles; a missing pager or adapter leaves
        /// no tabs.
        /// </summary>
        public void SetupWithViewPager(AndroidX.ViewPager.Widget.ViewPager viewPager)
        {
            tabs.Clear();
            int count = viewPager?.Adapter?.Count ?? 0;
            for (int i = 0; i < count; i++) tabs.Add(new Tab(Context));
        }

        public class Tab : Java.Lang.Object
        {
            internal Tab(Context context) { View = new TabView(context); }
            public TabView View { get; }
            public Drawable Icon { get; private set; }
            public string Text { get; set; }
            public Tab SetIcon(Drawable icon) { Icon = icon; return this; }
        }

        public class TabView : LinearLayout { public TabView(Context context) : base(context) { } }
    }

    public class HorizontalScrollView_ : FrameLayout
    {
        public HorizontalScrollView_(Context context) : base(context) { }
        public HorizontalScrollView_(Context context, IAttributeSet attrs) : base(context, attrs) { }
    }
}

namespace Google.Android.Material.TextField
{
    public class TextInputLayout : LinearLayout
    {
        public TextInputLayout(Context context) : base(context) { }
        public TextInputLayout(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public string Error { get; set; }
        public bool ErrorEnabled { get; set; }
        public string Hint { get; set; }
        public EditText EditText { get; set; }
    }

    public class TextInputEditText : EditText
    {
        public TextInputEditText(Context context) : base(context) { }
        public TextInputEditText(Context context, IAttributeSet attrs) : base(context, attrs) { }
    }
}

namespace Google.Android.Material.TimePicker
{
    public static class TimeFormat { public const int Clock12h = 0, Clock24h = 1; }

    public class MaterialTimePicker : AndroidX.Fragment.App.DialogFragment
    {
        readonly List<View.IOnClickListener> listeners = new List<View.IOnClickListener>();
        public int Hour { get; set; }
        public int Minute { get; set; }
        public int TimeFormat { get; internal set; }
        public bool IsShowing { get; private set; }
        public bool AddOnPositiveButtonClickListener(View.IOnClickListener listener) { listeners.Add(listener); return true; }
        public new void Show(AndroidX.Fragment.App.FragmentManager manager, string tag) { IsShowing = true; Google.Android.Material.DatePicker.ShownPickers.Last = this; }
        /// <summary>The user's tap on OK.</summary>
        public void ClickPositive() { IsShowing = false; foreach (var l in listeners) l.OnClick(null); }

        public class Builder : Java.Lang.Object
        {
            readonly MaterialTimePicker picker = new MaterialTimePicker();
            public Builder SetHour(int hour) { picker.Hour = hour; return this; }
            public Builder SetMinute(int minute) { picker.Minute = minute; return this; }
            public Builder SetTimeFormat(int format) { picker.TimeFormat = format; return this; }
            public Builder SetTitleText(string text) => this;
            public MaterialTimePicker Build() => picker;
        }
    }
}
