namespace obsario.Resources
{
    public partial class obsarioApp
    {
        public static string CLIENT_MILEAGE_REBILLABLE_PRICE_CHANGE {
            get {
                return ResourceManager.GetString("CLIENT_MILEAGE_REBILLABLE_PRICE_CHANGE", resourceCulture);
            }
        }
        
        public static string CLIENT_SECRET {
            get {
                return ResourceManager.GetString("CLIENT_SECRET", resourceCulture);
            }
        }
        
        public static string CLIENT_SECRET_HINT_TRAVEL_PERK {
            get {
                return ResourceManager.GetString("CLIENT_SECRET_HINT_TRAVEL_PERK", resourceCulture);
            }
        }
        
        public static string CLIENT_TRAVEL_COST {
            get {
                return ResourceManager.GetString("CLIENT_TRAVEL_COST", resourceCulture);
            }
        }
        
        public static string CLOSE {
            get {
                return ResourceManager.GetString("CLOSE", resourceCulture);
            }
        }
        
        public static string CLOSE_CARD {
            get {
                return ResourceManager.GetString("CLOSE_CARD", resourceCulture);
            }
        }
        
        public static string CLOSE_CARD_CONSENT {
            get {
                return ResourceManager.GetString("CLOSE_CARD_CONSENT", resourceCulture);
            }
        }
        
        public static string CLOSED_BUDGET {
            get {
                return ResourceManager.GetString("CLOSED_BUDGET", resourceCulture);
            }
        }
        
        public static string CODE {
            get {
                return ResourceManager.GetString("CODE", resourceCulture);
            }
        }
        
        public static string COLUMN_LABEL {
            get {
                return ResourceManager.GetString("COLUMN_LABEL", resourceCulture);
            }
        }
        
        public static string COMFIRM_CAN_NOT_REACTIVATE_MY_CARD {
            get {
                return ResourceManager.GetString("COMFIRM_CAN_NOT_REACTIVATE_MY_CARD", resourceCulture);
            }
        }
        
        public static string COMFIRM_CAN_NOT_REACTIVATE_MY_CARD_WITHOUT_ADMIN {
            get {
                return ResourceManager.GetString("COMFIRM_CAN_NOT_REACTIVATE_MY_CARD_WITHOUT_ADMIN", resourceCulture);
            }
        }
        
        public static string COMFIRM_CLOSED_CARD {
            get {
                return ResourceManager.GetString("COMFIRM_CLOSED_CARD", resourceCulture);
            }
        }
        
        public static string COMFIRM_REACTIVATE_CARD {
            get {
                return ResourceManager.GetString("COMFIRM_REACTIVATE_CARD", resourceCulture);
            }
        }
        
        public static string COMFIRM_REACTIVATE_CARD_INFO {
            get {
                return ResourceManager.GetString("COMFIRM_REACTIVATE_CARD_INFO", resourceCulture);
            }
        }
        
        public static string COMFIRM_REACTIVATE_CARD_MAIN {
            get {
                return ResourceManager.GetString("COMFIRM_REACTIVATE_CARD_MAIN", resourceCulture);
            }
        }
        
        public static string COMFIRM_REACTIVATE_MY_CARD {
            get {
                return ResourceManager.GetString("COMFIRM_REACTIVATE_MY_CARD", resourceCulture);
            }
        }
        
        public static string COMFIRM_SUSPEND_CARD {
            get {
                return ResourceManager.GetString("COMFIRM_SUSPEND_CARD", resourceCulture);
            }
        }
        
        public static string COMFIRM_SUSPEND_CARD_INFO {
            get {
                return ResourceManager.GetString("COMFIRM_SUSPEND_CARD_INFO", resourceCulture);
            }
        }
        
        public static string COMFIRM_SUSPEND_CARD_MAIN {
            get {
                return ResourceManager.GetString("COMFIRM_SUSPEND_CARD_MAIN", resourceCulture);
            }
        }
        
        public static string COMMON_TRANSLATION_NOT_UPDATABLE {
            get {
                return ResourceManager.GetString("COMMON_TRANSLATION_NOT_UPDATABLE", resourceCulture);
            }
        }
        
        public static string COMPANY {
            get {
                return ResourceManager.GetString("COMPANY", resourceCulture);
            }
        }
        
