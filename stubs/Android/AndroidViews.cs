// Stands in for Android.Views, Android.Views.Animations, Android.Animation and Android.Text of Mono.Android.
// Views are plain objects: properties hold what is set, events are C# events, FindViewById makes a view of the
// requested type per id on first use and keeps it, animations end at once; Post lays out a view that has no size
// yet to the screen's size (DisplayMetrics) before it runs the work.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Util;

namespace Android.Views
{
    public enum ViewStates { Visible = 0, Invisible = 4, Gone = 8 }
    [Flags]
    public enum GravityFlags { NoGravity = 0, Start = 0x800003, Center = 0x11, CenterVertical = 0x10, CenterHorizontal = 0x1, Top = 0x30, Bottom = 0x50, Left = 0x3, Right = 0x5, End = 0x800005 }
    [Flags]
    public enum SoftInput { AdjustResize = 0x10, AdjustPan = 0x20, StateHidden = 0x2, StateAlwaysHidden = 0x3 }
    public enum SurfaceOrientation { Rotation0 = 0, Rotation90 = 1, Rotation180 = 2, Rotation270 = 3 }
    [Flags]
    public enum WindowManagerFlags { Secure = 0x2000, KeepScreenOn = 0x80, Fullscreen = 0x400, TranslucentStatus = 0x4000000, DrawsSystemBarBackgrounds = unchecked((int)0x80000000) }
    public enum MotionEventActions { Down = 0, Up = 1, Move = 2, Cancel = 3 }

    public class View : Java.Lang.Object
    {
        readonly Dictionary<int, View> views = new Dictionary<int, View>();
        ViewTreeObserver observer;
        public View(Context context) { Context = context; }
        public View(Context context, IAttributeSet attrs) { Context = context; }
        public View(Context context, IAttributeSet attrs, int defStyleAttr) { Context = context; }
        public View(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) { Context = context; }
        public View(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) { }

