// Stands in for MvvmCross.Base.IMvxMainThreadAsyncDispatcher and the main-thread dispatcher behind
// it. The "main thread" is the thread whose SynchronizationContext was current when the dispatcher
// was created (a host with a UI loop installs one); without such a context actions run inline.
using System;
using System.Threading;
using System.Threading.Tasks;

namespace MvvmCross.Base
{
    public interface IMvxMainThreadAsyncDispatcher
    {
        bool IsOnMainThread { get; }

        Task ExecuteOnMainThreadAsync(Action action, bool maskExceptions = true);

        Task ExecuteOnMainThreadAsync(Func<Task> action, bool maskExceptions = true);
    }

    public class MvxMainThreadAsyncDispatcher : IMvxMainThreadAsyncDispatcher
    {
        private readonly SynchronizationContext _context;

        public MvxMainThreadAsyncDispatcher()
        {
            _context = SynchronizationContext.Current;
        }

        public virtual bool IsOnMainThread => _context == null || SynchronizationContext.Current == _context;

        public Task ExecuteOnMainThreadAsync(Action action, bool maskExceptions = true)
        {
            return ExecuteOnMainThreadAsync(() =>
            {
                action();
                return Task.CompletedTask;
            }, maskExceptions);
        }

        /// <summary>
        /// Runs the action on the main thread; with maskExceptions its failure is swallowed,
        /// otherwise it faults the returned task.
        /// </summary>
        public async Task ExecuteOnMainThreadAsync(Func<Task> action, bool maskExceptions = true)
        {
            try
            {
                if (IsOnMainThread)
                {
                    await action();
                    return;
                }

                var completion = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);
                _context.Post(async _ =>
                {
                    try
                    {
                        await action();
                        completion.TrySetResult(true);
                    }
                    catch (Exception ex)
                    {
                        completion.TrySetException(ex);
                    }
                }, null);
                await completion.Task;
            }
            catch (Exception) when (maskExceptions)
            {
            }
        }
    }
}
