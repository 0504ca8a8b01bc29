namespace obsario.Resources
{
    /// <summary>
    ///  Represents a strongly typed resource class, for looking up localized strings, etc.
    /// </summary>
    public partial class obsarioApp {

        public static string REPORTING_OTHERS {
            get {
                return ResourceManager.GetString("REPORTING_OTHERS", resourceCulture);
            }
        }

        public static string REPORTING_PROCESSING_1 {
            get {
                return ResourceManager.GetString("REPORTING_PROCESSING_1", resourceCulture);
            }
        }

        public static string REPORTING_PROCESSING_2 {
            get {
                return ResourceManager.GetString("REPORTING_PROCESSING_2", resourceCulture);
            }
        }

        public static string REPORTING_PROCESSING_2_END {
            get {
                return ResourceManager.GetString("REPORTING_PROCESSING_2_END", resourceCulture);
            }
        }

        public static string REPORTING_PROCESSING_2_MAIL {
            get {
                return ResourceManager.GetString("REPORTING_PROCESSING_2_MAIL", resourceCulture);
            }
        }

        public static string REPORTING_PROCESSING_2_NOMAIL {
            get {
                return ResourceManager.GetString("REPORTING_PROCESSING_2_NOMAIL", resourceCulture);
            }
        }

        public static string REPORTING_RECEIPT_IMAGE_FORMAT {
            get {
                return ResourceManager.GetString("REPORTING_RECEIPT_IMAGE_FORMAT", resourceCulture);
            }
        }

        public static string REPORTING_RECEIPT_PDF_FORMAT {
            get {
                return ResourceManager.GetString("REPORTING_RECEIPT_PDF_FORMAT", resourceCulture);
            }
        }

        public static string REPORTING_RECEIPT_PROBATING_VALUE {
            get {
                return ResourceManager.GetString("REPORTING_RECEIPT_PROBATING_VALUE", resourceCulture);
            }
        }

        public static string REPORTING_REFACTURABLE {
            get {
                return ResourceManager.GetString("REPORTING_REFACTURABLE", resourceCulture);
            }
        }

        public static string REPORTING_REFACTURABLE_HELP {
            get {
                return ResourceManager.GetString("REPORTING_REFACTURABLE_HELP", resourceCulture);
            }
        }

        public static string REPORTING_REPORT_ONLY_EMPTY_NOTES {
            get {
                return ResourceManager.GetString("REPORTING_REPORT_ONLY_EMPTY_NOTES", resourceCulture);
            }
        }

        public static string REPORTING_REPORT_WITH_BOTH_EMPTY_AND_NOT_EMPTY {
            get {
                return ResourceManager.GetString("REPORTING_REPORT_WITH_BOTH_EMPTY_AND_NOT_EMPTY", resourceCulture);
            }
        }

        public static string REPORTING_REPORT_WITHOUT_EMPTY_NOTES {
            get {
                return ResourceManager.GetString("REPORTING_REPORT_WITHOUT_EMPTY_NOTES", resourceCulture);
            }
        }

        public static string REPORTING_REPORTACCOUNTINGACCOUNTDATE {
            get {
                return ResourceManager.GetString("REPORTING_REPORTACCOUNTINGACCOUNTDATE", resourceCulture);
            }
        }

        public static string REPORTING_REPORTACCOUNTINGDATE {
            get {
                return ResourceManager.GetString("REPORTING_REPORTACCOUNTINGDATE", resourceCulture);
            }
        }

        public static string REPORTING_REPORTACCOUNTINGDATE_MISSION_ORDER {
            get {
                return ResourceManager.GetString("REPORTING_REPORTACCOUNTINGDATE_MISSION_ORDER", resourceCulture);
            }
        }

        public static string REPORTING_REPORTACCOUNTINGDATE2 {
            get {
                return ResourceManager.GetString("REPORTING_REPORTACCOUNTINGDATE2", resourceCulture);
            }
        }

        public static string REPORTING_REPORTCREATIONDATE {
            get {
                return ResourceManager.GetString("REPORTING_REPORTCREATIONDATE", resourceCulture);
            }
        }

        public static string REPORTING_REPORTCREATIONDATE_2 {
            get {
                return ResourceManager.GetString("REPORTING_REPORTCREATIONDATE_2", resourceCulture);
            }
        }

        public static string REPORTING_REPORTSUBMISSIONDATE {
            get {
                return ResourceManager.GetString("REPORTING_REPORTSUBMISSIONDATE", resourceCulture);
            }
        }

        public static string REPORTING_REPORTSUBMISSIONDATE_2 {
            get {
                return ResourceManager.GetString("REPORTING_REPORTSUBMISSIONDATE_2", resourceCulture);
            }
        }

        public static string REPORTING_REPORTTYPE_SELECTION {
            get {
                return ResourceManager.GetString("REPORTING_REPORTTYPE_SELECTION", resourceCulture);
            }
        }

        public static string REPORTING_REQUESTEDEXECUTIONDATE {
            get {
                return ResourceManager.GetString("REPORTING_REQUESTEDEXECUTIONDATE", resourceCulture);
            }
        }

        public static string REPORTING_SEARCH_FILTER {
            get {
                return ResourceManager.GetString("REPORTING_SEARCH_FILTER", resourceCulture);
            }
        }

        public static string REPORTING_SEARCH_FILTER_INFO {
            get {
                return ResourceManager.GetString("REPORTING_SEARCH_FILTER_INFO", resourceCulture);
            }
        }

        public static string REPORTING_SELECT_EXPORT {
            get {
                return ResourceManager.GetString("REPORTING_SELECT_EXPORT", resourceCulture);
            }
        }

        public static string REPORTING_SELECT_TYPE {
            get {
                return ResourceManager.GetString("REPORTING_SELECT_TYPE", resourceCulture);
            }
        }

        public static string REPORTING_SELECT_X_AXIS {
            get {
                return ResourceManager.GetString("REPORTING_SELECT_X_AXIS", resourceCulture);
            }
        }

        public static string REPORTING_SELECT_Y_AXIS {
            get {
                return ResourceManager.GetString("REPORTING_SELECT_Y_AXIS", resourceCulture);
            }
        }

        public static string REPORTING_SELECTED_ONE {
            get {
                return ResourceManager.GetString("REPORTING_SELECTED_ONE", resourceCulture);
            }
        }

        public static string REPORTING_SEND_MAIL {
            get {
                return ResourceManager.GetString("REPORTING_SEND_MAIL", resourceCulture);
            }
        }

        public static string REPORTING_SHOW_MEAL_DETAILS {
            get {
                return ResourceManager.GetString("REPORTING_SHOW_MEAL_DETAILS", resourceCulture);
            }
        }

        public static string REPORTING_SORT {
            get {
                return ResourceManager.GetString("REPORTING_SORT", resourceCulture);
            }
        }

        public static string REPORTING_SORT_1 {
            get {
                return ResourceManager.GetString("REPORTING_SORT_1", resourceCulture);
            }
        }

        public static string REPORTING_SORT_1_DO_SUBTOTALS {
            get {
                return ResourceManager.GetString("REPORTING_SORT_1_DO_SUBTOTALS", resourceCulture);
            }
        }

        public static string REPORTING_SORT_2 {
            get {
                return ResourceManager.GetString("REPORTING_SORT_2", resourceCulture);
            }
        }

        public static string REPORTING_SORT_3 {
            get {
                return ResourceManager.GetString("REPORTING_SORT_3", resourceCulture);
            }
        }

        public static string REPORTING_SORT_ADDITIONAL_DATA {
            get {
                return ResourceManager.GetString("REPORTING_SORT_ADDITIONAL_DATA", resourceCulture);
            }
        }

        public static string REPORTING_SORT_PRIMARY_DATA {
            get {
                return ResourceManager.GetString("REPORTING_SORT_PRIMARY_DATA", resourceCulture);
            }
        }

        public static string REPORTING_STATUS {
            get {
                return ResourceManager.GetString("REPORTING_STATUS", resourceCulture);
            }
        }

        public static string REPORTING_STATUS_2 {
            get {
                return ResourceManager.GetString("REPORTING_STATUS_2", resourceCulture);
            }
        }

        public static string REPORTING_STATUS_SELECTED_COUNT {
            get {
                return ResourceManager.GetString("REPORTING_STATUS_SELECTED_COUNT", resourceCulture);
            }
        }

        public static string REPORTING_TAX_MULTIPLE {
            get {
                return ResourceManager.GetString("REPORTING_TAX_MULTIPLE", resourceCulture);
            }
        }

        public static string REPORTING_TRANSACTION {
            get {
                return ResourceManager.GetString("REPORTING_TRANSACTION", resourceCulture);
            }
        }

        public static string REPORTING_USERS_GROUP_SELECTION {
            get {
                return ResourceManager.GetString("REPORTING_USERS_GROUP_SELECTION", resourceCulture);
            }
        }

        public static string REPORTING_USERS_SELECTED_COUNT {
            get {
                return ResourceManager.GetString("REPORTING_USERS_SELECTED_COUNT", resourceCulture);
            }
        }

        public static string REPORTING_VEHICLES {
            get {
                return ResourceManager.GetString("REPORTING_VEHICLES", resourceCulture);
            }
        }

        public static string REPORTING_WIDGET {
            get {
                return ResourceManager.GetString("REPORTING_WIDGET", resourceCulture);
            }
        }

        public static string REPORTING_WIDGET_AMOUNTS_PER_CATEGORIES {
            get {
                return ResourceManager.GetString("REPORTING_WIDGET_AMOUNTS_PER_CATEGORIES", resourceCulture);
            }
        }

        public static string REPORTING_WIDGET_AMOUNTS_PER_MONTH {
            get {
                return ResourceManager.GetString("REPORTING_WIDGET_AMOUNTS_PER_MONTH", resourceCulture);
            }
        }

        public static string REPORTING_WIDGET_BAR_CHART {
            get {
                return ResourceManager.GetString("REPORTING_WIDGET_BAR_CHART", resourceCulture);
            }
        }

        public static string REPORTING_WIDGET_COMPARISON_INFO {
            get {
                return ResourceManager.GetString("REPORTING_WIDGET_COMPARISON_INFO", resourceCulture);
            }
        }

        public static string REPORTING_WIDGET_EXPENSE_REPORTS_BY_STATUS {
            get {
                return ResourceManager.GetString("REPORTING_WIDGET_EXPENSE_REPORTS_BY_STATUS", resourceCulture);
            }
        }

        public static string REPORTING_WIDGET_LAST_PERIOD_COMPARISON {
            get {
                return ResourceManager.GetString("REPORTING_WIDGET_LAST_PERIOD_COMPARISON", resourceCulture);
            }
        }

        public static string REPORTING_WIDGET_LINE_CHART {
            get {
                return ResourceManager.GetString("REPORTING_WIDGET_LINE_CHART", resourceCulture);
            }
        }

        public static string REPORTING_WIDGET_MEALS_AVERAGE_AMOUNTS {
            get {
                return ResourceManager.GetString("REPORTING_WIDGET_MEALS_AVERAGE_AMOUNTS", resourceCulture);
            }
        }

        public static string REPORTING_WIDGET_NO_COMPARISON {
            get {
                return ResourceManager.GetString("REPORTING_WIDGET_NO_COMPARISON", resourceCulture);
            }
        }

        public static string REPORTING_WIDGET_PIE_CHART {
            get {
                return ResourceManager.GetString("REPORTING_WIDGET_PIE_CHART", resourceCulture);
            }
        }

        public static string REPORTING_WIDGET_SAME_PERIOD_LAST_YEAR_COMPARISON {
            get {
                return ResourceManager.GetString("REPORTING_WIDGET_SAME_PERIOD_LAST_YEAR_COMPARISON", resourceCulture);
            }
        }

        public static string REQUEST_COMMENT {
            get {
                return ResourceManager.GetString("REQUEST_COMMENT", resourceCulture);
            }
        }

        public static string REQUEST_NAME {
            get {
                return ResourceManager.GetString("REQUEST_NAME", resourceCulture);
            }
        }

        public static string REQUEST_TO_BE_PROCESSED {
            get {
                return ResourceManager.GetString("REQUEST_TO_BE_PROCESSED", resourceCulture);
            }
        }

        public static string REQUESTED_BY_USER {
            get {
                return ResourceManager.GetString("REQUESTED_BY_USER", resourceCulture);
            }
        }

        public static string REQUIRED_FIELD {
            get {
                return ResourceManager.GetString("REQUIRED_FIELD", resourceCulture);
            }
        }

        public static string RESEARCH {
            get {
                return ResourceManager.GetString("RESEARCH", resourceCulture);
            }
        }

        public static string RESEND_ACTIVATION_LINKS {
            get {
                return ResourceManager.GetString("RESEND_ACTIVATION_LINKS", resourceCulture);
            }
        }

        public static string RESET_PASSWORD {
            get {
                return ResourceManager.GetString("RESET_PASSWORD", resourceCulture);
            }
        }

        public static string REST_OF_THE_WORLD {
            get {
                return ResourceManager.GetString("REST_OF_THE_WORLD", resourceCulture);
            }
        }

        public static string RESTORATION_IMPOSSIBLE {
            get {
                return ResourceManager.GetString("RESTORATION_IMPOSSIBLE", resourceCulture);
            }
        }

        public static string RESTORE {
            get {
                return ResourceManager.GetString("RESTORE", resourceCulture);
            }
        }

        public static string RESULT {
            get {
                return ResourceManager.GetString("RESULT", resourceCulture);
            }
        }

        public static string RESULT_COUNT {
            get {
                return ResourceManager.GetString("RESULT_COUNT", resourceCulture);
            }
        }

        public static string RETURN_TO_SUBLEDGER_SIMPLE_MODE {
            get {
                return ResourceManager.GetString("RETURN_TO_SUBLEDGER_SIMPLE_MODE", resourceCulture);
            }
        }

        public static string RETURN_TO_SUBLEDGER_SIMPLE_MODE_MESSAGE {
            get {
                return ResourceManager.GetString("RETURN_TO_SUBLEDGER_SIMPLE_MODE_MESSAGE", resourceCulture);
            }
        }

        public static string REVERSE_CHARGE {
            get {
                return ResourceManager.GetString("REVERSE_CHARGE", resourceCulture);
            }
        }

        public static string REVERSE_CHARGE_INFO_MESSAGE {
            get {
                return ResourceManager.GetString("REVERSE_CHARGE_INFO_MESSAGE", resourceCulture);
            }
        }

        public static string REVERSE_CHARGE_RATE {
            get {
                return ResourceManager.GetString("REVERSE_CHARGE_RATE", resourceCulture);
            }
        }

        public static string REVERSE_CHARGE_RATE_HELP {
            get {
                return ResourceManager.GetString("REVERSE_CHARGE_RATE_HELP", resourceCulture);
            }
        }

        public static string REVERSE_CHARGE_SMALL {
            get {
                return ResourceManager.GetString("REVERSE_CHARGE_SMALL", resourceCulture);
            }
        }

        public static string REVERSE_CHARGE_WARNING_MESSAGE {
            get {
                return ResourceManager.GetString("REVERSE_CHARGE_WARNING_MESSAGE", resourceCulture);
            }
        }

        public static string RIGHT {
            get {
                return ResourceManager.GetString("RIGHT", resourceCulture);
            }
        }

        public static string ROAD {
            get {
                return ResourceManager.GetString("ROAD", resourceCulture);
            }
        }

        public static string ROLE {
            get {
                return ResourceManager.GetString("ROLE", resourceCulture);
            }
        }

        public static string ROLE_CANNOT_DISSOCIATE_SETTINGS_ADMINISTRATE {
            get {
                return ResourceManager.GetString("ROLE_CANNOT_DISSOCIATE_SETTINGS_ADMINISTRATE", resourceCulture);
            }
        }

        public static string ROLE_COMPANY_SELECT_COUNT {
            get {
                return ResourceManager.GetString("ROLE_COMPANY_SELECT_COUNT", resourceCulture);
            }
        }

        public static string ROLE_FORBIDDEN_IS_MINE {
            get {
                return ResourceManager.GetString("ROLE_FORBIDDEN_IS_MINE", resourceCulture);
            }
        }

        public static string ROLE_FORBIDDEN_ON_COMPANY {
            get {
                return ResourceManager.GetString("ROLE_FORBIDDEN_ON_COMPANY", resourceCulture);
            }
        }

        public static string ROLE_PERMISSION_IS_DISABLED {
            get {
                return ResourceManager.GetString("ROLE_PERMISSION_IS_DISABLED", resourceCulture);
            }
        }

        public static string ROLE_USER_HAS_NO_ACCESS_TO_THIS_COMPANY {
            get {
                return ResourceManager.GetString("ROLE_USER_HAS_NO_ACCESS_TO_THIS_COMPANY", resourceCulture);
            }
        }

        public static string ROLE_USER_HAS_NOT_ALL_DETAILS_OF_THIS_PERMISSION {
            get {
                return ResourceManager.GetString("ROLE_USER_HAS_NOT_ALL_DETAILS_OF_THIS_PERMISSION", resourceCulture);
            }
        }

        public static string ROLE_USER_HAS_NOT_THIS_DETAIL {
            get {
                return ResourceManager.GetString("ROLE_USER_HAS_NOT_THIS_DETAIL", resourceCulture);
            }
        }

        public static string ROLE_USER_HAS_NOT_THIS_PERMISSION {
            get {
                return ResourceManager.GetString("ROLE_USER_HAS_NOT_THIS_PERMISSION", resourceCulture);
            }
        }

        public static string ROTATE_270 {
            get {
                return ResourceManager.GetString("ROTATE_270", resourceCulture);
            }
        }

        public static string ROTATE_90 {
            get {
                return ResourceManager.GetString("ROTATE_90", resourceCulture);
            }
        }

        public static string SAAS_LICENCE_ACCEPT_TEXT {
            get {
                return ResourceManager.GetString("SAAS_LICENCE_ACCEPT_TEXT", resourceCulture);
            }
        }

        public static string SAAS_LICENCE_DOWNLOAD_LINK {
            get {
                return ResourceManager.GetString("SAAS_LICENCE_DOWNLOAD_LINK", resourceCulture);
            }
        }

        public static string SAAS_LICENCE_TITLE {
            get {
                return ResourceManager.GetString("SAAS_LICENCE_TITLE", resourceCulture);
            }
        }

        public static string SAFARI_DEFAULT_VALUE_ERROR_MESSAGE {
            get {
                return ResourceManager.GetString("SAFARI_DEFAULT_VALUE_ERROR_MESSAGE", resourceCulture);
            }
        }

        public static string SATURDAY {
            get {
                return ResourceManager.GetString("SATURDAY", resourceCulture);
            }
        }

        public static string SATURDAY_SHORT {
            get {
                return ResourceManager.GetString("SATURDAY_SHORT", resourceCulture);
            }
        }

        public static string SAVE_AND_SUBMIT {
            get {
                return ResourceManager.GetString("SAVE_AND_SUBMIT", resourceCulture);
            }
        }

        public static string SAVE_BEFORE_UPDATE_PURCHASE_ORDER_MESSAGE {
            get {
                return ResourceManager.GetString("SAVE_BEFORE_UPDATE_PURCHASE_ORDER_MESSAGE", resourceCulture);
            }
        }

        public static string SAVE_DONE {
            get {
                return ResourceManager.GetString("SAVE_DONE", resourceCulture);
            }
        }

        public static string SAVE_ERROR {
            get {
                return ResourceManager.GetString("SAVE_ERROR", resourceCulture);
            }
        }

        public static string SAVE_INVOICE {
            get {
                return ResourceManager.GetString("SAVE_INVOICE", resourceCulture);
            }
        }

        public static string SAVE_MODIFICATION {
            get {
                return ResourceManager.GetString("SAVE_MODIFICATION", resourceCulture);
            }
        }

        public static string SAVE_NOT_POSSIBLE_WITHOUT_INVOICE_DATE {
            get {
                return ResourceManager.GetString("SAVE_NOT_POSSIBLE_WITHOUT_INVOICE_DATE", resourceCulture);
            }
        }

        public static string SAVE_PURCHASE_REQUEST {
            get {
                return ResourceManager.GetString("SAVE_PURCHASE_REQUEST", resourceCulture);
            }
        }

        public static string SAVE_THEN_APPROVE {
            get {
                return ResourceManager.GetString("SAVE_THEN_APPROVE", resourceCulture);
            }
        }

        public static string SAVE_THEN_DEFINITIVE_REFUSE {
            get {
                return ResourceManager.GetString("SAVE_THEN_DEFINITIVE_REFUSE", resourceCulture);
            }
        }

        public static string SAVE_THEN_DISPUTE {
            get {
                return ResourceManager.GetString("SAVE_THEN_DISPUTE", resourceCulture);
            }
        }

        public static string SAVE_THEN_EXIT_DISPUTE {
            get {
                return ResourceManager.GetString("SAVE_THEN_EXIT_DISPUTE", resourceCulture);
            }
        }

        public static string SAVE_WITHOUT_SUBMISSION {
            get {
                return ResourceManager.GetString("SAVE_WITHOUT_SUBMISSION", resourceCulture);
            }
        }

        public static string SAVING {
            get {
                return ResourceManager.GetString("SAVING", resourceCulture);
            }
        }

        public static string SEARCH {
            get {
                return ResourceManager.GetString("SEARCH", resourceCulture);
            }
        }

        public static string SEARCH_BTN_LABEL {
            get {
                return ResourceManager.GetString("SEARCH_BTN_LABEL", resourceCulture);
            }
        }

        public static string SEARCH_CONCERNED_REPORT {
            get {
                return ResourceManager.GetString("SEARCH_CONCERNED_REPORT", resourceCulture);
            }
        }

        public static string SEARCH_CONCERNED_REPORT_2 {
            get {
                return ResourceManager.GetString("SEARCH_CONCERNED_REPORT_2", resourceCulture);
            }
        }

        public static string SEARCH_CONCERNED_REPORT_3 {
            get {
                return ResourceManager.GetString("SEARCH_CONCERNED_REPORT_3", resourceCulture);
            }
        }

        public static string SEARCH_FILTER {
            get {
                return ResourceManager.GetString("SEARCH_FILTER", resourceCulture);
            }
        }

        public static string SEARCH_MAIN_FILTERS {
            get {
                return ResourceManager.GetString("SEARCH_MAIN_FILTERS", resourceCulture);
            }
        }

        public static string SEARCH_NAV {
            get {
                return ResourceManager.GetString("SEARCH_NAV", resourceCulture);
            }
        }

        public static string SEARCH_PATTERN {
            get {
                return ResourceManager.GetString("SEARCH_PATTERN", resourceCulture);
            }
        }

        public static string SEARCH_PAYMENT_MODE_SELECTED_ALL {
            get {
                return ResourceManager.GetString("SEARCH_PAYMENT_MODE_SELECTED_ALL", resourceCulture);
            }
        }

        public static string SEARCH_PAYMENT_MODE_SELECTED_COUNT {
            get {
                return ResourceManager.GetString("SEARCH_PAYMENT_MODE_SELECTED_COUNT", resourceCulture);
            }
        }

        public static string SEARCH_SECONDARY_FILTERS {
            get {
                return ResourceManager.GetString("SEARCH_SECONDARY_FILTERS", resourceCulture);
            }
        }

        public static string SEARCH_STATUS_SELECTED_COUNT {
            get {
                return ResourceManager.GetString("SEARCH_STATUS_SELECTED_COUNT", resourceCulture);
            }
        }

        public static string SEARCH_WITH_1_CHARS {
            get {
                return ResourceManager.GetString("SEARCH_WITH_1_CHARS", resourceCulture);
            }
        }

        public static string SEARCH_WITH_3_CHARS {
            get {
                return ResourceManager.GetString("SEARCH_WITH_3_CHARS", resourceCulture);
            }
        }

        public static string SEARCHING {
            get {
                return ResourceManager.GetString("SEARCHING", resourceCulture);
            }
        }

        public static string SECOND_MONTH {
            get {
                return ResourceManager.GetString("SECOND_MONTH", resourceCulture);
            }
        }

        public static string SEE_ALL_CARDS {
            get {
                return ResourceManager.GetString("SEE_ALL_CARDS", resourceCulture);
            }
        }

        public static string SEE_ALL_INVOICES {
            get {
                return ResourceManager.GetString("SEE_ALL_INVOICES", resourceCulture);
            }
        }

        public static string SEE_ALL_MY_TRANSACTIONS {
            get {
                return ResourceManager.GetString("SEE_ALL_MY_TRANSACTIONS", resourceCulture);
            }
        }

        public static string SEE_ALL_REQUESTS {
            get {
                return ResourceManager.GetString("SEE_ALL_REQUESTS", resourceCulture);
            }
        }

        public static string SEE_ALL_TRANSACTIONS {
            get {
                return ResourceManager.GetString("SEE_ALL_TRANSACTIONS", resourceCulture);
            }
        }

        public static string SEE_ISO_4217_STANDARD {
            get {
                return ResourceManager.GetString("SEE_ISO_4217_STANDARD", resourceCulture);
            }
        }

        public static string SEE_MY_REQUESTS {
            get {
                return ResourceManager.GetString("SEE_MY_REQUESTS", resourceCulture);
            }
        }

        public static string SEE_ONLY_NEEDING_ACCOUNTING {
            get {
                return ResourceManager.GetString("SEE_ONLY_NEEDING_ACCOUNTING", resourceCulture);
            }
        }

        public static string SEE_ONLY_NEEDING_APPROVAL {
            get {
                return ResourceManager.GetString("SEE_ONLY_NEEDING_APPROVAL", resourceCulture);
            }
        }

        public static string SEE_REQUESTS_I_MUST_APPROVE {
            get {
                return ResourceManager.GetString("SEE_REQUESTS_I_MUST_APPROVE", resourceCulture);
            }
        }

        public static string SEE_THOSE_NEEDING_YOUR_ACCOUNTING {
            get {
                return ResourceManager.GetString("SEE_THOSE_NEEDING_YOUR_ACCOUNTING", resourceCulture);
            }
        }

        public static string SEE_THOSE_NEEDING_YOUR_APPROVAL {
            get {
                return ResourceManager.GetString("SEE_THOSE_NEEDING_YOUR_APPROVAL", resourceCulture);
            }
        }

        public static string SEE_UPCOMING_STAGES {
            get {
                return ResourceManager.GetString("SEE_UPCOMING_STAGES", resourceCulture);
            }
        }

        public static string SEEING_ALL_INVOICES_NEEDING_ACTION {
            get {
                return ResourceManager.GetString("SEEING_ALL_INVOICES_NEEDING_ACTION", resourceCulture);
            }
        }

        public static string SEEING_ONLY_NEEDING_YOUR_ACCOUNTING_INVOICES {
            get {
                return ResourceManager.GetString("SEEING_ONLY_NEEDING_YOUR_ACCOUNTING_INVOICES", resourceCulture);
            }
        }

        public static string SEEING_ONLY_NEEDING_YOUR_ACTION_INVOICES {
            get {
                return ResourceManager.GetString("SEEING_ONLY_NEEDING_YOUR_ACTION_INVOICES", resourceCulture);
            }
        }

        public static string SEEING_ONLY_NEEDING_YOUR_APPROVAL_INVOICES {
            get {
                return ResourceManager.GetString("SEEING_ONLY_NEEDING_YOUR_APPROVAL_INVOICES", resourceCulture);
            }
        }

        public static string SELECT {
            get {
                return ResourceManager.GetString("SELECT", resourceCulture);
            }
        }

        public static string SELECT_A_DOCUMENT {
            get {
                return ResourceManager.GetString("SELECT_A_DOCUMENT", resourceCulture);
            }
        }

        public static string SELECT_A_DOCUMENT_OR_DROP_INVOICE {
            get {
                return ResourceManager.GetString("SELECT_A_DOCUMENT_OR_DROP_INVOICE", resourceCulture);
            }
        }

        public static string SELECT_ALL {
            get {
                return ResourceManager.GetString("SELECT_ALL", resourceCulture);
            }
        }

        public static string SELECT_ALL_ACCOUNTING {
            get {
                return ResourceManager.GetString("SELECT_ALL_ACCOUNTING", resourceCulture);
            }
        }

        public static string SELECT_ALL_CHOICES {
            get {
                return ResourceManager.GetString("SELECT_ALL_CHOICES", resourceCulture);
            }
        }

        public static string SELECT_ALL_CHOICES_ALL {
            get {
                return ResourceManager.GetString("SELECT_ALL_CHOICES_ALL", resourceCulture);
            }
        }

        public static string SELECT_ALL_CHOICES_PAGE {
            get {
                return ResourceManager.GetString("SELECT_ALL_CHOICES_PAGE", resourceCulture);
            }
        }

        public static string SELECT_ALL_SEPA {
            get {
                return ResourceManager.GetString("SELECT_ALL_SEPA", resourceCulture);
            }
        }

        public static string SELECT_ALLOWED_MECHANT_CATEGORY {
            get {
                return ResourceManager.GetString("SELECT_ALLOWED_MECHANT_CATEGORY", resourceCulture);
            }
        }

        public static string SELECT_CATEGORY_MAPPING {
            get {
                return ResourceManager.GetString("SELECT_CATEGORY_MAPPING", resourceCulture);
            }
        }

        public static string SELECT_LIMIT {
            get {
                return ResourceManager.GetString("SELECT_LIMIT", resourceCulture);
            }
        }

        public static string SELECT_LOGO {
            get {
                return ResourceManager.GetString("SELECT_LOGO", resourceCulture);
            }
        }

        public static string SELECT_OR_DROP_A_DOCUMENT {
            get {
                return ResourceManager.GetString("SELECT_OR_DROP_A_DOCUMENT", resourceCulture);
            }
        }

        public static string SELECT_PAYMENT_DATE {
            get {
                return ResourceManager.GetString("SELECT_PAYMENT_DATE", resourceCulture);
            }
        }

        public static string SELECT_PERIOD {
            get {
                return ResourceManager.GetString("SELECT_PERIOD", resourceCulture);
            }
        }

        public static string SELECT_USER_AS_CARD_HOLDER {
            get {
                return ResourceManager.GetString("SELECT_USER_AS_CARD_HOLDER", resourceCulture);
            }
        }

        public static string SELECTED {
            get {
                return ResourceManager.GetString("SELECTED", resourceCulture);
            }
        }

        public static string SELECTED_DAY {
            get {
                return ResourceManager.GetString("SELECTED_DAY", resourceCulture);
            }
        }

        public static string SELECTED_IMAGE_EXCEEDS_SIZE_LIMIT {
            get {
                return ResourceManager.GetString("SELECTED_IMAGE_EXCEEDS_SIZE_LIMIT", resourceCulture);
            }
        }

        public static string SELECTION {
            get {
                return ResourceManager.GetString("SELECTION", resourceCulture);
            }
        }

        public static string SELECTION_DISABLED_TOOLTIP {
            get {
                return ResourceManager.GetString("SELECTION_DISABLED_TOOLTIP", resourceCulture);
            }
        }

        public static string SELECTION_DISABLED_TOOLTIP_V2 {
            get {
                return ResourceManager.GetString("SELECTION_DISABLED_TOOLTIP_V2", resourceCulture);
            }
        }

        public static string SELECTION_NOT_POSSIBLE {
            get {
                return ResourceManager.GetString("SELECTION_NOT_POSSIBLE", resourceCulture);
            }
        }

        public static string OBMENIX_CREATE_ON_OPEN_REPORT_HINT {
            get {
                return ResourceManager.GetString("OBMENIX_CREATE_ON_OPEN_REPORT_HINT", resourceCulture);
            }
        }

        public static string SEND {
            get {
                return ResourceManager.GetString("SEND", resourceCulture);
            }
        }

        public static string SEND_ACCOUNTING_EMAIL_NOTIFICATION {
            get {
                return ResourceManager.GetString("SEND_ACCOUNTING_EMAIL_NOTIFICATION", resourceCulture);
            }
        }

        public static string SEND_ACTIVATION_LINK {
            get {
                return ResourceManager.GetString("SEND_ACTIVATION_LINK", resourceCulture);
            }
        }

        public static string SEND_DONE {
            get {
                return ResourceManager.GetString("SEND_DONE", resourceCulture);
            }
        }

        public static string SEND_MAIL_EXEMPLE_TO {
            get {
                return ResourceManager.GetString("SEND_MAIL_EXEMPLE_TO", resourceCulture);
            }
        }
    }
}