        public static string COMPANY_ACCOUNT_NUMBERS {
            get {
                return ResourceManager.GetString("COMPANY_ACCOUNT_NUMBERS", resourceCulture);
            }
        }
        
        public static string COMPANY_ACCOUNT_NUMBERS_CATEGORY_LABEL {
            get {
                return ResourceManager.GetString("COMPANY_ACCOUNT_NUMBERS_CATEGORY_LABEL", resourceCulture);
            }
        }
        
        public static string COMPANY_ACCOUNT_NUMBERS_PARAM {
            get {
                return ResourceManager.GetString("COMPANY_ACCOUNT_NUMBERS_PARAM", resourceCulture);
            }
        }
        
        public static string COMPANY_ACCOUNT_NUMBERS_PHYSICAL_FILE_STORE {
            get {
                return ResourceManager.GetString("COMPANY_ACCOUNT_NUMBERS_PHYSICAL_FILE_STORE", resourceCulture);
            }
        }
        
        public static string COMPANY_ACCOUNT_TO_BE_DEBITED {
            get {
                return ResourceManager.GetString("COMPANY_ACCOUNT_TO_BE_DEBITED", resourceCulture);
            }
        }
        
        public static string COMPANY_ACCOUNTING_EXPORT {
            get {
                return ResourceManager.GetString("COMPANY_ACCOUNTING_EXPORT", resourceCulture);
            }
        }
        
        public static string COMPANY_ACCOUNTING_EXPORT_CUSTOM_FILES {
            get {
                return ResourceManager.GetString("COMPANY_ACCOUNTING_EXPORT_CUSTOM_FILES", resourceCulture);
            }
        }
        
        public static string COMPANY_ACCOUNTING_EXPORT_MODEL_FILES {
            get {
                return ResourceManager.GetString("COMPANY_ACCOUNTING_EXPORT_MODEL_FILES", resourceCulture);
            }
        }
        
        public static string COMPANY_ACCOUNTING_EXPORT_PARAM {
            get {
                return ResourceManager.GetString("COMPANY_ACCOUNTING_EXPORT_PARAM", resourceCulture);
            }
        }
        
        public static string COMPANY_ACCOUNTING_EXPORT_PARAM_INFO {
            get {
                return ResourceManager.GetString("COMPANY_ACCOUNTING_EXPORT_PARAM_INFO", resourceCulture);
            }
        }
        
        public static string COMPANY_ACCOUNTING_EXPORT_PARAM_INFO_SUPPLIER_INVOICES {
            get {
                return ResourceManager.GetString("COMPANY_ACCOUNTING_EXPORT_PARAM_INFO_SUPPLIER_INVOICES", resourceCulture);
            }
        }
        
        public static string COMPANY_ACCOUNTING_INFO {
            get {
                return ResourceManager.GetString("COMPANY_ACCOUNTING_INFO", resourceCulture);
            }
        }
        
        public static string COMPANY_ACCOUNTING_PAYBACK {
            get {
                return ResourceManager.GetString("COMPANY_ACCOUNTING_PAYBACK", resourceCulture);
            }
        }
        
        public static string COMPANY_ACCOUNTING_PAYBACK_CREATE_ACCOUNTING_FILE {
            get {
                return ResourceManager.GetString("COMPANY_ACCOUNTING_PAYBACK_CREATE_ACCOUNTING_FILE", resourceCulture);
            }
        }
        
        public static string COMPANY_ACCOUNTING_PAYBACK_CREATE_TRANSFERT_FILE {
            get {
                return ResourceManager.GetString("COMPANY_ACCOUNTING_PAYBACK_CREATE_TRANSFERT_FILE", resourceCulture);
            }
        }
        
        public static string COMPANY_ACCOUNTING_PAYBACK_EXPORT_ONLY {
            get {
                return ResourceManager.GetString("COMPANY_ACCOUNTING_PAYBACK_EXPORT_ONLY", resourceCulture);
            }
        }
        
        public static string COMPANY_ACCOUNTING_PAYBACK_EXPORT_TRANSFERT {
            get {
                return ResourceManager.GetString("COMPANY_ACCOUNTING_PAYBACK_EXPORT_TRANSFERT", resourceCulture);
            }
        }
        
