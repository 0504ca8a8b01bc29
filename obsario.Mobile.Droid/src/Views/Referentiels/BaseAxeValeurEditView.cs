/*
 * Provides a generic edit activity for any AxeValeurModel subtype. It inflates a shared menu and
 * forwards the delete and save items to the matching commands on the view model, so concrete
 * screens only supply a layout.
 */
using Android.Views;

using MvvmCross.Platforms.Android.Binding.BindingContext;
using obsario.Mobile.Core.ViewModels.Referentiels;
using obsario.Mobile.Droid.Helpers;
using obsario.Model;
using telveTor.Droid.Util;
using System.Linq.Expressions;

namespace obsario.Mobile.Droid.Views.Referentiels
{
    public abstract class BaseAxeValeurEditView<TViewModel, TAxeValeurModel> : BaseToolbarActivity<TViewModel> where TViewModel : BaseAxeValeurEditViewModel<TAxeValeurModel>
                                                                                                              where TAxeValeurModel : AxeValeurModel, new()
    {
        protected override void OnCreate(Android.OS.Bundle bundle)
        {
            base.OnCreate(bundle);
        }

        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            MenuInflater.Inflate(Resource.Menu.menu_axevaleur, menu);
            AndroidHelper.SetItemsIcon(menu, this);
            return true;
        }

        /// <summary>
        /// Delete and save return true after running their command. Any other item, such as the
        /// toolbar home button, falls through to the base toolbar activity.
        /// </summary>
        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            switch (item.ItemId)
            {
                case Resource.Id.action_delete:
                    ViewModel.Delete.Execute();
                    return true;
                case Resource.Id.action_save:
                    ViewModel.Save.Execute();
                    return true;
            }
            return base.OnOptionsItemSelected(item);
        }
    }
}
