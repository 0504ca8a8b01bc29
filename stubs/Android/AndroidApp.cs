// Stands in for Android.App of Mono.Android. ActivityThread plays the part Android plays for an app: it creates the
// activity an intent names and runs its lifecycle (OnCreate, OnStart, OnResume; Finish runs OnPause, OnStop, OnDestroy
// after the work in hand on the main thread and resumes the one below). Intents naming no activity of the app (share,
// view, settings) are kept in ActivityThread.ExternalIntents, as another app would receive them.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Views;

namespace Android.App
{
    public class Application : Context
    {
        static Context context;
        public static Context Context { get => context ??= new Application(); set => context = value; }
        // the folder of this machine that holds the app's files (FilesDir, GetExternalFilesDir, assets)
        public static string DataDirectory { get; set; } =
            System.Environment.GetEnvironmentVariable("ANDROID_DATA_DIR") ?? System.IO.Path.Combine(System.IO.Path.GetTempPath(), "android-app-data");
        public static string PackageNameValue { get; set; } = "com.app.mobile";
        // the installed package's version: the host program's assembly version (four parts, as the store's answer has)
        public static string VersionName { get; set; } = System.Reflection.Assembly.GetEntryAssembly()?.GetName().Version?.ToString();
        public static string DeviceId { get; set; } = "0123456789abcdef";
        public Application() { }
        /// <summary>
        /// Both arguments are ignored; in Xamarin.Android this constructor ties the managed object
        /// to the Java object the handle names.
        /// </summary>
        public Application(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) { }
        public virtual void OnCreate() { }
    }

    public class ContextThemeWrapper : ContextWrapper
    {
        public int ThemeResId { get; private set; }
        public virtual void SetTheme(int resId) { ThemeResId = resId; }
    }

    public enum Result { Canceled = 0, Ok = -1, FirstUser = 1 }

    public class Activity : ContextThemeWrapper
    {
        readonly Dictionary<int, View> views = new Dictionary<int, View>();
        public Activity() { }
        public Activity(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) { }

        public Window Window { get; } = new Window();
        public IWindowManager WindowManager { get; } = new WindowManagerImpl();
        public Intent Intent { get; set; } = new Intent();
        public MenuInflater MenuInflater { get; } = new MenuInflater();
        public LayoutInflater LayoutInflater => new LayoutInflater(this);
        public Application Application => Application.Context as Application;
        public bool IsTaskRoot => ActivityThread.Stack.FirstOrDefault() == this;
        public ScreenOrientation RequestedOrientation { get; set; }
        public Context BaseContext => Application.Context;
        public bool IsFinishing { get; internal set; }
        public bool IsDestroyed { get; internal set; }
        public int ContentViewId { get; private set; }
        internal Result ResultCode = Result.Canceled;
        internal Intent ResultData;
        internal Activity Caller;
        internal int RequestCode = -1;

