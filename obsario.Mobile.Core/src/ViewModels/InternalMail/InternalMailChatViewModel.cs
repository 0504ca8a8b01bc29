/*
 * Backs a chat screen for one internal mail conversation linked to an expense. Initialize pulls
 * the conversation from TempCache using the navigation key, builds the summary, loads avatars
 * (kept on the device), fetches the messages and flattens them into one list of day separators,
 * message bubbles and an optional closing note. Sending a comment adds its bubble at once, clears
 * the input and then posts it. If the post fails, tapping the bubble posts it again. Initialize
 * must run first, because it sets dateFormat, expenseID, internalMailID and meFaceBytes, which
 * sending relies on.
 */
using Acr.UserDialogs;
using ZendaNoFramework;
using MvvmCross.Commands;
using obsario.Manager;
using obsario.Model;
using obsario.Mobile.Core.Helpers;
using obsario.Mobile.Core.Helpers.WebAppApiClient;
using obsario.Mobile.Core.Services;
using obsario.Provider;
using obsario.Resources;
using obsario.Services;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;

namespace obsario.Mobile.Core.ViewModels.InternalMail
{
    public class InternalMailChatViewModel : BaseViewModel<InternalMailChatViewModel.NavigationParameter>
    {
        [InjectField]
        private ConnectedUser connectedUser;
        [InjectField]
        private IAppManager appManager;
        [InjectField]
        private ITranslationProvider tradProvider;
        [InjectField]
        private InternalMailApiClient internalMailApiClient;
        [InjectField]
        private DocumentApiClient documentApi;
        [InjectField]
        private IAvailableAccountService availableAccountService;
        [InjectField]
        private IFileSystemService fs;
        [InjectField]
        private In2fContext context;
        [InjectField]
        private IUserManager userManager;
        private long expenseID;
        private long internalMailID;

        /// <summary>
        /// Set only when availableAccountService reports a real user. When it is set, outgoing
        /// bubbles show this user's name and avatar instead of the connected user's.
        /// </summary>
        private UserModel realUser { get; set; }
        private byte[] realUserAvatar { get; set; }
        private static readonly string TimeFormat = "HH:mm";

        private DateFormatModel dateFormat;
        private byte[] meFaceBytes;

        private bool showLoader;
        /// <summary>
        /// ShowContent is derived from this flag, so both change notifications are raised.
        /// </summary>
        public bool ShowLoader
        {
            get => showLoader;
            set
            {
                showLoader = value;
                RaisePropertyChanged(() => ShowLoader);
                RaisePropertyChanged(() => ShowContent);
            }
        }

        private InternalMailListViewModel.ConversationBubble summary;
        public InternalMailListViewModel.ConversationBubble Summary
        {
            get => summary;
            set
            {
                summary = value;
                RaisePropertyChanged(() => Summary);
            }
        }

        private ObservableCollection<ChatItem> messages;
        public ObservableCollection<ChatItem> Messages
        {
            get => messages;
            set
            {
                messages = value;
                RaisePropertyChanged(() => Messages);
            }
        }

        private string comment;
        public string Comment
        {
            get => comment;
            set
            {
                comment = value;
                RaisePropertyChanged(() => Comment);
            }
        }

        public string CommentPlaceHolder => appManager.Translate(nameof(Dico.INTERNAL_MAIL_NEW_MESSAGE_PLACEHOLDER));

        /// <summary>
        /// Raised after the list is built and after each sent bubble is added.
        /// </summary>
        public event Action ScrollToBottom;
        /// <summary>
        /// Invoked with false once a comment is queued and with true after the server accepts it.
        /// </summary>
        public event Action<bool> ToggleComments;

        /// <summary>
        /// Each read creates a new command wrapping sendNewMessage; blank or whitespace comments
        /// are ignored there.
        /// </summary>
        public ICommand RequestNewComment => new MvxCommand(async () => await sendNewMessage());

