/*
 * Logs analytics events to Firebase on Android, copying each string parameter into a Bundle keyed
 * by its dictionary key.
 */
using Android.OS;
using Firebase.Analytics;
using System.Collections.Generic;
using Android.App;

namespace telveTor.MvvmCross.MvxPlugins.Analytics.Droid
{
    public class DroidAnalyticsService : IAnalyticsService
    {

       public DroidAnalyticsService() { }

        public void SendEvent(string eventName, Dictionary<string, string> param = null)
        {
            var bundle = new Bundle();
            // With no parameters the event is still logged, carrying an empty bundle.
            if (param != null)
            {
                foreach (var item in param)
                {
                    bundle.PutString(item.Key, item.Value);

                }
            }


             FirebaseAnalytics.GetInstance(Application.Context).LogEvent(eventName, bundle);
        }
    }
}
