namespace obsario.Resources {
    public partial class obsarioApp {
        public static string SEND_NEW_ACTIVATION_LINK {
            get {
                return ResourceManager.GetString("SEND_NEW_ACTIVATION_LINK", resourceCulture);
            }
        }

        public static string SEND_RECEIPT_ACKNOWLEDGEMENT_INTERNAL_NOTIFICATION {
            get {
                return ResourceManager.GetString("SEND_RECEIPT_ACKNOWLEDGEMENT_INTERNAL_NOTIFICATION", resourceCulture);
            }
        }

        public static string SEND_RECEIPT_ACKNOWLEDGEMENT_INTERNAL_NOTIFICATION_HELP {
            get {
                return ResourceManager.GetString("SEND_RECEIPT_ACKNOWLEDGEMENT_INTERNAL_NOTIFICATION_HELP", resourceCulture);
            }
        }

        public static string SEND_RECEIPT_ACKNOWLEDGEMENT_TO_SENDER {
            get {
                return ResourceManager.GetString("SEND_RECEIPT_ACKNOWLEDGEMENT_TO_SENDER", resourceCulture);
            }
        }

        public static string SEND_RECEIPT_ACKNOWLEDGEMENT_TO_SENDER_HELP_PART1 {
            get {
                return ResourceManager.GetString("SEND_RECEIPT_ACKNOWLEDGEMENT_TO_SENDER_HELP_PART1", resourceCulture);
            }
        }

        public static string SEND_RECEIPT_ACKNOWLEDGEMENT_TO_SENDER_HELP_PART2 {
            get {
                return ResourceManager.GetString("SEND_RECEIPT_ACKNOWLEDGEMENT_TO_SENDER_HELP_PART2", resourceCulture);
            }
        }

        public static string SEND_REQUEST {
            get {
                return ResourceManager.GetString("SEND_REQUEST", resourceCulture);
            }
        }

        public static string SEND_REQUEST_DONE {
            get {
                return ResourceManager.GetString("SEND_REQUEST_DONE", resourceCulture);
            }
        }

        public static string SEPA {
            get {
                return ResourceManager.GetString("SEPA", resourceCulture);
            }
        }

        public static string SEPA_FAILED {
            get {
                return ResourceManager.GetString("SEPA_FAILED", resourceCulture);
            }
        }

        public static string SEPA_FILENAME_ADVANCES {
            get {
                return ResourceManager.GetString("SEPA_FILENAME_ADVANCES", resourceCulture);
            }
        }

        public static string SEPA_FILENAME_NDF {
            get {
                return ResourceManager.GetString("SEPA_FILENAME_NDF", resourceCulture);
            }
        }

        public static string SEPA_FILENAME_REPORT {
            get {
                return ResourceManager.GetString("SEPA_FILENAME_REPORT", resourceCulture);
            }
        }

        public static string SEPA_WITH_ENCODING {
            get {
                return ResourceManager.GetString("SEPA_WITH_ENCODING", resourceCulture);
            }
        }

        public static string SESSION_EXPIRED {
            get {
                return ResourceManager.GetString("SESSION_EXPIRED", resourceCulture);
            }
        }

        public static string SESSION_LOCKED {
            get {
                return ResourceManager.GetString("SESSION_LOCKED", resourceCulture);
            }
        }

        public static string SETTINGS {
            get {
                return ResourceManager.GetString("SETTINGS", resourceCulture);
            }
        }

        public static string SETTINGS_ERROR_PROFILE {
            get {
                return ResourceManager.GetString("SETTINGS_ERROR_PROFILE", resourceCulture);
            }
        }

        public static string SETTINGS_FORBIDDEN {
            get {
                return ResourceManager.GetString("SETTINGS_FORBIDDEN", resourceCulture);
            }
        }

        public static string SHIPPING_METHOD {
            get {
                return ResourceManager.GetString("SHIPPING_METHOD", resourceCulture);
            }
        }

        public static string SHOW {
            get {
                return ResourceManager.GetString("SHOW", resourceCulture);
            }
        }

        public static string SHOW_ALL_BILLS {
            get {
                return ResourceManager.GetString("SHOW_ALL_BILLS", resourceCulture);
            }
        }

