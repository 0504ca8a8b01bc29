using obsario.Mobile.Core.Helpers;

namespace obsario.Mobile.Droid
{
    /// <summary>
    /// Reports an exception no code caught to the remote log before the process ends.
    /// </summary>
    public class AndroidUncaughtExceptionHandler : Java.Lang.Object, Java.Lang.IUncaughtExceptionHandler
    {
        public void UncaughtException(Java.Lang.Thread t, Java.Lang.Throwable e)
        {
            RemoteLogging.AnonymError(e).Wait();
        }
    }
}
