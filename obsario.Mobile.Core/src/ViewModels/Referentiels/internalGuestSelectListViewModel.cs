/*
 * Lets the user tick several internal guests in a checklist and returns their names as one
 * comma-separated string. On start it loads the company's internal guests, ticks those whose
 * formatted name matches a name in the incoming string, and keeps any unmatched incoming names as
 * ticked free-text entries. allValues is the full set; InternalGuests is the filtered,
 * deduplicated view rebuilt on each query change, with ticked guests listed first. Tapping toggles
 * an entry, adding opens the edit screen and ticks the new name, and Validate returns every ticked
 * name in allValues, including names the filter hides.
 */
using ZendaNoFramework;
using Acr.UserDialogs;
using MvvmCross.Commands;
using obsario.Manager;
using obsario.Model;
using obsario.Model.Enum;
using obsario.Provider;
using obsario.Resources;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;

namespace obsario.Mobile.Core.ViewModels.Referentiels
{
    public class InternalGuestSelectListViewModel 
        : BaseViewModel<InternalGuestSelectListViewModel.NavigationParameter, InternalGuestSelectListViewModel.NavigationResult>
    {        
        #region Navigation management

        /// <summary>
        /// InternalGuests carries the comma-separated names to pre-tick; FromExpense changes the
        /// rule for adding. StartSafeAsync always sets SelectionMode to true.
        /// </summary>
        public class NavigationParameter
        {
            public String messageId { get; set; }
            public Boolean SelectionMode { get; set; }
            public string InternalGuests { get; set; }
            public Boolean FromExpense { get; set; }
        }

        /// <summary>
        /// InternalGuests holds the ticked names joined with ", ".
        /// </summary>
        public class NavigationResult
        {
            public ViewModelResult Result { get; set; }
            public string InternalGuests { get; set; }
        }

        #endregion

        #region Services injections

        [InjectField]
        private obsario.Provider.ConnectedUser connectedUser;
        [InjectField]
        private IAppManager appManager;
        [InjectField]
        private IAxeManager axeManager;

        #endregion

        #region Property

        private string _FilterQuery = string.Empty;
        private string _QueryHint = string.Empty;
        private bool _ShowNoResult;
        private bool _ShowNoValue;
        /// <summary>
        /// Also checked by onAdd, not only used for showing the button.
        /// </summary>
        private bool _ShowAddButton;

        private ObservableCollection<InternalGuestSelectModel> _InternalGuests;

        /// <summary>
        /// Full list, including free-text names; null until StartSafeAsync runs.
        /// </summary>
        private List<InternalGuestSelectModel> allValues;

        #endregion

        #region Observable Properties

        public bool ShowNoResult
        {
            get
            {
                return _ShowNoResult;
            }
            set
            {
                _ShowNoResult = value;
                RaisePropertyChanged(() => ShowNoResult);
            }
        }

        public bool ShowNoValue
        {
            get
            {
                return _ShowNoValue;
            }
            set
            {
                _ShowNoValue = value;
                RaisePropertyChanged(() => ShowNoValue);
            }
        }

        public bool ShowAddButton
        {
            get
            {
                return _ShowAddButton;
            }
            set
            {
                _ShowAddButton = value;
                RaisePropertyChanged(() => ShowAddButton);
            }
        }

        public ObservableCollection<InternalGuestSelectModel> InternalGuests
        {
            get
            {
                return _InternalGuests;
            }
            set
            {
                _InternalGuests = value;
                RaisePropertyChanged(() => InternalGuests);
            }
        }

        public string FilterQuery
        {
            get { return _FilterQuery; }
            set
            {
                if (_FilterQuery == value)
                    return;

                _FilterQuery = value;
                filterQueryChanged();
                RaisePropertyChanged(() => FilterQuery);
            }
        }

        public string QueryHint
        {
            get { return _QueryHint; }
            set
            {
                _QueryHint = value;
                RaisePropertyChanged(() => QueryHint);
            }
        }
        #endregion

        #region Commands Declarations

        public virtual ICommand Add
        {
            get { return new MvvmCross.Commands.MvxCommand(() => onAdd()); }
        }

        public virtual ICommand Validate
        {
            get { return new MvvmCross.Commands.MvxCommand(() => onValidate()); }
        }

        public virtual ICommand RefreshList
        {
            // Re-runs the filter with the current query, which also moves newly ticked entries to
            // the top; toggling alone does not reorder.
            get { return new MvvmCross.Commands.MvxCommand(() => filterQueryChanged()); }
        }

        public virtual ICommand ItemSelected
        {
            // Flips Selected; the model's setter can refuse to tick the current user.
            get { return new MvvmCross.Commands.MvxCommand<InternalGuestSelectModel>((pm) => { pm.Selected = !pm.Selected; }); }
        }
        
        public virtual ICommand Clear
        {
            get { return new MvvmCross.Commands.MvxCommand(() => { FilterQuery = string.Empty; }); }
        }

        #endregion

        #region Lifecycle

        public override void Prepare()
        {
            Title = appManager.Translate("INTERNAL_GUEST_TITLE_LIST");

            _ShowNoResult = false;
            _ShowNoValue = false;
            // Left null here; StartSafeAsync creates it if filtering did not.
            _InternalGuests = null;
            QueryHint = appManager.Translate("SEARCH").Replace("...", " [" + Title + "]...");
        }
        protected override void StartSafeAsync()
        {
            // Fetches the guests axis only to read its AddDuringInput flag.
            var guests = axeManager.GetAxes(connectedUser.CompanyID.Value)
                        .FirstOrDefault(_ => _.CategTypeSpecificCode == "AxeCatSpeRestoInternalGuests");

            Param.SelectionMode = true;
            // && binds tighter than ||, so there are two cases. Outside an expense, the user's
            // role must allow defining settings. From an expense, the axis must exist and have
            // AddDuringInput true.
            ShowAddButton = !Param.FromExpense && connectedUser.UserRole.CanDefineSettings || Param.FromExpense && guests != null && guests.AddDuringInput == true;

            // Example: "Dupont Jean,,Martin Anne" gives "Dupont Jean" and "Martin Anne"; empty
            // pieces are dropped, and spaces are trimmed later when comparing.
            var internalGuests = string.IsNullOrEmpty(Param.InternalGuests) ? new string[0] : Param.InternalGuests.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            // Formats "Lastname Firstname", adding " (Information)" when present. Example: "Martin
            // Anne (Sales)".
            Func<InternalGuestModel, string> igSelector = (i) =>
            {
                string information = string.Empty;
                if (!string.IsNullOrEmpty(i.Information))
                    information = " (" + i.Information + ")";

                return i.Lastname + " " + i.Firstname + information;
            };

            var allInternalGuests = axeManager.GetInternalGuests(connectedUser.CompanyID.Value, null);

            // Names are compared lowercased and trimmed. Selected is assigned before UserID in
            // this initializer, so the setter's self check sees a null UserID here.
            allValues = allInternalGuests.Select(i => new InternalGuestSelectModel
                                                    {
                                                        Name = igSelector(i),
                                                        Selected = internalGuests.Any(g => g.ToLower().Trim() == igSelector(i).ToLower().Trim()),
                                                        UserID = i.User_ID
                                                    }).ToList();

            // Incoming names that match no guest are kept as ticked entries with no UserID, so
            // validation returns them again.
            foreach (var g in internalGuests)
                if (allValues.Any(v => v.Name.ToLower().Trim() == g.ToLower().Trim()) == false)
                    allValues.Add(new InternalGuestSelectModel { Name = g, Selected = true });

            if (allValues != null && allValues.Count > 0)
            {
                _FilterQuery = string.Empty;

                filterQueryChanged();
            }

            if (allValues == null)
                allValues = new List<InternalGuestSelectModel>();

            if (_InternalGuests == null)
                _InternalGuests = new ObservableCollection<InternalGuestSelectModel>();

            // When the list is empty, filtering was skipped, so this refresh is what sets
            // ShowNoValue.
            InvokeOnMainThread(() => { refreshAllEmptyPanel(); }, true);
        }

        #endregion

        #region Event

        private void onAdd()
        {
            // Checks ShowAddButton again and shows an alert instead of opening the edit screen
            // when adding is not allowed.
            if(ShowAddButton == false)
            {
                UserDialogs.Instance.Alert(new AlertConfig { Message = appManager.Translate("AXE_VALUE_ADD_DISABLED"), OkText = appManager.Translate("OK"), OnAction = () => { return; } });
                return;
            }

            this.ShowViewModelForResult<InternalGuestEditViewModel, InternalGuestEditViewModel.NavigationParameter, InternalGuestEditViewModel.NavigationResult>(null, onEditResult);
        }
        private void filterQueryChanged()
        {
            // Filters without sorting; onOrder then puts ticked entries first.
            List<InternalGuestSelectModel> values = onFilter(false);
            if (values != null)
                InternalGuests = new ObservableCollection<InternalGuestSelectModel>(onOrder(values));
            refreshAllEmptyPanel();
        }

        private void refreshAllEmptyPanel()
        {
            InvokeOnMainThread(() =>
            {
                refreshNoValue();
                refreshNoResult();
            }, true);
        }

        private void refreshNoResult()
        {
            // Must run after refreshNoValue because it reads ShowNoValue; true only for a
            // non-blank query that matches nothing while data exists.
            ShowNoResult = !ShowNoValue && !String.IsNullOrWhiteSpace(_FilterQuery) && InternalGuests != null && InternalGuests.Count == 0;
        }

        private void refreshNoValue()
        {
            ShowNoValue = allValues.Count == 0;
        }
        /// <summary>
        /// Case-insensitive substring match on Name, then one entry per uppercased name. For
        /// example, "Dupont Jean" and "DUPONT JEAN" show once, as whichever comes first in
        /// allValues. With reorder set, the result is sorted with unticked entries first, then by
        /// name.
        /// </summary>
        protected virtual List<InternalGuestSelectModel> onFilter(bool reorder = false)
        {
            if (allValues == null)
                return null;

            var filteredList = allValues
                                .Where(c => c.Name.ToUpper().Contains(_FilterQuery.ToUpper()))
                                .GroupBy(c => c.Name.ToUpper())
                                .Select(g => g.First())
                                .ToList();

            if (reorder)
                return filteredList != null ? filteredList.OrderBy(ig => ig.Selected).ThenBy(ig => ig.Name.ToUpper()).ToList() : null;

            return filteredList;
        }
        /// <summary>
        /// Example: ticked "Martin", unticked "Abel", ticked "Dupont" become Dupont, Martin, Abel.
        /// </summary>
        protected virtual IEnumerable<InternalGuestSelectModel> onOrder(IEnumerable<InternalGuestSelectModel> values)
        {
            if (values == null)
                return null;

            return values
                   .OrderByDescending(c => c.Selected)
                   .ThenBy(c => c.Name.ToUpper());
        }
        #endregion

        #region Other

        public class InternalGuestSelectModel : obsarioModel
        {
            private Boolean _Selected;
            public Int32? UserID { get; set; }

            /// <summary>
            /// Runs only after an accepted change, not when ticking the current user is refused.
            /// </summary>
            public Action OnSelectedChanged { get; set; }

            public String Name { get; set; }
            public Boolean Selected
            {
                get
                {
                    return _Selected;
                }
                // Unticking is always accepted. Ticking the entry whose UserID equals the
                // connected user's ID reverts to false and raises the change so the checkbox
                // clears, then shows an alert and returns before OnSelectedChanged.
                set
                {
                    _Selected = value;
                    if (_Selected)
                    {
                        if(ZendaNoFramework.ZendaNo.Resolve<ConnectedUser>().ID == UserID)
                        {
                            _Selected = false;
                            RaisePropertyChanged("Selected");

                            UserDialogs.Instance.Alert(obsarioApp.INTERNAL_GUEST_CANNOT_SELECT_SELF, obsarioApp.INFORMATION, null);
                            return;
                        }
                    }
                    RaisePropertyChanged("Selected");
                    OnSelectedChanged?.Invoke();
                }
            }
        }

        #endregion

        #region Sub ViewModels Events

        /// <summary>
        /// The new guest is added by name only, ticked and without a UserID, then the view is
        /// rebuilt so it appears among the ticked entries.
        /// </summary>
        private void onEditResult(InternalGuestEditViewModel.NavigationResult obj)
        {
            if (obj.Result == ViewModelResult.Ok)
            {
                allValues.Add(new InternalGuestSelectModel { Name = obj.InternalGuest, Selected = true });
                filterQueryChanged();
            }
        }

        private void onValidate()
        {
            // Reads allValues, not the filtered view, so ticks hidden by the current query are
            // kept. Distinct drops only exact duplicates, so case variants both appear. Example:
            // "Martin Anne, Dupont Jean".
            ReturnResult(new NavigationResult { Result = ViewModelResult.Ok, InternalGuests = string.Join(", ", allValues.Where(s => s.Selected).Select(s => s.Name).Distinct()) });
        }

        #endregion

    }

}
