/*
 * Bases for screens that send a result back to the screen that opened them, one with a navigation
 * parameter and one without. ReturnResult closes the screen through the navigation service and
 * passes the result along, while Cancel closes it without a result. Each class carries the
 * completion source and message subscription token that IResultSender needs. When the view is
 * finishing, its navigation subscription is cleared.
 */
using obsario.Mobile.Core.Helpers;
using obsario.Mobile.Core.Services;
using obsario.Services;
using telveTor.MvvmCross;
using MvvmCross.ViewModels;
using System;
using System.Threading.Tasks;
using TinyMessenger;

namespace obsario.Mobile.Core.ViewModels
{

	public abstract class BaseViewModel<TParam, TResult> : BaseViewModel<TParam>, IMvxViewModel<TParam, TResult>, IResultSender
		where TParam : new() where TResult : class
	{

		public TaskCompletionSource<object> CloseCompletionSource { get; set; } =
						new TaskCompletionSource<object>(TaskCreationOptions.RunContinuationsAsynchronously);

		public TinyMessageSubscriptionToken NavigationSubscriptionToken { get; set; }

		protected virtual void ReturnResult(TResult result)
		{
			// The close task is not awaited, so ReturnResult returns before navigation has
			// finished.
			this.Close(this, result);
		}
		protected virtual Task Close(IMvxViewModelResult<TResult> viewModel, TResult result)
		{
			// The cast requires the argument to also be an IMvxViewModel. Every call in this file
			// passes this.
			return this.navigationService.CloseAsync((IMvxViewModel)viewModel, result);
		}

		public override void Cancel()
		{
			try
			{
				// Closing without a result lets the opener's navigation finish without a value.
				// Failures go to HandleException.
				this.navigationService.CloseAsync(this);
			}
			catch (Exception ex)
			{
				CoreHelper.HandleException(ex);
			}
		}

		public override void ViewDestroy(bool viewFinishing = true)
		{
			// If the screen is finishing before a result was set, the pending close task is
			// cancelled so whoever awaits it does not hang.
			if (viewFinishing && this.CloseCompletionSource != null && !this.CloseCompletionSource.Task.IsCompleted && !this.CloseCompletionSource.Task.IsFaulted)
			{
				this.CloseCompletionSource?.TrySetCanceled();
			}
			// The navigation subscription is cleared only when the view is finishing, so a
			// recreated view still hands its result back.
			if (viewFinishing)
				this.navigationService.ClearNavigationSubscription(this);
			base.ViewDestroy(viewFinishing);
		}
	}

	public abstract class BaseViewModelWithResult<TResult> : BaseViewModel, IMvxViewModelResult<TResult>, IResultSender
		where TResult : class
	{

		/// <summary>
		/// RunContinuationsAsynchronously makes code that awaits this task resume off the thread
		/// that completes it.
		/// </summary>
		public TaskCompletionSource<object> CloseCompletionSource { get; set; } =
						new TaskCompletionSource<object>(TaskCreationOptions.RunContinuationsAsynchronously);

		public TinyMessageSubscriptionToken NavigationSubscriptionToken { get; set; }

		protected virtual void ReturnResult(TResult result)
		{
			this.Close(this, result);
		}
		protected virtual Task Close(IMvxViewModelResult<TResult> viewModel, TResult result)
		{
			return this.navigationService.CloseAsync((IMvxViewModel)viewModel, result);
		}

		/// <summary>
		/// Unlike the parameterized variant, this one does not cancel CloseCompletionSource when
		/// the view is finishing.
		/// </summary>
		public override void ViewDestroy(bool viewFinishing = true)
		{
			if (viewFinishing)
				this.navigationService.ClearNavigationSubscription(this);
			base.ViewDestroy(viewFinishing);
		}

		public override void Cancel()
		{
			try
			{
				this.navigationService.CloseAsync(this);
			}
			catch (Exception ex)
			{
				CoreHelper.HandleException(ex);
			}
		}
	}
}