        public static string COMPANY_ACCOUNTING_PAYBACK_NONE {
            get {
                return ResourceManager.GetString("COMPANY_ACCOUNTING_PAYBACK_NONE", resourceCulture);
            }
        }
        
        public static string COMPANY_ACCOUNTING_PAYBACK_NONE_SUPPLIER_INVOICES {
            get {
                return ResourceManager.GetString("COMPANY_ACCOUNTING_PAYBACK_NONE_SUPPLIER_INVOICES", resourceCulture);
            }
        }
        
        public static string COMPANY_ACCOUNTING_PAYBACK_NOT_POSSIBLE {
            get {
                return ResourceManager.GetString("COMPANY_ACCOUNTING_PAYBACK_NOT_POSSIBLE", resourceCulture);
            }
        }
        
        public static string COMPANY_ACCOUNTING_PAYBACK_TRANSFERT_ONLY {
            get {
                return ResourceManager.GetString("COMPANY_ACCOUNTING_PAYBACK_TRANSFERT_ONLY", resourceCulture);
            }
        }
        
        public static string COMPANY_ACCOUNTNUMBER {
            get {
                return ResourceManager.GetString("COMPANY_ACCOUNTNUMBER", resourceCulture);
            }
        }
        
        public static string COMPANY_ADVANCES_PAYBACK_EXPORT_ONLY {
            get {
                return ResourceManager.GetString("COMPANY_ADVANCES_PAYBACK_EXPORT_ONLY", resourceCulture);
            }
        }
        
        public static string COMPANY_ADVANCES_PAYBACK_EXPORT_TRANSFER {
            get {
                return ResourceManager.GetString("COMPANY_ADVANCES_PAYBACK_EXPORT_TRANSFER", resourceCulture);
            }
        }
        
        public static string COMPANY_ADVANCES_PAYBACK_NONE {
            get {
                return ResourceManager.GetString("COMPANY_ADVANCES_PAYBACK_NONE", resourceCulture);
            }
        }
        
        public static string COMPANY_ADVANCES_PAYBACK_TRANSFER_ONLY {
            get {
                return ResourceManager.GetString("COMPANY_ADVANCES_PAYBACK_TRANSFER_ONLY", resourceCulture);
            }
        }
        
        public static string COMPANY_ADVANCES_SETTINGS_AUTO_ACCOUNTING_LABEL {
            get {
                return ResourceManager.GetString("COMPANY_ADVANCES_SETTINGS_AUTO_ACCOUNTING_LABEL", resourceCulture);
            }
        }
        
        public static string COMPANY_ADVANCES_SETTINGS_FILE_TO_GENERATE_LABEL {
            get {
                return ResourceManager.GetString("COMPANY_ADVANCES_SETTINGS_FILE_TO_GENERATE_LABEL", resourceCulture);
            }
        }
        
        public static string COMPANY_ADVANCES_SETTINGS_GROUP_LABEL {
            get {
                return ResourceManager.GetString("COMPANY_ADVANCES_SETTINGS_GROUP_LABEL", resourceCulture);
            }
        }
        
        public static string COMPANY_ALERTS_INFO {
            get {
                return ResourceManager.GetString("COMPANY_ALERTS_INFO", resourceCulture);
            }
        }
        
        public static string COMPANY_ALIAS_INVOICE_MAIL_ALIAS_ALREADY_TAKEN {
            get {
                return ResourceManager.GetString("COMPANY_ALIAS_INVOICE_MAIL_ALIAS_ALREADY_TAKEN", resourceCulture);
            }
        }
        
        public static string COMPANY_ALIAS_INVOICE_MAIL_ONLY_ALPHANUMERIC {
            get {
                return ResourceManager.GetString("COMPANY_ALIAS_INVOICE_MAIL_ONLY_ALPHANUMERIC", resourceCulture);
            }
        }
        
        public static string COMPANY_AUTOMATIC_ACCOUNTING_PAYBACK_EXPORT_TO_SEPA {
            get {
                return ResourceManager.GetString("COMPANY_AUTOMATIC_ACCOUNTING_PAYBACK_EXPORT_TO_SEPA", resourceCulture);
            }
        }
        