        private async Task sendNewMessage()
        {
            // We need to generate a model for the API

            if (!string.IsNullOrWhiteSpace(Comment))
            {
                #region insertSeparatorDate
                var now = DateTime.Now;
                // The newest ChatMessage, ignoring date and close items. It is null when the list
                // holds no message.
                var lastMessage = Messages.OfType<ChatMessage>().OrderBy(m => m.MessageDate).LastOrDefault();

                // A separator is added when the last message is from another day or there is none,
                // since null never equals today's date. Example: last message yesterday at 23:50
                // and a comment sent today, so a new day bubble comes first.
                if (lastMessage?.MessageDate.Date != now.Date)
                {
                    // Built without a user or translation provider, because only PresentDate is
                    // used here.
                    var helper = new InternalMailHelper(null, null, appManager);
                    var newDateBubble = new ChatDate()
                    {
                        DateDisplay = helper.PresentDate(now, dateFormat.FormatLong)
                    };
                    Messages.Add(newDateBubble);
                }
                #endregion

                #region insertComment
                // The name and avatar are hidden when the previous bubble also belongs to the
                // connected user.
                var isConnectedUser = lastMessage?.IsConnectedUser ?? false;
                var message = new ChatMessage()
                {
                    MessageDate = now,
                    IsConnectedUser = true,
                    UserName = connectedUser.FirstName + " " + connectedUser.LastName,
                    Avatar = meFaceBytes,
                    Time = now.ToString(TimeFormat),
                    Text = Comment,
                    ShowUser = !isConnectedUser
                };
                // Under access sharing, the real user's avatar replaces meFaceBytes. The name
                // reads as that user "via" the connected user.
                if (realUser != null)
                {
                    message.Avatar = realUserAvatar;
                    message.UserName = realUser.DisplayName() + " " + appManager.Translate(nameof(Dico.VIA_ACCESS_SHARING)).Replace("{{username}}", connectedUser.DisplayName());
                }
                Messages.Add(message);
                Comment = string.Empty;
                ToggleComments?.Invoke(false);
                ScrollToBottom?.Invoke();
                #endregion

                #region postComment
                var model = toModel(message);
                // The retry handler is attached before the first attempt. It reuses the same model
                // and UniqueID, so every resend carries one GUID.
                message.ItemClickCallback += async () => await sendMessage(message, model);

                await sendMessage(message, model);
                #endregion
            }
        }

        private async Task sendMessage(ChatMessage message, InternalMailMessageModel model)
        {
            // Taps made while a post is in flight do nothing, which prevents duplicate sends.
            if (message.IsLoading) { return; }
            message.IsLoading = true;
            message.SendAgain = false;
            bool success;
            try
            {
                // A thrown exception is handled the same as a response whose Success is false.
                success = (await internalMailApiClient.SaveMessage(model)).Success;
            }
            catch (Exception e)
            {
                success = false;
                tracer.Error(e);
            }
            if (success)
            {
                // Success re-enables input and removes the retry handler, so later taps on the
                // bubble do nothing.
                ToggleComments?.Invoke(true);
                message.IsLoading = false;
                message.ClearClickCallback();
            }
            else
            {
                // Failure shows a danger-coloured toast and sets SendAgain, which hides the time
                // and marks the bubble for a retry tap.
                var toastConfig = new ToastConfig(ErrorMessages.CommunicationFailure)
                {
                    BackgroundColor = CoreHelper.FromHex(CoreHelper.ColorDanger),
                    Duration = ToastConfig.DefaultDuration
                };
                UserDialogs.Instance.Toast(toastConfig);
                message.SendAgain = true;
                message.IsLoading = false;
            }
        }

        /// <summary>
        /// ID and CurrentReportStepID are 0 for a new message. The long IDs are narrowed to int.
        /// RealUserID is null when no real user is active.
        /// </summary>
        private InternalMailMessageModel toModel(ChatMessage m) => new InternalMailMessageModel
        {
            ID = 0,
            InternalMailConversationID = (int)internalMailID,
            ExpenseID = (int)expenseID,
            CurrentReportStepID = 0,
            UniqueID = context.NewGuid(),
            CreationUserID = connectedUser.ID,
            CreationDate = m.MessageDate,
            Message = m.Text,
            Deleted = null,
            Sender = null,
            RealUserID = availableAccountService.GetRealUser()?.UserID
        };

        private bool showNoResult;
        public bool ShowNoResult
        {
            get => showNoResult;
            set
            {
                showNoResult = value;
                RaisePropertyChanged(() => ShowNoResult);
                RaisePropertyChanged(() => ShowContent);
            }
        }