        internal static View Create(Type type, Context context, int id)
        {
            View view = null;
            foreach (var args in new[] { new object[] { context }, new object[] { context, null } })
            {
                var ctor = type.GetConstructors(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                    .FirstOrDefault(c => c.GetParameters().Length == args.Length && typeof(Context).IsAssignableFrom(c.GetParameters()[0].ParameterType)
                        && (args.Length == 1 || typeof(IAttributeSet).IsAssignableFrom(c.GetParameters()[1].ParameterType)));
                if (ctor != null) { view = (View)ctor.Invoke(args); break; }
            }
            view ??= (View)Activator.CreateInstance(type, true);
            view.Context ??= context;
            view.Id = id;
            return view;
        }

        public Context Context { get; private set; }
        public IViewParent Parent { get; internal set; }
        public int Id { get; set; }
        public Java.Lang.Object Tag { get; set; }
        // the background a view's theme gives it (no colour of its own) until one is set
        public Drawable Background { get; set; } = new Drawable();
        public ViewStates Visibility { get; set; }
        public float Alpha { get; set; } = 1;
        public float ScaleX { get; set; } = 1;
        public float ScaleY { get; set; } = 1;
        public float Rotation { get; set; }
        public float RotationY { get; set; }
        public float TranslationX { get; set; }
        public float TranslationY { get; set; }
        public float Elevation { get; set; }
        public int Width { get; set; }
        public int Height { get; set; }
        public int MeasuredWidth => Width;
        public int MeasuredHeight => Height;
        public int Left { get; set; }
        public int Top { get; set; }
        public int PaddingTop { get; private set; }
        public int PaddingBottom { get; private set; }
        public int PaddingLeft { get; private set; }
        public int PaddingRight { get; private set; }
        public ViewGroup.LayoutParams LayoutParameters { get; set; } = new ViewGroup.MarginLayoutParams(-1, -2);
        public bool Clickable { get; set; }
        public bool Focusable { get; set; }
        public bool Enabled { get; set; } = true;
        public bool Selected { get; set; }
        public bool HasFocus { get; private set; }
        public ViewOutlineProvider OutlineProvider { get; set; }
        public bool ClipToOutline { get; set; }
        public Android.Content.Res.Resources Resources => Context?.Resources;
        public ViewTreeObserver ViewTreeObserver => observer ??= new ViewTreeObserver();
        public View RootView => Parent is View p ? p.RootView : this;
        public bool IsShown => Visibility == ViewStates.Visible;
        public bool IsAttachedToWindow { get; private set; } = true;

        public ViewPropertyAnimator Animate() => new ViewPropertyAnimator(this);
        public T FindViewById<T>(int id) where T : View => (T)FindViewById(id, typeof(T));
        public View FindViewById(int id) => FindViewById(id, typeof(View));
        internal View FindViewById(int id, Type type)
        {
            if (id == Id && type.IsInstanceOfType(this)) return this;
            if (views.TryGetValue(id, out var view) && type.IsInstanceOfType(view)) return view;
            view = Create(type, Context, id);
            view.Parent = this as IViewParent;
            views[id] = view;
            return view;
        }
        public View FindViewWithTag(Java.Lang.Object tag) => views.Values.FirstOrDefault(v => v.Tag?.ToString() == tag?.ToString());
        public void RequestLayout() { }
        public void Invalidate() { }
        public void StartAnimation(Android.Views.Animations.Animation animation) => animation.Run();
        public void ClearAnimation() { }
        public void SetBackgroundColor(Color color) { Background = new ColorDrawable(color); }
        public void SetBackgroundResource(int resid) { BackgroundResource = resid; }
        public int BackgroundResource { get; private set; }
        public void SetBackgroundDrawable(Drawable d) { Background = d; }
        public void SetPadding(int left, int top, int right, int bottom) { PaddingLeft = left; PaddingTop = top; PaddingRight = right; PaddingBottom = bottom; }
        public IOnClickListener ClickListener { get; private set; }
        public IOnTouchListener TouchListener { get; private set; }
        public void SetOnClickListener(IOnClickListener l) { ClickListener = l; Clickable = true; }
        public void SetOnLongClickListener(IOnLongClickListener l) { LongClickListener = l; }
        public IOnLongClickListener LongClickListener { get; private set; }
        public void SetOnTouchListener(IOnTouchListener l) { TouchListener = l; }
        public bool Post(Action action)
        {
            // posted work runs after the first layout pass: a view not laid out yet gets the screen's size first
            if (Width == 0 && Height == 0) { var m = Android.App.Application.Context.Resources.DisplayMetrics; Layout(0, 0, m.WidthPixels, m.HeightPixels); }
            action(); return true;
        }
        public bool PostDelayed(Action action, long delayMillis) { System.Threading.Tasks.Task.Delay((int)delayMillis).ContinueWith(_ => action()); return true; }
        public bool RequestFocus() { HasFocus = true; return true; }
        public void ClearFocus() { HasFocus = false; }
        public void SetCameraDistance(float distance) { }
        public void GetLocationOnScreen(int[] location) { location[0] = Left; location[1] = Top; }
        public static View Inflate(Context context, int resource, ViewGroup root) { var v = new LinearLayout_(context) { LayoutId = resource }; root?.AddView(v); return v; }

        protected virtual void OnAttachedToWindow() { }
        protected virtual void OnDetachedFromWindow() { }
        public virtual bool OnTouchEvent(MotionEvent e) => false;
        protected virtual void OnDraw(Canvas canvas) { }
        protected virtual void OnSizeChanged(int w, int h, int oldw, int oldh) { }
        protected virtual void OnMeasure(int widthMeasureSpec, int heightMeasureSpec) { }
        protected virtual void OnLayout(bool changed, int left, int top, int right, int bottom) { }
        internal void AttachToWindow() { IsAttachedToWindow = true; OnAttachedToWindow(); }

        public event EventHandler Click;
        public event EventHandler<LongClickEventArgs> LongClick;
        public event EventHandler<LayoutChangeEventArgs> LayoutChange;
        public event EventHandler<TouchEventArgs> Touch;
        public event EventHandler<FocusChangeEventArgs> FocusChange;

        /// <summary>A tap on the view, as the touch screen gives it.</summary>
        public virtual bool PerformClick()
        {
            if (!Enabled) return false;
            ClickListener?.OnClick(this);
            Click?.Invoke(this, EventArgs.Empty);
            return ClickListener != null || Click != null;
        }
        public bool PerformLongClick()
        {
            var args = new LongClickEventArgs(true);
            LongClick?.Invoke(this, args);
            return (LongClickListener?.OnLongClick(this) ?? false) || (LongClick != null && args.Handled);
        }
        public void Layout(int l, int t, int r, int b)
        {
            int ol = Left, ot = Top, or = Left + Width, ob = Top + Height;
            Left = l; Top = t; Width = r - l; Height = b - t;
            if (Width != or - ol || Height != ob - ot) OnSizeChanged(Width, Height, or - ol, ob - ot);
            OnLayout(true, l, t, r, b);
            LayoutChange?.Invoke(this, new LayoutChangeEventArgs(l, t, r, b, ol, ot, or, ob));
            observer?.DispatchGlobalLayout();
        }
        public bool DispatchTouch(MotionEvent e)
        {
            var args = new TouchEventArgs(false, e);
            Touch?.Invoke(this, args);
            if (Touch != null && args.Handled) return true;
            if (TouchListener != null && TouchListener.OnTouch(this, e)) return true;
            return OnTouchEvent(e);
        }

        public interface IOnClickListener { void OnClick(View v); }
        public interface IOnLongClickListener { bool OnLongClick(View v); }
        public interface IOnTouchListener { bool OnTouch(View v, MotionEvent e); }

        public class LongClickEventArgs : EventArgs { public LongClickEventArgs(bool handled) { Handled = handled; } public bool Handled { get; set; } }
        public class FocusChangeEventArgs : EventArgs { public FocusChangeEventArgs(bool hasFocus) { HasFocus = hasFocus; } public bool HasFocus { get; } }
        public class TouchEventArgs : EventArgs
        {
            public TouchEventArgs(bool handled, MotionEvent e) { Handled = handled; Event = e; }
            public bool Handled { get; set; }
            public MotionEvent Event { get; }
        }
        public class LayoutChangeEventArgs : EventArgs
        {
            public LayoutChangeEventArgs(int left, int top, int right, int bottom, int oldLeft, int oldTop, int oldRight, int oldBottom)
            { Left = left; Top = top; Right = right; Bottom = bottom; OldLeft = oldLeft; OldTop = oldTop; OldRight = oldRight; OldBottom = oldBottom; }
            public int Left { get; } public int Top { get; } public int Right { get; } public int Bottom { get; }
            public int OldLeft { get; } public int OldTop { get; } public int OldRight { get; } public int OldBottom { get; }
        }
    }

