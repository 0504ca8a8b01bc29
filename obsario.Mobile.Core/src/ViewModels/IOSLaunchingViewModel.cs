/*
 * Parameterless MvvmCross view model with no state or behaviour of its own.
 */
using MvvmCross.ViewModels;

namespace obsario.Mobile.Core.ViewModels
{
    public class IOSLaunchingViewModel : MvxViewModel
    {
        public IOSLaunchingViewModel()
        {
        }
    }
}
