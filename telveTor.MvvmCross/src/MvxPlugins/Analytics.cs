using System.Collections.Generic;

namespace telveTor.MvvmCross.MvxPlugins.Analytics
{
    /// <summary>
    /// Usage events sent to the platform's analytics service.
    /// </summary>
    public interface IAnalyticsService
    {
        void SendEvent(string eventName, Dictionary<string, string> param = null);
    }
}