    // the view an inflated layout gives when no layout file exists
    class LinearLayout_ : ViewGroup { public LinearLayout_(Context c) : base(c) { } public int LayoutId; }

    public interface IViewParent
    {
        IViewParent Parent { get; }
        void RequestDisallowInterceptTouchEvent(bool disallowIntercept);
    }

    public class ViewGroup : View, IViewParent
    {
        readonly List<View> children = new List<View>();
        public ViewGroup(Context context) : base(context) { }
        public ViewGroup(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public ViewGroup(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }
        public ViewGroup(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes) { }
        public ViewGroup(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer) { }
        IViewParent IViewParent.Parent => Parent;
        /// <summary>Whether a child asked to keep its touches (it scrolls its own content).</summary>
        public bool DisallowInterceptTouchEvent { get; private set; }
        public virtual void RequestDisallowInterceptTouchEvent(bool disallowIntercept) { DisallowInterceptTouchEvent = disallowIntercept; }
        public int ChildCount => children.Count;
        public View GetChildAt(int index) => index >= 0 && index < children.Count ? children[index] : null;
        public virtual void AddView(View child) => AddView(child, -1, child.LayoutParameters);
        public virtual void AddView(View child, int index) => AddView(child, index, child.LayoutParameters);
        public virtual void AddView(View child, LayoutParams lp) => AddView(child, -1, lp);
        public virtual void AddView(View child, int index, LayoutParams lp)
        {
            if (lp != null) child.LayoutParameters = lp;
            if (index < 0 || index > children.Count) children.Add(child); else children.Insert(index, child);
            child.Parent = this;
            ChildViewAdded?.Invoke(this, new ChildViewAddedEventArgs(this, child));
            child.AttachToWindow();
        }
        public virtual void RemoveView(View child) { children.Remove(child); child.Parent = null; }
        public virtual void RemoveAllViews() { foreach (var c in children) c.Parent = null; children.Clear(); }
        public event EventHandler<ChildViewAddedEventArgs> ChildViewAdded;

        public class ChildViewAddedEventArgs : EventArgs
        {
            public ChildViewAddedEventArgs(View parent, View child) { Parent = parent; Child = child; }
            public View Parent { get; }
            public View Child { get; }
        }

        public class LayoutParams : Java.Lang.Object
        {
            public const int MatchParent = -1, WrapContent = -2, FillParent = -1;
            public LayoutParams(int width, int height) { Width = width; Height = height; }
            public LayoutParams(LayoutParams source) { Width = source.Width; Height = source.Height; }
            public int Width { get; set; }
            public int Height { get; set; }
        }

        public class MarginLayoutParams : LayoutParams
        {
            public MarginLayoutParams(int width, int height) : base(width, height) { }
            public MarginLayoutParams(LayoutParams source) : base(source) { }
            public int TopMargin { get; set; }
            public int BottomMargin { get; set; }
            public int LeftMargin { get; set; }
            public int RightMargin { get; set; }
            public void SetMargins(int left, int top, int right, int bottom) { LeftMargin = left; TopMargin = top; RightMargin = right; BottomMargin = bottom; }
        }
    }

