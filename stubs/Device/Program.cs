// Stands in for the phone the app runs on. Start:
//   dotnet run --project stubs/Device -- [--data DIR] [--server URL]
// DIR holds the app's data (preferences, secure storage, the signed-in user's database), so a second start
// finds the user signed in (default: device-data under the working directory); the backend stand-in is started
// on 127.0.0.1 unless URL (or the DEVICE_SERVER environment variable) names a running one.
// Commands, one a line on standard input (a file of them can be piped in): see Touch.Help.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Acr.UserDialogs;
using Microsoft.Maui.Storage;
using Plugin.Fingerprint;
using ZXing.Mobile;

namespace Device
{
    public static class Program
    {
        static readonly TimeSpan Quiet = TimeSpan.FromMilliseconds(400);
        static readonly List<Task> unfinished = new List<Task>();
        static UiLoop loop;
        static int interactions;
        static int failures;

        /// <summary>The longest a command is waited for before the screen is shown anyway (DEVICE_WAIT seconds).</summary>
        static TimeSpan Limit => TimeSpan.FromSeconds(int.TryParse(Environment.GetEnvironmentVariable("DEVICE_WAIT"), out var s) ? s : 90);

        public static int Main(string[] args)
        {
            string option(string name) => args.SkipWhile(a => a != name).Skip(1).FirstOrDefault();
            var data = Path.GetFullPath(option("--data") ?? Environment.GetEnvironmentVariable("DEVICE_DATA") ?? "device-data");
            var serverUrl = option("--server") ?? Environment.GetEnvironmentVariable("DEVICE_SERVER");
            FileSystem.AppDataDirectory = Path.Combine(data, "app");
            Android.App.Application.DataDirectory = Path.Combine(data, "android");
            // each phone its own Android ID (the app keeps the device id it first makes from it), so phones share a backend
            Android.App.Application.DeviceId = Guid.NewGuid().ToString("N").Substring(0, 16);

            using var server = serverUrl == null ? LocalServer.Start(Path.Combine(data, "server")) : null;
            serverUrl = server?.BaseUrl ?? serverUrl;
            Console.WriteLine($"device: backend {serverUrl}, app data {FileSystem.AppDataDirectory}");

            loop = new UiLoop();
            loop.Unhandled += ex => Console.WriteLine($"! crash on the main thread: {ex.GetType().Name}: {ex.Message}");
            new Thread(loop.Run) { Name = "main", IsBackground = true }.Start();
            TaskScheduler.UnobservedTaskException += (s, e) =>
            {
                var error = e.Exception.InnerException;
                var at = error?.StackTrace?.Split('\n').FirstOrDefault()?.Trim();
                Console.Error.WriteLine($"(background task failed: {error?.GetType().Name}: {error?.Message} {at})");
                e.SetObserved();
            };
            UserDialogs.Host.DialogOpened += _ => Interlocked.Increment(ref interactions);
            FilePicker.PickRequested += _ => Interlocked.Increment(ref interactions);
            MobileBarcodeScanner.ScanRequested += _ => Interlocked.Increment(ref interactions);
            CrossFingerprint.Requested += _ => Interlocked.Increment(ref interactions);
            Browser.Opened += () => Interlocked.Increment(ref interactions);
            Phone.Interaction = () => Interlocked.Increment(ref interactions);

            Phone.PointAt(serverUrl);
            Settle(loop.Invoke(Phone.Launch), Volatile.Read(ref interactions), () => Screen.Current != null);
            Console.WriteLine(Render());

            var echo = Console.IsInputRedirected;
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                line = line.Trim();
                if (line.Length == 0 || line.StartsWith("#"))
                    continue;
                if (echo)
                    Console.WriteLine("> " + line);
                if (line == "quit")
                    break;
                string shown = null;
                var before = Volatile.Read(ref interactions);
                Settle(loop.Invoke(async () => shown = await Touch.Run(line)), before, () => true);
                Console.WriteLine(shown ?? Render());
            }
            loop.Stop();
            return failures > 0 ? 1 : 0;
        }

        /// <summary>
        /// Waits, as a user watching the screen would, until the touch's work is done or waits on the user (a dialog,
        /// a picker), the app's short delays and a receipt's scan have run, the main thread is quiet and no progress
        /// dialog shows; then says how the touch ended.
        /// </summary>
        static void Settle(Task work, int interactionsBefore, Func<bool> ready)
        {
            var deadline = DateTime.UtcNow + Limit;
            var lastDelay = DateTime.MinValue;
            while (DateTime.UtcNow < deadline)
            {
                Phone.HandOn();
                // a pending short delay (a search's pause, a screen opened a moment later) or a receipt's running scan is
                // waited for, then the quiet after it
                if (Delays.Pending() || obsario.Mobile.Core.Helpers.CoreHelper.CurrentOcrTask?.IsCompleted == false)
                    lastDelay = DateTime.UtcNow;
                var waiting = !work.IsCompleted && Volatile.Read(ref interactions) == interactionsBefore;
                // a question to the user (a dialog, a picker) ends the wait even with a spinner behind it
                var asking = UserDialogs.Host.Current != null || FilePicker.Pending != null || MobileBarcodeScanner.Pending != null || CrossFingerprint.Pending != null || Browser.Current != null || Phone.IsAsking;
                var busy = !loop.IsIdle(Quiet) || DateTime.UtcNow - lastDelay < Quiet || Browser.Loading || (!asking && (UserDialogs.Host.ShowingProgress.Count > 0 || Screen.IsSpinning() || !ready()));
                if ((!waiting && !busy) || work.IsFaulted)
                    break;
                Thread.Sleep(50);
            }
            unfinished.Add(work);
            foreach (var task in unfinished.Where(t => t.IsCompleted).ToList())
            {
                unfinished.Remove(task);
                var error = task.Exception?.GetBaseException();
                if (error is TouchException)
                    Console.WriteLine("! " + error.Message);
                else if (error != null)
                    Console.WriteLine($"! the app failed: {error.GetType().Name}: {error.Message}\n{error.StackTrace}");
                if (error != null)
                    failures++;
            }
        }

        /// <summary>The screen, read on the main thread as the phone draws it.</summary>
        static string Render()
        {
            string text = null;
            var drawn = loop.Invoke(() => { text = Screen.Render(); });
            if (!drawn.Wait(TimeSpan.FromSeconds(10)))
                text = "(the main thread is busy)\n" + Screen.Render();
            return text;
        }
    }
}
