// Stands in for Google Play services (Android.Gms: Common, Tasks, Vision text recognizer, Auth credentials), Firebase
// (Iid, Messaging, Analytics) and Play Core (in-app update). Plain stand-ins: Play services report themselves present,
// Firebase messaging hands the backend's pushes to the app's messaging service (see FirebaseMessaging), no update
// is offered, analytics events are kept in memory. The text recognizer hands the picture on to this machine's
// tesseract (TesseractEngine) and gives its lines back as text blocks.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Util;

namespace Android.Gms.Common
{
    public static class ConnectionResult { public const int Success = 0, ServiceMissing = 1; }

    public class GoogleApiAvailability : Java.Lang.Object
    {
        public static GoogleApiAvailability Instance { get; } = new GoogleApiAvailability();
        public int IsGooglePlayServicesAvailable(Context context) => ConnectionResult.Success;
        public bool IsUserResolvableError(int errorCode) => false;
        public Android.App.Dialog GetErrorDialog(Android.App.Activity activity, int errorCode, int requestCode) => new Android.App.Dialog();
    }
}

namespace Android.Gms.Tasks
{
    public interface IOnCompleteListener { void OnComplete(Task task); }

    public class Task : Java.Lang.Object
    {
        public Task(bool successful, Java.Lang.Object result) { IsSuccessful = successful; Result = result; }
        public bool IsSuccessful { get; }
        public bool IsComplete => true;
        public Java.Lang.Object Result { get; }
        public Java.Lang.Exception Exception => IsSuccessful ? null : new Java.Lang.Exception("unavailable");
        public Task AddOnCompleteListener(IOnCompleteListener listener) { listener.OnComplete(this); return this; }
    }
}

namespace Android.Gms.Vision
{
    public class Frame : Java.Lang.Object
    {
        internal Bitmap Bitmap;
        public class Builder : Java.Lang.Object
        {
            readonly Frame frame = new Frame();
            public Builder SetBitmap(Bitmap bitmap) { frame.Bitmap = bitmap; return this; }
            public Frame Build() => frame;
        }
    }
}

namespace Android.Gms.Vision.Texts
{
    public interface IText
    {
        string Value { get; }
        Rect BoundingBox { get; }
    }

    public class Line : Java.Lang.Object, IText
    {
        public string Value { get; internal set; }
        public Rect BoundingBox { get; internal set; }
        public string Language { get; internal set; }
    }

    public class TextBlock : Java.Lang.Object, IText
    {
        public string Value => string.Join("\n", Components.Select(c => c.Value));
        public Rect BoundingBox { get; internal set; }
        public string Language { get; internal set; }
        public IList<IText> Components { get; } = new List<IText>();
    }

    public class TextRecognizer : Java.Lang.Object
    {
        /// <summary>The tesseract languages (TESSERACT_LANG on this machine, English by default).</summary>
        public static string Languages { get; set; } = System.Environment.GetEnvironmentVariable("TESSERACT_LANG") ?? "eng";

        public bool IsOperational => TesseractEngine.IsOperational;

        /// <summary>The picture's lines, gathered into one text block per tesseract block.</summary>
        public SparseArray Detect(Frame frame)
        {
            var result = new SparseArray();
            byte[] png;
            using (var ms = new MemoryStream())
            {
                frame.Bitmap.Compress(Bitmap.CompressFormat.Png, 100, ms);
                png = ms.ToArray();
            }
            int index = 0;
            foreach (var block in TesseractEngine.Recognize(png, Languages).GroupBy(l => l.Block))
            {
                var textBlock = new TextBlock
                {
                    Language = "und",
                    BoundingBox = new Rect(block.Min(l => l.Left), block.Min(l => l.Top), block.Max(l => l.Right), block.Max(l => l.Bottom))
                };
                foreach (var line in block)
                    textBlock.Components.Add(new Line { Value = line.Text, BoundingBox = new Rect(line.Left, line.Top, line.Right, line.Bottom), Language = "und" });
                result.Put(index++, textBlock);
            }
            return result;
        }

