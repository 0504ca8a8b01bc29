/*
 * Declares a view model with only an empty constructor.
 */
namespace obsario.Mobile.Core.ViewModels.Authentication
{
    public class MfaCodeViewModel:BaseViewModel
    {
        public MfaCodeViewModel()
        {
        }
    }
}
