// Stands in for the user's patience with the phone's timers: a screen often acts a moment after a touch (a
// search waits 700 ms after typing, a screen opens after Task.Delay(500)). The runtime keeps its timers in its
// timer queues; the short Task.Delay timers still pending there are what the user waits for before looking.
using System;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;

namespace Device
{
    public static class Delays
    {
        /// <summary>Delays longer than this are not waited for (a polling loop, a timeout).</summary>
        const uint Longest = 3000;
        const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;
        static readonly Type queueType = typeof(Timer).Assembly.GetType("System.Threading.TimerQueue");
        static readonly Type timerType = typeof(Timer).Assembly.GetType("System.Threading.TimerQueueTimer");
        static readonly PropertyInfo instances = queueType?.GetProperty("Instances", Any);
        static readonly PropertyInfo sharedLock = queueType?.GetProperty("SharedLock", Any);
        static readonly FieldInfo[] lists = { queueType?.GetField("_shortTimers", Any), queueType?.GetField("_longTimers", Any) };
        static readonly FieldInfo next = timerType?.GetField("_next", Any);
        static readonly FieldInfo dueTime = timerType?.GetField("_dueTime", Any);
        static readonly FieldInfo period = timerType?.GetField("_period", Any);
        static readonly FieldInfo state = timerType?.GetField("_state", Any);

        /// <summary>True while a one-shot Task.Delay of at most 3 s has not fired yet.</summary>
        public static bool Pending()
        {
            if (instances?.GetValue(null) is not Array queues || next == null || dueTime == null || period == null || state == null)
                return false;
            foreach (var queue in queues)
            {
                using (((Lock)sharedLock.GetValue(queue)).EnterScope())
                {
                    foreach (var list in lists)
                    {
                        for (var timer = list?.GetValue(queue); timer != null; timer = next.GetValue(timer))
                        {
                            if (state.GetValue(timer) is Task && (uint)period.GetValue(timer) == uint.MaxValue && (uint)dueTime.GetValue(timer) <= Longest)
                                return true;
                        }
                    }
                }
            }
            return false;
        }
    }
}