        public void Release() { }

        public class Builder : Java.Lang.Object
        {
            public Builder(Context context) { }
            public TextRecognizer Build() => new TextRecognizer();
        }
    }
}

namespace Android.Gms.Auth.Api.Credentials
{
    public class Credential : Java.Lang.Object, Android.OS.IParcelable
    {
        public const string ExtraKey = "com.google.android.gms.credentials.Credential";
        public Credential(string id) { Id = id; }
        public string Id { get; }
    }
}

namespace Firebase.Iid
{
    public class FirebaseInstanceIdService : Android.App.Service
    {
        public virtual void OnTokenRefresh() { }
    }

    public class FirebaseInstanceId : Java.Lang.Object
    {
        public static FirebaseInstanceId Instance { get; } = new FirebaseInstanceId();
        // no Firebase project on this machine: no token is issued
        public string Token => null;
    }
}

namespace Firebase.Messaging
{
    public class RemoteMessage : Java.Lang.Object
    {
        public RemoteMessage(IDictionary<string, string> data) { Data = data; }
        public IDictionary<string, string> Data { get; }
    }

    public class FirebaseMessagingService : Android.App.Service
    {
        public virtual void OnNewToken(string token) { }
        public virtual void OnMessageReceived(RemoteMessage message) { }
    }

    /// <summary>
    /// Firebase's delivery to this phone: the token is the address of the phone's push channel, a listener on
    /// 127.0.0.1 opened when the app's process starts (as Firebase's init provider starts with it); a push the backend
    /// posts there (the message's data as a JSON object) is handed to the app's messaging service, started as Android
    /// starts it (the service whose intent filter has com.google.firebase.MESSAGING_EVENT), on a worker thread. The
    /// address is kept in the app's data folder and taken again at the next start; when it can't be, the new token is
    /// handed to the service's OnNewToken.
    /// </summary>
    public class FirebaseMessaging : Java.Lang.Object
    {
        public static FirebaseMessaging Instance { get; } = new FirebaseMessaging();
        static string token;
        static System.Net.HttpListener channel;

        public Android.Gms.Tasks.Task GetToken() => new Android.Gms.Tasks.Task(true, new Java.Lang.String(Start()));

        /// <summary>Opens the phone's push channel once; its address is the token.</summary>
        public static string Start()
        {
            lock (Instance)
            {
                if (token != null)
                    return token;
                var kept = System.IO.Path.Combine(Android.App.Application.DataDirectory, "fcm-token");
                var before = File.Exists(kept) ? File.ReadAllText(kept) : null;
                var listener = listen(before);
                if (listener == null)
                {
                    var free = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
                    free.Start();
                    var port = ((System.Net.IPEndPoint)free.LocalEndpoint).Port;
                    free.Stop();
                    listener = listen($"http://127.0.0.1:{port}/{Guid.NewGuid():N}/");
                }
                channel = listener;
                token = listener.Prefixes.First();
                Directory.CreateDirectory(Android.App.Application.DataDirectory);
                File.WriteAllText(kept, token);
                System.Threading.Tasks.Task.Run(() => Receive(listener));
                if (before != null && before != token)
                    System.Threading.Tasks.Task.Run(() => Service()?.OnNewToken(token));
                return token;
            }
        }

        /// <summary>The app's process ends: its push channel closes with it.</summary>
        public static void Stop()
        {
            lock (Instance)
            {
                channel?.Close();
                channel = null;
                token = null;
            }
        }

        static System.Net.HttpListener listen(string address)
        {
            if (address == null)
                return null;
            var listener = new System.Net.HttpListener();
            listener.Prefixes.Add(address);
            try
            {
                listener.Start();
                return listener;
            }
            catch (System.Net.HttpListenerException)
            {
                return null;
            }
        }

