// Stands in for the phone's main (UI) thread: one thread runs the work posted to it in order, as Android's
// main looper does; the app's awaits on that thread come back to it. The host posts each typed command here.
using System;
using System.Collections.Concurrent;
using System.Threading;
using System.Threading.Tasks;

namespace Device
{
    public sealed class UiLoop : SynchronizationContext
    {
        readonly BlockingCollection<(SendOrPostCallback Callback, object State)> queue = new BlockingCollection<(SendOrPostCallback, object)>();
        int thread;
        int busy;
        long lastActivity = Environment.TickCount64;

        /// <summary>Failures of posted work that nobody awaited (an async void handler, a fire-and-forget task).</summary>
        public event Action<Exception> Unhandled;

        public bool IsOnLoop => Environment.CurrentManagedThreadId == thread;

        /// <summary>True when nothing is queued or running, and nothing was for <paramref name="quiet"/>.</summary>
        public bool IsIdle(TimeSpan quiet)
            => queue.Count == 0 && Volatile.Read(ref busy) == 0 && Environment.TickCount64 - Interlocked.Read(ref lastActivity) >= quiet.TotalMilliseconds;

        public override void Post(SendOrPostCallback d, object state)
        {
            Interlocked.Exchange(ref lastActivity, Environment.TickCount64);
            if (!queue.IsAddingCompleted)
                queue.Add((d, state));
        }

        public override void Send(SendOrPostCallback d, object state)
        {
            if (IsOnLoop)
            {
                d(state);
                return;
            }
            Invoke(() => d(state)).GetAwaiter().GetResult();
        }

        public override SynchronizationContext CreateCopy() => this;

        /// <summary>Runs <paramref name="action"/> on the loop; the task ends when it (and the task it returns) ends.</summary>
        public Task Invoke(Func<Task> action)
        {
            var done = new TaskCompletionSource<object>(TaskCreationOptions.RunContinuationsAsynchronously);
            Post(async _ =>
            {
                try
                {
                    await action();
                    done.TrySetResult(null);
                }
                catch (Exception ex)
                {
                    done.TrySetException(ex);
                }
            }, null);
            return done.Task;
        }

        public Task Invoke(Action action) => Invoke(() => { action(); return Task.CompletedTask; });

        /// <summary>Runs the loop on the calling thread until Stop.</summary>
        public void Run()
        {
            thread = Environment.CurrentManagedThreadId;
            SetSynchronizationContext(this);
            foreach (var (callback, state) in queue.GetConsumingEnumerable())
            {
                Interlocked.Increment(ref busy);
                try
                {
                    callback(state);
                }
                catch (Exception ex)
                {
                    Unhandled?.Invoke(ex);
                }
                finally
                {
                    Interlocked.Exchange(ref lastActivity, Environment.TickCount64);
                    Interlocked.Decrement(ref busy);
                }
            }
        }

        public void Stop() => queue.CompleteAdding();
    }
}
