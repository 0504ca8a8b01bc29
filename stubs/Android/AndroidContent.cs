// Stands in for Android.Content, Android.Content.PM, Android.Content.Res and Android.Net of Mono.Android.
// Files live under Application.DataDirectory (a folder of this machine); preferences are held in memory. The package
// manager knows the phone's camera and its other apps (a browser, a mail app, a PDF viewer), which the host plays.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Android.App;
using Android.Content.PM;
using Android.Content.Res;
using Android.OS;

namespace Android.Content
{
    public class Context : Java.Lang.Object
    {
        public const string ClipboardService = "clipboard";
        public const string LayoutInflaterService = "layout_inflater";
        public const string SensorService = "sensor";
        public const string NotificationService = "notification";
        public const string WindowService = "window";
        public const string ConnectivityService = "connectivity";
        public const string CameraService = "camera";

        public virtual Resources Resources => Resources.Shared;
        public virtual AssetManager Assets => AssetManager.Shared;
        public virtual PackageManager PackageManager => PackageManager.Shared;
        public virtual string PackageName => Application.PackageNameValue;
        public virtual ContentResolver ContentResolver => ContentResolver.Shared;
        public virtual Context ApplicationContext => Application.Context;
        public virtual Java.IO.File FilesDir => Dir("files");
        public virtual Java.IO.File CacheDir => Dir("cache");
        public virtual Java.IO.File GetExternalFilesDir(string type) => Dir(type == null ? "external" : Path.Combine("external", type));

        static Java.IO.File Dir(string name)
        {
            var path = Path.Combine(Application.DataDirectory, name);
            Directory.CreateDirectory(path);
            return new Java.IO.File(path);
        }

        public virtual Java.Lang.Object GetSystemService(string name) => SystemServices.Get(name, this);
        public virtual void StartActivity(Intent intent) => ActivityThread.StartActivity(this, intent, -1);
        public Android.Content.Res.TypedArray ObtainStyledAttributes(int[] attrs) => new TypedArray();
        public string GetString(int resId) => Resources.GetString(resId);
        /// <summary>
        /// Preferences are kept in memory by name and the mode is ignored, unlike Android, which
        /// persists them to a file, so values are lost when the process ends.
        /// </summary>
        public ISharedPreferences GetSharedPreferences(string name, FileCreationMode mode) => SharedPreferences.Get(name);
        /// <summary>
        /// The receiver is never registered and null is always returned, unlike Android, which
        /// delivers matching broadcasts to the receiver and returns any sticky intent that matches.
        /// </summary>
        public Intent RegisterReceiver(BroadcastReceiver receiver, IntentFilter filter) => null;
    }

    public class ContextWrapper : Context { }

    public class Intent : Java.Lang.Object
    {
        public const string ActionView = "android.intent.action.VIEW";
        public const string ActionSend = "android.intent.action.SEND";
        public const string ActionSendMultiple = "android.intent.action.SEND_MULTIPLE";
        public const string ActionSendto = "android.intent.action.SENDTO";
        public const string ActionGetContent = "android.intent.action.GET_CONTENT";
        public const string ActionMain = "android.intent.action.MAIN";
        public const string ActionChooser = "android.intent.action.CHOOSER";
        public const string CategoryDefault = "android.intent.category.DEFAULT";
        public const string CategoryBrowsable = "android.intent.category.BROWSABLE";
        public const string CategoryLauncher = "android.intent.category.LAUNCHER";
        public const string ExtraEmail = "android.intent.extra.EMAIL";
        public const string ExtraSubject = "android.intent.extra.SUBJECT";
        public const string ExtraText = "android.intent.extra.TEXT";
        public const string ExtraStream = "android.intent.extra.STREAM";
        public const string ExtraIntent = "android.intent.extra.INTENT";
        public const string ExtraTitle = "android.intent.extra.TITLE";

        internal readonly Dictionary<string, object> Extras = new Dictionary<string, object>();
        readonly HashSet<string> categories = new HashSet<string>();

        public Intent() { }
        public Intent(string action) { Action = action; }
        public Intent(string action, Android.Net.Uri uri) { Action = action; Data = uri; }
        public Intent(Context packageContext, Type type) { ComponentType = type; }