        // nothing is inflated: the views the code looks up are made on demand by FindViewById, of the type the layout declares
        public virtual void SetContentView(int layoutResID) { ContentViewId = layoutResID; }
        /// <summary>
        /// The view passed in is dropped and ContentViewId is kept, so FindViewById still makes
        /// views by id rather than searching this view's tree as Android does.
        /// </summary>
        public virtual void SetContentView(View view) { }
        public T FindViewById<T>(int id) where T : View => (T)FindViewById(id, typeof(T));
        public View FindViewById(int id) => FindViewById(id, typeof(View));
        internal View FindViewById(int id, Type type)
        {
            // A cached view of another type is replaced by a new one of the asked type under the
            // same id; on Android an id names one view, and a wrong type only fails the cast.
            if (views.TryGetValue(id, out var view) && type.IsInstanceOfType(view)) return view;
            view = View.Create(LayoutResource.Declared(ContentViewId, id, type), this, id);
            views[id] = view;
            return view;
        }
        /// <summary>
        /// The action always runs at once on the calling thread; Android runs it at once only on
        /// the UI thread and otherwise posts it to that thread's queue.
        /// </summary>
        public void RunOnUiThread(Action action) => action();
        public virtual void Finish() => ActivityThread.Finish(this);
        /// <summary>
        /// The same instance runs through the lifecycle again with a null state and no
        /// OnSaveInstanceState, and its cached views stay; Android destroys it and builds a new
        /// instance from saved state.
        /// </summary>
        public virtual void Recreate() { OnPause(); OnStop(); OnDestroy(); OnCreate(null); OnStart(); PerformResume(); }
        /// <summary>
        /// nonRoot is ignored and true is always returned; on Android, with nonRoot false, an
        /// activity that is not the task root is not moved and the call returns false.
        /// </summary>
        public bool MoveTaskToBack(bool nonRoot) { OnPause(); OnStop(); return true; }
        public void SetResult(Result resultCode) { ResultCode = resultCode; }
        public void SetResult(Result resultCode, Intent data) { ResultCode = resultCode; ResultData = data; }
        public virtual void StartActivityForResult(Intent intent, int requestCode) => ActivityThread.StartActivity(this, intent, requestCode);
        public override void StartActivity(Intent intent) => ActivityThread.StartActivity(this, intent, -1);
        public void RequestPermissions(string[] permissions, int requestCode) => ActivityThread.RequestPermissions(this, permissions, requestCode);

        protected virtual void OnCreate(Bundle savedInstanceState) { }
        protected virtual void OnStart() { }
        protected virtual void OnResume() { }
        protected virtual void OnPostResume() { }
        protected virtual void OnPause() { }
        protected virtual void OnStop() { }
        protected virtual void OnDestroy() { }
        protected virtual void OnRestart() { }
        protected virtual void OnNewIntent(Intent intent) { }
        protected virtual void OnActivityResult(int requestCode, Result resultCode, Intent data) { }
        public virtual void OnRequestPermissionsResult(int requestCode, string[] permissions, Permission[] grantResults) { }
        public virtual void OnBackPressed() => Finish();
        public virtual bool OnCreateOptionsMenu(IMenu menu) => false;
        public virtual bool OnOptionsItemSelected(IMenuItem item) => false;
        public virtual void OnAttachedToWindow() { }

        internal void PerformCreate(Bundle state) => OnCreate(state);
        internal void PerformStart() => OnStart();
        internal void PerformResume() { OnResume(); OnPostResume(); }
        internal void PerformPause() => OnPause();
        internal void PerformStop() => OnStop();
        internal void PerformDestroy() => OnDestroy();
        internal void PerformRestart() => OnRestart();
        internal void PerformNewIntent(Intent intent) => OnNewIntent(intent);
        internal void PerformActivityResult(int requestCode, Result resultCode, Intent data) => OnActivityResult(requestCode, resultCode, data);
        public void PerformBackPressed() => OnBackPressed();
        public bool PerformOptionsItemSelected(IMenuItem item) => OnOptionsItemSelected(item);
    }

    /// <summary>The host's side of Android: starts activities, keeps the back stack, hands back results.</summary>
    public static class ActivityThread
    {
        static readonly List<Activity> stack = new List<Activity>();
        public static IReadOnlyList<Activity> Stack { get { lock (stack) return stack.ToList(); } }
        public static Activity Current { get { lock (stack) return stack.LastOrDefault(); } }
        public static List<Intent> ExternalIntents { get; } = new List<Intent>();
        /// <summary>The intents for another app that wait for its answer: who asked, with which request code.</summary>
        public static List<(Activity From, Intent Intent, int RequestCode)> PendingResults { get; } = new List<(Activity, Intent, int)>();
        public static event Action<Activity> ActivityChanged;
        // the answer the device gives to permission requests (granted on this machine)
        public static Permission PermissionAnswer { get; set; } = Permission.Granted;

