// Stands in for the Java.Lang / Java.IO / Java.Util / Java.Interop bindings of Mono.Android: plain .NET objects.
using System;
using System.Collections;
using System.Collections.Generic;

namespace Java.Lang
{
    public interface ICharSequence { }
    public interface IRunnable { void Run(); }

    public class Object : IDisposable
    {
        internal object Value;
        public Object() { }
        public Object(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) { }
        public Class Class => new Class(GetType());
        public IntPtr Handle => IntPtr.Zero;
        public void Dispose() { Dispose(true); }
        protected virtual void Dispose(bool disposing) { }
        public override string ToString() => Value != null ? Value.ToString() : base.ToString();
        public static implicit operator Object(string value) => value == null ? null : new Object { Value = value };
        public static implicit operator Object(long value) => new Object { Value = value };
        public static explicit operator long(Object value) => Convert.ToInt64(value.Value);
        public static explicit operator string(Object value) => value?.ToString();
    }

    public class Class : Object
    {
        internal Type Type;
        public Class(Type type) { Type = type; }
        public string Name => Type.FullName;
        public string SimpleName => Type.Name;
        public Reflect.Field GetDeclaredField(string name)
        {
            var field = Type.GetField(name, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic);
            if (field == null) throw new NoSuchFieldException(name);
            return new Reflect.Field(field);
        }
    }

    public class String : Object, ICharSequence
    {
        public String(string value) { Value = value; }
    }

    public class Runnable : Object, IRunnable
    {
        readonly Action action;
        public Runnable(Action action) { this.action = action; }
        public void Run() => action();
    }

    public class Integer : Object
    {
        public Integer(int value) { Value = value; }
        public static string ToHexString(int value) => value.ToString("x");
        public static int HighestOneBit(int value) => value <= 0 ? (value == 0 ? 0 : int.MinValue) : 1 << (31 - System.Numerics.BitOperations.LeadingZeroCount((uint)value));
    }

    public class Long : Object
    {
        public Long(long value) { Value = value; }
        public static int Signum(long value) => Math.Sign(value);
    }

    public class Float : Object
    {
        public Float(float value) { Value = value; }
        public static Float ValueOf(float value) => new Float(value);
        public int IntValue() => (int)(float)Value;
    }

    public static class JavaSystem
    {
        /// <summary>
        /// Reads an environment variable, not a Java system property: dots become underscores, so
        /// "user.home" looks up user_home and gives null unless that variable is set.
        /// </summary>
        public static string GetProperty(string name) => Environment.GetEnvironmentVariable(name.Replace('.', '_'));
    }

    public interface IUncaughtExceptionHandler { void UncaughtException(Thread t, Throwable e); }

    public class Thread : Object
    {
        public static IUncaughtExceptionHandler DefaultUncaughtExceptionHandler { get; set; }
    }

    public class Throwable : System.Exception
    {
        public Throwable() { }
        public Throwable(string message) : base(message) { }
    }
    public class Exception : Throwable
    {
        public Exception() { }
        public Exception(string message) : base(message) { }
    }
    public class RuntimeException : Exception { public RuntimeException(string message) : base(message) { } }
    public class IllegalArgumentException : RuntimeException { public IllegalArgumentException(string message) : base(message) { } }
    public class IllegalAccessException : Exception { public IllegalAccessException(string message) : base(message) { } }
    public class NoSuchFieldException : Exception { public NoSuchFieldException(string message) : base(message) { } }
}

namespace Java.Lang.Reflect
{
    public class Field : Java.Lang.Object
    {
        readonly System.Reflection.FieldInfo field;
        internal Field(System.Reflection.FieldInfo field) { this.field = field; }
        /// <summary>
        /// Only held: Get reads private fields whether or not this is set, where Java throws
        /// IllegalAccessException for an inaccessible field.
        /// </summary>
        public bool Accessible { get; set; }
        public Java.Lang.Object Get(Java.Lang.Object obj)
        {
            var value = field.GetValue(field.IsStatic ? null : obj);
            return value as Java.Lang.Object ?? new Java.Lang.Object { Value = value };
        }
    }
}

