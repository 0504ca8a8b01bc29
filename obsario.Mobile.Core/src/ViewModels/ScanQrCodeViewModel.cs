/*
 * Gets a device pairing code, either from a scanned QR code or from a typed prompt, and returns it
 * as the PairingToken of an Ok result. Start fills in the title and the how-to text, while
 * StartSafeAsync does nothing. Both the scan path and the prompt path end in handleResult, which
 * drops blank codes so the page stays open. The camera uses the resolution whose aspect ratio is
 * nearest the screen's.
 */
using MvvmCross.Commands;

using ZXing;
using ZXing.Mobile;

using obsario.Manager;
using obsario.Model;
using obsario.Resources;

using Acr.UserDialogs;
using ZendaNoFramework;
using obsario.Mobile.Core.Helpers;
using obsario.Mobile.Core.Services;
using obsario.Provider;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace obsario.Mobile.Core.ViewModels
{
    public class ScanQrCodeViewModel : BaseViewModelWithResult<ScanQrCodeViewModel.NavigationResult>
    {
        #region Members

        [InjectField]
        private IAppManager appManager;
        #endregion

        #region ViewModels
        public class NavigationResult
        {
            public string PairingToken { get; set; }
            public ViewModelResult Result { get; set; }
        }
        #endregion

        #region Properties
        public override bool IsLoggedViewModel => false;

        #endregion

        #region Commands
        /// <summary>
        /// A new command is built on every read; the scan command is async and the prompt command
        /// is not.
        /// </summary>
        public IMvxCommand ScanQrCode => new MvvmCross.Commands.MvxAsyncCommand(scanQrCode);

        public IMvxCommand InputCode => new MvxCommand(inputCode);
        #endregion

        private string procedure;
        public string Procedure
        {
            get => procedure;
            set
            {
                SetProperty(ref procedure, value);
            }
        }

        #region Methods 
        public override void Start()
        {
            base.Start();
            Title = obsarioApp.DEVICE_PAIRING;
            Procedure = string.Format(MobileStrings.DEVICE_PAIRING_HOWTO, obsarioApp.DASHBOARD_MOBILE_TITLE, obsarioApp.DEVICE_PAIRING);
            // For an "en" or "us" language name on iOS, a fixed parenthesised fragment is removed
            // from the instructions; every other case keeps the full text.
            if (System.Globalization.CultureInfo.CurrentCulture.TwoLetterISOLanguageName.ToLower() == "en" || System.Globalization.CultureInfo.CurrentCulture.TwoLetterISOLanguageName.ToLower() == "us")
            {
                if (CoreHelper.Context.Platform == obsarioPlatform.iOS)
                {
                    var whithoutUrl = Procedure.Replace("(www.obsario.com)", string.Empty);
                    Procedure = whithoutUrl;
                }
            }
        }

        protected override void StartSafeAsync() { }

        private async Task scanQrCode()
        {
            var scanner = new MobileBarcodeScanner();
            // The built-in overlay is kept, only QR codes are accepted, and
            // cameraResolutionSelector chooses the resolution.
            scanner.UseCustomOverlay = false;

            var options = new MobileBarcodeScanningOptions
            {
                UseNativeScanning = true,
                CameraResolutionSelector = cameraResolutionSelector,
                PossibleFormats = new System.Collections.Generic.List<BarcodeFormat>
                {
                    BarcodeFormat.QR_CODE
                }
            };

            var result = await scanner.Scan(options);

            // A scan with no result or blank text leads to nothing; otherwise the code is handled
            // on the view thread, where it may return from this page.
            RunOnView(() =>
            {
                if (!string.IsNullOrWhiteSpace(result?.Text))
                {
                    handleResult(result.Text);
                }
            });
        }

        private CameraResolution cameraResolutionSelector(System.Collections.Generic.List<CameraResolution> availableResolutions)
        {
            var ipin = DC.Resolve<IPlatformInfoService>();
            // Decimal casts avoid integer division, which would turn a 1080 by 2160 screen into 0
            // instead of 0.5.
            var screenRatio = (decimal)ipin.ScreenWidth / ipin.ScreenHeight;
            // Sorting is ascending, so the first entry is the resolution whose ratio is closest
            // to the screen ratio: with a 0.5 screen, 4:3 (1.33, off by 0.83) comes before 16:9
            // (1.78, off by 1.28). An empty list throws.
            return availableResolutions.OrderBy(r =>
                            Math.Abs(screenRatio - ((decimal)r.Width / r.Height))
                        ).ToList().First();
        }

        private void inputCode()
        {
            // The button texts are translated for the current two-letter language; Android shows
            // no title, and other platforms show the pairing-code title.
            UserDialogs.Instance.Prompt(new PromptConfig
            {

                CancelText = appManager.Translate("CANCEL", System.Globalization.CultureInfo.CurrentCulture.TwoLetterISOLanguageName.ToLower()),
                OkText = appManager.Translate("OK", System.Globalization.CultureInfo.CurrentCulture.TwoLetterISOLanguageName.ToLower()),
                Title = CoreHelper.Context.Platform == obsarioPlatform.Android ? null : appManager.Translate("DEVICE_PAIRING_CODE", System.Globalization.CultureInfo.CurrentCulture.TwoLetterISOLanguageName.ToLower()),
                IsCancellable = true,
                OnAction = r =>
                {
                    // Only a confirmed prompt passes its text on; cancelling leaves the page open.
                    if (r.Ok)
                    {
                        handleResult(r.Text);
                    }
                }
            });
        }

        private void handleResult(string code)
        {
            // A blank scanned or typed code returns nothing and keeps the page open.
            if (string.IsNullOrWhiteSpace(code))
            {
                return;
            }

            ReturnResult(new NavigationResult() { Result = ViewModelResult.Ok, PairingToken = code });
        }

        #endregion
    }
}
