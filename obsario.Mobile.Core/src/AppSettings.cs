/*
 * Persists the app's per-device settings as typed static properties over the platform key-value
 * store that MAUI exposes as Preferences.Default. Each setting is a string key constant paired
 * with a default. Its property reads with Get(key, default) and writes with Set(key, value), so an
 * absent key reads back as its default and nothing is stored by reading. Every property except
 * GalratixID first passes its key through getRealKey. That method keeps a key already stored under
 * its exact spelling and otherwise switches to the lowercase form. The class holds no state of its
 * own: the store is shared by all callers, and no call order is required.
 */
using System;
using Microsoft.Maui.Storage;

namespace obsario.Mobile.Core
{
    /// <summary>
    /// Only static members exist, so settings are reached through the class name, and an instance
    /// of it has nothing of its own to hold.
    /// </summary>
    public class AppSettings
    {

        /// <summary>
        /// Each key string is the identity of a stored value. Renaming one leaves earlier values
        /// unreachable under the new name, and reads fall back to the paired default until
        /// something is written again.
        /// </summary>
        const string _userID = "_userID";
        /// <summary>
        /// A paired default is what the property returns while its key is absent. Reading does not
        /// store it, so ContainsKey stays false for that key until a setter runs.
        /// </summary>
        static readonly int _userIDDefault = 0;

        const string _authToken = "_authToken";
        /// <summary>
        /// An empty string, not null, is returned before any token has been stored.
        /// </summary>
        static readonly string _authTokenDefault = string.Empty;

        const string _authTokenExpirationDatev2 = "_authTokenExpirationDatev2";
        /// <summary>
        /// default(DateTime) is DateTime.MinValue, so an expiration that was never written reads as
        /// the earliest representable time and compares earlier than any real timestamp.
        /// </summary>
        static readonly DateTime _authTokenExpirationDatev2Default = default(DateTime);

        const string _authUsingOidc = "_authUsingOidc";
        static readonly bool _authUsingOidcDefault = false;

        const string _isTutoReportsWelcomeShown = "_isTutoReportsWelcomeShown";
        /// <summary>
        /// Tutorial and prompt flags like this one start false, meaning not yet shown, until a
        /// caller writes true; nothing in this class sets them back.
        /// </summary>
        static readonly bool _isTutoReportsWelcomeShownDefault = false;

        const string _isTutoFirstExpenseShown = "_isTutoFirstExpenseShown";
        static readonly bool _isTutoFirstExpenseShownDefault = false;

        const string _isTutoThirdExpenseShown = "_isTutoThirdExpenseShown";
        static readonly bool _isTutoThirdExpenseShownDefault = false;

        const string _isPleaseCommentShown = "_isPleaseCommentShown";
        static readonly bool _isPleaseCommentShownDefault = false;

        const string _isTutoOcrDoneShown = "_isTutoOcrDoneShown";
        static readonly bool _isTutoOcrDoneShownDefault = false;

        const string _theme = "_theme";
        /// <summary>
        /// Theme reads the text "Orange" until it is set. It is a plain string, so any value a
        /// caller writes is returned as is, with no check against a known list.
        /// </summary>
        static readonly string _themeDefault = "Orange";

        const string _lastSyncv2 = "_lastSyncv2";
        /// <summary>
        /// LastSyncv2 reads DateTime.MinValue until the first write. Subtracting it from the
        /// current time on a fresh install therefore gives a very large span.
        /// </summary>
        static readonly DateTime _lastSyncv2Default = default(DateTime);

        const string _expenseCount = "_expenseCount";
        static readonly int _expenseCountDefault = 0;

        const string _isSyncRequired = "_isSyncRequired";
        static readonly bool _isSyncRequiredDefault = false;

        const string _gcmRegistered = "_gcmRegistered";
        static readonly bool _gcmRegisteredDefault = false;

        const string _autoSyncEnabled = "_autoSyncEnabled";
        /// <summary>
        /// This is one of six settings whose default is true: AutoSyncEnabled reads true on a fresh
        /// install until a caller writes false.
        /// </summary>
        static readonly bool _autoSyncEnabledDefault = true;

        const string _logSyncTime = "_logSyncTime";
        static readonly bool _logSyncTimeDefault = false;