        static async System.Threading.Tasks.Task Receive(System.Net.HttpListener listener)
        {
            while (listener.IsListening)
            {
                System.Net.HttpListenerContext context;
                try
                {
                    context = await listener.GetContextAsync();
                }
                catch (Exception) when (!listener.IsListening)
                {
                    return;
                }
                Dictionary<string, string> data;
                using (var reader = new StreamReader(context.Request.InputStream))
                    data = System.Text.Json.JsonSerializer.Deserialize<Dictionary<string, string>>(reader.ReadToEnd());
                context.Response.Close();
                _ = System.Threading.Tasks.Task.Run(() => Service()?.OnMessageReceived(new RemoteMessage(data)));
            }
        }

        static FirebaseMessagingService Service()
        {
            var type = AppDomain.CurrentDomain.GetAssemblies().Where(a => !a.IsDynamic)
                .SelectMany(a => { try { return a.GetTypes(); } catch (System.Reflection.ReflectionTypeLoadException e) { return e.Types.Where(t => t != null).ToArray(); } })
                .FirstOrDefault(t => typeof(FirebaseMessagingService).IsAssignableFrom(t) && !t.IsAbstract
                    && t.GetCustomAttributes(typeof(Android.App.IntentFilterAttribute), false).OfType<Android.App.IntentFilterAttribute>().Any(f => f.Actions.Contains("com.google.firebase.MESSAGING_EVENT")));
            if (type == null)
                return null;
            var service = (FirebaseMessagingService)Activator.CreateInstance(type);
            service.OnCreate();
            return service;
        }
    }
}

namespace Firebase.Analytics
{
    public class FirebaseAnalytics : Java.Lang.Object
    {
        static readonly FirebaseAnalytics instance = new FirebaseAnalytics();
        public static FirebaseAnalytics GetInstance(Context context) => instance;
        /// <summary>The events logged, kept in memory (nothing is sent).</summary>
        public List<(string Name, Bundle Parameters)> Logged { get; } = new List<(string, Bundle)>();
        public void LogEvent(string name, Bundle parameters) { lock (Logged) Logged.Add((name, parameters)); }
    }
}

namespace Xamarin.Google.Android.Play.Core.Tasks
{
    public interface IOnSuccessListener { void OnSuccess(Java.Lang.Object result); }
    public interface IOnFailureListener { void OnFailure(Java.Lang.Exception e); }

    public class Task : Java.Lang.Object
    {
        readonly Java.Lang.Object result;
        readonly Java.Lang.Exception error;
        public Task(Java.Lang.Object result, Java.Lang.Exception error) { this.result = result; this.error = error; }
        public Task AddOnSuccessListener(IOnSuccessListener listener) { if (error == null) listener.OnSuccess(result); return this; }
        public Task AddOnFailureListener(IOnFailureListener listener) { if (error != null) listener.OnFailure(error); return this; }
    }
}

namespace Xamarin.Google.Android.Play.Core.AppUpdate
{
    public static class UpdateAvailability { public const int Unknown = 0, UpdateNotAvailable = 1, UpdateAvailable = 2, DeveloperTriggeredUpdateInProgress = 3; }

    public interface IAppUpdateManager { Xamarin.Google.Android.Play.Core.Tasks.Task AppUpdateInfo { get; } }

    public class AppUpdateInfo : Java.Lang.Object
    {
        // the app is not installed from the Play Store here: no update is offered
        public int UpdateAvailability() => Xamarin.Google.Android.Play.Core.AppUpdate.UpdateAvailability.UpdateNotAvailable;
        public int AvailableVersionCode() => 0;
    }

    public static class AppUpdateManagerFactory
    {
        public static IAppUpdateManager Create(Context context) => new Manager();
        class Manager : Java.Lang.Object, IAppUpdateManager
        {
            public Xamarin.Google.Android.Play.Core.Tasks.Task AppUpdateInfo => new Xamarin.Google.Android.Play.Core.Tasks.Task(new AppUpdateInfo(), null);
        }
    }
}