        public static Activity StartActivity(Context from, Intent intent, int requestCode)
        {
            if (intent.ComponentType == null || !typeof(Activity).IsAssignableFrom(intent.ComponentType))
            {
                lock (ExternalIntents) ExternalIntents.Add(intent);
                if (requestCode >= 0 && from is Activity asker) lock (PendingResults) PendingResults.Add((asker, intent, requestCode));
                return null;
            }
            var previous = Current;
            if ((intent.Flags & ActivityFlags.ClearTop) != 0 || (intent.Flags & ActivityFlags.ClearTask) != 0)
            {
                foreach (var a in Stack.AsEnumerable().Reverse())
                {
                    if ((intent.Flags & ActivityFlags.ClearTask) == 0 && a.GetType() == intent.ComponentType) break;
                    Destroy(a);
                }
                previous = Current;
            }
            // Only the top activity is reused. With launch mode Multiple and no SingleTop flag, a
            // ClearTop start creates a new instance above the kept one, where Android finishes and
            // recreates it. For singleTask or singleInstance, Android would also reach an instance
            // deeper in the stack.
            if (previous != null && previous.GetType() == intent.ComponentType && ((intent.Flags & ActivityFlags.SingleTop) != 0 || LaunchModeOf(intent.ComponentType) != LaunchMode.Multiple))
            {
                // as Android does, the activity is paused before it gets the new intent and resumed after
                previous.PerformPause();
                previous.Intent = intent;
                previous.PerformNewIntent(intent);
                previous.PerformResume();
                return previous;
            }
            var activity = (Activity)Activator.CreateInstance(intent.ComponentType);
            activity.Intent = intent;
            activity.Caller = from as Activity;
            activity.RequestCode = requestCode;
            previous?.PerformPause();
            lock (stack) stack.Add(activity);
            activity.PerformCreate(null);
            if (activity.IsFinishing) return activity;
            activity.PerformStart();
            activity.PerformResume();
            if (previous != null && !previous.IsDestroyed)
            {
                previous.PerformStop();
                if (NoHistory(previous)) Destroy(previous);
            }
            ActivityChanged?.Invoke(Current);
            return activity;
        }

        static bool NoHistory(Activity activity)
            => (activity.Intent.Flags & ActivityFlags.NoHistory) != 0
               || activity.GetType().GetCustomAttributes(typeof(ActivityAttribute), true).OfType<ActivityAttribute>().Any(a => a.NoHistory);

        static LaunchMode LaunchModeOf(Type type)
            => type.GetCustomAttributes(typeof(ActivityAttribute), true).OfType<ActivityAttribute>().Select(a => a.LaunchMode).FirstOrDefault();

        static void Destroy(Activity activity)
        {
            lock (stack) stack.Remove(activity);
            activity.IsFinishing = true;
            activity.PerformPause();
            activity.PerformStop();
            activity.PerformDestroy();
            activity.IsDestroyed = true;
        }

        public static void Finish(Activity activity)
        {
            activity.IsFinishing = true;
            // as Android does, the activity goes after the work in hand on the main thread: a screen shown in that work
            // still finds it on top
            var main = System.Threading.SynchronizationContext.Current;
            if (main != null) main.Post(_ => Finished(activity), null);
            else Finished(activity);
        }

        static void Finished(Activity activity)
        {
            bool wasTop = Current == activity;
            bool inStack;
            lock (stack) inStack = stack.Contains(activity);
            if (!inStack) return;
            Destroy(activity);
            var below = Current;
            if (activity.Caller != null && activity.RequestCode >= 0 && !activity.Caller.IsDestroyed)
                activity.Caller.PerformActivityResult(activity.RequestCode, activity.ResultCode, activity.ResultData);
            if (wasTop && below != null)
            {
                below.PerformRestart();
                below.PerformStart();
                below.PerformResume();
            }
            ActivityChanged?.Invoke(below);
        }

