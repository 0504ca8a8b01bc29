#pragma warning disable 1591

namespace obsario.Resources {
    /// <summary>
    ///   Localization class
    /// </summary>
    public partial class obsarioApp {

        /// <summary>
        /// The literal passed to GetString below matches this property's name exactly, and the
        /// lookup uses only that literal. Renaming the property alone leaves the lookup unchanged,
        /// while editing the literal alone points the getter at a different entry.
        /// </summary>
        public static string EXPENSE_CATEGORY_DEFAULT_LIMIT_ALERT_TEXT {
            // A plain get accessor with no backing field, so the property holds no value of its
            // own between reads.
            get {
                // Nothing is cached: each read calls GetString again. Two reads with a change to
                // resourceCulture between them can therefore return text in two different
                // cultures.
                return ResourceManager.GetString("EXPENSE_CATEGORY_DEFAULT_LIMIT_ALERT_TEXT", resourceCulture);
            }
        }
        
        /// <summary>
        /// A static property with only a getter: callers read it without an instance and cannot
        /// assign to it. Changing the text means editing the resource entry, not this code.
        /// </summary>
        public static string EXPENSE_CATEGORY_DEFAULT_LIMIT_BLOC_TEXT {
            get {
                return ResourceManager.GetString("EXPENSE_CATEGORY_DEFAULT_LIMIT_BLOC_TEXT", resourceCulture);
            }
        }
        
        public static string EXPENSE_CATEGORY_DEFAULT_MAX_OCC_ALERT_TEXT {
            get {
                return ResourceManager.GetString("EXPENSE_CATEGORY_DEFAULT_MAX_OCC_ALERT_TEXT", resourceCulture);
            }
        }
        
        public static string EXPENSE_CATEGORY_DEFAULT_MAX_OCC_BLOC_TEXT {
            get {
                return ResourceManager.GetString("EXPENSE_CATEGORY_DEFAULT_MAX_OCC_BLOC_TEXT", resourceCulture);
            }
        }
        
        public static string EXPENSE_CATEGORY_DEFINE_AVERAGE_LIMITS {
            get {
                return ResourceManager.GetString("EXPENSE_CATEGORY_DEFINE_AVERAGE_LIMITS", resourceCulture);
            }
        }
        
        public static string EXPENSE_CATEGORY_DEFINE_FORFEIT {
            get {
                return ResourceManager.GetString("EXPENSE_CATEGORY_DEFINE_FORFEIT", resourceCulture);
            }
        }
        
        public static string EXPENSE_CATEGORY_DEFINE_LIMITS {
            get {
                return ResourceManager.GetString("EXPENSE_CATEGORY_DEFINE_LIMITS", resourceCulture);
            }
        }
        
        public static string EXPENSE_CATEGORY_DEFINE_PROPORTIONAL {
            get {
                return ResourceManager.GetString("EXPENSE_CATEGORY_DEFINE_PROPORTIONAL", resourceCulture);
            }
        }
        
        /// <summary>
        /// This key and EXPENSE_DELETE_MESSAGE further down are distinct entries despite their
        /// shared ending, and each getter reads only its own key.
        /// </summary>
        public static string EXPENSE_CATEGORY_DELETE_MESSAGE {
            get {
                return ResourceManager.GetString("EXPENSE_CATEGORY_DELETE_MESSAGE", resourceCulture);
            }
        }
        
        public static string EXPENSE_CATEGORY_DETAIL_AUTO_CREATE_HINT {
            get {
                return ResourceManager.GetString("EXPENSE_CATEGORY_DETAIL_AUTO_CREATE_HINT", resourceCulture);
            }
        }
        
        public static string EXPENSE_CATEGORY_DETAIL_RETURN_DATE_ERROR {
            get {
                return ResourceManager.GetString("EXPENSE_CATEGORY_DETAIL_RETURN_DATE_ERROR", resourceCulture);
            }
        }
        
        public static string EXPENSE_CATEGORY_DETAIL_RETURN_TIME_ERROR {
            get {
                return ResourceManager.GetString("EXPENSE_CATEGORY_DETAIL_RETURN_TIME_ERROR", resourceCulture);
            }
        }
        
        /// <summary>
        /// Separate from EXPENSE_DELETE_MESSAGE_DUPLICATE lower down; the two similar names are
        /// stored and looked up independently.
        /// </summary>
        public static string EXPENSE_CATEGORY_DUPLICATE_MESSAGE {
            get {
                return ResourceManager.GetString("EXPENSE_CATEGORY_DUPLICATE_MESSAGE", resourceCulture);
            }
        }
        
        public static string EXPENSE_CATEGORY_ERROR_LIMIT_COUNT {
            get {
                return ResourceManager.GetString("EXPENSE_CATEGORY_ERROR_LIMIT_COUNT", resourceCulture);
            }
        }
        
