/*
 * Lets a user enter, save or delete the advance payment request attached to an expense report, or,
 * in validation mode, propose an updated amount and comment for it. StartSafeAsync pulls the
 * stored request, the pending update and the currency from TempCache using keys in the navigation
 * parameter, then fills the bound fields. It then chooses editable mode (report status
 * EncoursRapport and not validation) or validation mode, and builds validation rules to match that
 * choice. The commands close the screen through ReturnResult; an Ok result carries the saved
 * amount, comment, date and currency id. Validation-mode saves go through the web API client,
 * editable-mode saves through the advance payment manager.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Acr.UserDialogs;
using obsario.Manager;
using obsario.Model;
using obsario.Mobile.Core.Helpers;
using obsario.Mobile.Core.Helpers.WebAppApiClient;
using obsario.Mobile.Core.ValidationRules;
using obsario.Model.Enum;
using obsario.Provider;
using obsario.Resources;
using MvvmCross.Commands;
using telveTor.MvvmCross.Validator;
using ZendaNoFramework;
using obsario.common.Helpers;

namespace obsario.Mobile.Core.ViewModels.Report
{
    public class ReportAdvancePaymentRequestViewModel : BaseViewModel<ReportAdvancePaymentRequestViewModel.NavigationParameter, ReportAdvancePaymentRequestViewModel.NavigationResult>
    {
        #region Dependences

        /// <summary>
        /// Static, so the injected value is shared by every instance of this view model.
        /// </summary>
        [InjectField]
        private static ConnectedUser connectedUser;

        [InjectField]
        private static IAppManager appManager;

        [InjectField]
        private static IAdvancePaymentManager advancePaymentManager;

        /// <summary>
        /// Used only when saving in validation mode.
        /// </summary>
        [InjectField]
        private AdvancePaymentApiClient advancePaymentApi;
        #endregion

        #region Navigation
        /// <summary>
        /// Passes the report context and the TempCache keys for the data this screen reads on
        /// start.
        /// </summary>
        public class NavigationParameter
        {
            public string messageId { get; set; }

            public int ExpenseReportID { get; set; }

            public long UserID { get; set; }

            /// <summary>
            /// Key read once by StartSafeAsync to pull the stored request.
            /// </summary>
            public string AdvancePaymentRequestCacheKey { get; set; }

            public string AdvancePaymentRequestUpdateCacheKey { get; set; }

            public string CurrencyCacheKey { get; set; }

            /// <summary>
            /// When true, the screen enters validation mode and Editable is forced to false.
            /// </summary>
            public bool IsValidation { get; set; }

            /// <summary>
            /// Decides Editable and is passed on to both save paths; the API call receives it cast
            /// to int.
            /// </summary>
            public StatusCode ActualReportStatus { get; set; }
        }

        public class NavigationResult
        {
            public ViewModelResult Result { get; set; }

            /// <summary>
            /// This and the following values are filled only on an Ok result from onSaveAsync.
            /// </summary>
            public decimal AdvanceRequestAmount { get; internal set; }

            public string AdvanceRequestComment { get; internal set; }

            public long? AdvanceRequestDeviseID { get; internal set; }

            public DateTime AdvanceRequestDate { get; internal set; }
        }
        #endregion

        #region Attributes
        private string amount;
        private string comment;
        private string amountUpdated;
        private string commentUpdated;
        private DeviseModel currency;
        private bool editable;
        private bool showValidationMode;
        /// <summary>
        /// Filled from TempCache in StartSafeAsync; the code reads it through ?. because it may be
        /// null.
        /// </summary>
        protected AdvancePaymentRequestDisplayModel advancePaymentRequest;
        protected AdvancePaymentRequestUpdateDisplayModel advancePaymentRequestUpdate;
        #endregion
        #region Commands
        /// <summary>
        /// Each read of this property builds a new command that wraps onSaveAsync.
        /// </summary>
        public ICommand Validate
        {
            get
            {
                return new MvxAsyncCommand(onSaveAsync);
            }
        }

        public ICommand Delete
        {
            get
            {
                return new MvxCommand(onDelete);
            }
        }

        public ICommand OnDisabledClick
        {
            get
            {
                return new MvxCommand(onDisabledClick);
            }
        }
        #endregion

        #region Properties
        public IValidationErrors AmountErrors { get; set; }

        public string Amount
        {

            get { return this.amount; }
            set
            {
                this.amount = value;
                RaisePropertyChanged(() => Amount);
            }
        }

        public IValidationErrors CommentErrors { get; set; }

        public string Comment
        {

            get { return this.comment; }
            set
            {
                this.comment = value;
                RaisePropertyChanged(() => Comment);
            }
        }

        public IValidationErrors AmountUpdatedErrors { get; set; }

        public string AmountUpdated
        {

            get { return this.amountUpdated; }
            set
            {
                this.amountUpdated = value;
                RaisePropertyChanged(() => AmountUpdated);
                // ShowValidationModeRejectMessage is derived from this value, so its binding is
                // refreshed as well.
                RaisePropertyChanged(() => ShowValidationModeRejectMessage);
            }
        }

        public IValidationErrors CommentUpdatedErrors { get; set; }

        public string CommentUpdated
        {

            get { return this.commentUpdated; }
            set
            {
                this.commentUpdated = value;
                RaisePropertyChanged(() => CommentUpdated);
            }
        }

        /// <summary>
        /// Has no setter; the value comes only from the cache in StartSafeAsync.
        /// </summary>
        public DeviseModel Currency
        {

            get { return this.currency; }
        }

        public bool Editable
        {
            get { return this.editable; }
            set
            {
                this.editable = value;
                RaisePropertyChanged(() => Editable);
            }
        }

        public bool ShowValidationMode
        {
            get { return this.showValidationMode; }
            set
            {
                this.showValidationMode = value;
                RaisePropertyChanged(() => ShowValidationMode);
                RaisePropertyChanged(() => ShowValidationModeRejectMessage);
            }
        }

        public bool ShowValidationModeRejectMessage
        {
            // True when the proposed amount parses to zero in validation mode, for example after
            // Delete sets AmountUpdated to "0".
            get { return ShowValidationMode && AmountUpdated.ToDecimal() == 0; }
        }

        public string AmountHint
        {
            get { return appManager.Translate("ADVANCE_PAYMENT_REQUEST_ADD_AMOUNT"); }
        }

        public string CommentHint
        {
            get { return appManager.Translate("ADVANCE_PAYMENT_REQUEST_ADD_COMMENT"); }
        }

        public string AmountUpdatedHint
        {
            get { return appManager.Translate("ADVANCE_PAYMENT_REQUEST_EDIT_AMOUNT"); }
        }

        public string CommentUpdatedHint
        {
            get { return appManager.Translate("ADVANCE_PAYMENT_REQUEST_EDIT_COMMENT"); }
        }

        public bool CanDelete
        {
            get
            {
                // Uses a lifted comparison, so a missing request gives false; a stored amount of 0
                // also gives false.
                return advancePaymentRequest?.Amount > 0;
            }
        }
        #endregion

        public override void Prepare()
        {
            // Makes property-change notifications run on the UI thread, since StartSafeAsync sets
            // bound properties.
            ShouldAlwaysRaiseInpcOnUserInterfaceThread(true);
            Title = obsarioApp.ADVANCE_PAYMENT_REQUEST;
        }

        protected override void StartSafeAsync()
        {
            advancePaymentRequest = TempCache.Pull<AdvancePaymentRequestDisplayModel>(Param.AdvancePaymentRequestCacheKey);

            advancePaymentRequestUpdate = TempCache.Pull<AdvancePaymentRequestUpdateDisplayModel>(Param.AdvancePaymentRequestUpdateCacheKey);

            currency = TempCache.Pull<DeviseModel>(Param.CurrencyCacheKey);

            Comment = advancePaymentRequest?.Comment;
            // If no request was cached, Amount becomes null rather than "0".
            Amount = advancePaymentRequest?.Amount.ToString();

            CommentUpdated = advancePaymentRequestUpdate?.UpdatedComment;
            AmountUpdated = advancePaymentRequestUpdate?.UpdatedAmount.ToString();

            ShowValidationMode = Param.IsValidation;

            // Editing is allowed only for a report still in EncoursRapport and never in validation
            // mode, so Editable and ShowValidationMode are never both true.
            Editable = Param.ActualReportStatus == StatusCode.EncoursRapport && !Param.IsValidation;

            // With no pending update, validation mode starts from "0", which shows the reject
            // message until the user enters an amount.
            if (ShowValidationMode && AmountUpdated == null)
            {
                AmountUpdated = "0";
            }

            // Must run after Editable and ShowValidationMode are set, because the rules chosen
            // depend on them.
            createValidationRules();

        }

        /// <summary>
        /// Editable mode requires a positive amount and a comment. Validation mode requires an
        /// updated amount of at least 0 (0 is allowed) and a comment. In any other mode no rules
        /// are added.
        /// </summary>
        private void createValidationRules()
        {
            if(Editable)
            {
                AddValidationFor(() => Amount)
                    .WithErrorProperty(() => AmountErrors)
                        .Required()
                        .Positive();

                AddValidationFor(() => Comment)
                    .WithErrorProperty(() => CommentErrors)
                        .Required();
            }
            else if (ShowValidationMode)
            {
                AddValidationFor(() => AmountUpdated)
                    .WithErrorProperty(() => AmountUpdatedErrors)
                        .Required()
                        .Min(0);

                AddValidationFor(() => CommentUpdated)
                    .WithErrorProperty(() => CommentUpdatedErrors)
                        .Required();
            }

            // Called in every mode, including when no rules were added.
            EnableValidation();
        }

        public override bool OnClosing()
        {
            // Closing the screen by other means reports Cancel to the caller.
            ReturnResult(new NavigationResult
            {
                Result = ViewModelResult.Cancel
            });

            return false;
        }

        private async Task onSaveAsync()
        {
            // On a read-only screen, Validate closes with a default result and saves nothing.
            if (!Editable && !ShowValidationMode)
            {
                ReturnResult(new NavigationResult());
                return;
            }

            // Enables validation again so the errors are evaluated before they are checked.
            EnableValidation();

            // With any real error the screen stays open so the error properties can show.
            if (AllErrors.HasAnyRealError())
            {
                return;
            }

            // The indeterminate progress dialog stays up until the using block ends, including
            // while the API call is awaited.
            using (UserDialogs.Instance.Progress(new ProgressDialogConfig { IsDeterministic = false, AutoShow = true, Title = string.Empty }))
            {
                // Checked before Editable, although the two modes never hold together.
                if (ShowValidationMode)
                {
                    // DeviseID falls back from the screen currency to the cached request's
                    // currency and then to the connected user's currency.
                    AdvancePaymentRequestModel advanceRequest = new AdvancePaymentRequestModel
                    {
                        AmountRequested = AmountUpdated.ToDecimal().Value,
                        RequestComment = CommentUpdated,
                        RequestUserID = connectedUser.ID,
                        RequestDate = DateTime.Now,
                        ExpenseReportID = Param.ExpenseReportID,
                        DeviseID = Currency?.ID ?? advancePaymentRequest?.DeviseID ?? connectedUser.DeviseID
                    };

                    // The update is sent to the server with the report status as an int.
                    await advancePaymentApi.SaveAdvancePaymentRequestUpdate(advanceRequest, (int)Param.ActualReportStatus);

                    ReturnResult(new NavigationResult
                    {
                        Result = ViewModelResult.Ok,
                        AdvanceRequestAmount = advanceRequest.AmountRequested,
                        AdvanceRequestComment = advanceRequest.RequestComment,
                        AdvanceRequestDate = advanceRequest.RequestDate,
                        AdvanceRequestDeviseID = advanceRequest.DeviseID
                    });

                    return;
                }

                if (Editable)
                {
                    AdvancePaymentRequestModel advanceRequest = new AdvancePaymentRequestModel
                    {
                        AmountRequested = Amount.ToDecimal().Value,
                        RequestComment = Comment,
                        RequestUserID = connectedUser.ID,
                        RequestDate = DateTime.Now,
                        ExpenseReportID = Param.ExpenseReportID,
                        DeviseID = Currency?.ID ?? advancePaymentRequest?.DeviseID ?? connectedUser.DeviseID
                    };

                    // Editable-mode saves go through the advance payment manager, not the API
                    // client.
                    advancePaymentManager.RequestAdvancePayment(advanceRequest, Param.ActualReportStatus);

                    ReturnResult(new NavigationResult
                    {
                        Result = ViewModelResult.Ok,
                        AdvanceRequestAmount = advanceRequest.AmountRequested,
                        AdvanceRequestComment = advanceRequest.RequestComment,
                        AdvanceRequestDate = advanceRequest.RequestDate,
                        AdvanceRequestDeviseID = advanceRequest.DeviseID
                    });
                }
            }
        }

        private void onDelete()
        {

            // Set back to 0
            if (ShowValidationMode)
            {
                AmountUpdated = "0";
                return;
            }

            // With nothing stored or no right to edit, the screen closes with a default result.
            if (!Editable || !CanDelete)
            {
                ReturnResult(new NavigationResult());
                return;
            }

            // The request is identified by its expense report ID, not by a request ID.
            advancePaymentManager.DeleteAdvancePaymentRequest(new ReportIDModel { ID = Param.ExpenseReportID });
            
            ReturnResult(new NavigationResult
            {
                Result = ViewModelResult.Delete
            });
        }

        /// <summary>
        /// An editable screen shows nothing. Otherwise a warning toast appears only if the message
        /// string is found and not empty.
        /// </summary>
        private void onDisabledClick()
        {
            if (Editable)
            {
                return;
            }

            string mess = CoreHelper.MobileStrings("ADVANCE_PAYMENT_REQUEST_DISABLED_MESSAGE");
            if (!string.IsNullOrEmpty(mess))
            {
                CoreHelper.ToastOBSARIOCustom(UserDialogs.Instance, new ToastConfig(mess)
                {
                    BackgroundColor = CoreHelper.FromHex(CoreHelper.ColorWarning),
                    Duration = ToastConfig.DefaultDuration
                });
            }

        }
    }

}