        public static string COMPANY_AUTOMATIC_ACCOUNTING_PAYBACK_SEPA_TO_EXPORT {
            get {
                return ResourceManager.GetString("COMPANY_AUTOMATIC_ACCOUNTING_PAYBACK_SEPA_TO_EXPORT", resourceCulture);
            }
        }
        
        public static string COMPANY_BANK_NOT_SET {
            get {
                return ResourceManager.GetString("COMPANY_BANK_NOT_SET", resourceCulture);
            }
        }
        
        public static string COMPANY_CAN_NOT_DELETE {
            get {
                return ResourceManager.GetString("COMPANY_CAN_NOT_DELETE", resourceCulture);
            }
        }

        public static string COMPANY_CAN_NOT_DELETE_V2 {
            get {
                return ResourceManager.GetString("COMPANY_CAN_NOT_DELETE_V2", resourceCulture);
            }
        }

        public static string COMPANY_CAPTION {
            get {
                return ResourceManager.GetString("COMPANY_CAPTION", resourceCulture);
            }
        }
        
        public static string COMPANY_CLIENT_FIRM {
            get {
                return ResourceManager.GetString("COMPANY_CLIENT_FIRM", resourceCulture);
            }
        }
        
        public static string COMPANY_CODE {
            get {
                return ResourceManager.GetString("COMPANY_CODE", resourceCulture);
            }
        }
        
        public static string COMPANY_CODE_HELP {
            get {
                return ResourceManager.GetString("COMPANY_CODE_HELP", resourceCulture);
            }
        }
        
        public static string COMPANY_COUNTER_PART_ACCOUNT {
            get {
                return ResourceManager.GetString("COMPANY_COUNTER_PART_ACCOUNT", resourceCulture);
            }
        }
        
        public static string COMPANY_COUNTER_PART_TIPS_HELP_1 {
            get {
                return ResourceManager.GetString("COMPANY_COUNTER_PART_TIPS_HELP_1", resourceCulture);
            }
        }
        
        public static string COMPANY_COUNTER_PART_TIPS_HELP_2 {
            get {
                return ResourceManager.GetString("COMPANY_COUNTER_PART_TIPS_HELP_2", resourceCulture);
            }
        }
        
        public static string COMPANY_COUNTER_PART_TIPS_HELP_3 {
            get {
                return ResourceManager.GetString("COMPANY_COUNTER_PART_TIPS_HELP_3", resourceCulture);
            }
        }
        
        public static string COMPANY_COUNTER_PART_TIPS_HELP_4 {
            get {
                return ResourceManager.GetString("COMPANY_COUNTER_PART_TIPS_HELP_4", resourceCulture);
            }
        }
        
        public static string COMPANY_COUNTER_PART_TIPS_HELP_5 {
            get {
                return ResourceManager.GetString("COMPANY_COUNTER_PART_TIPS_HELP_5", resourceCulture);
            }
        }
        
        public static string COMPANY_COUNTER_PART_TIPS_HELP_6 {
            get {
                return ResourceManager.GetString("COMPANY_COUNTER_PART_TIPS_HELP_6", resourceCulture);
            }
        }
        
        public static string COMPANY_COUNTRY {
            get {
                return ResourceManager.GetString("COMPANY_COUNTRY", resourceCulture);
            }
        }
        
        public static string COMPANY_CREATION {
            get {
                return ResourceManager.GetString("COMPANY_CREATION", resourceCulture);
            }
        }
        
        public static string COMPANY_CURRENCY {
            get {
                return ResourceManager.GetString("COMPANY_CURRENCY", resourceCulture);
            }
        }
        
        public static string COMPANY_CURRENCY_HELP {
            get {
                return ResourceManager.GetString("COMPANY_CURRENCY_HELP", resourceCulture);
            }
        }
        
        public static string COMPANY_CURRENCY_WARNING {
            get {
                return ResourceManager.GetString("COMPANY_CURRENCY_WARNING", resourceCulture);
            }
        }
        
        public static string COMPANY_DELAYFORSTATUSPAID {
            get {
                return ResourceManager.GetString("COMPANY_DELAYFORSTATUSPAID", resourceCulture);
            }
        }
        
        public static string COMPANY_DELAYFORSTATUSPAID_HELP {
            get {
                return ResourceManager.GetString("COMPANY_DELAYFORSTATUSPAID_HELP", resourceCulture);
            }
        }
        
