namespace obsario.Resources {
    public partial class obsarioApp {
        
        public static string EXTERNAL_CONNECTOR_NAME {
            get {
                return ResourceManager.GetString("EXTERNAL_CONNECTOR_NAME", resourceCulture);
            }
        }
        
        public static string EXTERNAL_CONNECTOR_NOFILE {
            get {
                return ResourceManager.GetString("EXTERNAL_CONNECTOR_NOFILE", resourceCulture);
            }
        }
        
        public static string EXTERNAL_CONNECTOR_NOFILE_ERROR {
            get {
                return ResourceManager.GetString("EXTERNAL_CONNECTOR_NOFILE_ERROR", resourceCulture);
            }
        }
        
        public static string EXTERNAL_CONNECTOR_NOFILE_NORMAL {
            get {
                return ResourceManager.GetString("EXTERNAL_CONNECTOR_NOFILE_NORMAL", resourceCulture);
            }
        }
        
        public static string EXTERNAL_CONNECTOR_NOTIFY_SETTINGS {
            get {
                return ResourceManager.GetString("EXTERNAL_CONNECTOR_NOTIFY_SETTINGS", resourceCulture);
            }
        }
        
        public static string EXTERNAL_CONNECTOR_OPTION_NOT_ACTIVATED {
            get {
                return ResourceManager.GetString("EXTERNAL_CONNECTOR_OPTION_NOT_ACTIVATED", resourceCulture);
            }
        }
        
        public static string EXTERNAL_CONNECTOR_REPORT_MODE {
            get {
                return ResourceManager.GetString("EXTERNAL_CONNECTOR_REPORT_MODE", resourceCulture);
            }
        }
        
        public static string EXTERNAL_CONNECTOR_REPORTTYPE {
            get {
                return ResourceManager.GetString("EXTERNAL_CONNECTOR_REPORTTYPE", resourceCulture);
            }
        }
        
        public static string EXTERNAL_CONNECTOR_RESULT_CONDITION {
            get {
                return ResourceManager.GetString("EXTERNAL_CONNECTOR_RESULT_CONDITION", resourceCulture);
            }
        }
        
        public static string EXTERNAL_CONNECTOR_SAME_THOUSAND_AND_DECIMAL_SEPARATOR_ERROR {
            get {
                return ResourceManager.GetString("EXTERNAL_CONNECTOR_SAME_THOUSAND_AND_DECIMAL_SEPARATOR_ERROR", resourceCulture);
            }
        }
        
        public static string EXTERNAL_CONNECTOR_SEND_ALL_ADMINS {
            get {
                return ResourceManager.GetString("EXTERNAL_CONNECTOR_SEND_ALL_ADMINS", resourceCulture);
            }
        }
        
        public static string EXTERNAL_CONNECTOR_SEND_CUSTOM {
            get {
                return ResourceManager.GetString("EXTERNAL_CONNECTOR_SEND_CUSTOM", resourceCulture);
            }
        }
        
        public static string EXTERNAL_CONNECTOR_SEND_EMAIL_TO {
            get {
                return ResourceManager.GetString("EXTERNAL_CONNECTOR_SEND_EMAIL_TO", resourceCulture);
            }
        }
        
        public static string EXTERNAL_CONNECTOR_SIMPLEMODE {
            get {
                return ResourceManager.GetString("EXTERNAL_CONNECTOR_SIMPLEMODE", resourceCulture);
            }
        }
        
        public static string EXTERNAL_CONNECTOR_SIMPLEMODE_DESCRIPTION {
            get {
                return ResourceManager.GetString("EXTERNAL_CONNECTOR_SIMPLEMODE_DESCRIPTION", resourceCulture);
            }
        }
        
        public static string EXTERNAL_CONNECTOR_SMARTMODE {
            get {
                return ResourceManager.GetString("EXTERNAL_CONNECTOR_SMARTMODE", resourceCulture);
            }
        }
        
        public static string EXTERNAL_CONNECTOR_SMARTMODE_DESCRIPTION {
            get {
                return ResourceManager.GetString("EXTERNAL_CONNECTOR_SMARTMODE_DESCRIPTION", resourceCulture);
            }
        }
        
