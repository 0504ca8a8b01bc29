// Stands in for Android.Widget of Mono.Android: plain views that hold what is set and raise their C# events
// when the host acts on them (Checked, PerformItemClick, ...).
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Text;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
    public class FrameLayout : ViewGroup
    {
        public FrameLayout(Context context) : base(context) { }
        public FrameLayout(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public FrameLayout(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }
        public FrameLayout(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes) { }
        public FrameLayout(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public new class LayoutParams : MarginLayoutParams
        {
            public LayoutParams(int width, int height) : base(width, height) { }
            public LayoutParams(int width, int height, GravityFlags gravity) : base(width, height) { Gravity = gravity; }
            public GravityFlags Gravity { get; set; }
        }
    }

    public class LinearLayout : ViewGroup
    {
        public LinearLayout(Context context) : base(context) { }
        public LinearLayout(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public LinearLayout(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }
        public LinearLayout(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer) { }
        public Orientation Orientation { get; set; }
        public new class LayoutParams : MarginLayoutParams
        {
            public LayoutParams(int width, int height) : base(width, height) { }
            public LayoutParams(int width, int height, float weight) : base(width, height) { Weight = weight; }
            public float Weight { get; set; }
        }
    }

    public enum Orientation { Horizontal = 0, Vertical = 1 }

    public class RelativeLayout : ViewGroup
    {
        public RelativeLayout(Context context) : base(context) { }
        public RelativeLayout(Context context, IAttributeSet attrs) : base(context, attrs) { }
    }

    public class ScrollView : FrameLayout
    {
        public ScrollView(Context context) : base(context) { }
        public ScrollView(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public int ScrollY { get; private set; }
        /// <summary>
        /// ScrollY takes y as given, with no clamping to the content's height as Android's
        /// ScrollView does.
        /// </summary>
        public void ScrollTo(int x, int y) { ScrollY = y; }
        /// <summary>
        /// SmoothScrollTo also jumps to y at once, with no animation and no clamping, unlike
        /// Android.
        /// </summary>
        public void SmoothScrollTo(int x, int y) { ScrollY = y; }
        /// <summary>
        /// Always returns true and leaves ScrollY as it was, whereas Android scrolls to the top or
        /// bottom.
        /// </summary>
        public bool FullScroll(FocusSearchDirection direction) => true;
    }

    public enum FocusSearchDirection { Up = 33, Down = 130 }

    public class ProgressBar : View
    {
        public ProgressBar(Context context) : base(context) { }
        public ProgressBar(Context context, IAttributeSet attrs) : base(context, attrs) { }
        /// <summary>
        /// Progress keeps any value set, where Android clamps it to the range 0 to Max.
        /// </summary>
        public int Progress { get; set; }
        public int Max { get; set; } = 100;
        public bool Indeterminate { get; set; }
    }

    public class TextView : View
    {
        readonly List<ITextWatcher> watchers = new List<ITextWatcher>();
        string text = "";
        public TextView(Context context) : base(context) { }
        public TextView(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public TextView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }
        public TextView(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public string Text
        {
            get => text;
            set
            {
                var old = text;
                var s = new Java.Lang.String(value ?? "");
                foreach (var w in watchers.ToArray()) w.BeforeTextChanged(new Java.Lang.String(old), 0, old.Length, (value ?? "").Length);
                text = value ?? "";
                foreach (var w in watchers.ToArray()) w.OnTextChanged(s, 0, old.Length, text.Length);
                TextChanged?.Invoke(this, new TextChangedEventArgs(s, 0, old.Length, text.Length));
                var editable = new Editable(text);
                foreach (var w in watchers.ToArray()) w.AfterTextChanged(editable);
                AfterTextChanged?.Invoke(this, new AfterTextChangedEventArgs(editable));
            }
        }
        public Java.Lang.ICharSequence TextFormatted { get => new Java.Lang.String(text); set => Text = value?.ToString(); }
        public string Hint { get; set; }
        public float TextSize { get; set; } = 14;
        public Typeface Typeface { get; set; }
        public string Error { get; set; }
        public Drawable ErrorIcon { get; private set; }
        public int CompoundDrawablePadding { get; set; }
        public Color TextColor { get; private set; }
        public Color HintTextColor { get; private set; }
        public Drawable[] CompoundDrawables { get; private set; } = new Drawable[4];
        public IInputFilter[] Filters { get; private set; } = new IInputFilter[0];
        public GravityFlags Gravity { get; set; }
        public InputTypes InputType { get; set; }
        public int MaxLines { get; set; }
        public void SetText(Java.Lang.ICharSequence text, BufferType type) => Text = text?.ToString();
        public void SetText(string text, BufferType type) => Text = text;
        public void SetText(int resid) => Text = Context?.GetString(resid);
        public void SetTextColor(Color color) { TextColor = color; }
        public void SetHintTextColor(Color color) { HintTextColor = color; }
        public void SetCompoundDrawables(Drawable left, Drawable top, Drawable right, Drawable bottom) { CompoundDrawables = new[] { left, top, right, bottom }; }
        public void SetCompoundDrawablesWithIntrinsicBounds(Drawable left, Drawable top, Drawable right, Drawable bottom) => SetCompoundDrawables(left, top, right, bottom);
        /// <summary>
        /// Empty here: the resource ids are not loaded and CompoundDrawables is left as it was,
        /// unlike Android, which sets the drawables from those resources.
        /// </summary>
        public void SetCompoundDrawablesWithIntrinsicBounds(int left, int top, int right, int bottom) { }
        public void SetTypeface(Typeface tf, TypefaceStyle style) { Typeface = Typeface.Create(tf, style); }
        public void SetTypeface(Typeface tf) { Typeface = tf; }
        public void SetError(string error, Drawable icon) { Error = error; ErrorIcon = icon; }
        public void SetFilters(IInputFilter[] filters) { Filters = filters; }
        /// <summary>
        /// The unit is ignored and the size stored as given, whereas Android converts it to pixels
        /// by the unit, so TextSize reads back in pixels there.
        /// </summary>
        public void SetTextSize(ComplexUnitType unit, float size) { TextSize = size; }
        public void AddTextChangedListener(ITextWatcher watcher) => watchers.Add(watcher);
        public void RemoveTextChangedListener(ITextWatcher watcher) => watchers.Remove(watcher);
        public event EventHandler<TextChangedEventArgs> TextChanged;
        public event EventHandler<AfterTextChangedEventArgs> AfterTextChanged;
        /// <summary>
        /// Nothing in this stub raises EditorAction.
        /// </summary>
        public event EventHandler<EditorActionEventArgs> EditorAction;

        public class TextChangedEventArgs : EventArgs
        {
            public TextChangedEventArgs(Java.Lang.ICharSequence text, int start, int before, int after) { Text = text?.ToString(); Start = start; BeforeCount = before; AfterCount = after; }
            public IEnumerable<char> Text { get; }
            public int Start { get; }
            public int BeforeCount { get; }
            public int AfterCount { get; }
        }
        public class AfterTextChangedEventArgs : EventArgs { public AfterTextChangedEventArgs(IEditable e) { Editable = e; } public IEditable Editable { get; } }
        public class EditorActionEventArgs : EventArgs { public bool Handled { get; set; } }

        public sealed class BufferType : Java.Lang.Object
        {
            BufferType(string name) { Value = name; }
            public static BufferType Normal { get; } = new BufferType("NORMAL");
            public static BufferType Spannable { get; } = new BufferType("SPANNABLE");
            public static BufferType Editable { get; } = new BufferType("EDITABLE");
        }
    }

    public class EditText : TextView
    {
        public EditText(Context context) : base(context) { }
        public EditText(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public EditText(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }
        public int SelectionStart { get; private set; }
        /// <summary>
        /// Any index is kept, with no check against the text's length, where Android throws for an
        /// index out of range.
        /// </summary>
        public void SetSelection(int index) { SelectionStart = index; }
        /// <summary>
        /// Only moves SelectionStart to 0; no selection end is kept.
        /// </summary>
        public void SelectAll() { SelectionStart = 0; }
    }

    public class AutoCompleteTextView : EditText
    {
        public AutoCompleteTextView(Context context) : base(context) { }
        public AutoCompleteTextView(Context context, IAttributeSet attrs) : base(context, attrs) { }
    }

    public class Button : TextView
    {
        public Button(Context context) : base(context) { }
        public Button(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public Button(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }
    }

    public class CompoundButton : Button
    {
        bool isChecked;
        public CompoundButton(Context context) : base(context) { }
        public CompoundButton(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public bool Checked
        {
            get => isChecked;
            set { if (isChecked == value) return; isChecked = value; CheckedChange?.Invoke(this, new CheckedChangeEventArgs(value)); }
        }
        public void Toggle() => Checked = !Checked;
        public override bool PerformClick() { Toggle(); return base.PerformClick(); }
        public event EventHandler<CheckedChangeEventArgs> CheckedChange;
        public class CheckedChangeEventArgs : EventArgs { public CheckedChangeEventArgs(bool isChecked) { IsChecked = isChecked; } public bool IsChecked { get; } }
    }

    public class RadioButton : CompoundButton
    {
        public RadioButton(Context context) : base(context) { }
        public RadioButton(Context context, IAttributeSet attrs) : base(context, attrs) { }
    }

    public class CheckBox : CompoundButton
    {
        public CheckBox(Context context) : base(context) { }
        public CheckBox(Context context, IAttributeSet attrs) : base(context, attrs) { }
    }

    public class Switch : CompoundButton
    {
        public Switch(Context context) : base(context) { }
        public Switch(Context context, IAttributeSet attrs) : base(context, attrs) { }
    }

    /// <summary>
    /// Checking a RadioButton inside this group leaves the others checked, unlike Android's
    /// RadioGroup, which unchecks them.
    /// </summary>
    public class RadioGroup : LinearLayout
    {
        public RadioGroup(Context context) : base(context) { }
        public RadioGroup(Context context, IAttributeSet attrs) : base(context, attrs) { }
    }

    public class ImageView : View
    {
        public ImageView(Context context) : base(context) { }
        public ImageView(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public ImageView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }
        public Drawable Drawable { get; private set; }
        public int ImageResource { get; private set; }
        public ScaleType ScaleType_ { get; set; }
        public void SetImageBitmap(Bitmap bm) { Drawable = bm == null ? null : new BitmapDrawable(Context?.Resources, bm); }
        public void SetImageDrawable(Drawable drawable) { Drawable = drawable; }
        /// <summary>
        /// The resource is not loaded: Drawable becomes a blank Drawable whatever the id.
        /// </summary>
        public void SetImageResource(int resId) { ImageResource = resId; Drawable = new Drawable(); }
        /// <summary>
        /// Empty here; no filter is applied or kept.
        /// </summary>
        public void SetColorFilter(Color color) { }

        public sealed class ScaleType : Java.Lang.Object
        {
            ScaleType(string name) { Value = name; }
            public static ScaleType CenterCrop { get; } = new ScaleType("CENTER_CROP");
            public static ScaleType FitCenter { get; } = new ScaleType("FIT_CENTER");
        }
    }

    public class ImageButton : ImageView
    {
        public ImageButton(Context context) : base(context) { }
        public ImageButton(Context context, IAttributeSet attrs) : base(context, attrs) { }
    }

    public class AdapterView : ViewGroup
    {
        public AdapterView(Context context) : base(context) { }
        public AdapterView(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public event EventHandler<ItemClickEventArgs> ItemClick;
        public void PerformItemClick(View view, int position, long id) => ItemClick?.Invoke(this, new ItemClickEventArgs(this, view, position, id));
        public class ItemClickEventArgs : EventArgs
        {
            public ItemClickEventArgs(AdapterView parent, View view, int position, long id) { Parent = parent; View = view; Position = position; Id = id; }
            public AdapterView Parent { get; } public View View { get; } public int Position { get; } public long Id { get; }
        }
    }

    public class AbsListView : AdapterView
    {
        public AbsListView(Context context) : base(context) { }
        public AbsListView(Context context, IAttributeSet attrs) : base(context, attrs) { }
    }

    public class ListView : AbsListView
    {
        readonly List<View> headers = new List<View>();
        readonly HashSet<int> checkedItems = new HashSet<int>();
        public ListView(Context context) : base(context) { }
        public ListView(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public void AddHeaderView(View v) => headers.Add(v);
        public int HeaderViewsCount => headers.Count;
        /// <summary>
        /// Any number of positions may be checked whatever the choice mode, whereas Android ignores
        /// this in no-choice mode and keeps one checked item in single-choice mode.
        /// </summary>
        public void SetItemChecked(int position, bool value) { if (value) checkedItems.Add(position); else checkedItems.Remove(position); }
        public bool IsItemChecked(int position) => checkedItems.Contains(position);
    }

    public interface IExpandableListAdapter
    {
        int GroupCount { get; }
        int GetChildrenCount(int groupPosition);
    }

    public class ExpandableListView : ListView
    {
        readonly HashSet<int> expanded = new HashSet<int>();
        public ExpandableListView(Context context) : base(context) { }
        public ExpandableListView(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public IExpandableListAdapter ExpandableListAdapter { get; private set; }
        public virtual void SetAdapter(IExpandableListAdapter adapter) { ExpandableListAdapter = adapter; }
        public bool IsGroupExpanded(int groupPosition) => expanded.Contains(groupPosition);
        public bool ExpandGroup(int groupPosition) { if (!expanded.Add(groupPosition)) return false; GroupExpand?.Invoke(this, new GroupExpandEventArgs(groupPosition)); return true; }
        public bool CollapseGroup(int groupPosition) { if (!expanded.Remove(groupPosition)) return false; GroupCollapse?.Invoke(this, new GroupCollapseEventArgs(groupPosition)); return true; }
        /// <summary>A tap on a group row: handlers may consume it, otherwise the group opens or closes.</summary>
        public bool PerformGroupClick(int groupPosition)
        {
            // The id passed is the group position, not an id from the adapter as in Android.
            var args = new GroupClickEventArgs(this, null, groupPosition, groupPosition);
            GroupClick?.Invoke(this, args);
            if (GroupClick != null && args.Handled) return true;
            if (IsGroupExpanded(groupPosition)) CollapseGroup(groupPosition); else ExpandGroup(groupPosition);
            return true;
        }
        public bool PerformChildClick(int groupPosition, int childPosition)
        {
            var args = new ChildClickEventArgs(this, null, groupPosition, childPosition, childPosition);
            ChildClick?.Invoke(this, args);
            return args.Handled;
        }
        public event EventHandler<GroupClickEventArgs> GroupClick;
        public event EventHandler<ChildClickEventArgs> ChildClick;
        public event EventHandler<GroupExpandEventArgs> GroupExpand;
        public event EventHandler<GroupCollapseEventArgs> GroupCollapse;

        public class GroupClickEventArgs : EventArgs
        {
            public GroupClickEventArgs(ExpandableListView parent, View clickedView, int groupPosition, long id) { Parent = parent; ClickedView = clickedView; GroupPosition = groupPosition; Id = id; }
            public ExpandableListView Parent { get; } public View ClickedView { get; } public int GroupPosition { get; } public long Id { get; }
            public bool Handled { get; set; }
        }
        public class ChildClickEventArgs : EventArgs
        {
            public ChildClickEventArgs(ExpandableListView parent, View clickedView, int groupPosition, int childPosition, long id) { Parent = parent; ClickedView = clickedView; GroupPosition = groupPosition; ChildPosition = childPosition; Id = id; }
            public ExpandableListView Parent { get; } public View ClickedView { get; } public int GroupPosition { get; } public int ChildPosition { get; } public long Id { get; }
            public bool Handled { get; set; }
        }
        public class GroupExpandEventArgs : EventArgs { public GroupExpandEventArgs(int groupPosition) { GroupPosition = groupPosition; } public int GroupPosition { get; } }
        public class GroupCollapseEventArgs : EventArgs { public GroupCollapseEventArgs(int groupPosition) { GroupPosition = groupPosition; } public int GroupPosition { get; } }
    }

    public class Spinner : AdapterView
    {
        public Spinner(Context context) : base(context) { }
        public Spinner(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public int SelectedItemPosition { get; set; }
    }

    public class PopupMenu : Java.Lang.Object
    {
        public PopupMenu(Context context, View anchor) { Anchor = anchor; }
        public View Anchor { get; }
        public IMenu Menu { get; } = new StandInMenu();
        public MenuInflater MenuInflater { get; } = new MenuInflater();
        public bool IsShowing { get; private set; }
        public void Show() { IsShowing = true; }
        public void Dismiss() { IsShowing = false; }
        /// <summary>The user's choice of an item of the shown menu.</summary>
        public void PerformItemClick(IMenuItem item) { IsShowing = false; MenuItemClick?.Invoke(this, new MenuItemClickEventArgs(true, item)); }
        public event EventHandler<MenuItemClickEventArgs> MenuItemClick;
        public class MenuItemClickEventArgs : EventArgs
        {
            public MenuItemClickEventArgs(bool handled, IMenuItem item) { Handled = handled; Item = item; }
            public bool Handled { get; set; }
            public IMenuItem Item { get; }
        }
    }

    public enum ToastLength { Short = 0, Long = 1 }

    public class Toast : Java.Lang.Object
    {
        public static List<string> Shown { get; } = new List<string>();
        public string Text { get; private set; }
        public static Toast MakeText(Context context, string text, ToastLength duration) => new Toast { Text = text };
        public static Toast MakeText(Context context, int resId, ToastLength duration) => new Toast { Text = context.GetString(resId) };
        /// <summary>
        /// Show records the text in the static Shown list instead of displaying anything.
        /// </summary>
        public void Show() { lock (Shown) Shown.Add(Text); }
    }

    public class ViewAnimator : FrameLayout
    {
        public ViewAnimator(Context context) : base(context) { }
        public ViewAnimator(Context context, IAttributeSet attrs) : base(context, attrs) { }
        /// <summary>
        /// DisplayedChild keeps any value set, where Android wraps an index past the last child to
        /// 0 and one below 0 to the last; with no children ShowNext and ShowPrevious count up or
        /// down without bound.
        /// </summary>
        public int DisplayedChild { get; set; }
        public Android.Views.Animations.Animation InAnimation { get; set; }
        public Android.Views.Animations.Animation OutAnimation { get; set; }
        public void ShowNext() { if (ChildCount > 0) DisplayedChild = (DisplayedChild + 1) % ChildCount; else DisplayedChild++; }
        public void ShowPrevious() { if (ChildCount > 0) DisplayedChild = (DisplayedChild - 1 + ChildCount) % ChildCount; else DisplayedChild--; }
    }

    public class Toolbar : ViewGroup
    {
        // the navigation (up) button, kept in the field of that name as Android's toolbar does
        private View mNavButtonView;
        public Toolbar(Context context) : base(context) { mNavButtonView = new ImageButton(context); AddView(mNavButtonView); }
        public Toolbar(Context context, IAttributeSet attrs) : base(context, attrs) { mNavButtonView = new ImageButton(context); AddView(mNavButtonView); }
        public string Title { get; set; }
    }

    public class ViewSwitcher : ViewAnimator
    {
        public ViewSwitcher(Context context) : base(context) { }
        public ViewSwitcher(Context context, IAttributeSet attrs) : base(context, attrs) { }
    }
}