        public static string COMPANY_DELETE_MESSAGE {
            get {
                return ResourceManager.GetString("COMPANY_DELETE_MESSAGE", resourceCulture);
            }
        }
        
        public static string COMPANY_EDIT_INFO_LINK {
            get {
                return ResourceManager.GetString("COMPANY_EDIT_INFO_LINK", resourceCulture);
            }
        }
        
        public static string COMPANY_EDIT_NO_LINKED_REPORT_TYPE {
            get {
                return ResourceManager.GetString("COMPANY_EDIT_NO_LINKED_REPORT_TYPE", resourceCulture);
            }
        }
        
        public static string COMPANY_EDIT_PREVENT_USER_CREATION_MAIL {
            get {
                return ResourceManager.GetString("COMPANY_EDIT_PREVENT_USER_CREATION_MAIL", resourceCulture);
            }
        }
        
        public static string COMPANY_ENTERPRISE_INFO {
            get {
                return ResourceManager.GetString("COMPANY_ENTERPRISE_INFO", resourceCulture);
            }
        }
        
        public static string COMPANY_ENTERPRISE_SUPPORT_INFO {
            get {
                return ResourceManager.GetString("COMPANY_ENTERPRISE_SUPPORT_INFO", resourceCulture);
            }
        }
        
        public static string COMPANY_GENERAL_INFO {
            get {
                return ResourceManager.GetString("COMPANY_GENERAL_INFO", resourceCulture);
            }
        }
        
        public static string COMPANY_HIERARCHY {
            get {
                return ResourceManager.GetString("COMPANY_HIERARCHY", resourceCulture);
            }
        }
        
        public static string COMPANY_HIERARCHY_ERROR_DUPLICATE {
            get {
                return ResourceManager.GetString("COMPANY_HIERARCHY_ERROR_DUPLICATE", resourceCulture);
            }
        }
        
        public static string COMPANY_HIERARCHY_LEVEL {
            get {
                return ResourceManager.GetString("COMPANY_HIERARCHY_LEVEL", resourceCulture);
            }
        }
        
        public static string COMPANY_IS_EXPERT_COMPTABLE_CLIENT {
            get {
                return ResourceManager.GetString("COMPANY_IS_EXPERT_COMPTABLE_CLIENT", resourceCulture);
            }
        }
        
        public static string COMPANY_IS_EXPERT_COMPTABLE_CLIENT_HELP {
            get {
                return ResourceManager.GetString("COMPANY_IS_EXPERT_COMPTABLE_CLIENT_HELP", resourceCulture);
            }
        }
        
        public static string COMPANY_MAIL_INVOICE_IMPORT {
            get {
                return ResourceManager.GetString("COMPANY_MAIL_INVOICE_IMPORT", resourceCulture);
            }
        }
        
        public static string COMPANY_MAIL_INVOICE_IMPORT_HINT {
            get {
                return ResourceManager.GetString("COMPANY_MAIL_INVOICE_IMPORT_HINT", resourceCulture);
            }
        }
        
        public static string COMPANY_MAIL_INVOICE_IMPORT_SMALL {
            get {
                return ResourceManager.GetString("COMPANY_MAIL_INVOICE_IMPORT_SMALL", resourceCulture);
            }
        }
        
        public static string COMPANY_MILEAGE_REBILLABLE_PRICE_METHOD {
            get {
                return ResourceManager.GetString("COMPANY_MILEAGE_REBILLABLE_PRICE_METHOD", resourceCulture);
            }
        }
        
        public static string COMPANY_MILEAGE_REBILLABLE_PRICE_METHOD_HELP {
            get {
                return ResourceManager.GetString("COMPANY_MILEAGE_REBILLABLE_PRICE_METHOD_HELP", resourceCulture);
            }
        }
        
        public static string COMPANY_MODIFY_SMART_EMAIL_SUPPORT_MODAL_MESSAGE {
            get {
                return ResourceManager.GetString("COMPANY_MODIFY_SMART_EMAIL_SUPPORT_MODAL_MESSAGE", resourceCulture);
            }
        }
        
        public static string COMPANY_MODIFY_SMART_EMAIL_SUPPORT_SUBJECT {
            get {
                return ResourceManager.GetString("COMPANY_MODIFY_SMART_EMAIL_SUPPORT_SUBJECT", resourceCulture);
            }
        }
        