        public Type ComponentType { get; private set; }
        public ComponentName Component { get; private set; }
        public string Action { get; set; }
        public Android.Net.Uri Data { get; set; }
        public string Type { get; set; }
        public ClipData ClipData { get; set; }
        public ActivityFlags Flags { get; private set; }
        /// <summary>
        /// With no categories added this gives an empty set, where Android gives null.
        /// </summary>
        public ICollection<string> Categories => categories;

        public bool HasExtra(string name) => Extras.ContainsKey(name);
        public bool HasCategory(string category) => categories.Contains(category);
        public Intent AddCategory(string category) { categories.Add(category); return this; }
        public Intent PutExtra(string name, string value) { Extras[name] = value; return this; }
        public Intent PutExtra(string name, string[] value) { Extras[name] = value; return this; }
        public Intent PutExtra(string name, bool value) { Extras[name] = value; return this; }
        public Intent PutExtra(string name, int value) { Extras[name] = value; return this; }
        public Intent PutExtra(string name, IParcelable value) { Extras[name] = value; return this; }
        public Intent PutExtras(Bundle extras) { foreach (var kv in extras.Values) Extras[kv.Key] = kv.Value; return this; }
        public string GetStringExtra(string name) => Extras.TryGetValue(name, out var v) ? v as string : null;
        public string[] GetStringArrayExtra(string name) => Extras.TryGetValue(name, out var v) ? v as string[] : null;
        public bool GetBooleanExtra(string name, bool defaultValue) => Extras.TryGetValue(name, out var v) && v is bool b ? b : defaultValue;
        public int GetIntExtra(string name, int defaultValue) => Extras.TryGetValue(name, out var v) && v is int i ? i : defaultValue;
        public Java.Lang.Object GetParcelableExtra(string name) => Extras.TryGetValue(name, out var v) ? v as Java.Lang.Object : null;
        /// <summary>
        /// A copy of the extras comes back even when none were put, as an empty Bundle, where
        /// Android gives null.
        /// </summary>
        public Bundle GetExtras()
        {
            var b = new Bundle();
            foreach (var kv in Extras) b.Values[kv.Key] = kv.Value;
            return b;
        }
        public Intent PutParcelableArrayListExtra(string name, IList<IParcelable> value) { Extras[name] = value; return this; }
        public IList<IParcelable> GetParcelableArrayListExtra(string name) => Extras.TryGetValue(name, out var v) ? v as IList<IParcelable> : null;
        public Intent SetAction(string action) { Action = action; return this; }
        public Intent SetType(string type) { Type = type; return this; }
        public Intent SetData(Android.Net.Uri data) { Data = data; return this; }
        public Intent SetDataAndType(Android.Net.Uri data, string type) { Data = data; Type = type; return this; }
        public Intent SetFlags(ActivityFlags flags) { Flags = flags; return this; }
        public Intent AddFlags(ActivityFlags flags) { Flags |= flags; return this; }
        public Intent SetComponent(ComponentName component) { Component = component; return this; }
        public Intent SetClass(Context packageContext, Type type) { ComponentType = type; return this; }
        public static Intent CreateChooser(Intent target, string title)
        {
            var chooser = new Intent(ActionChooser);
            chooser.Extras[ExtraIntent] = target;
            chooser.Extras[ExtraTitle] = title;
            return chooser;
        }
    }

    public class IntentFilter : Java.Lang.Object
    {
        public IntentFilter(string action) { Action = action; }
        public string Action { get; }
    }

    [Flags]
    public enum ActivityFlags
    {
        NewTask = 0x10000000, GrantReadUriPermission = 0x1, NoHistory = 0x40000000, ClearTop = 0x4000000,
        ResetTaskIfNeeded = 0x200000, ClearTask = 0x8000, SingleTop = 0x20000000, GrantWriteUriPermission = 0x2,
    }

    public class ClipData : Java.Lang.Object
    {
        readonly List<Item> items = new List<Item>();
        public string Label { get; }
        ClipData(string label) { Label = label; }
        public static ClipData NewPlainText(string label, string text) { var c = new ClipData(label); c.items.Add(new Item(text)); return c; }
        public static ClipData NewUri(ContentResolver resolver, string label, Android.Net.Uri uri) { var c = new ClipData(label); c.items.Add(new Item(uri)); return c; }
        public void AddItem(Item item) => items.Add(item);
        public int ItemCount => items.Count;
        public Item GetItemAt(int index) => items[index];