    public class LayoutInflater : Java.Lang.Object
    {
        readonly Context context;
        public LayoutInflater(Context context) { this.context = context; }
        public static LayoutInflater From(Context context) => new LayoutInflater(context);
        public Context Context => context;
        public View Inflate(int resource, ViewGroup root) => Inflate(resource, root, root != null);
        public View Inflate(int resource, ViewGroup root, bool attachToRoot)
        {
            var view = new LinearLayout_(context) { LayoutId = resource };
            if (attachToRoot) root?.AddView(view);
            return view;
        }
    }

    public interface IMenu
    {
        int Size();
        IMenuItem GetItem(int index);
        IMenuItem FindItem(int id);
        IMenuItem Add(int groupId, int itemId, int order, string title);
    }
    public interface ISubMenu : IMenu { }
    public interface IMenuItem
    {
        int ItemId { get; }
        bool HasSubMenu { get; }
        ISubMenu SubMenu { get; }
        View ActionView { get; }
        string TitleFormatted { get; }
        IMenuItem SetIcon(Drawable icon);
        IMenuItem SetVisible(bool visible);
        IMenuItem SetTitle(string title);
        bool IsVisible { get; }
    }

    /// <summary>A menu held in memory; a menu resource adds no items (no menu files here).</summary>
    public class StandInMenu : Java.Lang.Object, ISubMenu
    {
        readonly List<StandInMenuItem> items = new List<StandInMenuItem>();
        public int MenuResId { get; internal set; }
        public int Size() => items.Count;
        public IMenuItem GetItem(int index) => items[index];
        public IMenuItem FindItem(int id) => items.FirstOrDefault(i => i.ItemId == id);
        public IMenuItem Add(int groupId, int itemId, int order, string title) { var i = new StandInMenuItem(itemId, title); items.Add(i); return i; }
    }

