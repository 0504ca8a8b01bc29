// Stands in for MvvmCross.ViewModels.IMvxViewModel<TParameter, TResult>. This file is compiled into the
// mobile core's assembly (its project links it), not into the MvvmCross stand-in: a view model that
// takes a parameter and returns a result must also be the core's own
// obsario.Mobile.Core.ViewModels.IMvxViewModelResult<TResult>, which the core's Close(viewModel, result)
// takes, and only the core's assembly can name that interface.
namespace MvvmCross.ViewModels
{
    public interface IMvxViewModel<TParameter, TResult> : IMvxViewModel<TParameter>, IMvxViewModelResult<TResult>,
        obsario.Mobile.Core.ViewModels.IMvxViewModelResult<TResult>
    {
    }
}
