using System.Collections.Generic;

namespace telveTor.MvvmCross.MvxPlugins.Analytics
{
    /// <summary>
    /// Sends a named usage event with optional string parameters to the platform's analytics.
    /// </summary>
    public interface IAnalyticsService
    {
        void SendEvent(string eventName, Dictionary<string, string> param = null);
    }
}