    public class StandInMenuItem : Java.Lang.Object, IMenuItem
    {
        public StandInMenuItem(int id, string title) { ItemId = id; TitleFormatted = title; }
        public int ItemId { get; }
        public bool HasSubMenu => SubMenu != null;
        public ISubMenu SubMenu { get; set; }
        public View ActionView { get; set; }
        public string TitleFormatted { get; private set; }
        public Drawable Icon { get; private set; }
        public bool IsVisible { get; private set; } = true;
        public IMenuItem SetIcon(Drawable icon) { Icon = icon; return this; }
        public IMenuItem SetVisible(bool visible) { IsVisible = visible; return this; }
        public IMenuItem SetTitle(string title) { TitleFormatted = title; return this; }
    }

    public class MenuInflater : Java.Lang.Object
    {
        public void Inflate(int menuRes, IMenu menu) { if (menu is StandInMenu m) m.MenuResId = menuRes; }
    }

    public class MotionEvent : Java.Lang.Object
    {
        public MotionEvent(MotionEventActions action, float x, float y) { Action = action; this.x = x; this.y = y; }
        readonly float x, y;
        public float GetX() => x;
        public float GetY() => y;
        public float RawX => x;
        public float RawY => y;
        public MotionEventActions Action { get; }
        public MotionEventActions ActionMasked => Action;
        public int PointerCount => 1;
    }

    public class Display : Java.Lang.Object
    {
        public SurfaceOrientation Rotation { get; set; } = SurfaceOrientation.Rotation0;
        public void GetSize(Point size) { var m = Android.App.Application.Context.Resources.DisplayMetrics; size.X = m.WidthPixels; size.Y = m.HeightPixels; }
        public void GetMetrics(DisplayMetrics metrics) { var m = Android.App.Application.Context.Resources.DisplayMetrics; metrics.Density = m.Density; metrics.WidthPixels = m.WidthPixels; metrics.HeightPixels = m.HeightPixels; }
        public void GetRealMetrics(DisplayMetrics metrics) => GetMetrics(metrics);
    }

    public interface IWindowManager
    {
        Display DefaultDisplay { get; }
        WindowMetrics CurrentWindowMetrics { get; }
    }

    public class WindowMetrics : Java.Lang.Object
    {
        public Rect Bounds { get; internal set; }
    }

    public class Window : Java.Lang.Object
    {
        public View DecorView { get; } = new FrameLayout_(Android.App.Application.Context);
        public WindowManagerFlags Flags { get; private set; }
        public Color NavigationBarColor { get; private set; }
        public Color StatusBarColor { get; private set; }
        public void SetFlags(WindowManagerFlags flags, WindowManagerFlags mask) { Flags = (Flags & ~mask) | (flags & mask); }
        public void AddFlags(WindowManagerFlags flags) { Flags |= flags; }
        public void ClearFlags(WindowManagerFlags flags) { Flags &= ~flags; }
        public void SetNavigationBarColor(Color color) { NavigationBarColor = color; }
        public void SetStatusBarColor(Color color) { StatusBarColor = color; }
        public void SetSoftInputMode(SoftInput mode) { }
    }

    class FrameLayout_ : ViewGroup { public FrameLayout_(Context c) : base(c) { } }

    public class TextureView : View
    {
        public TextureView(Context context) : base(context) { }
        public TextureView(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public TextureView(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle) { }
        public Android.Graphics.SurfaceTexture SurfaceTexture { get; set; }
        public ISurfaceTextureListener SurfaceTextureListener { get; set; }
        public bool IsAvailable => SurfaceTexture != null;
        // attached to the window, the view gets its surface at the screen's size and tells its listener
        protected override void OnAttachedToWindow()
        {
            base.OnAttachedToWindow();
            if (SurfaceTexture != null) return;
            SurfaceTexture = new Android.Graphics.SurfaceTexture();
            var m = Android.App.Application.Context.Resources.DisplayMetrics;
            SurfaceTextureListener?.OnSurfaceTextureAvailable(SurfaceTexture, m.WidthPixels, m.HeightPixels);
        }
        public void SetTransform(Matrix transform) { Transform = transform; }
        public Matrix Transform { get; private set; }

        public interface ISurfaceTextureListener
        {
            void OnSurfaceTextureAvailable(Android.Graphics.SurfaceTexture surface, int width, int height);
            bool OnSurfaceTextureDestroyed(Android.Graphics.SurfaceTexture surface);
            void OnSurfaceTextureSizeChanged(Android.Graphics.SurfaceTexture surface, int width, int height);
            void OnSurfaceTextureUpdated(Android.Graphics.SurfaceTexture surface);
        }
    }

