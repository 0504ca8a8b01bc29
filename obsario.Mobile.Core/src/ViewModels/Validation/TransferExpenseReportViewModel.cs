/*
 * Drives the screen that hands an expense report to another manager. The user opens a manager list
 * screen, whose result callback stores the chosen manager and a display name built from first and
 * last name. The user also types a reason, and the Transfer command checks both inputs before
 * sending the report id, manager ID and reason to the expense report API. Prepare must run first,
 * because it registers the Required rules that the transfer step turns on. On success the screen
 * returns Ok with the manager's name; cancelling returns Cancel without calling the API.
 */
using System;
using System.Linq.Expressions;
using System.Threading.Tasks;
using telveTor.MvvmCross.Validator;
using MvvmCross.Commands;
using ZendaNoFramework;
using obsario.Manager;

using obsario.Mobile.Core.Helpers.WebAppApiClient;
using obsario.Mobile.Core.Helpers;
using obsario.Resources;
using Acr.UserDialogs;
using obsario.Mobile.Core.ViewModels.Referentiels;
using obsario.Model;
using obsario.Model.Enum;

namespace obsario.Mobile.Core.ViewModels.Validation
{
    public class TransferExpenseReportViewModel : BaseViewModel<TransferExpenseReportViewModel.NavigationParameter, TransferExpenseReportViewModel.NavigationResult>
    {
        #region Sub-Classes

        public class TransferExpenseReportItem : MvxValidationViewModel
        {
            public TransferExpenseReportItem()
            {
              
            }
        }

        /// <summary>
        /// reportId is the report sent to the API, and ReportMasterType is only passed on to the
        /// manager list.
        /// </summary>
        public class NavigationParameter
        {
            public int reportId { get; set; }
            /// <summary>
            /// Master type of the property (EXPENSE or ODTA)
            /// </summary>
            public string ReportMasterType { get; set; }
}

        /// <summary>
        /// TransferUserName is set only on the Ok path, to the same "First Last" text shown for the
        /// selected manager.
        /// </summary>
        public class NavigationResult
        {
            /// <summary>
            /// Résultat de la vue
            /// </summary>
            /// <value>The result.</value>
            public ViewModelResult Result { get; set; }
            public String TransferUserName { get; set; }

        }


        #endregion

        #region Properties

        [InjectField]
        IAppManager appManager;


        /// <summary>
        /// Its Transfer call is the only server request this screen makes.
        /// </summary>
        [InjectField]
        ExpenseReportApiClient expenseReportApi;

        /// <summary>
        /// Gets or sets the selected manager.
        /// </summary>
        /// <value>The selected manager.</value>
        public UserModel SelectedManager { get; set; }

        /// <summary>
        /// Backing field for the name that the Required rule checks, so validation depends on this
        /// text rather than on SelectedManager.
        /// </summary>
        private string _selectedManagerName;
        public string SelectedManagerName { get { return _selectedManagerName; }
            set {
                _selectedManagerName = value;
                // The change notification updates the bound label and lets the Required rule see
                // the new value.
                RaisePropertyChanged(() => SelectedManagerName);
            } }
        private string _reason;
        public string Reason { get { return _reason; }
            set {
                _reason = value;
                RaisePropertyChanged(() => Reason);
            }
        }
        #endregion



        #region IValidationErrors

        /// <summary>
        /// Error holders filled by the rules registered in Prepare.
        /// </summary>
        public IValidationErrors ReasonErrors { get; set; }
        public IValidationErrors ManagerErrors { get; set; }

        #endregion


        #region Commands

        /// <summary>
        /// Gets the manager selection command.
        /// </summary>
        public IMvxCommand ManagerSelectionClick
        {
            // A new command is built each time the property is read.
            get { return new MvxCommand(onManagerSelectionClick); }
        }


        public IMvxCommand Transfer
        {
            // The async lambda awaits onTransfer, which handles API failures itself with a toast.
            get { return new MvxCommand(async () => { await this.onTransfer(); });  }
        }

        public System.Windows.Input.ICommand OnCancel {
            get { return new MvxCommand(this.onCancel); }
        }
        #endregion

