// Stands in for the network between the phone and the backend: the backend stand-in (stubs/Server) started
// as its own process on 127.0.0.1, on a free port, with its data beside the app's, stopped when the device stops.
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Threading;

namespace Device
{
    public sealed class LocalServer : IDisposable
    {
        Process process;

        public string BaseUrl { get; private set; }

        public static LocalServer Start(string dataDirectory)
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();

            var folder = AppContext.BaseDirectory;
            var apphost = Path.Combine(folder, OperatingSystem.IsWindows() ? "obsario.Server.exe" : "obsario.Server");
            var start = File.Exists(apphost)
                ? new ProcessStartInfo(apphost)
                : new ProcessStartInfo("dotnet") { ArgumentList = { Path.Combine(folder, "obsario.Server.dll") } };
            foreach (var argument in new[] { "--port", port.ToString(), "--data", dataDirectory })
                start.ArgumentList.Add(argument);
            start.RedirectStandardOutput = true;
            start.RedirectStandardError = true;
            start.UseShellExecute = false;
            Directory.CreateDirectory(dataDirectory);
            var log = new StreamWriter(Path.Combine(dataDirectory, "server.log"), true) { AutoFlush = true };

            var server = new LocalServer { BaseUrl = $"http://127.0.0.1:{port}/", process = Process.Start(start) };
            server.process.OutputDataReceived += (s, e) => { if (e.Data != null) lock (log) log.WriteLine(e.Data); };
            server.process.ErrorDataReceived += (s, e) => { if (e.Data != null) lock (log) log.WriteLine(e.Data); };
            server.process.BeginOutputReadLine();
            server.process.BeginErrorReadLine();
            AppDomain.CurrentDomain.ProcessExit += (s, e) => server.Dispose();

            using var http = new HttpClient { Timeout = TimeSpan.FromSeconds(2) };
            var deadline = DateTime.UtcNow.AddSeconds(60);
            while (true)
            {
                if (server.process.HasExited)
                    throw new InvalidOperationException($"the backend stand-in stopped (exit {server.process.ExitCode}); see {Path.Combine(dataDirectory, "server.log")}");
                try
                {
                    if (http.GetAsync(server.BaseUrl).GetAwaiter().GetResult().IsSuccessStatusCode)
                        return server;
                }
                catch (HttpRequestException)
                {
                }
                catch (System.Threading.Tasks.TaskCanceledException)
                {
                }
                if (DateTime.UtcNow > deadline)
                {
                    server.Dispose();
                    throw new TimeoutException($"the backend stand-in did not answer on {server.BaseUrl}");
                }
                Thread.Sleep(200);
            }
        }

        public void Dispose()
        {
            try
            {
                if (process != null && !process.HasExited)
                    process.Kill(true);
            }
            catch (InvalidOperationException)
            {
            }
        }
    }
}
