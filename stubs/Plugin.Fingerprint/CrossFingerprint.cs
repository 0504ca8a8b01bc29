// Stands in for Plugin.Fingerprint's CrossFingerprint: a phone with an enrolled fingerprint sensor. Each
// authentication waits for the user, as the system's biometric dialog does: it stays Pending until the host
// answers it with a finger (Succeeded) or cancels it (Canceled, also when the caller's token is cancelled).
using System;
using System.Threading;
using System.Threading.Tasks;
using Plugin.Fingerprint.Abstractions;

namespace Plugin.Fingerprint
{
    public static class CrossFingerprint
    {
        static readonly Lazy<IFingerprint> implementation = new Lazy<IFingerprint>(() => new EnrolledFingerprint());
        static FingerprintRequest pending;

        public static IFingerprint Current => implementation.Value;

        /// <summary>The authentication dialog open on the screen, else null.</summary>
        public static FingerprintRequest Pending => Volatile.Read(ref pending);

        /// <summary>Raised when an authentication dialog opens.</summary>
        public static event Action<FingerprintRequest> Requested;

        /// <summary>The platform's activity resolver (the activity the dialog shows over).</summary>
        public static Func<object> CurrentActivityResolver { get; private set; }

        public static void SetCurrentActivityResolver(Func<object> resolver)
        {
            CurrentActivityResolver = resolver;
        }

        class EnrolledFingerprint : IFingerprint
        {
            public Task<FingerprintAvailability> GetAvailabilityAsync(bool allowAlternativeAuthentication = false)
            {
                return Task.FromResult(FingerprintAvailability.Available);
            }

            public async Task<FingerprintAuthenticationResult> AuthenticateAsync(AuthenticationRequestConfiguration authRequestConfig, CancellationToken cancellationToken = default)
            {
                var request = new FingerprintRequest(authRequestConfig);
                Volatile.Write(ref pending, request);
                using (cancellationToken.Register(request.Cancel))
                {
                    Requested?.Invoke(request);
                    try
                    {
                        return await request.Result;
                    }
                    finally
                    {
                        Interlocked.CompareExchange(ref pending, null, request);
                    }
                }
            }
        }
    }

    /// <summary>One open biometric dialog: its title and reason, answered once by a finger or a cancel.</summary>
    public class FingerprintRequest
    {
        readonly TaskCompletionSource<FingerprintAuthenticationResult> result = new TaskCompletionSource<FingerprintAuthenticationResult>(TaskCreationOptions.RunContinuationsAsynchronously);

        public FingerprintRequest(AuthenticationRequestConfiguration configuration)
        {
            Configuration = configuration;
        }

        public AuthenticationRequestConfiguration Configuration { get; }

        internal Task<FingerprintAuthenticationResult> Result => result.Task;

        /// <summary>The enrolled finger on the sensor.</summary>
        public void Touch() => result.TrySetResult(new FingerprintAuthenticationResult { Status = FingerprintAuthenticationResultStatus.Succeeded });

        /// <summary>The dialog's cancel button (or back).</summary>
        public void Cancel() => result.TrySetResult(new FingerprintAuthenticationResult { Status = FingerprintAuthenticationResultStatus.Canceled, ErrorMessage = "Canceled by the user." });
    }
}