        public static string EXTERNAL_CONNECTOR_THOUSAND_SEPARATOR_HINT {
            get {
                return ResourceManager.GetString("EXTERNAL_CONNECTOR_THOUSAND_SEPARATOR_HINT", resourceCulture);
            }
        }
        
        public static string EXTERNAL_CONNECTOR_WHEN_FAILLURE {
            get {
                return ResourceManager.GetString("EXTERNAL_CONNECTOR_WHEN_FAILLURE", resourceCulture);
            }
        }
        
        public static string EXTERNAL_CONNECTORS {
            get {
                return ResourceManager.GetString("EXTERNAL_CONNECTORS", resourceCulture);
            }
        }
        
        public static string EXTERNAL_CONNECTORS_EGENCIA_COMPANY_ID {
            get {
                return ResourceManager.GetString("EXTERNAL_CONNECTORS_EGENCIA_COMPANY_ID", resourceCulture);
            }
        }
        
        public static string EXTERNAL_CONNECTORS_ENABLED {
            get {
                return ResourceManager.GetString("EXTERNAL_CONNECTORS_ENABLED", resourceCulture);
            }
        }
        
        public static string EXTERNAL_CONNECTORS_SEARCH_PATTERN_HINT {
            get {
                return ResourceManager.GetString("EXTERNAL_CONNECTORS_SEARCH_PATTERN_HINT", resourceCulture);
            }
        }
        
        public static string EXTERNAL_GUEST_PLURAL {
            get {
                return ResourceManager.GetString("EXTERNAL_GUEST_PLURAL", resourceCulture);
            }
        }
        
        public static string EXTERNAL_INVOICE {
            get {
                return ResourceManager.GetString("EXTERNAL_INVOICE", resourceCulture);
            }
        }
        
        public static string EXTERNAL_INVOICE_DELETE_FILE_HINT {
            get {
                return ResourceManager.GetString("EXTERNAL_INVOICE_DELETE_FILE_HINT", resourceCulture);
            }
        }
        
        public static string EXTERNAL_INVOICE_DIRECTORY_HINT {
            get {
                return ResourceManager.GetString("EXTERNAL_INVOICE_DIRECTORY_HINT", resourceCulture);
            }
        }
        
        public static string EXTERNAL_INVOICE_FILENAME_INFO {
            get {
                return ResourceManager.GetString("EXTERNAL_INVOICE_FILENAME_INFO", resourceCulture);
            }
        }
        
        public static string EXTERNAL_INVOICES {
            get {
                return ResourceManager.GetString("EXTERNAL_INVOICES", resourceCulture);
            }
        }
        
        public static string EXTERNAL_INVOICES_DISABLE_MESSAGE {
            get {
                return ResourceManager.GetString("EXTERNAL_INVOICES_DISABLE_MESSAGE", resourceCulture);
            }
        }
        
        public static string EXTERNAL_INVOICES_PARAM {
            get {
                return ResourceManager.GetString("EXTERNAL_INVOICES_PARAM", resourceCulture);
            }
        }
        
        public static string EXTERNAL_INVOICES_PLURAL_NAME {
            get {
                return ResourceManager.GetString("EXTERNAL_INVOICES_PLURAL_NAME", resourceCulture);
            }
        }
        
        public static string EXTERNAL_INVOICES_SINGULAR_NAME {
            get {
                return ResourceManager.GetString("EXTERNAL_INVOICES_SINGULAR_NAME", resourceCulture);
            }
        }
        
        public static string FAILED_ITEMS {
            get {
                return ResourceManager.GetString("FAILED_ITEMS", resourceCulture);
            }
        }
        
        public static string FAILED_TRANSACTION_CONNECTOR {
            get {
                return ResourceManager.GetString("FAILED_TRANSACTION_CONNECTOR", resourceCulture);
            }
        }
        
        public static string FAILURE {
            get {
                return ResourceManager.GetString("FAILURE", resourceCulture);
            }
        }
        
        public static string FAIRJUNGLE_AUTOMATICALLY_CONFIGURED {
            get {
                return ResourceManager.GetString("FAIRJUNGLE_AUTOMATICALLY_CONFIGURED", resourceCulture);
            }
        }
        
        public static string FAIRJUNGLE_BUTTON_APIKEY_HINT {
            get {
                return ResourceManager.GetString("FAIRJUNGLE_BUTTON_APIKEY_HINT", resourceCulture);
            }
        }
        