        public class Item : Java.Lang.Object
        {
            public Item(string text) { Text = text; }
            public Item(Android.Net.Uri uri) { Uri = uri; }
            public Android.Net.Uri Uri { get; }
            public string Text { get; }
        }
    }

    public class ClipboardManager : Java.Lang.Object
    {
        public ClipData PrimaryClip { get; set; }
        public bool HasPrimaryClip => PrimaryClip != null;
    }

    public class ComponentName : Java.Lang.Object
    {
        public ComponentName(string pkg, string cls) { PackageName = pkg; ClassName = cls; }
        public string PackageName { get; }
        public string ClassName { get; }
    }

    public class ContentResolver : Java.Lang.Object
    {
        internal static readonly ContentResolver Shared = new ContentResolver();
        // content and file uris both name a file of this machine here
        public Stream OpenInputStream(Android.Net.Uri uri) => File.OpenRead(uri.Path);
        public Stream OpenOutputStream(Android.Net.Uri uri) => File.Create(uri.Path);
        public string GetType(Android.Net.Uri uri)
        {
            var ext = Path.GetExtension(uri.Path ?? "").TrimStart('.');
            return Android.Webkit.MimeTypeMap.Singleton.GetMimeTypeFromExtension(ext);
        }
    }

    public class BroadcastReceiver : Java.Lang.Object { }

    public enum FileCreationMode { Private = 0 }

    public interface ISharedPreferences
    {
        bool GetBoolean(string key, bool defValue);
        string GetString(string key, string defValue);
        ISharedPreferencesEditor Edit();
    }

    public interface ISharedPreferencesEditor
    {
        ISharedPreferencesEditor PutBoolean(string key, bool value);
        ISharedPreferencesEditor PutString(string key, string value);
        void Apply();
        bool Commit();
    }

    class SharedPreferences : Java.Lang.Object, ISharedPreferences
    {
        static readonly Dictionary<string, SharedPreferences> all = new Dictionary<string, SharedPreferences>();
        readonly Dictionary<string, object> values = new Dictionary<string, object>();
        internal static SharedPreferences Get(string name) { lock (all) { if (!all.TryGetValue(name, out var p)) all[name] = p = new SharedPreferences(); return p; } }
        public bool GetBoolean(string key, bool defValue) { lock (values) return values.TryGetValue(key, out var v) && v is bool b ? b : defValue; }
        public string GetString(string key, string defValue) { lock (values) return values.TryGetValue(key, out var v) && v is string s ? s : defValue; }
        public ISharedPreferencesEditor Edit() => new Editor(this);

        class Editor : Java.Lang.Object, ISharedPreferencesEditor
        {
            readonly SharedPreferences owner;
            readonly Dictionary<string, object> pending = new Dictionary<string, object>();
            public Editor(SharedPreferences owner) { this.owner = owner; }
            public ISharedPreferencesEditor PutBoolean(string key, bool value) { pending[key] = value; return this; }
            public ISharedPreferencesEditor PutString(string key, string value) { pending[key] = value; return this; }
            public void Apply() { lock (owner.values) foreach (var kv in pending) owner.values[kv.Key] = kv.Value; }
            public bool Commit() { Apply(); return true; }
        }
    }
}

namespace Android.Content.PM
{
    [Flags]
    public enum ConfigChanges { Orientation = 0x80, ScreenSize = 0x400, KeyboardHidden = 0x20, Keyboard = 0x10 }
    public enum ScreenOrientation { Unspecified = -1, Landscape = 0, Portrait = 1, FullSensor = 10, ReverseLandscape = 8, ReversePortrait = 9, Sensor = 4 }
    public enum LaunchMode { Multiple = 0, SingleTop = 1, SingleTask = 2, SingleInstance = 3 }
    public enum Permission { Denied = -1, Granted = 0 }
    [Flags]
    public enum PackageInfoFlags { MatchDefaultOnly = 0x10000 }