        public static string SHOW_AUDIT_TRACK {
            get {
                return ResourceManager.GetString("SHOW_AUDIT_TRACK", resourceCulture);
            }
        }

        public static string SHOW_CONVERSATION_DETAIL {
            get {
                return ResourceManager.GetString("SHOW_CONVERSATION_DETAIL", resourceCulture);
            }
        }

        public static string SHOW_DELETED_USERS {
            get {
                return ResourceManager.GetString("SHOW_DELETED_USERS", resourceCulture);
            }
        }

        public static string SHOW_INTERNAL_MAIL {
            get {
                return ResourceManager.GetString("SHOW_INTERNAL_MAIL", resourceCulture);
            }
        }

        public static string SHOW_ITEM {
            get {
                return ResourceManager.GetString("SHOW_ITEM", resourceCulture);
            }
        }

        public static string SHOW_LESS {
            get {
                return ResourceManager.GetString("SHOW_LESS", resourceCulture);
            }
        }

        public static string SHOW_MORE {
            get {
                return ResourceManager.GetString("SHOW_MORE", resourceCulture);
            }
        }

        public static string SHOW_MORE_SETTINGS {
            get {
                return ResourceManager.GetString("SHOW_MORE_SETTINGS", resourceCulture);
            }
        }

        public static string SIGLE {
            get {
                return ResourceManager.GetString("SIGLE", resourceCulture);
            }
        }

        public static string SIGNATURE_CLIENT {
            get {
                return ResourceManager.GetString("SIGNATURE_CLIENT", resourceCulture);
            }
        }

        public static string SIGNATURE_INTERV {
            get {
                return ResourceManager.GetString("SIGNATURE_INTERV", resourceCulture);
            }
        }

        public static string SIGNIN_AS_WINDOW_TITLE {
            get {
                return ResourceManager.GetString("SIGNIN_AS_WINDOW_TITLE", resourceCulture);
            }
        }

        public static string SKIP {
            get {
                return ResourceManager.GetString("SKIP", resourceCulture);
            }
        }

        public static string SLIDING_SCALE {
            get {
                return ResourceManager.GetString("SLIDING_SCALE", resourceCulture);
            }
        }

        public static string SLIDING_SCALE_ADD_VALUES {
            get {
                return ResourceManager.GetString("SLIDING_SCALE_ADD_VALUES", resourceCulture);
            }
        }

        public static string SLIDING_SCALE_DELETE {
            get {
                return ResourceManager.GetString("SLIDING_SCALE_DELETE", resourceCulture);
            }
        }

        public static string SLIDING_SCALE_DELETE_CONFIRMATION_MESSAGE {
            get {
                return ResourceManager.GetString("SLIDING_SCALE_DELETE_CONFIRMATION_MESSAGE", resourceCulture);
            }
        }

        public static string SLIDING_SCALE_DELETE_IMPOSSIBLE {
            get {
                return ResourceManager.GetString("SLIDING_SCALE_DELETE_IMPOSSIBLE", resourceCulture);
            }
        }

        public static string SLIDING_SCALE_DELETE_IMPOSSIBLE_MESSAGE {
            get {
                return ResourceManager.GetString("SLIDING_SCALE_DELETE_IMPOSSIBLE_MESSAGE", resourceCulture);
            }
        }

        public static string SLIDING_SCALE_DELETE_VALUES_FROM_TABLE {
            get {
                return ResourceManager.GetString("SLIDING_SCALE_DELETE_VALUES_FROM_TABLE", resourceCulture);
            }
        }

        public static string SLIDING_SCALE_ERROR_VALUE_MIN {
            get {
                return ResourceManager.GetString("SLIDING_SCALE_ERROR_VALUE_MIN", resourceCulture);
            }
        }

        public static string SLIDING_SCALE_HANDLE {
            get {
                return ResourceManager.GetString("SLIDING_SCALE_HANDLE", resourceCulture);
            }
        }

        public static string SLIDING_SCALE_HP_AND_MORE {
            get {
                return ResourceManager.GetString("SLIDING_SCALE_HP_AND_MORE", resourceCulture);
            }
        }

