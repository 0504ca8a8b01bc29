using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Acr.UserDialogs;
using ZendaNoFramework;
using Humanizer;
using MvvmCross.Commands;
using obsario.Manager;
using obsario.Model;
using obsario.Mobile.Core.Helpers;
using obsario.Mobile.Core.Helpers.WebAppApiClient;
using obsario.Provider;
using obsario.Resources;

namespace obsario.Mobile.Core.ViewModels.Validation
{
    /// <summary>
    /// Screen where an approver refuses one expense of a report, gives a required reason and picks
    /// the open report it moves to, where ID 0 stands for a new report.
    /// </summary>
    public class ValidationExpenseRefusalViewModel : BaseViewModel<ValidationExpenseRefusalViewModel.NavigationParameter, ValidationExpenseRefusalViewModel.NavigationResult>
    {   
        [InjectField]
        protected IUserDialogs userDialogs;
        [InjectField]
        private IReportManager reportManager;
        [InjectField]
        private ConnectedUser connectedUser;
        [InjectField]
        private In2fContext context;
        [InjectField]
        private IAppManager appManager;
        [InjectField]
        private ExpenseApiClient expenseApi;
        [InjectField]
        private ExpenseReportApiClient expenseReportApi;
        
        private string _ExpenseToBeRefusedLabel;

        private string _ExpenseToBeSendLabel;
        
        private List<ExpenseReportDropdownDisplay> _AvailableReports;
        private ExpenseReportDropdownDisplay _AvailableReportSelected;

        private string _ExpenseRefusalReason;

        private List<ExpenseDisplayModel> allExpenses;
        public string ExpenseToBeRefusedLabel
        {
            get { return _ExpenseToBeRefusedLabel; }
            set
            {
                _ExpenseToBeRefusedLabel = value;
                RaisePropertyChanged(() => ExpenseToBeRefusedLabel);
            }
        }

        public string ExpenseToBeSendLabel
        {
            get { return _ExpenseToBeSendLabel; }
            set
            {
                _ExpenseToBeSendLabel = value;
                RaisePropertyChanged(() => ExpenseToBeSendLabel);
            }
        }

        public List<ExpenseReportDropdownDisplay> AvailableReports
        {
            get { return _AvailableReports; }
            set
            {
                _AvailableReports = value;
                RaisePropertyChanged(() => AvailableReports);
            }
        }
        
        public ExpenseReportDropdownDisplay AvailableReportSelected
        {
            get { return _AvailableReportSelected; }
            set
            {
                _AvailableReportSelected = value;
                RaisePropertyChanged(() => AvailableReportSelected);
                updateSendLabel();
            }
        }

        public string ExpenseRefusalReason
        {
            get { return _ExpenseRefusalReason; }
            set
            {
                _ExpenseRefusalReason = value;
                RaisePropertyChanged(() => ExpenseRefusalReason);
            }
        }

        public string ExpenseRefusalReasonPlaceholder => CoreHelper.MobileStrings("EXPENSE_REFUSAL_REASON_PLACEHOLDER");
        public string CancelIconButtonText => obsarioApp.CANCEL;

        public string SaveIconButtonText => obsarioApp.VALIDATE;

        /// <summary>
        /// True only when at least one entry has a real ID, so a list holding just the ID 0 "new
        /// report" entry, or an empty list, leaves the dropdown disabled.
        /// </summary>
        public bool IsAvailableReportsEnabled => _AvailableReports?.Count > 
            _AvailableReports?.Count(r => r.ID == 0);

        public ICommand Save => new MvxCommand(save);
        
        public ICommand CancelButton =>
            new MvxCommand(() =>
            {
                ReturnResult(new NavigationResult
                {
                    result = ViewModelResult.Cancel
                });
            });
        
