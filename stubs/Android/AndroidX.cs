// Stands in for the AndroidX libraries (AppCompat, Fragment, RecyclerView, ViewPager/ViewPager2, Core, CardView,
// ConstraintLayout, CoordinatorLayout, DrawerLayout, SwipeRefreshLayout): plain views and a fragment manager that runs
// each fragment's lifecycle on commit (OnCreate, OnCreateView, OnViewCreated, OnActivityCreated, then OnStart and
// OnResume as far as its activity has gone); the activity's start, resume, pause and stop reach its fragments.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace AndroidX.Fragment.App
{
    public class FragmentActivity : Activity
    {
        FragmentManager fragments;
        public FragmentManager SupportFragmentManager => fragments ??= new FragmentManager(this, null);
        // as Android does, the activity's start, resume (once its own has run), pause and stop reach its fragments
        protected override void OnStart() { base.OnStart(); SupportFragmentManager.MoveTo(1); }
        protected override void OnPostResume() { base.OnPostResume(); SupportFragmentManager.MoveTo(2); }
        protected override void OnPause() { SupportFragmentManager.MoveTo(1); base.OnPause(); }
        protected override void OnStop() { SupportFragmentManager.MoveTo(0); base.OnStop(); }
        // the activity's fragments are destroyed with it
        protected override void OnDestroy()
        {
            foreach (var fragment in SupportFragmentManager.Fragments) SupportFragmentManager.RemoveFragment(fragment);
            base.OnDestroy();
        }
        public override void OnBackPressed()
        {
            if (SupportFragmentManager.PopBackStackImmediate()) return;
            base.OnBackPressed();
        }
    }

    public class Fragment : Java.Lang.Object
    {
        FragmentManager children;
        public Fragment() { }
        public FragmentActivity Activity { get; internal set; }
        public Context Context => Activity;
        public View View { get; internal set; }
        public Android.Content.Res.Resources Resources => (Activity ?? Android.App.Application.Context).Resources;
        public Bundle Arguments { get; set; }
        public string Tag { get; internal set; }
        public int Id { get; internal set; }
        public bool IsAdded => Activity != null && !IsRemoved;
        internal bool IsRemoved;
        // 0 stopped, 1 started, 2 resumed
        internal int State;
        public bool IsHidden { get; internal set; }
        public bool IsVisible => IsAdded && !IsHidden && View != null;
        public bool HasOptionsMenu { get; private set; }
        public FragmentManager FragmentManager { get; internal set; }
        public FragmentManager ParentFragmentManager => FragmentManager;
        public FragmentManager ChildFragmentManager => children ??= new FragmentManager(Activity, this);
        public LayoutInflater LayoutInflater => new LayoutInflater(Activity);
        public void SetHasOptionsMenu(bool hasMenu) { HasOptionsMenu = hasMenu; }
        /// <summary>
        /// Throws Java.Lang.IllegalArgumentException, where AndroidX throws IllegalStateException
        /// for a fragment that is not attached.
        /// </summary>
        public FragmentActivity RequireActivity() => Activity ?? throw new Java.Lang.IllegalArgumentException("Fragment not attached to an activity.");
        public Context RequireContext() => RequireActivity();
        public string GetString(int resId) => Resources.GetString(resId);
        public void StartActivity(Intent intent) => RequireActivity().StartActivity(intent);
        public void StartActivityForResult(Intent intent, int requestCode) => RequireActivity().StartActivityForResult(intent, requestCode);

        public virtual void OnAttach(Context context) { }
        public virtual void OnCreate(Bundle savedInstanceState) { }
        public virtual View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState) => null;
        public virtual void OnViewCreated(View view, Bundle savedInstanceState) { }
        public virtual void OnActivityCreated(Bundle savedInstanceState) { }
        public virtual void OnStart() { }
        public virtual void OnResume() { }
        public virtual void OnPause() { }
        public virtual void OnStop() { }
        public virtual void OnDestroyView() { }
        public virtual void OnDestroy() { }
        public virtual void OnDetach() { }
        public virtual void OnHiddenChanged(bool hidden) { }
        public virtual void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater) { }
        public virtual bool OnOptionsItemSelected(IMenuItem item) => false;
        public virtual void OnActivityResult(int requestCode, int resultCode, Intent data) { }
        public virtual void OnRequestPermissionsResult(int requestCode, string[] permissions, Android.Content.PM.Permission[] grantResults) { }
    }

    public class DialogFragment : Fragment
    {
        public void Show(FragmentManager manager, string tag) => manager.BeginTransaction().Add(0, this, tag).Commit();
        public void Dismiss() => FragmentManager?.BeginTransaction().Remove(this).Commit();
    }

    public class FragmentManager : Java.Lang.Object
    {
        readonly FragmentActivity activity;
        readonly Fragment parent;
        readonly List<Fragment> added = new List<Fragment>();
        readonly Stack<List<Action>> backStack = new Stack<List<Action>>();
        // the state of the activity it belongs to: a fragment committed is brought up to it
        int state;
        internal FragmentManager(FragmentActivity activity, Fragment parent) { this.activity = activity; this.parent = parent; }
        public IList<Fragment> Fragments => added.ToList();
        public int BackStackEntryCount => backStack.Count;
        public FragmentTransaction BeginTransaction() => new FragmentTransaction(this);
        public Fragment FindFragmentByTag(string tag) => added.LastOrDefault(f => f.Tag == tag);
        public Fragment FindFragmentById(int id) => added.LastOrDefault(f => f.Id == id);
        /// <summary>
        /// Always true: here Commit and PopBackStack run their work at once, whereas AndroidX
        /// schedules transactions and back-stack pops on the main thread and this call runs them.
        /// </summary>
        public bool ExecutePendingTransactions() => true;
        public void PopBackStack() => PopBackStackImmediate();
        public bool PopBackStackImmediate()
        {
            if (backStack.Count == 0) return false;
            foreach (var undo in backStack.Pop().AsEnumerable().Reverse()) undo();
            return true;
        }

        internal void AddFragment(int containerId, Fragment fragment, string tag)
        {
            fragment.Activity = activity;
            fragment.FragmentManager = this;
            fragment.Tag = tag;
            fragment.Id = containerId;
            fragment.IsRemoved = false;
            added.Add(fragment);
            fragment.OnAttach(activity);
            fragment.OnCreate(fragment.Arguments);
            var container = containerId == 0 ? null : (parent?.View as ViewGroup)?.FindViewById<ViewGroup>(containerId) ?? activity?.FindViewById<ViewGroup>(containerId);
            var view = fragment.OnCreateView(new LayoutInflater(activity), container, null);
            fragment.View = view;
            if (view != null)
            {
                container?.AddView(view);
                fragment.OnViewCreated(view, null);
            }
            fragment.OnActivityCreated(null);
            Move(fragment, parent?.State ?? state);
        }

        /// <summary>The fragments (and theirs) started, resumed, paused or stopped to the state given, each step once.</summary>
        internal void MoveTo(int state)
        {
            this.state = state;
            foreach (var fragment in Fragments) Move(fragment, state);
        }

        static void Move(Fragment fragment, int state)
        {
            if (state < fragment.State) fragment.ChildFragmentManager.MoveTo(state);
            if (fragment.State < 1 && state >= 1) fragment.OnStart();
            if (fragment.State < 2 && state == 2) fragment.OnResume();
            if (fragment.State == 2 && state < 2) fragment.OnPause();
            if (fragment.State > 0 && state == 0) fragment.OnStop();
            var before = fragment.State;
            fragment.State = state;
            if (state > before) fragment.ChildFragmentManager.MoveTo(state);
        }

        internal void RemoveFragment(Fragment fragment)
        {
            if (!added.Remove(fragment)) return;
            foreach (var child in fragment.ChildFragmentManager.Fragments) fragment.ChildFragmentManager.RemoveFragment(child);
            Move(fragment, 0);
            if (fragment.View != null) (fragment.View.Parent as ViewGroup)?.RemoveView(fragment.View);
            fragment.OnDestroyView();
            fragment.View = null;
            fragment.OnDestroy();
            fragment.OnDetach();
            fragment.IsRemoved = true;
        }

        internal void SetHidden(Fragment fragment, bool hidden)
        {
            if (fragment.IsHidden == hidden) return;
            fragment.IsHidden = hidden;
            if (fragment.View != null) fragment.View.Visibility = hidden ? ViewStates.Gone : ViewStates.Visible;
            fragment.OnHiddenChanged(hidden);
        }

        internal void Run(List<(Action Do, Action Undo)> ops, bool addToBackStack)
        {
            foreach (var op in ops) op.Do();
            if (addToBackStack) backStack.Push(ops.Select(o => o.Undo).ToList());
        }
    }

    public class FragmentTransaction : Java.Lang.Object
    {
        readonly FragmentManager manager;
        readonly List<(Action Do, Action Undo)> ops = new List<(Action, Action)>();
        bool addToBackStack;
        internal FragmentTransaction(FragmentManager manager) { this.manager = manager; }
        public FragmentTransaction Add(int containerViewId, Fragment fragment, string tag)
        {
            ops.Add((() => manager.AddFragment(containerViewId, fragment, tag), () => manager.RemoveFragment(fragment)));
            return this;
        }
        public FragmentTransaction Add(int containerViewId, Fragment fragment) => Add(containerViewId, fragment, null);
        public FragmentTransaction Replace(int containerViewId, Fragment fragment, string tag)
        {
            List<Fragment> replaced = null;
            ops.Add((() =>
            {
                replaced = manager.Fragments.Where(f => f.Id == containerViewId).ToList();
                foreach (var f in replaced) manager.RemoveFragment(f);
                manager.AddFragment(containerViewId, fragment, tag);
            }, () =>
            {
                manager.RemoveFragment(fragment);
                foreach (var f in replaced) manager.AddFragment(containerViewId, f, f.Tag);
            }));
            return this;
        }
        public FragmentTransaction Replace(int containerViewId, Fragment fragment) => Replace(containerViewId, fragment, null);
        public FragmentTransaction Remove(Fragment fragment)
        {
            int id = fragment.Id; string tag = fragment.Tag;
            ops.Add((() => manager.RemoveFragment(fragment), () => manager.AddFragment(id, fragment, tag)));
            return this;
        }
        public FragmentTransaction Hide(Fragment fragment) { ops.Add((() => manager.SetHidden(fragment, true), () => manager.SetHidden(fragment, false))); return this; }
        public FragmentTransaction Show(Fragment fragment) { ops.Add((() => manager.SetHidden(fragment, false), () => manager.SetHidden(fragment, true))); return this; }
        public FragmentTransaction AddToBackStack(string name) { addToBackStack = true; return this; }
        /// <summary>
        /// Animations and transitions are ignored here; the ops run without any.
        /// </summary>
        public FragmentTransaction SetCustomAnimations(int enter, int exit) => this;
        public FragmentTransaction SetCustomAnimations(int enter, int exit, int popEnter, int popExit) => this;
        public FragmentTransaction SetTransition(int transit) => this;
        /// <summary>
        /// The ops run at once during Commit, not later on the main thread as in AndroidX, and 0 is
        /// returned even when AddToBackStack was called, whereas AndroidX returns the back-stack
        /// entry's id or a negative number.
        /// </summary>
        public int Commit() { manager.Run(ops, addToBackStack); return 0; }
        public int CommitAllowingStateLoss() => Commit();
        /// <summary>
        /// Unlike AndroidX, which throws when AddToBackStack was called before CommitNow, this runs
        /// the transaction and pushes it on the back stack.
        /// </summary>
        public void CommitNow() => Commit();
    }

    /// <summary>Pages that are fragments: a page the pager asks for is added to the pager's container.</summary>
    public abstract class FragmentPagerAdapter : AndroidX.ViewPager.Widget.PagerAdapter
    {
        readonly FragmentManager manager;
        protected FragmentPagerAdapter(FragmentManager fm) { manager = fm; }
        /// <summary>
        /// The behavior argument is ignored.
        /// </summary>
        protected FragmentPagerAdapter(FragmentManager fm, int behavior) { manager = fm; }
        public abstract Fragment GetItem(int position);
        public override Java.Lang.Object InstantiateItem(ViewGroup container, int position)
        {
            var tag = "android:switcher:" + container.Id + ":" + position;
            var fragment = manager.FindFragmentByTag(tag);
            if (fragment != null) return fragment;
            fragment = GetItem(position);
            manager.BeginTransaction().Add(container.Id, fragment, tag).Commit();
            return fragment;
        }
    }

    public abstract class FragmentStatePagerAdapter : FragmentPagerAdapter
    {
        protected FragmentStatePagerAdapter(FragmentManager fm) : base(fm) { }
    }
}