        /// <summary>
        /// Starts the app the way the launcher does: the activity marked MainLauncher in the assembly, with the
        /// MAIN action and LAUNCHER category, in a new task.
        /// </summary>
        public static Activity LaunchMain(System.Reflection.Assembly app)
        {
            // the app's process starts with Firebase's init provider: the phone's push channel opens
            Firebase.Messaging.FirebaseMessaging.Start();
            var main = app.GetTypes().First(t => typeof(Activity).IsAssignableFrom(t)
                && t.GetCustomAttributes(typeof(ActivityAttribute), false).OfType<ActivityAttribute>().Any(a => a.MainLauncher));
            var intent = new Intent(Application.Context, main).SetAction(Intent.ActionMain).AddCategory(Intent.CategoryLauncher).AddFlags(ActivityFlags.NewTask);
            return StartActivity(Application.Context, intent, -1);
        }

        /// <summary>Another app's answer to an intent that waited for it (a picked file, a taken picture).</summary>
        public static void Answer(Intent request, Result resultCode, Intent data)
        {
            (Activity From, Intent Intent, int RequestCode) pending;
            lock (PendingResults)
            {
                pending = PendingResults.FirstOrDefault(p => p.Intent == request);
                if (pending.From == null) return;
                PendingResults.Remove(pending);
            }
            if (!pending.From.IsDestroyed) pending.From.PerformActivityResult(pending.RequestCode, resultCode, data);
        }

        /// <summary>The top activity closes with a result for the one that started it, as its user ends it.</summary>
        public static void FinishWithResult(Activity activity, Result resultCode, Intent data)
        {
            activity.SetResult(resultCode, data);
            activity.Finish();
        }

        /// <summary>
        /// Every permission gets PermissionAnswer at once, inside the request call; on Android the
        /// user is asked and the result arrives later in a separate callback.
        /// </summary>
        public static void RequestPermissions(Activity activity, string[] permissions, int requestCode)
            => activity.OnRequestPermissionsResult(requestCode, permissions, permissions.Select(_ => PermissionAnswer).ToArray());

        /// <summary>Forgets every activity and closes the process's push channel (a new launch of the app).</summary>
        public static void Reset() { lock (stack) stack.Clear(); ExternalIntents.Clear(); PendingResults.Clear(); Firebase.Messaging.FirebaseMessaging.Stop(); }
    }

    public class Dialog : Java.Lang.Object
    {
        public bool IsShowing { get; private set; }
        public virtual void Show() { IsShowing = true; DialogHost.Shown.Add(this); }
        public void Dismiss() { IsShowing = false; DialogHost.Shown.Remove(this); }
    }

    public static class DialogHost
    {
        public static List<Dialog> Shown { get; } = new List<Dialog>();
    }

    public class DialogClickEventArgs : EventArgs
    {
        public DialogClickEventArgs(int which) { Which = which; }
        public int Which { get; }
    }

    public class AlertDialog : Dialog
    {
        internal Dictionary<int, (string Text, EventHandler<DialogClickEventArgs> Handler)> Buttons = new Dictionary<int, (string, EventHandler<DialogClickEventArgs>)>();
        public string Title { get; internal set; }
        public View View { get; internal set; }
        public void SetButton(string text, EventHandler<DialogClickEventArgs> handler) => Buttons[-1] = (text, handler);
        public void SetButton2(string text, EventHandler<DialogClickEventArgs> handler) => Buttons[-2] = (text, handler);
        /// <summary>What the user's tap on a button does (-1 positive, -2 negative).</summary>
        public void Click(int which)
        {
            if (Buttons.TryGetValue(which, out var b)) b.Handler?.Invoke(this, new DialogClickEventArgs(which));
            Dismiss();
        }

        public class Builder : Java.Lang.Object
        {
            readonly AlertDialog dialog = new AlertDialog();
            public Builder(Context context) { }
            public Builder SetView(View view) { dialog.View = view; return this; }
            public Builder SetTitle(string title) { dialog.Title = title; return this; }
            /// <summary>
            /// Create returns the one dialog this builder fills, so repeated calls give the same
            /// object, while Android's Builder makes a new dialog on each Create.
            /// </summary>
            public AlertDialog Create() => dialog;
        }
    }

