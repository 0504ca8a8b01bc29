/*
 * Lets the user pick a currency and returns its ID with result Ok. Prepare creates the bound
 * collection. Start sets the title and loads the currency list on a background task: it marks each
 * currency the app manager reports as used, sorts the list by label, and then runs filter on the
 * main thread. Later query changes call filter directly, which refills the same Devises collection
 * with the matching entries sorted by label.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using ZendaNoFramework;
using MvvmCross.Commands;
using obsario.Manager;
using obsario.Model;

namespace obsario.Mobile.Core.ViewModels.Expense
{
    public  class CurrencyChooserViewModel : BaseViewModelWithResult<CurrencyChooserViewModel.NavigationResult>
	{
        [InjectField]
        private IAppManager appManager;
        
        /// <summary>
        /// _Devises is the bound collection, refilled in place by filter; devises is the full
        /// sorted list, and it stays null until the background load assigns it.
        /// </summary>
        private ObservableCollection<DeviseDisplayModel> _Devises;
        private List<DeviseDisplayModel> devises;
		public ObservableCollection<DeviseDisplayModel> Devises
		{
			get
			{
                return _Devises;
			}
			set
			{
				_Devises = value;
                RaisePropertyChanged(() => Devises);
			}
		}

        private string _FilterQuery = string.Empty;
        public string FilterQuery
        {
            get
            {
                return _FilterQuery;
            }
            set
            {
                if (_FilterQuery == value)
                {
                    return;
                }

                _FilterQuery = value;
                filter();
                RaisePropertyChanged(() => FilterQuery);
            }
        }

        /// <summary>
        /// Casts item.ID to int for the result; a new command is built on each read.
        /// </summary>
        public virtual ICommand ItemSelected => new MvxCommand<DeviseDisplayModel>((item) =>
                                                                     {
                                                                         ReturnResult(new NavigationResult
                                                                         {
                                                                             Result = ViewModelResult.Ok,
																			 CurrencyID = (int)item.ID,
                                                                         });
                                                                     });

		public override void Prepare()
		{
            // Created here so filter's Clear and Add always have a collection to work on.
            _Devises = new ObservableCollection<DeviseDisplayModel>();
		}

		public override void Start()
		{
			base.Start();

            _FilterQuery = string.Empty;
            Title = appManager.Translate("CURRENCIES");
            
            // Loading runs on a thread-pool thread, so the first filter() is sent back to the UI
            // thread.
            System.Threading.Tasks.Task.Run(() =>
            {
                // A currency counts as Used when any entry in this list has the same ID.
                var used = appManager.GetUsedDevise(true);
                devises = appManager.Devises.Select(d => new DeviseDisplayModel
                {
                    Code = d.Code,
                    CodeISO = d.CodeISO,
                    ID = d.ID,
                    Libelle = d.Libelle,
                    Sigle = d.Sigle,
                    UniqueID = d.UniqueID,
                    Used = used.Any(u => u.ID == d.ID),
                }).ToList();
                
                devises = devises.OrderBy(c => c.Libelle).ToList();
                InvokeOnMainThread(filter);
            });
		}

        private void filter()
        {
            // Matches the query, without regard to case, against label, symbol or code. Until the
            // background load has set devises, a query change here does nothing; the load applies it.
            if (devises == null)
            {
                return;
            }

            var matchingDevises = devises.Where(c => c.Libelle.ToUpper().Contains(_FilterQuery.ToUpper())
                                      || c.Sigle.ToUpper().Contains(_FilterQuery.ToUpper())
                                      || c.Code.ToUpper().Contains(_FilterQuery.ToUpper()));
            var sortedDevises = matchingDevises.OrderBy(c => c.Libelle);
            var filteredDevises = sortedDevises.ToList();

            // Refilling keeps the same instance the view is bound to; the property notification
            // afterwards also tells bindings that watch the property itself.
            Devises.Clear();
            foreach (var item in filteredDevises)
            {
                Devises.Add(item);
            }

            RaisePropertyChanged(() => Devises);
        }

        public class NavigationResult
        {
            public int CurrencyID { get; set; }
            public ViewModelResult Result { get; set; }
        }

        public class DeviseDisplayModel : DeviseModel
        {
            public bool Used { get; set; }
            
            /// <summary>
            /// Used currencies get one fixed hex colour and the rest get another, so the list can
            /// set them apart.
            /// </summary>
            public string BackgroundColor
            {
                get
                {
                    return Used ? "#55BC75" : "#666666";
                }
            }
		}
	}
}