        public static string FAIRJUNGLE_CONNECTION_CORRECT {
            get {
                return ResourceManager.GetString("FAIRJUNGLE_CONNECTION_CORRECT", resourceCulture);
            }
        }
        
        public static string FAIRJUNGLE_CONNECTION_ERROR {
            get {
                return ResourceManager.GetString("FAIRJUNGLE_CONNECTION_ERROR", resourceCulture);
            }
        }
        
        public static string FAQ {
            get {
                return ResourceManager.GetString("FAQ", resourceCulture);
            }
        }
        
        public static string FAVORITE_EXPORT_SAVE_AS {
            get {
                return ResourceManager.GetString("FAVORITE_EXPORT_SAVE_AS", resourceCulture);
            }
        }
        
        public static string FAVORITE_TRIP_ARRIVAL_HINT {
            get {
                return ResourceManager.GetString("FAVORITE_TRIP_ARRIVAL_HINT", resourceCulture);
            }
        }
        
        public static string FAVORITE_TRIP_DEPARTURE_HINT {
            get {
                return ResourceManager.GetString("FAVORITE_TRIP_DEPARTURE_HINT", resourceCulture);
            }
        }
        
        public static string FAVORITE_TRIP_MAPS_HELP_MESSAGE {
            get {
                return ResourceManager.GetString("FAVORITE_TRIP_MAPS_HELP_MESSAGE", resourceCulture);
            }
        }
        
        public static string FAVORITE_TRIP_MAPS_WARNING {
            get {
                return ResourceManager.GetString("FAVORITE_TRIP_MAPS_WARNING", resourceCulture);
            }
        }
        
        public static string FAVORITE_TRIP_NAME_HINT {
            get {
                return ResourceManager.GetString("FAVORITE_TRIP_NAME_HINT", resourceCulture);
            }
        }
        
        public static string FAVORITES {
            get {
                return ResourceManager.GetString("FAVORITES", resourceCulture);
            }
        }
        
        public static string FAVORITES_REPORTING_ADD_NAME {
            get {
                return ResourceManager.GetString("FAVORITES_REPORTING_ADD_NAME", resourceCulture);
            }
        }
        
        public static string FAVORITES_REPORTING_ADD_SUCCESS {
            get {
                return ResourceManager.GetString("FAVORITES_REPORTING_ADD_SUCCESS", resourceCulture);
            }
        }
        
        public static string FAVORITES_REPORTING_ADD_TITLE {
            get {
                return ResourceManager.GetString("FAVORITES_REPORTING_ADD_TITLE", resourceCulture);
            }
        }
        
        public static string FAVORITES_REPORTING_INFO {
            get {
                return ResourceManager.GetString("FAVORITES_REPORTING_INFO", resourceCulture);
            }
        }
        
        public static string FAVORITES_REPORTING_NAME_EXISTS {
            get {
                return ResourceManager.GetString("FAVORITES_REPORTING_NAME_EXISTS", resourceCulture);
            }
        }
        
        public static string FAVORITES_TRIPS {
            get {
                return ResourceManager.GetString("FAVORITES_TRIPS", resourceCulture);
            }
        }
        
        public static string FAVORITES_TRIPS_DELETE_MESSAGE {
            get {
                return ResourceManager.GetString("FAVORITES_TRIPS_DELETE_MESSAGE", resourceCulture);
            }
        }
        
        public static string FAVORITES_TRIPS_FROM_MAPS {
            get {
                return ResourceManager.GetString("FAVORITES_TRIPS_FROM_MAPS", resourceCulture);
            }
        }
        
        public static string FEATURE_LOCKED_MESSAGE {
            get {
                return ResourceManager.GetString("FEATURE_LOCKED_MESSAGE", resourceCulture);
            }
        }
        
        public static string FEATURE_LOCKED_TITLE {
            get {
                return ResourceManager.GetString("FEATURE_LOCKED_TITLE", resourceCulture);
            }
        }
        
        public static string FETCH_AUTOMATIC_LOGO_FAILED {
            get {
                return ResourceManager.GetString("FETCH_AUTOMATIC_LOGO_FAILED", resourceCulture);
            }
        }
        
