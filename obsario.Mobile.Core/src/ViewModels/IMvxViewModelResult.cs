/*
 * MvvmCross view model exposing a settable TaskCompletionSource, typed as object, for closing.
 */
using MvvmCross.ViewModels;
using System.Threading.Tasks;

namespace obsario.Mobile.Core.ViewModels
{
	public interface IMvxViewModelResult<TResult> : IMvxViewModel
	{
		TaskCompletionSource<object> CloseCompletionSource { get; set; }
	}
}
