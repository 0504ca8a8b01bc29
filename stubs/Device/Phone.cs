// Stands in for the phone's launcher and the phone's side of Android: it points the app at the backend (a
// "local" environment beside the app's own ones, which point there too), starts the launcher activity
// (SplashScreen) as a tap on the app's icon does, so Setup, App and AppStart run; the back button goes to the
// activity on top, and a file answers an intent waiting for another app (the gallery, a document chooser) or is
// what the open camera sees.
// An activity of the app without a view model (the camera, the cropper) shows its buttons, and a tap presses one.
// Another app shares files with the app, and the notifications the app posts are shown and tapped.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using obsario.Mobile.Core;
using obsario.Mobile.Core.Helpers;
using obsario.Mobile.Droid;

namespace Device
{
    public static class Phone
    {
        public const string LocalEnvironment = "local";

        /// <summary>Called when the app asks the user for something outside the stand-ins the host watches (an intent to another app).</summary>
        public static Action Interaction { get; set; }

        /// <summary>
        /// Adds the environment "local" at the backend: a sign-in as login.obsariolocal picks it, and the app's server
        /// setting is set to it when it names none of the app's environments. On this machine the backend is the only
        /// server: the app's other environments (production, which a sign-out returns to) are pointed at it too.
        /// </summary>
        public static void PointAt(string baseUrl)
        {
            CoreHelper.EnvironmentsUrls[LocalEnvironment] = new EnvironmentSettings();
            foreach (var environment in CoreHelper.EnvironmentsUrls.Values)
            {
                environment.FrontUrl = baseUrl;
                environment.AppUrl = baseUrl + "app/";
                environment.ServicesUrl = baseUrl + "services/";
                environment.C2paCheckUrl = baseUrl + "c2pa/";
                environment.GalratixAuthUrl = baseUrl + "auth/";
                environment.VisionUrl = baseUrl + "services/vision";
            }
            // the map screen's picture: the backend serves it on this machine
            GoogleApi.Entities.Maps.StaticMaps.Request.StaticMapsRequest.BaseUrl = baseUrl + "maps/api/staticmap";
            if (!CoreHelper.EnvironmentsUrls.ContainsKey(AppSettings.ServerUrl ?? ""))
                AppSettings.ServerUrl = LocalEnvironment;

            var waiting = 0;
            ActivityThread.ActivityChanged += _ =>
            {
                int now;
                lock (ActivityThread.PendingResults)
                    now = ActivityThread.PendingResults.Count;
                if (now > waiting)
                    Interaction?.Invoke();
                waiting = now;
            };
            Microsoft.Maui.Authentication.WebAuthenticator.Browser = Browser.Authenticate;
            Touch.PlatformBack = Back;
            Touch.PlatformFile = File;
            Touch.PlatformTap = Tap;
            Touch.PlatformAnswer = Answer;
            Touch.PlatformCommand = Command;
            Screen.Extra = Waiting;
            Screen.HostOfCurrent = () => (ActivityThread.Current as MvvmCross.Views.IMvxView)?.ViewModel;
        }

        /// <summary>The launcher's start: the app's MainLauncher activity with MAIN/LAUNCHER; the task ends with the app start.</summary>
        public static async Task Launch()
        {
            var splash = ActivityThread.LaunchMain(typeof(SplashScreen).Assembly) as SplashScreen;
            if (splash?.AppStartTask != null)
                await splash.AppStartTask;
        }

        /// <summary>True while another app or an Android dialog waits for the user.</summary>
        public static bool IsAsking => Pending() != null || DialogHost.Shown.OfType<AlertDialog>().Any();

        static (Activity From, Intent Intent, int RequestCode)? Pending()
        {
            lock (ActivityThread.PendingResults)
                return ActivityThread.PendingResults.Count == 0 ? null : ActivityThread.PendingResults.Last();
        }

        static string Describe(Intent intent)
        {
            var target = intent.GetParcelableExtra(Intent.ExtraIntent) as Intent ?? intent;
            return $"{target.Action} {target.Type}".Trim();
        }

        static int toastsSeen;
        static int handedOn;
        static readonly List<string> handed = new List<string>();

