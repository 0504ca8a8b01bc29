/*
 * Wraps the MFA web API for this device and adds a biometric path. Each API call passes the device
 * unique ID taken from the sync helper. BioMetricAuthenticationAsync first checks that biometrics
 * are available, then prompts the user on the main thread. On success it asks the server for a new
 * token for the device and writes the token, with its expiry in local time, to secure storage
 * under the user's id. Each checked failure comes back as a result carrying a resource key.
 */
using System;
using System.Threading.Tasks;
using obsario.Mobile.Core.Helpers.WebAppApiClient;
using obsario.Model;
using MvvmCross;
using obsario.Resources;
using Plugin.Fingerprint.Abstractions;
using Microsoft.Maui.ApplicationModel;

namespace obsario.Mobile.Core.Helpers.AuthMfa
{
    public class AuthMfaHandler
    {
        private readonly IFingerprint fingerprint;
        private readonly AuthMfaApiClient authMfaApi;
        private readonly SyncMobileHelper syncMobileHelper;
        private readonly MfaStorageHandler mfaStorageHandler;

        public AuthMfaHandler(AuthMfaApiClient authMfaApi, SyncMobileHelper syncMobileHelper, MfaStorageHandler mfaStorageHandler)
        {
            // The fingerprint service comes from the MvvmCross container, not the constructor, so
            // it must be registered before this handler is created.
            fingerprint = Mvx.IoCProvider.Resolve<IFingerprint>();
            this.authMfaApi = authMfaApi;
            this.syncMobileHelper = syncMobileHelper;
            this.mfaStorageHandler = mfaStorageHandler;
        }

        public async Task<MfaResponse> RequestMfaForVerifiedMobileAsync()
        {
            var verifiedMobileDeviceUniqueID = syncMobileHelper.DeviceUniqueID;

            return await authMfaApi.RequestMfaForVerifiedMobileAsync(verifiedMobileDeviceUniqueID);
        }

        public async Task<MfaResponse> IsMobileVerifiedAsync()
        {
            var mobileDeviceUniqueID = syncMobileHelper.DeviceUniqueID;

            return await authMfaApi.IsMobileVerifiedAsync(mobileDeviceUniqueID);
        }

        public async Task<MfaResponse> ValidateMfaForMobileAsync(string code)
        {
            var verifiedMobileDeviceUniqueID = syncMobileHelper.DeviceUniqueID;

            return await authMfaApi.ValidateMfaForMobileAsync(verifiedMobileDeviceUniqueID, code);
        }

        public async Task<MfaResponse> ResendMfaForVerifiedMobileAsync()
        {
            var mobileDeviceUniqueID = syncMobileHelper.DeviceUniqueID;

            return await authMfaApi.ResendMfaForVerifiedMobileAsync(mobileDeviceUniqueID);
        }

        public async Task<AuthMfaValidationResult> BioMetricAuthenticationAsync(int userId)
        {
            // An empty string means biometrics are available; any other value is the resource key
            // giving the reason.
            var availabilityErrorMessage = await checkBiometricsAvailabilityAsync();
            if (!string.IsNullOrEmpty(availabilityErrorMessage))
            {
                return AuthMfaValidationResult.Failure(availabilityErrorMessage);
            }

            var authResult = await performBiometricAuthenticationAsync();
            // A cancel is kept apart from a failure and carries no error message.
            if (authResult.Status == FingerprintAuthenticationResultStatus.Canceled)
            {
                return AuthMfaValidationResult.Canceled();
            }

            if (authResult.Status != FingerprintAuthenticationResultStatus.Succeeded)
            {
                return AuthMfaValidationResult.Failure("BIOMETRICS_AUTH_FAILED");
            }

            // A token is requested only after the user passes the prompt; a server failure returns
            // the same key as a failed scan.
            var mfa = await requestNewMfaAsync();
            if (!mfa.IsSuccess)
            {
                return AuthMfaValidationResult.Failure("BIOMETRICS_AUTH_FAILED");
            }

            // The token is stored before Success is returned, so a caller can read it back through
            // MfaStorageHandler straight away.
            await storeMfaAsync(userId, mfa);

            return AuthMfaValidationResult.Success();
        }

        private async Task storeMfaAsync(int userId, MfaResponse mfa)
        {
            // The expiry is converted to local time before it is stored.
            var mfaInfo = new MobileMfaInfo()
            {
                Token = mfa.Token,
                ExpireOn = mfa.ExpireOn.ToLocalTime()
            };

            await mfaStorageHandler.WriteAsync(userId, mfaInfo);
        }

        private async Task<MfaResponse> requestNewMfaAsync()
        {
            var mobileDeviceUniqueID = syncMobileHelper.DeviceUniqueID;

            return await authMfaApi.RequestMfaTokenForDeviceAsync(mobileDeviceUniqueID);
        }

        private async Task<FingerprintAuthenticationResult> performBiometricAuthenticationAsync()
        {
            // Andoid can crash if the Fingerprint has to ask for permissions and called from wrong thread.
            return await MainThread.InvokeOnMainThreadAsync(async () =>
            {
                // AllowAlternativeAuthentication lets the platform offer the device's
                // non-biometric unlock as a fallback.
                var authRequestConfig = new AuthenticationRequestConfiguration(MobileStrings.USE_BIOMETRICS_TO_CONTINUE, MobileStrings.UNLOCK_TO_CONTINUE)
                {
                    AllowAlternativeAuthentication = true,
                    CancelTitle = obsarioApp.CANCEL,
                };

                return await fingerprint.AuthenticateAsync(authRequestConfig);
            });
        }

        private async Task<string> checkBiometricsAvailabilityAsync()
        {
            // Kept equal to the prompt's AllowAlternativeAuthentication, so availability is
            // checked for the same kind of authentication that will be requested.
            const bool allowAlternativeAuthentication = true;

            var availability = await fingerprint.GetAvailabilityAsync(allowAlternativeAuthentication);
            switch (availability)
            {
                case FingerprintAvailability.Available:
                    return string.Empty;

                case FingerprintAvailability.NoImplementation:
                case FingerprintAvailability.NoApi:
                case FingerprintAvailability.NoSensor:
                case FingerprintAvailability.NoFallback:
                    return "BIOMETRICS_AUTH_NOT_AVAILABLE";

                // Missing permission, and any status not listed above, is reported as not set up
                // rather than not available.
                case FingerprintAvailability.NoPermission:
                default:
                    return "BIOMETRICS_AUTH_NOT_SETUP";
            }
        }
    }
}
