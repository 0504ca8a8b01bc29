/*
 * Runs an action once after a delay and returns an IDisposable that cancels it. SetTimeout creates
 * a Timer, a CancellationTokenSource whose token guards a Task.Delay. When the delay completes, a
 * continuation starts the callback on the thread pool. The callback cancels the source before
 * calling the action.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

namespace obsario.Mobile.Core.Helpers
{
    public static class EasyTimer
    {
        public static IDisposable SetTimeout(Action method, int delayInMilliseconds)
        {
            return new Timer(method, delayInMilliseconds);
        }
    }

    internal sealed class Timer : CancellationTokenSource, IDisposable
    {
        private readonly Action action;

        public Timer(Action action, int milliseconds)
        {
            this.action = action;
            init(new TimerCallback(_callback), null, milliseconds, -1);
        }

        private void _callback(object state)
        {
            Dispose();
            action();
        }

        private void init(TimerCallback callback, object state, int dueTime, int period)
        {
            // If Dispose is called before the delay ends, the delay finishes as cancelled and
            // OnlyOnRanToCompletion keeps the continuation from running, so the action never
            // fires.
            Task.Delay(dueTime, Token)
                .ContinueWith(
                    async (t, s) =>
                    {
                        var tuple = (Tuple<TimerCallback, object>)s;
                        while (true)
                        {
                            if (IsCancellationRequested) break;
                            Task.Run(() => tuple.Item1(tuple.Item2));
                            await Task.Delay(period);
                        }
                    },
                    Tuple.Create(callback, state),
                    CancellationToken.None,
                    TaskContinuationOptions.OnlyOnRanToCompletion | TaskContinuationOptions.ExecuteSynchronously,
                    TaskScheduler.Default);
        }

        public void Dispose()
        {
            Cancel();
        }
    }
}