        public static string EXPENSE_CATEGORY_FILTER_EXPENSE_TYPE {
            get {
                return ResourceManager.GetString("EXPENSE_CATEGORY_FILTER_EXPENSE_TYPE", resourceCulture);
            }
        }
        
        /// <summary>
        /// The numbered keys TIPS1 and TIPS2 are fetched by separate getters. Nothing here joins
        /// them or fixes the order in which a caller shows them.
        /// </summary>
        public static string EXPENSE_CATEGORY_FILTER_TIPS1 {
            get {
                return ResourceManager.GetString("EXPENSE_CATEGORY_FILTER_TIPS1", resourceCulture);
            }
        }
        
        /// <summary>
        /// The _V2 suffix makes this a separate key. This getter makes exactly one lookup, under
        /// its own name, and never falls back to EXPENSE_CATEGORY_FILTER_TIPS1.
        /// </summary>
        public static string EXPENSE_CATEGORY_FILTER_TIPS1_V2 {
            get {
                return ResourceManager.GetString("EXPENSE_CATEGORY_FILTER_TIPS1_V2", resourceCulture);
            }
        }
        
        public static string EXPENSE_CATEGORY_FILTER_TIPS2 {
            get {
                return ResourceManager.GetString("EXPENSE_CATEGORY_FILTER_TIPS2", resourceCulture);
            }
        }
        
        public static string EXPENSE_CATEGORY_FLAT_RATE_DEDUCTION {
            get {
                return ResourceManager.GetString("EXPENSE_CATEGORY_FLAT_RATE_DEDUCTION", resourceCulture);
            }
        }
        
        public static string EXPENSE_CATEGORY_FLAT_RATE_DEDUCTION_TEMPLATES {
            get {
                return ResourceManager.GetString("EXPENSE_CATEGORY_FLAT_RATE_DEDUCTION_TEMPLATES", resourceCulture);
            }
        }
        
        public static string EXPENSE_CATEGORY_FLAT_RATE_DEDUCTION_WARNING {
            get {
                return ResourceManager.GetString("EXPENSE_CATEGORY_FLAT_RATE_DEDUCTION_WARNING", resourceCulture);
            }
        }
        
        public static string EXPENSE_CATEGORY_FORFEIT_ALLOW_QTY {
            get {
                return ResourceManager.GetString("EXPENSE_CATEGORY_FORFEIT_ALLOW_QTY", resourceCulture);
            }
        }
        
        public static string EXPENSE_CATEGORY_FORFEIT_TIPS {
            get {
                return ResourceManager.GetString("EXPENSE_CATEGORY_FORFEIT_TIPS", resourceCulture);
            }
        }
        
        public static string EXPENSE_CATEGORY_FORFEITS_AXE_DEFINE_INFO {
            get {
                return ResourceManager.GetString("EXPENSE_CATEGORY_FORFEITS_AXE_DEFINE_INFO", resourceCulture);
            }
        }
        
        public static string EXPENSE_CATEGORY_HELP_COMMENT {
            get {
                return ResourceManager.GetString("EXPENSE_CATEGORY_HELP_COMMENT", resourceCulture);
            }
        }
        
        public static string EXPENSE_CATEGORY_HELP_COMMENT_HINT {
            get {
                return ResourceManager.GetString("EXPENSE_CATEGORY_HELP_COMMENT_HINT", resourceCulture);
            }
        }
        
        public static string EXPENSE_CATEGORY_HELP_COMMENT_PERDIEM {
            get {
                return ResourceManager.GetString("EXPENSE_CATEGORY_HELP_COMMENT_PERDIEM", resourceCulture);
            }
        }
        
        public static string EXPENSE_CATEGORY_HELP_COMMENT_PERDIEM_HINT {
            get {
                return ResourceManager.GetString("EXPENSE_CATEGORY_HELP_COMMENT_PERDIEM_HINT", resourceCulture);
            }
        }
        
        public static string EXPENSE_CATEGORY_LABEL {
            get {
                return ResourceManager.GetString("EXPENSE_CATEGORY_LABEL", resourceCulture);
            }
        }
        
        /// <summary>
        /// The spelling OCCURENCE is part of the key itself. Correcting it in only the literal or
        /// only the resource entry would stop the two from matching.
        /// </summary>
        public static string EXPENSE_CATEGORY_LIMIT_MAX_OCCURENCE {
            get {
                return ResourceManager.GetString("EXPENSE_CATEGORY_LIMIT_MAX_OCCURENCE", resourceCulture);
            }
        }
        
        public static string EXPENSE_CATEGORY_LIMITS_AXE {
            get {
                return ResourceManager.GetString("EXPENSE_CATEGORY_LIMITS_AXE", resourceCulture);
            }
        }
        
