// Stands in for the Android-only part of Sentry's options (net-android build of Sentry 7.0.1):
// SentryOptions.Android (LogCat integration), SentryOptions.Native (ANR tracking) and
// Sentry.Android.LogCatIntegrationType. On the phone the native Android SDK behind these options carries
// the events; here that native layer is LocalTransport, set as the options' transport the first time
// Android or Native options are touched, which keeps the envelopes in memory: no event leaves this machine.
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using Sentry;
using Sentry.Extensibility;
using Sentry.Protocol.Envelopes;

namespace Sentry.Android
{
    public enum LogCatIntegrationType
    {
        None,
        Unhandled,
        Errors,
        All
    }
}

namespace Sentry
{
    public sealed class AndroidOptions
    {
        internal AndroidOptions(SentryOptions options)
        {
            LocalTransport.Attach(options);
        }

        public Sentry.Android.LogCatIntegrationType LogCatIntegration { get; set; } = Sentry.Android.LogCatIntegrationType.None;
        public int LogCatMaxLines { get; set; } = 1000;
    }

    public sealed class NativeOptions
    {
        internal NativeOptions(SentryOptions options)
        {
            LocalTransport.Attach(options);
        }

        public bool AnrEnabled { get; set; }
    }

    /// <summary>The transport of the options set up through Android/Native: envelopes are kept here, never sent.</summary>
    public sealed class LocalTransport : ITransport
    {
        static readonly ConcurrentQueue<Envelope> sent = new ConcurrentQueue<Envelope>();

        /// <summary>Every envelope the SDK handed over, oldest first.</summary>
        public static IReadOnlyList<Envelope> Envelopes => sent.ToList();

        internal static void Attach(SentryOptions options)
        {
            if (options.Transport is not LocalTransport)
                options.Transport = new LocalTransport();
        }

        public Task SendEnvelopeAsync(Envelope envelope, CancellationToken cancellationToken = default)
        {
            sent.Enqueue(envelope);
            return Task.CompletedTask;
        }
    }
}

/// <summary>SentryOptions.Android and .Native, which the net10.0 build of Sentry lacks (global, so every caller sees them).</summary>
public static class SentryAndroidOptionsExtensions
{
    static readonly ConditionalWeakTable<SentryOptions, AndroidOptions> android = new ConditionalWeakTable<SentryOptions, AndroidOptions>();
    static readonly ConditionalWeakTable<SentryOptions, NativeOptions> native = new ConditionalWeakTable<SentryOptions, NativeOptions>();

    extension(SentryOptions options)
    {
        public AndroidOptions Android => android.GetValue(options, o => new AndroidOptions(o));
        public NativeOptions Native => native.GetValue(options, o => new NativeOptions(o));
    }
}