        const string _devSettings = "_devSettings";
        static readonly bool _devSettingsDefault = false;

        const string _syncTimeout = "_syncTimeout";
        /// <summary>
        /// 15 is returned until a value is stored. The value is a bare int, and whoever reads it
        /// decides its unit.
        /// </summary>
        static readonly int _syncTimeoutDefault = 15;

        const string _ocrEnabled = "_ocrEnabled";
        static readonly bool _ocrEnabledDefault = false;

        const string _isOcrEnabledSet = "_isOcrEnabledSet";
        /// <summary>
        /// This flag, _isNewOcrEnabledSet and _ocrEnabled are three separate keys; the class keeps
        /// no link between their values.
        /// </summary>
        static readonly bool _isOcrEnabledSetDefault = false;

        const string _isNewOcrEnabledSet = "_isNewOcrEnabledSet";
        static readonly bool _isNewOcrEnabledSetDefault = false;

        const string _ocrProcessDescription = "_ocrProcessDescription";
        /// <summary>
        /// The default is the text "No", not a bool, so readers compare strings to interpret it.
        /// </summary>
        static readonly string _ocrProcessDescriptionDefault = "No";



        const string _themeOverlayEnabled = "_themeOverlayEnabled";
        static readonly bool _themeOverlayEnabledDefault = false;

        const string _ocrCloudEnabled = "_ocrCloudEnabled";
        /// <summary>
        /// This defaults to true while OcrEnabled defaults to false, so on a fresh install
        /// OcrCloudEnabled reads true even though OcrEnabled reads false.
        /// </summary>
        static readonly bool _ocrCloudEnabledDefault = true;

        const string _ocrOfflineChangeToCloud = "_ocrOfflineChangeToCloud";
        static readonly bool _ocrOfflineChangeToCloudDefault = false;

        const string _ocrDisplayResultInExpense = "_ocrDisplayResultInExpense";
        static readonly bool _ocrDisplayResultInExpenseDefault = false;

        const string _ocrFailureCount = "_ocrFailureCount";
        /// <summary>
        /// The counter starts at 0 and only changes when a caller writes a new number.
        /// </summary>
        static readonly int _ocrFailureCountDefault = 0;

        const string _ocrBadNetworkShown = "_ocrBadNetworkShown";
        static readonly bool _ocrBadNetworkShownDefault = false;

        const string _isOcrHintStadardExpenseShown = "_isOcrHintStadardExpenseShown";
        static readonly bool _isOcrHintStadardExpenseShownDefault = false;

        const string _serverUrl = "_serverUrl";
        /// <summary>
        /// An empty string is returned until an address is stored. Nothing here checks that a
        /// stored value is a well-formed URL.
        /// </summary>
        static readonly string _serverUrlDefault = string.Empty;

        const string _availableAccounts = "_availableAccounts";
        /// <summary>
        /// This setting is stored as one string; any list structure inside it is encoded and
        /// decoded by callers. The empty default stands for nothing stored.
        /// </summary>
        static readonly string _availableAccountsDefault = string.Empty;

        const string _dateUpdateAvailableLastShownv2 = "_dateUpdateAvailableLastShownv2";
        /// <summary>
        /// This reads DateTime.MinValue until first written, which compares earlier than any time
        /// it is later checked against.
        /// </summary>
        static readonly DateTime _dateUpdateAvailableLastShownv2Default = default(DateTime);

        const string _isTutoExpensePendingsShow = "_isTutoExpensePendingsShow";
        static readonly bool _isTutoExpensePendingsShowDefault = false;

        const string _isPleaseComment7Shown = "_isPleaseComment7Shown";
        static readonly bool _isPleaseComment7ShownDefault = false;

        const string _isPleaseComment30Shown = "_isPleaseComment30Shown";
        static readonly bool _isPleaseComment30ShownDefault = false;

        const string _isPleaseComment90Shown = "_isPleaseComment90Shown";
        static readonly bool _isPleaseComment90ShownDefault = false;

        const string _isTutoAdvancePaymentShow = "_isTutoAdvancePaymentShow";
        static readonly bool _isTutoAdvancePaymentShowDefault = false;

        const string _isTutoNotificationOptinsTabShown = "_isTutoNotificationOptinsTabShown";
        static readonly bool _isTutoNotificationOptinsTabShownDefault = false;