        protected override void StartSafeAsync()
        {
            Title = CoreHelper.MobileStrings("EXPENSE_REFUSAL");
            // Written to the backing field without raising a change notice, which works only
            // because the view binds after start.
            _ExpenseToBeRefusedLabel = string.Format(CoreHelper.MobileStrings("EXPENSE_REFUSAL_EXPENSE_TO_BE_REFUSED"), Param.ExpenseName,
                Param.ExpenseAmount);
            
            // Blocks on the API call with .Result inside start-up; the list holds only open
            // reports of the same report type for the affected user.
            _AvailableReports = expenseReportApi.GetOpenElements(Param.AffectedUserId, "Reports", Param.ExpenseReportType.ID).Result
                .Select(r => new ExpenseReportDropdownDisplay(r, context, connectedUser)).ToList();

            // When the report type does not force an existing report, an ID 0 "add in new report"
            // entry goes first, so it becomes the default selection below.
            if (!Param.ExpenseReportType.ExpenseRefusalAddToExistingReport.GetValueOrDefault())
            {
                _AvailableReports.Insert(0, new ExpenseReportDropdownDisplay(
                    MobileStrings.EXPENSE_REFUSAL_ADD_IN_NEW_REPORT,
                    MobileStrings.EXPENSE_REFUSAL_SELECT_REPORT));
            }
            
            // With no entries at all the selection stays null, and updateSendLabel then leaves the
            // send label unset.
            if (_AvailableReports.Count>0)
            {
                _AvailableReportSelected = _AvailableReports[0];
            }
            
            updateSendLabel();

            // Pull takes the cached expense list under the key passed by the caller; save relies
            // on it holding the refused expense when it is template-created or per diem.
            allExpenses = TempCache.Pull<List<ExpenseDisplayModel>>(Param.CacheKey);
        }

        private void updateSendLabel()
        {
            if (_AvailableReportSelected == null)
            {
                return;
            }
            
            var newReportName = reportManager.GenerateRefusalReportName(Param.ExpenseReportType);
            // ID 0 is the "new report" entry, so the label shows the name the manager generates
            // for the refusal report instead of a selected report name.
            if (_AvailableReportSelected.ID==0)
            {
                _ExpenseToBeSendLabel = string.Format(CoreHelper.MobileStrings("EXPENSE_REFUSAL_EXPENSE_TO_BE_SEND"), newReportName);
            }
            else
            {
                var reportName = _AvailableReportSelected.Name;
                _ExpenseToBeSendLabel = string.Format(CoreHelper.MobileStrings("EXPENSE_REFUSAL_EXPENSE_TO_BE_SEND_EXISTING"), reportName);
            }

            RaisePropertyChanged(() => ExpenseToBeSendLabel);
        }
        
        private void save()
        {
            // Ignores taps before StartSafeAsync has filled the report list and the cached
            // expenses.
            if (!IsViewModelStarted)
            {
                return;
            }

            if (string.IsNullOrWhiteSpace(_ExpenseRefusalReason))
            {
                UserDialogs.Instance.Alert(new AlertConfig
                {
                    Title = appManager.Translate("VALIDATION_NOT_POSSIBLE"),
                    Message = appManager.Translate("EXPENSE_REFUSAL_REASON_REQUIRED"),
                    OkText = appManager.Translate("OK")
                });

                return;
            }
            
            // Sends 0 both for the "new report" entry and when nothing is selected, so the server
            // gets the same value in both cases.
            long reportId = _AvailableReportSelected is { ID: not 0 } ? _AvailableReportSelected.ID : 0;

            // Template-created and per-diem expenses belong to a group, so the user must confirm
            // the linked expenses before the refusal is sent.
            if (Param.CreatedFromTemplateExpenseId.HasValue || Param.IsPerdiem)
            {
                // First throws if the cached list lacks the expense being refused.
                var currentExpense = allExpenses.First(x => x.ID == Param.ExpenseId);
                var linkedExpenses = getLinkedExpenses(currentExpense);
                
                UserDialogs.Instance.Confirm(new ConfirmConfig
                {
                    CancelText = appManager.Translate("CANCEL"),
                    OkText = appManager.Translate("VALIDATE"),
                    Message = getLinkedExpensesMessage(linkedExpenses),
                    OnAction = (responseOk) =>
                    {
                        if (responseOk)
                        {
                            // Per diem sends the refused expense's own ID; a template-created
                            // expense sends the template expense ID, which is expected to refuse
                            // the whole group.
                            returnAndRefuseExpense(Param.IsPerdiem ? Param.ExpenseId : Param.CreatedFromTemplateExpenseId.Value,
                                reportId,
                                _ExpenseRefusalReason);
                        }
                    }
                });
            }
            else
            {
                // The call is not awaited, so save returns before the API finishes; a failure is
                // reported to the user by returnAndRefuseExpense.
                returnAndRefuseExpense(Param.ExpenseId, reportId, _ExpenseRefusalReason);
            }
        }