        public override async Task Initialize()
        {
            ShowLoader = true;
            var helper = new InternalMailHelper(connectedUser, tradProvider, appManager);
            // cache
            dateFormat = appManager.DateFormats.FirstOrDefault(d => d.ID == connectedUser.DateFormatID);
            // The tuple stored under Param.ConversationKey is taken out of TempCache here.
            var (conversationData, conversation) = TempCache.Pull<(InternalMailExpenseConversationsModel conversationData, InternalMailConversationDisplayModel conversation)>(Param.ConversationKey);
            var expense = conversationData.Expense;
            expenseID = expense.ID;
            internalMailID = conversation.ID;
            // get summary data
            var (closureText, reportTitle, expenseTitle) = helper.Summarize(conversation, expense, dateFormat);
            Title = appManager.Translate(nameof(Dico.INTERNAL_MAIL));
            Summary = new InternalMailListViewModel.ConversationBubble
            {
                ExpenseTitle = expenseTitle, ReportTitle = reportTitle,
            };
            // get users faces
            await fillRealUserDataAsync();
            meFaceBytes = CoreHelper.GetAvatar(AppSettings.AvatarID)?.ToArray();
            // The conversation author's avatar is used for every bubble that is not the connected
            // user's, unless a real sender replaces it.
            byte[] otherFaceBytes = !string.IsNullOrEmpty(conversation.Author?.AvatarID) ? await downloadAvatarAsync(conversation.Author?.AvatarID) : null;
            // get conversation messages
            // read messages and format
            var messageList = await internalMailApiClient.GetConversationMessagesList(conversation.ID);
            if (messageList != null)
            {
                var messages = messageList.OrderBy(m => m.CreationDate).ToList();
                // Each message is paired with its predecessor by prepending null and zipping with
                // the same list. Example: [A,B,C] gives (null,A), (A,B), (B,C). Task.WhenAll lets
                // avatar downloads overlap and keeps the results in order. The results are grouped
                // by day, and each group is preceded by a ChatDate. Groups keep their first-seen
                // order, so with sorted input the days go up.
                var messageBubbleItems = (await Task.WhenAll((Enumerable.Repeat<InternalMailMessageModel>(null, 1).Concat(messages)).Zip(messages, (m1, m2) => new
                {
                    current = m2, previous = m1
                }).ToList().Select(async pair =>
                {
                    var m = pair.current;
                    var p = pair.previous;
                    // Two messages count as the same user when their Sender matches and either the
                    // current message has no RealSender or both have the same RealSender. The
                    // first message has a null predecessor, so it always shows its user.
                    var isSameUserAsPreviousMessage = p?.Sender.ID == m.Sender.ID && (m.RealSender == null || (p?.RealSender != null && p.RealSender.ID == m.RealSender.ID));
                    var isConnectedUser = m.Sender.ID == connectedUser.ID;

                    var avatar = isConnectedUser ? meFaceBytes : otherFaceBytes;
                    // For shared-access messages, the real sender's avatar replaces the default.
                    // If that user has no AvatarID, the avatar becomes null.
                    if(m.RealSender != null)
                    {
                       var real = userManager.GetUser((int)m.RealSender.ID);
                       if(real != null)
                       {
                            var realAvatarBytes = !string.IsNullOrEmpty(real.AvatarID) ? await downloadAvatarAsync(real.AvatarID) : null;
                            avatar = realAvatarBytes;
                       }
                    }
                    // MessageDate holds only the date, which is what the day grouping uses. The
                    // time of day goes into Time.
                    return new ChatMessage
                    {
                        MessageDate = m.CreationDate.Date,
                        UserName = getUserName(m),
                        Time = m.CreationDate.ToString(TimeFormat),
                        IsConnectedUser = isConnectedUser,
                        Text = m.Message,
                        Avatar = avatar,
                        ShowUser = !isSameUserAsPreviousMessage
                    };
                }))).GroupBy(m => m.MessageDate)
                .SelectMany(g => Enumerable.Repeat<ChatItem>(new ChatDate
                {
                    DateDisplay = helper.PresentDate(g.Key, dateFormat.FormatLong)
                }, 1).Concat(g)).ToList();
                // A non-empty closure text marks the conversation as closed and appends a closing
                // note as the last item.
                if (!string.IsNullOrEmpty(closureText))
                {
                    messageBubbleItems.Add(new ChatClose() { Text = closureText });
                    IsClosed = true;
                }
                Messages = new ObservableCollection<ChatItem>(messageBubbleItems);
                ScrollToBottom?.Invoke();
                ShowLoader = false;
            }
            else
            {
                // A null list leaves Messages unset and switches the screen to the no-result
                // state.
                ShowNoResult = true;
            }
            // Runs in both branches, so the loader is hidden whether or not messages arrived.
            ShowLoader = false;
        }