        public static string FILE_DOWNLOAD_MESSAGE {
            get {
                return ResourceManager.GetString("FILE_DOWNLOAD_MESSAGE", resourceCulture);
            }
        }
        
        public static string FILE_DOWNLOAD_MESSAGE_ERROR {
            get {
                return ResourceManager.GetString("FILE_DOWNLOAD_MESSAGE_ERROR", resourceCulture);
            }
        }
        
        public static string FILE_FORMAT {
            get {
                return ResourceManager.GetString("FILE_FORMAT", resourceCulture);
            }
        }
        
        public static string FILE_GENERATION_FREQUENCY {
            get {
                return ResourceManager.GetString("FILE_GENERATION_FREQUENCY", resourceCulture);
            }
        }
        
        public static string FILE_LIST {
            get {
                return ResourceManager.GetString("FILE_LIST", resourceCulture);
            }
        }
        
        public static string FILE_VIEWER_UNAVAILABLE {
            get {
                return ResourceManager.GetString("FILE_VIEWER_UNAVAILABLE", resourceCulture);
            }
        }
        
        public static string FILENAME {
            get {
                return ResourceManager.GetString("FILENAME", resourceCulture);
            }
        }
        
        public static string FILESIZE {
            get {
                return ResourceManager.GetString("FILESIZE", resourceCulture);
            }
        }
        
        public static string FILL_COLUMN_HEADER_ROW_FOR_GET_COLUMN_NAME {
            get {
                return ResourceManager.GetString("FILL_COLUMN_HEADER_ROW_FOR_GET_COLUMN_NAME", resourceCulture);
            }
        }
        
        public static string FILTER {
            get {
                return ResourceManager.GetString("FILTER", resourceCulture);
            }
        }
        
        public static string FILTER_ALREADY_VALIDATED {
            get {
                return ResourceManager.GetString("FILTER_ALREADY_VALIDATED", resourceCulture);
            }
        }
        
        public static string FILTER_CONTAINING_TEXT {
            get {
                return ResourceManager.GetString("FILTER_CONTAINING_TEXT", resourceCulture);
            }
        }
        
        public static string FILTER_CONTAINING_TEXT_HINT {
            get {
                return ResourceManager.GetString("FILTER_CONTAINING_TEXT_HINT", resourceCulture);
            }
        }
        
        public static string FILTER_CONTAINING_TEXT_HINT2 {
            get {
                return ResourceManager.GetString("FILTER_CONTAINING_TEXT_HINT2", resourceCulture);
            }
        }
        
        public static string FILTER_ENTITIES_SELECTED_COUNT {
            get {
                return ResourceManager.GetString("FILTER_ENTITIES_SELECTED_COUNT", resourceCulture);
            }
        }
        
        public static string FILTER_EXPENSE_ALERT {
            get {
                return ResourceManager.GetString("FILTER_EXPENSE_ALERT", resourceCulture);
            }
        }
        
        public static string FILTER_EXPENSE_ALERT_DAYOFF {
            get {
                return ResourceManager.GetString("FILTER_EXPENSE_ALERT_DAYOFF", resourceCulture);
            }
        }
        
        public static string FILTER_EXPENSE_ALERT_DUPLICATE {
            get {
                return ResourceManager.GetString("FILTER_EXPENSE_ALERT_DUPLICATE", resourceCulture);
            }
        }
        
        public static string FILTER_EXPENSE_ALERT_LIMIT_EXCEEDING {
            get {
                return ResourceManager.GetString("FILTER_EXPENSE_ALERT_LIMIT_EXCEEDING", resourceCulture);
            }
        }
        
        public static string FILTER_EXPENSE_ALERT_LIMIT_RAISED {
            get {
                return ResourceManager.GetString("FILTER_EXPENSE_ALERT_LIMIT_RAISED", resourceCulture);
            }
        }
        
        public static string FILTER_EXPENSE_ALERT_NO_ALERT {
            get {
                return ResourceManager.GetString("FILTER_EXPENSE_ALERT_NO_ALERT", resourceCulture);
            }
        }
        
        public static string FILTER_EXPENSE_ALERT_OCCURENCE_EXCEEDING {
            get {
                return ResourceManager.GetString("FILTER_EXPENSE_ALERT_OCCURENCE_EXCEEDING", resourceCulture);
            }
        }
        
