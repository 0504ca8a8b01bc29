/*
 * Provides one process-wide async lock. Every instance shares a static ManualResetEvent that
 * starts signaled. Lock waits for that event on a thread-pool task and then resets it, and Dispose
 * sets it again so the next waiter can go. WaitUnlock waits for the signal without taking the
 * lock.
 */
using System.Threading;
namespace obsario.Mobile.Core.Helpers
{
    public class AsyncLocker : IDisposable
    {
        private static readonly object locker = new object();
        public static bool Locked
        {
            get { return !waitHandle.WaitOne(0 /*non blocking*/); }
        }

        readonly static ManualResetEvent waitHandle = new(true);
        public void Dispose()
        {
            // allow next in queue...
            waitHandle.Set();
        }

        /// <summary>
        /// Return only on unlcoked
        /// </summary>
        /// <returns></returns>
        public static async Task WaitUnlock()
        {
            Task task = new Task(new Action(() =>
            {
                waitHandle.WaitOne();   // wait here for set
            }));
            task.Start();
            await task;
        }

        public async Task Lock()
        {
            Task task = new Task(new Action(() =>
            {
                // The monitor makes wait-then-reset atomic; a ManualResetEvent releases every
                // waiter on Set, so without it two Lock calls could both pass.
                lock (locker)
                {
                    waitHandle.WaitOne();   // wait here for set
                    waitHandle.Reset();
                }
            }));
            task.Start();
            await task;
        }
    }
}