        #region Ctor

        public TransferExpenseReportViewModel()
        {
        }

        #endregion

        #region BaseView

        /// <summary>
        /// Prepares the view model.
        /// </summary>
        public override void Prepare()
        {
            Title = appManager.Translate(nameof(MobileStrings.REPORT_TRANSFER_CHECKING));
            // Both rules are Required, so null or empty text fails; their errors appear once
            // EnableValidation runs in onTransfer.
            AddValidationFor<string>(() => Reason).WithErrorProperty(() => ReasonErrors).Required();
            AddValidationFor<string>(() => SelectedManagerName).WithErrorProperty(() => ManagerErrors).Required();
        }

        #endregion

        #region Private Methods


        private void onManagerSelectionClick()
        {
            // Forwards this screen's master type so the list is built for the same kind of report.
            var param = new ManagerListViewModel.NavigationParameter() { ReportMasterType = this.Param.ReportMasterType };

            // onManagerSelected runs with the list's result when that screen returns.
            ShowViewModelForResult<ManagerListViewModel, ManagerListViewModel.NavigationParameter, ManagerListViewModel.NavigationResult>(param, onManagerSelected);
        }


        private void onManagerSelected(ManagerListViewModel.NavigationResult result)
        {
            SelectedManager = result.Manager;
            // For example, first name "A" and last name "B" give "A B"; this string is later
            // returned as TransferUserName.
            SelectedManagerName = result.Manager.FirstName + " " + result.Manager.LastName;

        }


        /// <summary>
        /// Annule la saisie.
        /// </summary>
        private void onCancel()
        {
            // Closes the screen with Cancel only; nothing is sent to the server.
            this.ReturnResult(new NavigationResult()
            {
                Result = ViewModelResult.Cancel
            });
        }


        #endregion

        #region Public Methods

        public async Task onTransfer()
        {
            // Turns on the validation error display before the manual checks below, so the bound
            // fields also show their errors.
            this.EnableValidation();
            // Trimming makes a whitespace-only reason count as empty: "   " trims to "" and shows
            // the toast.
            if (string.IsNullOrEmpty(this.Reason?.Trim())) {

                UserDialogs.Instance.Toast(new ToastConfig(MobileStrings.TRANSFER_REASON_EMPTY)
                {
                    BackgroundColor = (System.Drawing.Color?)CoreHelper.FromHex(CoreHelper.ColorDanger),
                    Duration = ToastConfig.DefaultDuration
                });



                return;

            }

            // Checks the model rather than its name, because the API call needs
            // SelectedManager.ID.
            if (this.SelectedManager == null) {
                UserDialogs.Instance.Toast(new ToastConfig(MobileStrings.TRANSFER_MANAGER_EMPTY)
                {
                    BackgroundColor = (System.Drawing.Color?)CoreHelper.FromHex(CoreHelper.ColorDanger),
                    Duration = ToastConfig.DefaultDuration
                });
                return;
            }

            // The dialog stays up until the transfer call returns. If Transfer throws, the dialog is
            // closed, the error is shown and the screen stays open so the user can retry or cancel.
            var pDlg = UserDialogs.Instance.Progress(new ProgressDialogConfig() { AutoShow = true, IsDeterministic = false, Title = string.Empty });

            try
            {
                await this.expenseReportApi.Transfer(this.Param.reportId, SelectedManager.ID, this.Reason);
            }
            catch (Exception ex)
            {
                UserDialogs.Instance.Toast(new ToastConfig(ex.Message)
                {
                    BackgroundColor = (System.Drawing.Color?)CoreHelper.FromHex(CoreHelper.ColorDanger),
                    Duration = ToastConfig.DefaultDuration
                });
                // Leaving here keeps the screen open; the finally block still disposes the dialog
                // first.
                return;
            }
            finally
            {
                pDlg.Dispose();
            }
            // Reached only after Transfer completes without throwing.
            this.ReturnResult(new NavigationResult()
            {
                Result = ViewModelResult.Ok,
                TransferUserName=this.SelectedManagerName
            });










        }


        #endregion


    }
}
