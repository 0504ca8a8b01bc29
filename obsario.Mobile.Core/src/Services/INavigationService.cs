/*
 * Extends MvvmCross navigation so a caller can pass an optional callback that receives a TResult,
 * and a view model can be closed with or without a result.
 */
using MvvmCross.Navigation;
using MvvmCross.Navigation.EventArguments;
using MvvmCross.ViewModels;
using System;
using System.Threading.Tasks;

namespace obsario.Mobile.Core.Services
{
	public interface INavigationService : IMvxNavigationService
	{
		/// <summary>
		/// TResult must be a reference type; the callback defaults to null, so it may be left out.
		/// </summary>
		Task<bool> NavigateAsync<TViewModel, TParam, TResult>(TParam param, Action<TResult> resultCallback = null) where TResult : class;
		Task<bool> NavigateAsync<TViewModel, TResult>(Action<TResult> resultCallback = null) where TResult : class;
		Task<bool> CloseAsync<TResult>(IMvxViewModel viewModel, TResult result);
		Task<bool> CloseAsync(IMvxViewModel viewModel);
		void ClearNavigationSubscription(IResultSender sender);
	}
}