        public static string FILTER_EXPENSE_ALERT_PERDIEM_MEAL {
            get {
                return ResourceManager.GetString("FILTER_EXPENSE_ALERT_PERDIEM_MEAL", resourceCulture);
            }
        }
        
        public static string FILTER_EXPENSE_ALERT_VAT {
            get {
                return ResourceManager.GetString("FILTER_EXPENSE_ALERT_VAT", resourceCulture);
            }
        }
        
        public static string FILTER_EXPENSE_ALERT_VEHICLE_STATUS {
            get {
                return ResourceManager.GetString("FILTER_EXPENSE_ALERT_VEHICLE_STATUS", resourceCulture);
            }
        }
        
        public static string FILTER_EXPENSE_DESCRIPTION {
            get {
                return ResourceManager.GetString("FILTER_EXPENSE_DESCRIPTION", resourceCulture);
            }
        }
        
        public static string FILTER_EXPENSE_DOCUMENT_ID {
            get {
                return ResourceManager.GetString("FILTER_EXPENSE_DOCUMENT_ID", resourceCulture);
            }
        }
        
        public static string FILTER_EXPENSE_DOCUMENT_ID_HELP {
            get {
                return ResourceManager.GetString("FILTER_EXPENSE_DOCUMENT_ID_HELP", resourceCulture);
            }
        }
        
        public static string FILTER_EXPENSE_RERENCENCE {
            get {
                return ResourceManager.GetString("FILTER_EXPENSE_RERENCENCE", resourceCulture);
            }
        }
        
        public static string FILTER_EXPENSE_SPECIFIC {
            get {
                return ResourceManager.GetString("FILTER_EXPENSE_SPECIFIC", resourceCulture);
            }
        }
        
        public static string FILTER_EXPENSE_SPECIFIC_AMOUNT_TOTALTAXES {
            get {
                return ResourceManager.GetString("FILTER_EXPENSE_SPECIFIC_AMOUNT_TOTALTAXES", resourceCulture);
            }
        }
        
        public static string FILTER_EXPENSE_SPECIFIC_AMOUNT_TOTALTAXES_MAX {
            get {
                return ResourceManager.GetString("FILTER_EXPENSE_SPECIFIC_AMOUNT_TOTALTAXES_MAX", resourceCulture);
            }
        }
        
        public static string FILTER_EXPENSE_SPECIFIC_AMOUNT_TOTALTAXES_MIN {
            get {
                return ResourceManager.GetString("FILTER_EXPENSE_SPECIFIC_AMOUNT_TOTALTAXES_MIN", resourceCulture);
            }
        }
        
        public static string FILTER_EXPENSE_SPECIFIC_AMOUNT_WITHOUTTAX {
            get {
                return ResourceManager.GetString("FILTER_EXPENSE_SPECIFIC_AMOUNT_WITHOUTTAX", resourceCulture);
            }
        }
        
        public static string FILTER_EXPENSE_SPECIFIC_AMOUNT_WITHOUTTAX_MAX {
            get {
                return ResourceManager.GetString("FILTER_EXPENSE_SPECIFIC_AMOUNT_WITHOUTTAX_MAX", resourceCulture);
            }
        }
        
        public static string FILTER_EXPENSE_SPECIFIC_AMOUNT_WITHOUTTAX_MIN {
            get {
                return ResourceManager.GetString("FILTER_EXPENSE_SPECIFIC_AMOUNT_WITHOUTTAX_MIN", resourceCulture);
            }
        }
        
        public static string FILTER_EXPENSE_SPECIFIC_TAX_RATE {
            get {
                return ResourceManager.GetString("FILTER_EXPENSE_SPECIFIC_TAX_RATE", resourceCulture);
            }
        }
        
        public static string FILTER_HAS_CLONE_ALERT {
            get {
                return ResourceManager.GetString("FILTER_HAS_CLONE_ALERT", resourceCulture);
            }
        }
        
        public static string FILTER_HAS_COMMENT {
            get {
                return ResourceManager.GetString("FILTER_HAS_COMMENT", resourceCulture);
            }
        }
        
        public static string FILTER_HAS_DAYOFF_ALERT {
            get {
                return ResourceManager.GetString("FILTER_HAS_DAYOFF_ALERT", resourceCulture);
            }
        }
        
