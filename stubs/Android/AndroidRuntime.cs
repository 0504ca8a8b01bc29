// Stands in for Android.Runtime, Android.OS, Android.Util, Android.Provider, Android.Webkit and the Android root
// (Manifest, Resource) of Mono.Android: plain values held in memory.
using System;
using System.Collections.Generic;
using System.Threading;

namespace Android
{
    public static class Manifest
    {
        public static class Permission
        {
            public const string AccessNetworkState = "android.permission.ACCESS_NETWORK_STATE";
            public const string Internet = "android.permission.INTERNET";
            public const string Camera = "android.permission.CAMERA";
            public const string PostNotifications = "android.permission.POST_NOTIFICATIONS";
            public const string ReadExternalStorage = "android.permission.READ_EXTERNAL_STORAGE";
            public const string WriteExternalStorage = "android.permission.WRITE_EXTERNAL_STORAGE";
            public const string ReadMediaImages = "android.permission.READ_MEDIA_IMAGES";
        }
    }

    public static class Resource
    {
        public static class Color
        {
            public const int HoloBlueBright = 17170459, HoloBlueDark = 17170451, HoloGreenDark = 17170453, HoloGreenLight = 17170452;
            public const int HoloOrangeDark = 17170457, HoloOrangeLight = 17170456, HoloRedDark = 17170455, HoloRedLight = 17170454;
        }
        public static class Id
        {
            public const int Home = 16908332, Content = 16908290;
        }
    }
}

namespace Android.Runtime
{
    public enum JniHandleOwnership { DoNotTransfer = 0, TransferLocalRef = 1, TransferGlobalRef = 2 }
    public interface IJavaObject : IDisposable { }

    [AttributeUsage(AttributeTargets.All)]
    public sealed class PreserveAttribute : Attribute { public bool AllMembers; public bool Conditional; }
    [AttributeUsage(AttributeTargets.All)]
    public sealed class RegisterAttribute : Attribute { public RegisterAttribute(string name) { Name = name; } public string Name { get; } }
    [AttributeUsage(AttributeTargets.All)]
    public sealed class GeneratedEnumAttribute : Attribute { }

    public static class ResourceIdManager
    {
        // the ids are compile-time constants here, there is nothing to update
        public static void UpdateIdValues() { }
    }

    public static class Extensions
    {
        public static T JavaCast<T>(this IJavaObject instance) where T : class => instance as T;
        public static T JavaCast<T>(this Java.Lang.Object instance) where T : class => instance as T;
    }
}

namespace Android.OS
{
    public interface IParcelable { }

    public class Bundle : Java.Lang.Object
    {
        internal readonly Dictionary<string, object> Values = new Dictionary<string, object>();
        public Bundle() { }
        public void PutString(string key, string value) => Values[key] = value;
        public string GetString(string key) => Values.TryGetValue(key, out var v) ? v as string : null;
        public bool ContainsKey(string key) => Values.ContainsKey(key);
        public ICollection<string> KeySet() => Values.Keys;
    }

    public static class Build
    {
        public static string Manufacturer => "stand-in";
        public static string Model => "net10 host";
        public static class VERSION
        {
            public static BuildVersionCodes SdkInt => BuildVersionCodes.Tiramisu;
            public static string Release => "13";
        }
    }

    public enum BuildVersionCodes
    {
        Lollipop = 21, LollipopMr1 = 22, M = 23, N = 24, Nougat = 24, NMr1 = 25, O = 26, OMr1 = 27, P = 28, Q = 29, R = 30, S = 31, SV2 = 32, Tiramisu = 33
    }

    public class Looper : Java.Lang.Object
    {
        public static Looper MainLooper { get; } = new Looper();
        public static Looper MyLooper() => MainLooper;
    }

