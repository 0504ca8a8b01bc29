/*
 * Lets the user pick an expense category for a report type and hands back the chosen category's ID
 * and type, plus the caller's cache key. Prepare resets the lists and query, sets the title and
 * turns Loading on. StartSafeAsync then builds allCategories by taking activated categories from
 * the category manager, dropping excluded types and translating names. It narrows that to
 * suggested IDs, if any, as availableCategories, and shows the query-filtered, name-sorted result
 * in Categories. ShowAll widens availableCategories back to allCategories, and picking an "Inter"
 * category shows an alert instead of returning.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Acr.UserDialogs;
using ZendaNoFramework;
using MvvmCross.Commands;
using obsario.Manager;
using obsario.Mobile.Core.Helpers;
using obsario.Model;
using obsario.Provider;
using Newtonsoft.Json;
using TinyMessenger;

namespace obsario.Mobile.Core.ViewModels.Expense
{
	public class CategoryChooserViewModel : BaseViewModel<CategoryChooserViewModel.NavigationParameter, CategoryChooserViewModel.NavigationResult>
	{
        /// <summary>
        /// Filled by field injection; connectedUser is read only in onAdd, and messengerHub is
        /// called through a null-conditional, so a missing hub just skips the publish.
        /// </summary>
        [InjectField]
        private ConnectedUser connectedUser;
        [InjectField]
        private IAppManager appManager;
        [InjectField]
        private ICategoryManager categManager;
        [InjectField]
        private ITinyMessengerHub messengerHub;
        #region Properties

        private bool loading;
		/// <summary>
		/// Raises a change only when the value really changes; the first filter pass clears it
		/// again after a delay.
		/// </summary>
		public bool Loading
		{
			get
			{
				return loading;
			}
			set
			{
				if (loading == value)
				{
					return;
				}
				loading = value;
				RaisePropertyChanged(() => Loading);
			}
		}

		private ObservableCollection<CategoryItem> visibleCategories;
		/// <summary>
		/// Never edited in place: applyUserQueryFilter swaps in a new ObservableCollection on each
		/// pass.
		/// </summary>
		public ObservableCollection<CategoryItem> Categories
		{
			get
			{
				return visibleCategories;
			}
			set
			{
				visibleCategories = value;
				RaisePropertyChanged(() => Categories);
			}
		}
        
        private string filterQuery = string.Empty;
        /// <summary>
        /// Changing the query re-filters availableCategories at once, before the change
        /// notification goes out.
        /// </summary>
        public string FilterQuery
        {
            get
            {
                return filterQuery;
            }
            set
            {
                if (filterQuery == value)
                {
                    return;
                }

                filterQuery = value;
                applyUserQueryFilter(availableCategories);
                RaisePropertyChanged(() => FilterQuery);
            }
        }
        
        /// <summary>
        /// allCategories holds every category left after type exclusion and translation;
        /// availableCategories is either that same list or its suggested subset, and it feeds the
        /// text filter.
        /// </summary>
        private List<CategoryItem> allCategories;
        private List<CategoryItem> availableCategories;

        private bool categChangeMode = false;
		/// <summary>
		/// True when the caller passed an ExpenseCacheKey; StartSafeAsync sets the backing field
		/// directly.
		/// </summary>
		public bool CategChangeMode
		{
			get { return categChangeMode; }
			set
			{
				if(categChangeMode == value)
					return;
				
				categChangeMode = value;
				RaisePropertyChanged(() => CategChangeMode);
			}
		}
        
        private bool showOnlySuggested = false;
		/// <summary>
		/// True when suggested IDs were given; onShowAll sets the field back to false without a
		/// notification.
		/// </summary>
		public bool ShowOnlySuggested
		{
			get { return showOnlySuggested; }
			set
			{
				if(showOnlySuggested == value)
					return;
				
				showOnlySuggested = value;
				RaisePropertyChanged(() => ShowOnlySuggested);
			}
		}

        #endregion

        #region Commands

        /// <summary>
        /// Expression-bodied, so every read of these properties builds a new MvxCommand.
        /// </summary>
        public virtual ICommand ItemSelected => new MvxCommand<CategoryItem>(onCategorySelected);
        public ICommand Add => new MvxCommand(onAdd);
        public ICommand ShowAll => new MvxCommand(onShowAll);

        #endregion

        #region Constructors and Init

        /// <summary>
        /// Turning Loading on here makes the first applyUserQueryFilter schedule the delayed clear
        /// and the message.
        /// </summary>
        public override void Prepare()
        {
            Loading = true;

            visibleCategories = null;
            allCategories = null;
            filterQuery = string.Empty;
            Title = appManager.Translate("EXPENSE_CATEGORY");
        }

        /// <summary>
        /// Order matters: names are translated inside loadCategories before applyUserQueryFilter
        /// compares against Name.
        /// </summary>
        protected override void StartSafeAsync()
        {
            categChangeMode = !string.IsNullOrEmpty(Param.ExpenseCacheKey);

            allCategories = loadCategories();
            availableCategories = applySuggestedFilter(allCategories);
            applyUserQueryFilter(availableCategories);
        }
        
        /// <summary>
        /// Example: suggested IDs [3, 7] with categories 1, 3, 5 gives [3] and ShowOnlySuggested
        /// true; a null or empty list returns the input list as it is.
        /// </summary>
        private List<CategoryItem> applySuggestedFilter(List<CategoryItem> categories)
        {
            var suggestedCategoryIDs = Param.SuggestedCategoryIDs ?? new List<int>();
            ShowOnlySuggested = suggestedCategoryIDs.Any();

            if (!showOnlySuggested)
            {
                return categories;
            }

            return categories.Where(c=> suggestedCategoryIDs.Contains(c.ID)).ToList();
        }

        /// <summary>
        /// translateCategoriesName changes the items inside the filtered list, so the copy from
        /// ToList holds the same objects with their names already set.
        /// </summary>
        private List<CategoryItem> loadCategories()
        {
            var categories = loadActivatedCategories();
            categories = excludeCategoryTypesIfNeeded(categories);
            translateCategoriesName(categories);

            return categories.ToList();
        }

        private void translateCategoriesName(IEnumerable<CategoryItem> categories)
        {
            foreach (var cat in categories)
            {
                cat.Name = appManager.Translate(cat.TradCode);
            }
        }

        /// <summary>
        /// The parameter is a JSON array of type strings, and "Detail" is always added to it.
        /// Example: "[\"Inter\"]" drops types "Inter" and "Detail"; a null parameter drops only
        /// "Detail". The type match is exact and case-sensitive.
        /// </summary>
        private IEnumerable<CategoryItem> excludeCategoryTypesIfNeeded(IEnumerable<CategoryItem> categories)
        {
            var excludedCategoryTypes = Param.ExcludedCategoryTypes != null ? JsonConvert.DeserializeObject<List<string>>(Param.ExcludedCategoryTypes) : new List<string>();
            excludedCategoryTypes.Add("Detail");

            return categories.Where(c => excludedCategoryTypes.All(t => t != c.Type)).ToList();
        }

        /// <summary>
        /// Projects into new CategoryItem objects with Name left unset for later translation; the
        /// query is lazy and gets enumerated by excludeCategoryTypesIfNeeded.
        /// </summary>
        private IEnumerable<CategoryItem> loadActivatedCategories()
        {
            var categories = categManager.GetCategories(Param.ReportTypeID, 0);

            return categories
                    .Where(c => c.Activated)
                    .Select(c => new CategoryItem
                    {
                        ID = c.ID,
                        Type = c.Type,
                        TradCode = c.TradCode,
                        IconGlyph = c.IconGlyph,
                        IconTextColor = c.IconTextColor,
                        IconBgColor = c.IconBgColor,
                    });
        }

        public override bool OnClosing()
        {
            return base.OnClosing();
        }

        #endregion
        #region Buisness Logic

        /// <summary>
        /// Upper-cases both sides, so the match ignores case, and an empty query keeps every item.
        /// Every item needs a non-null Name.
        /// </summary>
        private void applyUserQueryFilter(IEnumerable<CategoryItem> categories)
        {
            var subResult = categories.Where(c => c.Name.ToUpper().Contains(filterQuery.ToUpper()))
                                      .OrderBy(c=>c.Name);
            var viewedCategories = subResult.ToList();

            Categories = new ObservableCollection<CategoryItem>(viewedCategories);
            
            // Maintien du loading pour 500 ms de plus pour permettre à la liste de monter.
            if(Loading == true)
            {
                // Runs as a continuation; it clears Loading and publishes CategoryChooserMessage,
                // whose sender is the method-name string.
                Task.Delay(500).ContinueWith(task =>
                {
                    Loading = false;
                    messengerHub?.Publish(new CategoryChooserMessage("applyUserQueryFilter"));
                });
            }

        }

        #endregion

        #region Commands Impl

        /// <summary>
        /// Returns Ok when no cache key was passed and OkClosing when one was, echoing the key back
        /// so the caller can match it.
        /// </summary>
        private void onCategorySelected(CategoryItem item)
		{
            if (item.Type == "Inter")
            {
                UserDialogs.Instance.Alert(new AlertConfig
                {
                    OkText = appManager.Translate("OK"),
                    Message = CoreHelper.MobileStrings("EXPENSE_TIME_ONLY_WEB"),
                });
                return;
            }

            ReturnResult(new NavigationResult
            {
                Result = string.IsNullOrEmpty(Param.ExpenseCacheKey) ? ViewModelResult.Ok : ViewModelResult.OkClosing,
                CategoryID = item.ID,
                ExpenseCacheKey = Param.ExpenseCacheKey,
                CategoryType = item.Type
            });
        }

        private void onAdd()
        {
            // Joins the admin message, a blank line and a second string picked by whether the
            // user's role can define settings; it only alerts and returns no result.
            var message = CoreHelper.MobileStrings("CATEGORY_ADMIN_MESSAGE") + "\n" + "\n";
            if (connectedUser.UserRole.CanDefineSettings)
            {
                message += CoreHelper.MobileStrings("NOT_IMPLEMENTED");
            }
            else
            {
                message += appManager.Translate("AXE_VALUE_ADD_DISABLED");
            }

            UserDialogs.Instance.Alert(new AlertConfig
            {
                OkText = appManager.Translate("OK"),
                Message = message,
            });
        }

        /// <summary>
        /// Loading is still true when applyUserQueryFilter runs here, so that call also schedules
        /// its own 500 ms clear and message. The current FilterQuery is kept.
        /// </summary>
        private void onShowAll()
        {
            Loading = true;
            Task.Delay(250).ContinueWith(task =>
                                         {
                                             availableCategories = allCategories;
                                             showOnlySuggested = false;
                                             applyUserQueryFilter(availableCategories);
                                         
                                             Loading = false;
                                         });
        }
        
		#endregion
 
        /// <summary>
        /// ExcludedCategoryTypes is a JSON string array; SuggestedCategoryIDs may be null.
        /// </summary>
        public class NavigationParameter
        {
            public String messageId { get; set; }
            public int ReportTypeID { get; set; }
            public string ExpenseCacheKey { get; set; }
            public string ExcludedCategoryTypes { get; set; }
            public List<int> SuggestedCategoryIDs { get; set; }
        }
        
        public class NavigationResult
        {
            public int CategoryID { get; set; }
            public ViewModelResult Result { get; set; }
            public string ExpenseCacheKey { get; set; }
            public string CategoryType { get; set; }
        }

        /// <summary>
        /// Published after a filter pass that ran while Loading was true.
        /// </summary>
        public class CategoryChooserMessage : TinyMessageBase
        {
            public CategoryChooserMessage(Object sender) : base(sender) { }
        }
    }

    /// <summary>
    /// Name stays unset until translateCategoriesName fills it from TradCode.
    /// </summary>
    public class CategoryItem : obsarioModel
	{
        public int ID { get; set; }
        public string Type { get; set; }
        public string TradCode { get; set; }
        public string Name { get; set; }
        public string IconGlyph { get; set; }
        public string IconTextColor { get; set; }
        public string IconBgColor { get; set; }
	}
}