        /// <summary>
        /// Lists every other cached expense in the same group: the same source expense when
        /// CreatedFromExpenseID is set, otherwise the same per-diem ID, where two null per-diem IDs
        /// also count as equal.
        /// </summary>
        private List<ExpenseDisplayModel> getLinkedExpenses(ExpenseDisplayModel currentExpense)
        {
            if (currentExpense.ExpenseModel.CreatedFromExpenseID.HasValue)
            {
                return allExpenses.Where(expense => expense.ID != Param.ExpenseId &&
                                           expense.ExpenseModel.CreatedFromExpenseID == currentExpense.ExpenseModel.CreatedFromExpenseID).ToList();
            }
            return allExpenses.Where(expense => expense.ID != Param.ExpenseId &&
                                                expense.ExpensePerDiemID == currentExpense.ExpensePerDiemID).ToList();
        }

        private string getLinkedExpensesMessage(IEnumerable<ExpenseDisplayModel> linkedExpenses)
        {
            // The translated text must hold a {0} placeholder, which receives the block built
            // below.
            var message = appManager.Translate("EXPENSE_REFUSAL_EXPENSE_LINKED_CONFIRM");

            var expenses = new System.Text.StringBuilder();
            // A blank line on each side of the list of linked expenses, one "label amount" line
            // per expense; an empty list leaves just the blank lines.
            expenses.Append("\n" + "\n");
            foreach (var linkedExpense in linkedExpenses)
            {
                expenses.Append(linkedExpense.Line1);
                expenses.Append(' ');
                expenses.Append(context.FormatAmount(connectedUser, linkedExpense.AmountTTC, linkedExpense.Currency));
                expenses.Append("\n");
            }
            expenses.Append("\n");
        
            message = string.Format(message, expenses.ToString());
            return message;
        }

        private async Task returnAndRefuseExpense(long expenseId, long reportId, string refusalReason)
        {
            // The progress dialog stays up until the refusal call ends, and ReturnResult runs
            // inside it only when the call succeeds.
            try
            {
                using (userDialogs.Progress(new ProgressDialogConfig
                       {
                           Title = string.Empty,
                           AutoShow = true,
                           IsDeterministic = false
                       }))
                {
                    await expenseApi.RefuseExpense(expenseId, reportId, refusalReason);
                    
                    ReturnResult(new NavigationResult
                    {
                        result = ViewModelResult.Ok
                    });
                }
            }
            catch (Exception e)
            {
                userDialogs.Alert(new AlertConfig
                {
                    Message = e.Message,
                    OkText = appManager.Translate("OK")
                });
            }
        }

        public class NavigationParameter
        {
            public string ExpenseName { get; set; }
            public string ExpenseAmount { get; set; }
            public long ExpenseId { get; set; }
            public long? CreatedFromTemplateExpenseId { get; set; }
            public bool IsPerdiem { get; set; }
            public int AffectedUserId { get; set; }
            public string CacheKey { get; set; }
            public ExpenseReportTypeModel ExpenseReportType { get; set; }
        }

        public class NavigationResult
        {
            public ViewModelResult? result { get; set; }
        }
        
        /// <summary>
        /// Dropdown entry for a target report; ID 0 marks the "new report" choice made by the
        /// second constructor.
        /// </summary>
        public class ExpenseReportDropdownDisplay : ReportDisplayModel
        {
            public ExpenseReportDropdownDisplay(ReportDisplayModel report, In2fContext context, ConnectedUser connectedUser)
            {
                ID = report.ID; 
                // For example "Trip - 120.00 € (3)": name, formatted total and expense count.
                ReportDescriptionList = 
                    $"{report.Name} - "
                    + context.FormatAmount(connectedUser, report.AmountTTC, report.Currency) + $" ({report.ExpensesCount})";
                ReportDescription = ReportDescriptionList;
                Name = report.Name;
            }

            /// <summary>
            /// Name stays unset here, which is fine because updateSendLabel reads Name only when ID
            /// is not 0.
            /// </summary>
            public ExpenseReportDropdownDisplay(string reportDescriptionList, string reportDescription)
            {
                ID = 0;
                ReportDescription = reportDescription;
                ReportDescriptionList = reportDescriptionList;
            }
            
            public string ReportDescriptionList { get; set; }
            public string ReportDescription { get; set; }
        }
    }
}