        public static string SLIDING_SCALE_KM_AND_MORE {
            get {
                return ResourceManager.GetString("SLIDING_SCALE_KM_AND_MORE", resourceCulture);
            }
        }

        public static string SLIDING_SCALE_KM_HINT {
            get {
                return ResourceManager.GetString("SLIDING_SCALE_KM_HINT", resourceCulture);
            }
        }

        public static string SLIDING_SCALE_NAME {
            get {
                return ResourceManager.GetString("SLIDING_SCALE_NAME", resourceCulture);
            }
        }

        public static string SLIDING_SCALE_NEW {
            get {
                return ResourceManager.GetString("SLIDING_SCALE_NEW", resourceCulture);
            }
        }

        public static string SLIDING_SCALE_NO_VALUE_MESSAGE {
            get {
                return ResourceManager.GetString("SLIDING_SCALE_NO_VALUE_MESSAGE", resourceCulture);
            }
        }

        public static string SLIDING_SCALE_PER_TRIP {
            get {
                return ResourceManager.GetString("SLIDING_SCALE_PER_TRIP", resourceCulture);
            }
        }

        public static string SLIDING_SCALE_RATE_CONVERSION_NOT_AVAILABLE {
            get {
                return ResourceManager.GetString("SLIDING_SCALE_RATE_CONVERSION_NOT_AVAILABLE", resourceCulture);
            }
        }

        public static string SLIDING_SCALE_REGARDLESS_FUEL_TYPE {
            get {
                return ResourceManager.GetString("SLIDING_SCALE_REGARDLESS_FUEL_TYPE", resourceCulture);
            }
        }

        public static string SLIDING_SCALE_REGARDLESS_NUMBER_HORSEPOWER {
            get {
                return ResourceManager.GetString("SLIDING_SCALE_REGARDLESS_NUMBER_HORSEPOWER", resourceCulture);
            }
        }

        public static string SLIDING_SCALE_REGARDLESS_NUMBER_KILOMETERS {
            get {
                return ResourceManager.GetString("SLIDING_SCALE_REGARDLESS_NUMBER_KILOMETERS", resourceCulture);
            }
        }

        public static string SLIDING_SCALE_TO {
            get {
                return ResourceManager.GetString("SLIDING_SCALE_TO", resourceCulture);
            }
        }

        public static string SLIDING_SCALES {
            get {
                return ResourceManager.GetString("SLIDING_SCALES", resourceCulture);
            }
        }

        public static string SMART_EMAIL {
            get {
                return ResourceManager.GetString("SMART_EMAIL", resourceCulture);
            }
        }

        public static string SMART_EMAIL_LABEL {
            get {
                return ResourceManager.GetString("SMART_EMAIL_LABEL", resourceCulture);
            }
        }

        public static string SPECIALS {
            get {
                return ResourceManager.GetString("SPECIALS", resourceCulture);
            }
        }

        public static string SPENT {
            get {
                return ResourceManager.GetString("SPENT", resourceCulture);
            }
        }

        public static string SPLIT_DEFAULT_DISTRIBUTION {
            get {
                return ResourceManager.GetString("SPLIT_DEFAULT_DISTRIBUTION", resourceCulture);
            }
        }

        public static string SPLIT_EXPENSE {
            get {
                return ResourceManager.GetString("SPLIT_EXPENSE", resourceCulture);
            }
        }

        public static string SPLIT_EXPENSE_ADD_LINE {
            get {
                return ResourceManager.GetString("SPLIT_EXPENSE_ADD_LINE", resourceCulture);
            }
        }

        public static string SPLIT_EXPENSE_BUTTON_HINT {
            get {
                return ResourceManager.GetString("SPLIT_EXPENSE_BUTTON_HINT", resourceCulture);
            }
        }

        public static string SPLIT_EXPENSE_ERROR_CATEGORY_WITH_FORFEIT {
            get {
                return ResourceManager.GetString("SPLIT_EXPENSE_ERROR_CATEGORY_WITH_FORFEIT", resourceCulture);
            }
        }