        const string _tenLatestPlaceSearches = "_tenLatestPlaceSearches";
        /// <summary>
        /// Like AvailableAccounts, this is a single string whose internal format belongs to
        /// callers. Nothing here limits its length or its number of entries.
        /// </summary>
        static readonly string _tenLatestPlaceSearchesDefault = string.Empty;

        const string _reportListFilter = "_reportListFilter";
        /// <summary>
        /// This reads the text "ALL" until a caller stores another filter value; no set of allowed
        /// values is enforced.
        /// </summary>
        static readonly string _reportListFilterDefault = "ALL";

        const string _approvalFilterComment = "_approvalFilterComment";
        static readonly bool _approvalFilterCommentDefault = false;

        const string _approvalFilterGuests = "_approvalFilterGuests";
        /// <summary>
        /// The approval filter defaults differ: Guests, Client and Project start true, while
        /// Comment, CostCenter and OtherAnalytics start false.
        /// </summary>
        static readonly bool _approvalFilterGuestsDefault = true;

        const string _approvalFilterClient = "_approvalFilterClient";
        static readonly bool _approvalFilterClientDefault = true;

        const string _approvalFilterProject = "_approvalFilterProject";
        static readonly bool _approvalFilterProjectDefault = true;

        const string _approvalFilterCostCenter = "_approvalFilterCostCenter";
        static readonly bool _approvalFilterCostCenterDefault = false;

        const string _approvalFilterOtherAnalytics = "_approvalFilterOtherAnalytics";
        static readonly bool _approvalFilterOtherAnalyticsDefault = false;

        const string _avatarID = "_avatarID";
        static readonly string _avatarIDDefault = string.Empty;

        const string _avatarUpdateDatev2 = "_avatarUpdateDatev2";
        static readonly DateTime _avatarUpdateDatev2Default = default(DateTime);

        const string _isVolumeMeasureUnitInitialized = "_isVolumeMeasureUnitInitialized";
        static readonly bool _isVolumeMeasureUnitInitializedDefault = false;

        const string _isForcedInitialSyncDone = "_isForcedInitialSyncDone";
        static readonly bool _isForcedInitialSyncDoneDefault = false;

        const string _isFirstPermissionRequest = "_isFirstPermissionRequest";
        /// <summary>
        /// This starts true and stays true until a caller writes false, so the first read on a
        /// fresh install reports a first request.
        /// </summary>
        static readonly bool _isFirstPermissionRequestDefault = true;

        const string _realUserID = "_realUserID";
        static readonly int _realUserIDDefault = 0;

        /// <summary>
        /// _galratixID has no paired default. GalratixID treats a missing or empty stored string as
        /// null, and it uses this key exactly as spelled, without getRealKey.
        /// </summary>
        const string _galratixID = "_galratixID";

        /// <summary>
        /// This is re-evaluated on every access and returns MAUI's shared default preferences
        /// store. All properties go through it, so a value written by one caller is visible to
        /// every later reader of the same key.
        /// </summary>
        private static IPreferences _settings => Preferences.Default;

        /// <summary>
        ///     This method allow to set a key with the first letter to uppercase.
        ///     This key is old design.
        ///     Else we set key lowercase
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        private static string getRealKey(string key)
        {
            // ContainsKey checks the exact spelling. A value already stored under the mixed-case
            // constant is therefore still read and overwritten in place: if "_userID" exists,
            // UserID keeps using "_userID".
            if (_settings.ContainsKey(key))
                return key;

            // Otherwise the lowercase form is used for both reads and writes; for example
            // "_authToken" becomes "_authtoken". Once a value is written there, later calls keep
            // choosing it as long as the mixed-case key stays absent. If both spellings exist, the
            // mixed-case one wins and the lowercase value is ignored.
            return key.ToLower();
        }

        public static int UserID
        {
            get
            {
                // Each read makes two store lookups: ContainsKey inside getRealKey, then Get. An
                // absent key yields 0, and nothing is written.
                return _settings.Get(getRealKey(_userID), _userIDDefault);
            }

            set
            {
                // The setter resolves the key the same way as the getter, so a read right after a
                // write sees the new value under whichever spelling was chosen.
                _settings.Set(getRealKey(_userID), value);
            }
        }