        public static string FILTER_HAS_ERROR {
            get {
                return ResourceManager.GetString("FILTER_HAS_ERROR", resourceCulture);
            }
        }
        
        public static string FILTER_HAS_NOTHING {
            get {
                return ResourceManager.GetString("FILTER_HAS_NOTHING", resourceCulture);
            }
        }
        
        public static string FILTER_HAS_PER_DIEM_MEAL_ALERT {
            get {
                return ResourceManager.GetString("FILTER_HAS_PER_DIEM_MEAL_ALERT", resourceCulture);
            }
        }
        
        public static string FILTER_HAS_PLAFOND_ALERT {
            get {
                return ResourceManager.GetString("FILTER_HAS_PLAFOND_ALERT", resourceCulture);
            }
        }
        
        public static string FILTER_HAS_REBILLABLE {
            get {
                return ResourceManager.GetString("FILTER_HAS_REBILLABLE", resourceCulture);
            }
        }
        
        public static string FILTER_HAS_TITLE {
            get {
                return ResourceManager.GetString("FILTER_HAS_TITLE", resourceCulture);
            }
        }
        
        public static string FILTER_HAS_TITLE_ELEMENT {
            get {
                return ResourceManager.GetString("FILTER_HAS_TITLE_ELEMENT", resourceCulture);
            }
        }
        
        public static string FILTER_HAS_VAT_ALERT {
            get {
                return ResourceManager.GetString("FILTER_HAS_VAT_ALERT", resourceCulture);
            }
        }
        
        public static string FILTER_HAS_VEHICLE_STATUS_ALERT {
            get {
                return ResourceManager.GetString("FILTER_HAS_VEHICLE_STATUS_ALERT", resourceCulture);
            }
        }
        
        public static string FILTER_INVOICE_ALERT {
            get {
                return ResourceManager.GetString("FILTER_INVOICE_ALERT", resourceCulture);
            }
        }
        
        public static string FILTER_LESS {
            get {
                return ResourceManager.GetString("FILTER_LESS", resourceCulture);
            }
        }
        
        public static string FILTER_MAX_AMOUNT {
            get {
                return ResourceManager.GetString("FILTER_MAX_AMOUNT", resourceCulture);
            }
        }
        
        public static string FILTER_MAX_AMOUNT_SHORT {
            get {
                return ResourceManager.GetString("FILTER_MAX_AMOUNT_SHORT", resourceCulture);
            }
        }
        
        public static string FILTER_MAX_DATE {
            get {
                return ResourceManager.GetString("FILTER_MAX_DATE", resourceCulture);
            }
        }
        
        public static string FILTER_MIN_AMOUNT {
            get {
                return ResourceManager.GetString("FILTER_MIN_AMOUNT", resourceCulture);
            }
        }
        
        public static string FILTER_MIN_AMOUNT_SHORT {
            get {
                return ResourceManager.GetString("FILTER_MIN_AMOUNT_SHORT", resourceCulture);
            }
        }
        
        public static string FILTER_MIN_DATE {
            get {
                return ResourceManager.GetString("FILTER_MIN_DATE", resourceCulture);
            }
        }
        
        public static string FILTER_MORE {
            get {
                return ResourceManager.GetString("FILTER_MORE", resourceCulture);
            }
        }
        
        public static string FILTER_REBILLABLE {
            get {
                return ResourceManager.GetString("FILTER_REBILLABLE", resourceCulture);
            }
        }
        
        public static string FILTER_REIMBURSABLE {
            get {
                return ResourceManager.GetString("FILTER_REIMBURSABLE", resourceCulture);
            }
        }
        
        public static string FILTER_REPORT_HIDE_EMPTY_REPORT {
            get {
                return ResourceManager.GetString("FILTER_REPORT_HIDE_EMPTY_REPORT", resourceCulture);
            }
        }
        
        public static string FILTER_REPORT_HIDE_EMPTY_REPORT_2 {
            get {
                return ResourceManager.GetString("FILTER_REPORT_HIDE_EMPTY_REPORT_2", resourceCulture);
            }
        }
        
        public static string FILTER_REPORT_ID {
            get {
                return ResourceManager.GetString("FILTER_REPORT_ID", resourceCulture);
            }
        }
        
        public static string FILTER_REPORT_NUMBER {
            get {
                return ResourceManager.GetString("FILTER_REPORT_NUMBER", resourceCulture);
            }
        }
        