        public static string SPLIT_EXPENSE_ERROR_CATEGORY_WITH_RULE_BY_ANALYTIC {
            get {
                return ResourceManager.GetString("SPLIT_EXPENSE_ERROR_CATEGORY_WITH_RULE_BY_ANALYTIC", resourceCulture);
            }
        }

        public static string SPLIT_EXPENSE_HINT {
            get {
                return ResourceManager.GetString("SPLIT_EXPENSE_HINT", resourceCulture);
            }
        }

        public static string SPLIT_EXPENSE_ON_CHILDREN__START_MESSAGE {
            get {
                return ResourceManager.GetString("SPLIT_EXPENSE_ON_CHILDREN__START_MESSAGE", resourceCulture);
            }
        }

        public static string SPLIT_EXPENSE_ON_CHILDREN_END_MESSAGE {
            get {
                return ResourceManager.GetString("SPLIT_EXPENSE_ON_CHILDREN_END_MESSAGE", resourceCulture);
            }
        }

        public static string SPLIT_EXPENSE_TOTAL_AMOUNT_ERROR {
            get {
                return ResourceManager.GetString("SPLIT_EXPENSE_TOTAL_AMOUNT_ERROR", resourceCulture);
            }
        }

        public static string SPLIT_EXPENSE_WARNING_ALREADY_SPLITTED_MESSAGE_PART1 {
            get {
                return ResourceManager.GetString("SPLIT_EXPENSE_WARNING_ALREADY_SPLITTED_MESSAGE_PART1", resourceCulture);
            }
        }

        public static string SPLIT_EXPENSE_WARNING_ALREADY_SPLITTED_MESSAGE_PART2 {
            get {
                return ResourceManager.GetString("SPLIT_EXPENSE_WARNING_ALREADY_SPLITTED_MESSAGE_PART2", resourceCulture);
            }
        }

        public static string SPLIT_EXPENSE_WARNING_ALREADY_SPLITTED_MESSAGE_SPLIT_CONFIRM {
            get {
                return ResourceManager.GetString("SPLIT_EXPENSE_WARNING_ALREADY_SPLITTED_MESSAGE_SPLIT_CONFIRM", resourceCulture);
            }
        }

        public static string SPLIT_EXPENSE_WARNING_ALREADY_SPLITTED_MESSAGE_WARN {
            get {
                return ResourceManager.GetString("SPLIT_EXPENSE_WARNING_ALREADY_SPLITTED_MESSAGE_WARN", resourceCulture);
            }
        }

        public static string SPLIT_EXPENSE_WARNING_EXPENSE_ALREADY_SPLITTED {
            get {
                return ResourceManager.GetString("SPLIT_EXPENSE_WARNING_EXPENSE_ALREADY_SPLITTED", resourceCulture);
            }
        }

        public static string SPLIT_RELATED_COSTS {
            get {
                return ResourceManager.GetString("SPLIT_RELATED_COSTS", resourceCulture);
            }
        }

        public static string SPLIT_RELATED_COSTS_HINT {
            get {
                return ResourceManager.GetString("SPLIT_RELATED_COSTS_HINT", resourceCulture);
            }
        }

        public static string SPS_2023 {
            get {
                return ResourceManager.GetString("SPS_2023", resourceCulture);
            }
        }

        public static string SSO_AUTHORITY {
            get {
                return ResourceManager.GetString("SSO_AUTHORITY", resourceCulture);
            }
        }

        public static string SSO_AUTOMATIC_USER_ACTIVATION {
            get {
                return ResourceManager.GetString("SSO_AUTOMATIC_USER_ACTIVATION", resourceCulture);
            }
        }

        public static string SSO_AUTOMATIC_USER_ACTIVATION_HELP {
            get {
                return ResourceManager.GetString("SSO_AUTOMATIC_USER_ACTIVATION_HELP", resourceCulture);
            }
        }

        public static string SSO_BINDINGTYPE {
            get {
                return ResourceManager.GetString("SSO_BINDINGTYPE", resourceCulture);
            }
        }

        public static string SSO_CLIENT_SECRET {
            get {
                return ResourceManager.GetString("SSO_CLIENT_SECRET", resourceCulture);
            }
        }

        public static string SSO_CLIENTID {
            get {
                return ResourceManager.GetString("SSO_CLIENTID", resourceCulture);
            }
        }

