/*
 * Shows the managers available for Param.ReportMasterType, fetched from the expense report API,
 * and lets the user filter them by text and pick one. Initialize loads the list behind a progress
 * dialog. Under 100 entries the list is kept in memory and filtered locally; at 100 or more it
 * switches to a server search once three characters are typed. Each filter change flows through
 * filterQueryChangedAsync, onFilterAsync and Managers, then refreshAllEmptyPanel recomputes the
 * three empty-state flags on the main thread. A selection or a cancel ends the view with a
 * NavigationResult.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using obsario.Manager;
using obsario.Mobile.Core.Helpers.WebAppApiClient;
using MvvmCross.Commands;
using MvvmCross.ViewModels;
using ZendaNoFramework;
using obsario.Model;
using obsario.Mobile.Core.ViewModels.Expenses;
using System.Text.RegularExpressions;
using obsario.common.Helpers;
using obsario.Provider;

namespace obsario.Mobile.Core.ViewModels.Referentiels
{
    public class ManagerListViewModel : BaseViewModel<ManagerListViewModel.NavigationParameter, ManagerListViewModel.NavigationResult>
    {
        [InjectField]
        private ConnectedUser _connectedUser;
        [InjectField]
        private IAppManager _appManager;
        [InjectField]
        private ExpenseReportApiClient expenseReportApi;

        /// <summary>
        /// Holds the whole fetched list when it has fewer than 100 entries. In big-data mode it
        /// stays empty, and every search goes back to the API instead.
        /// </summary>
        protected List<UserModel> allValues;

        protected virtual ConnectedUser connectedUser
        {
            get
            {
                return _connectedUser;
            }
        }

        protected virtual IAppManager appManager
        {
            get
            {
                return _appManager;
            }
        }
        
        private bool _ShowNoResult;
        public bool ShowNoResult
        {
            get { return _ShowNoResult; }
            set
            {
                _ShowNoResult = value;
                RaisePropertyChanged(() => ShowNoResult);
            }
        }

        private bool _ShowNoValue;

        public bool ShowNoValue
        {
            get { return _ShowNoValue; }
            set
            {
                _ShowNoValue = value;
                RaisePropertyChanged(() => ShowNoValue);
            }
        }
        private System.Collections.ObjectModel.ObservableCollection<UserModel> _Managers;
        public System.Collections.ObjectModel.ObservableCollection<UserModel> Managers
        {
            get
            {
                return _Managers;
            }
            set
            {
                _Managers = value;
                RaisePropertyChanged(() => Managers);
            }
        }
        private string _FilterQuery = string.Empty;
        public string FilterQuery
        {
            get { return _FilterQuery; }
            // Filtering starts without being awaited, so PropertyChanged for FilterQuery is raised
            // before the new list arrives. An identical value is ignored and sends no request.
            set
            {
                if (_FilterQuery == value)
                    return;
                _FilterQuery = value;
                filterQueryChangedAsync();
                RaisePropertyChanged(() => FilterQuery);
            }
        }

        private bool _ShowBigDataInfo;
        public bool ShowBigDataInfo
        {
            get { return _ShowBigDataInfo; }
            set
            {
                _ShowBigDataInfo = value;
                RaisePropertyChanged(() => ShowBigDataInfo);
            }
        }

        private bool lotOfData;
        /// <summary>
        /// Each filter run increments this counter, which lets filterQueryChangedAsync drop the
        /// result of a search that a newer one has overtaken.
        /// </summary>
        private int filterRequestId = 0;
        public bool BigDataMode
        {
            get { return lotOfData; }
        }

        public bool ShowEmptyItem
        {
            get
            {
                return Param.ShowEmptyItem;
            }
        }

        /// <summary>
        /// Writes the backing fields directly, so no PropertyChanged events fire while the state is
        /// reset. lotOfData is not cleared here.
        /// </summary>
        public override void Prepare()
        {
            this._Managers = null;
            this._ShowNoResult = false;
            this._ShowNoValue = false;
            this._ShowBigDataInfo = false;
            this.Title = this.appManager.Translate("WORKFLOW_TYPE_MANAGER");
        }

        protected override void StartSafeAsync()
        {         
            InvokeOnMainThread(() =>
            {
                this.refreshAllEmptyPanel();
            });
        }

        /// <summary>
        /// Example: 150 managers returned switches to big-data mode with an empty allValues, and
        /// nothing is listed until three characters are typed. 40 managers are kept and filtered
        /// locally. A null result counts as an empty list.
        /// </summary>
        public override async Task Initialize()
        {
            var pDlg = Acr.UserDialogs.UserDialogs.Instance.Progress(new Acr.UserDialogs.ProgressDialogConfig
            {
                AutoShow = true,
                IsDeterministic = false,
                Title = string.Empty
            });

            List<UserModel> result;
            try
            {
                result = await GetManagersAsync(this.Param.ReportMasterType);
            }
            finally
            {
                // The dialog is disposed whether or not GetManagersAsync succeeds.
                pDlg.Dispose();
            }

            // dans le cas ou la liste est trop grande on ne précharge pas la liste et on fait des requete à la volé en ajoutant aux résultats
            if (result != null && result.Count >= 100)
            {
                this.lotOfData = true;
                this.allValues = new List<UserModel> { };
            }
            else
            {
                this.allValues = result ?? new List<UserModel>();
            }

            // Sets the field rather than the property, so the setter's equality check cannot skip
            // this first run, and the run is awaited instead of started and forgotten.
            this._FilterQuery = string.Empty;
            await this.filterQueryChangedAsync();

            if (this.allValues == null)
                this.allValues = new List<UserModel>();

            if (this._Managers == null)
            {
                this._Managers = new System.Collections.ObjectModel.ObservableCollection<UserModel>();
            }
        }

        private async Task filterQueryChangedAsync()
        {
            // Example: typing "dup" then "dupo" gives ids 1 and 2. If the "dup" call returns last,
            // 1 no longer equals filterRequestId, and Managers keeps the "dupo" result.
            var requestId = ++filterRequestId;
            var newlist = await onFilterAsync();
            if (requestId != filterRequestId) return;
            if (newlist != null)
                this.Managers = new System.Collections.ObjectModel.ObservableCollection<UserModel>(newlist);
            this.refreshAllEmptyPanel();
        }

        private void refreshAllEmptyPanel()
        {
            // The order matters because refreshNoResult reads ShowNoValue, so refreshNoValue must
            // run first.
            this.InvokeOnMainThread(() =>
            {
                refreshNoValue();
                refreshNoResult();
                refreshBigDataInfo();
            });
        }

        private void refreshNoResult()
        {
            // The conditional operator binds last, so this is true only when a source exists, a
            // filter is active and Managers is an empty list. A filter is active when any
            // non-blank text is typed in local mode, or three or more characters in big-data mode.
            // Example: big-data mode with "ab" gives false; local mode with "zz" and no match
            // gives true.
            this.ShowNoResult = !this.ShowNoValue && (!this.lotOfData && !string.IsNullOrWhiteSpace(this._FilterQuery) || this.lotOfData && (this._FilterQuery ?? string.Empty).Length >= 3) && this.Managers != null ? this.Managers.Count == 0 : false;
        }
        private void refreshNoValue()
        {
            // Limited to local mode, because in big-data mode allValues is empty and the flag
            // would otherwise always be set.
            this.ShowNoValue = this.allValues.Count == 0 && !this.lotOfData;
        }

        private void refreshBigDataInfo()
        {
            // Covers the state in which onFilterAsync returns an empty list without querying the
            // API.
            this.ShowBigDataInfo = (this.lotOfData && (string.IsNullOrEmpty(this._FilterQuery) || this._FilterQuery.Length < 3));
        }


        protected virtual Func<UserModel, bool> FilterPredicate
        {
            get
            {
                // A case-insensitive substring match on Mail, FirstName or LastName: both sides
                // are upper-cased and passed through StringHelper.RemoveDiacritics. With an empty
                // filter, every user with at least one non-empty field matches. A user whose three
                // fields are all empty never matches.
                return u => (
                    !string.IsNullOrEmpty(u.Mail) && StringHelper.RemoveDiacritics(u.Mail.ToUpper()).Contains(StringHelper.RemoveDiacritics(this._FilterQuery.ToUpper()))
                                || !string.IsNullOrEmpty(u.FirstName) && StringHelper.RemoveDiacritics(u.FirstName.ToUpper()).Contains(StringHelper.RemoveDiacritics(this._FilterQuery.ToUpper()))
                                    || !string.IsNullOrEmpty(u.LastName) && StringHelper.RemoveDiacritics(u.LastName.ToUpper()).Contains(StringHelper.RemoveDiacritics(this._FilterQuery.ToUpper())));
            }
        }

        public bool Match(UserModel value, string predicate)
        {
            // Overwrites the shared _FilterQuery without raising PropertyChanged, so the next
            // filter run also uses this text.
            this._FilterQuery = predicate;
            return FilterPredicate(value);
        }


        protected virtual async Task<List<UserModel>> onFilterAsync()
        {
            if (!this.lotOfData)
                return this.allValues?.Where(FilterPredicate).ToList();

            // In big-data mode, a query under three characters returns an empty list and makes no
            // API call.
            if (this._FilterQuery.Length < 3)
                return new List<UserModel>();

            return await this.GetManagersAsync(this.Param.ReportMasterType, filterQuery: this._FilterQuery);
        }

        private void onItemSelected(UserModel item)
        {
            ReturnResult(new NavigationResult { Result = ViewModelResult.Ok, Manager = item });
        }

        private void onCancel()
        {
            NavigationResult NavigationResult = new NavigationResult { Result = ViewModelResult.Cancel };
            ReturnResult(NavigationResult);
        }

        public ICommand ClearSelection
        {
            get
            {
                // Returns Ok with a new UserModel whose ID is 0, rather than one of the listed
                // managers.
                return new MvxCommand(() => onItemSelected(new UserModel {ID = 0 }));
            }
        }
        public virtual ICommand ItemSelected
        {
            get
            {
                return new MvxCommand<UserModel>(item => { if (item != null) onItemSelected(item); });
            }
        }

        public ICommand OnCancel
        {
            get
            {
                return new MvxCommand(() => onCancel());
            }
        }

        private async Task<List<UserModel>> GetManagersAsync(string reportMasterType, string filterQuery = null)
        {
            return await expenseReportApi.GetManagersAsync(reportMasterType, filterQuery);
        }

        public class NavigationParameter
        {
            public string messageId { get; set; }
            public bool SelectionMode { get; set; }
            public bool ShowEmptyItem { get; set; }
            public string ReportMasterType { get; set; }
        }

        public class NavigationResult
        {
            public ViewModelResult Result { get; set; }
            public UserModel Manager { get; set; }
        }
    }
}
