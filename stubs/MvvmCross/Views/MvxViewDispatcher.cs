// Stands in for MvvmCross.Views.IMvxViewDispatcher, the view presenter behind it and the presentation
// hints of MvvmCross.Presenters.Hints. Without a screen, the "views" are the stack of shown view
// models: a host reads Current (the screen on top) and goes back with Close(Current); each view
// model gets the appearing/disappearing/destroy calls its view would give it.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using MvvmCross.Base;
using MvvmCross.Presenters.Hints;
using MvvmCross.ViewModels;

namespace MvvmCross.Presenters.Hints
{
    public abstract class MvxPresentationHint
    {
    }

    public class MvxClosePresentationHint : MvxPresentationHint
    {
        public MvxClosePresentationHint(IMvxViewModel viewModelToClose)
        {
            ViewModelToClose = viewModelToClose;
        }

        public IMvxViewModel ViewModelToClose { get; }
    }
}

namespace MvvmCross.Views
{
    public interface IMvxViewDispatcher : IMvxMainThreadAsyncDispatcher
    {
        Task<bool> ShowViewModel(MvxViewModelRequest request);

        Task<bool> ChangePresentation(MvxPresentationHint hint);
    }

    public class MvxViewDispatcher : MvxMainThreadAsyncDispatcher, IMvxViewDispatcher
    {
        private readonly object _lock = new object();
        private readonly List<IMvxViewModel> _stack = new List<IMvxViewModel>();

        /// <summary>
        /// Raised after a screen was shown or closed.
        /// </summary>
        public event EventHandler StackChanged;

        public IReadOnlyList<IMvxViewModel> Stack
        {
            get
            {
                lock (_lock)
                {
                    return _stack.ToList();
                }
            }
        }

        public IMvxViewModel Current
        {
            get
            {
                lock (_lock)
                {
                    return _stack.LastOrDefault();
                }
            }
        }

        /// <summary>
        /// A request without an instance gets its view model from the registered loader, as a
        /// view created by the system would.
        /// </summary>
        public virtual Task<bool> ShowViewModel(MvxViewModelRequest request)
        {
            return RunOnMainThread(() =>
            {
                var viewModel = (request as MvxViewModelInstanceRequest)?.ViewModelInstance
                    ?? Mvx.IoCProvider.Resolve<IMvxViewModelLoader>().LoadViewModel(request, null, null);

                IMvxViewModel previous;
                lock (_lock)
                {
                    previous = _stack.LastOrDefault();
                    _stack.Add(viewModel);
                }

                if (previous != null)
                {
                    previous.ViewDisappearing();
                    previous.ViewDisappeared();
                }
                viewModel.ViewCreated();
                viewModel.ViewAppearing();
                viewModel.ViewAppeared();
                return true;
            });
        }

        /// <summary>
        /// Closing removes the view model wherever it is in the stack; when it was on top, the one
        /// below appears again. A view model not shown gives false.
        /// </summary>
        public virtual Task<bool> ChangePresentation(MvxPresentationHint hint)
        {
            if (!(hint is MvxClosePresentationHint closeHint))
            {
                return Task.FromResult(false);
            }

            return RunOnMainThread(() =>
            {
                var viewModel = closeHint.ViewModelToClose;
                bool wasOnTop;
                IMvxViewModel uncovered = null;
                lock (_lock)
                {
                    var index = _stack.LastIndexOf(viewModel);
                    if (index < 0)
                    {
                        return false;
                    }
                    wasOnTop = index == _stack.Count - 1;
                    _stack.RemoveAt(index);
                    if (wasOnTop)
                    {
                        uncovered = _stack.LastOrDefault();
                    }
                }

                if (wasOnTop)
                {
                    viewModel.ViewDisappearing();
                    viewModel.ViewDisappeared();
                }
                viewModel.ViewDestroy(true);
                if (uncovered != null)
                {
                    uncovered.ViewAppearing();
                    uncovered.ViewAppeared();
                }
                return true;
            });
        }

        private async Task<bool> RunOnMainThread(Func<bool> change)
        {
            var changed = false;
            await ExecuteOnMainThreadAsync(() => { changed = change(); }, false);
            if (changed)
            {
                StackChanged?.Invoke(this, EventArgs.Empty);
            }
            return changed;
        }
    }
}