    public class ViewTreeObserver : Java.Lang.Object
    {
        readonly List<IOnGlobalLayoutListener> listeners = new List<IOnGlobalLayoutListener>();
        public bool IsAlive => true;
        public void AddOnGlobalLayoutListener(IOnGlobalLayoutListener listener) => listeners.Add(listener);
        public void RemoveOnGlobalLayoutListener(IOnGlobalLayoutListener listener) => listeners.Remove(listener);
        public void RemoveGlobalOnLayoutListener(IOnGlobalLayoutListener listener) => listeners.Remove(listener);
        public void DispatchGlobalLayout() { foreach (var l in listeners.ToList()) l.OnGlobalLayout(); }
        public event EventHandler GlobalLayout;

        public interface IOnGlobalLayoutListener { void OnGlobalLayout(); }
    }

    public class ViewPropertyAnimator : Java.Lang.Object
    {
        readonly View view;
        Action endAction;
        internal ViewPropertyAnimator(View view) { this.view = view; }
        // no frames are drawn here: each property reaches its end value at once
        public ViewPropertyAnimator Alpha(float value) { view.Alpha = value; return this; }
        public ViewPropertyAnimator Rotation(float value) { view.Rotation = value; return this; }
        public ViewPropertyAnimator ScaleX(float value) { view.ScaleX = value; return this; }
        public ViewPropertyAnimator ScaleY(float value) { view.ScaleY = value; return this; }
        public ViewPropertyAnimator TranslationX(float value) { view.TranslationX = value; return this; }
        public ViewPropertyAnimator TranslationY(float value) { view.TranslationY = value; return this; }
        public ViewPropertyAnimator SetDuration(long duration) => this;
        public ViewPropertyAnimator SetStartDelay(long delay) => this;
        public ViewPropertyAnimator SetInterpolator(Android.Animation.ITimeInterpolator interpolator) => this;
        public ViewPropertyAnimator WithEndAction(Java.Lang.IRunnable runnable) { endAction = runnable.Run; return this; }
        public ViewPropertyAnimator WithEndAction(Action action) { endAction = action; return this; }
        public void Start() { var a = endAction; endAction = null; a?.Invoke(); }
    }

    public class ViewOutlineProvider : Java.Lang.Object
    {
        public virtual void GetOutline(View view, Outline outline) { }
    }

    public class Outline : Java.Lang.Object
    {
        public Rect Rect { get; private set; }
        public float Radius { get; private set; }
        public void SetRoundRect(int left, int top, int right, int bottom, float radius) { Rect = new Rect(left, top, right, bottom); Radius = radius; }
    }
}

namespace Android.App
{
    class WindowManagerImpl : Java.Lang.Object, Android.Views.IWindowManager
    {
        public Android.Views.Display DefaultDisplay { get; } = new Android.Views.Display();
        public Android.Views.WindowMetrics CurrentWindowMetrics
        {
            get { var m = Application.Context.Resources.DisplayMetrics; return new Android.Views.WindowMetrics { Bounds = new Rect(0, 0, m.WidthPixels, m.HeightPixels) }; }
        }
    }
}

namespace Android.Views.Animations
{
    public enum RepeatMode { Restart = 1, Reverse = 2 }
    public enum Dimension { Absolute = 0, RelativeToSelf = 1, RelativeToParent = 2 }

    public class Animation : Java.Lang.Object
    {
        public const int Infinite = -1;
        public long Duration { get; set; }
        public long StartOffset { get; set; }
        public RepeatMode RepeatMode { get; set; }
        public int RepeatCount { get; set; }
        public IInterpolator Interpolator { get; set; }
        public bool FillAfter { get; set; }
        public bool FillEnabled { get; set; }
        public event EventHandler<AnimationStartEventArgs> AnimationStart;
        public event EventHandler<AnimationEndEventArgs> AnimationEnd;
        // no frames here: a started animation ends at once (an endless one keeps running)
        internal void Run()
        {
            AnimationStart?.Invoke(this, new AnimationStartEventArgs(this));
            if (RepeatCount != Infinite) AnimationEnd?.Invoke(this, new AnimationEndEventArgs(this));
        }
        public void Cancel() { }