namespace AndroidX.AppCompat.App
{
    public class AppCompatActivity : AndroidX.Fragment.App.FragmentActivity
    {
        public ActionBar SupportActionBar { get; private set; }
        /// <summary>
        /// The toolbar is ignored: a new ActionBar is made whose Title and settings do not reach
        /// the toolbar, and its methods do nothing.
        /// </summary>
        public void SetSupportActionBar(AndroidX.AppCompat.Widget.Toolbar toolbar) { SupportActionBar = new ActionBar(); }
    }

    public class ActionBar : Java.Lang.Object
    {
        public string Title { get; set; }
        public void SetDisplayHomeAsUpEnabled(bool showHomeAsUp) { }
        public void SetHomeButtonEnabled(bool enabled) { }
        public void SetDisplayShowTitleEnabled(bool show) { }
        public void SetHomeAsUpIndicator(Drawable indicator) { }
    }

    public class AlertDialog : Dialog
    {
        public string Message { get; internal set; }
        public string PositiveText { get; internal set; }
        EventHandler<DialogClickEventArgs> positive;
        public bool Cancelable { get; internal set; } = true;
        /// <summary>The user's tap on the positive button.</summary>
        public void ClickPositive() { positive?.Invoke(this, new DialogClickEventArgs(-1)); Dismiss(); }

