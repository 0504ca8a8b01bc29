/*
 * A non-generic static holder, separate from the generic base of the same name, for the navigation
 * types of axe-value editing. The caller passes the axe and value IDs in and gets back an outcome
 * and a value ID.
 */
using MvvmCross.Commands;
using MvvmCross.Navigation;
using obsario.Common;
using obsario.Model;
using obsario.Manager;
using obsario.Provider;
using ZendaNoFramework;
using obsario.Mobile.Core.Services;

namespace obsario.Mobile.Core.ViewModels.Referentiels
{
    public static class BaseAxeValeurEditViewModel
    {

        public class NavigationParameter
        {
            public string messageId { get; set; }

            public int AxeValeurID { get; set; }
            public int AxeID { get; set; }
        }

        public class NavigationResult
        {
            public ViewModelResult Result { get; set; }
            public int AxeValeurID { get; set; }
        }

    }

}
