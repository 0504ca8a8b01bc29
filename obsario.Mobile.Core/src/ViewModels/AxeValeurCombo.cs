using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Reflection;
using System.Windows.Input;
using MvvmCross;
using MvvmCross.Commands;
using MvvmCross.ViewModels;
using obsario.Manager;
using obsario.Mobile.Core.Helpers;
using obsario.Mobile.Core.Services;
using obsario.Mobile.Core.ViewModels.Referentiels;
using obsario.Model;
using ZendaNoFramework;

namespace obsario.Mobile.Core.ViewModels
{
    /// <summary>
    /// A value picker for one axis: shows the selected value's name, opens the axis' selection
    /// list on Click, writes the chosen ID back into the bound model property and lets dependent
    /// (child) combos react to the change.
    /// </summary>
    public class AxeValeurCombo : MvxNotifyPropertyChanged
    {
        private object target;
        private PropertyInfo targetProperty;
        private AxeModel axe;
        private bool skipParentality;
        private int? selectedAxeValeurID;
        private string selectedItem;
        private string extraLabel;
        private bool enabled = true;
        private string textColor = CoreHelper.ColorBlack;

        /// <summary>
        /// Actions run after the user picks a value, one per combo that depends on this one.
        /// </summary>
        public List<Action> Childrens { get; } = new List<Action>();

        /// <summary>
        /// Parent value the selection list is filtered on; null lists all values.
        /// </summary>
        public Func<int?> onRequestParentAxeValeurID { get; set; }

        public Func<string> onRequestExpenseDate { get; set; }

        public Func<List<CoreHelper.RenvedorApiResult>> onRequestAxeValueFilter { get; set; }

        public Func<List<string>> onRequestParentsAxeValeurs { get; set; }

        public Func<List<string>> onRequestCodeStartWith { get; set; }

        public bool ShowEmptyItem { get; set; } = true;

        /// <summary>
        /// Called with the new ID after every selection (user pick or SetSelectedAxeValeurID).
        /// </summary>
        public Action<int?> OnSelected { get; set; }

        public AxeModel Axe => axe;

        public int? SelectedAxeValeurID => selectedAxeValeurID;

        public string SelectedItem
        {
            get => selectedItem;
            private set
            {
                selectedItem = value;
                RaisePropertyChanged(() => SelectedItem);
            }
        }

        public bool AxeHasExtraLabel => !string.IsNullOrEmpty(extraLabel);

        public bool Enabled
        {
            get => enabled;
            set
            {
                enabled = value;
                RaisePropertyChanged(() => Enabled);
            }
        }

        public string TextColor
        {
            get => textColor;
            set
            {
                textColor = value;
                RaisePropertyChanged(() => TextColor);
            }
        }

        public ICommand Click => new MvxCommand(onClick);

        /// <summary>
        /// Binds the selection to an int? property of the model: the current value is shown and
        /// each new choice is written back.
        /// </summary>
        public AxeValeurCombo For<T>(T model, Expression<Func<T, int?>> property)
        {
            target = model;
            targetProperty = (PropertyInfo)((MemberExpression)property.Body).Member;
            return this;
        }

        public AxeValeurCombo SetAxe(AxeModel axe)
        {
            this.axe = axe;
            return this;
        }

        public AxeValeurCombo SkipParentality(bool skip)
        {
            skipParentality = skip;
            return this;
        }

        /// <summary>
        /// Shows the value with that ID (0 clears the selection) without running the children; a
        /// vehicle axis' ID is a vehicle's.
        /// </summary>
        public void SetSelectedAxeValeurID(int axeValeurID)
        {
            if (axeValeurID <= 0)
            {
                select(null, null, null);
                return;
            }

            if (axe != null && axe.IsVehicle())
            {
                var vehicle = ZendaNo.DefaultContainer.Resolve<IVehicleManager>().Get(axeValeurID);
                select(vehicle == null ? (int?)null : axeValeurID, vehicle?.DisplayName(), null);
                return;
            }

            var appManager = ZendaNo.DefaultContainer.Resolve<IAppManager>();
            var value = ZendaNo.DefaultContainer.Resolve<IAxeManager>().GetAxeValeur<AxeValeurModel>(axeValeurID);
            string name = value == null ? null : (string.IsNullOrEmpty(value.TradCode) ? value.Name : appManager.Translate(value.TradCode));
            select(value == null ? (int?)null : axeValeurID, name, value?.ExtraLabel);
        }

        /// <summary>
        /// A value chosen by the user: shown, written back, then every child combo is updated.
        /// </summary>
        public void OnSelectAxeValeurID(int axeValeurID)
        {
            SetSelectedAxeValeurID(axeValeurID);

            foreach (var child in Childrens)
                child();
        }

        private void select(int? id, string name, string extra)
        {
            selectedAxeValeurID = id;
            extraLabel = extra;
            SelectedItem = name;
            RaisePropertyChanged(() => AxeHasExtraLabel);

            if (target != null && targetProperty != null)
                targetProperty.SetValue(target, id);

            OnSelected?.Invoke(id);
        }

        private void onClick()
        {
            if (!Enabled || axe == null)
                return;

            string codeStartWithCacheKey = null;
            var codes = onRequestCodeStartWith?.Invoke();
            if (codes != null)
                codeStartWithCacheKey = TempCache.Push(codes);

            var filter = onRequestAxeValueFilter?.Invoke();
            var param = new BaseAxeValeurListViewModel.NavigationParameter
            {
                AxeID = axe.ID,
                SelectionMode = true,
                ShowEmptyItem = ShowEmptyItem && selectedAxeValeurID > 0,
                FromExpense = true,
                SkipParentality = skipParentality,
                ParentAxeValeurID = skipParentality ? 0 : onRequestParentAxeValeurID?.Invoke() ?? 0,
                AxeValueFilter = filter,
                HasFilterValues = filter != null && filter.Count > 0,
                ParentsAxesValue = onRequestParentsAxeValeurs?.Invoke(),
                ExpenseDate = onRequestExpenseDate?.Invoke(),
                CodeStartWithCacheKey = codeStartWithCacheKey
            };

            Action<BaseAxeValeurListViewModel.NavigationResult> onResult = r =>
            {
                if (r == null || r.Result != ViewModelResult.Ok)
                    return;
                OnSelectAxeValeurID(r.AxeValeurID);
            };

            var navigation = Mvx.IoCProvider.Resolve<INavigationService>();
            if (axe.IsClient())
                navigation.NavigateAsync<ClientSelectListViewModel, BaseAxeValeurListViewModel.NavigationParameter, BaseAxeValeurListViewModel.NavigationResult>(param, onResult);
            else if (axe.IsPaymentMethod())
                navigation.NavigateAsync<PaymentMethodSelectListViewModel, BaseAxeValeurListViewModel.NavigationParameter, BaseAxeValeurListViewModel.NavigationResult>(param, onResult);
            else if (axe.IsVehicle())
                navigation.NavigateAsync<VehicleSelectListViewModel, VehicleListViewModel.NavigationParameter, VehicleListViewModel.NavigationResult>(new VehicleListViewModel.NavigationParameter(), r =>
                {
                    if (r != null && r.Result == ViewModelResult.Ok)
                        OnSelectAxeValeurID(r.VehicleID);
                });
            else
                navigation.NavigateAsync<AxeValeurSelectListViewModel, BaseAxeValeurListViewModel.NavigationParameter, BaseAxeValeurListViewModel.NavigationResult>(param, onResult);
        }
    }
}