        public class Builder : Java.Lang.Object
        {
            readonly AlertDialog dialog = new AlertDialog();
            public Builder(Context context) { }
            public Builder SetMessage(string message) { dialog.Message = message; return this; }
            public Builder SetPositiveButton(string text, EventHandler<DialogClickEventArgs> handler) { dialog.PositiveText = text; dialog.positive = handler; return this; }
            public Builder SetCancelable(bool cancelable) { dialog.Cancelable = cancelable; return this; }
            /// <summary>
            /// Create and Show hand back the same dialog each time, unlike AndroidX, where each
            /// Create makes a new dialog.
            /// </summary>
            public AlertDialog Create() => dialog;
            public AlertDialog Show() { dialog.Show(); return dialog; }
        }
    }
}

namespace AndroidX.AppCompat.Graphics.Drawable
{
    public class DrawerArrowDrawable : Android.Graphics.Drawables.Drawable
    {
        public DrawerArrowDrawable(Context context) { }
        public float BarThickness { get; set; }
        public float BarLength { get; set; }
        public float GapSize { get; set; }
        public float Progress { get; set; }
        public Color Color { get; set; }
    }
}

namespace AndroidX.AppCompat.Widget
{
    public class Toolbar : ViewGroup
    {
        public Toolbar(Context context) : base(context) { }
        public Toolbar(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public string Title { get; set; }
        public Drawable NavigationIcon { get; set; }
        public IMenu Menu { get; } = new Android.Views.StandInMenu();
    }