        public static string AuthToken
        {
            get
            {
                // The token and its expiration are independent keys. This getter returns the
                // stored text without looking at AuthTokenExpirationDatev2.
                return _settings.Get(getRealKey(_authToken), _authTokenDefault);
            }

            set
            {
                // Writing updates only the token; its expiration has to be written separately
                // through AuthTokenExpirationDatev2.
                _settings.Set(getRealKey(_authToken), value);
            }
        }

        public static DateTime AuthTokenExpirationDatev2
        {
            get
            {
                // The DateTime goes through Preferences' own DateTime overloads, so the value
                // comes back as a DateTime rather than text.
                return _settings.Get(getRealKey(_authTokenExpirationDatev2), _authTokenExpirationDatev2Default);
            }

            set
            {
                _settings.Set(getRealKey(_authTokenExpirationDatev2), value);
            }
        }

        public static bool AuthUsingOidc
        {
            get
            {
                // This reads false until set; the flag is stored on its own and nothing here ties
                // it to AuthToken.
                return _settings.Get(getRealKey(_authUsingOidc), _authUsingOidcDefault);
            }

            set
            {
                _settings.Set(getRealKey(_authUsingOidc), value);
            }
        }

        public static bool IsTutoReportsWelcomeShown
        {
            get
            {
                return _settings.Get(getRealKey(_isTutoReportsWelcomeShown), _isTutoReportsWelcomeShownDefault);
            }

            set
            {
                _settings.Set(getRealKey(_isTutoReportsWelcomeShown), value);
            }
        }

        public static bool IsTutoFirstExpenseShown
        {
            get
            {
                return _settings.Get(getRealKey(_isTutoFirstExpenseShown), _isTutoFirstExpenseShownDefault);
            }

            set
            {
                _settings.Set(getRealKey(_isTutoFirstExpenseShown), value);
            }
        }

        public static bool IsTutoThirdExpenseShown
        {
            get
            {
                return _settings.Get(getRealKey(_isTutoThirdExpenseShown), _isTutoThirdExpenseShownDefault);
            }

            set
            {
                _settings.Set(getRealKey(_isTutoThirdExpenseShown), value);
            }
        }

        public static bool IsPleaseCommentShown
        {
            get
            {
                return _settings.Get(getRealKey(_isPleaseCommentShown), _isPleaseCommentShownDefault);
            }

            set
            {
                _settings.Set(getRealKey(_isPleaseCommentShown), value);
            }
        }

        public static bool IsTutoOcrDoneShown
        {
            get
            {
                return _settings.Get(getRealKey(_isTutoOcrDoneShown), _isTutoOcrDoneShownDefault);
            }

            set
            {
                _settings.Set(getRealKey(_isTutoOcrDoneShown), value);
            }
        }

        public static string Theme
        {
            get
            {
                return _settings.Get(getRealKey(_theme), _themeDefault);
            }

            set
            {
                _settings.Set(getRealKey(_theme), value);
            }
        }

        public static DateTime LastSyncv2
        {
            get
            {
                return _settings.Get(getRealKey(_lastSyncv2), _lastSyncv2Default);
            }

            set
            {
                _settings.Set(getRealKey(_lastSyncv2), value);
            }
        }

        public static int ExpenseCount
        {
            get
            {
                // There is no increment helper. A caller adds to the count by reading it and
                // writing the sum back, for example reading 2 and then setting 3.
                return _settings.Get(getRealKey(_expenseCount), _expenseCountDefault);
            }

            set
            {
                _settings.Set(getRealKey(_expenseCount), value);
            }
        }

        public static bool IsSyncRequired
        {
            get
            {
                // This flag stays at whatever was last written; nothing in this class clears it
                // after a sync.
                return _settings.Get(getRealKey(_isSyncRequired), _isSyncRequiredDefault);
            }

            set
            {
                _settings.Set(getRealKey(_isSyncRequired), value);
            }
        }

        public static bool GcmRegistered
        {
            get
            {
                return _settings.Get(getRealKey(_gcmRegistered), _gcmRegisteredDefault);
            }

            set
            {
                _settings.Set(getRealKey(_gcmRegistered), value);
            }
        }