        public static string SSO_DELETE_MESSAGE {
            get {
                return ResourceManager.GetString("SSO_DELETE_MESSAGE", resourceCulture);
            }
        }

        public static string SSO_EDIT_AUTH {
            get {
                return ResourceManager.GetString("SSO_EDIT_AUTH", resourceCulture);
            }
        }

        public static string SSO_ENTITYID {
            get {
                return ResourceManager.GetString("SSO_ENTITYID", resourceCulture);
            }
        }

        public static string SSO_ENTITYID_HINT {
            get {
                return ResourceManager.GetString("SSO_ENTITYID_HINT", resourceCulture);
            }
        }

        public static string SSO_FEDERATE_LOGOUT {
            get {
                return ResourceManager.GetString("SSO_FEDERATE_LOGOUT", resourceCulture);
            }
        }

        public static string SSO_FRIENDLYNAME {
            get {
                return ResourceManager.GetString("SSO_FRIENDLYNAME", resourceCulture);
            }
        }

        public static string SSO_FRIENDLYNAME_HINT {
            get {
                return ResourceManager.GetString("SSO_FRIENDLYNAME_HINT", resourceCulture);
            }
        }

        public static string SSO_INVALID_URL {
            get {
                return ResourceManager.GetString("SSO_INVALID_URL", resourceCulture);
            }
        }

        public static string SSO_LOGIN {
            get {
                return ResourceManager.GetString("SSO_LOGIN", resourceCulture);
            }
        }

        public static string SSO_LOGIN_ERROR {
            get {
                return ResourceManager.GetString("SSO_LOGIN_ERROR", resourceCulture);
            }
        }

        public static string SSO_LOGIN_MOBILE {
            get {
                return ResourceManager.GetString("SSO_LOGIN_MOBILE", resourceCulture);
            }
        }

        public static string SSO_LOGIN_PAGE_EXPLANATION {
            get {
                return ResourceManager.GetString("SSO_LOGIN_PAGE_EXPLANATION", resourceCulture);
            }
        }

        public static string SSO_LOGIN_URL {
            get {
                return ResourceManager.GetString("SSO_LOGIN_URL", resourceCulture);
            }
        }

        public static string SSO_METADATA_IMPORT {
            get {
                return ResourceManager.GetString("SSO_METADATA_IMPORT", resourceCulture);
            }
        }

        public static string SSO_METADATA_URL {
            get {
                return ResourceManager.GetString("SSO_METADATA_URL", resourceCulture);
            }
        }

        public static string SSO_ONLY_FOR_ADVANCED {
            get {
                return ResourceManager.GetString("SSO_ONLY_FOR_ADVANCED", resourceCulture);
            }
        }

        public static string SSO_SAML_CUSTOM {
            get {
                return ResourceManager.GetString("SSO_SAML_CUSTOM", resourceCulture);
            }
        }

        public static string SSO_SCOPE {
            get {
                return ResourceManager.GetString("SSO_SCOPE", resourceCulture);
            }
        }

        public static string SSO_USE_LOGIN_FIELD {
            get {
                return ResourceManager.GetString("SSO_USE_LOGIN_FIELD", resourceCulture);
            }
        }

        public static string SSO_YOU_CANT_CHANGE_PWD {
            get {
                return ResourceManager.GetString("SSO_YOU_CANT_CHANGE_PWD", resourceCulture);
            }
        }

        public static string SSO_YOU_CANT_PAIR_PHONE {
            get {
                return ResourceManager.GetString("SSO_YOU_CANT_PAIR_PHONE", resourceCulture);
            }
        }

        public static string START_DATE {
            get {
                return ResourceManager.GetString("START_DATE", resourceCulture);
            }
        }

        public static string START_TIME {
            get {
                return ResourceManager.GetString("START_TIME", resourceCulture);
            }
        }

        public static string STATE {
            get {
                return ResourceManager.GetString("STATE", resourceCulture);
            }
        }

        public static string STATISTICS {
            get {
                return ResourceManager.GetString("STATISTICS", resourceCulture);
            }
        }