    public class SearchView : LinearLayout
    {
        string query = "";
        public SearchView(Context context) : base(context) { }
        public SearchView(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public string QueryHint { get; set; }
        public bool Iconified { get; set; } = true;
        public string Query => query;
        /// <summary>The user's typing in the search box.</summary>
        public void SetQuery(string text, bool submit)
        {
            query = text ?? "";
            QueryTextChange?.Invoke(this, new QueryTextChangeEventArgs(true, query));
        }
        public event EventHandler<QueryTextChangeEventArgs> QueryTextChange;
        public class QueryTextChangeEventArgs : EventArgs
        {
            public QueryTextChangeEventArgs(bool handled, string newText) { Handled = handled; NewText = newText; }
            public bool Handled { get; set; }
            public string NewText { get; }
        }
    }

    public class AppCompatEditText : EditText
    {
        public AppCompatEditText(Context context) : base(context) { }
        public AppCompatEditText(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public AppCompatEditText(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }
    }

    public class AppCompatTextView : TextView
    {
        public AppCompatTextView(Context context) : base(context) { }
        public AppCompatTextView(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public AppCompatTextView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }
    }

    public class AppCompatImageButton : ImageButton
    {
        public AppCompatImageButton(Context context) : base(context) { }
        public AppCompatImageButton(Context context, IAttributeSet attrs) : base(context, attrs) { }
    }

