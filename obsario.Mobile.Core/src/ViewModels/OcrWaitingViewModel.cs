/*
 * Waiting screen shown while an OCR scan runs. When the view appears it schedules a skip link
 * after three seconds and awaits CoreHelper.CurrentOcrTask in the background. When that task
 * finishes it stores the scan result and sets OcrCompleted on the main thread. Complete closes the
 * screen returning the stored result. Ignore closes it with an empty result. The ocrResult field
 * links the background wait to the Complete command.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using MvvmCross.Commands;
using obsario.Mobile.Core.Helpers;
using obsario.Model;

namespace obsario.Mobile.Core.ViewModels
{
    public class OcrWaitingViewModel : BaseViewModel<OcrWaitingViewModel.NavigationParameter, OcrWaitingViewModel.NavigationResult>
    {
        #region Properties
        string skipText = string.Empty;
        bool ocrCompleted;

        public bool OcrCompleted
        {
            get => ocrCompleted;
            set
            {
                // Setting the same value again raises no notification.
                if (value == ocrCompleted)
                    return;

                ocrCompleted = value;
                RaisePropertyChanged("OcrCompleted");
            }
        }

        public string SkipText
        {
            get => skipText;
            set
            {
                skipText = value;
                RaisePropertyChanged("SkipText");
            }
        }

        #endregion Properties

        #region Commands
        public ICommand Complete
        {
            get { return new MvxAsyncCommand(onComplete); }
        }

        public ICommand Ignore
        {
            get { return new MvxAsyncCommand(onIgnoreAsync); }
        }
        #endregion Commands

        #region Methods
        /// <inheritdoc />
        public override void ViewAppeared()
        {
            base.ViewAppeared();

            //-- Wait a few sec before displaying the skip text
            Task.Delay(3000).ContinueWith((t) =>
            {
                // The skip text is set through the main thread because it updates a bound property
                // from a delay continuation.
                InvokeOnMainThread(() =>
                {
                    SkipText = CoreHelper.MobileStrings("IGNORE") + " >";
                });
            });

            //-- Wait for ocr result if we have one
            _ = waitForOcrResult();
        }
        #endregion Methods

        #region Services
        async Task waitForOcrResult()
        {
            // With no current OCR task, OcrCompleted is set at once and ocrResult stays null.
            if (CoreHelper.CurrentOcrTask != null)
            {
                this.ocrResult = await CoreHelper.CurrentOcrTask;
            }

            // OcrCompleted is raised on the main thread because it is bound to the view.
            await InvokeOnMainThreadAsync(() =>
            {
                //-- A resultat has been received
                OcrCompleted = true;
            });
        }

        async Task onIgnoreAsync()
        {
            // Closes with a NavigationResult whose OcrResult is null.
            await Close(this, new NavigationResult());
        }

        async Task onComplete()
        {
            // If the OCR task has not finished yet, ocrResult is still null and the caller gets no
            // scan result.
            await Close(this, new NavigationResult() { OcrResult = this.ocrResult });
        }
        #endregion Services

        /// <summary>
        /// Written by waitForOcrResult and read by onComplete when Complete closes the screen.
        /// </summary>
        SmartScanResult ocrResult;

        #region Nested classes
        public class NavigationParameter
        {
            public Task<SmartScanResult> OcrTask { get; set; }
        }

        public class NavigationResult
        {
            public SmartScanResult OcrResult { get; set; }
        }
        #endregion Nested classes
    }
}