    public class PackageManager : Java.Lang.Object
    {
        public const string FeatureCamera = "android.hardware.camera";
        internal static readonly PackageManager Shared = new PackageManager();
        // the phone has a back camera, and three other apps the host plays: a browser (views http and https
        // addresses), a mail app (sends, to a mailto address or with attachments) and a PDF viewer (views application/pdf)
        static readonly (string Package, string Activity, Func<Intent, bool> Handles)[] apps =
        {
            ("com.android.browser", "com.android.browser.BrowserActivity", i => i.Action == Intent.ActionView && (i.Data?.Scheme == "http" || i.Data?.Scheme == "https")),
            ("com.android.email", "com.android.email.activity.ComposeActivity", i => i.Action == Intent.ActionSend || i.Action == Intent.ActionSendMultiple || (i.Action == Intent.ActionSendto && i.Data?.Scheme == "mailto")),
            ("com.android.pdfviewer", "com.android.pdfviewer.PdfViewerActivity", i => i.Action == Intent.ActionView && i.Type == "application/pdf"),
        };
        public bool HasSystemFeature(string name) => name == FeatureCamera;
        /// <summary>
        /// The flags are ignored, so MatchDefaultOnly does not narrow the list as it does on
        /// Android; only the three apps listed above are ever matched.
        /// </summary>
        public IList<ResolveInfo> QueryIntentActivities(Intent intent, PackageInfoFlags flags)
            => apps.Where(a => a.Handles(intent)).Select(a => new ResolveInfo { ActivityInfo = new ActivityInfo { Name = a.Activity, ApplicationInfo = new ApplicationInfo { PackageName = a.Package } } }).ToList();
        /// <summary>
        /// Any package name gets a PackageInfo carrying this app's version name, unlike Android,
        /// which throws NameNotFoundException for a package that is not installed.
        /// </summary>
        public PackageInfo GetPackageInfo(string packageName, int flags) => new PackageInfo { PackageName = packageName, VersionName = Application.VersionName };
        public PackageInfo GetPackageInfo(string packageName, PackageInfoFlags flags) => GetPackageInfo(packageName, (int)flags);
    }

    public class PackageInfo : Java.Lang.Object
    {
        public string PackageName { get; set; }
        public string VersionName { get; set; }
    }

    public class ResolveInfo : Java.Lang.Object { public ActivityInfo ActivityInfo { get; set; } }
    public class ActivityInfo : Java.Lang.Object { public ApplicationInfo ApplicationInfo { get; set; } public string Name { get; set; } }
    public class ApplicationInfo : Java.Lang.Object { public string PackageName { get; set; } }
}

namespace Android.Content.Res
{
    public class Resources : Java.Lang.Object
    {
        internal static readonly Resources Shared = new Resources();
        public Android.Util.DisplayMetrics DisplayMetrics { get; } = new Android.Util.DisplayMetrics();
        public Configuration Configuration { get; private set; } = new Configuration();
        // resource strings are not shipped: the name of the id stands for its text
        public string GetString(int id) => ResourceNames.NameOf(id) ?? id.ToString();
        /// <summary>
        /// Only the configuration is replaced: the metrics argument is ignored, whereas Android
        /// updates the display metrics from it too.
        /// </summary>
        public void UpdateConfiguration(Configuration config, Android.Util.DisplayMetrics metrics) { Configuration = config; }
    }

    /// <summary>
    /// The name of a resource id, from the app's resource designer class (ResourceConstant.String and its kin);
    /// the app's res/values texts are not shipped, so a string resource reads as its name.
    /// </summary>
    public static class ResourceNames
    {
        static Dictionary<int, string> names;
        static int scannedAssemblies;
        public static string NameOf(int id)
        {
            var loaded = AppDomain.CurrentDomain.GetAssemblies().Length;
            if (names == null || (!names.ContainsKey(id) && loaded != scannedAssemblies))
            {
                scannedAssemblies = loaded;
                var found = new Dictionary<int, string>();
                foreach (var assembly in AppDomain.CurrentDomain.GetAssemblies().Where(a => !a.IsDynamic))
                {
                    var designer = assembly.GetType("_Microsoft.Android.Resource.Designer.ResourceConstant+String", false);
                    if (designer == null) continue;
                    foreach (var field in designer.GetFields(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static).Where(f => f.IsLiteral && f.FieldType == typeof(int)))
                        found[(int)field.GetRawConstantValue()] = field.Name;
                }
                names = found;
            }
            return names.TryGetValue(id, out var name) ? name : null;
        }
    }