    public class AppCompatImageView : ImageView
    {
        public AppCompatImageView(Context context) : base(context) { }
        public AppCompatImageView(Context context, IAttributeSet attrs) : base(context, attrs) { }
    }

    public class SwitchCompat : CompoundButton
    {
        public SwitchCompat(Context context) : base(context) { }
        public SwitchCompat(Context context, IAttributeSet attrs) : base(context, attrs) { }
    }
}

namespace AndroidX.AppCompat
{
    public static class Resource
    {
        public static class Id
        {
            public const int search_button = 2131296900, search_close_btn = 2131296901, search_mag_icon = 2131296904, search_src_text = 2131296907;
        }
    }
}

namespace AndroidX.CardView.Widget
{
    public class CardView : FrameLayout
    {
        public CardView(Context context) : base(context) { }
        public CardView(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public float CardElevation { get; set; }
        public float Radius { get; set; }
        public int CardBackgroundColor { get; private set; }
        public void SetCardBackgroundColor(int color) { CardBackgroundColor = color; }
    }
}

namespace AndroidX.ConstraintLayout.Widget
{
    public class ConstraintLayout : ViewGroup
    {
        public ConstraintLayout(Context context) : base(context) { }
        public ConstraintLayout(Context context, IAttributeSet attrs) : base(context, attrs) { }
    }
}

namespace AndroidX.CoordinatorLayout.Widget
{
    public class CoordinatorLayout : ViewGroup
    {
        public CoordinatorLayout(Context context) : base(context) { }
        public CoordinatorLayout(Context context, IAttributeSet attrs) : base(context, attrs) { }
    }
}

namespace AndroidX.DrawerLayout.Widget
{
    public class DrawerLayout : ViewGroup
    {
        readonly HashSet<int> open = new HashSet<int>();
        public DrawerLayout(Context context) : base(context) { }
        public DrawerLayout(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public void CloseDrawers() => open.Clear();
        /// <summary>
        /// Gravity values are kept as given keys, so Start and Left count as different drawers and
        /// no drawer view is looked up, whereas AndroidX resolves the gravity and throws when no
        /// drawer has it.
        /// </summary>
        public void OpenDrawer(int gravity) => open.Add(gravity);
        public void CloseDrawer(int gravity) => open.Remove(gravity);
        public bool IsDrawerOpen(int drawerGravity) => open.Contains(drawerGravity);
    }
}

namespace AndroidX.SwipeRefreshLayout.Widget
{
    public class SwipeRefreshLayout : ViewGroup
    {
        public SwipeRefreshLayout(Context context) : base(context) { }
        public SwipeRefreshLayout(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public bool Refreshing { get; set; }
        public int[] ColorSchemeResources { get; private set; }
        public void SetColorSchemeResources(params int[] colorResIds) { ColorSchemeResources = colorResIds; }
        public event EventHandler Refresh;
        public void PerformRefresh() { Refreshing = true; Refresh?.Invoke(this, EventArgs.Empty); }
    }
}

namespace AndroidX.Core.App
{
    public static class ActivityCompat
    {
        public static void RequestPermissions(Activity activity, string[] permissions, int requestCode) => activity.RequestPermissions(permissions, requestCode);
        /// <summary>
        /// Always false, whatever the user has answered before.
        /// </summary>
        public static bool ShouldShowRequestPermissionRationale(Activity activity, string permission) => false;
    }

