/*
 * Extends the MvvmCross navigation service so a view model can hand a result back to whoever
 * opened it. NavigateAsync loads the view model, subscribes a callback on the messenger hub for
 * the result message type and stores the token on the view model. CloseAsync with a result
 * publishes that message and then closes; the callback clears the token and then receives the
 * result. CloseAsync without a result only clears the token, so the callback never runs.
 */
using MvvmCross.Base;
using MvvmCross.IoC;
using MvvmCross.Navigation;
using MvvmCross.Navigation.EventArguments;
using MvvmCross.ViewModels;
using MvvmCross.Views;

using obsario.Mobile.Core.ViewModels;


using TinyMessenger;

namespace obsario.Mobile.Core.Services
{
	public class ViewModelResultMessage<TResult> : TinyMessageBase
	{
		public TResult Result { get; }

		public ViewModelResultMessage(object sender, TResult result) : base(sender)
		{
			Result = result;
		}
	}

	public class NavigationService : MvxNavigationService, INavigationService
	{
		/// <summary>
		/// Resolved from the ZendaNo default container when the service is constructed, so the hub
		/// must be registered there before that happens.
		/// </summary>
		readonly ITinyMessengerHub messengerHub = ZendaNoFramework.ZendaNo.DefaultContainer.Resolve<ITinyMessengerHub>();

		public NavigationService(
			IMvxViewModelLoader viewModelLoader,
			IMvxViewDispatcher viewDispatcher,
			IMvxIoCProvider iocProvider)
			: base(viewModelLoader, viewDispatcher, iocProvider)
		{}

		public Task<bool> NavigateAsync<TViewModel, TParam, TResult>(TParam param, Action<TResult>? resultCallback = null)
			where TResult : class
		{
			// The instance request carries the view model that was already loaded, so Navigate
			// shows that same object, and the callback's sender check compares against it.
			var request = new MvxViewModelInstanceRequest(typeof(TViewModel));

			var viewModel = ViewModelLoader.LoadViewModel(request, param, null, null);
			request.ViewModelInstance = viewModel;

			var resultSender = viewModel as IResultSender;
			// The hub delivers by message type, so the filter limits this callback to results
			// sent by this view model, and the first one unsubscribes it.
			var token = messengerHub.Subscribe<ViewModelResultMessage<TResult>>(message =>
			{
				if (!ReferenceEquals(message.Sender, viewModel))
				{
					return;
				}
				ClearNavigationSubscription(resultSender);
				resultCallback?.Invoke(message.Result);
			});
			// TViewModel must implement IResultSender. The token stored here is what
			// ClearNavigationSubscription later uses to unsubscribe.
			resultSender.NavigationSubscriptionToken = token;

			return Navigate(request, viewModel);
		}

		public Task<bool> NavigateAsync<TViewModel, TResult>(Action<TResult>? resultCallback = null)
			where TResult : class
		{
			var request = new MvxViewModelInstanceRequest(typeof(TViewModel));

			var viewModel = ViewModelLoader.LoadViewModel(request, null, null);
			request.ViewModelInstance = viewModel;

			var resultSender = viewModel as IResultSender;
			var token = messengerHub.Subscribe<ViewModelResultMessage<TResult>>(message =>
			{
				if (!ReferenceEquals(message.Sender, viewModel))
				{
					return;
				}
				ClearNavigationSubscription(resultSender);
				resultCallback?.Invoke(message.Result);
			});
			resultSender.NavigationSubscriptionToken = token;

			return Navigate(request, viewModel);
		}

		/// <summary>
		///     Closes the view corresponding to the viewmodel sending back a given result.
		/// </summary>
		public Task<bool> CloseAsync<TResult>(IMvxViewModel viewModel, TResult result)
		{
			// The published type must match the subscribed one. CloseAsync<object>(vm, "ok")
			// publishes ViewModelResultMessage<object>, and a subscriber to
			// ViewModelResultMessage<string> does not get it because generic classes are
			// invariant.
			messengerHub.Publish(new ViewModelResultMessage<TResult>(viewModel, result));
			return base.Close(viewModel);
		}

		/// <summary>
		///     Closes the view corresponding to the viewmodel.
		/// </summary>
		public Task<bool> CloseAsync(IMvxViewModel viewModel)
		{
			var resultSender = viewModel as IResultSender;
			if (resultSender is not null)
			{
				ClearNavigationSubscription(resultSender);
			}
			return Close(viewModel);
		}

		public void ClearNavigationSubscription(IResultSender sender)
		{
			// A null token means there is no subscription or it was already cleared, so repeated
			// calls do nothing.
			if (sender.NavigationSubscriptionToken is null)
			{
				return;
			}

			messengerHub.Unsubscribe(sender.NavigationSubscriptionToken);
			sender.NavigationSubscriptionToken = null;
		}
	}
}