        public static string EXPENSE_CATEGORY_LIMITS_AXE_BY_COMPANY {
            get {
                return ResourceManager.GetString("EXPENSE_CATEGORY_LIMITS_AXE_BY_COMPANY", resourceCulture);
            }
        }
        
        public static string EXPENSE_CATEGORY_LIMITS_AXE_DEFINE {
            get {
                return ResourceManager.GetString("EXPENSE_CATEGORY_LIMITS_AXE_DEFINE", resourceCulture);
            }
        }
        
        public static string EXPENSE_CATEGORY_LIMITS_AXE_DEFINE_ERROR {
            get {
                return ResourceManager.GetString("EXPENSE_CATEGORY_LIMITS_AXE_DEFINE_ERROR", resourceCulture);
            }
        }
        
        public static string EXPENSE_CATEGORY_LIMITS_AXE_DEFINE_INFO {
            get {
                return ResourceManager.GetString("EXPENSE_CATEGORY_LIMITS_AXE_DEFINE_INFO", resourceCulture);
            }
        }
        
        public static string EXPENSE_CATEGORY_LIMITS_AXE_FORFEIT {
            get {
                return ResourceManager.GetString("EXPENSE_CATEGORY_LIMITS_AXE_FORFEIT", resourceCulture);
            }
        }
        
        public static string EXPENSE_CATEGORY_LIMITS_AXE_INFO {
            get {
                return ResourceManager.GetString("EXPENSE_CATEGORY_LIMITS_AXE_INFO", resourceCulture);
            }
        }
        
        /// <summary>
        /// EXEMPLE1 and EXEMPLE2 are two separate entries, spelled as shown; a caller that needs
        /// both reads both properties.
        /// </summary>
        public static string EXPENSE_CATEGORY_LIMITS_AXE_INFO_EXEMPLE1 {
            get {
                return ResourceManager.GetString("EXPENSE_CATEGORY_LIMITS_AXE_INFO_EXEMPLE1", resourceCulture);
            }
        }
        
        public static string EXPENSE_CATEGORY_LIMITS_AXE_INFO_EXEMPLE2 {
            get {
                return ResourceManager.GetString("EXPENSE_CATEGORY_LIMITS_AXE_INFO_EXEMPLE2", resourceCulture);
            }
        }
        
        public static string EXPENSE_CATEGORY_LIMITS_AXE_INFO2 {
            get {
                return ResourceManager.GetString("EXPENSE_CATEGORY_LIMITS_AXE_INFO2", resourceCulture);
            }
        }
        
        public static string EXPENSE_CATEGORY_LIMITS_AXE_LIMIT {
            get {
                return ResourceManager.GetString("EXPENSE_CATEGORY_LIMITS_AXE_LIMIT", resourceCulture);
            }
        }
        
        public static string EXPENSE_CATEGORY_LIMITS_TIPS {
            get {
                return ResourceManager.GetString("EXPENSE_CATEGORY_LIMITS_TIPS", resourceCulture);
            }
        }
        
        public static string EXPENSE_CATEGORY_LINK_TO_MISSION_ORDER {
            get {
                return ResourceManager.GetString("EXPENSE_CATEGORY_LINK_TO_MISSION_ORDER", resourceCulture);
            }
        }
        
        /// <summary>
        /// Uses the same OCCURENCE spelling as EXPENSE_CATEGORY_LIMIT_MAX_OCCURENCE, so any
        /// renaming of one key has no effect on the other.
        /// </summary>
        public static string EXPENSE_CATEGORY_MAX_OCCURENCE_ACTION {
            get {
                return ResourceManager.GetString("EXPENSE_CATEGORY_MAX_OCCURENCE_ACTION", resourceCulture);
            }
        }
        
        public static string EXPENSE_CATEGORY_MESSAGES_HINT {
            get {
                return ResourceManager.GetString("EXPENSE_CATEGORY_MESSAGES_HINT", resourceCulture);
            }
        }
        
        public static string EXPENSE_CATEGORY_MORE_CARMAINTENANCE {
            get {
                return ResourceManager.GetString("EXPENSE_CATEGORY_MORE_CARMAINTENANCE", resourceCulture);
            }
        }
        
        public static string EXPENSE_CATEGORY_MORE_FUEL {
            get {
                return ResourceManager.GetString("EXPENSE_CATEGORY_MORE_FUEL", resourceCulture);
            }
        }
        
        public static string EXPENSE_CATEGORY_MORE_HOTEL {
            get {
                return ResourceManager.GetString("EXPENSE_CATEGORY_MORE_HOTEL", resourceCulture);
            }
        }
        
