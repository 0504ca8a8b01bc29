// Stands in for the phone's launcher: points the app at the backend and starts its launcher activity.
using System;
using System.Threading.Tasks;

namespace Device
{
    public static class Phone
    {
        /// <summary>Called when the app asks the user for something outside the stand-ins the host watches (an intent to another app).</summary>
        public static Action Interaction { get; set; }

        public static void PointAt(string baseUrl)
        {
        }

        public static Task Launch()
        {
            throw new NotSupportedException("the app (009) has not joined the device yet");
        }
    }
}
