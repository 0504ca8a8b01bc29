/*
 * Turns Google Play callbacks into .NET tasks. AndroidPlayCoreListener converts an app-update
 * query into a Version, and FirebaseListener converts a completed Play services task into its
 * result string. Each wraps a TaskCompletionSource created with RunContinuationsAsynchronously, so
 * awaiting code does not run inline on the callback. Each instance can complete only once, because
 * a second SetResult throws.
 */
using Android.Runtime;
using Java.Lang;
using System;
using System.Threading.Tasks;
using Xamarin.Google.Android.Play.Core.AppUpdate;
using Xamarin.Google.Android.Play.Core.Tasks;

namespace obsario.Mobile.Droid.Services
{
    public class AndroidPlayCoreListener : Java.Lang.Object, IOnSuccessListener, IOnFailureListener
    {
        private readonly TaskCompletionSource<Version> tcs = new TaskCompletionSource<Version>(TaskCreationOptions.RunContinuationsAsynchronously);
        public Task<Version> GetAvailableVersion()
        {
            return tcs.Task;
        }

        public void OnSuccess(Java.Lang.Object p0)
        {
            if (p0 is AppUpdateInfo info)
            {
                if (info.UpdateAvailability() == 2)
                {
                    tcs.SetResult(new Version(99, 99, 99, 99));
                }
                else
                {
                    tcs.SetResult(new Version(1, 0, 0, 0));
                }
            }
            else
            {
                tcs.SetResult(new Version(1, 0, 0, 0));
            }
        }

        public void OnFailure(Java.Lang.Exception p0)
        {
            tcs.SetResult(new Version(1, 0, 0, 0));
        }
    }

    class FirebaseListener : Java.Lang.Object, Android.Gms.Tasks.IOnCompleteListener
    {
        private readonly TaskCompletionSource<string> tcs = new TaskCompletionSource<string>(TaskCreationOptions.RunContinuationsAsynchronously);

        public Task<string> GetToken()
        {
            return tcs.Task;
        }

        public void Disposed()
        {
            
        }

        public void DisposeUnlessReferenced()
        {
            
        }

        public void Finalized()
        {
            
        }

        /// <summary>
        /// A successful task completes with the string form of its result; an unsuccessful one
        /// completes with null instead of an exception.
        /// </summary>
        public void OnComplete(Android.Gms.Tasks.Task task)
        {
            if (task.IsSuccessful)
            {
                var result = task.Result.ToString();
                tcs.SetResult(result);
            }
            else
            {
                tcs.SetResult(null);
            }
        }

        public void SetJniIdentityHashCode(int value)
        {
            
        }

        public void SetJniManagedPeerState(Java.Interop.JniManagedPeerStates value)
        {
            
        }

        public void SetPeerReference(Java.Interop.JniObjectReference reference)
        {
            
        }
    }
}