        public static string EXPENSE_CATEGORY_MORE_MEAL {
            get {
                return ResourceManager.GetString("EXPENSE_CATEGORY_MORE_MEAL", resourceCulture);
            }
        }
        
        public static string EXPENSE_CATEGORY_MORE_PARKING {
            get {
                return ResourceManager.GetString("EXPENSE_CATEGORY_MORE_PARKING", resourceCulture);
            }
        }
        
        public static string EXPENSE_CATEGORY_MORE_PLANE {
            get {
                return ResourceManager.GetString("EXPENSE_CATEGORY_MORE_PLANE", resourceCulture);
            }
        }
        
        public static string EXPENSE_CATEGORY_MORE_RENTAL {
            get {
                return ResourceManager.GetString("EXPENSE_CATEGORY_MORE_RENTAL", resourceCulture);
            }
        }
        
        public static string EXPENSE_CATEGORY_MORE_TOLL {
            get {
                return ResourceManager.GetString("EXPENSE_CATEGORY_MORE_TOLL", resourceCulture);
            }
        }
        
        public static string EXPENSE_CATEGORY_MORE_TRAIN {
            get {
                return ResourceManager.GetString("EXPENSE_CATEGORY_MORE_TRAIN", resourceCulture);
            }
        }
        
        public static string EXPENSE_CATEGORY_NEW {
            get {
                return ResourceManager.GetString("EXPENSE_CATEGORY_NEW", resourceCulture);
            }
        }
        
        public static string EXPENSE_CATEGORY_NO_FORFEIT_NOR_LIMITS {
            get {
                return ResourceManager.GetString("EXPENSE_CATEGORY_NO_FORFEIT_NOR_LIMITS", resourceCulture);
            }
        }
        
        public static string EXPENSE_CATEGORY_NO_FORFEIT_TIPS {
            get {
                return ResourceManager.GetString("EXPENSE_CATEGORY_NO_FORFEIT_TIPS", resourceCulture);
            }
        }
        
        public static string EXPENSE_CATEGORY_NONE {
            get {
                return ResourceManager.GetString("EXPENSE_CATEGORY_NONE", resourceCulture);
            }
        }
        
        public static string EXPENSE_CATEGORY_PREVENT_OOR_LINK {
            get {
                return ResourceManager.GetString("EXPENSE_CATEGORY_PREVENT_OOR_LINK", resourceCulture);
            }
        }

        public static string EXPENSE_CATEGORY_PREVENT_OOR_LINK_HELP {
            get {
                return ResourceManager.GetString("EXPENSE_CATEGORY_PREVENT_OOR_LINK_HELP", resourceCulture);
            }
        }

        public static string EXPENSE_CATEGORY_PROPORTIONAL_AMOUNT {
            get {
                return ResourceManager.GetString("EXPENSE_CATEGORY_PROPORTIONAL_AMOUNT", resourceCulture);
            }
        }
        
        public static string EXPENSE_CATEGORY_PROPORTIONAL_AMOUNT_CAP {
            get {
                return ResourceManager.GetString("EXPENSE_CATEGORY_PROPORTIONAL_AMOUNT_CAP", resourceCulture);
            }
        }
        
        public static string EXPENSE_CATEGORY_PROPORTIONAL_AMOUNT_CAP_HINT {
            get {
                return ResourceManager.GetString("EXPENSE_CATEGORY_PROPORTIONAL_AMOUNT_CAP_HINT", resourceCulture);
            }
        }
        
        public static string EXPENSE_CATEGORY_PROPORTIONAL_AXE_DEFINE_INFO {
            get {
                return ResourceManager.GetString("EXPENSE_CATEGORY_PROPORTIONAL_AXE_DEFINE_INFO", resourceCulture);
            }
        }
        
        /// <summary>
        /// The key reads CAPED, unlike the CAP spelling in the keys just above it. The literal must
        /// stay exactly as written for the lookup to find its entry.
        /// </summary>
        public static string EXPENSE_CATEGORY_PROPORTIONAL_CAPED {
            get {
                return ResourceManager.GetString("EXPENSE_CATEGORY_PROPORTIONAL_CAPED", resourceCulture);
            }
        }
        
        public static string EXPENSE_CATEGORY_PROPORTIONAL_TIPS {
            get {
                return ResourceManager.GetString("EXPENSE_CATEGORY_PROPORTIONAL_TIPS", resourceCulture);
            }
        }
        
        public static string EXPENSE_CATEGORY_RATE_USED {
            get {
                return ResourceManager.GetString("EXPENSE_CATEGORY_RATE_USED", resourceCulture);
            }
        }
        
        public static string EXPENSE_CATEGORY_RECOVERABLE_TAX {
            get {
                return ResourceManager.GetString("EXPENSE_CATEGORY_RECOVERABLE_TAX", resourceCulture);
            }
        }
        