        public static bool AutoSyncEnabled
        {
            get
            {
                return _settings.Get(getRealKey(_autoSyncEnabled), _autoSyncEnabledDefault);
            }

            set
            {
                _settings.Set(getRealKey(_autoSyncEnabled), value);
            }
        }

        public static bool LogSyncTime
        {
            get
            {
                return _settings.Get(getRealKey(_logSyncTime), _logSyncTimeDefault);
            }

            set
            {
                _settings.Set(getRealKey(_logSyncTime), value);
            }
        }

        public static bool DevSettings
        {
            get
            {
                return _settings.Get(getRealKey(_devSettings), _devSettingsDefault);
            }

            set
            {
                _settings.Set(getRealKey(_devSettings), value);
            }
        }

        public static int SyncTimeout
        {
            get
            {
                // A stored value is returned unchanged, including 0 or a negative number, because
                // no range is checked.
                return _settings.Get(getRealKey(_syncTimeout), _syncTimeoutDefault);
            }

            set
            {
                _settings.Set(getRealKey(_syncTimeout), value);
            }
        }

        public static bool OcrEnabled
        {
            get
            {
                // Reading this setting does not consult IsOcrEnabledSet or IsNewOcrEnabledSet;
                // each of the three is answered from its own key.
                return _settings.Get(getRealKey(_ocrEnabled), _ocrEnabledDefault);
            }

            set
            {
                _settings.Set(getRealKey(_ocrEnabled), value);
            }
        }

        public static bool IsOcrEnabledSet
        {
            get
            {
                return _settings.Get(getRealKey(_isOcrEnabledSet), _isOcrEnabledSetDefault);
            }

            set
            {
                _settings.Set(getRealKey(_isOcrEnabledSet), value);
            }
        }

        public static bool IsNewOcrEnabledSet
        {
            get
            {
                return _settings.Get(getRealKey(_isNewOcrEnabledSet), _isNewOcrEnabledSetDefault);
            }

            set
            {
                _settings.Set(getRealKey(_isNewOcrEnabledSet), value);
            }
        }

        public static string OcrProcessDescription
        {
            get
            {
                // The stored text is returned without any conversion to a bool or an enum.
                return _settings.Get(getRealKey(_ocrProcessDescription), _ocrProcessDescriptionDefault);
            }

            set
            {
                _settings.Set(getRealKey(_ocrProcessDescription), value);
            }
        }

        public static bool ThemeOverlayEnabled
        {
            get
            {
                return _settings.Get(getRealKey(_themeOverlayEnabled), _themeOverlayEnabledDefault);
            }

            set
            {
                _settings.Set(getRealKey(_themeOverlayEnabled), value);
            }
        }

        public static bool OcrCloudEnabled
        {
            get
            {
                return _settings.Get(getRealKey(_ocrCloudEnabled), _ocrCloudEnabledDefault);
            }

            set
            {
                _settings.Set(getRealKey(_ocrCloudEnabled), value);
            }
        }

        public static bool OcrOfflineChangeToCloud
        {
            get
            {
                return _settings.Get(getRealKey(_ocrOfflineChangeToCloud), _ocrOfflineChangeToCloudDefault);
            }

            set
            {
                _settings.Set(getRealKey(_ocrOfflineChangeToCloud), value);
            }
        }

        public static bool OcrDisplayResultInExpense
        {
            get
            {
                return _settings.Get(getRealKey(_ocrDisplayResultInExpense), _ocrDisplayResultInExpenseDefault);
            }

            set
            {
                _settings.Set(getRealKey(_ocrDisplayResultInExpense), value);
            }
        }

        public static int OcrFailureCount
        {
            get
            {
                // Like ExpenseCount, this changes only through a full read followed by a write;
                // reset it by setting 0.
                return _settings.Get(getRealKey(_ocrFailureCount), _ocrFailureCountDefault);
            }

            set
            {
                _settings.Set(getRealKey(_ocrFailureCount), value);
            }
        }

        public static bool OcrBadNetworkShown
        {
            get
            {
                return _settings.Get(getRealKey(_ocrBadNetworkShown), _ocrBadNetworkShownDefault);
            }

            set
            {
                _settings.Set(getRealKey(_ocrBadNetworkShown), value);
            }
        }