        /// <summary>
        /// Does nothing without a real user. The avatar is downloaded only once, while
        /// realUserAvatar is still null.
        /// </summary>
        private async Task fillRealUserDataAsync()
        {
            var real = availableAccountService.GetRealUser();
            if (real == null) { return; }
            realUser = userManager.GetUser(real.UserID);
            if (realUser != null && realUserAvatar == null && !string.IsNullOrEmpty(realUser.AvatarID))
            {
                realUserAvatar = await downloadAvatarAsync(realUser.AvatarID);
            }
        }

        /// <summary>
        /// With a RealSender, the real sender's full name comes first, followed by the translated
        /// VIA_ACCESS_SHARING text with {{username}} replaced by the sender's full name.
        /// </summary>
        private string getUserName(InternalMailMessageModel m)
        {
            var author = m.Sender.FirstName + " " + m.Sender.LastName;
            if (m.RealSender != null)
            {
                var realName = m.RealSender.FirstName + " " + m.RealSender.LastName;
                return realName + " " + appManager.Translate(nameof(Dico.VIA_ACCESS_SHARING)).Replace("{{username}}", author);
            }
            return author;
        }

        /// <summary>
        /// Avatars are cached as files named by their ID in the avatar directory. A cached file is
        /// read from disk; otherwise the document is downloaded and written there for the next
        /// call.
        /// </summary>
        private async Task<byte[]> downloadAvatarAsync(string id)
        {
            fs.MakeDir(CoreHelper.AvatarDirectory);
            var filesOnDevice = fs.GetFileListFromFolder(CoreHelper.AvatarDirectory);
            var path = CoreHelper.AvatarDirectory + "/" + id;
            byte[] faceBytes;
            if (filesOnDevice.Contains(id))
            {
                faceBytes = fs.Read(path);
            }
            else
            {
                faceBytes = await documentApi.GetDocument(id);
                fs.WriteFile(path, new System.IO.MemoryStream(faceBytes));
            }
            return faceBytes;
        }

        /// <summary>
        /// Re-raises every property change on the main thread so bindings pick up values set during
        /// Initialize.
        /// </summary>
        protected override void StartSafeAsync()
        {
            InvokeOnMainThread(() => RaiseAllPropertiesChanged());
        }

        /// <summary>
        /// Shared base for the three kinds of entry in Messages: day separators, message bubbles
        /// and the closing note.
        /// </summary>
        public abstract class ChatItem : obsarioModel
        {

        }

        public class ChatDate : ChatItem
        {
            public string DateDisplay { get; set; }
        }

        public class ChatMessage : ChatItem
        {
            public DateTime MessageDate { get; set; }
            public bool IsConnectedUser { get; set; }
            public string UserName { get; set; }
            public string RealUserName { get; set; }
            public byte[] Avatar { get; set; }
            public string Time { get; set; }
            public string Text { get; set; }
            public bool ShowUser { get; set; }

            private bool isLoading;
            public bool IsLoading
            {
                get => isLoading;
                set
                {
                    isLoading = value;
                    RaisePropertyChanged("IsLoading");
                    RaisePropertyChanged("ShowTime"); // derivated
                }
            }

            private bool sendAgain;
            public bool SendAgain
            {
                get => sendAgain;
                set
                {
                    sendAgain = value;
                    RaisePropertyChanged("SendAgain");
                    RaisePropertyChanged("ShowTime"); // derivated
                }
            }

            /// <summary>
            /// The time is hidden while the bubble is sending or waiting for a retry. Both setters
            /// raise ShowTime for this reason.
            /// </summary>
            public bool ShowTime => !IsLoading && !SendAgain;

            public event Action ItemClickCallback;
            /// <summary>
            /// Drops every subscribed retry handler at once.
            /// </summary>
            internal void ClearClickCallback()
            {
                ItemClickCallback = null;
            }
            /// <summary>
            /// A tap runs whatever retry handler is attached. After success none is attached, so a
            /// tap has no effect.
            /// </summary>
            public IMvxCommand OnClick => new MvxCommand(() => ItemClickCallback?.Invoke());
        }

        public class ChatClose : ChatItem
        {
            public string Text { get; set; }
        }

        private bool isClosed;
        /// <summary>
        /// True only when the loader is off and no empty-result state is shown.
        /// </summary>
        public bool ShowContent => ShowLoader == false && ShowNoResult == false;

        public bool IsClosed
        {
            get => isClosed;
            set
            {
                isClosed = value;
                RaisePropertyChanged(() => IsClosed);
            }
        }

        public class NavigationParameter
        {
            /// <summary>
            /// The TempCache key that Initialize uses to pull the conversation data.
            /// </summary>
            public string ConversationKey { get; set; }
        }
    }
}