        public static string FILTER_REPORT_NUMBER_2 {
            get {
                return ResourceManager.GetString("FILTER_REPORT_NUMBER_2", resourceCulture);
            }
        }
        
        public static string FILTER_REPORTED {
            get {
                return ResourceManager.GetString("FILTER_REPORTED", resourceCulture);
            }
        }
        
        public static string FILTER_RESET {
            get {
                return ResourceManager.GetString("FILTER_RESET", resourceCulture);
            }
        }
        
        public static string FILTER_SEE_ONLY_WITH_CONVERSATIONS_ELEMENTS {
            get {
                return ResourceManager.GetString("FILTER_SEE_ONLY_WITH_CONVERSATIONS_ELEMENTS", resourceCulture);
            }
        }
        
        public static string FILTER_SEE_ONLY_WITH_CONVERSATIONS_REPORTS {
            get {
                return ResourceManager.GetString("FILTER_SEE_ONLY_WITH_CONVERSATIONS_REPORTS", resourceCulture);
            }
        }
        
        public static string FILTER_SEE_ONLY_WITH_OPEN_CONVERSATION_CHOICE {
            get {
                return ResourceManager.GetString("FILTER_SEE_ONLY_WITH_OPEN_CONVERSATION_CHOICE", resourceCulture);
            }
        }
        
        public static string FILTER_SEE_ONLY_WITH_WAITING_ANSWER_CONVERSATION_CHOICE {
            get {
                return ResourceManager.GetString("FILTER_SEE_ONLY_WITH_WAITING_ANSWER_CONVERSATION_CHOICE", resourceCulture);
            }
        }
        
        public static string FILTER_SHOW_COLUMNS {
            get {
                return ResourceManager.GetString("FILTER_SHOW_COLUMNS", resourceCulture);
            }
        }
        
        public static string FILTER_SUBMITTED {
            get {
                return ResourceManager.GetString("FILTER_SUBMITTED", resourceCulture);
            }
        }
        
        public static string FILTERS {
            get {
                return ResourceManager.GetString("FILTERS", resourceCulture);
            }
        }
        
        public static string FINISH {
            get {
                return ResourceManager.GetString("FINISH", resourceCulture);
            }
        }
        
        public static string FIRST_MONTH {
            get {
                return ResourceManager.GetString("FIRST_MONTH", resourceCulture);
            }
        }
        
        public static string FIRST_RESULTS {
            get {
                return ResourceManager.GetString("FIRST_RESULTS", resourceCulture);
            }
        }
        
        public static string FIX {
            get {
                return ResourceManager.GetString("FIX", resourceCulture);
            }
        }
        
        public static string FIXED_AMOUNT_FOR_MILEAGE_ALLOWANCE {
            get {
                return ResourceManager.GetString("FIXED_AMOUNT_FOR_MILEAGE_ALLOWANCE", resourceCulture);
            }
        }
        
        public static string FIXED_AMOUNT_FOR_MILEAGE_ALLOWANCE_HELP {
            get {
                return ResourceManager.GetString("FIXED_AMOUNT_FOR_MILEAGE_ALLOWANCE_HELP", resourceCulture);
            }
        }
        
        public static string FLAT_RATE_APPLIED {
            get {
                return ResourceManager.GetString("FLAT_RATE_APPLIED", resourceCulture);
            }
        }
        
        public static string FLAT_RATE_DEDUCTION_ADD_AMOUNT {
            get {
                return ResourceManager.GetString("FLAT_RATE_DEDUCTION_ADD_AMOUNT", resourceCulture);
            }
        }
        
        public static string FLAT_RATE_DEDUCTION_APPLY_DATE {
            get {
                return ResourceManager.GetString("FLAT_RATE_DEDUCTION_APPLY_DATE", resourceCulture);
            }
        }
        
        public static string FLAT_RATE_DEDUCTION_MODAL_ADD {
            get {
                return ResourceManager.GetString("FLAT_RATE_DEDUCTION_MODAL_ADD", resourceCulture);
            }
        }
        
        public static string FLAT_RATE_DEDUCTION_MODAL_TITLE {
            get {
                return ResourceManager.GetString("FLAT_RATE_DEDUCTION_MODAL_TITLE", resourceCulture);
            }
        }
        