        public static string STATUS {
            get {
                return ResourceManager.GetString("STATUS", resourceCulture);
            }
        }

        public static string STATUS_CARD_TRANSACTION {
            get {
                return ResourceManager.GetString("STATUS_CARD_TRANSACTION", resourceCulture);
            }
        }

        public static string STATUS_CREATED {
            get {
                return ResourceManager.GetString("STATUS_CREATED", resourceCulture);
            }
        }

        public static string STATUS_CREATED_M {
            get {
                return ResourceManager.GetString("STATUS_CREATED_M", resourceCulture);
            }
        }

        public static string STATUS_FILTER_LABEL {
            get {
                return ResourceManager.GetString("STATUS_FILTER_LABEL", resourceCulture);
            }
        }

        public static string STATUS_PAYMENT_FILTER_LABEL {
            get {
                return ResourceManager.GetString("STATUS_PAYMENT_FILTER_LABEL", resourceCulture);
            }
        }

        public static string STATUS_RECALLED {
            get {
                return ResourceManager.GetString("STATUS_RECALLED", resourceCulture);
            }
        }

        public static string STATUS_TRANSACTION_AUTHADJUSTMENTAUTHORISED {
            get {
                return ResourceManager.GetString("STATUS_TRANSACTION_AUTHADJUSTMENTAUTHORISED", resourceCulture);
            }
        }

        public static string STATUS_TRANSACTION_AUTHORISED {
            get {
                return ResourceManager.GetString("STATUS_TRANSACTION_AUTHORISED", resourceCulture);
            }
        }

        public static string STATUS_TRANSACTION_CANCELLED {
            get {
                return ResourceManager.GetString("STATUS_TRANSACTION_CANCELLED", resourceCulture);
            }
        }

        public static string STATUS_TRANSACTION_CAPTURED {
            get {
                return ResourceManager.GetString("STATUS_TRANSACTION_CAPTURED", resourceCulture);
            }
        }

        public static string STATUS_TRANSACTION_CAPTUREREVERSED {
            get {
                return ResourceManager.GetString("STATUS_TRANSACTION_CAPTUREREVERSED", resourceCulture);
            }
        }

        public static string STATUS_TRANSACTION_ERROR {
            get {
                return ResourceManager.GetString("STATUS_TRANSACTION_ERROR", resourceCulture);
            }
        }

        public static string STATUS_TRANSACTION_EXPIRED {
            get {
                return ResourceManager.GetString("STATUS_TRANSACTION_EXPIRED", resourceCulture);
            }
        }

        public static string STATUS_TRANSACTION_RECEIVED {
            get {
                return ResourceManager.GetString("STATUS_TRANSACTION_RECEIVED", resourceCulture);
            }
        }

        public static string STATUS_TRANSACTION_REFUNDED {
            get {
                return ResourceManager.GetString("STATUS_TRANSACTION_REFUNDED", resourceCulture);
            }
        }

        public static string STATUS_TRANSACTION_REFUSED {
            get {
                return ResourceManager.GetString("STATUS_TRANSACTION_REFUSED", resourceCulture);
            }
        }

        public static string STATUS_TRANSACTION_REVERSEDCAPTURE {
            get {
                return ResourceManager.GetString("STATUS_TRANSACTION_REVERSEDCAPTURE", resourceCulture);
            }
        }

        public static string STEP_COMFIRM_CANCEL_CARD_MANUFACTURING {
            get {
                return ResourceManager.GetString("STEP_COMFIRM_CANCEL_CARD_MANUFACTURING", resourceCulture);
            }
        }

        public static string STEP_COMFIRM_CANCEL_CARD_MANUFACTURING_INFO {
            get {
                return ResourceManager.GetString("STEP_COMFIRM_CANCEL_CARD_MANUFACTURING_INFO", resourceCulture);
            }
        }

        public static string STEP_COMFIRM_CLOSED_CARD {
            get {
                return ResourceManager.GetString("STEP_COMFIRM_CLOSED_CARD", resourceCulture);
            }
        }

        public static string STEP_COMFIRM_CLOSED_CARD_INFO {
            get {
                return ResourceManager.GetString("STEP_COMFIRM_CLOSED_CARD_INFO", resourceCulture);
            }
        }