        public static string COMPANY_NEW {
            get {
                return ResourceManager.GetString("COMPANY_NEW", resourceCulture);
            }
        }
        
        public static string COMPANY_OCR_ADD_TERM {
            get {
                return ResourceManager.GetString("COMPANY_OCR_ADD_TERM", resourceCulture);
            }
        }
        
        public static string COMPANY_OCR_DELETE_MESSAGE {
            get {
                return ResourceManager.GetString("COMPANY_OCR_DELETE_MESSAGE", resourceCulture);
            }
        }
        
        public static string COMPANY_OCR_INFO {
            get {
                return ResourceManager.GetString("COMPANY_OCR_INFO", resourceCulture);
            }
        }
        
        public static string COMPANY_OCR_REGISTRATION_NUMBER {
            get {
                return ResourceManager.GetString("COMPANY_OCR_REGISTRATION_NUMBER", resourceCulture);
            }
        }
        
        public static string COMPANY_OCR_TERM {
            get {
                return ResourceManager.GetString("COMPANY_OCR_TERM", resourceCulture);
            }
        }
        
        public static string COMPANY_OCR_TERM_ALREADY_EXIST {
            get {
                return ResourceManager.GetString("COMPANY_OCR_TERM_ALREADY_EXIST", resourceCulture);
            }
        }
        
        public static string COMPANY_OCR_TERM_PLACEHOLDER {
            get {
                return ResourceManager.GetString("COMPANY_OCR_TERM_PLACEHOLDER", resourceCulture);
            }
        }
        
        public static string COMPANY_OCR_TERM_TO_IGNORE {
            get {
                return ResourceManager.GetString("COMPANY_OCR_TERM_TO_IGNORE", resourceCulture);
            }
        }
        
        public static string COMPANY_OCR_TERMS_TO_IGNORE {
            get {
                return ResourceManager.GetString("COMPANY_OCR_TERMS_TO_IGNORE", resourceCulture);
            }
        }
        
        public static string COMPANY_OCR_TERMS_TO_IGNORE_HINT {
            get {
                return ResourceManager.GetString("COMPANY_OCR_TERMS_TO_IGNORE_HINT", resourceCulture);
            }
        }
        
        public static string COMPANY_OTHER_PARAMETERS_INFO {
            get {
                return ResourceManager.GetString("COMPANY_OTHER_PARAMETERS_INFO", resourceCulture);
            }
        }
        
        public static string COMPANY_PROPAYMENTISREIMBURSABLE {
            get {
                return ResourceManager.GetString("COMPANY_PROPAYMENTISREIMBURSABLE", resourceCulture);
            }
        }
        
        public static string COMPANY_PURCHASE_REQUEST_IMPORT_TEMPLATE_TO_USE {
            get {
                return ResourceManager.GetString("COMPANY_PURCHASE_REQUEST_IMPORT_TEMPLATE_TO_USE", resourceCulture);
            }
        }
        
        public static string COMPANY_PURCHASE_REQUEST_IMPORT_TEMPLATE_TO_USE_HINT {
            get {
                return ResourceManager.GetString("COMPANY_PURCHASE_REQUEST_IMPORT_TEMPLATE_TO_USE_HINT", resourceCulture);
            }
        }
        
        public static string COMPANY_RATE_PER_CLIENT_HELP {
            get {
                return ResourceManager.GetString("COMPANY_RATE_PER_CLIENT_HELP", resourceCulture);
            }
        }
        
        public static string COMPANY_RATE_SAME_THAN_EMPLOYEE_REIMBUSED_RATE {
            get {
                return ResourceManager.GetString("COMPANY_RATE_SAME_THAN_EMPLOYEE_REIMBUSED_RATE", resourceCulture);
            }
        }
        
        public static string COMPANY_SAVE_ERROR_SEPA_FILENAME {
            get {
                return ResourceManager.GetString("COMPANY_SAVE_ERROR_SEPA_FILENAME", resourceCulture);
            }
        }
        
        public static string COMPANY_SAVE_ERROR_SEPA_FILENAME_ADVANCES {
            get {
                return ResourceManager.GetString("COMPANY_SAVE_ERROR_SEPA_FILENAME_ADVANCES", resourceCulture);
            }
        }
        