        public static bool IsOcrHintStadardExpenseShown
        {
            get
            {
                return _settings.Get(getRealKey(_isOcrHintStadardExpenseShown), _isOcrHintStadardExpenseShownDefault);
            }

            set
            {
                _settings.Set(getRealKey(_isOcrHintStadardExpenseShown), value);
            }
        }

        public static string ServerUrl
        {
            get
            {
                // The getter returns exactly what was stored, with no trimming or normalization of
                // the address.
                return _settings.Get(getRealKey(_serverUrl), _serverUrlDefault);
            }

            set
            {
                _settings.Set(getRealKey(_serverUrl), value);
            }
        }

        public static string AvailableAccounts
        {
            get
            {
                // An empty result means no list has been stored yet; callers parse any other value
                // themselves.
                return _settings.Get(getRealKey(_availableAccounts), _availableAccountsDefault);
            }

            set
            {
                _settings.Set(getRealKey(_availableAccounts), value);
            }
        }

        public static DateTime DateUpdateAvailableLastShownv2
        {
            get
            {
                // The default DateTime.MinValue makes any elapsed-time check against it report a
                // very long interval, so it reads as never shown.
                return _settings.Get(getRealKey(_dateUpdateAvailableLastShownv2), _dateUpdateAvailableLastShownv2Default);
            }

            set
            {
                _settings.Set(getRealKey(_dateUpdateAvailableLastShownv2), value);
            }
        }

        public static bool IsTutoExpensePendingsShow
        {
            get
            {
                return _settings.Get(getRealKey(_isTutoExpensePendingsShow), _isTutoExpensePendingsShowDefault);
            }

            set
            {
                _settings.Set(getRealKey(_isTutoExpensePendingsShow), value);
            }
        }

        public static bool IsPleaseComment7Shown
        {
            get
            {
                return _settings.Get(getRealKey(_isPleaseComment7Shown), _isPleaseComment7ShownDefault);
            }

            set
            {
                _settings.Set(getRealKey(_isPleaseComment7Shown), value);
            }
        }

        public static bool IsPleaseComment30Shown
        {
            get
            {
                return _settings.Get(getRealKey(_isPleaseComment30Shown), _isPleaseComment30ShownDefault);
            }

            set
            {
                _settings.Set(getRealKey(_isPleaseComment30Shown), value);
            }
        }

        public static bool IsPleaseComment90Shown
        {
            get
            {
                return _settings.Get(getRealKey(_isPleaseComment90Shown), _isPleaseComment90ShownDefault);
            }

            set
            {
                _settings.Set(getRealKey(_isPleaseComment90Shown), value);
            }
        }

        public static bool IsTutoAdvancePaymentShow
        {
            get
            {
                return _settings.Get(getRealKey(_isTutoAdvancePaymentShow), _isTutoAdvancePaymentShowDefault);
            }

            set
            {
                _settings.Set(getRealKey(_isTutoAdvancePaymentShow), value);
            }
        }

        public static bool IsTutoNotificationOptinsTabShown
        {
            get
            {
                return _settings.Get(getRealKey(_isTutoNotificationOptinsTabShown), _isTutoNotificationOptinsTabShownDefault);
            }

            set
            {
                _settings.Set(getRealKey(_isTutoNotificationOptinsTabShown), value);
            }
        }

        public static string TenLatestPlaceSearches
        {
            get
            {
                // This returns the raw stored string; callers own adding to it and trimming it.
                return _settings.Get(getRealKey(_tenLatestPlaceSearches), _tenLatestPlaceSearchesDefault);
            }

            set
            {
                _settings.Set(getRealKey(_tenLatestPlaceSearches), value);
            }
        }

        public static string ReportListFilter
        {
            get
            {
                // "ALL" comes back until another value is written; any other text is returned
                // unchanged.
                return _settings.Get(getRealKey(_reportListFilter), _reportListFilterDefault);
            }

            set
            {
                _settings.Set(getRealKey(_reportListFilter), value);
            }
        }

        public static bool ApprovalFilterComment
        {
            get
            {
                return _settings.Get(getRealKey(_approvalFilterComment), _approvalFilterCommentDefault);
            }

            set
            {
                _settings.Set(getRealKey(_approvalFilterComment), value);
            }
        }