        /// <summary>
        /// Each new intent for another app that waits for no answer goes to the phone's app that takes it: the browser
        /// shows the address, the mail app and the PDF viewer show what they were handed.
        /// </summary>
        public static void HandOn()
        {
            List<Intent> started;
            lock (ActivityThread.ExternalIntents)
            {
                if (ActivityThread.ExternalIntents.Count < handedOn)
                    handedOn = 0;
                started = ActivityThread.ExternalIntents.Skip(handedOn).ToList();
                handedOn = ActivityThread.ExternalIntents.Count;
            }
            foreach (var intent in started)
            {
                lock (ActivityThread.PendingResults)
                {
                    if (ActivityThread.PendingResults.Any(p => p.Intent == intent))
                        continue;
                }
                var target = intent.GetParcelableExtra(Intent.ExtraIntent) as Intent ?? intent;
                var app = Application.Context.PackageManager.QueryIntentActivities(target, 0).FirstOrDefault()?.ActivityInfo.ApplicationInfo.PackageName;
                string shown;
                if (app == "com.android.browser")
                {
                    _ = Browser.Open(new Uri(target.Data.ToString()));
                    continue;
                }
                else if (app == "com.android.email")
                {
                    var files = target.GetParcelableArrayListExtra(Intent.ExtraStream)?.OfType<Android.Net.Uri>().Select(u => $"{System.IO.Path.GetFileName(u.Path)} ({new System.IO.FileInfo(u.Path).Length} bytes)") ?? Enumerable.Empty<string>();
                    shown = $"mail app, a new mail: to {string.Join(", ", target.GetStringArrayExtra(Intent.ExtraEmail) ?? new string[0])}, subject \"{target.GetStringExtra(Intent.ExtraSubject)}\", text \"{target.GetStringExtra(Intent.ExtraText)}\", attachments: {string.Join(", ", files.DefaultIfEmpty("none"))}";
                }
                else if (app == "com.android.pdfviewer")
                {
                    var path = target.Data?.Path;
                    shown = System.IO.File.Exists(path) ? $"PDF viewer shows {path} ({new System.IO.FileInfo(path).Length} bytes)" : $"PDF viewer: no file {path}";
                }
                else
                {
                    shown = $"no app on the phone takes: {Describe(target)} {target.Data}".TrimEnd();
                }
                lock (handed)
                    handed.Add(shown);
                Interaction?.Invoke();
            }
        }

        /// <summary>Android's own toasts since the last look, its shown dialogs, and an intent waiting for another app.</summary>
        static IEnumerable<string> Waiting()
        {
            List<string> toasts;
            lock (Android.Widget.Toast.Shown)
                toasts = Android.Widget.Toast.Shown.ToList();
            for (var i = toastsSeen; i < toasts.Count; i++)
                yield return "toast: " + toasts[i];
            toastsSeen = toasts.Count;
            List<string> apps;
            lock (handed)
            {
                apps = handed.ToList();
                handed.Clear();
            }
            foreach (var line in apps)
                yield return line;
            foreach (var dialog in DialogHost.Shown.OfType<AlertDialog>().ToList())
                yield return $"android dialog: {dialog.Title}   (answer ok | cancel)";
            if (PlainActivity() is Activity plain)
            {
                var camera = Android.Hardware.Camera.Opened;
                var lens = camera == null ? "" : camera.Previewing ? $", the camera sees {(Android.Hardware.Camera.Scene == null ? "nothing yet (file <photo>)" : System.IO.Path.GetFileName(Android.Hardware.Camera.Scene))}" : ", the camera is busy";
                yield return $"android screen {plain.GetType().Name}{lens}   (tap {string.Join(" | tap ", Buttons(plain).Select(b => b.Name))} | back)";
            }
            foreach (var line in Browser.Describe())
                yield return line;
            if (Pending() is var (_, intent, _))
                yield return $"another app is asked for: {Describe(intent)}   (file <path> | back)";
            var shown = Notifications();
            for (var i = 0; i < shown.Count; i++)
                yield return $"notification {i + 1}: {shown[i].Value.Title}: {shown[i].Value.Text}   (notification {i + 1} taps it)";
        }

        static List<KeyValuePair<int, Notification>> Notifications()
        {
            var manager = AndroidX.Core.App.NotificationManagerCompat.From(Application.Context);
            lock (manager.Shown)
                return manager.Shown.ToList();
        }

        /// <summary>
        /// share: another app's share sheet sends the files (ACTION_SEND for one, ACTION_SEND_MULTIPLE for more, their uris in
        /// the intent's clip data) to the app's activity whose intent filter takes that action and type; when that activity is
        /// on top it gets them as a new intent, else it is started. notification: a tap on the n-th notification shown, which
        /// takes it away and launches its intent.
        /// </summary>
        static bool Command(string verb, string rest)
        {
            if (verb == "notification")
            {
                var shown = Notifications();
                if (!int.TryParse(rest, out var n) || n < 1 || n > shown.Count)
                    throw new TouchException($"notification <n>: {shown.Count} notification(s) shown");
                AndroidX.Core.App.NotificationManagerCompat.From(Application.Context).Cancel(shown[n - 1].Key);
                shown[n - 1].Value.ContentIntent.Send();
                return true;
            }
            if (verb != "share")
                return false;
            var paths = rest.Split(' ', StringSplitOptions.RemoveEmptyEntries).Select(p => System.IO.Path.GetFullPath(p.Trim('"'))).ToList();
            if (paths.Count == 0)
                throw new TouchException("share <path>...");
            if (paths.FirstOrDefault(p => !System.IO.File.Exists(p)) is string missing)
                throw new TouchException($"no file {missing}");
            var uris = paths.Select(p => Android.Net.Uri.FromFile(new Java.IO.File(p))).ToList();
            var types = uris.Select(u => Application.Context.ContentResolver.GetType(u) ?? "*/*").Distinct().ToList();
            var type = types.Count == 1 ? types[0] : types.All(t => t.StartsWith("image/")) ? "image/*" : "*/*";
            var action = paths.Count == 1 ? Intent.ActionSend : Intent.ActionSendMultiple;
            bool takes(IntentFilterAttribute f) => f.Actions.Contains(action)
                && (f.DataMimeTypes ?? new[] { f.DataMimeType }).Any(m => m == type || (m != null && m.EndsWith("/*") && type.StartsWith(m.TrimEnd('*'))));
            var target = typeof(SplashScreen).Assembly.GetTypes().FirstOrDefault(t => typeof(Activity).IsAssignableFrom(t)
                && t.GetCustomAttributes(typeof(IntentFilterAttribute), false).OfType<IntentFilterAttribute>().Any(takes))
                ?? throw new TouchException($"the app takes no {action} of {type}");
            var clip = ClipData.NewUri(Application.Context.ContentResolver, "", uris[0]);
            foreach (var uri in uris.Skip(1))
                clip.AddItem(new ClipData.Item(uri));
            var intent = new Intent(Application.Context, target).SetAction(action).SetType(type).AddFlags(ActivityFlags.NewTask);
            intent.ClipData = clip;
            if (ActivityThread.Current?.GetType() == target)
                intent.AddFlags(ActivityFlags.SingleTop);
            ActivityThread.StartActivity(Application.Context, intent, -1);
            return true;
        }