        public static string COMPANY_SMART_EMAIL_TEMPLATE_TO_USE {
            get {
                return ResourceManager.GetString("COMPANY_SMART_EMAIL_TEMPLATE_TO_USE", resourceCulture);
            }
        }
        
        public static string COMPANY_SMART_EMAIL_TEMPLATE_TO_USE_HINT {
            get {
                return ResourceManager.GetString("COMPANY_SMART_EMAIL_TEMPLATE_TO_USE_HINT", resourceCulture);
            }
        }
        
        public static string COMPANY_STRUCTURE_DELETE {
            get {
                return ResourceManager.GetString("COMPANY_STRUCTURE_DELETE", resourceCulture);
            }
        }
        
        public static string COMPANY_STRUCTURE_DELETE_ERROR_CONTAINS_USER {
            get {
                return ResourceManager.GetString("COMPANY_STRUCTURE_DELETE_ERROR_CONTAINS_USER", resourceCulture);
            }
        }
        
        public static string COMPANY_STRUCTURE_DELETE_MESSAGE {
            get {
                return ResourceManager.GetString("COMPANY_STRUCTURE_DELETE_MESSAGE", resourceCulture);
            }
        }
        
        public static string COMPANY_STRUCTURE_DELETE_TOP {
            get {
                return ResourceManager.GetString("COMPANY_STRUCTURE_DELETE_TOP", resourceCulture);
            }
        }
        
        public static string COMPANY_STRUCTURE_HINT {
            get {
                return ResourceManager.GetString("COMPANY_STRUCTURE_HINT", resourceCulture);
            }
        }
        
        public static string COMPANY_STRUCTURE_INFO {
            get {
                return ResourceManager.GetString("COMPANY_STRUCTURE_INFO", resourceCulture);
            }
        }
        
        public static string COMPANY_SUPPLEMENTARY_INFO {
            get {
                return ResourceManager.GetString("COMPANY_SUPPLEMENTARY_INFO", resourceCulture);
            }
        }
        
        public static string COMPANY_SWIFTORBIC {
            get {
                return ResourceManager.GetString("COMPANY_SWIFTORBIC", resourceCulture);
            }
        }
        
        public static string COMPANY_TAX_PAYER_IDENTIFICATION {
            get {
                return ResourceManager.GetString("COMPANY_TAX_PAYER_IDENTIFICATION", resourceCulture);
            }
        }
        
        public static string COMPANY_TAX_PAYER_IDENTIFICATION_MISSING {
            get {
                return ResourceManager.GetString("COMPANY_TAX_PAYER_IDENTIFICATION_MISSING", resourceCulture);
            }
        }
        
        public static string COMPANY_TAX_PAYER_MISSING {
            get {
                return ResourceManager.GetString("COMPANY_TAX_PAYER_MISSING", resourceCulture);
            }
        }
        
        public static string COMPANY_TITLE_EDIT {
            get {
                return ResourceManager.GetString("COMPANY_TITLE_EDIT", resourceCulture);
            }
        }
        
        public static string COMPANY_TITLE_LIST {
            get {
                return ResourceManager.GetString("COMPANY_TITLE_LIST", resourceCulture);
            }
        }
        
        public static string COMPANY_TOLERANCEBEFOREACCOUNTINGPROCESS {
            get {
                return ResourceManager.GetString("COMPANY_TOLERANCEBEFOREACCOUNTINGPROCESS", resourceCulture);
            }
        }
        
        public static string COMPANY_TOLERANCEBEFOREACCOUNTINGPROCESS_HELP {
            get {
                return ResourceManager.GetString("COMPANY_TOLERANCEBEFOREACCOUNTINGPROCESS_HELP", resourceCulture);
            }
        }
        
        public static string COMPANY_UPDATE_ALIAS_MODAL_LABEL {
            get {
                return ResourceManager.GetString("COMPANY_UPDATE_ALIAS_MODAL_LABEL", resourceCulture);
            }
        }
        
        public static string COMPANY_USED_IN_MODULE_REPORT_TYPE_WARNING {
            get {
                return ResourceManager.GetString("COMPANY_USED_IN_MODULE_REPORT_TYPE_WARNING", resourceCulture);
            }
        }
        