        public static string EXPENSE_CATEGORY_REPORT_HINT {
            get {
                return ResourceManager.GetString("EXPENSE_CATEGORY_REPORT_HINT", resourceCulture);
            }
        }
        
        /// <summary>
        /// Exists side by side with EXPENSE_CATEGORY_REPORT_HINT, and both getters stay. Moving a
        /// caller from one version to the other is done by reading the other property.
        /// </summary>
        public static string EXPENSE_CATEGORY_REPORT_HINT_V2 {
            get {
                return ResourceManager.GetString("EXPENSE_CATEGORY_REPORT_HINT_V2", resourceCulture);
            }
        }
        
        public static string EXPENSE_CATEGORY_SAVE_DETAIL_TYPE_ERROR {
            get {
                return ResourceManager.GetString("EXPENSE_CATEGORY_SAVE_DETAIL_TYPE_ERROR", resourceCulture);
            }
        }
        
        public static string EXPENSE_CATEGORY_TAB_ADVANCED {
            get {
                return ResourceManager.GetString("EXPENSE_CATEGORY_TAB_ADVANCED", resourceCulture);
            }
        }
        
        public static string EXPENSE_CATEGORY_TAB_RULES {
            get {
                return ResourceManager.GetString("EXPENSE_CATEGORY_TAB_RULES", resourceCulture);
            }
        }
        
        public static string EXPENSE_CATEGORY_TAB_SETTINGS {
            get {
                return ResourceManager.GetString("EXPENSE_CATEGORY_TAB_SETTINGS", resourceCulture);
            }
        }
        
        public static string EXPENSE_CATEGORY_TAB_TAXES {
            get {
                return ResourceManager.GetString("EXPENSE_CATEGORY_TAB_TAXES", resourceCulture);
            }
        }
        
        public static string EXPENSE_CATEGORY_TAX_AUTO_CALCULATION {
            get {
                return ResourceManager.GetString("EXPENSE_CATEGORY_TAX_AUTO_CALCULATION", resourceCulture);
            }
        }
        
