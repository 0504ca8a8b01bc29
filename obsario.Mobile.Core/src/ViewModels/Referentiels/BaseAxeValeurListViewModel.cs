/*
 * Lists the values of one axis so they can be browsed, edited or picked, driven by the navigation
 * Param. Prepare resets state, then StartSafeAsync looks up the axis and decides whether it is
 * large. A small axis is loaded whole into allValues once and filtered in memory as the query
 * changes. A large one is queried through axeManager for each query of three or more characters.
 * filterQueryChanged pushes results into the bound AxeValeurs on the main thread and refreshes the
 * empty-state flags. A tap either returns the value's ID in selection mode or opens
 * TEditViewModel, whose result onEditResult merges back into AxeValeurs and allValues.
 */
using Acr.UserDialogs;
using MvvmCross.Commands;
using MvvmCross.Plugin.Messenger;
using MvvmCross.ViewModels;
using Newtonsoft.Json;
using obsario.Manager;
using obsario.Model;
using obsario.Mobile.Core.Helpers;
using obsario.Provider;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Input;

namespace obsario.Mobile.Core.ViewModels.Referentiels
{
    /// <summary>
    /// T must have a parameterless constructor because ClearSelection builds a blank T.
    /// TEditViewModel is the screen opened to add or edit a value, and it must return a
    /// BaseAxeValeurEditViewModel.NavigationResult to onEditResult.
    /// </summary>
    public abstract class BaseAxeValeurListViewModel<T, TEditViewModel> : AbsBaseAxeValeurListViewModel
		where T: AxeValeurModel, new()
		where TEditViewModel: BaseViewModel<BaseAxeValeurEditViewModel.NavigationParameter, BaseAxeValeurEditViewModel.NavigationResult>
	{
		#region private fields

		private bool _ShowBigDataInfo;
        private bool _ShowNoResult;
        private bool _ShowNoValue;
		private ObservableCollection<T> _AxeValeurs;
		private bool _ShowAddButton;
		private bool _Loading;
		/// <summary>
		/// Copied in Prepare from the role's CanDefineSettings; when false, onEdit only opens
		/// values whose CreationUserID is the connected user.
		/// </summary>
		private bool allowModif;
		/// <summary>
		/// True when the axis has more than 100 values and no parent narrows it below 100. It
		/// switches filterQueryChanged from onFilter to onSearch and stops onEditResult from
		/// maintaining allValues.
		/// </summary>
		private bool lotOfData;
		/// <summary>
		/// Whole value list for small axes, loaded once in StartSafeAsync and kept in step with
		/// edits. StartSafeAsync replaces null with an empty list so refreshNoValue can read Count.
		/// </summary>
		protected List<T> allValues;
		/// <summary>
		/// Read once per start from TempCache under Param.CodeStartWithCacheKey, and copied by
		/// createQueryOptions into every query.
		/// </summary>
		private List<string> codeStartWith;

		#endregion

		#region dependencies

		protected abstract ConnectedUser connectedUser { get; }
		protected abstract IAppManager appManager { get; }
		protected abstract IAxeManager axeManager { get; }

		#endregion

		#region bindings

		public bool ShowBigDataInfo { get => _ShowBigDataInfo; set { _ShowBigDataInfo = value; RaisePropertyChanged(() => ShowBigDataInfo); } }
		public bool ShowNoResult { get => _ShowNoResult; set { _ShowNoResult = value; RaisePropertyChanged(() => ShowNoResult); } }
		public bool ShowNoValue { get => _ShowNoValue; set { _ShowNoValue = value; RaisePropertyChanged(() => ShowNoValue); } }
		public ObservableCollection<T> AxeValeurs { get => _AxeValeurs; set { _AxeValeurs = value; RaisePropertyChanged(() => AxeValeurs); } }
		public bool ShowAddButton { get => _ShowAddButton; set { _ShowAddButton = value; RaisePropertyChanged(() => ShowAddButton); } }
		public bool Loading { get => _Loading; set { _Loading = value; RaisePropertyChanged(() => Loading); } }
		public override bool BigDataMode => lotOfData;
		public bool ShowEmptyItem => Param.ShowEmptyItem;

		/// <summary>
		/// The getter builds a new command on each read. It selects a new T with ID 0, so in
		/// selection mode the caller receives AxeValeurID 0; outside selection mode the same path
		/// opens the editor with AxeValeurID 0.
		/// </summary>
		public ICommand ClearSelection => new MvxCommand(() =>
		{
			T newValue = new T()
			{
				ID = 0
			};
			onItemSelected(newValue);
        });

        public virtual ICommand ItemSelected => new MvxCommand<T>((item) => { onItemSelected(item); });

		public virtual ICommand Add => new MvxCommand(() => { onAdd(); });

        #endregion

        #region navigation

		/// <summary>
		/// Merges the editor's outcome. In selection mode an Ok is forwarded straight to this
		/// screen's caller. Otherwise the saved value is reloaded: an existing row is patched in
		/// place so the bound instance stays, or a new row is added and the list re-sorted. Delete
		/// removes the row. allValues is only maintained for small axes, because large ones are
		/// re-queried on every search.
		/// </summary>
		private void onEditResult(BaseAxeValeurEditViewModel.NavigationResult result)
        {
			if(result.Result == ViewModelResult.Ok)
            {
				if(Param.SelectionMode)
                {
					RunOnView(() => ReturnResult(new BaseAxeValeurListViewModel.NavigationResult()
					{
						Result = ViewModelResult.Ok,
						AxeValeurID = result.AxeValeurID,
                    }));
                }
				else
                {
					var item = AxeValeurs.FirstOrDefault(a => a.ID == result.AxeValeurID);
					var newValue = axeManager.GetAxeValeur<T>(result.AxeValeurID);

					if (item != null)
					{
						item.Name = appManager.Translate(newValue.TradCode);
						item.Code = newValue.Code;
						if (newValue.ParentAxeValeurID.HasValue && newValue.ParentAxeValeurID.Value > 0)
						{
							item.ParentTradCode = axeManager.GetAxeValeur<AxeValeurModel>(newValue.ParentAxeValeurID.Value).TradCode;
						}

						// Hook for subclass-specific fields, e.g. the client list copies Address
						// here.
						onMapItem(item, newValue);

						(item as obsarioModel).RaiseAllPropertiesChanged();
					}
					else
					{
						newValue.Name = appManager.Translate(newValue.TradCode);
						if (newValue.ParentAxeValeurID.HasValue && newValue.ParentAxeValeurID.Value > 0)
						{
							newValue.ParentTradCode = axeManager.GetAxeValeur<AxeValeurModel>(newValue.ParentAxeValeurID.Value).TradCode;
						}
						// The collection is rebuilt instead of appended to, so the new value lands
						// at its onOrder position.
						List<T> l = AxeValeurs.ToList();
						l.Add(newValue);
						InvokeOnMainThread(() => AxeValeurs = new ObservableCollection<T>(onOrder(l)));

						item = allValues.FirstOrDefault(a => a.ID == result.AxeValeurID);
						if (item == null) allValues.Add(newValue);
					}

                    // Replaces any entry with the same ID by newValue, so allValues holds a single
                    // copy of the saved value.
                    if (!lotOfData)
                    {
						item = allValues.FirstOrDefault(a => a.ID == result.AxeValeurID);
                        if (item != null) allValues.Remove(item);
                        allValues.Add(newValue);
                    }
                }
				
            }
            else if(result.Result == ViewModelResult.Delete)
            {
                var a = AxeValeurs.FirstOrDefault(a => a.ID == result.AxeValeurID);
                if (a != null) AxeValeurs.Remove(a);

				if (!lotOfData)
				{
                    a = allValues.FirstOrDefault(a => a.ID == result.AxeValeurID);
                    if (a != null) allValues.Remove(a);
                }

            }

			// Runs for every result, including Cancel, so the empty-state panels always match the
			// current lists.
			InvokeOnMainThread(() => refreshAllEmptyPanel());
        }

		#endregion

		#region lifecycle

		/// <summary>
		/// Writes backing fields directly, so no change notifications are raised while the state is
		/// reset.
		/// </summary>
		public override void Prepare()
		{
			_AxeValeurs = new ObservableCollection<T>();
            _ShowBigDataInfo = false;
			_ShowNoResult = false;
			_ShowNoValue = false;
			codeStartWith = null;
			lotOfData = false;
			allowModif = connectedUser.UserRole.CanDefineSettings;
		}
		
		protected override void StartSafeAsync()
		{
			// First throws if Param.AxeID is not among the company's axes; a null CompanyID is
			// passed as 0.
			var axe = axeManager.GetAxes(connectedUser.CompanyID.GetValueOrDefault()).First(a => a.ID == Param.AxeID);
			lotOfData = (axe.ValuesCount > 100);
			Title = appManager.Translate(axe.TradCode);
			// Example: a translated "SEARCH" of "Search..." and a Title of "Clients" give the hint
			// "Search [Clients]...".
			QueryHint = appManager.Translate("SEARCH").Replace("...", " [" + Title + "]...");
			// Outside expense entry the role decides; during expense entry the axis's
			// AddDuringInput flag decides.
			ShowAddButton = ((!Param.FromExpense && connectedUser.UserRole.CanDefineSettings) || (Param.FromExpense && axe.AddDuringInput));
						

            if (!string.IsNullOrEmpty(Param?.CodeStartWithCacheKey))
            {
                codeStartWith = Helpers.TempCache.Pull<List<string>>(Param.CodeStartWithCacheKey);
            }
            else
            {
                codeStartWith = null;
            }

            // A large axis is still loaded whole when a parent is set and has fewer than 100
            // children on this axis. For example, 5000 values but 40 children of the parent gives
            // lotOfData false.
            if (!lotOfData || (Param != null && Param.ParentAxeValeurID != 0 && axeManager.CountChildValues(Param.ParentAxeValeurID, Param.AxeID) < 100))
            {
                lotOfData = false;
                AxeValeurQueryOptions q = createQueryOptions();
                List<CoreHelper.RenvedorApiResult> filters = null;
                if (Param.HasFilterValues)
                {
                    if (Param.NeedRequestFilterValues)
                    {
                        Loading = true;
                        // Blocks on the task's Result, with Loading raised around the wait; the
                        // returned values restrict the query and their labels feed ExtraLabel
                        // below.
                        filters = CoreHelper.RenvedorAxesApiFilter(Param.ParentsAxesValue).Result;
                        q.ValuesFilter = filters.Select(r => r.Value).ToList();
                        Loading = false;
                    }
                    else if (Param.AxeValueFilter.Any())
                    {
                        // Any filter entry with an empty Value yields an empty screen: both lists
                        // are cleared and loading is skipped.
                        if (Param.AxeValueFilter.Any(x => string.IsNullOrEmpty(x.Value)))
                        {
							allValues = new List<T>();
							_AxeValeurs = new ObservableCollection<T>();
							InvokeOnMainThread(() => refreshAllEmptyPanel());
                            return;
                        }
                        filters = Param.AxeValueFilter;
                        q.ValuesFilter = Param.AxeValueFilter.Select(r => r.Value).ToList();
                    }
                }
                allValues = axeManager.GetAxeValeurs<T>(Param.AxeID, q);
                if (allValues != null)
                {
                    foreach (var item in allValues)
                    {
                        if (item.ParentAxeValeurID.HasValue && item.ParentAxeValeurID.Value > 0)
                        {
                            var parent =
                                axeManager.GetAxeValeur<AxeValeurModel>(item.ParentAxeValeurID.Value);
                            // The parent's TradCode is copied only when its Deleted has no value.
                            if (!parent.Deleted.HasValue)
                            {
                                item.ParentTradCode = parent.TradCode;
                            }
                            
                        }
                        if (filters != null)
                        {
                            // Matches filters to values by Code; only entries with a non-empty
                            // Label set ExtraLabel.
                            var axeVal = filters.FirstOrDefault(v => v.Value == item.Code && !string.IsNullOrEmpty(v.Label));
                            if (axeVal != null)
                            {
                                item.ExtraLabel = axeVal.Label;
                            }
                        }
                    }
                    // Clearing the query and running the filter fills AxeValeurs with every loaded
                    // value.
                    _FilterQuery = string.Empty;
                    filterQueryChanged();
                }
            }
            if (allValues == null) allValues = new List<T>();
            InvokeOnMainThread(() => refreshAllEmptyPanel());
		}

		/// <summary>
		/// Builds the query for both the full load and large-axis searches. Users who cannot define
		/// settings, and every selection, are limited to the connected user's ID. The parent
		/// restriction applies only when selecting with a positive parent. ExpenseMode is on for
		/// expense entry unless SkipParentality is set.
		/// </summary>
		private AxeValeurQueryOptions createQueryOptions()
        {
			MobileContext dbc = DC.Resolve<In2fContext>() as MobileContext;
			AxeValeurQueryOptions options = new AxeValeurQueryOptions();
			if(!dbc.Me.CanDefineSettings || Param.SelectionMode) options.UserID = connectedUser.ID;
			if (Param.SelectionMode && Param.ParentAxeValeurID > 0) options.ParentAxeValeurID = Param.ParentAxeValeurID;
			options.ExpenseMode = Param.FromExpense && !Param.SkipParentality;
			if (codeStartWith != null) options.CodeStartWith = codeStartWith;
			return options;
		}

		#endregion

		#region filter query

		/// <summary>
		/// Called when the search text changes and once after loading. For expense entry, results
		/// are also dropped when their validity range excludes the expense date.
		/// </summary>
		protected override void filterQueryChanged()
        {
            var results = lotOfData ? onSearch() : onFilter();

			if(Param.FromExpense && results != null)
            {
				DateTime? expenseDate = null;
				// An empty or unparseable ExpenseDate leaves expenseDate null, which is still
				// passed to the validity check.
				if (!string.IsNullOrEmpty(Param.ExpenseDate)
					&& DateTime.TryParseExact(Param.ExpenseDate, "dd/MM/yyyy", new System.Globalization.CultureInfo("fr"), System.Globalization.DateTimeStyles.None, out DateTime ed)) expenseDate = ed;
				results = results.Where(av => obsario.common.Helpers.CommonHelper.CheckAxeValeurValidity(expenseDate, av.ValidityDateFrom?.Date, av.ValidityDateTo?.Date)).ToList();
            }

            InvokeOnMainThread(() =>
			{
				// Null results leave the displayed list unchanged; clearing and refilling keeps
				// the same collection instance bound.
				if (results != null)
				{
					AxeValeurs.Clear();
					foreach (T r in onOrder(results).ToList()) AxeValeurs.Add(r);
					RaisePropertyChanged(() => AxeValeurs);
				}

				refreshAllEmptyPanel();
			});
        }

        /// <summary>
        /// Order matters: refreshNoResult reads ShowNoValue and ShowBigDataInfo, so those two are
        /// computed first.
        /// </summary>
        private void refreshAllEmptyPanel() => InvokeOnMainThread(() =>
        {
            refreshNoValue();
			refreshBigDataInfo();
			refreshNoResult();
        });

		private void refreshNoResult() => ShowNoResult = !ShowNoValue && !ShowBigDataInfo && !string.IsNullOrWhiteSpace(_FilterQuery) && AxeValeurs != null && AxeValeurs.Count == 0;
        private void refreshNoValue() => ShowNoValue = !lotOfData && allValues.Count == 0;
		/// <summary>
		/// Example: on a large axis, the query "ab" (length 2) shows the info panel, while "abc"
		/// hides it and triggers a search.
		/// </summary>
		private void refreshBigDataInfo() => ShowBigDataInfo = (lotOfData && (string.IsNullOrEmpty(_FilterQuery) || _FilterQuery.Length < 3));


		/// <summary>
		/// Case-insensitive substring match on Code or translated name, e.g. the query "ab" matches
		/// the code "CAB1".
		/// </summary>
		protected virtual Func<T, bool> FilterPredicate => (c) => c.Code.ToUpper().Contains(_FilterQuery.ToUpper()) || appManager.Translate(c.TradCode).ToUpper().Contains(_FilterQuery.ToUpper());
		/// <summary>
		/// Overwrites _FilterQuery as a side effect, because FilterPredicate reads the query from
		/// that field.
		/// </summary>
		public bool Match(T value, string predicate)
		{
			_FilterQuery = predicate;
			return FilterPredicate.Invoke(value);
		}

		protected virtual List<T> onFilter() => allValues?.Where(FilterPredicate).ToList();
        /// <summary>
        /// Sorts by translated name; a null sequence passes through as null.
        /// </summary>
        protected virtual IEnumerable<T> onOrder(IEnumerable<T> values) => values?.OrderBy(c => appManager.Translate(c.TradCode));

		/// <summary>
		/// Queries with fewer than three characters return an empty list without calling
		/// axeManager.
		/// </summary>
		private List<T> onSearch()
		{
            if (_FilterQuery.Length > 2)
			{
				var options = createQueryOptions();
				options.Predicate = _FilterQuery;
				return axeManager.GetAxeValeurs<T>(Param.AxeID, options);
			}
			return new List<T>();
		}

		#endregion

		#region edit/add values

		private void onItemSelected(T item)
        {
            if (Param.SelectionMode)
            {
				ReturnResult(new BaseAxeValeurListViewModel.NavigationResult()
				{
					Result = ViewModelResult.Ok,
					AxeValeurID = item.ID
				});
			}
			else
			{
				onEdit(item);
			}
		}

		/// <summary>
		/// The same alert text as onAdd is shown when a user without settings rights opens a value
		/// created by someone else.
		/// </summary>
		private void onEdit(T item)
		{
			if (!allowModif && item.CreationUserID != connectedUser.ID)
			{
				UserDialogs.Instance.Alert(new AlertConfig()
				{
					OkText = appManager.Translate("OK"),
					OnAction = () => { },
					Message = appManager.Translate("AXE_VALUE_ADD_DISABLED")
				});
				return;
			}

			BaseAxeValeurEditViewModel.NavigationParameter param = new BaseAxeValeurEditViewModel.NavigationParameter()
			{
				AxeID = item.AxeID,
				AxeValeurID = item.ID
			};

			ShowViewModelForResult<TEditViewModel, BaseAxeValeurEditViewModel.NavigationParameter, BaseAxeValeurEditViewModel.NavigationResult>(param, onEditResult);
		}

        private void onAdd()
        {

			// Uses the same rule that shows the add button, so the gate and the button agree.
			if (!ShowAddButton)
			{
				UserDialogs.Instance.Alert(new AlertConfig()
				{
					OkText = appManager.Translate("OK"),
					OnAction = () => { },
					Message = appManager.Translate("AXE_VALUE_ADD_DISABLED")
				});
				return;
			}

			BaseAxeValeurEditViewModel.NavigationParameter param = new BaseAxeValeurEditViewModel.NavigationParameter()
            {
                AxeID = Param.AxeID
            };

            ShowViewModelForResult<TEditViewModel, BaseAxeValeurEditViewModel.NavigationParameter, BaseAxeValeurEditViewModel.NavigationResult>(param, onEditResult);
        }

		/// <summary>
		/// Default does nothing; onEditResult calls it after copying Name, Code and ParentTradCode.
		/// </summary>
		protected virtual void onMapItem(T actualValue, T newValue) { }

		#endregion
	}
}