        public static string COMPANY_USER_CAN_SET_BANKINFO {
            get {
                return ResourceManager.GetString("COMPANY_USER_CAN_SET_BANKINFO", resourceCulture);
            }
        }
        
        public static string COMPANY_USER_CAN_SET_BANKINFO_HINT {
            get {
                return ResourceManager.GetString("COMPANY_USER_CAN_SET_BANKINFO_HINT", resourceCulture);
            }
        }
        
        public static string COMPANY_USERSCANCHANGEPROREIMBURSABLE {
            get {
                return ResourceManager.GetString("COMPANY_USERSCANCHANGEPROREIMBURSABLE", resourceCulture);
            }
        }
        
        public static string COMPANY_WITH_AUTOACCOUNTING {
            get {
                return ResourceManager.GetString("COMPANY_WITH_AUTOACCOUNTING", resourceCulture);
            }
        }
        
        public static string COMPANY_WITHOUT_AUTOACCOUNTING {
            get {
                return ResourceManager.GetString("COMPANY_WITHOUT_AUTOACCOUNTING", resourceCulture);
            }
        }
        
        public static string COMPARISON_OPTIONS {
            get {
                return ResourceManager.GetString("COMPARISON_OPTIONS", resourceCulture);
            }
        }
        
        public static string COMPLETE_RULES_BELOW {
            get {
                return ResourceManager.GetString("COMPLETE_RULES_BELOW", resourceCulture);
            }
        }
        
        public static string CONFIDENCE_INDEX_SHORT {
            get {
                return ResourceManager.GetString("CONFIDENCE_INDEX_SHORT", resourceCulture);
            }
        }
        
        public static string CONFIDENCE_INDEX_SHORT_HINT {
            get {
                return ResourceManager.GetString("CONFIDENCE_INDEX_SHORT_HINT", resourceCulture);
            }
        }
        
        public static string CONFIGURATION {
            get {
                return ResourceManager.GetString("CONFIGURATION", resourceCulture);
            }
        }
        
        public static string CONFIGURATION_CORRESPONDS_TO_DEFAULT_OBSARIO_IMPORT_FILE {
            get {
                return ResourceManager.GetString("CONFIGURATION_CORRESPONDS_TO_DEFAULT_OBSARIO_IMPORT_FILE", resourceCulture);
            }
        }
        
        public static string CONFIGURE_VEHICLE_PARAMS {
            get {
                return ResourceManager.GetString("CONFIGURE_VEHICLE_PARAMS", resourceCulture);
            }
        }
        
        public static string CONFIRM {
            get {
                return ResourceManager.GetString("CONFIRM", resourceCulture);
            }
        }
        
        public static string CONFIRM_CARD_ACTIVATE_MESSAGE {
            get {
                return ResourceManager.GetString("CONFIRM_CARD_ACTIVATE_MESSAGE", resourceCulture);
            }
        }
        
        public static string CONFIRM_DELETE_SUPPLIER_LOGO {
            get {
                return ResourceManager.GetString("CONFIRM_DELETE_SUPPLIER_LOGO", resourceCulture);
            }
        }
        
        public static string CONFIRM_UNLINK_PURCHASE_REQUEST {
            get {
                return ResourceManager.GetString("CONFIRM_UNLINK_PURCHASE_REQUEST", resourceCulture);
            }
        }
        
        public static string CONNECT_AS_ACTIVATED {
            get {
                return ResourceManager.GetString("CONNECT_AS_ACTIVATED", resourceCulture);
            }
        }
        
        public static string CONNECT_ME {
            get {
                return ResourceManager.GetString("CONNECT_ME", resourceCulture);
            }
        }
        
        public static string CONNECTION_ID {
            get {
                return ResourceManager.GetString("CONNECTION_ID", resourceCulture);
            }
        }
        
        public static string CONNECTION_ISSUE {
            get {
                return ResourceManager.GetString("CONNECTION_ISSUE", resourceCulture);
            }
        }
        
        public static string CONNECTION_TEST {
            get {
                return ResourceManager.GetString("CONNECTION_TEST", resourceCulture);
            }
        }
        
        public static string CONNECTION_TEST_CHECK_PARAMS {
            get {
                return ResourceManager.GetString("CONNECTION_TEST_CHECK_PARAMS", resourceCulture);
            }
        }
    }
}
