// Stands in for MvvmCross.Navigation.IMvxNavigationService and MvxNavigationService (and the
// IMvxNavigateEventArgs type of MvvmCross.Navigation.EventArguments): a view model is loaded, then
// shown by the view dispatcher; closing hands it back to the dispatcher.
using System;
using System.Threading;
using System.Threading.Tasks;
using MvvmCross.IoC;
using MvvmCross.Navigation.EventArguments;
using MvvmCross.Presenters.Hints;
using MvvmCross.ViewModels;
using MvvmCross.Views;

namespace MvvmCross.Navigation.EventArguments
{
    public interface IMvxNavigateEventArgs
    {
    }
}

namespace MvvmCross.Navigation
{
    public interface IMvxNavigationService
    {
        Task<bool> Navigate<TViewModel>(IMvxBundle presentationBundle = null, CancellationToken cancellationToken = default)
            where TViewModel : IMvxViewModel;

        Task<bool> Navigate<TViewModel, TParameter>(TParameter param, IMvxBundle presentationBundle = null, CancellationToken cancellationToken = default)
            where TViewModel : IMvxViewModel<TParameter>;

        /// <summary>
        /// Completes with the result the opened view model closes with (default when it is
        /// closed without one).
        /// </summary>
        Task<TResult> Navigate<TViewModel, TParameter, TResult>(TParameter param, IMvxBundle presentationBundle = null, CancellationToken cancellationToken = default)
            where TViewModel : IMvxViewModel<TParameter>, IMvxViewModelResult<TResult>;

        Task<bool> Navigate(Type viewModelType, IMvxBundle presentationBundle = null, CancellationToken cancellationToken = default);

        Task<bool> Close(IMvxViewModel viewModel, CancellationToken cancellationToken = default);

        Task<bool> Close<TResult>(IMvxViewModelResult<TResult> viewModel, TResult result, CancellationToken cancellationToken = default);
    }

    /// <summary>
    /// Unlike MvvmCross's navigation service, this one raises no WillNavigate, DidNavigate,
    /// WillClose or DidClose events. The only path is loader, then view dispatcher, then the wait
    /// for Initialize.
    /// </summary>
    public class MvxNavigationService : IMvxNavigationService
    {
        public MvxNavigationService(IMvxViewModelLoader viewModelLoader, IMvxViewDispatcher viewDispatcher, IMvxIoCProvider iocProvider)
        {
            ViewModelLoader = viewModelLoader;
            ViewDispatcher = viewDispatcher;
            IocProvider = iocProvider;
        }

        protected IMvxViewModelLoader ViewModelLoader { get; }

        protected IMvxViewDispatcher ViewDispatcher { get; }

        protected IMvxIoCProvider IocProvider { get; }

        public virtual Task<bool> Navigate<TViewModel>(IMvxBundle presentationBundle = null, CancellationToken cancellationToken = default)
            where TViewModel : IMvxViewModel
        {
            return Navigate(typeof(TViewModel), presentationBundle, cancellationToken);
        }

        public virtual Task<bool> Navigate(Type viewModelType, IMvxBundle presentationBundle = null, CancellationToken cancellationToken = default)
        {
            var request = new MvxViewModelInstanceRequest(viewModelType);
            var viewModel = ViewModelLoader.LoadViewModel(request, null, null);
            request.ViewModelInstance = viewModel;
            return Navigate(request, viewModel, presentationBundle, cancellationToken);
        }

        public virtual Task<bool> Navigate<TViewModel, TParameter>(TParameter param, IMvxBundle presentationBundle = null, CancellationToken cancellationToken = default)
            where TViewModel : IMvxViewModel<TParameter>
        {
            var request = new MvxViewModelInstanceRequest(typeof(TViewModel));
            var viewModel = ViewModelLoader.LoadViewModel(request, param, null, null);
            request.ViewModelInstance = viewModel;
            return Navigate(request, viewModel, presentationBundle, cancellationToken);
        }

        public virtual async Task<TResult> Navigate<TViewModel, TParameter, TResult>(TParameter param, IMvxBundle presentationBundle = null, CancellationToken cancellationToken = default)
            where TViewModel : IMvxViewModel<TParameter>, IMvxViewModelResult<TResult>
        {
            var request = new MvxViewModelInstanceRequest(typeof(TViewModel));
            var viewModel = (IMvxViewModelResult<TResult>)ViewModelLoader.LoadViewModel(request, param, null, null);
            request.ViewModelInstance = viewModel;
            viewModel.CloseCompletionSource ??= new TaskCompletionSource<object>(TaskCreationOptions.RunContinuationsAsynchronously);
            var closed = viewModel.CloseCompletionSource.Task;

            if (!await Navigate(request, viewModel, presentationBundle, cancellationToken))
            {
                return default;
            }

            try
            {
                return (TResult)await closed;
            }
            catch (OperationCanceledException)
            {
                return default;
            }
        }

        /// <summary>
        /// Shows the loaded view model, then waits for its Initialize to finish.
        /// </summary>
        protected virtual async Task<bool> Navigate(MvxViewModelRequest request, IMvxViewModel viewModel, IMvxBundle presentationBundle = null, CancellationToken cancellationToken = default)
        {
            cancellationToken.ThrowIfCancellationRequested();
            if (presentationBundle != null)
            {
                request.PresentationValues = presentationBundle.Data;
            }

            var shown = await ViewDispatcher.ShowViewModel(request);
            if (shown && viewModel is MvxViewModel mvxViewModel && mvxViewModel.InitializeTask != null)
            {
                await mvxViewModel.InitializeTask;
            }
            return shown;
        }

        public virtual Task<bool> Close(IMvxViewModel viewModel, CancellationToken cancellationToken = default)
        {
            cancellationToken.ThrowIfCancellationRequested();
            return ViewDispatcher.ChangePresentation(new MvxClosePresentationHint(viewModel));
        }

        public virtual Task<bool> Close<TResult>(IMvxViewModelResult<TResult> viewModel, TResult result, CancellationToken cancellationToken = default)
        {
            viewModel.CloseCompletionSource?.TrySetResult(result);
            return Close(viewModel, cancellationToken);
        }
    }
}
