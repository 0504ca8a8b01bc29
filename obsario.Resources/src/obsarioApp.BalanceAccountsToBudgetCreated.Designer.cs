namespace obsario.Resources {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    public partial class obsarioApp {
        
        public static string BALANCE_ACCOUNTS_ACTIVE_TEXT2_V2 {
            get {
                return ResourceManager.GetString("BALANCE_ACCOUNTS_ACTIVE_TEXT2_V2", resourceCulture);
            }
        }
        
        public static string BALANCE_ACCOUNTS_CONTINUE_KYC {
            get {
                return ResourceManager.GetString("BALANCE_ACCOUNTS_CONTINUE_KYC", resourceCulture);
            }
        }
        
        public static string BALANCE_ACCOUNTS_DEADLINE_ACTION {
            get {
                return ResourceManager.GetString("BALANCE_ACCOUNTS_DEADLINE_ACTION", resourceCulture);
            }
        }
        
        public static string BALANCE_ACCOUNTS_INACTIVE_TEXT1 {
            get {
                return ResourceManager.GetString("BALANCE_ACCOUNTS_INACTIVE_TEXT1", resourceCulture);
            }
        }
        
        public static string BALANCE_ACCOUNTS_INACTIVE_TEXT1_V2 {
            get {
                return ResourceManager.GetString("BALANCE_ACCOUNTS_INACTIVE_TEXT1_V2", resourceCulture);
            }
        }
        
        public static string BALANCE_ACCOUNTS_INACTIVE_TEXT2 {
            get {
                return ResourceManager.GetString("BALANCE_ACCOUNTS_INACTIVE_TEXT2", resourceCulture);
            }
        }
        
        public static string BALANCE_ACCOUNTS_INACTIVE_TEXT2_ADVANTAGE1 {
            get {
                return ResourceManager.GetString("BALANCE_ACCOUNTS_INACTIVE_TEXT2_ADVANTAGE1", resourceCulture);
            }
        }
        
        public static string BALANCE_ACCOUNTS_INACTIVE_TEXT2_ADVANTAGE2 {
            get {
                return ResourceManager.GetString("BALANCE_ACCOUNTS_INACTIVE_TEXT2_ADVANTAGE2", resourceCulture);
            }
        }
        
        public static string BALANCE_ACCOUNTS_INACTIVE_TEXT2_ADVANTAGE3 {
            get {
                return ResourceManager.GetString("BALANCE_ACCOUNTS_INACTIVE_TEXT2_ADVANTAGE3", resourceCulture);
            }
        }
        
        public static string BALANCE_ACCOUNTS_INACTIVE_TEXT2_FOOTER {
            get {
                return ResourceManager.GetString("BALANCE_ACCOUNTS_INACTIVE_TEXT2_FOOTER", resourceCulture);
            }
        }
        
        public static string BALANCE_ACCOUNTS_INACTIVE_TEXT2_HEADER {
            get {
                return ResourceManager.GetString("BALANCE_ACCOUNTS_INACTIVE_TEXT2_HEADER", resourceCulture);
            }
        }
        
        public static string BALANCE_ACCOUNTS_LIST_TITLE {
            get {
                return ResourceManager.GetString("BALANCE_ACCOUNTS_LIST_TITLE", resourceCulture);
            }
        }
        
        public static string BALANCE_ACCOUNTS_SIGN_TOS {
            get {
                return ResourceManager.GetString("BALANCE_ACCOUNTS_SIGN_TOS", resourceCulture);
            }
        }
        
        public static string BALANCEACCOUNT_BANK_STATEMENTS {
            get {
                return ResourceManager.GetString("BALANCEACCOUNT_BANK_STATEMENTS", resourceCulture);
            }
        }
        
        public static string BALANCEACCOUNT_CONFIGURATION {
            get {
                return ResourceManager.GetString("BALANCEACCOUNT_CONFIGURATION", resourceCulture);
            }
        }
        
        public static string BALANCEACCOUNT_DETAIL {
            get {
                return ResourceManager.GetString("BALANCEACCOUNT_DETAIL", resourceCulture);
            }
        }
        
        public static string BANK_ACCOUNT {
            get {
                return ResourceManager.GetString("BANK_ACCOUNT", resourceCulture);
            }
        }
        
        public static string BANK_ACCOUNT_CARD_MODE {
            get {
                return ResourceManager.GetString("BANK_ACCOUNT_CARD_MODE", resourceCulture);
            }
        }
        
        public static string BANK_ACCOUNT_CARD_MODE_MULTIPLE {
            get {
                return ResourceManager.GetString("BANK_ACCOUNT_CARD_MODE_MULTIPLE", resourceCulture);
            }
        }
        
        public static string BANK_ACCOUNT_CARD_MODE_MULTIPLE_HINT {
            get {
                return ResourceManager.GetString("BANK_ACCOUNT_CARD_MODE_MULTIPLE_HINT", resourceCulture);
            }
        }
        
        public static string BANK_ACCOUNT_CARD_MODE_MULTIPLE_SHORT {
            get {
                return ResourceManager.GetString("BANK_ACCOUNT_CARD_MODE_MULTIPLE_SHORT", resourceCulture);
            }
        }
        
        public static string BANK_ACCOUNT_CARD_MODE_SINGLE {
            get {
                return ResourceManager.GetString("BANK_ACCOUNT_CARD_MODE_SINGLE", resourceCulture);
            }
        }
        
        public static string BANK_ACCOUNT_DAY_OFFSET {
            get {
                return ResourceManager.GetString("BANK_ACCOUNT_DAY_OFFSET", resourceCulture);
            }
        }
        
        public static string BANK_ACCOUNT_DAY_OFFSET_WARNING {
            get {
                return ResourceManager.GetString("BANK_ACCOUNT_DAY_OFFSET_WARNING", resourceCulture);
            }
        }
        
        public static string BANK_ACCOUNT_EDIT_TITLE {
            get {
                return ResourceManager.GetString("BANK_ACCOUNT_EDIT_TITLE", resourceCulture);
            }
        }
        
        public static string BANK_ACCOUNT_SELECTION {
            get {
                return ResourceManager.GetString("BANK_ACCOUNT_SELECTION", resourceCulture);
            }
        }
        
        public static string BANK_ADD_ACCOUNT {
            get {
                return ResourceManager.GetString("BANK_ADD_ACCOUNT", resourceCulture);
            }
        }
        
        public static string BANK_ADD_TO_SYNC_ACCOUNT {
            get {
                return ResourceManager.GetString("BANK_ADD_TO_SYNC_ACCOUNT", resourceCulture);
            }
        }
        
        public static string BANK_AGGREGATOR_CONNECTION {
            get {
                return ResourceManager.GetString("BANK_AGGREGATOR_CONNECTION", resourceCulture);
            }
        }
        
        public static string BANK_AGGREGATOR_CONNECTION_DESCRIPTION {
            get {
                return ResourceManager.GetString("BANK_AGGREGATOR_CONNECTION_DESCRIPTION", resourceCulture);
            }
        }
        
        public static string BANK_CONFIGURE_AGGREGATOR_CONNECTION {
            get {
                return ResourceManager.GetString("BANK_CONFIGURE_AGGREGATOR_CONNECTION", resourceCulture);
            }
        }
        
        public static string BANK_CONNECTION_ACTION_NEEDED {
            get {
                return ResourceManager.GetString("BANK_CONNECTION_ACTION_NEEDED", resourceCulture);
            }
        }
        
        public static string BANK_CONNECTION_ADDITIONAL_INFORMATION_NEEDED {
            get {
                return ResourceManager.GetString("BANK_CONNECTION_ADDITIONAL_INFORMATION_NEEDED", resourceCulture);
            }
        }
        
        public static string BANK_CONNECTION_CHOOSER_AUTO_BODY {
            get {
                return ResourceManager.GetString("BANK_CONNECTION_CHOOSER_AUTO_BODY", resourceCulture);
            }
        }
        
        public static string BANK_CONNECTION_CHOOSER_AUTO_TITLE {
            get {
                return ResourceManager.GetString("BANK_CONNECTION_CHOOSER_AUTO_TITLE", resourceCulture);
            }
        }
        
        public static string BANK_CONNECTION_CHOOSER_MANUAL_BODY {
            get {
                return ResourceManager.GetString("BANK_CONNECTION_CHOOSER_MANUAL_BODY", resourceCulture);
            }
        }
        
        public static string BANK_CONNECTION_CHOOSER_MANUAL_TITLE {
            get {
                return ResourceManager.GetString("BANK_CONNECTION_CHOOSER_MANUAL_TITLE", resourceCulture);
            }
        }
        
        public static string BANK_CONNECTION_CHOOSER_TITLE {
            get {
                return ResourceManager.GetString("BANK_CONNECTION_CHOOSER_TITLE", resourceCulture);
            }
        }
        
        public static string BANK_CONNECTION_EDIT {
            get {
                return ResourceManager.GetString("BANK_CONNECTION_EDIT", resourceCulture);
            }
        }
        
        public static string BANK_CONNECTION_HINT {
            get {
                return ResourceManager.GetString("BANK_CONNECTION_HINT", resourceCulture);
            }
        }
        
        public static string BANK_CONNECTION_LIMIT_REACHED {
            get {
                return ResourceManager.GetString("BANK_CONNECTION_LIMIT_REACHED", resourceCulture);
            }
        }
        
        public static string BANK_CONNECTION_LIMIT_REACHED_TITLE {
            get {
                return ResourceManager.GetString("BANK_CONNECTION_LIMIT_REACHED_TITLE", resourceCulture);
            }
        }
        
        public static string BANK_CONNECTION_MFA_CODE {
            get {
                return ResourceManager.GetString("BANK_CONNECTION_MFA_CODE", resourceCulture);
            }
        }
        
        public static string BANK_CONNECTION_MFA_NEEDED {
            get {
                return ResourceManager.GetString("BANK_CONNECTION_MFA_NEEDED", resourceCulture);
            }
        }
        
        public static string BANK_CONNECTION_NAME {
            get {
                return ResourceManager.GetString("BANK_CONNECTION_NAME", resourceCulture);
            }
        }
        
        public static string BANK_CONNECTION_NEED_PRO_VALIDATION {
            get {
                return ResourceManager.GetString("BANK_CONNECTION_NEED_PRO_VALIDATION", resourceCulture);
            }
        }
        
        public static string BANK_CONNECTION_NEED_REFRESH {
            get {
                return ResourceManager.GetString("BANK_CONNECTION_NEED_REFRESH", resourceCulture);
            }
        }
        
        public static string BANK_CONNECTION_NEED_REFRESH_MFA {
            get {
                return ResourceManager.GetString("BANK_CONNECTION_NEED_REFRESH_MFA", resourceCulture);
            }
        }
        
        public static string BANK_CONNECTION_NEW {
            get {
                return ResourceManager.GetString("BANK_CONNECTION_NEW", resourceCulture);
            }
        }
        
        public static string BANK_CONNECTION_OPTION_UNAVAILABLE {
            get {
                return ResourceManager.GetString("BANK_CONNECTION_OPTION_UNAVAILABLE", resourceCulture);
            }
        }
        
        public static string BANK_CONNECTION_PASSWORD_EXPIRED_NEEDED {
            get {
                return ResourceManager.GetString("BANK_CONNECTION_PASSWORD_EXPIRED_NEEDED", resourceCulture);
            }
        }
        
        public static string BANK_CONNECTION_PWD_CHANGE_NEEDED {
            get {
                return ResourceManager.GetString("BANK_CONNECTION_PWD_CHANGE_NEEDED", resourceCulture);
            }
        }
        
        public static string BANK_CONNECTION_RAISE_LIMIT {
            get {
                return ResourceManager.GetString("BANK_CONNECTION_RAISE_LIMIT", resourceCulture);
            }
        }
        
        public static string BANK_CONNECTION_RAISE_LIMIT_TITLE {
            get {
                return ResourceManager.GetString("BANK_CONNECTION_RAISE_LIMIT_TITLE", resourceCulture);
            }
        }
        
        public static string BANK_CONNECTION_REFRESH {
            get {
                return ResourceManager.GetString("BANK_CONNECTION_REFRESH", resourceCulture);
            }
        }
        
        public static string BANK_CONNECTION_REFRESH_HISTORY {
            get {
                return ResourceManager.GetString("BANK_CONNECTION_REFRESH_HISTORY", resourceCulture);
            }
        }
        
        public static string BANK_CONNECTION_RENAME {
            get {
                return ResourceManager.GetString("BANK_CONNECTION_RENAME", resourceCulture);
            }
        }
        
        public static string BANK_CONNECTION_SCA_NEEDED {
            get {
                return ResourceManager.GetString("BANK_CONNECTION_SCA_NEEDED", resourceCulture);
            }
        }
        
        public static string BANK_CONNECTION_TITLE {
            get {
                return ResourceManager.GetString("BANK_CONNECTION_TITLE", resourceCulture);
            }
        }
        
        public static string BANK_CONNECTION_UPDATE_LOGIN {
            get {
                return ResourceManager.GetString("BANK_CONNECTION_UPDATE_LOGIN", resourceCulture);
            }
        }
        
        public static string BANK_CONNECTION_USER_INTERACTION_NEEDED {
            get {
                return ResourceManager.GetString("BANK_CONNECTION_USER_INTERACTION_NEEDED", resourceCulture);
            }
        }
        
        public static string BANK_CONNECTOR_CREDITCARD_MASKING {
            get {
                return ResourceManager.GetString("BANK_CONNECTOR_CREDITCARD_MASKING", resourceCulture);
            }
        }
        
        public static string BANK_CONNECTOR_DUPLICATE_MANAGEMENT {
            get {
                return ResourceManager.GetString("BANK_CONNECTOR_DUPLICATE_MANAGEMENT", resourceCulture);
            }
        }
        
        public static string BANK_CONNECTOR_SYNCHRONIZE_FEES {
            get {
                return ResourceManager.GetString("BANK_CONNECTOR_SYNCHRONIZE_FEES", resourceCulture);
            }
        }
        
        public static string BANK_CONNECTOR_SYNCHRONIZE_REIMBURSEMENTS {
            get {
                return ResourceManager.GetString("BANK_CONNECTOR_SYNCHRONIZE_REIMBURSEMENTS", resourceCulture);
            }
        }
        
        public static string BANK_DETAILS {
            get {
                return ResourceManager.GetString("BANK_DETAILS", resourceCulture);
            }
        }
        
        public static string BANK_DIRECT_CONNECTION {
            get {
                return ResourceManager.GetString("BANK_DIRECT_CONNECTION", resourceCulture);
            }
        }
        
        public static string BANK_DIRECT_CONNECTION_AIRPLUS_NOT_AVAILABLE {
            get {
                return ResourceManager.GetString("BANK_DIRECT_CONNECTION_AIRPLUS_NOT_AVAILABLE", resourceCulture);
            }
        }
        
        public static string BANK_DIRECT_CONNECTION_BANCA_INTESA_NOT_AVAILABLE {
            get {
                return ResourceManager.GetString("BANK_DIRECT_CONNECTION_BANCA_INTESA_NOT_AVAILABLE", resourceCulture);
            }
        }
        
        public static string BANK_DIRECT_CONNECTION_BNP_NOT_AVAILABLE {
            get {
                return ResourceManager.GetString("BANK_DIRECT_CONNECTION_BNP_NOT_AVAILABLE", resourceCulture);
            }
        }
        
        public static string BANK_DIRECT_CONNECTION_CITIBANK_NOT_AVAILABLE {
            get {
                return ResourceManager.GetString("BANK_DIRECT_CONNECTION_CITIBANK_NOT_AVAILABLE", resourceCulture);
            }
        }
        
        public static string BANK_DIRECT_CONNECTION_DEUTSCHE_BANK_NOT_AVAILABLE {
            get {
                return ResourceManager.GetString("BANK_DIRECT_CONNECTION_DEUTSCHE_BANK_NOT_AVAILABLE", resourceCulture);
            }
        }
        
        public static string BANK_DIRECT_CONNECTION_DEUTSCHE_BANK_USERNAME {
            get {
                return ResourceManager.GetString("BANK_DIRECT_CONNECTION_DEUTSCHE_BANK_USERNAME", resourceCulture);
            }
        }
        
        public static string BANK_DIRECT_CONNECTION_DEUTSCHE_BANK_USERNAME_HINT {
            get {
                return ResourceManager.GetString("BANK_DIRECT_CONNECTION_DEUTSCHE_BANK_USERNAME_HINT", resourceCulture);
            }
        }
        
        public static string BANK_DIRECT_CONNECTION_EBICS_NOT_AVAILABLE {
            get {
                return ResourceManager.GetString("BANK_DIRECT_CONNECTION_EBICS_NOT_AVAILABLE", resourceCulture);
            }
        }
        
        public static string BANK_DIRECT_CONNECTION_ENABLED {
            get {
                return ResourceManager.GetString("BANK_DIRECT_CONNECTION_ENABLED", resourceCulture);
            }
        }
        
        public static string BANK_DIRECT_CONNECTION_LCL_NOT_AVAILABLE {
            get {
                return ResourceManager.GetString("BANK_DIRECT_CONNECTION_LCL_NOT_AVAILABLE", resourceCulture);
            }
        }
        
        public static string BANK_DIRECT_CONNECTION_NAME_AIRPLUS {
            get {
                return ResourceManager.GetString("BANK_DIRECT_CONNECTION_NAME_AIRPLUS", resourceCulture);
            }
        }
        
        public static string BANK_DIRECT_CONNECTION_NAME_AMEX {
            get {
                return ResourceManager.GetString("BANK_DIRECT_CONNECTION_NAME_AMEX", resourceCulture);
            }
        }
        
        public static string BANK_DIRECT_CONNECTION_NAME_BANCA_INTESA {
            get {
                return ResourceManager.GetString("BANK_DIRECT_CONNECTION_NAME_BANCA_INTESA", resourceCulture);
            }
        }
        
        public static string BANK_DIRECT_CONNECTION_NAME_BNL {
            get {
                return ResourceManager.GetString("BANK_DIRECT_CONNECTION_NAME_BNL", resourceCulture);
            }
        }
        
        public static string BANK_DIRECT_CONNECTION_NAME_BNP_CARTE_CORPORATE {
            get {
                return ResourceManager.GetString("BANK_DIRECT_CONNECTION_NAME_BNP_CARTE_CORPORATE", resourceCulture);
            }
        }
        
        public static string BANK_DIRECT_CONNECTION_NAME_CITIBANK {
            get {
                return ResourceManager.GetString("BANK_DIRECT_CONNECTION_NAME_CITIBANK", resourceCulture);
            }
        }
        
        public static string BANK_DIRECT_CONNECTION_NAME_DEUTSCHEBANK {
            get {
                return ResourceManager.GetString("BANK_DIRECT_CONNECTION_NAME_DEUTSCHEBANK", resourceCulture);
            }
        }
        
        public static string BANK_DIRECT_CONNECTION_NAME_EBICS {
            get {
                return ResourceManager.GetString("BANK_DIRECT_CONNECTION_NAME_EBICS", resourceCulture);
            }
        }
        
        public static string BANK_DIRECT_CONNECTION_NAME_LCL {
            get {
                return ResourceManager.GetString("BANK_DIRECT_CONNECTION_NAME_LCL", resourceCulture);
            }
        }
        
        public static string BANK_DIRECT_CONNECTION_NAME_OBSARIO {
            get {
                return ResourceManager.GetString("BANK_DIRECT_CONNECTION_NAME_OBSARIO", resourceCulture);
            }
        }
        
        public static string BANK_DIRECT_CONNECTION_NAME_NEXI {
            get {
                return ResourceManager.GetString("BANK_DIRECT_CONNECTION_NAME_NEXI", resourceCulture);
            }
        }
        
        public static string BANK_DIRECT_CONNECTION_NAME_SMARTDATA_MASTERCARD {
            get {
                return ResourceManager.GetString("BANK_DIRECT_CONNECTION_NAME_SMARTDATA_MASTERCARD", resourceCulture);
            }
        }
        
        public static string BANK_DIRECT_CONNECTION_NAME_UBS {
            get {
                return ResourceManager.GetString("BANK_DIRECT_CONNECTION_NAME_UBS", resourceCulture);
            }
        }
        
        public static string BANK_DIRECT_CONNECTION_NAME_VISA {
            get {
                return ResourceManager.GetString("BANK_DIRECT_CONNECTION_NAME_VISA", resourceCulture);
            }
        }
        
        public static string BANK_DIRECT_CONNECTION_NEXI_NOT_AVAILABLE {
            get {
                return ResourceManager.GetString("BANK_DIRECT_CONNECTION_NEXI_NOT_AVAILABLE", resourceCulture);
            }
        }
        
        public static string BANK_DIRECT_CONNECTION_NEXI_USERNAME {
            get {
                return ResourceManager.GetString("BANK_DIRECT_CONNECTION_NEXI_USERNAME", resourceCulture);
            }
        }
        
        public static string BANK_DIRECT_CONNECTION_NEXI_USERNAME_HINT {
            get {
                return ResourceManager.GetString("BANK_DIRECT_CONNECTION_NEXI_USERNAME_HINT", resourceCulture);
            }
        }
        
        public static string BANK_DIRECT_CONNECTION_SETTINGS {
            get {
                return ResourceManager.GetString("BANK_DIRECT_CONNECTION_SETTINGS", resourceCulture);
            }
        }
        
        public static string BANK_DIRECT_CONNECTION_SMARTDATA_NOT_AVAILABLE {
            get {
                return ResourceManager.GetString("BANK_DIRECT_CONNECTION_SMARTDATA_NOT_AVAILABLE", resourceCulture);
            }
        }
        
        public static string BANK_DIRECT_CONNECTION_SOURCE_SETTINGS {
            get {
                return ResourceManager.GetString("BANK_DIRECT_CONNECTION_SOURCE_SETTINGS", resourceCulture);
            }
        }
        
        public static string BANK_DIRECT_CONNECTION_UBS_NOT_AVAILABLE {
            get {
                return ResourceManager.GetString("BANK_DIRECT_CONNECTION_UBS_NOT_AVAILABLE", resourceCulture);
            }
        }
        
        public static string BANK_DIRECT_CONNECTION_UBS_USERNAME {
            get {
                return ResourceManager.GetString("BANK_DIRECT_CONNECTION_UBS_USERNAME", resourceCulture);
            }
        }
        
        public static string BANK_DIRECT_CONNECTION_UBS_USERNAME_HINT {
            get {
                return ResourceManager.GetString("BANK_DIRECT_CONNECTION_UBS_USERNAME_HINT", resourceCulture);
            }
        }
        
        public static string BANK_DIRECT_CONNECTION_VISA_NOT_AVAILABLE {
            get {
                return ResourceManager.GetString("BANK_DIRECT_CONNECTION_VISA_NOT_AVAILABLE", resourceCulture);
            }
        }
        
        public static string BANK_EDIT_DIRECT_CONNECTION {
            get {
                return ResourceManager.GetString("BANK_EDIT_DIRECT_CONNECTION", resourceCulture);
            }
        }
        
        public static string BANK_ENABLE_DIRECT_CONNECTION {
            get {
                return ResourceManager.GetString("BANK_ENABLE_DIRECT_CONNECTION", resourceCulture);
            }
        }
        
        public static string BANK_IMPORT_SUCCESS {
            get {
                return ResourceManager.GetString("BANK_IMPORT_SUCCESS", resourceCulture);
            }
        }
        
        public static string BANK_IMPORT_WARNING {
            get {
                return ResourceManager.GetString("BANK_IMPORT_WARNING", resourceCulture);
            }
        }
        
        public static string BANK_LAST_TRANSACTION {
            get {
                return ResourceManager.GetString("BANK_LAST_TRANSACTION", resourceCulture);
            }
        }
        
        public static string BANK_MANUAL_CONNECTION {
            get {
                return ResourceManager.GetString("BANK_MANUAL_CONNECTION", resourceCulture);
            }
        }
        
        public static string BANK_NAME {
            get {
                return ResourceManager.GetString("BANK_NAME", resourceCulture);
            }
        }
        
        public static string BANK_NO_ACCOUNT_AVAILABLE {
            get {
                return ResourceManager.GetString("BANK_NO_ACCOUNT_AVAILABLE", resourceCulture);
            }
        }
        
        public static string BANK_NO_ACCOUNT_AVAILABLE_UNSYNC {
            get {
                return ResourceManager.GetString("BANK_NO_ACCOUNT_AVAILABLE_UNSYNC", resourceCulture);
            }
        }
        
        public static string BANK_RECONSILIATION_FIX_EXPENSE {
            get {
                return ResourceManager.GetString("BANK_RECONSILIATION_FIX_EXPENSE", resourceCulture);
            }
        }
        
        public static string BANK_RECONSILIATION_NO_TRANSACTION {
            get {
                return ResourceManager.GetString("BANK_RECONSILIATION_NO_TRANSACTION", resourceCulture);
            }
        }
        
        public static string BANK_STATEMENT_ACTION {
            get {
                return ResourceManager.GetString("BANK_STATEMENT_ACTION", resourceCulture);
            }
        }
        
        public static string BANK_STATEMENT_ACTION_CAMT053 {
            get {
                return ResourceManager.GetString("BANK_STATEMENT_ACTION_CAMT053", resourceCulture);
            }
        }
        
        public static string BANK_STATEMENT_ACTION_CFONB120 {
            get {
                return ResourceManager.GetString("BANK_STATEMENT_ACTION_CFONB120", resourceCulture);
            }
        }
        
        public static string BANK_STATEMENT_ACTION_PDF {
            get {
                return ResourceManager.GetString("BANK_STATEMENT_ACTION_PDF", resourceCulture);
            }
        }
        
        public static string BANK_STATEMENT_EDITION_DATE {
            get {
                return ResourceManager.GetString("BANK_STATEMENT_EDITION_DATE", resourceCulture);
            }
        }
        
        public static string BANK_STATEMENT_EDITION_FILE_TYPE {
            get {
                return ResourceManager.GetString("BANK_STATEMENT_EDITION_FILE_TYPE", resourceCulture);
            }
        }
        
        public static string BANK_STATEMENT_EDITION_FREQUENCY {
            get {
                return ResourceManager.GetString("BANK_STATEMENT_EDITION_FREQUENCY", resourceCulture);
            }
        }
        
        public static string BANK_STATEMENT_EDITION_FREQUENCY_ALL {
            get {
                return ResourceManager.GetString("BANK_STATEMENT_EDITION_FREQUENCY_ALL", resourceCulture);
            }
        }
        
        public static string BANK_STATEMENT_EDITION_FREQUENCY_DAILY {
            get {
                return ResourceManager.GetString("BANK_STATEMENT_EDITION_FREQUENCY_DAILY", resourceCulture);
            }
        }
        
        public static string BANK_STATEMENT_EDITION_FREQUENCY_MONTHLY {
            get {
                return ResourceManager.GetString("BANK_STATEMENT_EDITION_FREQUENCY_MONTHLY", resourceCulture);
            }
        }
        
        public static string BANK_STATEMENT_EDITION_PERIOD {
            get {
                return ResourceManager.GetString("BANK_STATEMENT_EDITION_PERIOD", resourceCulture);
            }
        }
        
        public static string BANK_STATEMENT_SEARCH_PLACEHOLDER {
            get {
                return ResourceManager.GetString("BANK_STATEMENT_SEARCH_PLACEHOLDER", resourceCulture);
            }
        }
        
        public static string BANK_SYNC_ACCOUNT {
            get {
                return ResourceManager.GetString("BANK_SYNC_ACCOUNT", resourceCulture);
            }
        }
        
        public static string BANK_TRANSACTION_COUNT {
            get {
                return ResourceManager.GetString("BANK_TRANSACTION_COUNT", resourceCulture);
            }
        }
        
        public static string BANK_TRANSACTION_ERROR_COUNT {
            get {
                return ResourceManager.GetString("BANK_TRANSACTION_ERROR_COUNT", resourceCulture);
            }
        }
        
        public static string BANK_TRANSACTION_FILTER_ALL {
            get {
                return ResourceManager.GetString("BANK_TRANSACTION_FILTER_ALL", resourceCulture);
            }
        }
        
        public static string BANK_TRANSACTION_FILTER_ONLY_ERRORS {
            get {
                return ResourceManager.GetString("BANK_TRANSACTION_FILTER_ONLY_ERRORS", resourceCulture);
            }
        }
        
        public static string BANK_TRANSACTION_MULTICARD_CARD_HELP {
            get {
                return ResourceManager.GetString("BANK_TRANSACTION_MULTICARD_CARD_HELP", resourceCulture);
            }
        }
        
        public static string BANK_TRANSACTION_MULTICARD_NOCARDNUMBER_USER_HELP {
            get {
                return ResourceManager.GetString("BANK_TRANSACTION_MULTICARD_NOCARDNUMBER_USER_HELP", resourceCulture);
            }
        }
        
        public static string BANK_TRANSACTION_MULTICARD_UNKNOWNCARDINN2F_MULTIUSER_HELP {
            get {
                return ResourceManager.GetString("BANK_TRANSACTION_MULTICARD_UNKNOWNCARDINN2F_MULTIUSER_HELP", resourceCulture);
            }
        }
        
        public static string BANK_TRANSACTION_MULTICARD_UNKNOWNCARDINN2F_USER_HELP {
            get {
                return ResourceManager.GetString("BANK_TRANSACTION_MULTICARD_UNKNOWNCARDINN2F_USER_HELP", resourceCulture);
            }
        }
        
        public static string BANK_TRANSACTION_TITLE {
            get {
                return ResourceManager.GetString("BANK_TRANSACTION_TITLE", resourceCulture);
            }
        }
        
        public static string BANK_TRANSFER_FILE_GENERATION {
            get {
                return ResourceManager.GetString("BANK_TRANSFER_FILE_GENERATION", resourceCulture);
            }
        }
        
        public static string BANK_TRANSFER_FILE_GENERATION_SECTION_ALERT_TEXT {
            get {
                return ResourceManager.GetString("BANK_TRANSFER_FILE_GENERATION_SECTION_ALERT_TEXT", resourceCulture);
            }
        }
        
        public static string BANK_TRANSFER_FILE_GENERATION_SECTION_TIP {
            get {
                return ResourceManager.GetString("BANK_TRANSFER_FILE_GENERATION_SECTION_TIP", resourceCulture);
            }
        }
        
        public static string BANK_UNSYNC_ACCOUNT {
            get {
                return ResourceManager.GetString("BANK_UNSYNC_ACCOUNT", resourceCulture);
            }
        }
        
        public static string BASED {
            get {
                return ResourceManager.GetString("BASED", resourceCulture);
            }
        }
        
        public static string BEFORE {
            get {
                return ResourceManager.GetString("BEFORE", resourceCulture);
            }
        }
        
        public static string BEFORE_DUE_DATE {
            get {
                return ResourceManager.GetString("BEFORE_DUE_DATE", resourceCulture);
            }
        }
        
        public static string BILL {
            get {
                return ResourceManager.GetString("BILL", resourceCulture);
            }
        }
        
        public static string BIMONTHLY {
            get {
                return ResourceManager.GetString("BIMONTHLY", resourceCulture);
            }
        }
        
        public static string BIRTHDATE {
            get {
                return ResourceManager.GetString("BIRTHDATE", resourceCulture);
            }
        }
        
        public static string BLOCKING {
            get {
                return ResourceManager.GetString("BLOCKING", resourceCulture);
            }
        }
        
        public static string BLOCKING_ALERT_COL_HEADER {
            get {
                return ResourceManager.GetString("BLOCKING_ALERT_COL_HEADER", resourceCulture);
            }
        }
        
        public static string BLOCKING_MESSAGE {
            get {
                return ResourceManager.GetString("BLOCKING_MESSAGE", resourceCulture);
            }
        }
        
        public static string BLOCKING_TIPS {
            get {
                return ResourceManager.GetString("BLOCKING_TIPS", resourceCulture);
            }
        }
        
        public static string BONUS {
            get {
                return ResourceManager.GetString("BONUS", resourceCulture);
            }
        }
        
        public static string BOOKED_BY {
            get {
                return ResourceManager.GetString("BOOKED_BY", resourceCulture);
            }
        }
        
        public static string BORDER_CROSSING_DATE {
            get {
                return ResourceManager.GetString("BORDER_CROSSING_DATE", resourceCulture);
            }
        }
        
        public static string BORDER_CROSSING_TIME {
            get {
                return ResourceManager.GetString("BORDER_CROSSING_TIME", resourceCulture);
            }
        }
        
        public static string BREAKING_FIELD_TITLE {
            get {
                return ResourceManager.GetString("BREAKING_FIELD_TITLE", resourceCulture);
            }
        }
        
        public static string BUDGET {
            get {
                return ResourceManager.GetString("BUDGET", resourceCulture);
            }
        }
        
        public static string BUDGET_CONSUMED_ERROR {
            get {
                return ResourceManager.GetString("BUDGET_CONSUMED_ERROR", resourceCulture);
            }
        }
        
        public static string BUDGET_CREATED {
            get {
                return ResourceManager.GetString("BUDGET_CREATED", resourceCulture);
            }
        }
    }
}