    [Flags]
    public enum UiMode { NightMask = 0x30, NightNo = 0x10, NightYes = 0x20 }
    public enum Orientation { Undefined = 0, Portrait = 1, Landscape = 2 }

    public class Configuration : Java.Lang.Object
    {
        public Configuration() { Locale = Java.Util.Locale.Default; }
        public UiMode UiMode { get; set; } = UiMode.NightNo;
        public Orientation Orientation { get; set; } = Orientation.Portrait;
        public Java.Util.Locale Locale { get; set; }
        public LocaleList Locales => new LocaleList(Locale);
        public void SetLocale(Java.Util.Locale locale) { Locale = locale; }
    }

    public class LocaleList : Java.Lang.Object
    {
        readonly Java.Util.Locale[] locales;
        public LocaleList(params Java.Util.Locale[] locales) { this.locales = locales; }
        /// <summary>
        /// An index out of range throws IndexOutOfRangeException here, where Android's
        /// LocaleList.get returns null.
        /// </summary>
        public Java.Util.Locale Get(int index) => locales[index];
        public int Size() => locales.Length;
    }

    public class TypedArray : Java.Lang.Object
    {
        // no theme is loaded: every attribute gives the default the caller names
        public Android.Graphics.Color GetColor(int index, Android.Graphics.Color defValue) => defValue;
        public Android.Graphics.Color GetColor(int index, int defValue) => new Android.Graphics.Color(defValue);
        public float GetDimension(int index, float defValue) => defValue;
        public void Recycle() { }
    }

    public class AssetManager : Java.Lang.Object
    {
        internal static readonly AssetManager Shared = new AssetManager();
        // the assets the app ships (obsario.Mobile.Droid's Assets/, copied beside the program)
        public static string Root => Path.Combine(AppContext.BaseDirectory, "Assets");
        public Stream Open(string fileName) => File.OpenRead(Path.Combine(Root, fileName));
        public string[] List(string path)
        {
            var dir = Path.Combine(Root, path ?? "");
            if (!Directory.Exists(dir)) return new string[0];
            return Directory.EnumerateFileSystemEntries(dir).Select(Path.GetFileName).OrderBy(n => n).ToArray();
        }
    }
}

namespace Android.Net
{
    public class Uri : Java.Lang.Object, Android.OS.IParcelable
    {
        readonly System.Uri uri;
        readonly string text;
        Uri(string text) { this.text = text; System.Uri.TryCreate(text, UriKind.Absolute, out uri); }
        public static Uri Parse(string uriString) => new Uri(uriString);
        public static Uri FromParts(string scheme, string ssp, string fragment)
            => new Uri(scheme + ":" + ssp + (fragment != null ? "#" + fragment : ""));
        public static Uri FromFile(Java.IO.File file) => new Uri("file://" + file.AbsolutePath);
        public string Scheme => uri?.Scheme ?? (text.Contains(":") ? text.Substring(0, text.IndexOf(':')) : null);
        public string Path => uri != null ? System.Uri.UnescapeDataString(uri.AbsolutePath) : text;
        public string Host => uri?.Host;
        public string LastPathSegment => System.IO.Path.GetFileName(Path);
        /// <summary>
        /// Both key and value are percent-decoded, but a '+' stays a '+', whereas Android's
        /// getQueryParameter reads it as a space; a Uri that System.Uri cannot parse gives null
        /// here instead of throwing as Android does for an opaque uri.
        /// </summary>
        public string GetQueryParameter(string key)
        {
            var query = uri?.Query?.TrimStart('?');
            if (string.IsNullOrEmpty(query)) return null;
            foreach (var part in query.Split('&'))
            {
                var kv = part.Split(new[] { '=' }, 2);
                if (System.Uri.UnescapeDataString(kv[0]) == key) return kv.Length > 1 ? System.Uri.UnescapeDataString(kv[1]) : "";
            }
            return null;
        }
        public override string ToString() => text;
    }
}