    public class NotificationCompat : Java.Lang.Object
    {
        public const int PriorityDefault = 0, PriorityHigh = 1, PriorityLow = -1;

        public class Style : Java.Lang.Object { }
        public class BigTextStyle : Style
        {
            public string Text { get; private set; }
            public BigTextStyle BigText(string text) { Text = text; return this; }
        }

        public class Builder : Java.Lang.Object
        {
            readonly Notification notification = new Notification();
            public Builder(Context context, string channelId) { notification.ChannelId = channelId; }
            /// <summary>
            /// The small icon, priority, style and auto-cancel are ignored, and Build returns the
            /// same Notification each time, unlike AndroidX.
            /// </summary>
            public Builder SetSmallIcon(int icon) => this;
            public Builder SetContentTitle(string title) { notification.Title = title; return this; }
            public Builder SetContentText(string text) { notification.Text = text; return this; }
            public Builder SetPriority(int priority) => this;
            public Builder SetContentIntent(PendingIntent intent) { notification.ContentIntent = intent; return this; }
            public Builder SetStyle(Style style) => this;
            public Builder SetAutoCancel(bool autoCancel) => this;
            public Notification Build() => notification;
        }
    }

    public class NotificationManagerCompat : Java.Lang.Object
    {
        static readonly NotificationManagerCompat shared = new NotificationManagerCompat();
        /// <summary>
        /// Every context gets one shared instance, so Shown gathers the notifications of all
        /// callers.
        /// </summary>
        public static NotificationManagerCompat From(Context context) => shared;
        /// <summary>The notifications the device shows, by id.</summary>
        public Dictionary<int, Notification> Shown { get; } = new Dictionary<int, Notification>();
        /// <summary>
        /// Always true here.
        /// </summary>
        public bool AreNotificationsEnabled() => true;
        public void Notify(int id, Notification notification) { lock (Shown) Shown[id] = notification; }
        public void Cancel(int id) { lock (Shown) Shown.Remove(id); }
    }
}

namespace AndroidX.Core.Content
{
    public static class ContextCompat
    {
        public static Android.Content.PM.Permission CheckSelfPermission(Context context, string permission) => ActivityThread.PermissionAnswer;
        /// <summary>
        /// Black for any id, since no resources are read.
        /// </summary>
        public static int GetColor(Context context, int id) => Color.Black;
        /// <summary>
        /// A blank Drawable for any id, since no resources are read.
        /// </summary>
        public static Drawable GetDrawable(Context context, int id) => new Drawable();
    }

    public class FileProvider : Java.Lang.Object
    {
        // on this machine a content uri names the file itself
        public static Android.Net.Uri GetUriForFile(Context context, string authority, Java.IO.File file) => Android.Net.Uri.FromFile(file);
    }
}

namespace AndroidX.Core.Graphics.Drawable
{
    public static class DrawableCompat
    {
        public static Android.Graphics.Drawables.Drawable Wrap(Android.Graphics.Drawables.Drawable drawable) => drawable;
        public static void SetTint(Android.Graphics.Drawables.Drawable drawable, int tint) => drawable.SetTint(tint);
    }
}

namespace AndroidX.Core.Text
{
    public static class HtmlCompat
    {
        public const int FromHtmlModeCompact = 63, FromHtmlModeLegacy = 0;
        public static Android.Text.ISpanned FromHtml(string source, int flags)
        {
            // Only br tags become line breaks; every other tag is removed with its formatting and
            // the flags are ignored, whereas Android turns paragraphs and block tags into line
            // breaks and keeps styles as spans.
            var text = System.Text.RegularExpressions.Regex.Replace(source ?? "", @"<br\s*/?>", "\n", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            text = System.Text.RegularExpressions.Regex.Replace(text, "<[^>]+>", "");
            return new Android.Text.SpannedString(System.Net.WebUtility.HtmlDecode(text));
        }
    }
}

namespace AndroidX.Core.View
{
    public static class ViewCompat
    {
        public static void SetElevation(Android.Views.View view, float elevation) { view.Elevation = elevation; }
    }
}

namespace AndroidX.Core.Widget
{
    public class NestedScrollView : ScrollView
    {
        public NestedScrollView(Context context) : base(context) { }
        public NestedScrollView(Context context, IAttributeSet attrs) : base(context, attrs) { }
    }
}

namespace AndroidX.ViewPager.Widget
{
    public abstract class PagerAdapter : Java.Lang.Object
    {
        public abstract int Count { get; }
        public virtual Java.Lang.ICharSequence GetPageTitleFormatted(int position) => null;
        public virtual Java.Lang.Object InstantiateItem(ViewGroup container, int position) => null;
        public void NotifyDataSetChanged() { }
    }

