namespace obsario.Resources {
    public partial class obsarioApp {
        
        public static string PERM__ACCOUNTING_DELETE {
            get {
                return ResourceManager.GetString("PERM__ACCOUNTING_DELETE", resourceCulture);
            }
        }
        public static string PERM__ACCOUNTING_READ_HISTORY {
            get {
                return ResourceManager.GetString("PERM__ACCOUNTING_READ_HISTORY", resourceCulture);
            }
        }
        public static string PERM__ADD_ELEMENTS {
            get {
                return ResourceManager.GetString("PERM__ADD_ELEMENTS", resourceCulture);
            }
        }
        public static string PERM__APPROVE_INVOICE {
            get {
                return ResourceManager.GetString("PERM__APPROVE_INVOICE", resourceCulture);
            }
        }
        public static string PERM__MANAGE_ACCOUNT_SETTINGS {
            get {
                return ResourceManager.GetString("PERM__MANAGE_ACCOUNT_SETTINGS", resourceCulture);
            }
        }
        public static string PERM__MANAGE_ACCOUNTING_ACCOUNTS {
            get {
                return ResourceManager.GetString("PERM__MANAGE_ACCOUNTING_ACCOUNTS", resourceCulture);
            }
        }
        public static string PERM__MANAGE_ACCOUNTING_ALLOCATION {
            get {
                return ResourceManager.GetString("PERM__MANAGE_ACCOUNTING_ALLOCATION", resourceCulture);
            }
        }
        public static string PERM__MANAGE_ADVANCE_PAYMENT {
            get {
                return ResourceManager.GetString("PERM__MANAGE_ADVANCE_PAYMENT", resourceCulture);
            }
        }
        public static string PERM__MANAGE_ALL_DISPUTE {
            get {
                return ResourceManager.GetString("PERM__MANAGE_ALL_DISPUTE", resourceCulture);
            }
        }
        public static string PERM__MANAGE_AXE__CLIENT {
            get {
                return ResourceManager.GetString("PERM__MANAGE_AXE__CLIENT", resourceCulture);
            }
        }
        public static string PERM__MANAGE_AXE__CONFIGURATION {
            get {
                return ResourceManager.GetString("PERM__MANAGE_AXE__CONFIGURATION", resourceCulture);
            }
        }
        public static string PERM__MANAGE_AXE__COSTCENTER {
            get {
                return ResourceManager.GetString("PERM__MANAGE_AXE__COSTCENTER", resourceCulture);
            }
        }
        public static string PERM__MANAGE_AXE__CURRENCIES_AND_EXCHANGE_RATES {
            get {
                return ResourceManager.GetString("PERM__MANAGE_AXE__CURRENCIES_AND_EXCHANGE_RATES", resourceCulture);
            }
        }
        public static string PERM__MANAGE_AXE__INTERNAL_GUEST {
            get {
                return ResourceManager.GetString("PERM__MANAGE_AXE__INTERNAL_GUEST", resourceCulture);
            }
        }
        public static string PERM__MANAGE_AXE__OTHERS {
            get {
                return ResourceManager.GetString("PERM__MANAGE_AXE__OTHERS", resourceCulture);
            }
        }
        public static string PERM__MANAGE_AXE__PAYMENTMETHOD {
            get {
                return ResourceManager.GetString("PERM__MANAGE_AXE__PAYMENTMETHOD", resourceCulture);
            }
        }
        public static string PERM__MANAGE_AXE__PROJECT {
            get {
                return ResourceManager.GetString("PERM__MANAGE_AXE__PROJECT", resourceCulture);
            }
        }
        public static string PERM__MANAGE_AXE__SUPPLIER {
            get {
                return ResourceManager.GetString("PERM__MANAGE_AXE__SUPPLIER", resourceCulture);
            }
        }
        public static string PERM__MANAGE_AXE__VEHICLE {
            get {
                return ResourceManager.GetString("PERM__MANAGE_AXE__VEHICLE", resourceCulture);
            }
        }
        public static string PERM__MANAGE_BALANCE_ACCOUNTS {
            get {
                return ResourceManager.GetString("PERM__MANAGE_BALANCE_ACCOUNTS", resourceCulture);
            }
        }
        public static string PERM__MANAGE_BANK_CONNECTIONS {
            get {
                return ResourceManager.GetString("PERM__MANAGE_BANK_CONNECTIONS", resourceCulture);
            }
        }
        public static string PERM__MANAGE_BUDGETS {
            get {
                return ResourceManager.GetString("PERM__MANAGE_BUDGETS", resourceCulture);
            }
        }
        public static string PERM__MANAGE_COMPANIES {
            get {
                return ResourceManager.GetString("PERM__MANAGE_COMPANIES", resourceCulture);
            }
        }
        public static string PERM__MANAGE_CONCERNED_DISPUTE {
            get {
                return ResourceManager.GetString("PERM__MANAGE_CONCERNED_DISPUTE", resourceCulture);
            }
        }
        public static string PERM__MANAGE_DAILY_ALLOWANCES {
            get {
                return ResourceManager.GetString("PERM__MANAGE_DAILY_ALLOWANCES", resourceCulture);
            }
        }
        public static string PERM__MANAGE_EXPENSE_CATEGORIES {
            get {
                return ResourceManager.GetString("PERM__MANAGE_EXPENSE_CATEGORIES", resourceCulture);
            }
        }
        public static string PERM__MANAGE_EXPENSE_REPORT_TYPES {
            get {
                return ResourceManager.GetString("PERM__MANAGE_EXPENSE_REPORT_TYPES", resourceCulture);
            }
        }
        public static string PERM__MANAGE_EXPORTS {
            get {
                return ResourceManager.GetString("PERM__MANAGE_EXPORTS", resourceCulture);
            }
        }
        public static string PERM__MANAGE_EXTERNAL_CONNECTORS {
            get {
                return ResourceManager.GetString("PERM__MANAGE_EXTERNAL_CONNECTORS", resourceCulture);
            }
        }
        public static string PERM__MANAGE_OWN_DISPUTE {
            get {
                return ResourceManager.GetString("PERM__MANAGE_OWN_DISPUTE", resourceCulture);
            }
        }
        public static string PERM__MANAGE_PROCUREMENT_CATEGORIES {
            get {
                return ResourceManager.GetString("PERM__MANAGE_PROCUREMENT_CATEGORIES", resourceCulture);
            }
        }
        public static string PERM__MANAGE_ROLES {
            get {
                return ResourceManager.GetString("PERM__MANAGE_ROLES", resourceCulture);
            }
        }
        public static string PERM__MANAGE_SUPPLIER_APPROVERS {
            get {
                return ResourceManager.GetString("PERM__MANAGE_SUPPLIER_APPROVERS", resourceCulture);
            }
        }
        public static string PERM__MANAGE_TAXES {
            get {
                return ResourceManager.GetString("PERM__MANAGE_TAXES", resourceCulture);
            }
        }
        public static string PERM__MANAGE_USERS {
            get {
                return ResourceManager.GetString("PERM__MANAGE_USERS", resourceCulture);
            }
        }
        public static string PERM__MANAGE_WINGMAN {
            get {
                return ResourceManager.GetString("PERM__MANAGE_WINGMAN", resourceCulture);
            }
        }
        public static string PERM__MANAGE_WORKFLOWS {
            get {
                return ResourceManager.GetString("PERM__MANAGE_WORKFLOWS", resourceCulture);
            }
        }
        public static string PERM__MODIFY_AFTER_SUBMISSION {
            get {
                return ResourceManager.GetString("PERM__MODIFY_AFTER_SUBMISSION", resourceCulture);
            }
        }
        public static string PERM__MODIFY_AXE_VALUES_AFTER_SUBMISSION {
            get {
                return ResourceManager.GetString("PERM__MODIFY_AXE_VALUES_AFTER_SUBMISSION", resourceCulture);
            }
        }
        public static string PERM__REFUSE_INVOICE {
            get {
                return ResourceManager.GetString("PERM__REFUSE_INVOICE", resourceCulture);
            }
        }
        public static string PERM_AT_LEAST_ONE {
            get {
                return ResourceManager.GetString("PERM_AT_LEAST_ONE", resourceCulture);
            }
        }
        public static string PERM_AT_LEAST_ONE_GENERIC {
            get {
                return ResourceManager.GetString("PERM_AT_LEAST_ONE_GENERIC", resourceCulture);
            }
        }
        public static string PERM_DETAILS {
            get {
                return ResourceManager.GetString("PERM_DETAILS", resourceCulture);
            }
        }
        public static string PERM_HIDE {
            get {
                return ResourceManager.GetString("PERM_HIDE", resourceCulture);
            }
        }
        public static string PHONE_NUMBER_INPUT_PLACEHOLDER {
            get {
                return ResourceManager.GetString("PHONE_NUMBER_INPUT_PLACEHOLDER", resourceCulture);
            }
        }
        public static string PHONE_PRO_SUBSCRIPTION_FINISH_LABEL {
            get {
                return ResourceManager.GetString("PHONE_PRO_SUBSCRIPTION_FINISH_LABEL", resourceCulture);
            }
        }
        public static string PIN_CODE {
            get {
                return ResourceManager.GetString("PIN_CODE", resourceCulture);
            }
        }
        public static string PIN_CONFIRM {
            get {
                return ResourceManager.GetString("PIN_CONFIRM", resourceCulture);
            }
        }
        public static string PIN_MESSAGE {
            get {
                return ResourceManager.GetString("PIN_MESSAGE", resourceCulture);
            }
        }
        public static string PIN_NOT_MATCH {
            get {
                return ResourceManager.GetString("PIN_NOT_MATCH", resourceCulture);
            }
        }
        public static string PIN_THIS_MESSAGE_LABEL {
            get {
                return ResourceManager.GetString("PIN_THIS_MESSAGE_LABEL", resourceCulture);
            }
        }
        public static string PIN_THIS_MESSAGE_LABEL_HELP_PART_1 {
            get {
                return ResourceManager.GetString("PIN_THIS_MESSAGE_LABEL_HELP_PART_1", resourceCulture);
            }
        }
        public static string PIN_THIS_MESSAGE_LABEL_HELP_PART_2 {
            get {
                return ResourceManager.GetString("PIN_THIS_MESSAGE_LABEL_HELP_PART_2", resourceCulture);
            }
        }
        public static string PLAN_ADVANCED_FEATURE_1_V2 {
            get {
                return ResourceManager.GetString("PLAN_ADVANCED_FEATURE_1_V2", resourceCulture);
            }
        }
        public static string PLAN_ADVANCED_FEATURE_2_V2 {
            get {
                return ResourceManager.GetString("PLAN_ADVANCED_FEATURE_2_V2", resourceCulture);
            }
        }
        public static string PLAN_ADVANCED_FEATURE_3_V2 {
            get {
                return ResourceManager.GetString("PLAN_ADVANCED_FEATURE_3_V2", resourceCulture);
            }
        }
        public static string PLAN_ADVANCED_FEATURE_4_V2 {
            get {
                return ResourceManager.GetString("PLAN_ADVANCED_FEATURE_4_V2", resourceCulture);
            }
        }
        public static string PLAN_ADVANCED_FEATURE_5_V3 {
            get {
                return ResourceManager.GetString("PLAN_ADVANCED_FEATURE_5_V3", resourceCulture);
            }
        }
        public static string PLAN_ADVANCED_FEATURE_6_V2 {
            get {
                return ResourceManager.GetString("PLAN_ADVANCED_FEATURE_6_V2", resourceCulture);
            }
        }
        public static string PLAN_ADVANCED_FEATURE_7_V2 {
            get {
                return ResourceManager.GetString("PLAN_ADVANCED_FEATURE_7_V2", resourceCulture);
            }
        }
        public static string PLAN_ADVANCED_NAME {
            get {
                return ResourceManager.GetString("PLAN_ADVANCED_NAME", resourceCulture);
            }
        }
        public static string PLAN_ADVANCED_SUBTITLE_V3 {
            get {
                return ResourceManager.GetString("PLAN_ADVANCED_SUBTITLE_V3", resourceCulture);
            }
        }
        public static string PLAN_BILL_PER_YEAR_V2 {
            get {
                return ResourceManager.GetString("PLAN_BILL_PER_YEAR_V2", resourceCulture);
            }
        }
        public static string PLAN_CORPORATE_FEATURE_1_V2 {
            get {
                return ResourceManager.GetString("PLAN_CORPORATE_FEATURE_1_V2", resourceCulture);
            }
        }
        public static string PLAN_CORPORATE_FEATURE_2_V2 {
            get {
                return ResourceManager.GetString("PLAN_CORPORATE_FEATURE_2_V2", resourceCulture);
            }
        }
        public static string PLAN_CORPORATE_FEATURE_3_V2 {
            get {
                return ResourceManager.GetString("PLAN_CORPORATE_FEATURE_3_V2", resourceCulture);
            }
        }
        public static string PLAN_CORPORATE_FEATURE_4_V2 {
            get {
                return ResourceManager.GetString("PLAN_CORPORATE_FEATURE_4_V2", resourceCulture);
            }
        }
        public static string PLAN_CORPORATE_FEATURE_5_V2 {
            get {
                return ResourceManager.GetString("PLAN_CORPORATE_FEATURE_5_V2", resourceCulture);
            }
        }
        public static string PLAN_CORPORATE_FEATURE_6_V2 {
            get {
                return ResourceManager.GetString("PLAN_CORPORATE_FEATURE_6_V2", resourceCulture);
            }
        }
        public static string PLAN_CORPORATE_FEATURE_7_V2 {
            get {
                return ResourceManager.GetString("PLAN_CORPORATE_FEATURE_7_V2", resourceCulture);
            }
        }
        public static string PLAN_CORPORATE_FEATURE_V2 {
            get {
                return ResourceManager.GetString("PLAN_CORPORATE_FEATURE_V2", resourceCulture);
            }
        }
        public static string PLAN_CORPORATE_NAME {
            get {
                return ResourceManager.GetString("PLAN_CORPORATE_NAME", resourceCulture);
            }
        }
        public static string PLAN_CORPORATE_SUBTITLE_V2 {
            get {
                return ResourceManager.GetString("PLAN_CORPORATE_SUBTITLE_V2", resourceCulture);
            }
        }
        public static string PLAN_PRO_FEATURE_1_V3 {
            get {
                return ResourceManager.GetString("PLAN_PRO_FEATURE_1_V3", resourceCulture);
            }
        }
        public static string PLAN_PRO_FEATURE_2_V3 {
            get {
                return ResourceManager.GetString("PLAN_PRO_FEATURE_2_V3", resourceCulture);
            }
        }
        public static string PLAN_PRO_FEATURE_3_V3 {
            get {
                return ResourceManager.GetString("PLAN_PRO_FEATURE_3_V3", resourceCulture);
            }
        }
        public static string PLAN_PRO_FEATURE_4_V3 {
            get {
                return ResourceManager.GetString("PLAN_PRO_FEATURE_4_V3", resourceCulture);
            }
        }
        public static string PLAN_PRO_FEATURE_5_V3 {
            get {
                return ResourceManager.GetString("PLAN_PRO_FEATURE_5_V3", resourceCulture);
            }
        }
        public static string PLAN_PRO_FEATURE_6_V3 {
            get {
                return ResourceManager.GetString("PLAN_PRO_FEATURE_6_V3", resourceCulture);
            }
        }
        public static string PLAN_PRO_FEATURE_7_V3 {
            get {
                return ResourceManager.GetString("PLAN_PRO_FEATURE_7_V3", resourceCulture);
            }
        }
        public static string PLAN_PRO_FEATURE_V3 {
            get {
                return ResourceManager.GetString("PLAN_PRO_FEATURE_V3", resourceCulture);
            }
        }
        public static string PLAN_PRO_NAME {
            get {
                return ResourceManager.GetString("PLAN_PRO_NAME", resourceCulture);
            }
        }
        public static string PLAN_PRO_SUBTITLE_V3 {
            get {
                return ResourceManager.GetString("PLAN_PRO_SUBTITLE_V3", resourceCulture);
            }
        }
        public static string PLAN_SUBSCRIPTION_OPTION_V2 {
            get {
                return ResourceManager.GetString("PLAN_SUBSCRIPTION_OPTION_V2", resourceCulture);
            }
        }
        public static string PLAN_SUBSCRIPTION_PERIOD_CAPTION_V2 {
            get {
                return ResourceManager.GetString("PLAN_SUBSCRIPTION_PERIOD_CAPTION_V2", resourceCulture);
            }
        }
        public static string PLAN_SUBSCRIPTION_PERIOD_MONTH_V2 {
            get {
                return ResourceManager.GetString("PLAN_SUBSCRIPTION_PERIOD_MONTH_V2", resourceCulture);
            }
        }
        public static string PLAN_SUBSCRIPTION_PERIOD_YEAR_V2 {
            get {
                return ResourceManager.GetString("PLAN_SUBSCRIPTION_PERIOD_YEAR_V2", resourceCulture);
            }
        }
        public static string PLANIFICATION {
            get {
                return ResourceManager.GetString("PLANIFICATION", resourceCulture);
            }
        }
        public static string PLEASE_CONTACT_YOUR_ADMINISTRATOR {
            get {
                return ResourceManager.GetString("PLEASE_CONTACT_YOUR_ADMINISTRATOR", resourceCulture);
            }
        }
        public static string PLEASE_CORRECT_ERRORS {
            get {
                return ResourceManager.GetString("PLEASE_CORRECT_ERRORS", resourceCulture);
            }
        }
        public static string PLEASE_DELETE_RELATED_DOCUMENT_AND_TRY_AGAIN {
            get {
                return ResourceManager.GetString("PLEASE_DELETE_RELATED_DOCUMENT_AND_TRY_AGAIN", resourceCulture);
            }
        }
        public static string PLEASE_FILL_INVOICE_DATE {
            get {
                return ResourceManager.GetString("PLEASE_FILL_INVOICE_DATE", resourceCulture);
            }
        }
        public static string PLEASE_FILL_INVOICE_RECEIPT {
            get {
                return ResourceManager.GetString("PLEASE_FILL_INVOICE_RECEIPT", resourceCulture);
            }
        }
        public static string PLEASE_FILL_ONE_INVOICE_LINE {
            get {
                return ResourceManager.GetString("PLEASE_FILL_ONE_INVOICE_LINE", resourceCulture);
            }
        }
        public static string PLEASE_FILL_ONE_PURCHASE_REQUEST_LINE {
            get {
                return ResourceManager.GetString("PLEASE_FILL_ONE_PURCHASE_REQUEST_LINE", resourceCulture);
            }
        }
        public static string PLEASE_FIND_PURCHASE_INFORMATIONS_BELOW {
            get {
                return ResourceManager.GetString("PLEASE_FIND_PURCHASE_INFORMATIONS_BELOW", resourceCulture);
            }
        }
        public static string PLEASE_INDICATE_PURCHASE_ORDER_NUMBER_ON_INVOICES {
            get {
                return ResourceManager.GetString("PLEASE_INDICATE_PURCHASE_ORDER_NUMBER_ON_INVOICES", resourceCulture);
            }
        }
        public static string PLEASE_REDUCE_THE_FILE_SIZE_AND_TRY_AGAIN {
            get {
                return ResourceManager.GetString("PLEASE_REDUCE_THE_FILE_SIZE_AND_TRY_AGAIN", resourceCulture);
            }
        }
        public static string PLEASE_SET_INFORMATION_ON_WEB_VERSION {
            get {
                return ResourceManager.GetString("PLEASE_SET_INFORMATION_ON_WEB_VERSION", resourceCulture);
            }
        }
        public static string POST_PROCESSING {
            get {
                return ResourceManager.GetString("POST_PROCESSING", resourceCulture);
            }
        }
        public static string POSTAL_CODE {
            get {
                return ResourceManager.GetString("POSTAL_CODE", resourceCulture);
            }
        }
        public static string POSTED_INVOICE_MODIFICATION_MESSAGE {
            get {
                return ResourceManager.GetString("POSTED_INVOICE_MODIFICATION_MESSAGE", resourceCulture);
            }
        }
        public static string POSTED_INVOICE_MODIFICATION_TITLE {
            get {
                return ResourceManager.GetString("POSTED_INVOICE_MODIFICATION_TITLE", resourceCulture);
            }
        }
        public static string POSTING_DATE_FILTER {
            get {
                return ResourceManager.GetString("POSTING_DATE_FILTER", resourceCulture);
            }
        }
        public static string POSTIVE_NUMBER_REQUIRED {
            get {
                return ResourceManager.GetString("POSTIVE_NUMBER_REQUIRED", resourceCulture);
            }
        }
        public static string PRACTITIONER_GUEST_COUNT_ERROR {
            get {
                return ResourceManager.GetString("PRACTITIONER_GUEST_COUNT_ERROR", resourceCulture);
            }
        }
        public static string PRACTITIONER_GUEST_COUNT_INFO {
            get {
                return ResourceManager.GetString("PRACTITIONER_GUEST_COUNT_INFO", resourceCulture);
            }
        }
        public static string PRACTITIONER_GUEST_COUNT_NETWORK_ERROR {
            get {
                return ResourceManager.GetString("PRACTITIONER_GUEST_COUNT_NETWORK_ERROR", resourceCulture);
            }
        }
        public static string PREDICTIVE_VERIFICATION_DISTANCE {
            get {
                return ResourceManager.GetString("PREDICTIVE_VERIFICATION_DISTANCE", resourceCulture);
            }
        }
        public static string PREDICTIVE_VERIFICATION_DISTANCE_CASE_1 {
            get {
                return ResourceManager.GetString("PREDICTIVE_VERIFICATION_DISTANCE_CASE_1", resourceCulture);
            }
        }
        public static string PREDICTIVE_VERIFICATION_DISTANCE_CASE_2 {
            get {
                return ResourceManager.GetString("PREDICTIVE_VERIFICATION_DISTANCE_CASE_2", resourceCulture);
            }
        }
        public static string PREDICTIVE_VERIFICATION_DISTANCE_CASE_3 {
            get {
                return ResourceManager.GetString("PREDICTIVE_VERIFICATION_DISTANCE_CASE_3", resourceCulture);
            }
        }
        public static string PREDICTIVE_VERIFICATION_FORFEIT {
            get {
                return ResourceManager.GetString("PREDICTIVE_VERIFICATION_FORFEIT", resourceCulture);
            }
        }
        public static string PREDICTIVE_VERIFICATION_FORFEIT_CASE_1 {
            get {
                return ResourceManager.GetString("PREDICTIVE_VERIFICATION_FORFEIT_CASE_1", resourceCulture);
            }
        }
        public static string PREDICTIVE_VERIFICATION_FORFEIT_CASE_2 {
            get {
                return ResourceManager.GetString("PREDICTIVE_VERIFICATION_FORFEIT_CASE_2", resourceCulture);
            }
        }
        public static string PREDICTIVE_VERIFICATION_HINT {
            get {
                return ResourceManager.GetString("PREDICTIVE_VERIFICATION_HINT", resourceCulture);
            }
        }
        public static string PREDICTIVE_VERIFICATION_MAX_AMOUNT {
            get {
                return ResourceManager.GetString("PREDICTIVE_VERIFICATION_MAX_AMOUNT", resourceCulture);
            }
        }
        public static string PREDICTIVE_VERIFICATION_SETTINGS {
            get {
                return ResourceManager.GetString("PREDICTIVE_VERIFICATION_SETTINGS", resourceCulture);
            }
        }
        public static string PREFILL_CHARGE_ACCOUNTS_QUESTION {
            get {
                return ResourceManager.GetString("PREFILL_CHARGE_ACCOUNTS_QUESTION", resourceCulture);
            }
        }
        public static string PREFILL_CHARGE_ACCOUNTS_TITLE {
            get {
                return ResourceManager.GetString("PREFILL_CHARGE_ACCOUNTS_TITLE", resourceCulture);
            }
        }
        public static string PREVIEW_ACCOUNTING_ACCOUNT {
            get {
                return ResourceManager.GetString("PREVIEW_ACCOUNTING_ACCOUNT", resourceCulture);
            }
        }
        public static string PREVIOUS {
            get {
                return ResourceManager.GetString("PREVIOUS", resourceCulture);
            }
        }
        public static string PREVIOUS_INVOICE {
            get {
                return ResourceManager.GetString("PREVIOUS_INVOICE", resourceCulture);
            }
        }
        public static string PREVIOUS_SUPPLIER_INVOICE {
            get {
                return ResourceManager.GetString("PREVIOUS_SUPPLIER_INVOICE", resourceCulture);
            }
        }
        public static string PREVISIONNEL {
            get {
                return ResourceManager.GetString("PREVISIONNEL", resourceCulture);
            }
        }
        public static string PROCESS_ALREADY_RUNNING {
            get {
                return ResourceManager.GetString("PROCESS_ALREADY_RUNNING", resourceCulture);
            }
        }
        public static string PROCESS_DONE {
            get {
                return ResourceManager.GetString("PROCESS_DONE", resourceCulture);
            }
        }
        public static string PROCESS_DONE_HINT {
            get {
                return ResourceManager.GetString("PROCESS_DONE_HINT", resourceCulture);
            }
        }
        public static string PROCESS_DONE_TOAST {
            get {
                return ResourceManager.GetString("PROCESS_DONE_TOAST", resourceCulture);
            }
        }
        public static string PROCESS_IMPORTING_RUNNING_MESSAGE {
            get {
                return ResourceManager.GetString("PROCESS_IMPORTING_RUNNING_MESSAGE", resourceCulture);
            }
        }
        public static string PROCESS_PERDIEM_CREATING_RUNNING_MESSAGE {
            get {
                return ResourceManager.GetString("PROCESS_PERDIEM_CREATING_RUNNING_MESSAGE", resourceCulture);
            }
        }
        public static string PROCESS_PERDIEM_SAVING_RUNNING_MESSAGE {
            get {
                return ResourceManager.GetString("PROCESS_PERDIEM_SAVING_RUNNING_MESSAGE", resourceCulture);
            }
        }
        public static string PROCESS_REPORTTYPE_CLONING_RUNNING_MESSAGE {
            get {
                return ResourceManager.GetString("PROCESS_REPORTTYPE_CLONING_RUNNING_MESSAGE", resourceCulture);
            }
        }
        public static string PROCESS_RUNNING {
            get {
                return ResourceManager.GetString("PROCESS_RUNNING", resourceCulture);
            }
        }
        public static string PROCESS_RUNNING_CLONING {
            get {
                return ResourceManager.GetString("PROCESS_RUNNING_CLONING", resourceCulture);
            }
        }
        public static string PROCESS_RUNNING_MESSAGE {
            get {
                return ResourceManager.GetString("PROCESS_RUNNING_MESSAGE", resourceCulture);
            }
        }
        public static string PROCESS_RUNNING_SAVING {
            get {
                return ResourceManager.GetString("PROCESS_RUNNING_SAVING", resourceCulture);
            }
        }
        public static string PROCESS_TOO_LONG {
            get {
                return ResourceManager.GetString("PROCESS_TOO_LONG", resourceCulture);
            }
        }
        public static string PROCESSING {
            get {
                return ResourceManager.GetString("PROCESSING", resourceCulture);
            }
        }
        public static string PROCESSING_IN_PROGRESS {
            get {
                return ResourceManager.GetString("PROCESSING_IN_PROGRESS", resourceCulture);
            }
        }
        public static string PROCUREMENT_CATEGORIES_FILTER_TIPS1 {
            get {
                return ResourceManager.GetString("PROCUREMENT_CATEGORIES_FILTER_TIPS1", resourceCulture);
            }
        }
        public static string PROCUREMENT_CATEGORIES_FILTER_TYPE {
            get {
                return ResourceManager.GetString("PROCUREMENT_CATEGORIES_FILTER_TYPE", resourceCulture);
            }
        }
        public static string PROCUREMENT_CATEGORY_DELETE_MESSAGE {
            get {
                return ResourceManager.GetString("PROCUREMENT_CATEGORY_DELETE_MESSAGE", resourceCulture);
            }
        }
        public static string PROCUREMENT_CATEGORY_DUPLICATE_MESSAGE {
            get {
                return ResourceManager.GetString("PROCUREMENT_CATEGORY_DUPLICATE_MESSAGE", resourceCulture);
            }
        }
        public static string PROCUREMENT_CATEGORY_NEW {
            get {
                return ResourceManager.GetString("PROCUREMENT_CATEGORY_NEW", resourceCulture);
            }
        }
        public static string PROCUREMENT_CATEGORY_TITLE_LIST {
            get {
                return ResourceManager.GetString("PROCUREMENT_CATEGORY_TITLE_LIST", resourceCulture);
            }
        }
        public static string PROCUREMENT_REQUEST {
            get {
                return ResourceManager.GetString("PROCUREMENT_REQUEST", resourceCulture);
            }
        }
        public static string PROCUREMENT_REQUEST_APPROVER_REMINDER_DESC {
            get {
                return ResourceManager.GetString("PROCUREMENT_REQUEST_APPROVER_REMINDER_DESC", resourceCulture);
            }
        }
        public static string PROCUREMENT_REQUEST_NEW {
            get {
                return ResourceManager.GetString("PROCUREMENT_REQUEST_NEW", resourceCulture);
            }
        }
        public static string PRODUCT_CODE_OTHER {
            get {
                return ResourceManager.GetString("PRODUCT_CODE_OTHER", resourceCulture);
            }
        }
        public static string PRODUCT_CODE_STARTING_BY {
            get {
                return ResourceManager.GetString("PRODUCT_CODE_STARTING_BY", resourceCulture);
            }
        }
        public static string PROJECT {
            get {
                return ResourceManager.GetString("PROJECT", resourceCulture);
            }
        }
        public static string PROPERTY_INFO {
            get {
                return ResourceManager.GetString("PROPERTY_INFO", resourceCulture);
            }
        }
        public static string PUBLIC_DAY_OFF {
            get {
                return ResourceManager.GetString("PUBLIC_DAY_OFF", resourceCulture);
            }
        }
        public static string PURCHASE_CATEGORIES_FILTER_TIPS1 {
            get {
                return ResourceManager.GetString("PURCHASE_CATEGORIES_FILTER_TIPS1", resourceCulture);
            }
        }
        public static string PURCHASE_CATEGORIES_FILTER_TYPE {
            get {
                return ResourceManager.GetString("PURCHASE_CATEGORIES_FILTER_TYPE", resourceCulture);
            }
        }
        public static string PURCHASE_CATEGORY_DELETE_MESSAGE {
            get {
                return ResourceManager.GetString("PURCHASE_CATEGORY_DELETE_MESSAGE", resourceCulture);
            }
        }
        public static string PURCHASE_CATEGORY_DUPLICATE_MESSAGE {
            get {
                return ResourceManager.GetString("PURCHASE_CATEGORY_DUPLICATE_MESSAGE", resourceCulture);
            }
        }
        public static string PURCHASE_CATEGORY_NEW {
            get {
                return ResourceManager.GetString("PURCHASE_CATEGORY_NEW", resourceCulture);
            }
        }
        public static string PURCHASE_CATEGORY_TITLE_LIST {
            get {
                return ResourceManager.GetString("PURCHASE_CATEGORY_TITLE_LIST", resourceCulture);
            }
        }
        public static string PURCHASE_ORDER {
            get {
                return ResourceManager.GetString("PURCHASE_ORDER", resourceCulture);
            }
        }
        public static string PURCHASE_ORDER_NUMBER {
            get {
                return ResourceManager.GetString("PURCHASE_ORDER_NUMBER", resourceCulture);
            }
        }
        public static string PURCHASE_ORDER_UPDATED_ERROR {
            get {
                return ResourceManager.GetString("PURCHASE_ORDER_UPDATED_ERROR", resourceCulture);
            }
        }
        public static string PURCHASE_ORDER_UPDATED_SUCCESS {
            get {
                return ResourceManager.GetString("PURCHASE_ORDER_UPDATED_SUCCESS", resourceCulture);
            }
        }
        public static string PURCHASE_REFUSED {
            get {
                return ResourceManager.GetString("PURCHASE_REFUSED", resourceCulture);
            }
        }
        public static string PURCHASE_REQUEST {
            get {
                return ResourceManager.GetString("PURCHASE_REQUEST", resourceCulture);
            }
        }
    }
}