        public static string STEP_COMFIRM_CLOSED_CARD_WITH_HOLDER_NAME {
            get {
                return ResourceManager.GetString("STEP_COMFIRM_CLOSED_CARD_WITH_HOLDER_NAME", resourceCulture);
            }
        }

        public static string STEP_VALID_CANCEL_CARD_MANUFACTURING {
            get {
                return ResourceManager.GetString("STEP_VALID_CANCEL_CARD_MANUFACTURING", resourceCulture);
            }
        }

        public static string STEP_VALID_CANCEL_CARD_MANUFACTURING_INFO {
            get {
                return ResourceManager.GetString("STEP_VALID_CANCEL_CARD_MANUFACTURING_INFO", resourceCulture);
            }
        }

        public static string STEP_VALID_CLOSED_CARD {
            get {
                return ResourceManager.GetString("STEP_VALID_CLOSED_CARD", resourceCulture);
            }
        }

        public static string STEP_VALID_CLOSED_CARD_INFO {
            get {
                return ResourceManager.GetString("STEP_VALID_CLOSED_CARD_INFO", resourceCulture);
            }
        }

        public static string STEP_VALID_CLOSED_CARD_WITH_HOLDER_NAME {
            get {
                return ResourceManager.GetString("STEP_VALID_CLOSED_CARD_WITH_HOLDER_NAME", resourceCulture);
            }
        }

        public static string STEP_VALIDATION_AUTO_INFO {
            get {
                return ResourceManager.GetString("STEP_VALIDATION_AUTO_INFO", resourceCulture);
            }
        }

        public static string STEP_VALIDATION_INFO {
            get {
                return ResourceManager.GetString("STEP_VALIDATION_INFO", resourceCulture);
            }
        }

        public static string STEP_VALIDATION_INFO_BY_ACCESS_SHARING {
            get {
                return ResourceManager.GetString("STEP_VALIDATION_INFO_BY_ACCESS_SHARING", resourceCulture);
            }
        }

        public static string STEP_VALIDATION_INFO_INSTEAD_OF {
            get {
                return ResourceManager.GetString("STEP_VALIDATION_INFO_INSTEAD_OF", resourceCulture);
            }
        }

        public static string STOP_AUTO_RENEW_QUESTION {
            get {
                return ResourceManager.GetString("STOP_AUTO_RENEW_QUESTION", resourceCulture);
            }
        }

        public static string SUBLEDGER_ACCOUNT_HELP_PART1 {
            get {
                return ResourceManager.GetString("SUBLEDGER_ACCOUNT_HELP_PART1", resourceCulture);
            }
        }

        public static string SUBLEDGER_ACCOUNT_HELP_PART2 {
            get {
                return ResourceManager.GetString("SUBLEDGER_ACCOUNT_HELP_PART2", resourceCulture);
            }
        }

        public static string SUBMISSION_REMINDER {
            get {
                return ResourceManager.GetString("SUBMISSION_REMINDER", resourceCulture);
            }
        }

        public static string SUBMISSION_REMINDER_DAY {
            get {
                return ResourceManager.GetString("SUBMISSION_REMINDER_DAY", resourceCulture);
            }
        }

        public static string SUBMISSION_REMINDER_DESC {
            get {
                return ResourceManager.GetString("SUBMISSION_REMINDER_DESC", resourceCulture);
            }
        }

        public static string SUBMISSION_REMINDER_DESC_2 {
            get {
                return ResourceManager.GetString("SUBMISSION_REMINDER_DESC_2", resourceCulture);
            }
        }

        public static string SUBMISSION_REMINDER_MAX_DAY {
            get {
                return ResourceManager.GetString("SUBMISSION_REMINDER_MAX_DAY", resourceCulture);
            }
        }

        public static string SUBMISSION_REMINDER_MAX_DAY_SUBMISSION_CALENDAR_ACTIVATED {
            get {
                return ResourceManager.GetString("SUBMISSION_REMINDER_MAX_DAY_SUBMISSION_CALENDAR_ACTIVATED", resourceCulture);
            }
        }

