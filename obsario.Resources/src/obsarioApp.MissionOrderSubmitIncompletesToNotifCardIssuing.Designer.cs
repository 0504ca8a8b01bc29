namespace obsario.Resources {
    public partial class obsarioApp {
        
        public static string MISSION_ORDER_SUBMIT_INCOMPLETES_LINE1 {
            get {
                return ResourceManager.GetString("MISSION_ORDER_SUBMIT_INCOMPLETES_LINE1", resourceCulture);
            }
        }
        
        public static string MISSION_ORDER_SUBMIT_NO_SUBMIT_WITHOUT_ADVANCE_AND_EXPENSE {
            get {
                return ResourceManager.GetString("MISSION_ORDER_SUBMIT_NO_SUBMIT_WITHOUT_ADVANCE_AND_EXPENSE", resourceCulture);
            }
        }
        
        public static string MISSION_ORDER_SUBMIT_NO_SUBMIT_WITHOUT_EXPENSE {
            get {
                return ResourceManager.GetString("MISSION_ORDER_SUBMIT_NO_SUBMIT_WITHOUT_EXPENSE", resourceCulture);
            }
        }
        
        public static string MISSION_ORDER_TITLE {
            get {
                return ResourceManager.GetString("MISSION_ORDER_TITLE", resourceCulture);
            }
        }
        
        public static string MISSION_ORDERS {
            get {
                return ResourceManager.GetString("MISSION_ORDERS", resourceCulture);
            }
        }
        
        public static string MISSION_ORDERS_ACTIVATION_SUCCESS {
            get {
                return ResourceManager.GetString("MISSION_ORDERS_ACTIVATION_SUCCESS", resourceCulture);
            }
        }
        
        public static string MISSION_ORDERS_PARAM {
            get {
                return ResourceManager.GetString("MISSION_ORDERS_PARAM", resourceCulture);
            }
        }
        
        public static string MISSIONORDER_REPORTING_EXPENSEDATE {
            get {
                return ResourceManager.GetString("MISSIONORDER_REPORTING_EXPENSEDATE", resourceCulture);
            }
        }
        
        public static string MOBILE_LOGIN_CONTINUE_WEB {
            get {
                return ResourceManager.GetString("MOBILE_LOGIN_CONTINUE_WEB", resourceCulture);
            }
        }
        
        public static string MOBILE_LOGIN_HINT {
            get {
                return ResourceManager.GetString("MOBILE_LOGIN_HINT", resourceCulture);
            }
        }
        
        public static string MODIFY {
            get {
                return ResourceManager.GetString("MODIFY", resourceCulture);
            }
        }
        
        public static string MODIFY_ATTACHMENT {
            get {
                return ResourceManager.GetString("MODIFY_ATTACHMENT", resourceCulture);
            }
        }
        
        public static string MODIFY_MANUALLY_FAVORITE_TRIP {
            get {
                return ResourceManager.GetString("MODIFY_MANUALLY_FAVORITE_TRIP", resourceCulture);
            }
        }
        
        public static string MODIFY_RELATED_DOCUMENT {
            get {
                return ResourceManager.GetString("MODIFY_RELATED_DOCUMENT", resourceCulture);
            }
        }
        
        public static string MONDAY {
            get {
                return ResourceManager.GetString("MONDAY", resourceCulture);
            }
        }
        
        public static string MONDAY_SHORT {
            get {
                return ResourceManager.GetString("MONDAY_SHORT", resourceCulture);
            }
        }
        
        public static string MONTH {
            get {
                return ResourceManager.GetString("MONTH", resourceCulture);
            }
        }
        
        public static string MONTHLY_LIMIT {
            get {
                return ResourceManager.GetString("MONTHLY_LIMIT", resourceCulture);
            }
        }
        
        public static string MORE_CONNECTOR {
            get {
                return ResourceManager.GetString("MORE_CONNECTOR", resourceCulture);
            }
        }
        
        public static string MORE_DETAILS {
            get {
                return ResourceManager.GetString("MORE_DETAILS", resourceCulture);
            }
        }
        
        public static string MORE_INFORMATION {
            get {
                return ResourceManager.GetString("MORE_INFORMATION", resourceCulture);
            }
        }
        
        public static string MUST_BE_A_VALID_AMOUNT_RANGE {
            get {
                return ResourceManager.GetString("MUST_BE_A_VALID_AMOUNT_RANGE", resourceCulture);
            }
        }
        
        public static string MUST_BE_A_VALID_PERIOD {
            get {
                return ResourceManager.GetString("MUST_BE_A_VALID_PERIOD", resourceCulture);
            }
        }
        
        public static string MY_BUDGETS {
            get {
                return ResourceManager.GetString("MY_BUDGETS", resourceCulture);
            }
        }
        
        public static string MY_BUDGETS_NO_BUDGETS {
            get {
                return ResourceManager.GetString("MY_BUDGETS_NO_BUDGETS", resourceCulture);
            }
        }
        
        public static string MY_CARD_TRANSACTIONS_SEARCH_PLACEHOLDER {
            get {
                return ResourceManager.GetString("MY_CARD_TRANSACTIONS_SEARCH_PLACEHOLDER", resourceCulture);
            }
        }
        
        public static string MY_CARDS {
            get {
                return ResourceManager.GetString("MY_CARDS", resourceCulture);
            }
        }
        
        public static string MY_CARDS_INCREASE_LIMIT_REQUESTS {
            get {
                return ResourceManager.GetString("MY_CARDS_INCREASE_LIMIT_REQUESTS", resourceCulture);
            }
        }
        
        public static string MY_MENU {
            get {
                return ResourceManager.GetString("MY_MENU", resourceCulture);
            }
        }
        
        public static string MY_REPORTS {
            get {
                return ResourceManager.GetString("MY_REPORTS", resourceCulture);
            }
        }
        
        public static string MY_TRANSACTIONS {
            get {
                return ResourceManager.GetString("MY_TRANSACTIONS", resourceCulture);
            }
        }
        
        public static string OBSARIO_BANK_STATEMENT {
            get {
                return ResourceManager.GetString("OBSARIO_BANK_STATEMENT", resourceCulture);
            }
        }
        
        public static string NAME {
            get {
                return ResourceManager.GetString("NAME", resourceCulture);
            }
        }
        
        public static string NAME_CARD_BRED {
            get {
                return ResourceManager.GetString("NAME_CARD_BRED", resourceCulture);
            }
        }
        
        public static string NAME_CARD_PHYSICAL {
            get {
                return ResourceManager.GetString("NAME_CARD_PHYSICAL", resourceCulture);
            }
        }
        
        public static string NAME_CARD_VIRTUAL {
            get {
                return ResourceManager.GetString("NAME_CARD_VIRTUAL", resourceCulture);
            }
        }
        
        public static string NAME_CARD_VIRTUAL_UNIQUE {
            get {
                return ResourceManager.GetString("NAME_CARD_VIRTUAL_UNIQUE", resourceCulture);
            }
        }
        
        public static string NAMING_CONDITIONATED_BY_CURRENT_DATE {
            get {
                return ResourceManager.GetString("NAMING_CONDITIONATED_BY_CURRENT_DATE", resourceCulture);
            }
        }
        
        public static string NAMING_CONDITIONATED_BY_CURRENT_DATE_HELP {
            get {
                return ResourceManager.GetString("NAMING_CONDITIONATED_BY_CURRENT_DATE_HELP", resourceCulture);
            }
        }
        
        public static string NAMING_CONDITIONATED_BY_CURRENT_DATE_SAMPLE {
            get {
                return ResourceManager.GetString("NAMING_CONDITIONATED_BY_CURRENT_DATE_SAMPLE", resourceCulture);
            }
        }
        
        public static string NAMING_TO_APPLY {
            get {
                return ResourceManager.GetString("NAMING_TO_APPLY", resourceCulture);
            }
        }
        
        public static string NEEDED_INFORMATIONS {
            get {
                return ResourceManager.GetString("NEEDED_INFORMATIONS", resourceCulture);
            }
        }
        
        public static string NEGATIVE_EXPENSE_INDICATOR {
            get {
                return ResourceManager.GetString("NEGATIVE_EXPENSE_INDICATOR", resourceCulture);
            }
        }
        
        public static string NEGATIVE_EXPENSES {
            get {
                return ResourceManager.GetString("NEGATIVE_EXPENSES", resourceCulture);
            }
        }
        
        public static string NEVER_EXECUTED {
            get {
                return ResourceManager.GetString("NEVER_EXECUTED", resourceCulture);
            }
        }
        
        public static string NEW_BUDGET {
            get {
                return ResourceManager.GetString("NEW_BUDGET", resourceCulture);
            }
        }
        
        public static string NEW_CREDIT_NOTE {
            get {
                return ResourceManager.GetString("NEW_CREDIT_NOTE", resourceCulture);
            }
        }
        
        public static string NEW_EXPENSE_MANUALLY {
            get {
                return ResourceManager.GetString("NEW_EXPENSE_MANUALLY", resourceCulture);
            }
        }
        
        public static string NEW_EXPENSE_REQUEST_MANUALLY {
            get {
                return ResourceManager.GetString("NEW_EXPENSE_REQUEST_MANUALLY", resourceCulture);
            }
        }
        
        public static string NEW_IMPORTED_MAIL_NOTIFICATION_SUBJECT {
            get {
                return ResourceManager.GetString("NEW_IMPORTED_MAIL_NOTIFICATION_SUBJECT", resourceCulture);
            }
        }
        
        public static string NEW_IMPORTED_MAIL_NOTIFICATION_TEXT_PART1 {
            get {
                return ResourceManager.GetString("NEW_IMPORTED_MAIL_NOTIFICATION_TEXT_PART1", resourceCulture);
            }
        }
        
        public static string NEW_IMPORTED_MAIL_NOTIFICATION_TEXT_PART2 {
            get {
                return ResourceManager.GetString("NEW_IMPORTED_MAIL_NOTIFICATION_TEXT_PART2", resourceCulture);
            }
        }
        
        public static string NEW_IMPORTED_MAIL_WITH_SCAN_NOTIFICATION_TITLE {
            get {
                return ResourceManager.GetString("NEW_IMPORTED_MAIL_WITH_SCAN_NOTIFICATION_TITLE", resourceCulture);
            }
        }
        
        public static string NEW_IMPORTED_MAIL_WITHOUT_SUPPLIER_NOTIFICATION_SUBJECT {
            get {
                return ResourceManager.GetString("NEW_IMPORTED_MAIL_WITHOUT_SUPPLIER_NOTIFICATION_SUBJECT", resourceCulture);
            }
        }
        
        public static string NEW_IMPORTED_MAIL_WITHOUT_SUPPLIER_NOTIFICATION_TITLE {
            get {
                return ResourceManager.GetString("NEW_IMPORTED_MAIL_WITHOUT_SUPPLIER_NOTIFICATION_TITLE", resourceCulture);
            }
        }
        
        public static string NEW_INVOICE {
            get {
                return ResourceManager.GetString("NEW_INVOICE", resourceCulture);
            }
        }
        
        public static string NEW_PROCUREMENT_CATEGORY {
            get {
                return ResourceManager.GetString("NEW_PROCUREMENT_CATEGORY", resourceCulture);
            }
        }
        
        public static string NEW_PURCHASE_REQUEST {
            get {
                return ResourceManager.GetString("NEW_PURCHASE_REQUEST", resourceCulture);
            }
        }
        
        public static string NEW_VALIDITY_RANGE {
            get {
                return ResourceManager.GetString("NEW_VALIDITY_RANGE", resourceCulture);
            }
        }
        
        public static string NEW_VALUE {
            get {
                return ResourceManager.GetString("NEW_VALUE", resourceCulture);
            }
        }
        
        public static string NEXT {
            get {
                return ResourceManager.GetString("NEXT", resourceCulture);
            }
        }
        
        public static string NEXT_STEP {
            get {
                return ResourceManager.GetString("NEXT_STEP", resourceCulture);
            }
        }
        
        public static string NEXT_WITH_CHECK {
            get {
                return ResourceManager.GetString("NEXT_WITH_CHECK", resourceCulture);
            }
        }
        
        public static string NEXT_WITHOUT_CHECK {
            get {
                return ResourceManager.GetString("NEXT_WITHOUT_CHECK", resourceCulture);
            }
        }
        
        public static string NIC {
            get {
                return ResourceManager.GetString("NIC", resourceCulture);
            }
        }
        
        public static string NIGHTLY {
            get {
                return ResourceManager.GetString("NIGHTLY", resourceCulture);
            }
        }
        
        public static string NO {
            get {
                return ResourceManager.GetString("NO", resourceCulture);
            }
        }
        
        public static string NO_ACCOUNT_FOR_USER_ERROR {
            get {
                return ResourceManager.GetString("NO_ACCOUNT_FOR_USER_ERROR", resourceCulture);
            }
        }
        
        public static string NO_ACCOUNT_YET {
            get {
                return ResourceManager.GetString("NO_ACCOUNT_YET", resourceCulture);
            }
        }
        
        public static string NO_ACCOUNTING_HISTORY {
            get {
                return ResourceManager.GetString("NO_ACCOUNTING_HISTORY", resourceCulture);
            }
        }
        
        public static string NO_ACTIONS {
            get {
                return ResourceManager.GetString("NO_ACTIONS", resourceCulture);
            }
        }
        
        public static string NO_APPROVAL_REQUIRED {
            get {
                return ResourceManager.GetString("NO_APPROVAL_REQUIRED", resourceCulture);
            }
        }
        
        public static string NO_APPROVAL_REQUIRED_FOR_SUPPLIER {
            get {
                return ResourceManager.GetString("NO_APPROVAL_REQUIRED_FOR_SUPPLIER", resourceCulture);
            }
        }
        
        public static string NO_ASSOCIATED_REPORT_TYPE {
            get {
                return ResourceManager.GetString("NO_ASSOCIATED_REPORT_TYPE", resourceCulture);
            }
        }
        
        public static string NO_ATTACHMENT {
            get {
                return ResourceManager.GetString("NO_ATTACHMENT", resourceCulture);
            }
        }
        
        public static string NO_AVAILABLE_EXPENSE_CATEGORY {
            get {
                return ResourceManager.GetString("NO_AVAILABLE_EXPENSE_CATEGORY", resourceCulture);
            }
        }
        
        public static string NO_BANK_STATEMENT {
            get {
                return ResourceManager.GetString("NO_BANK_STATEMENT", resourceCulture);
            }
        }
        
        public static string NO_CARD_INCREASE_LIMIT_REQUEST {
            get {
                return ResourceManager.GetString("NO_CARD_INCREASE_LIMIT_REQUEST", resourceCulture);
            }
        }
        
        public static string NO_CARD_TRANSACTION {
            get {
                return ResourceManager.GetString("NO_CARD_TRANSACTION", resourceCulture);
            }
        }
        
        public static string NO_COMPANY_ACCOUNT_ERROR {
            get {
                return ResourceManager.GetString("NO_COMPANY_ACCOUNT_ERROR", resourceCulture);
            }
        }
        
        public static string NO_CREDIT_CARD {
            get {
                return ResourceManager.GetString("NO_CREDIT_CARD", resourceCulture);
            }
        }
        
        public static string NO_DIRECT_GRANTING {
            get {
                return ResourceManager.GetString("NO_DIRECT_GRANTING", resourceCulture);
            }
        }
        
        public static string NO_EXPENSE_REPORT_AVAILABLE {
            get {
                return ResourceManager.GetString("NO_EXPENSE_REPORT_AVAILABLE", resourceCulture);
            }
        }
        
        public static string NO_EXPENSES_FOUND {
            get {
                return ResourceManager.GetString("NO_EXPENSES_FOUND", resourceCulture);
            }
        }
        
        public static string NO_EXPENSES_FOUND_IN_RANK {
            get {
                return ResourceManager.GetString("NO_EXPENSES_FOUND_IN_RANK", resourceCulture);
            }
        }
        
        public static string NO_GRANTING {
            get {
                return ResourceManager.GetString("NO_GRANTING", resourceCulture);
            }
        }
        
        public static string NO_INTERNAL_MESSAGE {
            get {
                return ResourceManager.GetString("NO_INTERNAL_MESSAGE", resourceCulture);
            }
        }
        
        public static string NO_INVOICE_PLACEHOLDER_ALL {
            get {
                return ResourceManager.GetString("NO_INVOICE_PLACEHOLDER_ALL", resourceCulture);
            }
        }
        
        public static string NO_INVOICE_PLACEHOLDER_IN_DISPUTE {
            get {
                return ResourceManager.GetString("NO_INVOICE_PLACEHOLDER_IN_DISPUTE", resourceCulture);
            }
        }
        
        public static string NO_INVOICE_PLACEHOLDER_TO_BE_ACCOUNTED {
            get {
                return ResourceManager.GetString("NO_INVOICE_PLACEHOLDER_TO_BE_ACCOUNTED", resourceCulture);
            }
        }
        
        public static string NO_INVOICE_PLACEHOLDER_TO_BE_APPROVED {
            get {
                return ResourceManager.GetString("NO_INVOICE_PLACEHOLDER_TO_BE_APPROVED", resourceCulture);
            }
        }
        
        public static string NO_INVOICE_PLACEHOLDER_TO_BE_PAID {
            get {
                return ResourceManager.GetString("NO_INVOICE_PLACEHOLDER_TO_BE_PAID", resourceCulture);
            }
        }
        
        public static string NO_INVOICE_PLACEHOLDER_TO_BE_PROCESSED {
            get {
                return ResourceManager.GetString("NO_INVOICE_PLACEHOLDER_TO_BE_PROCESSED", resourceCulture);
            }
        }
        
        public static string NO_INVOICE_TO_DISPLAY {
            get {
                return ResourceManager.GetString("NO_INVOICE_TO_DISPLAY", resourceCulture);
            }
        }
        
        public static string NO_INVOICE_TO_PAY {
            get {
                return ResourceManager.GetString("NO_INVOICE_TO_PAY", resourceCulture);
            }
        }
        
        public static string NO_INVOICES_LINKED {
            get {
                return ResourceManager.GetString("NO_INVOICES_LINKED", resourceCulture);
            }
        }
        
        public static string NO_KEEP_ACCOUNTS_ALREADY_ASSIGNED {
            get {
                return ResourceManager.GetString("NO_KEEP_ACCOUNTS_ALREADY_ASSIGNED", resourceCulture);
            }
        }
        
        public static string NO_LINKABLE_PURCHASE_REQUEST_AVAILABLE {
            get {
                return ResourceManager.GetString("NO_LINKABLE_PURCHASE_REQUEST_AVAILABLE", resourceCulture);
            }
        }
        
        public static string NO_LINKED_PURCHASE_REQUEST {
            get {
                return ResourceManager.GetString("NO_LINKED_PURCHASE_REQUEST", resourceCulture);
            }
        }
        
        public static string NO_MATCHING_CATEGORY_FOUND {
            get {
                return ResourceManager.GetString("NO_MATCHING_CATEGORY_FOUND", resourceCulture);
            }
        }
        
        public static string NO_MATCHING_CURRENCY {
            get {
                return ResourceManager.GetString("NO_MATCHING_CURRENCY", resourceCulture);
            }
        }
        
        public static string NO_MATCHING_MISC_CATEGORY {
            get {
                return ResourceManager.GetString("NO_MATCHING_MISC_CATEGORY", resourceCulture);
            }
        }
        
        public static string NO_MATCHING_MISSION_ORDER {
            get {
                return ResourceManager.GetString("NO_MATCHING_MISSION_ORDER", resourceCulture);
            }
        }
        
        public static string NO_MATCHING_OPENED_REPORT {
            get {
                return ResourceManager.GetString("NO_MATCHING_OPENED_REPORT", resourceCulture);
            }
        }
        
        public static string NO_MODIFICATION {
            get {
                return ResourceManager.GetString("NO_MODIFICATION", resourceCulture);
            }
        }
        
        public static string NO_OVERDUE_INVOICE_TO_PAY {
            get {
                return ResourceManager.GetString("NO_OVERDUE_INVOICE_TO_PAY", resourceCulture);
            }
        }
        
        public static string NO_PARENT_STRUCTURE {
            get {
                return ResourceManager.GetString("NO_PARENT_STRUCTURE", resourceCulture);
            }
        }
        
        public static string NO_PAYMENT_HISTORY {
            get {
                return ResourceManager.GetString("NO_PAYMENT_HISTORY", resourceCulture);
            }
        }
        
        public static string NO_PREVIOUS_INVOICE_FOUND {
            get {
                return ResourceManager.GetString("NO_PREVIOUS_INVOICE_FOUND", resourceCulture);
            }
        }
        
        public static string NO_PURCHASE_REQUEST_PLACEHOLDER_ALL {
            get {
                return ResourceManager.GetString("NO_PURCHASE_REQUEST_PLACEHOLDER_ALL", resourceCulture);
            }
        }
        
        public static string NO_PURCHASE_REQUEST_PLACEHOLDER_TO_APPROVE {
            get {
                return ResourceManager.GetString("NO_PURCHASE_REQUEST_PLACEHOLDER_TO_APPROVE", resourceCulture);
            }
        }
        
        public static string NO_PURCHASE_REQUEST_PLACEHOLDER_TO_COMPLETE {
            get {
                return ResourceManager.GetString("NO_PURCHASE_REQUEST_PLACEHOLDER_TO_COMPLETE", resourceCulture);
            }
        }
        
        public static string NO_PURCHASE_REQUEST_PLACEHOLDER_TO_PROCESS {
            get {
                return ResourceManager.GetString("NO_PURCHASE_REQUEST_PLACEHOLDER_TO_PROCESS", resourceCulture);
            }
        }
        
        public static string NO_RECEIPT_NEEDED {
            get {
                return ResourceManager.GetString("NO_RECEIPT_NEEDED", resourceCulture);
            }
        }
        
        public static string NO_RECEIPT_NEEDED_CONFIRM {
            get {
                return ResourceManager.GetString("NO_RECEIPT_NEEDED_CONFIRM", resourceCulture);
            }
        }
        
        public static string NO_RECEIPT_NEEDED_CONFIRM_BUTTON {
            get {
                return ResourceManager.GetString("NO_RECEIPT_NEEDED_CONFIRM_BUTTON", resourceCulture);
            }
        }
        
        public static string NO_RECEIPT_NEEDED_CONTENT {
            get {
                return ResourceManager.GetString("NO_RECEIPT_NEEDED_CONTENT", resourceCulture);
            }
        }
        
        public static string NO_RECEIPT_NEEDED_SUBTITLE {
            get {
                return ResourceManager.GetString("NO_RECEIPT_NEEDED_SUBTITLE", resourceCulture);
            }
        }
        
        public static string NO_RECEIPT_NEEDED_TITLE {
            get {
                return ResourceManager.GetString("NO_RECEIPT_NEEDED_TITLE", resourceCulture);
            }
        }
        
        public static string NO_RECEIPT_REQUIRED {
            get {
                return ResourceManager.GetString("NO_RECEIPT_REQUIRED", resourceCulture);
            }
        }
        
        public static string NO_RECEIPT_REQUIRED_ALERT {
            get {
                return ResourceManager.GetString("NO_RECEIPT_REQUIRED_ALERT", resourceCulture);
            }
        }
        
        public static string NO_RECEIPT_REQUIRED_INFO {
            get {
                return ResourceManager.GetString("NO_RECEIPT_REQUIRED_INFO", resourceCulture);
            }
        }
        
        public static string NO_REGISTERED_CARD_YET {
            get {
                return ResourceManager.GetString("NO_REGISTERED_CARD_YET", resourceCulture);
            }
        }
        
        public static string NO_REPORT_FOUND {
            get {
                return ResourceManager.GetString("NO_REPORT_FOUND", resourceCulture);
            }
        }
        
        public static string NO_REPORT_FOUND_2 {
            get {
                return ResourceManager.GetString("NO_REPORT_FOUND_2", resourceCulture);
            }
        }
        
        public static string NO_REPORT_TYPE_AVAILABLE {
            get {
                return ResourceManager.GetString("NO_REPORT_TYPE_AVAILABLE", resourceCulture);
            }
        }
        
        public static string NO_REPORT_TYPE_AVAILABLE_V2 {
            get {
                return ResourceManager.GetString("NO_REPORT_TYPE_AVAILABLE_V2", resourceCulture);
            }
        }
        
        public static string NO_REPORT_TYPE_FOR_PROFILE {
            get {
                return ResourceManager.GetString("NO_REPORT_TYPE_FOR_PROFILE", resourceCulture);
            }
        }
        
        public static string NO_REPORT_TYPE_FOR_PROFILE_V2 {
            get {
                return ResourceManager.GetString("NO_REPORT_TYPE_FOR_PROFILE_V2", resourceCulture);
            }
        }
        
        public static string NO_REPORTTYPES_ALLOW_REPORT_CREATION {
            get {
                return ResourceManager.GetString("NO_REPORTTYPES_ALLOW_REPORT_CREATION", resourceCulture);
            }
        }
        
        public static string NO_RESULT {
            get {
                return ResourceManager.GetString("NO_RESULT", resourceCulture);
            }
        }
        
        public static string NO_SEARCH_DONE {
            get {
                return ResourceManager.GetString("NO_SEARCH_DONE", resourceCulture);
            }
        }
        
        public static string NO_TAX_AUTO_CALCULATION {
            get {
                return ResourceManager.GetString("NO_TAX_AUTO_CALCULATION", resourceCulture);
            }
        }
        
        public static string NO_TRANSACTION_YET {
            get {
                return ResourceManager.GetString("NO_TRANSACTION_YET", resourceCulture);
            }
        }
        
        public static string NO_USER_FOUND_WITH_ACCESS_REPORT_TYPE {
            get {
                return ResourceManager.GetString("NO_USER_FOUND_WITH_ACCESS_REPORT_TYPE", resourceCulture);
            }
        }
        
        public static string NO_USER_FOUND_WITH_EMPLOYEE_NUMBER {
            get {
                return ResourceManager.GetString("NO_USER_FOUND_WITH_EMPLOYEE_NUMBER", resourceCulture);
            }
        }
        
        public static string NO_USER_FOUND_WITH_EMPLOYEE_NUMBER_WITH_REPORT_TYPE {
            get {
                return ResourceManager.GetString("NO_USER_FOUND_WITH_EMPLOYEE_NUMBER_WITH_REPORT_TYPE", resourceCulture);
            }
        }
        
        public static string NO_USERS_AWAITING_ACTIVATION {
            get {
                return ResourceManager.GetString("NO_USERS_AWAITING_ACTIVATION", resourceCulture);
            }
        }
        
        public static string NONE {
            get {
                return ResourceManager.GetString("NONE", resourceCulture);
            }
        }
        
        public static string NONE_F {
            get {
                return ResourceManager.GetString("NONE_F", resourceCulture);
            }
        }
        
        public static string NOT_A_DATE {
            get {
                return ResourceManager.GetString("NOT_A_DATE", resourceCulture);
            }
        }
        
        public static string NOT_A_NUMBER {
            get {
                return ResourceManager.GetString("NOT_A_NUMBER", resourceCulture);
            }
        }
        
        public static string NOT_EQUALS {
            get {
                return ResourceManager.GetString("NOT_EQUALS", resourceCulture);
            }
        }
        
        public static string NOT_REBILLABLE {
            get {
                return ResourceManager.GetString("NOT_REBILLABLE", resourceCulture);
            }
        }
        
        public static string NOT_SPECIFIED {
            get {
                return ResourceManager.GetString("NOT_SPECIFIED", resourceCulture);
            }
        }
        
        public static string NOT_USABLE_RATES {
            get {
                return ResourceManager.GetString("NOT_USABLE_RATES", resourceCulture);
            }
        }
        
        public static string NOT_YET_REGISTER {
            get {
                return ResourceManager.GetString("NOT_YET_REGISTER", resourceCulture);
            }
        }
        
        public static string NOTE_TITLE {
            get {
                return ResourceManager.GetString("NOTE_TITLE", resourceCulture);
            }
        }
        
        public static string NOTHING_TO_SAVE {
            get {
                return ResourceManager.GetString("NOTHING_TO_SAVE", resourceCulture);
            }
        }
        
        public static string NOTIF_A_REPORT_WAS_MODIFIED_BODY {
            get {
                return ResourceManager.GetString("NOTIF_A_REPORT_WAS_MODIFIED_BODY", resourceCulture);
            }
        }
        
        public static string NOTIF_A_REPORT_WAS_MODIFIED_TITLE {
            get {
                return ResourceManager.GetString("NOTIF_A_REPORT_WAS_MODIFIED_TITLE", resourceCulture);
            }
        }
        
        public static string NOTIF_AN_EXPENSE_WAS_MODIFIED_BODY {
            get {
                return ResourceManager.GetString("NOTIF_AN_EXPENSE_WAS_MODIFIED_BODY", resourceCulture);
            }
        }
        
        public static string NOTIF_AN_EXPENSE_WAS_MODIFIED_TITLE {
            get {
                return ResourceManager.GetString("NOTIF_AN_EXPENSE_WAS_MODIFIED_TITLE", resourceCulture);
            }
        }
        
        public static string NOTIF_BUDGET_CONSUMPTION_MESSAGE {
            get {
                return ResourceManager.GetString("NOTIF_BUDGET_CONSUMPTION_MESSAGE", resourceCulture);
            }
        }
        
        public static string NOTIF_BUDGET_CONSUMPTION_MESSAGE_MULTI {
            get {
                return ResourceManager.GetString("NOTIF_BUDGET_CONSUMPTION_MESSAGE_MULTI", resourceCulture);
            }
        }
        
        public static string NOTIF_BUDGET_CONSUMPTION_TITLE {
            get {
                return ResourceManager.GetString("NOTIF_BUDGET_CONSUMPTION_TITLE", resourceCulture);
            }
        }
        
        public static string NOTIF_BUDGET_CREATED_MESSAGE {
            get {
                return ResourceManager.GetString("NOTIF_BUDGET_CREATED_MESSAGE", resourceCulture);
            }
        }
        
        public static string NOTIF_BUDGET_CREATED_TITLE {
            get {
                return ResourceManager.GetString("NOTIF_BUDGET_CREATED_TITLE", resourceCulture);
            }
        }
        
        public static string NOTIF_BUDGET_MONITORING_MESSAGE {
            get {
                return ResourceManager.GetString("NOTIF_BUDGET_MONITORING_MESSAGE", resourceCulture);
            }
        }
        
        public static string NOTIF_BUDGET_MONITORING_MESSAGE_MULTI {
            get {
                return ResourceManager.GetString("NOTIF_BUDGET_MONITORING_MESSAGE_MULTI", resourceCulture);
            }
        }
        
        public static string NOTIF_BUDGET_MONITORING_TITLE {
            get {
                return ResourceManager.GetString("NOTIF_BUDGET_MONITORING_TITLE", resourceCulture);
            }
        }
        
        public static string NOTIF_BUDGET_NOT_IMPUTED_MESSAGE {
            get {
                return ResourceManager.GetString("NOTIF_BUDGET_NOT_IMPUTED_MESSAGE", resourceCulture);
            }
        }
        
        public static string NOTIF_BUDGET_NOT_IMPUTED_MESSAGE_MULTI {
            get {
                return ResourceManager.GetString("NOTIF_BUDGET_NOT_IMPUTED_MESSAGE_MULTI", resourceCulture);
            }
        }
        
        public static string NOTIF_BUDGET_NOT_IMPUTED_TITLE {
            get {
                return ResourceManager.GetString("NOTIF_BUDGET_NOT_IMPUTED_TITLE", resourceCulture);
            }
        }
        
        public static string NOTIF_CARD_ISSUING_NEW_PAYMENT_RECEIVED_BODY {
            get {
                return ResourceManager.GetString("NOTIF_CARD_ISSUING_NEW_PAYMENT_RECEIVED_BODY", resourceCulture);
            }
        }
        
        public static string NOTIF_CARD_ISSUING_NEW_PAYMENT_RECEIVED_TITLE {
            get {
                return ResourceManager.GetString("NOTIF_CARD_ISSUING_NEW_PAYMENT_RECEIVED_TITLE", resourceCulture);
            }
        }
        
        public static string NOTIF_CARD_ISSUING_PAYMENT_REFUSED_BODY_BYPASSPIN {
            get {
                return ResourceManager.GetString("NOTIF_CARD_ISSUING_PAYMENT_REFUSED_BODY_BYPASSPIN", resourceCulture);
            }
        }
        
        public static string NOTIF_CARD_ISSUING_PAYMENT_REFUSED_BODY_CAVVDECLINE {
            get {
                return ResourceManager.GetString("NOTIF_CARD_ISSUING_PAYMENT_REFUSED_BODY_CAVVDECLINE", resourceCulture);
            }
        }
        
        public static string NOTIF_CARD_ISSUING_PAYMENT_REFUSED_BODY_CONTACTLESSPERTRANSACTION {
            get {
                return ResourceManager.GetString("NOTIF_CARD_ISSUING_PAYMENT_REFUSED_BODY_CONTACTLESSPERTRANSACTION", resourceCulture);
            }
        }
    }
}