        /// <summary>An Android dialog's positive button (-1), or its negative one (-2) for cancel, no or -2.</summary>
        static bool Answer(string text)
        {
            var dialog = DialogHost.Shown.OfType<AlertDialog>().LastOrDefault();
            if (dialog == null)
                return false;
            var negative = new[] { "-2", "cancel", "no", "negative" }.Contains(text.ToLowerInvariant());
            dialog.Click(negative ? -2 : -1);
            return true;
        }

        /// <summary>The chosen file goes back to the activity that asked, as the other app's result; else the open camera sees it.</summary>
        static bool File(string path)
        {
            if (!(Pending() is var (_, intent, _)))
            {
                if (Android.Hardware.Camera.Opened == null)
                    return false;
                Android.Hardware.Camera.Scene = path;
                return true;
            }
            ActivityThread.Answer(intent, Result.Ok, new Intent().SetData(Android.Net.Uri.FromFile(new Java.IO.File(path))));
            return true;
        }

        /// <summary>The app's activity on top when it shows no view model (the camera, the cropper), else null.</summary>
        static Activity PlainActivity()
            => ActivityThread.Current is Activity top && !(top is MvvmCross.Views.IMvxView) ? top : null;

        static readonly System.Reflection.FieldInfo viewsOfActivity = typeof(Activity).GetField("views", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
        static readonly System.Reflection.FieldInfo clickOfView = typeof(Android.Views.View).GetField("Click", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);

        /// <summary>The activity's shown views a tap reaches, named by their resource id.</summary>
        static IEnumerable<(string Name, Android.Views.View View)> Buttons(Activity activity)
        {
            if (!(viewsOfActivity?.GetValue(activity) is Dictionary<int, Android.Views.View> views))
                yield break;
            foreach (var (id, view) in views.ToList())
            {
                if (view.Visibility == Android.Views.ViewStates.Visible && view.Enabled && (view.ClickListener != null || clickOfView?.GetValue(view) != null))
                    yield return (IdName(id) ?? id.ToString(), view);
            }
        }

        static Dictionary<int, string> idNames;

        /// <summary>A view id's name, from the resource designer classes (Resource.Id) of the app's assemblies.</summary>
        static string IdName(int id)
        {
            idNames ??= AppDomain.CurrentDomain.GetAssemblies().Where(a => !a.IsDynamic)
                .SelectMany(a => { try { return a.GetTypes(); } catch (System.Reflection.ReflectionTypeLoadException e) { return e.Types.Where(t => t != null).ToArray(); } })
                .Where(t => t.Name == "Id" && t.DeclaringType?.Name == "Resource")
                .SelectMany(t => t.GetFields(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static).Where(f => f.IsLiteral && f.FieldType == typeof(int)))
                .GroupBy(f => (int)f.GetRawConstantValue()).ToDictionary(g => g.Key, g => g.First().Name);
            return idNames.TryGetValue(id, out var name) ? name : null;
        }

        /// <summary>A tap on a button of the activity on top, when it shows no view model.</summary>
        static bool Tap(string name)
        {
            if (!(PlainActivity() is Activity plain))
                return false;
            var button = Buttons(plain).FirstOrDefault(b => b.Name.Equals(name, StringComparison.OrdinalIgnoreCase));
            if (button.View == null)
                throw new TouchException($"{plain.GetType().Name} has no button {name}; it has: {string.Join(", ", Buttons(plain).Select(b => b.Name))}");
            button.View.PerformClick();
            return true;
        }

        /// <summary>Back leaves another app without an answer, else it is the top activity's back press.</summary>
        static Task<bool> Back()
        {
            if (Pending() is var (_, intent, _))
            {
                ActivityThread.Answer(intent, Result.Canceled, null);
                return Task.FromResult(true);
            }
            var top = ActivityThread.Current;
            if (top == null)
                return Task.FromResult(false);
            top.PerformBackPressed();
            return Task.FromResult(true);
        }
    }
}
