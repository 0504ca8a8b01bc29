namespace obsario.Resources {
    public partial class obsarioApp {
        
        public static string CONNECTION_TEST_CONNECTION_OK {
            get {
                return ResourceManager.GetString("CONNECTION_TEST_CONNECTION_OK", resourceCulture);
            }
        }
        
        public static string CONNECTION_TEST_CONNECTION_OK_TEMPFILE_KO {
            get {
                return ResourceManager.GetString("CONNECTION_TEST_CONNECTION_OK_TEMPFILE_KO", resourceCulture);
            }
        }
        
        public static string CONNECTION_TEST_CONNECTION_OK_TEMPFILE_RM_KO {
            get {
                return ResourceManager.GetString("CONNECTION_TEST_CONNECTION_OK_TEMPFILE_RM_KO", resourceCulture);
            }
        }
        
        public static string CONNECTION_TEST_FAILURE {
            get {
                return ResourceManager.GetString("CONNECTION_TEST_FAILURE", resourceCulture);
            }
        }
        
        public static string CONNECTION_TEST_FAILURE_AUTHENTICATION_KO {
            get {
                return ResourceManager.GetString("CONNECTION_TEST_FAILURE_AUTHENTICATION_KO", resourceCulture);
            }
        }
        
        public static string CONNECTION_TEST_FAILURE_CONNECTION_KO {
            get {
                return ResourceManager.GetString("CONNECTION_TEST_FAILURE_CONNECTION_KO", resourceCulture);
            }
        }
        
        public static string CONNECTION_TEST_FAILURE_HOMEDIR_KO {
            get {
                return ResourceManager.GetString("CONNECTION_TEST_FAILURE_HOMEDIR_KO", resourceCulture);
            }
        }
        
        public static string CONNECTION_TEST_INFO_OK {
            get {
                return ResourceManager.GetString("CONNECTION_TEST_INFO_OK", resourceCulture);
            }
        }
        
        public static string CONNECTION_TEST_REMEMBER_TO_SAVE {
            get {
                return ResourceManager.GetString("CONNECTION_TEST_REMEMBER_TO_SAVE", resourceCulture);
            }
        }
        
        public static string CONNECTION_TYPE {
            get {
                return ResourceManager.GetString("CONNECTION_TYPE", resourceCulture);
            }
        }
        
        public static string CONNECTOR_ACTIVATION {
            get {
                return ResourceManager.GetString("CONNECTOR_ACTIVATION", resourceCulture);
            }
        }
        
        public static string CONNECTOR_FAILED_TRANSACTION {
            get {
                return ResourceManager.GetString("CONNECTOR_FAILED_TRANSACTION", resourceCulture);
            }
        }
        
        public static string CONNECTOR_IBIZA_COMPANY_ID_CAPTION {
            get {
                return ResourceManager.GetString("CONNECTOR_IBIZA_COMPANY_ID_CAPTION", resourceCulture);
            }
        }
        
        public static string CONNECTOR_IBIZA_COMPANY_ID_CAPTION_HINT {
            get {
                return ResourceManager.GetString("CONNECTOR_IBIZA_COMPANY_ID_CAPTION_HINT", resourceCulture);
            }
        }
        
        public static string CONNECTOR_IBIZA_TOKENIRF {
            get {
                return ResourceManager.GetString("CONNECTOR_IBIZA_TOKENIRF", resourceCulture);
            }
        }
        
        public static string CONNECTOR_IBIZA_TOKENIRF_HINT {
            get {
                return ResourceManager.GetString("CONNECTOR_IBIZA_TOKENIRF_HINT", resourceCulture);
            }
        }
        
        public static string CONNECTOR_WEBHOOK_TRANSACTION_FAILED {
            get {
                return ResourceManager.GetString("CONNECTOR_WEBHOOK_TRANSACTION_FAILED", resourceCulture);
            }
        }
        
        public static string CONNETOR_INFOS {
            get {
                return ResourceManager.GetString("CONNETOR_INFOS", resourceCulture);
            }
        }
        
        public static string CONSOLIDATES_EXPENSES {
            get {
                return ResourceManager.GetString("CONSOLIDATES_EXPENSES", resourceCulture);
            }
        }
        
        public static string CONSUMED {
            get {
                return ResourceManager.GetString("CONSUMED", resourceCulture);
            }
        }
        
        public static string CONTACT_COMPANY_NAME {
            get {
                return ResourceManager.GetString("CONTACT_COMPANY_NAME", resourceCulture);
            }
        }
        
        public static string CONTACT_FIRST_AND_LAST_NAME {
            get {
                return ResourceManager.GetString("CONTACT_FIRST_AND_LAST_NAME", resourceCulture);
            }
        }
        
        public static string CONTACT_FIRST_NAME {
            get {
                return ResourceManager.GetString("CONTACT_FIRST_NAME", resourceCulture);
            }
        }
        
        public static string CONTACT_LAST_NAME {
            get {
                return ResourceManager.GetString("CONTACT_LAST_NAME", resourceCulture);
            }
        }
        
        public static string CONTACT_LINE1 {
            get {
                return ResourceManager.GetString("CONTACT_LINE1", resourceCulture);
            }
        }
        
        public static string CONTACT_LINE2 {
            get {
                return ResourceManager.GetString("CONTACT_LINE2", resourceCulture);
            }
        }
        
        public static string CONTACT_US {
            get {
                return ResourceManager.GetString("CONTACT_US", resourceCulture);
            }
        }
        
        public static string CONTINUE {
            get {
                return ResourceManager.GetString("CONTINUE", resourceCulture);
            }
        }
        
        public static string CONVERSATION_STATUS {
            get {
                return ResourceManager.GetString("CONVERSATION_STATUS", resourceCulture);
            }
        }
        
        public static string CONVERSATIONS_COUNT {
            get {
                return ResourceManager.GetString("CONVERSATIONS_COUNT", resourceCulture);
            }
        }
        
        public static string CONVERT_TO_BILL {
            get {
                return ResourceManager.GetString("CONVERT_TO_BILL", resourceCulture);
            }
        }
        
        public static string CONVERT_TO_CREDIT {
            get {
                return ResourceManager.GetString("CONVERT_TO_CREDIT", resourceCulture);
            }
        }
        
        public static string COPY_AXES_FROM_MISSION_ORDER_METHOD_ALL {
            get {
                return ResourceManager.GetString("COPY_AXES_FROM_MISSION_ORDER_METHOD_ALL", resourceCulture);
            }
        }
        
        public static string COPY_AXES_FROM_MISSION_ORDER_METHOD_NO {
            get {
                return ResourceManager.GetString("COPY_AXES_FROM_MISSION_ORDER_METHOD_NO", resourceCulture);
            }
        }
        
        public static string COPY_AXES_FROM_MISSION_ORDER_METHOD_ONLY_EMPTY {
            get {
                return ResourceManager.GetString("COPY_AXES_FROM_MISSION_ORDER_METHOD_ONLY_EMPTY", resourceCulture);
            }
        }
        
        public static string COPY_DONE {
            get {
                return ResourceManager.GetString("COPY_DONE", resourceCulture);
            }
        }
        
        public static string COPY_TO_CLIPBOARD {
            get {
                return ResourceManager.GetString("COPY_TO_CLIPBOARD", resourceCulture);
            }
        }
        
        public static string CORRECT_EXCHANGE_RATE {
            get {
                return ResourceManager.GetString("CORRECT_EXCHANGE_RATE", resourceCulture);
            }
        }
        
        public static string CORRUPT_IMAGE {
            get {
                return ResourceManager.GetString("CORRUPT_IMAGE", resourceCulture);
            }
        }
        
        public static string COST_CENTER {
            get {
                return ResourceManager.GetString("COST_CENTER", resourceCulture);
            }
        }
        
        public static string COUNT {
            get {
                return ResourceManager.GetString("COUNT", resourceCulture);
            }
        }
        
        public static string COUNT_ADVANCE_PAYMENT {
            get {
                return ResourceManager.GetString("COUNT_ADVANCE_PAYMENT", resourceCulture);
            }
        }
        
        public static string COUNT_ADVANCE_PAYMENTS {
            get {
                return ResourceManager.GetString("COUNT_ADVANCE_PAYMENTS", resourceCulture);
            }
        }
        
        public static string COUNT_EXPENSE {
            get {
                return ResourceManager.GetString("COUNT_EXPENSE", resourceCulture);
            }
        }
        
        public static string COUNT_EXPENSE_REQUEST {
            get {
                return ResourceManager.GetString("COUNT_EXPENSE_REQUEST", resourceCulture);
            }
        }
        
        public static string COUNT_EXPENSE_REQUESTS {
            get {
                return ResourceManager.GetString("COUNT_EXPENSE_REQUESTS", resourceCulture);
            }
        }
        
        public static string COUNT_EXPENSES {
            get {
                return ResourceManager.GetString("COUNT_EXPENSES", resourceCulture);
            }
        }
        
        public static string COUNTRY {
            get {
                return ResourceManager.GetString("COUNTRY", resourceCulture);
            }
        }
        
        public static string COUNTRY_OF_RESIDENCE {
            get {
                return ResourceManager.GetString("COUNTRY_OF_RESIDENCE", resourceCulture);
            }
        }
        
        public static string CREATE_EXPENSE_ON_OPEN_REPORT {
            get {
                return ResourceManager.GetString("CREATE_EXPENSE_ON_OPEN_REPORT", resourceCulture);
            }
        }
        
        public static string CREATED_BY_FILTER {
            get {
                return ResourceManager.GetString("CREATED_BY_FILTER", resourceCulture);
            }
        }
        
        public static string CREATED_ITEMS {
            get {
                return ResourceManager.GetString("CREATED_ITEMS", resourceCulture);
            }
        }
        
        public static string CREATED_ON {
            get {
                return ResourceManager.GetString("CREATED_ON", resourceCulture);
            }
        }
        
        public static string CREATION_DATE {
            get {
                return ResourceManager.GetString("CREATION_DATE", resourceCulture);
            }
        }
        
        public static string CREATION_DATE_FILTER {
            get {
                return ResourceManager.GetString("CREATION_DATE_FILTER", resourceCulture);
            }
        }
        
        public static string CREDIT_CARD {
            get {
                return ResourceManager.GetString("CREDIT_CARD", resourceCulture);
            }
        }
        
        public static string CREDIT_NOTE {
            get {
                return ResourceManager.GetString("CREDIT_NOTE", resourceCulture);
            }
        }
        
        public static string CREDIT_NOTE_ALREADY_ACCOUNTED_WARNING_MESSAGE {
            get {
                return ResourceManager.GetString("CREDIT_NOTE_ALREADY_ACCOUNTED_WARNING_MESSAGE", resourceCulture);
            }
        }
        
        public static string CREDIT_NOTE_DATE {
            get {
                return ResourceManager.GetString("CREDIT_NOTE_DATE", resourceCulture);
            }
        }
        
        public static string CREDIT_NOTE_DELETE_ERROR {
            get {
                return ResourceManager.GetString("CREDIT_NOTE_DELETE_ERROR", resourceCulture);
            }
        }
        
        public static string CREDIT_NOTE_DELETE_MESSAGE {
            get {
                return ResourceManager.GetString("CREDIT_NOTE_DELETE_MESSAGE", resourceCulture);
            }
        }
        
        public static string CREDIT_NOTE_DELETE_SUCCESS {
            get {
                return ResourceManager.GetString("CREDIT_NOTE_DELETE_SUCCESS", resourceCulture);
            }
        }
        
        public static string CREDIT_NOTE_HEADER {
            get {
                return ResourceManager.GetString("CREDIT_NOTE_HEADER", resourceCulture);
            }
        }
        
        public static string CREDIT_NOTE_LINES {
            get {
                return ResourceManager.GetString("CREDIT_NOTE_LINES", resourceCulture);
            }
        }
        
        public static string CREDIT_NOTE_NUMBER {
            get {
                return ResourceManager.GetString("CREDIT_NOTE_NUMBER", resourceCulture);
            }
        }
        
        public static string CREDIT_NOTE_RECALL_QUESTION {
            get {
                return ResourceManager.GetString("CREDIT_NOTE_RECALL_QUESTION", resourceCulture);
            }
        }
        
        public static string CREDIT_NOTE_RECALL_TITLE {
            get {
                return ResourceManager.GetString("CREDIT_NOTE_RECALL_TITLE", resourceCulture);
            }
        }
        
        public static string CREDIT_NOTE_TRANSFER_APPROVE_NOTIFICATION_TEXT {
            get {
                return ResourceManager.GetString("CREDIT_NOTE_TRANSFER_APPROVE_NOTIFICATION_TEXT", resourceCulture);
            }
        }
        
        public static string CREDIT_NOTE_TRANSFER_APPROVE_NOTIFICATION_TITLE {
            get {
                return ResourceManager.GetString("CREDIT_NOTE_TRANSFER_APPROVE_NOTIFICATION_TITLE", resourceCulture);
            }
        }
        
        public static string CREDIT_NOTE_WILL_STAY_IN_STATUS {
            get {
                return ResourceManager.GetString("CREDIT_NOTE_WILL_STAY_IN_STATUS", resourceCulture);
            }
        }
        
        public static string CROP {
            get {
                return ResourceManager.GetString("CROP", resourceCulture);
            }
        }
        
        public static string CURRENCIES {
            get {
                return ResourceManager.GetString("CURRENCIES", resourceCulture);
            }
        }
        
        public static string CURRENCY {
            get {
                return ResourceManager.GetString("CURRENCY", resourceCulture);
            }
        }
        
        public static string CURRENCY_APPLY_DATE {
            get {
                return ResourceManager.GetString("CURRENCY_APPLY_DATE", resourceCulture);
            }
        }
        
        public static string CURRENCY_CHANGE_FAILED {
            get {
                return ResourceManager.GetString("CURRENCY_CHANGE_FAILED", resourceCulture);
            }
        }
        
        public static string CURRENCY_COMPANY_BONUS {
            get {
                return ResourceManager.GetString("CURRENCY_COMPANY_BONUS", resourceCulture);
            }
        }
        
        public static string CURRENCY_COMPANY_BONUS_HINT {
            get {
                return ResourceManager.GetString("CURRENCY_COMPANY_BONUS_HINT", resourceCulture);
            }
        }
        
        public static string CURRENCY_EXCHANGE_RATES {
            get {
                return ResourceManager.GetString("CURRENCY_EXCHANGE_RATES", resourceCulture);
            }
        }
        
        public static string CURRENCY_EXCHANGE_RATES_TITLE {
            get {
                return ResourceManager.GetString("CURRENCY_EXCHANGE_RATES_TITLE", resourceCulture);
            }
        }
        
        public static string CURRENCY_MINIMUM_ERROR {
            get {
                return ResourceManager.GetString("CURRENCY_MINIMUM_ERROR", resourceCulture);
            }
        }
        
        public static string CURRENCY_NEW_RATE {
            get {
                return ResourceManager.GetString("CURRENCY_NEW_RATE", resourceCulture);
            }
        }
        
        public static string CURRENCY_SORTING {
            get {
                return ResourceManager.GetString("CURRENCY_SORTING", resourceCulture);
            }
        }
        
        public static string CURRENCY_SORTING_1 {
            get {
                return ResourceManager.GetString("CURRENCY_SORTING_1", resourceCulture);
            }
        }
        
        public static string CURRENCY_SORTING_2 {
            get {
                return ResourceManager.GetString("CURRENCY_SORTING_2", resourceCulture);
            }
        }
        
        public static string CURRENCY_SORTING_3 {
            get {
                return ResourceManager.GetString("CURRENCY_SORTING_3", resourceCulture);
            }
        }
        
        public static string CURRENCY_TITLE {
            get {
                return ResourceManager.GetString("CURRENCY_TITLE", resourceCulture);
            }
        }
        
        public static string CURRENT_ELEMENT_REPORT {
            get {
                return ResourceManager.GetString("CURRENT_ELEMENT_REPORT", resourceCulture);
            }
        }
        
        public static string CURRENT_EXCHANGE_RATE {
            get {
                return ResourceManager.GetString("CURRENT_EXCHANGE_RATE", resourceCulture);
            }
        }
        
        public static string CURRENT_EXPENSE_REPORT {
            get {
                return ResourceManager.GetString("CURRENT_EXPENSE_REPORT", resourceCulture);
            }
        }
        
        public static string CURRENT_IP {
            get {
                return ResourceManager.GetString("CURRENT_IP", resourceCulture);
            }
        }
        
        public static string CUSTOM {
            get {
                return ResourceManager.GetString("CUSTOM", resourceCulture);
            }
        }
        
        public static string CUSTOM_APPROVAL_HINT {
            get {
                return ResourceManager.GetString("CUSTOM_APPROVAL_HINT", resourceCulture);
            }
        }
        
        public static string CUSTOM_DEFAULT_APPROVER_HELP {
            get {
                return ResourceManager.GetString("CUSTOM_DEFAULT_APPROVER_HELP", resourceCulture);
            }
        }
        
        public static string CUSTOM_FIELDS {
            get {
                return ResourceManager.GetString("CUSTOM_FIELDS", resourceCulture);
            }
        }
        
        public static string CUSTOMIZE_DEFAULT_TEMPLATE {
            get {
                return ResourceManager.GetString("CUSTOMIZE_DEFAULT_TEMPLATE", resourceCulture);
            }
        }
        
        public static string DAILY {
            get {
                return ResourceManager.GetString("DAILY", resourceCulture);
            }
        }
        
        public static string DAILY_ALLOWANCE {
            get {
                return ResourceManager.GetString("DAILY_ALLOWANCE", resourceCulture);
            }
        }
        
        public static string DAILY_ALLOWANCE_24_HOUR_RULE {
            get {
                return ResourceManager.GetString("DAILY_ALLOWANCE_24_HOUR_RULE", resourceCulture);
            }
        }
        
        public static string DAILY_ALLOWANCE_24_HOURS_RULE_HOURS_COMMENT {
            get {
                return ResourceManager.GetString("DAILY_ALLOWANCE_24_HOURS_RULE_HOURS_COMMENT", resourceCulture);
            }
        }
        
        public static string DAILY_ALLOWANCE_24_HOURS_RULE_LOCALE_HOUR_INFO {
            get {
                return ResourceManager.GetString("DAILY_ALLOWANCE_24_HOURS_RULE_LOCALE_HOUR_INFO", resourceCulture);
            }
        }
        
        public static string DAILY_ALLOWANCE_ACTIVATE {
            get {
                return ResourceManager.GetString("DAILY_ALLOWANCE_ACTIVATE", resourceCulture);
            }
        }
        
        public static string DAILY_ALLOWANCE_ADDITIONAL_AMOUNT_ON_TOTAL_AMOUNT {
            get {
                return ResourceManager.GetString("DAILY_ALLOWANCE_ADDITIONAL_AMOUNT_ON_TOTAL_AMOUNT", resourceCulture);
            }
        }
        
        public static string DAILY_ALLOWANCE_ADDITIONAL_REIMBURSMENT {
            get {
                return ResourceManager.GetString("DAILY_ALLOWANCE_ADDITIONAL_REIMBURSMENT", resourceCulture);
            }
        }
        
        public static string DAILY_ALLOWANCE_ADDITIONAL_REIMBURSMENTS {
            get {
                return ResourceManager.GetString("DAILY_ALLOWANCE_ADDITIONAL_REIMBURSMENTS", resourceCulture);
            }
        }
        
        public static string DAILY_ALLOWANCE_ANALYTICS_HINT {
            get {
                return ResourceManager.GetString("DAILY_ALLOWANCE_ANALYTICS_HINT", resourceCulture);
            }
        }
        
        public static string DAILY_ALLOWANCE_APPLY_BY_DEFAULT {
            get {
                return ResourceManager.GetString("DAILY_ALLOWANCE_APPLY_BY_DEFAULT", resourceCulture);
            }
        }
        
        public static string DAILY_ALLOWANCE_APPLY_DEDUCTION_LIMIT {
            get {
                return ResourceManager.GetString("DAILY_ALLOWANCE_APPLY_DEDUCTION_LIMIT", resourceCulture);
            }
        }
        
        public static string DAILY_ALLOWANCE_APPLY_IF_APPLY_RATE_IS_APPLIED {
            get {
                return ResourceManager.GetString("DAILY_ALLOWANCE_APPLY_IF_APPLY_RATE_IS_APPLIED", resourceCulture);
            }
        }
        
        public static string DAILY_ALLOWANCE_APPLY_IF_APPLY_RATE_IS_APPLIED_VALUE {
            get {
                return ResourceManager.GetString("DAILY_ALLOWANCE_APPLY_IF_APPLY_RATE_IS_APPLIED_VALUE", resourceCulture);
            }
        }
        
        public static string DAILY_ALLOWANCE_APPLY_ON {
            get {
                return ResourceManager.GetString("DAILY_ALLOWANCE_APPLY_ON", resourceCulture);
            }
        }
        
        public static string DAILY_ALLOWANCE_APPLY_PLACE_TYPE {
            get {
                return ResourceManager.GetString("DAILY_ALLOWANCE_APPLY_PLACE_TYPE", resourceCulture);
            }
        }
        
        public static string DAILY_ALLOWANCE_APPLY_PLACE_TYPE_ON_ALL_PLACES {
            get {
                return ResourceManager.GetString("DAILY_ALLOWANCE_APPLY_PLACE_TYPE_ON_ALL_PLACES", resourceCulture);
            }
        }
        
        public static string DAILY_ALLOWANCE_APPLY_PLACE_TYPE_ON_ALL_PLACES_EXCEPT_HOST_PLACE {
            get {
                return ResourceManager.GetString("DAILY_ALLOWANCE_APPLY_PLACE_TYPE_ON_ALL_PLACES_EXCEPT_HOST_PLACE", resourceCulture);
            }
        }
        
        public static string DAILY_ALLOWANCE_APPLY_PLACE_TYPE_ON_HOST_PLACE {
            get {
                return ResourceManager.GetString("DAILY_ALLOWANCE_APPLY_PLACE_TYPE_ON_HOST_PLACE", resourceCulture);
            }
        }
        
        public static string DAILY_ALLOWANCE_AUTOMATIC_CALCULATION_PERCENTAGE {
            get {
                return ResourceManager.GetString("DAILY_ALLOWANCE_AUTOMATIC_CALCULATION_PERCENTAGE", resourceCulture);
            }
        }
        
        public static string DAILY_ALLOWANCE_BORDER_CROSSING_LOCALE_HOUR_INFO {
            get {
                return ResourceManager.GetString("DAILY_ALLOWANCE_BORDER_CROSSING_LOCALE_HOUR_INFO", resourceCulture);
            }
        }
        
        public static string DAILY_ALLOWANCE_BORDER_CROSSING_LOCALE_HOUR_VISITED_COUNTRY_INFO {
            get {
                return ResourceManager.GetString("DAILY_ALLOWANCE_BORDER_CROSSING_LOCALE_HOUR_VISITED_COUNTRY_INFO", resourceCulture);
            }
        }
        
        public static string DAILY_ALLOWANCE_CALCULATION_DETAIL {
            get {
                return ResourceManager.GetString("DAILY_ALLOWANCE_CALCULATION_DETAIL", resourceCulture);
            }
        }
        
        public static string DAILY_ALLOWANCE_CALENDAR_DAY_RULE {
            get {
                return ResourceManager.GetString("DAILY_ALLOWANCE_CALENDAR_DAY_RULE", resourceCulture);
            }
        }
        
        public static string DAILY_ALLOWANCE_CALENDAR_DAY_RULE_DEDUCTIONS_INFO {
            get {
                return ResourceManager.GetString("DAILY_ALLOWANCE_CALENDAR_DAY_RULE_DEDUCTIONS_INFO", resourceCulture);
            }
        }
        
        public static string DAILY_ALLOWANCE_CLASSIC_RULE {
            get {
                return ResourceManager.GetString("DAILY_ALLOWANCE_CLASSIC_RULE", resourceCulture);
            }
        }
        
        public static string DAILY_ALLOWANCE_CLONE_WARNING_MESSAGE {
            get {
                return ResourceManager.GetString("DAILY_ALLOWANCE_CLONE_WARNING_MESSAGE", resourceCulture);
            }
        }
        
        public static string DAILY_ALLOWANCE_CLONE_WARNING_TITLE {
            get {
                return ResourceManager.GetString("DAILY_ALLOWANCE_CLONE_WARNING_TITLE", resourceCulture);
            }
        }
        
        public static string DAILY_ALLOWANCE_COMPANY_HELP {
            get {
                return ResourceManager.GetString("DAILY_ALLOWANCE_COMPANY_HELP", resourceCulture);
            }
        }
        
        public static string DAILY_ALLOWANCE_COMPANY_SELECTED_COUNT {
            get {
                return ResourceManager.GetString("DAILY_ALLOWANCE_COMPANY_SELECTED_COUNT", resourceCulture);
            }
        }
        
        public static string DAILY_ALLOWANCE_DAY_COMMENT {
            get {
                return ResourceManager.GetString("DAILY_ALLOWANCE_DAY_COMMENT", resourceCulture);
            }
        }
        
        public static string DAILY_ALLOWANCE_DAY_IS_LONGER_THAN {
            get {
                return ResourceManager.GetString("DAILY_ALLOWANCE_DAY_IS_LONGER_THAN", resourceCulture);
            }
        }
        
        public static string DAILY_ALLOWANCE_DAY_TRIP {
            get {
                return ResourceManager.GetString("DAILY_ALLOWANCE_DAY_TRIP", resourceCulture);
            }
        }
        
        public static string DAILY_ALLOWANCE_DAY_TRIP_HINT {
            get {
                return ResourceManager.GetString("DAILY_ALLOWANCE_DAY_TRIP_HINT", resourceCulture);
            }
        }
        
        public static string DAILY_ALLOWANCE_DAYS_LIMIT {
            get {
                return ResourceManager.GetString("DAILY_ALLOWANCE_DAYS_LIMIT", resourceCulture);
            }
        }
        
        public static string DAILY_ALLOWANCE_DEDUCTION {
            get {
                return ResourceManager.GetString("DAILY_ALLOWANCE_DEDUCTION", resourceCulture);
            }
        }
        
        public static string DAILY_ALLOWANCE_DEDUCTION_AMOUNT_TYPE {
            get {
                return ResourceManager.GetString("DAILY_ALLOWANCE_DEDUCTION_AMOUNT_TYPE", resourceCulture);
            }
        }
        
        public static string DAILY_ALLOWANCE_DEDUCTION_LINK {
            get {
                return ResourceManager.GetString("DAILY_ALLOWANCE_DEDUCTION_LINK", resourceCulture);
            }
        }
        
        public static string DAILY_ALLOWANCE_DEDUCTIONS {
            get {
                return ResourceManager.GetString("DAILY_ALLOWANCE_DEDUCTIONS", resourceCulture);
            }
        }
        
        public static string DAILY_ALLOWANCE_DEDUCTIONS_LIMIT_RATIO {
            get {
                return ResourceManager.GetString("DAILY_ALLOWANCE_DEDUCTIONS_LIMIT_RATIO", resourceCulture);
            }
        }
        
        public static string DAILY_ALLOWANCE_DEDUCTIONS_LIMIT_RATIO_HELP {
            get {
                return ResourceManager.GetString("DAILY_ALLOWANCE_DEDUCTIONS_LIMIT_RATIO_HELP", resourceCulture);
            }
        }
        
        public static string DAILY_ALLOWANCE_DEDUCTIONS_LIMIT_RATIO_INPUTLABEL {
            get {
                return ResourceManager.GetString("DAILY_ALLOWANCE_DEDUCTIONS_LIMIT_RATIO_INPUTLABEL", resourceCulture);
            }
        }
        
        public static string DAILY_ALLOWANCE_DELETE_ERROR {
            get {
                return ResourceManager.GetString("DAILY_ALLOWANCE_DELETE_ERROR", resourceCulture);
            }
        }
        
        public static string DAILY_ALLOWANCE_DELETE_LAST {
            get {
                return ResourceManager.GetString("DAILY_ALLOWANCE_DELETE_LAST", resourceCulture);
            }
        }
        
        public static string DAILY_ALLOWANCE_DELETE_MESSAGE {
            get {
                return ResourceManager.GetString("DAILY_ALLOWANCE_DELETE_MESSAGE", resourceCulture);
            }
        }
        
        public static string DAILY_ALLOWANCE_DESELECT_ALL {
            get {
                return ResourceManager.GetString("DAILY_ALLOWANCE_DESELECT_ALL", resourceCulture);
            }
        }
        
        public static string DAILY_ALLOWANCE_DETAIL_COMMENT {
            get {
                return ResourceManager.GetString("DAILY_ALLOWANCE_DETAIL_COMMENT", resourceCulture);
            }
        }
        
        public static string DAILY_ALLOWANCE_DUPLICATE_MESSAGE {
            get {
                return ResourceManager.GetString("DAILY_ALLOWANCE_DUPLICATE_MESSAGE", resourceCulture);
            }
        }
        
        public static string DAILY_ALLOWANCE_EDIT_STEP1_SCALE {
            get {
                return ResourceManager.GetString("DAILY_ALLOWANCE_EDIT_STEP1_SCALE", resourceCulture);
            }
        }
        
        public static string DAILY_ALLOWANCE_EDIT_STEP1_TEXT {
            get {
                return ResourceManager.GetString("DAILY_ALLOWANCE_EDIT_STEP1_TEXT", resourceCulture);
            }
        }
        
        public static string DAILY_ALLOWANCE_EDIT_STEP2_AMOUNTS_PLACES {
            get {
                return ResourceManager.GetString("DAILY_ALLOWANCE_EDIT_STEP2_AMOUNTS_PLACES", resourceCulture);
            }
        }
        
        public static string DAILY_ALLOWANCE_EDIT_STEP2_TEXT {
            get {
                return ResourceManager.GetString("DAILY_ALLOWANCE_EDIT_STEP2_TEXT", resourceCulture);
            }
        }
        
        public static string DAILY_ALLOWANCE_EMPTY {
            get {
                return ResourceManager.GetString("DAILY_ALLOWANCE_EMPTY", resourceCulture);
            }
        }
        
        public static string DAILY_ALLOWANCE_ERROR_CODE_NOT_UNIQUE {
            get {
                return ResourceManager.GetString("DAILY_ALLOWANCE_ERROR_CODE_NOT_UNIQUE", resourceCulture);
            }
        }
        
        public static string DAILY_ALLOWANCE_ERROR_CYCLE {
            get {
                return ResourceManager.GetString("DAILY_ALLOWANCE_ERROR_CYCLE", resourceCulture);
            }
        }
        
        public static string DAILY_ALLOWANCE_ERROR_DATE_FORMAT {
            get {
                return ResourceManager.GetString("DAILY_ALLOWANCE_ERROR_DATE_FORMAT", resourceCulture);
            }
        }
        
        public static string DAILY_ALLOWANCE_ERROR_DUPLICATE {
            get {
                return ResourceManager.GetString("DAILY_ALLOWANCE_ERROR_DUPLICATE", resourceCulture);
            }
        }
        
        public static string DAILY_ALLOWANCE_ERROR_FROM_TIME {
            get {
                return ResourceManager.GetString("DAILY_ALLOWANCE_ERROR_FROM_TIME", resourceCulture);
            }
        }
        
        public static string DAILY_ALLOWANCE_ERROR_NAME_NOT_UNIQUE {
            get {
                return ResourceManager.GetString("DAILY_ALLOWANCE_ERROR_NAME_NOT_UNIQUE", resourceCulture);
            }
        }
        
        public static string DAILY_ALLOWANCE_ERROR_NEXT_DATE_ORDER {
            get {
                return ResourceManager.GetString("DAILY_ALLOWANCE_ERROR_NEXT_DATE_ORDER", resourceCulture);
            }
        }
        
        public static string DAILY_ALLOWANCE_ERROR_PREVIOUS_DATE_ORDER {
            get {
                return ResourceManager.GetString("DAILY_ALLOWANCE_ERROR_PREVIOUS_DATE_ORDER", resourceCulture);
            }
        }
        
        public static string DAILY_ALLOWANCE_ERROR_RATE {
            get {
                return ResourceManager.GetString("DAILY_ALLOWANCE_ERROR_RATE", resourceCulture);
            }
        }
        
        public static string DAILY_ALLOWANCE_ERROR_TO_TIME {
            get {
                return ResourceManager.GetString("DAILY_ALLOWANCE_ERROR_TO_TIME", resourceCulture);
            }
        }
        
        public static string DAILY_ALLOWANCE_EXPENSE_DELETE_MESSAGE {
            get {
                return ResourceManager.GetString("DAILY_ALLOWANCE_EXPENSE_DELETE_MESSAGE", resourceCulture);
            }
        }
        
        public static string DAILY_ALLOWANCE_EXPENSE_EDIT_MESSAGE {
            get {
                return ResourceManager.GetString("DAILY_ALLOWANCE_EXPENSE_EDIT_MESSAGE", resourceCulture);
            }
        }
    }
}