namespace Java.IO
{
    public class File : Java.Lang.Object
    {
        public File(string path) { Path = path; }
        public File(File parent, string name) { Path = System.IO.Path.Combine(parent.Path, name); }
        public string Path { get; }
        public string AbsolutePath => System.IO.Path.GetFullPath(Path);
        public string Name => System.IO.Path.GetFileName(Path);
        public File ParentFile => System.IO.Path.GetDirectoryName(AbsolutePath) is string d ? new File(d) : null;
        public bool Exists() => System.IO.File.Exists(Path) || System.IO.Directory.Exists(Path);
        /// <summary>
        /// Directory.CreateDirectory also makes missing parents, so Mkdir succeeds where Java's
        /// mkdir returns false for a missing parent, and Mkdirs is the same call.
        /// </summary>
        public bool Mkdir() { if (Exists()) return false; System.IO.Directory.CreateDirectory(Path); return true; }
        public bool Mkdirs() => Mkdir();
        /// <summary>
        /// Permissions are not changed and both arguments are ignored; the answer is only whether
        /// the path exists.
        /// </summary>
        public bool SetReadable(bool readable, bool ownerOnly) => Exists();
        public override string ToString() => Path;
    }

    public class OutputStream : Java.Lang.Object
    {
        protected System.IO.Stream Stream;
        public void Write(byte[] buffer, int offset, int count) => Stream.Write(buffer, offset, count);
        public void Flush() => Stream.Flush();
        public void Close() => Stream.Dispose();
        protected override void Dispose(bool disposing) { Stream?.Dispose(); }
    }

    public class FileOutputStream : OutputStream
    {
        public FileOutputStream(File file) { Stream = System.IO.File.Create(file.Path); }
        public FileOutputStream(string path) { Stream = System.IO.File.Create(path); }
    }

    public class IOException : Java.Lang.Exception { public IOException(string message) : base(message) { } }
    public class FileNotFoundException : IOException { public FileNotFoundException(string message) : base(message) { } }
}

namespace Java.Util
{
    public class Date : Java.Lang.Object
    {
        public Date(long time) { Time = time; }
        public long Time { get; set; }
        // minutes between UTC and local time, sign as in Java (positive west of Greenwich)
        public int TimezoneOffset => (int)-TimeZoneInfo.Local.GetUtcOffset(DateTimeOffset.FromUnixTimeMilliseconds(Time).UtcDateTime).TotalMinutes;
    }

    public class Locale : Java.Lang.Object
    {
        readonly System.Globalization.CultureInfo culture;
        public Locale(string language) { culture = new System.Globalization.CultureInfo(language); }
        public Locale(System.Globalization.CultureInfo culture) { this.culture = culture; }
        public string Language => culture.TwoLetterISOLanguageName;
        public static Locale Default => new Locale(System.Globalization.CultureInfo.CurrentCulture);
        public override string ToString() => culture.Name.Replace('-', '_');
    }

    public interface IComparator { int Compare(Java.Lang.Object o1, Java.Lang.Object o2); }

    public static class Collections
    {
        /// <summary>
        /// An empty collection gives null here, where Java's Collections.max throws
        /// NoSuchElementException; Min below does the same.
        /// </summary>
        public static Java.Lang.Object Max(ICollection collection, IComparator comparator)
        {
            Java.Lang.Object best = null;
            foreach (Java.Lang.Object item in collection) if (best == null || comparator.Compare(item, best) > 0) best = item;
            return best;
        }
        public static Java.Lang.Object Min(ICollection collection, IComparator comparator)
        {
            Java.Lang.Object best = null;
            foreach (Java.Lang.Object item in collection) if (best == null || comparator.Compare(item, best) < 0) best = item;
            return best;
        }
    }
}

namespace Java.Util.Concurrent
{
    public class ScheduledThreadPoolExecutor : Java.Lang.Object
    {
        public ScheduledThreadPoolExecutor(int corePoolSize) { CorePoolSize = corePoolSize; }
        public int CorePoolSize { get; }
    }
}

namespace Java.Interop
{
    public enum JniManagedPeerStates { None = 0, Activatable = 1, Replaceable = 2 }
    public struct JniObjectReference { public IntPtr Handle; }
    public interface IJavaPeerable : IDisposable { }
}
