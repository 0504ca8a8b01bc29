namespace obsario.Resources {
    public partial class obsarioApp {
        
        public static string INVOICE_ACCOUNTING_PREVIEW_SUBTITLE {
            get {
                return ResourceManager.GetString("INVOICE_ACCOUNTING_PREVIEW_SUBTITLE", resourceCulture);
            }
        }
        
        public static string INVOICE_ACCOUNTING_PREVIEW_TITLE {
            get {
                return ResourceManager.GetString("INVOICE_ACCOUNTING_PREVIEW_TITLE", resourceCulture);
            }
        }
        
        public static string INVOICE_ACTIONS {
            get {
                return ResourceManager.GetString("INVOICE_ACTIONS", resourceCulture);
            }
        }
        
        public static string INVOICE_ALERTS {
            get {
                return ResourceManager.GetString("INVOICE_ALERTS", resourceCulture);
            }
        }
        
        public static string INVOICE_ALL {
            get {
                return ResourceManager.GetString("INVOICE_ALL", resourceCulture);
            }
        }
        
        public static string INVOICE_ALREADY_ACCOUNTED_WARNING_MESSAGE {
            get {
                return ResourceManager.GetString("INVOICE_ALREADY_ACCOUNTED_WARNING_MESSAGE", resourceCulture);
            }
        }
        
        public static string INVOICE_AMOUNT_TAXES_INCLUDED {
            get {
                return ResourceManager.GetString("INVOICE_AMOUNT_TAXES_INCLUDED", resourceCulture);
            }
        }
        
        public static string INVOICE_APPROBATION {
            get {
                return ResourceManager.GetString("INVOICE_APPROBATION", resourceCulture);
            }
        }
        
        public static string INVOICE_APPROVAL_ADMINISTRATOR {
            get {
                return ResourceManager.GetString("INVOICE_APPROVAL_ADMINISTRATOR", resourceCulture);
            }
        }
        
        public static string INVOICE_APPROVAL_FOR_ANOTHER_USER {
            get {
                return ResourceManager.GetString("INVOICE_APPROVAL_FOR_ANOTHER_USER", resourceCulture);
            }
        }
        
        public static string INVOICE_APPROVAL_LIST_APPROVERS {
            get {
                return ResourceManager.GetString("INVOICE_APPROVAL_LIST_APPROVERS", resourceCulture);
            }
        }
        
        public static string INVOICE_APPROVAL_VALIDATE {
            get {
                return ResourceManager.GetString("INVOICE_APPROVAL_VALIDATE", resourceCulture);
            }
        }
        
        public static string INVOICE_APPROVERS {
            get {
                return ResourceManager.GetString("INVOICE_APPROVERS", resourceCulture);
            }
        }
        
        public static string INVOICE_AUTO_ACCOUNTING_PREVIEW {
            get {
                return ResourceManager.GetString("INVOICE_AUTO_ACCOUNTING_PREVIEW", resourceCulture);
            }
        }
        
        public static string INVOICE_COMING_SOON {
            get {
                return ResourceManager.GetString("INVOICE_COMING_SOON", resourceCulture);
            }
        }
        
        public static string INVOICE_DATE {
            get {
                return ResourceManager.GetString("INVOICE_DATE", resourceCulture);
            }
        }
        
        public static string INVOICE_DATE_CONSUMPTION_ZONE {
            get {
                return ResourceManager.GetString("INVOICE_DATE_CONSUMPTION_ZONE", resourceCulture);
            }
        }
        
        public static string INVOICE_DATE_FILTER {
            get {
                return ResourceManager.GetString("INVOICE_DATE_FILTER", resourceCulture);
            }
        }
        
        public static string INVOICE_DATE_OVERDUE_TIPS {
            get {
                return ResourceManager.GetString("INVOICE_DATE_OVERDUE_TIPS", resourceCulture);
            }
        }
        
        public static string INVOICE_DEADLINE {
            get {
                return ResourceManager.GetString("INVOICE_DEADLINE", resourceCulture);
            }
        }
        
        public static string INVOICE_DELETE_MESSAGE {
            get {
                return ResourceManager.GetString("INVOICE_DELETE_MESSAGE", resourceCulture);
            }
        }
        
        public static string INVOICE_DEPOSIT_AMOUNT {
            get {
                return ResourceManager.GetString("INVOICE_DEPOSIT_AMOUNT", resourceCulture);
            }
        }
        
        public static string INVOICE_DEPOSIT_AMOUNT_ACCOUNTING {
            get {
                return ResourceManager.GetString("INVOICE_DEPOSIT_AMOUNT_ACCOUNTING", resourceCulture);
            }
        }
        
        public static string INVOICE_DEPOSIT_OUTSTANDING_BALANCE {
            get {
                return ResourceManager.GetString("INVOICE_DEPOSIT_OUTSTANDING_BALANCE", resourceCulture);
            }
        }
        
        public static string INVOICE_DEPOSIT_PERCENTAGE {
            get {
                return ResourceManager.GetString("INVOICE_DEPOSIT_PERCENTAGE", resourceCulture);
            }
        }
        
        public static string INVOICE_DEPOSIT_QUESTION {
            get {
                return ResourceManager.GetString("INVOICE_DEPOSIT_QUESTION", resourceCulture);
            }
        }
        
        public static string INVOICE_DISPLAY_ERROR_MESSAGE {
            get {
                return ResourceManager.GetString("INVOICE_DISPLAY_ERROR_MESSAGE", resourceCulture);
            }
        }
        
        public static string INVOICE_DUE_DATE {
            get {
                return ResourceManager.GetString("INVOICE_DUE_DATE", resourceCulture);
            }
        }
        
        public static string INVOICE_DUE_DATE_ALERT_TOOLTIP {
            get {
                return ResourceManager.GetString("INVOICE_DUE_DATE_ALERT_TOOLTIP", resourceCulture);
            }
        }
        
        public static string INVOICE_DUE_DATE_ALERT_TOOLTIP_OUTDATED {
            get {
                return ResourceManager.GetString("INVOICE_DUE_DATE_ALERT_TOOLTIP_OUTDATED", resourceCulture);
            }
        }
        
        public static string INVOICE_DUE_DATE_FILTER {
            get {
                return ResourceManager.GetString("INVOICE_DUE_DATE_FILTER", resourceCulture);
            }
        }
        
        public static string INVOICE_DUE_IN {
            get {
                return ResourceManager.GetString("INVOICE_DUE_IN", resourceCulture);
            }
        }
        
        public static string INVOICE_DUE_LATE {
            get {
                return ResourceManager.GetString("INVOICE_DUE_LATE", resourceCulture);
            }
        }
        
        public static string INVOICE_DUE_REMINDER_BODY {
            get {
                return ResourceManager.GetString("INVOICE_DUE_REMINDER_BODY", resourceCulture);
            }
        }
        
        public static string INVOICE_DUE_REMINDER_MAIL_SUBJECT {
            get {
                return ResourceManager.GetString("INVOICE_DUE_REMINDER_MAIL_SUBJECT", resourceCulture);
            }
        }
        
        public static string INVOICE_DUE_REMINDER_NOTE {
            get {
                return ResourceManager.GetString("INVOICE_DUE_REMINDER_NOTE", resourceCulture);
            }
        }
        
        public static string INVOICE_DUE_REMINDER_TITLE {
            get {
                return ResourceManager.GetString("INVOICE_DUE_REMINDER_TITLE", resourceCulture);
            }
        }
        
        public static string INVOICE_DUE_REMINDER_WINGMAN_BODY {
            get {
                return ResourceManager.GetString("INVOICE_DUE_REMINDER_WINGMAN_BODY", resourceCulture);
            }
        }
        
        public static string INVOICE_DUPLICATE_WARNING {
            get {
                return ResourceManager.GetString("INVOICE_DUPLICATE_WARNING", resourceCulture);
            }
        }
        
        public static string INVOICE_DUPLICATE_WARNING_SAMENUMBER {
            get {
                return ResourceManager.GetString("INVOICE_DUPLICATE_WARNING_SAMENUMBER", resourceCulture);
            }
        }
        
        public static string INVOICE_EXEMPT_FROM_APPROVAL {
            get {
                return ResourceManager.GetString("INVOICE_EXEMPT_FROM_APPROVAL", resourceCulture);
            }
        }
        
        public static string INVOICE_HEADER {
            get {
                return ResourceManager.GetString("INVOICE_HEADER", resourceCulture);
            }
        }
        
        public static string INVOICE_IMPORT_ACKNOWLEDGEMENT {
            get {
                return ResourceManager.GetString("INVOICE_IMPORT_ACKNOWLEDGEMENT", resourceCulture);
            }
        }
        
        public static string INVOICE_IMPORT_ACKNOWLEDGEMENT_PREVIEW_SUBJECT {
            get {
                return ResourceManager.GetString("INVOICE_IMPORT_ACKNOWLEDGEMENT_PREVIEW_SUBJECT", resourceCulture);
            }
        }
        
        public static string INVOICE_IMPORT_EMPTY_PREVIEW_SUBJECT {
            get {
                return ResourceManager.GetString("INVOICE_IMPORT_EMPTY_PREVIEW_SUBJECT", resourceCulture);
            }
        }
        
        public static string INVOICE_IMPORT_EMPTY_TITLE {
            get {
                return ResourceManager.GetString("INVOICE_IMPORT_EMPTY_TITLE", resourceCulture);
            }
        }
        
        public static string INVOICE_IMPORT_EMPTY_TRANSFER_BODY {
            get {
                return ResourceManager.GetString("INVOICE_IMPORT_EMPTY_TRANSFER_BODY", resourceCulture);
            }
        }
        
        public static string INVOICE_IMPORT_EMPTY_TRANSFER_TITLE {
            get {
                return ResourceManager.GetString("INVOICE_IMPORT_EMPTY_TRANSFER_TITLE", resourceCulture);
            }
        }
        
        public static string INVOICE_IN_DISPUTE {
            get {
                return ResourceManager.GetString("INVOICE_IN_DISPUTE", resourceCulture);
            }
        }
        
        public static string INVOICE_INVOICENUMBER_FROM_INVOICEDATE {
            get {
                return ResourceManager.GetString("INVOICE_INVOICENUMBER_FROM_INVOICEDATE", resourceCulture);
            }
        }
        
        public static string INVOICE_IS_EXEMPT_OF_APPROVAL {
            get {
                return ResourceManager.GetString("INVOICE_IS_EXEMPT_OF_APPROVAL", resourceCulture);
            }
        }
        
        public static string INVOICE_LINE_WITHOUT_VAT {
            get {
                return ResourceManager.GetString("INVOICE_LINE_WITHOUT_VAT", resourceCulture);
            }
        }
        
        public static string INVOICE_LINES {
            get {
                return ResourceManager.GetString("INVOICE_LINES", resourceCulture);
            }
        }
        
        public static string INVOICE_LIST_ALL_TAB_ADMIN_HINT {
            get {
                return ResourceManager.GetString("INVOICE_LIST_ALL_TAB_ADMIN_HINT", resourceCulture);
            }
        }
        
        public static string INVOICE_LIST_ALL_TAB_HINT {
            get {
                return ResourceManager.GetString("INVOICE_LIST_ALL_TAB_HINT", resourceCulture);
            }
        }
        
        public static string INVOICE_MODIFIED_DO_YOU_WANT_TO_SAVE {
            get {
                return ResourceManager.GetString("INVOICE_MODIFIED_DO_YOU_WANT_TO_SAVE", resourceCulture);
            }
        }
        
        public static string INVOICE_NEW_MESSAGE {
            get {
                return ResourceManager.GetString("INVOICE_NEW_MESSAGE", resourceCulture);
            }
        }
        
        public static string INVOICE_NEW_MESSAGES {
            get {
                return ResourceManager.GetString("INVOICE_NEW_MESSAGES", resourceCulture);
            }
        }
        
        public static string INVOICE_NOT_RECOVERABLE_TAX_AMOUNT {
            get {
                return ResourceManager.GetString("INVOICE_NOT_RECOVERABLE_TAX_AMOUNT", resourceCulture);
            }
        }
        
        public static string INVOICE_NOTIFICATION_ANSWER_MAIL_FOOTER {
            get {
                return ResourceManager.GetString("INVOICE_NOTIFICATION_ANSWER_MAIL_FOOTER", resourceCulture);
            }
        }
        
        public static string INVOICE_NOTIFICATION_ANSWER_MAIL_TITLE {
            get {
                return ResourceManager.GetString("INVOICE_NOTIFICATION_ANSWER_MAIL_TITLE", resourceCulture);
            }
        }
        
        public static string INVOICE_NOTIFICATION_ANWSER_MAIL_SUBJECT {
            get {
                return ResourceManager.GetString("INVOICE_NOTIFICATION_ANWSER_MAIL_SUBJECT", resourceCulture);
            }
        }
        
        public static string INVOICE_NOTIFICATION_MENTION_MAIL_FOOTER {
            get {
                return ResourceManager.GetString("INVOICE_NOTIFICATION_MENTION_MAIL_FOOTER", resourceCulture);
            }
        }
        
        public static string INVOICE_NOTIFICATION_MENTION_MAIL_SUBJECT {
            get {
                return ResourceManager.GetString("INVOICE_NOTIFICATION_MENTION_MAIL_SUBJECT", resourceCulture);
            }
        }
        
        public static string INVOICE_NOTIFICATION_MENTION_MAIL_TITLE {
            get {
                return ResourceManager.GetString("INVOICE_NOTIFICATION_MENTION_MAIL_TITLE", resourceCulture);
            }
        }
        
        public static string INVOICE_NUMBER {
            get {
                return ResourceManager.GetString("INVOICE_NUMBER", resourceCulture);
            }
        }
        
        public static string INVOICE_PAID {
            get {
                return ResourceManager.GetString("INVOICE_PAID", resourceCulture);
            }
        }
        
        public static string INVOICE_PAIMENT_DATE {
            get {
                return ResourceManager.GetString("INVOICE_PAIMENT_DATE", resourceCulture);
            }
        }
        
        public static string INVOICE_PAYMENT {
            get {
                return ResourceManager.GetString("INVOICE_PAYMENT", resourceCulture);
            }
        }
        
        public static string INVOICE_PAYMENT_ACTION_NONE {
            get {
                return ResourceManager.GetString("INVOICE_PAYMENT_ACTION_NONE", resourceCulture);
            }
        }
        
        public static string INVOICE_PAYMENT_CONNECTOR_FAILURE {
            get {
                return ResourceManager.GetString("INVOICE_PAYMENT_CONNECTOR_FAILURE", resourceCulture);
            }
        }
        
        public static string INVOICE_PAYMENT_CONNECTOR_NEW_ATTEMPT {
            get {
                return ResourceManager.GetString("INVOICE_PAYMENT_CONNECTOR_NEW_ATTEMPT", resourceCulture);
            }
        }
        
        public static string INVOICE_PAYMENT_CONNECTOR_PENDING {
            get {
                return ResourceManager.GetString("INVOICE_PAYMENT_CONNECTOR_PENDING", resourceCulture);
            }
        }
        
        public static string INVOICE_PAYMENT_CONNECTOR_SUCCESS {
            get {
                return ResourceManager.GetString("INVOICE_PAYMENT_CONNECTOR_SUCCESS", resourceCulture);
            }
        }
        
        public static string INVOICE_PAYMENT_DATE_ALERT {
            get {
                return ResourceManager.GetString("INVOICE_PAYMENT_DATE_ALERT", resourceCulture);
            }
        }
        
        public static string INVOICE_PAYMENT_DELETE_ERROR {
            get {
                return ResourceManager.GetString("INVOICE_PAYMENT_DELETE_ERROR", resourceCulture);
            }
        }
        
        public static string INVOICE_PAYMENT_DELETE_SUCCESS {
            get {
                return ResourceManager.GetString("INVOICE_PAYMENT_DELETE_SUCCESS", resourceCulture);
            }
        }
        
        public static string INVOICE_PAYMENT_DELETED_AT {
            get {
                return ResourceManager.GetString("INVOICE_PAYMENT_DELETED_AT", resourceCulture);
            }
        }
        
        public static string INVOICE_PAYMENT_FAILED {
            get {
                return ResourceManager.GetString("INVOICE_PAYMENT_FAILED", resourceCulture);
            }
        }
        
        public static string INVOICE_PAYMENT_FILES_DOWNLOAD {
            get {
                return ResourceManager.GetString("INVOICE_PAYMENT_FILES_DOWNLOAD", resourceCulture);
            }
        }
        
        public static string INVOICE_PAYMENT_STATUS_INDIFFERENT {
            get {
                return ResourceManager.GetString("INVOICE_PAYMENT_STATUS_INDIFFERENT", resourceCulture);
            }
        }
        
        public static string INVOICE_PAYMENT_SUCCESS {
            get {
                return ResourceManager.GetString("INVOICE_PAYMENT_SUCCESS", resourceCulture);
            }
        }
        
        public static string INVOICE_RECALL_ERROR_TITLE {
            get {
                return ResourceManager.GetString("INVOICE_RECALL_ERROR_TITLE", resourceCulture);
            }
        }
        
        public static string INVOICE_RECALL_INFO {
            get {
                return ResourceManager.GetString("INVOICE_RECALL_INFO", resourceCulture);
            }
        }
        
        public static string INVOICE_RECALL_PROCESSING {
            get {
                return ResourceManager.GetString("INVOICE_RECALL_PROCESSING", resourceCulture);
            }
        }
        
        public static string INVOICE_RECALL_QUESTION {
            get {
                return ResourceManager.GetString("INVOICE_RECALL_QUESTION", resourceCulture);
            }
        }
        
        public static string INVOICE_RECALL_TITLE {
            get {
                return ResourceManager.GetString("INVOICE_RECALL_TITLE", resourceCulture);
            }
        }
        
        public static string INVOICE_RECEIPT_DELETE_MESSAGE {
            get {
                return ResourceManager.GetString("INVOICE_RECEIPT_DELETE_MESSAGE", resourceCulture);
            }
        }
        
        public static string INVOICE_REFUSED {
            get {
                return ResourceManager.GetString("INVOICE_REFUSED", resourceCulture);
            }
        }
        
        public static string INVOICE_REPORT_TYPE {
            get {
                return ResourceManager.GetString("INVOICE_REPORT_TYPE", resourceCulture);
            }
        }
        
        public static string INVOICE_SAVE_INTERNAL_ERROR {
            get {
                return ResourceManager.GetString("INVOICE_SAVE_INTERNAL_ERROR", resourceCulture);
            }
        }
        
        public static string INVOICE_SELECT_ALL_CHOICES {
            get {
                return ResourceManager.GetString("INVOICE_SELECT_ALL_CHOICES", resourceCulture);
            }
        }
        
        public static string INVOICE_SELECT_ALL_CHOICES_ALL {
            get {
                return ResourceManager.GetString("INVOICE_SELECT_ALL_CHOICES_ALL", resourceCulture);
            }
        }
        
        public static string INVOICE_SELECT_ALL_CHOICES_PAGE {
            get {
                return ResourceManager.GetString("INVOICE_SELECT_ALL_CHOICES_PAGE", resourceCulture);
            }
        }
        
        public static string INVOICE_SOURCE {
            get {
                return ResourceManager.GetString("INVOICE_SOURCE", resourceCulture);
            }
        }
        
        public static string INVOICE_SOURCE_API {
            get {
                return ResourceManager.GetString("INVOICE_SOURCE_API", resourceCulture);
            }
        }
        
        public static string INVOICE_SOURCE_MAIL {
            get {
                return ResourceManager.GetString("INVOICE_SOURCE_MAIL", resourceCulture);
            }
        }
        
        public static string INVOICE_SOURCE_MANUAL {
            get {
                return ResourceManager.GetString("INVOICE_SOURCE_MANUAL", resourceCulture);
            }
        }
        
        public static string INVOICE_STATUS {
            get {
                return ResourceManager.GetString("INVOICE_STATUS", resourceCulture);
            }
        }
        
        public static string INVOICE_STATUS_ACCOUNTED {
            get {
                return ResourceManager.GetString("INVOICE_STATUS_ACCOUNTED", resourceCulture);
            }
        }
        
        public static string INVOICE_STATUS_APPROVED {
            get {
                return ResourceManager.GetString("INVOICE_STATUS_APPROVED", resourceCulture);
            }
        }
        
        public static string INVOICE_STATUS_LABEL {
            get {
                return ResourceManager.GetString("INVOICE_STATUS_LABEL", resourceCulture);
            }
        }
        
        public static string INVOICE_STEP_VALIDATION_HINT {
            get {
                return ResourceManager.GetString("INVOICE_STEP_VALIDATION_HINT", resourceCulture);
            }
        }
        
        public static string INVOICE_STEP_VALIDATION_INDISPUTE {
            get {
                return ResourceManager.GetString("INVOICE_STEP_VALIDATION_INDISPUTE", resourceCulture);
            }
        }
        
        public static string INVOICE_STEP_VALIDATION_INDISPUTE_REASON {
            get {
                return ResourceManager.GetString("INVOICE_STEP_VALIDATION_INDISPUTE_REASON", resourceCulture);
            }
        }
        
        public static string INVOICE_SUBMIT_ERROR_USER_ROLE_CHANGE {
            get {
                return ResourceManager.GetString("INVOICE_SUBMIT_ERROR_USER_ROLE_CHANGE", resourceCulture);
            }
        }
        
        public static string INVOICE_SUBMIT_INTERNAL_ERROR {
            get {
                return ResourceManager.GetString("INVOICE_SUBMIT_INTERNAL_ERROR", resourceCulture);
            }
        }
        
        public static string INVOICE_SUPPLIER_NAME {
            get {
                return ResourceManager.GetString("INVOICE_SUPPLIER_NAME", resourceCulture);
            }
        }
        
        public static string INVOICE_TAXES_AMOUNT {
            get {
                return ResourceManager.GetString("INVOICE_TAXES_AMOUNT", resourceCulture);
            }
        }
        
        public static string INVOICE_TO_BE_ACCOUNTED {
            get {
                return ResourceManager.GetString("INVOICE_TO_BE_ACCOUNTED", resourceCulture);
            }
        }
        
        public static string INVOICE_TO_BE_APPROVED {
            get {
                return ResourceManager.GetString("INVOICE_TO_BE_APPROVED", resourceCulture);
            }
        }
        
        public static string INVOICE_TO_BE_PAID {
            get {
                return ResourceManager.GetString("INVOICE_TO_BE_PAID", resourceCulture);
            }
        }
        
        public static string INVOICE_TO_BE_PROCESSED {
            get {
                return ResourceManager.GetString("INVOICE_TO_BE_PROCESSED", resourceCulture);
            }
        }
        
        public static string INVOICE_TO_BE_VERIFIED {
            get {
                return ResourceManager.GetString("INVOICE_TO_BE_VERIFIED", resourceCulture);
            }
        }
        
        public static string INVOICE_TYPE {
            get {
                return ResourceManager.GetString("INVOICE_TYPE", resourceCulture);
            }
        }
        
        public static string INVOICE_WILL_BE_TRANSFERED {
            get {
                return ResourceManager.GetString("INVOICE_WILL_BE_TRANSFERED", resourceCulture);
            }
        }
        
        public static string INVOICE_WILL_STAY_IN_STATUS {
            get {
                return ResourceManager.GetString("INVOICE_WILL_STAY_IN_STATUS", resourceCulture);
            }
        }
        
        public static string INVOICE_WITHOUT_TAXES {
            get {
                return ResourceManager.GetString("INVOICE_WITHOUT_TAXES", resourceCulture);
            }
        }
        
        public static string INVOICES {
            get {
                return ResourceManager.GetString("INVOICES", resourceCulture);
            }
        }
        
        public static string INVOICES_LIST_MAIN_FILTERS {
            get {
                return ResourceManager.GetString("INVOICES_LIST_MAIN_FILTERS", resourceCulture);
            }
        }
        
        public static string INVOICES_LIST_SECONDARY_FILTERS {
            get {
                return ResourceManager.GetString("INVOICES_LIST_SECONDARY_FILTERS", resourceCulture);
            }
        }
        
        public static string INVOICES_PDF_FORMAT {
            get {
                return ResourceManager.GetString("INVOICES_PDF_FORMAT", resourceCulture);
            }
        }
        
        public static string INVOICES_PDF_FORMAT_WITH_ATTACHMENTS {
            get {
                return ResourceManager.GetString("INVOICES_PDF_FORMAT_WITH_ATTACHMENTS", resourceCulture);
            }
        }
        
        public static string INVOICES_SEARCH_PLACEHOLDER {
            get {
                return ResourceManager.GetString("INVOICES_SEARCH_PLACEHOLDER", resourceCulture);
            }
        }
        
        public static string INVOICES_TO_ACCOUNT_REPARTITION {
            get {
                return ResourceManager.GetString("INVOICES_TO_ACCOUNT_REPARTITION", resourceCulture);
            }
        }
        
        public static string ISSUED_CARD_ACTION_CREATE {
            get {
                return ResourceManager.GetString("ISSUED_CARD_ACTION_CREATE", resourceCulture);
            }
        }
        
        public static string ISSUED_CARD_CARD_WILL_BE_SENT_TO {
            get {
                return ResourceManager.GetString("ISSUED_CARD_CARD_WILL_BE_SENT_TO", resourceCulture);
            }
        }
        
        public static string ISSUED_CARD_DELIVERY_ADDITIONAL_INFO {
            get {
                return ResourceManager.GetString("ISSUED_CARD_DELIVERY_ADDITIONAL_INFO", resourceCulture);
            }
        }
        
        public static string ISSUED_CARD_DELIVERY_ADDRESS {
            get {
                return ResourceManager.GetString("ISSUED_CARD_DELIVERY_ADDRESS", resourceCulture);
            }
        }
        
        public static string ISSUED_CARD_DELIVERY_ADDRESS_NAME {
            get {
                return ResourceManager.GetString("ISSUED_CARD_DELIVERY_ADDRESS_NAME", resourceCulture);
            }
        }
        
        public static string ISSUED_CARD_DELIVERY_ADDRESS_NUMBER {
            get {
                return ResourceManager.GetString("ISSUED_CARD_DELIVERY_ADDRESS_NUMBER", resourceCulture);
            }
        }
        
        public static string ISSUED_CARD_LIMIT_INCREASE_APPROVAL_MENU {
            get {
                return ResourceManager.GetString("ISSUED_CARD_LIMIT_INCREASE_APPROVAL_MENU", resourceCulture);
            }
        }
        
        public static string ISSUED_CARD_LIMITS {
            get {
                return ResourceManager.GetString("ISSUED_CARD_LIMITS", resourceCulture);
            }
        }
        
        public static string ISSUED_CARD_LIMITS_CONFIGURATION {
            get {
                return ResourceManager.GetString("ISSUED_CARD_LIMITS_CONFIGURATION", resourceCulture);
            }
        }
        
        public static string ISSUED_CARD_LIMITS_VIEW_CONFIGURATION {
            get {
                return ResourceManager.GetString("ISSUED_CARD_LIMITS_VIEW_CONFIGURATION", resourceCulture);
            }
        }
        
        public static string ISSUED_CARD_NEW {
            get {
                return ResourceManager.GetString("ISSUED_CARD_NEW", resourceCulture);
            }
        }
        
        public static string ISSUED_CARD_YOUR_LASTFOUR {
            get {
                return ResourceManager.GetString("ISSUED_CARD_YOUR_LASTFOUR", resourceCulture);
            }
        }
        
        public static string ISSUED_CARDS_FILTERS_INFO {
            get {
                return ResourceManager.GetString("ISSUED_CARDS_FILTERS_INFO", resourceCulture);
            }
        }
        
        public static string ITALY_LEGAL_ARCHIVING_REQUIRED_FIELD {
            get {
                return ResourceManager.GetString("ITALY_LEGAL_ARCHIVING_REQUIRED_FIELD", resourceCulture);
            }
        }
        
        public static string ITEMS_PER_PAGE {
            get {
                return ResourceManager.GetString("ITEMS_PER_PAGE", resourceCulture);
            }
        }
        
        public static string JOURNEY_PURPOSE {
            get {
                return ResourceManager.GetString("JOURNEY_PURPOSE", resourceCulture);
            }
        }
        
        public static string KM {
            get {
                return ResourceManager.GetString("KM", resourceCulture);
            }
        }
        
        public static string KWH {
            get {
                return ResourceManager.GetString("KWH", resourceCulture);
            }
        }
        
        public static string KWH_SHORT {
            get {
                return ResourceManager.GetString("KWH_SHORT", resourceCulture);
            }
        }
        
        public static string LABEL_CARD_TRANSACTION {
            get {
                return ResourceManager.GetString("LABEL_CARD_TRANSACTION", resourceCulture);
            }
        }
        
        public static string LANGUAGE {
            get {
                return ResourceManager.GetString("LANGUAGE", resourceCulture);
            }
        }
        
        public static string LANGUAGE_NOT_ACTIVATED_ADMIN {
            get {
                return ResourceManager.GetString("LANGUAGE_NOT_ACTIVATED_ADMIN", resourceCulture);
            }
        }
        
        public static string LANGUAGE_NOT_ACTIVATED_USER {
            get {
                return ResourceManager.GetString("LANGUAGE_NOT_ACTIVATED_USER", resourceCulture);
            }
        }
        
        public static string LANGUAGES {
            get {
                return ResourceManager.GetString("LANGUAGES", resourceCulture);
            }
        }
        
        public static string LAST_CARD_TRANSACTIONS {
            get {
                return ResourceManager.GetString("LAST_CARD_TRANSACTIONS", resourceCulture);
            }
        }
        
        public static string LAST_TREATMENT {
            get {
                return ResourceManager.GetString("LAST_TREATMENT", resourceCulture);
            }
        }
        
        public static string LEAVE_REIMBURSABLE {
            get {
                return ResourceManager.GetString("LEAVE_REIMBURSABLE", resourceCulture);
            }
        }
        
        public static string LEAVEN2F_TITLE {
            get {
                return ResourceManager.GetString("LEAVEN2F_TITLE", resourceCulture);
            }
        }
        
        public static string LEFT {
            get {
                return ResourceManager.GetString("LEFT", resourceCulture);
            }
        }
        
        public static string LEGAL_NOTICE {
            get {
                return ResourceManager.GetString("LEGAL_NOTICE", resourceCulture);
            }
        }
        
        public static string LEGEND {
            get {
                return ResourceManager.GetString("LEGEND", resourceCulture);
            }
        }
        
        public static string LIMIT {
            get {
                return ResourceManager.GetString("LIMIT", resourceCulture);
            }
        }
        
        public static string LIMIT_INCREASE_REQUEST {
            get {
                return ResourceManager.GetString("LIMIT_INCREASE_REQUEST", resourceCulture);
            }
        }
        
        public static string LIMIT_INCREASE_REQUEST_REFUSED {
            get {
                return ResourceManager.GetString("LIMIT_INCREASE_REQUEST_REFUSED", resourceCulture);
            }
        }
        
        public static string LIMIT_INCREASE_REQUEST_VALIDATED {
            get {
                return ResourceManager.GetString("LIMIT_INCREASE_REQUEST_VALIDATED", resourceCulture);
            }
        }
        
        public static string LIMIT_INCREASE_REQUEST_WAITING {
            get {
                return ResourceManager.GetString("LIMIT_INCREASE_REQUEST_WAITING", resourceCulture);
            }
        }
        
        public static string LIMIT_MERCHANT_CATEGORY_INFO {
            get {
                return ResourceManager.GetString("LIMIT_MERCHANT_CATEGORY_INFO", resourceCulture);
            }
        }
        
        public static string LIMIT_MESSAGE {
            get {
                return ResourceManager.GetString("LIMIT_MESSAGE", resourceCulture);
            }
        }
        
        public static string LIMIT_PAYMENTS_BY_MERCHANT_CATEGORY {
            get {
                return ResourceManager.GetString("LIMIT_PAYMENTS_BY_MERCHANT_CATEGORY", resourceCulture);
            }
        }
        
        public static string LIMIT_UNJUSTIFIED_PAYMENT {
            get {
                return ResourceManager.GetString("LIMIT_UNJUSTIFIED_PAYMENT", resourceCulture);
            }
        }
        
        public static string LIMIT_UNJUSTIFIED_PAYMENT_INFO {
            get {
                return ResourceManager.GetString("LIMIT_UNJUSTIFIED_PAYMENT_INFO", resourceCulture);
            }
        }
        
        public static string LIMIT_VALUE_INIT {
            get {
                return ResourceManager.GetString("LIMIT_VALUE_INIT", resourceCulture);
            }
        }
        
        public static string LIMIT_VALUE_REQUESTED {
            get {
                return ResourceManager.GetString("LIMIT_VALUE_REQUESTED", resourceCulture);
            }
        }
        
        public static string LIMIT_VALUE_VALIDATED {
            get {
                return ResourceManager.GetString("LIMIT_VALUE_VALIDATED", resourceCulture);
            }
        }
        
        public static string LINK {
            get {
                return ResourceManager.GetString("LINK", resourceCulture);
            }
        }
    }
}
