/*
 * Runs the approval-list filter screen: six on/off toggles (comment, guests, client, project, cost
 * center, other analytics) grouped under one category. The toggles and their group are rebuilt on
 * the first start and whenever the connected user ID changes. On every start their values are
 * reloaded from AppSettings. On close, the screen works out whether any toggle differs from the
 * stored setting, saves all six, and returns that flag with Result set to Yes.
 */
using System;
using System.Net.Http;
using ZendaNoFramework;
using MvvmCross.Commands;
using obsario.Mobile.Core.Helpers;
using obsario.Model;
using obsario.Provider;
using obsario.Resources;
using telveTor.MvvmCross.Preference;
using telveTor.MvvmCross.Validator;
using ZXing;

namespace obsario.Mobile.Core.ViewModels.Validation
{
    public class ValidationExpenseListFilterViewModel : BaseViewModelWithResult<ValidationExpenseListFilterViewModel.NavigationResult>
    {
        public class NavigationResult
        {
            /// <summary>
            /// True when at least one toggle differs from its stored setting at the moment of
            /// closing.
            /// </summary>
            public bool FilterModified { get; set; }
            public ViewModelResult Result { get; set; }
        }


        /// <summary>
        /// Its ID decides, in StartSafeAsync, whether the toggles must be rebuilt.
        /// </summary>
        [InjectField]
        ConnectedUser connectedUser;

        public IMvxCommand OnClose { get { return new MvxCommand(this.onClose); } }

        public bool Initialized
        {
            get { return this.initialized; }
            set
            {
                // SetProperty stores the value and raises the change notification.
                this.SetProperty(ref this.initialized, value);
            }
        }

        /// <summary>
        /// ID of the user the current toggles were built for.
        /// </summary>
        private int currentUserID;
        private bool initialized;


        IMvxPreferenceGroup preferences;
        /// <summary>
        /// Exposes the group for binding; the field is replaced on each rebuild, so the returned
        /// object changes then.
        /// </summary>
        public IMvxPreferenceGroup Preferences => preferences;

        private MvxBooleanPreference comment;
        private MvxBooleanPreference guest;
        private MvxBooleanPreference client;
        private MvxBooleanPreference project;
        private MvxBooleanPreference costCenter;
        private MvxBooleanPreference otherAnalytics;


        public void Init()
        {
            // Writes the field directly, with no notification, so the next start always rebuilds.
            initialized = false;
            preferences= new MvxPreferenceGroup();
            Title = CoreHelper.MobileStrings(nameof(obsario.Resources.obsarioApp.APPROVAL_FILTERS));
        }



        protected override void StartSafeAsync()
        {
            // For example, the first start rebuilds because Initialized is false; a later start
            // with user 7 after user 5 rebuilds again, while the same user reuses the toggles.
            if (!Initialized || connectedUser.ID != currentUserID)
            {
                this.loadPreferences();
                this.currentUserID = connectedUser.ID;
                this.Initialized = true;
            }

            // Runs on every start, so the toggles show stored values even without a rebuild; it
            // needs the toggle objects created by loadPreferences.
            init();
        }







        private void loadPreferences()
        {
            // Drops the rules from any earlier build before new rules are added for the new toggle
            // objects.
            ClearAllValidation();

            MvxPreferenceCategory categoryApprovalFilters = new MvxPreferenceCategory { Title = CoreHelper.MobileStrings(nameof(obsario.Resources.obsarioApp.APPROVAL_FILTERS)) };
            // Each rebuild starts from a new group that holds only this category.
            this.preferences = new MvxPreferenceGroup();
            this.preferences.AddPreference(categoryApprovalFilters);


            this.comment = new MvxBooleanPreference { Title = obsarioApp.EXPENSE_COMMENT };
            this.guest = new MvxBooleanPreference { Title = obsarioApp.GUESTS };
            this.client = new MvxBooleanPreference { Title = obsarioApp.CLIENT };
            this.project = new MvxBooleanPreference { Title = obsarioApp.PROJECT };
            this.costCenter = new MvxBooleanPreference { Title = obsarioApp.COST_CENTER };
            this.otherAnalytics = new MvxBooleanPreference { Title = obsarioApp.OTHER_ANALYTICS };

            categoryApprovalFilters.AddPreference(this.comment);
            categoryApprovalFilters.AddPreference(this.guest);
            categoryApprovalFilters.AddPreference(this.client);
            categoryApprovalFilters.AddPreference(this.project);
            categoryApprovalFilters.AddPreference(this.costCenter);
            categoryApprovalFilters.AddPreference(this.otherAnalytics);



            // Registers a rule on each toggle's Value so it is tracked by the validation system.
            AddValidationFor(comment, vm => vm.Value);
            AddValidationFor(guest, vm => vm.Value);
            AddValidationFor(client, vm => vm.Value);
            AddValidationFor(project, vm => vm.Value);
            AddValidationFor(costCenter, vm => vm.Value);
            AddValidationFor(otherAnalytics, vm => vm.Value);

         
        }

        void init()
        {
            this.comment.Value = AppSettings.ApprovalFilterComment;
            this.guest.Value = AppSettings.ApprovalFilterGuests;
            this.client.Value = AppSettings.ApprovalFilterClient;
            this.project.Value = AppSettings.ApprovalFilterProject;
            this.costCenter.Value = AppSettings.ApprovalFilterCostCenter;
            this.otherAnalytics.Value = AppSettings.ApprovalFilterOtherAnalytics;
            // The change notifications are raised on the main thread so the bound UI refreshes.
            this.InvokeOnMainThread(() =>
            {
                this.RaiseAllPropertiesChanged();
            });


        }

        private void onClose()
        {
            // This must be worked out before saveSettings runs; after saving, the stored values
            // equal the toggles and the comparison would be false. A null toggle compares as
            // different, giving true.
            var nav = new NavigationResult()
            {
                FilterModified =comment?.Value != AppSettings.ApprovalFilterComment || guest?.Value != AppSettings.ApprovalFilterGuests || client?.Value != AppSettings.ApprovalFilterClient || project?.Value != AppSettings.ApprovalFilterProject || costCenter?.Value != AppSettings.ApprovalFilterCostCenter || otherAnalytics?.Value != AppSettings.ApprovalFilterOtherAnalytics,
                Result = ViewModelResult.Yes
            };

            try
            {
                this.saveSettings();
            }
            catch
            {

            }
            // Returned whatever the outcome of the save.
            this.ReturnResult(nav);
        }

        /// <summary>
        /// Sauvegarde la configuration
        /// </summary>
        void saveSettings()
        {
            // Errors while writing are caught here, logged and passed to the shared exception
            // handler.
            try
            {
                AppSettings.ApprovalFilterComment = this.comment.Value;
                AppSettings.ApprovalFilterGuests = this.guest.Value;
                AppSettings.ApprovalFilterClient = this.client.Value;
                AppSettings.ApprovalFilterProject = this.project.Value;
                AppSettings.ApprovalFilterCostCenter = this.costCenter.Value;
                AppSettings.ApprovalFilterOtherAnalytics = this.otherAnalytics.Value;
            }
            catch (Exception ex)
            {
                LogSelf();
                CoreHelper.HandleException(ex, true);
            }
        }



    }
}