        public static string FLAT_RATE_DEDUCTION_NAME {
            get {
                return ResourceManager.GetString("FLAT_RATE_DEDUCTION_NAME", resourceCulture);
            }
        }
        
        public static string FLAT_RATE_FORFEIT_OR_PROPORTIONAL_TITLE {
            get {
                return ResourceManager.GetString("FLAT_RATE_FORFEIT_OR_PROPORTIONAL_TITLE", resourceCulture);
            }
        }
        
        public static string FLAT_RATE_FORFEIT_OR_PROPORTIONAL_WARNING {
            get {
                return ResourceManager.GetString("FLAT_RATE_FORFEIT_OR_PROPORTIONAL_WARNING", resourceCulture);
            }
        }
        
        public static string FLAT_RATE_HINT {
            get {
                return ResourceManager.GetString("FLAT_RATE_HINT", resourceCulture);
            }
        }
        
        public static string FOOTER_FREE_DOWNLOAD {
            get {
                return ResourceManager.GetString("FOOTER_FREE_DOWNLOAD", resourceCulture);
            }
        }
        
        public static string FOOTER_LINKS {
            get {
                return ResourceManager.GetString("FOOTER_LINKS", resourceCulture);
            }
        }
        
        public static string FORFEIT {
            get {
                return ResourceManager.GetString("FORFEIT", resourceCulture);
            }
        }
        
        public static string FORMAT_DELIVERY_CARD_ERROR {
            get {
                return ResourceManager.GetString("FORMAT_DELIVERY_CARD_ERROR", resourceCulture);
            }
        }
        
        public static string FORMAT_INVALID {
            get {
                return ResourceManager.GetString("FORMAT_INVALID", resourceCulture);
            }
        }
        
        public static string FRESDESK_WIDGET_BANNER {
            get {
                return ResourceManager.GetString("FRESDESK_WIDGET_BANNER", resourceCulture);
            }
        }
        
        public static string FRESDESK_WIDGET_CONTACT_FORM_CONFIRMATION {
            get {
                return ResourceManager.GetString("FRESDESK_WIDGET_CONTACT_FORM_CONFIRMATION", resourceCulture);
            }
        }
        
        public static string FRESDESK_WIDGET_CONTACT_FORM_SUBMIT {
            get {
                return ResourceManager.GetString("FRESDESK_WIDGET_CONTACT_FORM_SUBMIT", resourceCulture);
            }
        }
        
        public static string FRESDESK_WIDGET_CONTACT_FORM_TITLE {
            get {
                return ResourceManager.GetString("FRESDESK_WIDGET_CONTACT_FORM_TITLE", resourceCulture);
            }
        }
        
        public static string FRESDESK_WIDGET_LAUNCHER {
            get {
                return ResourceManager.GetString("FRESDESK_WIDGET_LAUNCHER", resourceCulture);
            }
        }
        
        public static string FRIDAY {
            get {
                return ResourceManager.GetString("FRIDAY", resourceCulture);
            }
        }
        
        public static string FRIDAY_SHORT {
            get {
                return ResourceManager.GetString("FRIDAY_SHORT", resourceCulture);
            }
        }
        
        public static string FROM {
            get {
                return ResourceManager.GetString("FROM", resourceCulture);
            }
        }
        
        public static string FROM_DATE_TO_DATE {
            get {
                return ResourceManager.GetString("FROM_DATE_TO_DATE", resourceCulture);
            }
        }
        
        public static string FROM_DATE_TO_DATE_AUDIT {
            get {
                return ResourceManager.GetString("FROM_DATE_TO_DATE_AUDIT", resourceCulture);
            }
        }
        
        public static string FROM_TEMPLATE {
            get {
                return ResourceManager.GetString("FROM_TEMPLATE", resourceCulture);
            }
        }
        
        public static string FTP_DELETE_ATER_DOWNLOAD {
            get {
                return ResourceManager.GetString("FTP_DELETE_ATER_DOWNLOAD", resourceCulture);
            }
        }
        
        public static string FTP_DELETE_ATER_DOWNLOAD_HINT {
            get {
                return ResourceManager.GetString("FTP_DELETE_ATER_DOWNLOAD_HINT", resourceCulture);
            }
        }
    }
}