    public class ViewPager : ViewGroup
    {
        int current;
        public ViewPager(Context context) : base(context) { }
        public ViewPager(Context context, IAttributeSet attrs) : base(context, attrs) { }
        PagerAdapter adapter;
        // every page is on hand here (there is no scrolling): setting the adapter instantiates them all
        public PagerAdapter Adapter
        {
            get => adapter;
            set { adapter = value; for (int i = 0; i < (value?.Count ?? 0); i++) value.InstantiateItem(this, i); }
        }
        public int OffscreenPageLimit { get; set; }
        public int CurrentItem { get => current; set => SetCurrentItem(value, true); }
        public void SetCurrentItem(int item, bool smoothScroll)
        {
            // No clamping to the adapter's Count as in AndroidX; an item equal to the current one
            // raises no PageSelected.
            if (current == item) return;
            current = item;
            PageSelected?.Invoke(this, new PageSelectedEventArgs(item));
        }
        public void SetPageTransformer(bool reverseDrawingOrder, IPageTransformer transformer) { }
        public event EventHandler<PageSelectedEventArgs> PageSelected;
        public class PageSelectedEventArgs : EventArgs { public PageSelectedEventArgs(int position) { Position = position; } public int Position { get; } }
        public interface IPageTransformer { void TransformPage(Android.Views.View page, float position); }
    }
}

namespace AndroidX.ViewPager2.Widget
{
    public class ViewPager2 : ViewGroup
    {
        readonly List<OnPageChangeCallback> callbacks = new List<OnPageChangeCallback>();
        int current;
        public ViewPager2(Context context) : base(context) { }
        public ViewPager2(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public int OffscreenPageLimit { get; set; }
        public IPageTransformer PageTransformer { get; private set; }
        public int CurrentItem { get => current; set => SetCurrentItem(value, true); }
        /// <summary>
        /// OnPageSelected is called even when the item is already current and with no clamping to
        /// the adapter's item count, unlike AndroidX's ViewPager2; OnPageScrolled and
        /// OnPageScrollStateChanged are never called here.
        /// </summary>
        public void SetCurrentItem(int item, bool smoothScroll) { current = item; foreach (var c in callbacks.ToList()) c.OnPageSelected(item); }
        public void SetPageTransformer(IPageTransformer transformer) { PageTransformer = transformer; }
        public void RegisterOnPageChangeCallback(OnPageChangeCallback callback) => callbacks.Add(callback);
        public void UnregisterOnPageChangeCallback(OnPageChangeCallback callback) => callbacks.Remove(callback);
        public AndroidX.RecyclerView.Widget.RecyclerView.Adapter Adapter { get; set; }

        public abstract class OnPageChangeCallback : Java.Lang.Object
        {
            public virtual void OnPageSelected(int position) { }
            public virtual void OnPageScrolled(int position, float positionOffset, int positionOffsetPixels) { }
            public virtual void OnPageScrollStateChanged(int state) { }
        }
        public interface IPageTransformer { void TransformPage(Android.Views.View page, float position); }
    }
}