        public static string EXPENSE_CATEGORY_TAX_DISABLED_HINT {
            get {
                return ResourceManager.GetString("EXPENSE_CATEGORY_TAX_DISABLED_HINT", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looked up under its own key rather than built from EXPENSE_CATEGORY_TAX_DISABLED_HINT.
        /// The two strings are stored and translated separately.
        /// </summary>
        public static string EXPENSE_CATEGORY_TAX_DISABLED_HINT_LINK {
            get {
                return ResourceManager.GetString("EXPENSE_CATEGORY_TAX_DISABLED_HINT_LINK", resourceCulture);
            }
        }
        
        public static string EXPENSE_CATEGORY_TAX_DRAG_DROP_HINT {
            get {
                return ResourceManager.GetString("EXPENSE_CATEGORY_TAX_DRAG_DROP_HINT", resourceCulture);
            }
        }
        
        public static string EXPENSE_CATEGORY_TAX_ENABLED_HINT {
            get {
                return ResourceManager.GetString("EXPENSE_CATEGORY_TAX_ENABLED_HINT", resourceCulture);
            }
        }
        
        public static string EXPENSE_CATEGORY_TAX_USED_HINT {
            get {
                return ResourceManager.GetString("EXPENSE_CATEGORY_TAX_USED_HINT", resourceCulture);
            }
        }
        
        public static string EXPENSE_CATEGORY_TITLE_LIST {
            get {
                return ResourceManager.GetString("EXPENSE_CATEGORY_TITLE_LIST", resourceCulture);
            }
        }
        
        public static string EXPENSE_CATEGORY_TYPE {
            get {
                return ResourceManager.GetString("EXPENSE_CATEGORY_TYPE", resourceCulture);
            }
        }
        
        public static string EXPENSE_CATEGORY_TYPE_ACCACCOUNT {
            get {
                return ResourceManager.GetString("EXPENSE_CATEGORY_TYPE_ACCACCOUNT", resourceCulture);
            }
        }
        
        public static string EXPENSE_CATEGORY_TYPE_AVANCE {
            get {
                return ResourceManager.GetString("EXPENSE_CATEGORY_TYPE_AVANCE", resourceCulture);
            }
        }
        
        public static string EXPENSE_CATEGORY_TYPE_CARMAINTENANCE {
            get {
                return ResourceManager.GetString("EXPENSE_CATEGORY_TYPE_CARMAINTENANCE", resourceCulture);
            }
        }
        
        public static string EXPENSE_CATEGORY_TYPE_CARRENT {
            get {
                return ResourceManager.GetString("EXPENSE_CATEGORY_TYPE_CARRENT", resourceCulture);
            }
        }
        
        /// <summary>
        /// The _FEES keys sit next to base keys such as EXPENSE_CATEGORY_TYPE_CARRENT, but no code
        /// here links a pair. A caller chooses which text it wants by choosing the property.
        /// </summary>
        public static string EXPENSE_CATEGORY_TYPE_CARRENT_FEES {
            get {
                return ResourceManager.GetString("EXPENSE_CATEGORY_TYPE_CARRENT_FEES", resourceCulture);
            }
        }
        
        public static string EXPENSE_CATEGORY_TYPE_DETAIL {
            get {
                return ResourceManager.GetString("EXPENSE_CATEGORY_TYPE_DETAIL", resourceCulture);
            }
        }
        
        public static string EXPENSE_CATEGORY_TYPE_DIARIA {
            get {
                return ResourceManager.GetString("EXPENSE_CATEGORY_TYPE_DIARIA", resourceCulture);
            }
        }
        
        public static string EXPENSE_CATEGORY_TYPE_FEES {
            get {
                return ResourceManager.GetString("EXPENSE_CATEGORY_TYPE_FEES", resourceCulture);
            }
        }
        
        public static string EXPENSE_CATEGORY_TYPE_FUEL {
            get {
                return ResourceManager.GetString("EXPENSE_CATEGORY_TYPE_FUEL", resourceCulture);
            }
        }
        
        public static string EXPENSE_CATEGORY_TYPE_HINT {
            get {
                return ResourceManager.GetString("EXPENSE_CATEGORY_TYPE_HINT", resourceCulture);
            }
        }

        public static string EXPENSE_CATEGORY_TYPE_HOTEL {
            get {
                return ResourceManager.GetString("EXPENSE_CATEGORY_TYPE_HOTEL", resourceCulture);
            }
        }

        public static string EXPENSE_CATEGORY_TYPE_HOTEL_FEES {
            get {
                return ResourceManager.GetString("EXPENSE_CATEGORY_TYPE_HOTEL_FEES", resourceCulture);
            }
        }

        public static string EXPENSE_CATEGORY_TYPE_INTER {
            get {
                return ResourceManager.GetString("EXPENSE_CATEGORY_TYPE_INTER", resourceCulture);
            }
        }

        public static string EXPENSE_CATEGORY_TYPE_INTERNET {
            get {
                return ResourceManager.GetString("EXPENSE_CATEGORY_TYPE_INTERNET", resourceCulture);
            }
        }

        public static string EXPENSE_CATEGORY_TYPE_KM {
            get {
                return ResourceManager.GetString("EXPENSE_CATEGORY_TYPE_KM", resourceCulture);
            }
        }

        public static string EXPENSE_CATEGORY_TYPE_MISC {
            get {
                return ResourceManager.GetString("EXPENSE_CATEGORY_TYPE_MISC", resourceCulture);
            }
        }

        public static string EXPENSE_CATEGORY_TYPE_PARKING {
            get {
                return ResourceManager.GetString("EXPENSE_CATEGORY_TYPE_PARKING", resourceCulture);
            }
        }

        public static string EXPENSE_CATEGORY_TYPE_PERDIEM {
            get {
                return ResourceManager.GetString("EXPENSE_CATEGORY_TYPE_PERDIEM", resourceCulture);
            }
        }

        public static string EXPENSE_CATEGORY_TYPE_PHONE {
            get {
                return ResourceManager.GetString("EXPENSE_CATEGORY_TYPE_PHONE", resourceCulture);
            }
        }

        public static string EXPENSE_CATEGORY_TYPE_PLANE {
            get {
                return ResourceManager.GetString("EXPENSE_CATEGORY_TYPE_PLANE", resourceCulture);
            }
        }

        public static string EXPENSE_CATEGORY_TYPE_PLANE_FEES {
            get {
                return ResourceManager.GetString("EXPENSE_CATEGORY_TYPE_PLANE_FEES", resourceCulture);
            }
        }

        public static string EXPENSE_CATEGORY_TYPE_RESTO {
            get {
                return ResourceManager.GetString("EXPENSE_CATEGORY_TYPE_RESTO", resourceCulture);
            }
        }
        
        public static string EXPENSE_CATEGORY_TYPE_TAXI {
            get {
                return ResourceManager.GetString("EXPENSE_CATEGORY_TYPE_TAXI", resourceCulture);
            }
        }
        
        public static string EXPENSE_CATEGORY_TYPE_TC {
            get {
                return ResourceManager.GetString("EXPENSE_CATEGORY_TYPE_TC", resourceCulture);
            }
        }
        
        public static string EXPENSE_CATEGORY_TYPE_TOLL {
            get {
                return ResourceManager.GetString("EXPENSE_CATEGORY_TYPE_TOLL", resourceCulture);
            }
        }
        
        public static string EXPENSE_CATEGORY_TYPE_TRAIN {
            get {
                return ResourceManager.GetString("EXPENSE_CATEGORY_TYPE_TRAIN", resourceCulture);
            }
        }
        
        public static string EXPENSE_CATEGORY_TYPE_TRAIN_FEES {
            get {
                return ResourceManager.GetString("EXPENSE_CATEGORY_TYPE_TRAIN_FEES", resourceCulture);
            }
        }
        
        /// <summary>
        /// Starts a run of keys that begin with EXPENSE_ instead of EXPENSE_CATEGORY_. The lookup
        /// works the same way; only the key prefix differs.
        /// </summary>
        public static string EXPENSE_CHECK_DATE {
            get {
                return ResourceManager.GetString("EXPENSE_CHECK_DATE", resourceCulture);
            }
        }
        
        public static string EXPENSE_CHECK_USER {
            get {
                return ResourceManager.GetString("EXPENSE_CHECK_USER", resourceCulture);
            }
        }
        
        public static string EXPENSE_CHECK_WIP {
            get {
                return ResourceManager.GetString("EXPENSE_CHECK_WIP", resourceCulture);
            }
        }

        public static string EXPENSE_CHECK_WIP_HINT {
            get {
                return ResourceManager.GetString("EXPENSE_CHECK_WIP_HINT", resourceCulture);
            }
        }
 
        public static string EXPENSE_CHECKED_BY {
            get {
                return ResourceManager.GetString("EXPENSE_CHECKED_BY", resourceCulture);
            }
        }
        
        /// <summary>
        /// EXPENSE_CHECKFLAG, its _COLUMN_HEADER form and its _HINT form are three entries fetched
        /// by three getters. None of them reads another's key.
        /// </summary>
        public static string EXPENSE_CHECKFLAG {
            get {
                return ResourceManager.GetString("EXPENSE_CHECKFLAG", resourceCulture);
            }
        }
        
        public static string EXPENSE_CHECKFLAG_COLUMN_HEADER {
            get {
                return ResourceManager.GetString("EXPENSE_CHECKFLAG_COLUMN_HEADER", resourceCulture);
            }
        }
        
        public static string EXPENSE_CHECKFLAG_HINT {
            get {
                return ResourceManager.GetString("EXPENSE_CHECKFLAG_HINT", resourceCulture);
            }
        }
        
        public static string EXPENSE_CHILD {
            get {
                return ResourceManager.GetString("EXPENSE_CHILD", resourceCulture);
            }
        }
        
        public static string EXPENSE_CLONE {
            get {
                return ResourceManager.GetString("EXPENSE_CLONE", resourceCulture);
            }
        }
        
        public static string EXPENSE_CLONE_CHECKING_ACCOUNTING_INFO {
            get {
                return ResourceManager.GetString("EXPENSE_CLONE_CHECKING_ACCOUNTING_INFO", resourceCulture);
            }
        }
        
        public static string EXPENSE_CLONE_DETECTED {
            get {
                return ResourceManager.GetString("EXPENSE_CLONE_DETECTED", resourceCulture);
            }
        }
        
        public static string EXPENSE_CLONE_ELEMENT_CHECKING_ACCOUNTING_INFO {
            get {
                return ResourceManager.GetString("EXPENSE_CLONE_ELEMENT_CHECKING_ACCOUNTING_INFO", resourceCulture);
            }
        }
        
        public static string EXPENSE_CLONE_ELEMENT_TITLE {
            get {
                return ResourceManager.GetString("EXPENSE_CLONE_ELEMENT_TITLE", resourceCulture);
            }
        }
        
        public static string EXPENSE_CLONE_NEW_ELEMENT_FORBIDDEN {
            get {
                return ResourceManager.GetString("EXPENSE_CLONE_NEW_ELEMENT_FORBIDDEN", resourceCulture);
            }
        }
        
        public static string EXPENSE_CLONE_NEW_REPORT_FORBIDDEN {
            get {
                return ResourceManager.GetString("EXPENSE_CLONE_NEW_REPORT_FORBIDDEN", resourceCulture);
            }
        }
        
        public static string EXPENSE_CLONE_TITLE {
            get {
                return ResourceManager.GetString("EXPENSE_CLONE_TITLE", resourceCulture);
            }
        }
        
        /// <summary>
        /// EXPENSE_CLONED and EXPENSE_CLONE above are different keys, separated only by the final
        /// letter. A typo between them would make a getter fetch the other text.
        /// </summary>
        public static string EXPENSE_CLONED {
            get {
                return ResourceManager.GetString("EXPENSE_CLONED", resourceCulture);
            }
        }
        
        public static string EXPENSE_COMMENT {
            get {
                return ResourceManager.GetString("EXPENSE_COMMENT", resourceCulture);
            }
        }
        
        public static string EXPENSE_CREATION_INTERNAL_ERROR {
            get {
                return ResourceManager.GetString("EXPENSE_CREATION_INTERNAL_ERROR", resourceCulture);
            }
        }
        
        public static string EXPENSE_CREATION_NOT_ALLOWED {
            get {
                return ResourceManager.GetString("EXPENSE_CREATION_NOT_ALLOWED", resourceCulture);
            }
        }
        
        public static string EXPENSE_CREATION_NOT_ALLOWED_MISSION_ORDER_V2 {
            get {
                return ResourceManager.GetString("EXPENSE_CREATION_NOT_ALLOWED_MISSION_ORDER_V2", resourceCulture);
            }
        }
        
        /// <summary>
        /// Like EXPENSE_CREATION_NOT_ALLOWED_MISSION_ORDER_V2 just above, this sits beside its
        /// non-V2 form, and the two texts can differ in each culture.
        /// </summary>
        public static string EXPENSE_CREATION_NOT_ALLOWED_V2 {
            get {
                return ResourceManager.GetString("EXPENSE_CREATION_NOT_ALLOWED_V2", resourceCulture);
            }
        }
        
        public static string EXPENSE_DATA_DISABLED_PERDIEM {
            get {
                return ResourceManager.GetString("EXPENSE_DATA_DISABLED_PERDIEM", resourceCulture);
            }
        }
        
        public static string EXPENSE_DATE_LINKED_MISSION_ORDER_EMPTY {
            get {
                return ResourceManager.GetString("EXPENSE_DATE_LINKED_MISSION_ORDER_EMPTY", resourceCulture);
            }
        }
        
        public static string EXPENSE_DATE_LINKED_MISSION_ORDER_OUT_OF_RANGE {
            get {
                return ResourceManager.GetString("EXPENSE_DATE_LINKED_MISSION_ORDER_OUT_OF_RANGE", resourceCulture);
            }
        }
        
        public static string EXPENSE_DATE_MINIMUM_LIMIT {
            get {
                return ResourceManager.GetString("EXPENSE_DATE_MINIMUM_LIMIT", resourceCulture);
            }
        }
        
        public static string EXPENSE_DATE_NOT_SAME_AS_TRANSACTION {
            get {
                return ResourceManager.GetString("EXPENSE_DATE_NOT_SAME_AS_TRANSACTION", resourceCulture);
            }
        }
        
        public static string EXPENSE_DELETE_AUTOCREATED {
            get {
                return ResourceManager.GetString("EXPENSE_DELETE_AUTOCREATED", resourceCulture);
            }
        }
        
        public static string EXPENSE_DELETE_COMMENT {
            get {
                return ResourceManager.GetString("EXPENSE_DELETE_COMMENT", resourceCulture);
            }
        }
        
        public static string EXPENSE_DELETE_MESSAGE {
            get {
                return ResourceManager.GetString("EXPENSE_DELETE_MESSAGE", resourceCulture);
            }
        }
        
        public static string EXPENSE_DELETE_MESSAGE_DUPLICATE {
            get {
                return ResourceManager.GetString("EXPENSE_DELETE_MESSAGE_DUPLICATE", resourceCulture);
            }
        }
        
        public static string EXPENSE_DELETE_MESSAGE_NOT_SUPPORTED {
            get {
                return ResourceManager.GetString("EXPENSE_DELETE_MESSAGE_NOT_SUPPORTED", resourceCulture);
            }
        }
        
        public static string EXPENSE_DELETE_SUBMITTED {
            get {
                return ResourceManager.GetString("EXPENSE_DELETE_SUBMITTED", resourceCulture);
            }
        }
        
        public static string EXPENSE_DELETED_DURING_WORKFLOW {
            get {
                return ResourceManager.GetString("EXPENSE_DELETED_DURING_WORKFLOW", resourceCulture);
            }
        }
        
        public static string EXPENSE_DELETED_TRANSACTION_LINK_HINT {
            get {
                return ResourceManager.GetString("EXPENSE_DELETED_TRANSACTION_LINK_HINT", resourceCulture);
            }
        }
        
        public static string EXPENSE_DESCRIPTION {
            get {
                return ResourceManager.GetString("EXPENSE_DESCRIPTION", resourceCulture);
            }
        }

        /// <summary>
        /// A new entry follows this same shape: a static getter whose literal matches an entry that
        /// ResourceManager can find for resourceCulture.
        /// </summary>
        public static string EXPENSE_DETAIL_HINT {
            get {
                // GetString's result is returned as it comes; none of these getters trims, formats
                // or substitutes anything in it.
                return ResourceManager.GetString("EXPENSE_DETAIL_HINT", resourceCulture);
            }
        }
    }
}

#pragma warning restore 1591
