using System;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using telveTor.Droid.Showcase.Targets;

namespace telveTor.Droid.Showcase
{
    /// <summary>
    /// A tutorial layer over the activity: a layout shown on top of the screen with a highlight
    /// around a target view; its button hides it unless the caller overrides the button.
    /// </summary>
    public class ShowcaseView : RelativeLayout
    {
        public class ConfigOptions
        {
            public bool HideOnClickOutside { get; set; }
            public bool Block { get; set; } = true;
            public bool DrawHoleEffect { get; set; } = true;
            public Action<View> OnContentViewInflated { get; set; }
        }

        ConfigOptions options;
        EventHandler buttonClick;

        public ShowcaseView(Context context) : base(context)
        {
        }

        public ViewTarget Target { get; private set; }

        public View ContentView { get; private set; }

        public float ScaleMultiplier { get; set; } = 1f;

        public bool IsShown => Visibility == ViewStates.Visible && Parent != null;

        /// <summary>
        /// Adds a showcase over the activity's content with the given layout, pointing at the target.
        /// </summary>
        public static ShowcaseView InsertShowcaseView(ViewTarget target, Activity activity, int layoutId, ConfigOptions options)
        {
            var showcase = new ShowcaseView(activity) { options = options ?? new ConfigOptions() };
            showcase.ContentView = LayoutInflater.From(activity).Inflate(layoutId, showcase, true);
            showcase.options.OnContentViewInflated?.Invoke(showcase.ContentView);
            showcase.SetShowcase(target);
            ((ViewGroup)activity.Window.DecorView).AddView(showcase);
            return showcase;
        }

        /// <summary>
        /// Points the highlight at another target; null leaves the layer without a highlight.
        /// </summary>
        public void SetShowcase(ViewTarget target)
        {
            Target = target;
        }

        /// <summary>
        /// The centre of the highlight, null when there is none.
        /// </summary>
        public Point ShowcasePoint => Target?.GetPoint();

        public void OverrideButtonClick(EventHandler listener)
        {
            buttonClick = listener;
        }

        /// <summary>
        /// A tap on the layer's button: the caller's handler when given, otherwise the layer hides.
        /// </summary>
        public void ClickButton()
        {
            if (buttonClick != null)
                buttonClick(this, EventArgs.Empty);
            else
                Hide();
        }

        /// <summary>
        /// A tap outside the highlight: hides the layer when the options say so.
        /// </summary>
        public void ClickOutside()
        {
            if (options.HideOnClickOutside)
                Hide();
        }

        public void Hide()
        {
            Visibility = ViewStates.Gone;
            (Parent as ViewGroup)?.RemoveView(this);
        }
    }
}

namespace telveTor.Droid.Showcase.Targets
{
    /// <summary>
    /// A view the showcase points at, given directly or by id in an activity.
    /// </summary>
    public class ViewTarget
    {
        readonly View view;

        public ViewTarget(View view)
        {
            this.view = view;
        }

        public ViewTarget(int viewId, Activity activity)
        {
            view = activity.FindViewById(viewId);
        }

        public View View => view;

        /// <summary>
        /// The centre of the view on screen.
        /// </summary>
        public Point GetPoint()
        {
            var location = new int[2];
            view.GetLocationOnScreen(location);
            return new Point(location[0] + view.Width / 2, location[1] + view.Height / 2);
        }
    }
}