        public static bool ApprovalFilterGuests
        {
            get
            {
                return _settings.Get(getRealKey(_approvalFilterGuests), _approvalFilterGuestsDefault);
            }

            set
            {
                _settings.Set(getRealKey(_approvalFilterGuests), value);
            }
        }

        public static bool ApprovalFilterClient
        {
            get
            {
                return _settings.Get(getRealKey(_approvalFilterClient), _approvalFilterClientDefault);
            }

            set
            {
                _settings.Set(getRealKey(_approvalFilterClient), value);
            }
        }

        public static bool ApprovalFilterProject
        {
            get
            {
                return _settings.Get(getRealKey(_approvalFilterProject), _approvalFilterProjectDefault);
            }

            set
            {
                _settings.Set(getRealKey(_approvalFilterProject), value);
            }
        }

        public static bool ApprovalFilterCostCenter
        {
            get
            {
                return _settings.Get(getRealKey(_approvalFilterCostCenter), _approvalFilterCostCenterDefault);
            }

            set
            {
                _settings.Set(getRealKey(_approvalFilterCostCenter), value);
            }
        }

        public static bool ApprovalFilterOtherAnalytics
        {
            get
            {
                return _settings.Get(getRealKey(_approvalFilterOtherAnalytics), _approvalFilterOtherAnalyticsDefault);
            }

            set
            {
                _settings.Set(getRealKey(_approvalFilterOtherAnalytics), value);
            }
        }

        public static string AvatarID
        {
            get
            {
                // An empty string means no avatar identifier is stored; it is kept separately from
                // AvatarUpdateDatev2.
                return _settings.Get(getRealKey(_avatarID), _avatarIDDefault);
            }

            set
            {
                _settings.Set(getRealKey(_avatarID), value);
            }
        }

        public static DateTime AvatarUpdateDatev2
        {
            get
            {
                // This date and AvatarID are written independently, so updating one does not touch
                // the other.
                return _settings.Get(getRealKey(_avatarUpdateDatev2), _avatarUpdateDatev2Default);
            }

            set
            {
                _settings.Set(getRealKey(_avatarUpdateDatev2), value);
            }
        }

        public static bool IsVolumeMeasureUnitInitialized
        {
            get
            {
                return _settings.Get(getRealKey(_isVolumeMeasureUnitInitialized), _isVolumeMeasureUnitInitializedDefault);
            }

            set
            {
                _settings.Set(getRealKey(_isVolumeMeasureUnitInitialized), value);
            }
        }

        public static bool IsForcedInitialSyncDone
        {
            get
            {
                return _settings.Get(getRealKey(_isForcedInitialSyncDone), _isForcedInitialSyncDoneDefault);
            }

            set
            {
                _settings.Set(getRealKey(_isForcedInitialSyncDone), value);
            }
        }

        public static bool IsFirstPermissionRequest
        {
            get
            {
                // Reading does not flip the flag. It stays true until a caller explicitly writes
                // false.
                return _settings.Get(getRealKey(_isFirstPermissionRequest), _isFirstPermissionRequestDefault);
            }

            set
            {
                _settings.Set(getRealKey(_isFirstPermissionRequest), value);
            }
        }

        public static int RealUserID
        {
            get
            {
                // RealUserID uses its own key and its own 0 default, separate from UserID, and
                // neither setter changes the other.
                return _settings.Get(getRealKey(_realUserID), _realUserIDDefault);
            }

            set
            {
                _settings.Set(getRealKey(_realUserID), value);
            }
        }

        public static Guid? GalratixID
        {
            get
            {
                // The read uses a null default and skips getRealKey, so only the exact key
                // "_galratixID" is consulted.
                var savedValue = _settings.Get(_galratixID, null as string);

                // Missing and empty values both give null. Otherwise Guid.Parse converts the text,
                // so a value written by the setter round-trips to the same Guid. Text that is not
                // a valid Guid makes Guid.Parse throw a FormatException.
                return string.IsNullOrEmpty(savedValue)
                    ? null
                    : Guid.Parse(savedValue)
                    ;
            }

            set
            {
                // A Guid is stored in its default string form. A null value is passed on as a null
                // string, which the getter reads back as null.
                _settings.Set(_galratixID, value?.ToString());
            }
        }
    }
}