    public class Service : ContextWrapper
    {
        public virtual void OnCreate() { }
    }

    public enum NotificationImportance { None = 0, Min = 1, Low = 2, Default = 3, High = 4 }

    public class NotificationChannel : Java.Lang.Object
    {
        public NotificationChannel(string id, string name, NotificationImportance importance) { Id = id; Name = name; Importance = importance; }
        public string Id { get; }
        public string Name { get; }
        public NotificationImportance Importance { get; }
        public string Description { get; set; }
    }

    public class NotificationManager : Java.Lang.Object
    {
        internal static readonly NotificationManager Shared = new NotificationManager();
        public List<NotificationChannel> Channels { get; } = new List<NotificationChannel>();
        /// <summary>
        /// A channel with an existing id is replaced whole, importance included; Android keeps the
        /// existing channel and updates its name and description, lowering its importance only if
        /// the user has not changed it.
        /// </summary>
        public void CreateNotificationChannel(NotificationChannel channel) { Channels.RemoveAll(c => c.Id == channel.Id); Channels.Add(channel); }
    }

    public class Notification : Java.Lang.Object
    {
        public string ChannelId { get; internal set; }
        public string Title { get; internal set; }
        public string Text { get; internal set; }
        public PendingIntent ContentIntent { get; internal set; }
    }

    [Flags]
    public enum PendingIntentFlags { UpdateCurrent = 0x8000000, Immutable = 0x4000000, OneShot = 0x40000000 }

    public class PendingIntent : Java.Lang.Object
    {
        public Intent Intent { get; private set; }
        public Context Context { get; private set; }
        /// <summary>
        /// The request code and flags are ignored and each call makes a new object, so
        /// UpdateCurrent, OneShot and matching by request code have no effect, unlike Android.
        /// </summary>
        public static PendingIntent GetActivity(Context context, int requestCode, Intent intent, PendingIntentFlags flags)
            => new PendingIntent { Context = context, Intent = intent };
        public void Send() => ActivityThread.StartActivity(Context, Intent, -1);
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActivityAttribute : Attribute
    {
        public string Label { get; set; }
        public bool MainLauncher { get; set; }
        public string Theme { get; set; }
        public string Icon { get; set; }
        public bool NoHistory { get; set; }
        public ScreenOrientation ScreenOrientation { get; set; }
        public ConfigChanges ConfigurationChanges { get; set; }
        public LaunchMode LaunchMode { get; set; }
        public bool Exported { get; set; }
        public string Name { get; set; }
        public Android.Views.SoftInput WindowSoftInputMode { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ServiceAttribute : Attribute { public bool Exported { get; set; } public string Name { get; set; } }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class IntentFilterAttribute : Attribute
    {
        public IntentFilterAttribute(string[] actions) { Actions = actions; }
        public string[] Actions { get; }
        public string[] Categories { get; set; }
        public string DataScheme { get; set; }
        public string DataHost { get; set; }
        public string[] DataMimeTypes { get; set; }
        public string DataMimeType { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ApplicationAttribute : Attribute { public string Label { get; set; } public bool Debuggable { get; set; } }

}

namespace Android.Content
{
    static class SystemServices
    {
        static readonly ClipboardManager clipboard = new ClipboardManager();
        static readonly Android.Hardware.SensorManager sensors = new Android.Hardware.SensorManager();
        static readonly IWindowManager window = new Android.App.WindowManagerImpl();
        internal static Java.Lang.Object Get(string name, Context context)
        {
            switch (name)
            {
                case Context.ClipboardService: return clipboard;
                case Context.LayoutInflaterService: return new LayoutInflater(context);
                case Context.SensorService: return sensors;
                case Context.NotificationService: return Android.App.NotificationManager.Shared;
                case Context.WindowService: return (Java.Lang.Object)window;
                case Context.CameraService: return new Android.Hardware.Camera2.CameraManager();
                default: return null;
            }
        }
    }
}