    public class Handler : Java.Lang.Object
    {
        public Handler(Looper looper) { }
        public Handler() { }
        // the stand-in has a single thread of UI work: posted actions run at once
        public bool Post(Action action) { action(); return true; }
        /// <summary>
        /// Here the action runs on a thread-pool thread, not on the looper's thread as on Android.
        /// </summary>
        public bool PostDelayed(Action action, long delayMillis) { System.Threading.Tasks.Task.Delay((int)delayMillis).ContinueWith(_ => action()); return true; }
    }

    public static class Environment
    {
        public static Java.IO.File ExternalStorageDirectory => new Java.IO.File(System.IO.Path.Combine(Android.App.Application.DataDirectory, "sdcard"));
        public const string DirectoryPictures = "Pictures";
        public const string DirectoryDocuments = "Documents";
        public const string DirectoryDownloads = "Download";
    }
}

namespace Android.Util
{
    public interface IAttributeSet { }

    public static class Log
    {
        /// <summary>
        /// These return 0 in this stub; Android's Log methods return the number of bytes written.
        /// </summary>
        public static int Debug(string tag, string message) { System.Diagnostics.Debug.WriteLine(tag + ": " + message); return 0; }
        public static int Error(string tag, string message) { System.Diagnostics.Debug.WriteLine(tag + ": " + message); return 0; }
        public static int Info(string tag, string message) { System.Diagnostics.Debug.WriteLine(tag + ": " + message); return 0; }
    }

    public class DisplayMetrics : Java.Lang.Object
    {
        public float Density { get; set; } = 2.625f;
        public float ScaledDensity { get; set; } = 2.625f;
        public int WidthPixels { get; set; } = 1080;
        public int HeightPixels { get; set; } = 2340;
        public int DensityDpi => (int)(Density * 160);
    }

    public enum ComplexUnitType { Px = 0, Dip = 1, Sp = 2 }

    public static class TypedValue
    {
        public static float ApplyDimension(ComplexUnitType unit, float value, DisplayMetrics metrics)
            => unit == ComplexUnitType.Dip ? value * metrics.Density : unit == ComplexUnitType.Sp ? value * metrics.ScaledDensity : value;
    }

    public class SparseArray : Java.Lang.Object
    {
        readonly SortedDictionary<int, Java.Lang.Object> items = new SortedDictionary<int, Java.Lang.Object>();
        public void Put(int key, Java.Lang.Object value) => items[key] = value;
        public int Size() => items.Count;
        public Java.Lang.Object ValueAt(int index) { int i = 0; foreach (var v in items.Values) if (i++ == index) return v; return null; }
    }
}

namespace Android.Provider
{
    public static class Settings
    {
        public const string ActionApplicationDetailsSettings = "android.settings.APPLICATION_DETAILS_SETTINGS";
        public static class Secure
        {
            public const string AndroidId = "android_id";
            public static string GetString(Android.Content.ContentResolver resolver, string name)
                => name == AndroidId ? Android.App.Application.DeviceId : null;
        }
    }
}

namespace Android.Webkit
{
    public class MimeTypeMap : Java.Lang.Object
    {
        static readonly Dictionary<string, string> extensions = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        {
            { "image/jpeg", "jpg" }, { "image/png", "png" }, { "image/gif", "gif" }, { "image/bmp", "bmp" }, { "image/webp", "webp" },
            { "image/heic", "heic" }, { "application/pdf", "pdf" }, { "text/plain", "txt" }, { "text/csv", "csv" },
            { "application/vnd.ms-excel", "xls" }, { "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet", "xlsx" },
        };
        public static MimeTypeMap Singleton { get; } = new MimeTypeMap();
        /// <summary>
        /// Only the types in this table map here; any other gives null, where Android knows many
        /// more.
        /// </summary>
        public string GetExtensionFromMimeType(string mimeType) => mimeType != null && extensions.TryGetValue(mimeType, out var e) ? e : null;
        public string GetMimeTypeFromExtension(string extension)
        {
            foreach (var kv in extensions) if (string.Equals(kv.Value, extension, StringComparison.OrdinalIgnoreCase)) return kv.Key;
            return null;
        }
    }
}