        public class AnimationStartEventArgs : EventArgs { public AnimationStartEventArgs(Animation a) { Animation = a; } public Animation Animation { get; } }
        public class AnimationEndEventArgs : EventArgs { public AnimationEndEventArgs(Animation a) { Animation = a; } public Animation Animation { get; } }
    }

    public class AlphaAnimation : Animation { public AlphaAnimation(float fromAlpha, float toAlpha) { } }
    public class RotateAnimation : Animation { public RotateAnimation(float fromDegrees, float toDegrees, Dimension pivotXType, float pivotXValue, Dimension pivotYType, float pivotYValue) { } }
    public class TranslateAnimation : Animation { public TranslateAnimation(float fromXDelta, float toXDelta, float fromYDelta, float toYDelta) { } }
    public class ScaleAnimation : Animation { public ScaleAnimation(float fromX, float toX, float fromY, float toY) { } }

    public static class AnimationUtils
    {
        public static Animation LoadAnimation(Context context, int id) => new Animation();
    }

    public interface IInterpolator : Android.Animation.ITimeInterpolator { }
    public class DecelerateInterpolator : Java.Lang.Object, IInterpolator { public DecelerateInterpolator() { } public DecelerateInterpolator(float factor) { } public float GetInterpolation(float input) => 1 - (1 - input) * (1 - input); }
    public class AccelerateDecelerateInterpolator : Java.Lang.Object, IInterpolator { public float GetInterpolation(float input) => (float)(Math.Cos((input + 1) * Math.PI) / 2 + 0.5); }
    public class BounceInterpolator : Java.Lang.Object, IInterpolator { public float GetInterpolation(float input) => input; }
    public class LinearInterpolator : Java.Lang.Object, IInterpolator { public float GetInterpolation(float input) => input; }
}

namespace Android.Animation
{
    public interface ITimeInterpolator { float GetInterpolation(float input); }

    public class Animator : Java.Lang.Object
    {
        public Java.Lang.Object Target { get; private set; }
        public void SetTarget(Java.Lang.Object target) { Target = target; }
        public void Start() { }
        public void Cancel() { }
    }

    public static class AnimatorInflater
    {
        public static Animator LoadAnimator(Context context, int id) => new Animator();
    }
}

namespace Android.Text
{
    public interface IEditable : Java.Lang.ICharSequence { }
    public interface IInputFilter { }
    public interface ISpanned : Java.Lang.ICharSequence { }
    public interface ITextWatcher
    {
        void BeforeTextChanged(Java.Lang.ICharSequence s, int start, int count, int after);
        void OnTextChanged(Java.Lang.ICharSequence s, int start, int before, int count);
        void AfterTextChanged(IEditable s);
    }

    public class InputFilterLengthFilter : Java.Lang.Object, IInputFilter
    {
        public InputFilterLengthFilter(int max) { Max = max; }
        public int Max { get; }
    }

    public class Editable : Java.Lang.Object, IEditable
    {
        public Editable(string text) { Value = text; }
    }

    public class SpannedString : Java.Lang.Object, ISpanned
    {
        public SpannedString(string text) { Value = text; }
    }

    public enum InputTypes { ClassText = 1, ClassNumber = 2, NumberFlagDecimal = 8192, NumberFlagSigned = 4096 }
}

namespace Android.Text.Style
{
    public class ForegroundColorSpan : Java.Lang.Object { public ForegroundColorSpan(Color color) { Color = color; } public Color Color { get; } }
}

namespace Android.Views.InputMethods
{
    public class InputMethodManager : Java.Lang.Object
    {
        public bool HideSoftInputFromWindow(IntPtr token, int flags) => true;
    }
}