        public static string SUBMISSION_REMINDER_MESSAGE {
            get {
                return ResourceManager.GetString("SUBMISSION_REMINDER_MESSAGE", resourceCulture);
            }
        }

        public static string SUBMISSION_REMINDER_MESSAGE_2 {
            get {
                return ResourceManager.GetString("SUBMISSION_REMINDER_MESSAGE_2", resourceCulture);
            }
        }

        public static string SUBMISSION_REMINDER_OPEN_DURATION_DAY {
            get {
                return ResourceManager.GetString("SUBMISSION_REMINDER_OPEN_DURATION_DAY", resourceCulture);
            }
        }

        public static string SUBMISSION_REMINDER_OPEN_DURATION_DAY_2 {
            get {
                return ResourceManager.GetString("SUBMISSION_REMINDER_OPEN_DURATION_DAY_2", resourceCulture);
            }
        }

        public static string SUBMIT_ALREADY_RUNNING {
            get {
                return ResourceManager.GetString("SUBMIT_ALREADY_RUNNING", resourceCulture);
            }
        }

        public static string SUBMITTED_BY_FILTER {
            get {
                return ResourceManager.GetString("SUBMITTED_BY_FILTER", resourceCulture);
            }
        }

        public static string SUBSCRIBE {
            get {
                return ResourceManager.GetString("SUBSCRIBE", resourceCulture);
            }
        }

        public static string SUBSCRIBE_COMPARE_PLAN {
            get {
                return ResourceManager.GetString("SUBSCRIBE_COMPARE_PLAN", resourceCulture);
            }
        }

        public static string SUBSCRIPTION {
            get {
                return ResourceManager.GetString("SUBSCRIPTION", resourceCulture);
            }
        }

        public static string SUBSCRIPTION_ADD_BALANCE_ACCOUNTS {
            get {
                return ResourceManager.GetString("SUBSCRIPTION_ADD_BALANCE_ACCOUNTS", resourceCulture);
            }
        }

        public static string SUBSCRIPTION_ADD_CARDS {
            get {
                return ResourceManager.GetString("SUBSCRIPTION_ADD_CARDS", resourceCulture);
            }
        }

        public static string SUBSCRIPTION_ADD_OPTIONS {
            get {
                return ResourceManager.GetString("SUBSCRIPTION_ADD_OPTIONS", resourceCulture);
            }
        }

        public static string SUBSCRIPTION_ADD_RECEIPTS {
            get {
                return ResourceManager.GetString("SUBSCRIPTION_ADD_RECEIPTS", resourceCulture);
            }
        }

        public static string SUBSCRIPTION_ADD_USER_LIMIT_ACHIEVED {
            get {
                return ResourceManager.GetString("SUBSCRIPTION_ADD_USER_LIMIT_ACHIEVED", resourceCulture);
            }
        }

        public static string SUBSCRIPTION_ADD_USER_LIMIT_ACHIEVED_REDIRECT {
            get {
                return ResourceManager.GetString("SUBSCRIPTION_ADD_USER_LIMIT_ACHIEVED_REDIRECT", resourceCulture);
            }
        }

        public static string SUBSCRIPTION_ADD_USER_LIMIT_ACHIEVED_TITLE {
            get {
                return ResourceManager.GetString("SUBSCRIPTION_ADD_USER_LIMIT_ACHIEVED_TITLE", resourceCulture);
            }
        }

        public static string SUBSCRIPTION_ADD_USERS {
            get {
                return ResourceManager.GetString("SUBSCRIPTION_ADD_USERS", resourceCulture);
            }
        }

        public static string SUBSCRIPTION_ALERT {
            get {
                return ResourceManager.GetString("SUBSCRIPTION_ALERT", resourceCulture);
            }
        }

        public static string SUBSCRIPTION_ALERT_EXPIRED_DEMO {
            get {
                return ResourceManager.GetString("SUBSCRIPTION_ALERT_EXPIRED_DEMO", resourceCulture);
            }
        }

        public static string SUBSCRIPTION_ALERT_EXPIRED_PAID {
            get {
                return ResourceManager.GetString("SUBSCRIPTION_ALERT_EXPIRED_PAID", resourceCulture);
            }
        }
    }
}
