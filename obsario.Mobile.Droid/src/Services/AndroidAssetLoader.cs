/*
 * Serves files bundled in the Android app's assets to the shared core: three JSON files are
 * returned as text and one PNG as raw bytes. Each call resolves the current top activity from the
 * MvvmCross IoC container and opens the asset through that activity's AssetManager. A running
 * activity is therefore needed at call time.
 */
using MvvmCross;
using MvvmCross.Platforms.Android;
using obsario.Mobile.Core;
using obsario.Mobile.Core.Services;
using System.IO;
using System.Net;

namespace obsario.Mobile.Droid.Services
{
    [Android.Runtime.Preserve(AllMembers = true)]
    public class AndroidAssetLoader : IAssetLoaderService
    {
        public string LoadCountries()
        {
            var jsonText = string.Empty;
            var topActivity = Mvx.IoCProvider.Resolve<IMvxAndroidCurrentTopActivity>();
            using (var WebClient = new StreamReader(topActivity.Activity.Assets.Open("countries.json")))
                jsonText = WebClient.ReadToEnd();
            return jsonText;
        }

        public string LoadCurrencies()
        {
            var jsonText = string.Empty;
            var topActivity = Mvx.IoCProvider.Resolve<IMvxAndroidCurrentTopActivity>();
            using (var WebClient = new StreamReader(topActivity.Activity.Assets.Open("currencies.json")))
                jsonText = WebClient.ReadToEnd();
            return jsonText;
        }

        public string LoadLanguages()
        {
            var jsonText = string.Empty;
            var topActivity = Mvx.IoCProvider.Resolve<IMvxAndroidCurrentTopActivity>();
            using (var WebClient = new StreamReader(topActivity.Activity.Assets.Open("languages.json")))
                jsonText = WebClient.ReadToEnd();
            return jsonText;
        }

        /// <summary>
        /// The StreamReader only wraps the asset stream. Its BaseStream is copied byte for byte, so
        /// no text decoding touches the PNG data.
        /// </summary>
        public byte[] LoadNoImage()
        {
            var ms = new MemoryStream();
            var topActivity = Mvx.IoCProvider.Resolve<IMvxAndroidCurrentTopActivity>();
            using (var reader = new StreamReader(topActivity.Activity.Assets.Open("no_image.png")))
                reader.BaseStream.CopyTo(ms);
            return ms.ToArray();
        }
    }
}
