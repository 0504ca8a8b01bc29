/*
 * Answers device capability questions by asking the Android package manager whether a camera
 * feature exists, or whether any activity handles a crop intent or a PDF view intent.
 * PdfReaderAvailable turns the file path into a content URI through a FileProvider, then hands it
 * to the shared helper that builds the view intent.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Net;
using AndroidX.Core.Content;
using Java.IO;

namespace telveTor.MvvmCross.MvxPlugins.Capability.Droid
{
    public class Capability : ICapability
    {
        public bool CameraAvailable()
        {
            return Application.Context.PackageManager.HasSystemFeature(PackageManager.FeatureCamera);
        }

        public bool CropAvailable()
        {
            var intent = new Intent("com.android.camera.action.CROP");
            intent.SetType("image/*");
            // MatchDefaultOnly keeps only activities that accept implicit intents, so a non-empty
            // list means a crop action could actually start.
            var list = Application.Context.PackageManager.QueryIntentActivities(intent, PackageInfoFlags.MatchDefaultOnly);
            return list.Count > 0;
        }


        public bool PdfReaderAvailable( string filePath )
        {
            // GetUriForFile throws when the file lies outside the provider's configured paths, so
            // this check can throw.
            var uri = FileProvider.GetUriForFile(Application.Context, "com.obsario.mobile.fileprovider", new File(filePath));
            return isIntentTypeAvailable("application/pdf", uri);
        }

        private bool isIntentTypeAvailable(string intentType, Android.Net.Uri data = null)
        {
            var packageManager = Application.Context.PackageManager;
            var intent = new Intent(Intent.ActionView);
            intent.SetDataAndType(data, intentType);
            var list = packageManager.QueryIntentActivities(intent, PackageInfoFlags.MatchDefaultOnly);
            return list.Count > 0;
        }
    }
}
