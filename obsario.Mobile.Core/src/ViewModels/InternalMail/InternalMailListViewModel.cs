/*
 * Loads the user's recent internal mail conversations and presents them as one flat list of day
 * headers followed by that day's conversation rows, newest first. Initialize fetches the
 * conversations from the API client, builds a bubble for each one through InternalMailHelper, and
 * then groups and orders them. Setting Conversations also refreshes the empty-state flag. When a
 * row is selected, its models are stored in TempCache under a fresh key, and only that key is
 * passed to the chat screen.
 */
using ZendaNoFramework;
using MvvmCross.Commands;
using MvvmCross.ViewModels;
using obsario.Manager;
using obsario.Model;
using obsario.Mobile.Core.Helpers;
using obsario.Mobile.Core.Helpers.WebAppApiClient;
using obsario.Mobile.Core.ViewModels;
using obsario.Provider;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;

namespace obsario.Mobile.Core.ViewModels.InternalMail
{
    public class InternalMailListViewModel : BaseViewModel
    {
        /// <summary>
        /// None of the injected fields below is assigned in this class; Initialize and ItemSelected
        /// read them directly.
        /// </summary>
        [InjectField]
        private ConnectedUser connectedUser;
        [InjectField]
        private IAppManager appManager;
        [InjectField]
        private ITranslationProvider tradProvider;
        [InjectField]
        private In2fContext context;

        [InjectField]
        private InternalMailApiClient internalMailApiClient;

        public bool showLoader = false;

        /// <summary>
        /// Base type for every list row, so one collection can mix headers and conversations; only
        /// bubbles get Model and ConversationModel set.
        /// </summary>
        public class ConversationItem
        {
            public InternalMailExpenseConversationsModel Model { get; set; }
            public InternalMailConversationDisplayModel ConversationModel { get; set; }
            public DateTime LastMessageDateTime { get; set; }
        }

        public class ConversationBubble : ConversationItem
        {
            public string ReportTitle { get; set; }
            public string LastMessageTime { get; set; }
            public string ExpenseTitle { get; set; }
            public string ExpenseClosureText { get; set; }

            /// <summary>
            /// The closure line is shown only when Summarize returned closure text, so a null
            /// result hides it.
            /// </summary>
            public bool ShowClosure => ExpenseClosureText != null;
        }

        public class ConversationDate : ConversationItem
        {
            public string DateDisplay { get; set; }
        }

        /// <summary>
        /// A new command is built on each read of this property.
        /// </summary>
        public virtual ICommand ItemSelected => new MvxCommand<ConversationItem>((ConversationItem s) =>
        {
            // Date headers carry no models, so selecting one does nothing.
            if (s is ConversationDate)
                return;

            var dcKey = context.NewGuid();
            // The tuple is stored under a new key, and only the key travels in the navigation
            // parameter; the chat screen must look the key up to get the models.
            TempCache.Push(dcKey, (
                s.Model,
                s.ConversationModel
            ));
            var parameters = new InternalMailChatViewModel.NavigationParameter()
            {
                ConversationKey = dcKey
            };
            ShowViewModel<InternalMailChatViewModel, InternalMailChatViewModel.NavigationParameter>(parameters);
        }, null);

        public bool ShowLoader
        {
            get { return showLoader; }
            set { showLoader = value; RaisePropertyChanged(() => ShowLoader); }
        }

        /// <summary>
        /// This is false while Conversations is still null, which keeps the no-result state hidden
        /// before the first load finishes.
        /// </summary>
        public bool ShowNoResult => Conversations != null && !Conversations.Any();

        private ObservableCollection<ConversationItem> conversations = null;

        public ObservableCollection<ConversationItem> Conversations
        {
            get { return conversations; }
            // ShowNoResult is derived from this collection, so it is raised here as well.
            set { conversations = value; RaisePropertyChanged(() => Conversations); RaisePropertyChanged(() => ShowNoResult); }
        }

        public async override Task Initialize()
        {
            var dateFormat = this.appManager.DateFormats.FirstOrDefault(d => d.ID == this.connectedUser.DateFormatID);

            this.Title = this.appManager.Translate("INTERNAL_MAIL");
            // ShowLoader is reset to false even if the request or summarizing throws.
            ShowLoader = true;

            try
            {
                var recentConversations = await internalMailApiClient.GetRecentConversations();

                var helper = new InternalMailHelper(this.connectedUser, this.tradProvider, this.appManager);

                // Each expense's conversations are flattened into bubbles and grouped by the
                // calendar day of their last message. The days are then ordered newest first.
                var results = recentConversations
                    .SelectMany(ec => ec.Conversations.Select(c =>
                    {
                        var exp = ec.Expense;
                        var messageDate = c.LastMessage.CreationDate;
                        (var txtExpenseClosure, var txtReport, var txtExpense) = helper.Summarize(c, exp, dateFormat);

                        return new ConversationBubble
                        {
                            Model = ec,
                            ConversationModel = c,
                            LastMessageDateTime = messageDate,
                            ReportTitle = txtReport,
                            LastMessageTime = messageDate.ToString("HH:mm"),
                            ExpenseTitle = txtExpense,
                            ExpenseClosureText = txtExpenseClosure
                        };
                    }))
                    .GroupBy(s => s.LastMessageDateTime.Date)
                    .OrderByDescending(g => g.Key)
                    .SelectMany(g =>
                    {
                        var date = new ConversationDate()
                        {
                            DateDisplay = helper.PresentDate(g.Key, dateFormat.FormatLong)
                        };
                        // Each day yields its header first and then its bubbles. The "HH:mm"
                        // strings are zero-padded 24-hour times, so they sort as text in time
                        // order: 14:30 comes before 09:05. Bubbles with the same minute keep their
                        // input order.
                        return Enumerable.Repeat<ConversationItem>(date, 1).Concat(g.OrderByDescending(s => s.LastMessageTime));
                    })
                    .ToList();

                this.Conversations = new ObservableCollection<ConversationItem>(results);
            }
            finally
            {
                ShowLoader = false;
            }
        }


        protected override void StartSafeAsync()
        {
            // Re-raising every property on the main thread makes bound views re-read their current
            // values.
            this.InvokeOnMainThread(() => { this.RaiseAllPropertiesChanged(); }, true);
        }
    }
}
