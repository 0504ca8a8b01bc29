/*
 * Lets the user pick a PDF through the system chooser and delivers its content as a stream.
 * LoadPDF stores the callback and starts the chooser activity. The MvvmCross intent-result hook
 * then copies the chosen document into memory and passes it to that callback.
 */
using System;
using System.IO;
using Android;
using Android.Content;
using MvvmCross;
using MvvmCross.Platforms.Android;
using MvvmCross.Platforms.Android.Views.Base;
using obsario.Mobile.Core.Services;

namespace obsario.Mobile.Droid.Services
{
    [Android.Runtime.Preserve(AllMembers = true)]
    public class AndroidDocumentLoader : MvxAndroidTask, IDocumentLoaderService
    {
        private const int RequestCode = 56;

        private Action<Stream> fileAvailable;

        /// <summary>
        /// Only one callback is held, so a second call made before a result arrives replaces the
        /// first. Returns false when the chooser cannot be started.
        /// </summary>
        public bool LoadPDF(Action<Stream> fileAvailable)
        {
            this.fileAvailable = fileAvailable;
            var intent = new Intent();
            intent.SetType("application/pdf");
            intent.SetAction(Intent.ActionGetContent);
            try
            {
                this.StartActivityForResult(RequestCode, Intent.CreateChooser(intent, "Sélection du PDF"));
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        protected override void ProcessMvxIntentResult(MvxIntentResultEventArgs result)
        {
            base.ProcessMvxIntentResult(result);
            // Results carrying another request code, or any result other than Ok, are ignored, and
            // the callback is not called for them.
            if (result.RequestCode == RequestCode && result.ResultCode == global::Android.App.Result.Ok)
            {

                ContentResolver cr = Mvx.IoCProvider.Resolve<IMvxAndroidGlobals>().ApplicationContext.ContentResolver;
                var file = cr.OpenInputStream(result.Data.Data);
                var stream = new MemoryStream();
                // After CopyTo the MemoryStream sits at its end, so the receiver has to rewind it
                // before reading.
                file.CopyTo(stream);
                fileAvailable(stream);
            }
        }
    }
}
