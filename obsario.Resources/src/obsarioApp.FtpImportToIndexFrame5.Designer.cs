#pragma warning disable 1591

namespace obsario.Resources {
    
    public partial class obsarioApp {
        
        public static string FTP_IMPORT_ATTACHMENTS_DELETED {
            get {
                return ResourceManager.GetString("FTP_IMPORT_ATTACHMENTS_DELETED", resourceCulture);
            }
        }
        
        public static string FTP_IMPORT_TOGGLE_ACTIVATION {
            get {
                return ResourceManager.GetString("FTP_IMPORT_TOGGLE_ACTIVATION", resourceCulture);
            }
        }
        
        public static string FTP_ROOT_FOLDER {
            get {
                return ResourceManager.GetString("FTP_ROOT_FOLDER", resourceCulture);
            }
        }
        
        public static string FTP_UNZIP_FILE {
            get {
                return ResourceManager.GetString("FTP_UNZIP_FILE", resourceCulture);
            }
        }
        
        public static string FUEL_ELECTRIC {
            get {
                return ResourceManager.GetString("FUEL_ELECTRIC", resourceCulture);
            }
        }
        
        public static string FUEL_ESSENCE {
            get {
                return ResourceManager.GetString("FUEL_ESSENCE", resourceCulture);
            }
        }
        
        public static string FUEL_GASOL {
            get {
                return ResourceManager.GetString("FUEL_GASOL", resourceCulture);
            }
        }
        
        public static string FUEL_GNV {
            get {
                return ResourceManager.GetString("FUEL_GNV", resourceCulture);
            }
        }
        
        public static string FUEL_GPL {
            get {
                return ResourceManager.GetString("FUEL_GPL", resourceCulture);
            }
        }
        
        public static string FUEL_HYBRID {
            get {
                return ResourceManager.GetString("FUEL_HYBRID", resourceCulture);
            }
        }
        
        public static string FUEL_HYDROGEN {
            get {
                return ResourceManager.GetString("FUEL_HYDROGEN", resourceCulture);
            }
        }
        
        public static string FUTURE {
            get {
                return ResourceManager.GetString("FUTURE", resourceCulture);
            }
        }
        
        public static string GALLON {
            get {
                return ResourceManager.GetString("GALLON", resourceCulture);
            }
        }
        
        public static string GALLON_SHORT {
            get {
                return ResourceManager.GetString("GALLON_SHORT", resourceCulture);
            }
        }
        
        public static string GENERAL_MENUS {
            get {
                return ResourceManager.GetString("GENERAL_MENUS", resourceCulture);
            }
        }
        
        public static string GENERAL_SETTINGS {
            get {
                return ResourceManager.GetString("GENERAL_SETTINGS", resourceCulture);
            }
        }
        
        public static string GENERATE_CAMT053_BANK_STATEMENT {
            get {
                return ResourceManager.GetString("GENERATE_CAMT053_BANK_STATEMENT", resourceCulture);
            }
        }
        
        public static string GENERATE_CFONB120_BANK_STATEMENT {
            get {
                return ResourceManager.GetString("GENERATE_CFONB120_BANK_STATEMENT", resourceCulture);
            }
        }
        
        public static string GENERATE_REPORT {
            get {
                return ResourceManager.GetString("GENERATE_REPORT", resourceCulture);
            }
        }
        
        public static string GENERATED_MAIL_YOU_CANT_CHANGE_PWD {
            get {
                return ResourceManager.GetString("GENERATED_MAIL_YOU_CANT_CHANGE_PWD", resourceCulture);
            }
        }
        
        public static string GENERATING_SUCCESS {
            get {
                return ResourceManager.GetString("GENERATING_SUCCESS", resourceCulture);
            }
        }
        
        public static string GENERIC_PWD_CREATE_NEW_USER {
            get {
                return ResourceManager.GetString("GENERIC_PWD_CREATE_NEW_USER", resourceCulture);
            }
        }
        
        public static string GENERIC_PWD_REDEFINE_NEXT_CO {
            get {
                return ResourceManager.GetString("GENERIC_PWD_REDEFINE_NEXT_CO", resourceCulture);
            }
        }
        
        public static string GET_HELP {
            get {
                return ResourceManager.GetString("GET_HELP", resourceCulture);
            }
        }
        
        public static string GET_TAX_PAYER_IDENTIFICATION_NUMBER {
            get {
                return ResourceManager.GetString("GET_TAX_PAYER_IDENTIFICATION_NUMBER", resourceCulture);
            }
        }
        
        public static string GMAPS_NOT_SUPPORTED {
            get {
                return ResourceManager.GetString("GMAPS_NOT_SUPPORTED", resourceCulture);
            }
        }
        
        public static string GRANTINGS {
            get {
                return ResourceManager.GetString("GRANTINGS", resourceCulture);
            }
        }
        
        public static string GRANTINGS_ERROR_LAST_ONE {
            get {
                return ResourceManager.GetString("GRANTINGS_ERROR_LAST_ONE", resourceCulture);
            }
        }
        
        public static string GRANTINGS_ERROR_LAST_ONE_V2 {
            get {
                return ResourceManager.GetString("GRANTINGS_ERROR_LAST_ONE_V2", resourceCulture);
            }
        }
        
        public static string GRANTINGS_SEARCH_PLACEHOLDER {
            get {
                return ResourceManager.GetString("GRANTINGS_SEARCH_PLACEHOLDER", resourceCulture);
            }
        }
        
        public static string GREY_LABEL {
            get {
                return ResourceManager.GetString("GREY_LABEL", resourceCulture);
            }
        }
        
        public static string GUEST_FIRSTNAME {
            get {
                return ResourceManager.GetString("GUEST_FIRSTNAME", resourceCulture);
            }
        }
        
        public static string GUEST_LASTNAME {
            get {
                return ResourceManager.GetString("GUEST_LASTNAME", resourceCulture);
            }
        }
        
        public static string GUESTS {
            get {
                return ResourceManager.GetString("GUESTS", resourceCulture);
            }
        }
        
        public static string HALF_YEAR {
            get {
                return ResourceManager.GetString("HALF_YEAR", resourceCulture);
            }
        }
        
        public static string HANDLE_MULTI_MODEL {
            get {
                return ResourceManager.GetString("HANDLE_MULTI_MODEL", resourceCulture);
            }
        }
        
        public static string HANDLE_MULTI_MODEL_HINT {
            get {
                return ResourceManager.GetString("HANDLE_MULTI_MODEL_HINT", resourceCulture);
            }
        }
        
        public static string HAS_BEEN_DUE_FOR_MORE_THAN {
            get {
                return ResourceManager.GetString("HAS_BEEN_DUE_FOR_MORE_THAN", resourceCulture);
            }
        }
        
        public static string HAS_BEEN_DUE_IN_LESS_THAN {
            get {
                return ResourceManager.GetString("HAS_BEEN_DUE_IN_LESS_THAN", resourceCulture);
            }
        }
        
        public static string HEADER_INFORMATION_DISPLAY_HINT {
            get {
                return ResourceManager.GetString("HEADER_INFORMATION_DISPLAY_HINT", resourceCulture);
            }
        }
        
        public static string HEADER_INFORMATION_DISPLAY_LABEL {
            get {
                return ResourceManager.GetString("HEADER_INFORMATION_DISPLAY_LABEL", resourceCulture);
            }
        }
        
        public static string HEADER_INFORMATION_DOC_ERROR {
            get {
                return ResourceManager.GetString("HEADER_INFORMATION_DOC_ERROR", resourceCulture);
            }
        }
        
        public static string HEADER_INFORMATION_DOCUMENTATION_LABEL {
            get {
                return ResourceManager.GetString("HEADER_INFORMATION_DOCUMENTATION_LABEL", resourceCulture);
            }
        }
        
        public static string HEADER_INFORMATION_LABEL {
            get {
                return ResourceManager.GetString("HEADER_INFORMATION_LABEL", resourceCulture);
            }
        }
        
        public static string HEADER_INFORMATION_TITLE_LABEL {
            get {
                return ResourceManager.GetString("HEADER_INFORMATION_TITLE_LABEL", resourceCulture);
            }
        }
        
        public static string HELP {
            get {
                return ResourceManager.GetString("HELP", resourceCulture);
            }
        }
        
        public static string HELP_REFRESH_HOMEWORK_DISTANCE {
            get {
                return ResourceManager.GetString("HELP_REFRESH_HOMEWORK_DISTANCE", resourceCulture);
            }
        }
        
        public static string HIDDEN {
            get {
                return ResourceManager.GetString("HIDDEN", resourceCulture);
            }
        }
        
        public static string HIDDEN_AXE_MASS_SPREAD_SETTINGS {
            get {
                return ResourceManager.GetString("HIDDEN_AXE_MASS_SPREAD_SETTINGS", resourceCulture);
            }
        }
        
        public static string HIDDEN_AXE_VISIBLE_WITH_RIGHTS {
            get {
                return ResourceManager.GetString("HIDDEN_AXE_VISIBLE_WITH_RIGHTS", resourceCulture);
            }
        }
        
        public static string HIDDEN_AXE_VISIBLE_WITH_RIGHTS_HINT {
            get {
                return ResourceManager.GetString("HIDDEN_AXE_VISIBLE_WITH_RIGHTS_HINT", resourceCulture);
            }
        }
        
        public static string HIDDEN_REPORTS_COMPANIES_WARNING {
            get {
                return ResourceManager.GetString("HIDDEN_REPORTS_COMPANIES_WARNING", resourceCulture);
            }
        }
        
        public static string HIDE_BTN_LABEL {
            get {
                return ResourceManager.GetString("HIDE_BTN_LABEL", resourceCulture);
            }
        }
        
        public static string HIDE_CARD_NUMBER {
            get {
                return ResourceManager.GetString("HIDE_CARD_NUMBER", resourceCulture);
            }
        }
        
        public static string HIDE_UPCOMING_STAGES {
            get {
                return ResourceManager.GetString("HIDE_UPCOMING_STAGES", resourceCulture);
            }
        }
        
        public static string HIERARCHY_LEVEL_1 {
            get {
                return ResourceManager.GetString("HIERARCHY_LEVEL_1", resourceCulture);
            }
        }
        
        public static string HIERARCHY_LEVEL_2 {
            get {
                return ResourceManager.GetString("HIERARCHY_LEVEL_2", resourceCulture);
            }
        }
        
        public static string HIERARCHY_LEVEL_3 {
            get {
                return ResourceManager.GetString("HIERARCHY_LEVEL_3", resourceCulture);
            }
        }
        
        public static string HIERARCHY_LEVEL_4 {
            get {
                return ResourceManager.GetString("HIERARCHY_LEVEL_4", resourceCulture);
            }
        }
        
        public static string HIERARCHY_LEVEL_5 {
            get {
                return ResourceManager.GetString("HIERARCHY_LEVEL_5", resourceCulture);
            }
        }
        
        public static string HIERARCHY_LEVEL_6 {
            get {
                return ResourceManager.GetString("HIERARCHY_LEVEL_6", resourceCulture);
            }
        }
        
        public static string HIERARCHY_LEVEL_7 {
            get {
                return ResourceManager.GetString("HIERARCHY_LEVEL_7", resourceCulture);
            }
        }
        
        public static string HISTORY {
            get {
                return ResourceManager.GetString("HISTORY", resourceCulture);
            }
        }
        
        public static string HOTEL_CHECK_IN_DATE {
            get {
                return ResourceManager.GetString("HOTEL_CHECK_IN_DATE", resourceCulture);
            }
        }
        
        public static string HOUR {
            get {
                return ResourceManager.GetString("HOUR", resourceCulture);
            }
        }
        
        public static string HOUR_RESTRICTION {
            get {
                return ResourceManager.GetString("HOUR_RESTRICTION", resourceCulture);
            }
        }
        
        public static string HOURS {
            get {
                return ResourceManager.GetString("HOURS", resourceCulture);
            }
        }
        
        public static string ICON {
            get {
                return ResourceManager.GetString("ICON", resourceCulture);
            }
        }
        
        public static string ICON_BACKGROUND_COLOR {
            get {
                return ResourceManager.GetString("ICON_BACKGROUND_COLOR", resourceCulture);
            }
        }
        
        public static string ICON_TEXT_COLOR {
            get {
                return ResourceManager.GetString("ICON_TEXT_COLOR", resourceCulture);
            }
        }
        
        public static string IDENTIFIER_COPIED {
            get {
                return ResourceManager.GetString("IDENTIFIER_COPIED", resourceCulture);
            }
        }
        
        public static string IF {
            get {
                return ResourceManager.GetString("IF", resourceCulture);
            }
        }
        
        public static string IF_CURRENT_DATE {
            get {
                return ResourceManager.GetString("IF_CURRENT_DATE", resourceCulture);
            }
        }
        
        public static string IF_NEGATIVE_AMOUNT_THEN_EXPORT {
            get {
                return ResourceManager.GetString("IF_NEGATIVE_AMOUNT_THEN_EXPORT", resourceCulture);
            }
        }
        
        public static string IF_POSITIVE_AMOUNT_THEN_EXPORT {
            get {
                return ResourceManager.GetString("IF_POSITIVE_AMOUNT_THEN_EXPORT", resourceCulture);
            }
        }
        
        public static string IGNORED_ITEMS {
            get {
                return ResourceManager.GetString("IGNORED_ITEMS", resourceCulture);
            }
        }
        
        public static string IMAGE_FORMAT_INVALID {
            get {
                return ResourceManager.GetString("IMAGE_FORMAT_INVALID", resourceCulture);
            }
        }
        
        public static string IMPORT {
            get {
                return ResourceManager.GetString("IMPORT", resourceCulture);
            }
        }
        
        public static string IMPORT_ACKNOWLEDGEMENT_EMPTY_PREVIEW_MESSAGE {
            get {
                return ResourceManager.GetString("IMPORT_ACKNOWLEDGEMENT_EMPTY_PREVIEW_MESSAGE", resourceCulture);
            }
        }
        
        public static string IMPORT_ACKNOWLEDGEMENT_EXCLUDED_DOMAINS {
            get {
                return ResourceManager.GetString("IMPORT_ACKNOWLEDGEMENT_EXCLUDED_DOMAINS", resourceCulture);
            }
        }
        
        public static string IMPORT_ACKNOWLEDGEMENT_EXCLUDED_DOMAINS_HELP_PART1 {
            get {
                return ResourceManager.GetString("IMPORT_ACKNOWLEDGEMENT_EXCLUDED_DOMAINS_HELP_PART1", resourceCulture);
            }
        }
        
        public static string IMPORT_ACKNOWLEDGEMENT_EXCLUDED_DOMAINS_HELP_PART2 {
            get {
                return ResourceManager.GetString("IMPORT_ACKNOWLEDGEMENT_EXCLUDED_DOMAINS_HELP_PART2", resourceCulture);
            }
        }
        
        public static string IMPORT_ACKNOWLEDGEMENT_MAIL_BODY {
            get {
                return ResourceManager.GetString("IMPORT_ACKNOWLEDGEMENT_MAIL_BODY", resourceCulture);
            }
        }
        
        public static string IMPORT_ACKNOWLEDGEMENT_PREVIEW {
            get {
                return ResourceManager.GetString("IMPORT_ACKNOWLEDGEMENT_PREVIEW", resourceCulture);
            }
        }
        
        public static string IMPORT_ACKNOWLEDGEMENT_PREVIEW_ERROR {
            get {
                return ResourceManager.GetString("IMPORT_ACKNOWLEDGEMENT_PREVIEW_ERROR", resourceCulture);
            }
        }
        
        public static string IMPORT_ACKNOWLEDGEMENT_PREVIEW_MESSAGE {
            get {
                return ResourceManager.GetString("IMPORT_ACKNOWLEDGEMENT_PREVIEW_MESSAGE", resourceCulture);
            }
        }
        
        public static string IMPORT_ACKNOWLEDGEMENT_RECIPIENTS {
            get {
                return ResourceManager.GetString("IMPORT_ACKNOWLEDGEMENT_RECIPIENTS", resourceCulture);
            }
        }
        
        public static string IMPORT_ACKNOWLEDGEMENT_RECIPIENTS_ALL_INVOICE_CREATORS {
            get {
                return ResourceManager.GetString("IMPORT_ACKNOWLEDGEMENT_RECIPIENTS_ALL_INVOICE_CREATORS", resourceCulture);
            }
        }
        
        public static string IMPORT_ACKNOWLEDGEMENT_RECIPIENTS_CUSTOM_LIST {
            get {
                return ResourceManager.GetString("IMPORT_ACKNOWLEDGEMENT_RECIPIENTS_CUSTOM_LIST", resourceCulture);
            }
        }
        
        public static string IMPORT_AXE_ERROR {
            get {
                return ResourceManager.GetString("IMPORT_AXE_ERROR", resourceCulture);
            }
        }
        
        public static string IMPORT_BUDGET_NEGATIVE_AMOUNT {
            get {
                return ResourceManager.GetString("IMPORT_BUDGET_NEGATIVE_AMOUNT", resourceCulture);
            }
        }
        
        public static string IMPORT_COLUMN_COUNT_BANK_CONNECTION {
            get {
                return ResourceManager.GetString("IMPORT_COLUMN_COUNT_BANK_CONNECTION", resourceCulture);
            }
        }
        
        public static string IMPORT_CONNECTOR_DEFAULT_USER {
            get {
                return ResourceManager.GetString("IMPORT_CONNECTOR_DEFAULT_USER", resourceCulture);
            }
        }
        
        public static string IMPORT_CONNECTOR_DEFAULT_USER_HINT {
            get {
                return ResourceManager.GetString("IMPORT_CONNECTOR_DEFAULT_USER_HINT", resourceCulture);
            }
        }
        
        public static string IMPORT_CONNECTOR_USER_NOT_FOUND_BEHAVIOUR {
            get {
                return ResourceManager.GetString("IMPORT_CONNECTOR_USER_NOT_FOUND_BEHAVIOUR", resourceCulture);
            }
        }
        
        public static string IMPORT_CONNECTOR_USER_NOT_FOUND_BEHAVIOUR_HINT {
            get {
                return ResourceManager.GetString("IMPORT_CONNECTOR_USER_NOT_FOUND_BEHAVIOUR_HINT", resourceCulture);
            }
        }
        
        public static string IMPORT_FILE_SIZE_LIMIT_DELAYED_EXCEED {
            get {
                return ResourceManager.GetString("IMPORT_FILE_SIZE_LIMIT_DELAYED_EXCEED", resourceCulture);
            }
        }
        
        public static string IMPORT_FILE_SIZE_LIMIT_EXCEED {
            get {
                return ResourceManager.GetString("IMPORT_FILE_SIZE_LIMIT_EXCEED", resourceCulture);
            }
        }
        
        public static string IMPORT_MODEL {
            get {
                return ResourceManager.GetString("IMPORT_MODEL", resourceCulture);
            }
        }
        
        public static string IMPORT_MODEL_BANK_CONNECTION_FOR_GET_COLUMN_NAME {
            get {
                return ResourceManager.GetString("IMPORT_MODEL_BANK_CONNECTION_FOR_GET_COLUMN_NAME", resourceCulture);
            }
        }
        
        public static string IMPORT_ONCE_PAID {
            get {
                return ResourceManager.GetString("IMPORT_ONCE_PAID", resourceCulture);
            }
        }
        
        public static string IMPORT_ONCE_PAID_HINT_TRAVEL_PERK {
            get {
                return ResourceManager.GetString("IMPORT_ONCE_PAID_HINT_TRAVEL_PERK", resourceCulture);
            }
        }
        
        public static string IMPORT_TRANSACTION_COLUMN_AMOUNT_COMPANY_CURRENCY_DEFAULT_VALUE {
            get {
                return ResourceManager.GetString("IMPORT_TRANSACTION_COLUMN_AMOUNT_COMPANY_CURRENCY_DEFAULT_VALUE", resourceCulture);
            }
        }
        
        public static string IMPORT_TRANSACTION_COLUMN_AMOUNT_COMPANY_CURRENCY_LABEL {
            get {
                return ResourceManager.GetString("IMPORT_TRANSACTION_COLUMN_AMOUNT_COMPANY_CURRENCY_LABEL", resourceCulture);
            }
        }
        
        public static string IMPORT_TRANSACTION_COLUMN_AMOUNT_DEFAULT_VALUE {
            get {
                return ResourceManager.GetString("IMPORT_TRANSACTION_COLUMN_AMOUNT_DEFAULT_VALUE", resourceCulture);
            }
        }
        
        public static string IMPORT_TRANSACTION_COLUMN_AMOUNT_LABEL {
            get {
                return ResourceManager.GetString("IMPORT_TRANSACTION_COLUMN_AMOUNT_LABEL", resourceCulture);
            }
        }
        
        public static string IMPORT_TRANSACTION_COLUMN_CARD_DEFAULT_VALUE {
            get {
                return ResourceManager.GetString("IMPORT_TRANSACTION_COLUMN_CARD_DEFAULT_VALUE", resourceCulture);
            }
        }
        
        public static string IMPORT_TRANSACTION_COLUMN_CARD_LABEL {
            get {
                return ResourceManager.GetString("IMPORT_TRANSACTION_COLUMN_CARD_LABEL", resourceCulture);
            }
        }
        
        public static string IMPORT_TRANSACTION_COLUMN_CARDHOLDER_DEFAULT_VALUE {
            get {
                return ResourceManager.GetString("IMPORT_TRANSACTION_COLUMN_CARDHOLDER_DEFAULT_VALUE", resourceCulture);
            }
        }
        
        public static string IMPORT_TRANSACTION_COLUMN_CATEGORY_CODE_DEFAULT_VALUE {
            get {
                return ResourceManager.GetString("IMPORT_TRANSACTION_COLUMN_CATEGORY_CODE_DEFAULT_VALUE", resourceCulture);
            }
        }
        
        public static string IMPORT_TRANSACTION_COLUMN_CATEGORY_CODE_LABEL {
            get {
                return ResourceManager.GetString("IMPORT_TRANSACTION_COLUMN_CATEGORY_CODE_LABEL", resourceCulture);
            }
        }
        
        public static string IMPORT_TRANSACTION_COLUMN_COMPANY_CURRENCY_DEFAULT_VALUE {
            get {
                return ResourceManager.GetString("IMPORT_TRANSACTION_COLUMN_COMPANY_CURRENCY_DEFAULT_VALUE", resourceCulture);
            }
        }
        
        public static string IMPORT_TRANSACTION_COLUMN_COMPANY_CURRENCY_LABEL {
            get {
                return ResourceManager.GetString("IMPORT_TRANSACTION_COLUMN_COMPANY_CURRENCY_LABEL", resourceCulture);
            }
        }
        
        public static string IMPORT_TRANSACTION_COLUMN_DATE_DEFAULT_VALUE {
            get {
                return ResourceManager.GetString("IMPORT_TRANSACTION_COLUMN_DATE_DEFAULT_VALUE", resourceCulture);
            }
        }
        
        public static string IMPORT_TRANSACTION_COLUMN_DATE_LABEL {
            get {
                return ResourceManager.GetString("IMPORT_TRANSACTION_COLUMN_DATE_LABEL", resourceCulture);
            }
        }
        
        public static string IMPORT_TRANSACTION_COLUMN_DESCRIPTION_DEFAULT_VALUE {
            get {
                return ResourceManager.GetString("IMPORT_TRANSACTION_COLUMN_DESCRIPTION_DEFAULT_VALUE", resourceCulture);
            }
        }
        
        public static string IMPORT_TRANSACTION_COLUMN_DESCRIPTION_LABEL {
            get {
                return ResourceManager.GetString("IMPORT_TRANSACTION_COLUMN_DESCRIPTION_LABEL", resourceCulture);
            }
        }
        
        public static string IMPORT_TRANSACTION_COLUMN_ID_DEFAULT_VALUE {
            get {
                return ResourceManager.GetString("IMPORT_TRANSACTION_COLUMN_ID_DEFAULT_VALUE", resourceCulture);
            }
        }
        
        public static string IMPORT_TRANSACTION_COLUMN_ID_LABEL {
            get {
                return ResourceManager.GetString("IMPORT_TRANSACTION_COLUMN_ID_LABEL", resourceCulture);
            }
        }
        
        public static string IMPORT_TRANSACTION_COLUMN_ISO_CODE_DEFAULT_VALUE {
            get {
                return ResourceManager.GetString("IMPORT_TRANSACTION_COLUMN_ISO_CODE_DEFAULT_VALUE", resourceCulture);
            }
        }
        
        public static string IMPORT_TRANSACTION_COLUMN_ISO_CODE_LABEL {
            get {
                return ResourceManager.GetString("IMPORT_TRANSACTION_COLUMN_ISO_CODE_LABEL", resourceCulture);
            }
        }
        
        public static string IMPORT_USER_RECEIPTSIZE_ERROR {
            get {
                return ResourceManager.GetString("IMPORT_USER_RECEIPTSIZE_ERROR", resourceCulture);
            }
        }
        
        public static string IMPORT_WEBHOOK_EXPENSES_ERROR {
            get {
                return ResourceManager.GetString("IMPORT_WEBHOOK_EXPENSES_ERROR", resourceCulture);
            }
        }
        
        public static string IMPORT_WORKFLOWSTEP_ACTION_POSSIBLE_VALUES {
            get {
                return ResourceManager.GetString("IMPORT_WORKFLOWSTEP_ACTION_POSSIBLE_VALUES", resourceCulture);
            }
        }
        
        public static string IMPORT_WORKFLOWSTEP_CONDITION_DESCRIPTION_ACTION {
            get {
                return ResourceManager.GetString("IMPORT_WORKFLOWSTEP_CONDITION_DESCRIPTION_ACTION", resourceCulture);
            }
        }
        
        public static string IMPORT_WORKFLOWSTEP_CONDITIONS_ACTION {
            get {
                return ResourceManager.GetString("IMPORT_WORKFLOWSTEP_CONDITIONS_ACTION", resourceCulture);
            }
        }
        
        public static string IMPORT_WORKFLOWSTEP_CONDITIONS_CODE {
            get {
                return ResourceManager.GetString("IMPORT_WORKFLOWSTEP_CONDITIONS_CODE", resourceCulture);
            }
        }
        
        public static string IMPORT_WORKFLOWSTEP_CONDITIONS_EXPORT_POPOVER {
            get {
                return ResourceManager.GetString("IMPORT_WORKFLOWSTEP_CONDITIONS_EXPORT_POPOVER", resourceCulture);
            }
        }
        
        public static string IMPORT_WORKFLOWSTEP_CONDITIONS_FORMAT {
            get {
                return ResourceManager.GetString("IMPORT_WORKFLOWSTEP_CONDITIONS_FORMAT", resourceCulture);
            }
        }
        
        public static string IMPORT_WORKFLOWSTEP_CONDITIONS_IMPORT_POPOVER {
            get {
                return ResourceManager.GetString("IMPORT_WORKFLOWSTEP_CONDITIONS_IMPORT_POPOVER", resourceCulture);
            }
        }
        
        public static string IMPORT_WORKFLOWSTEP_CONDITIONS_INSTRUCTION {
            get {
                return ResourceManager.GetString("IMPORT_WORKFLOWSTEP_CONDITIONS_INSTRUCTION", resourceCulture);
            }
        }
        
        public static string IMPORT_WORKFLOWSTEP_CONDITIONS_MAIL_OR_JOB {
            get {
                return ResourceManager.GetString("IMPORT_WORKFLOWSTEP_CONDITIONS_MAIL_OR_JOB", resourceCulture);
            }
        }
        
        public static string IMPORT_WORKFLOWSTEP_CONDITIONS_POSSIBLE_VALUES {
            get {
                return ResourceManager.GetString("IMPORT_WORKFLOWSTEP_CONDITIONS_POSSIBLE_VALUES", resourceCulture);
            }
        }
        
        public static string IMPORT_WORKFLOWSTEP_CONDITIONS_PUT_EMPTY {
            get {
                return ResourceManager.GetString("IMPORT_WORKFLOWSTEP_CONDITIONS_PUT_EMPTY", resourceCulture);
            }
        }
        
        public static string IMPORT_WORKFLOWSTEP_CONDITIONS_TITLE_EXPORT {
            get {
                return ResourceManager.GetString("IMPORT_WORKFLOWSTEP_CONDITIONS_TITLE_EXPORT", resourceCulture);
            }
        }
        
        public static string IMPORT_WORKFLOWSTEP_CONDITIONS_USER_COMPANY_ERROR {
            get {
                return ResourceManager.GetString("IMPORT_WORKFLOWSTEP_CONDITIONS_USER_COMPANY_ERROR", resourceCulture);
            }
        }
        
        public static string IMPORT_WORKFLOWSTEP_ERROR_DO_NOTHING_PAYMENT {
            get {
                return ResourceManager.GetString("IMPORT_WORKFLOWSTEP_ERROR_DO_NOTHING_PAYMENT", resourceCulture);
            }
        }
        
        public static string IMPORT_WORKFLOWSTEP_EXAMPLE_LINE {
            get {
                return ResourceManager.GetString("IMPORT_WORKFLOWSTEP_EXAMPLE_LINE", resourceCulture);
            }
        }
        
        public static string IN_ADDITION_AMOUNT {
            get {
                return ResourceManager.GetString("IN_ADDITION_AMOUNT", resourceCulture);
            }
        }
        
        public static string IN_PROGRESS {
            get {
                return ResourceManager.GetString("IN_PROGRESS", resourceCulture);
            }
        }
        
        public static string IN_THE_AMOUNT_OF {
            get {
                return ResourceManager.GetString("IN_THE_AMOUNT_OF", resourceCulture);
            }
        }
        
        public static string IN_TOTAL {
            get {
                return ResourceManager.GetString("IN_TOTAL", resourceCulture);
            }
        }
        
        public static string INCOMPLETE_ELEMENTS_ON_REPORT {
            get {
                return ResourceManager.GetString("INCOMPLETE_ELEMENTS_ON_REPORT", resourceCulture);
            }
        }
        
        public static string INCOMPLETE_ELEMENTS_ON_REPORT_WITH_DETAILS {
            get {
                return ResourceManager.GetString("INCOMPLETE_ELEMENTS_ON_REPORT_WITH_DETAILS", resourceCulture);
            }
        }
        
        public static string INCOMPLETE_ELEMENTS_ON_SELECTED_REPORTS {
            get {
                return ResourceManager.GetString("INCOMPLETE_ELEMENTS_ON_SELECTED_REPORTS", resourceCulture);
            }
        }
        
        public static string INCOMPLETE_ELEMENTS_ON_SELECTED_REPORTS_WITH_DETAILS {
            get {
                return ResourceManager.GetString("INCOMPLETE_ELEMENTS_ON_SELECTED_REPORTS_WITH_DETAILS", resourceCulture);
            }
        }
        
        public static string INCREASE_LIMIT {
            get {
                return ResourceManager.GetString("INCREASE_LIMIT", resourceCulture);
            }
        }
        
        public static string INCREASE_LIMIT_APPROVAL_REJECT {
            get {
                return ResourceManager.GetString("INCREASE_LIMIT_APPROVAL_REJECT", resourceCulture);
            }
        }
        
        public static string INCREASE_LIMIT_APPROVAL_REJECT_REASON_REQUIRED {
            get {
                return ResourceManager.GetString("INCREASE_LIMIT_APPROVAL_REJECT_REASON_REQUIRED", resourceCulture);
            }
        }
        
        public static string INCREASE_LIMIT_APPROVAL_REJECT_TEXT {
            get {
                return ResourceManager.GetString("INCREASE_LIMIT_APPROVAL_REJECT_TEXT", resourceCulture);
            }
        }
        
        public static string INCREASE_LIMIT_APPROVAL_REJECT_TITLE {
            get {
                return ResourceManager.GetString("INCREASE_LIMIT_APPROVAL_REJECT_TITLE", resourceCulture);
            }
        }
        
        public static string INCREASE_LIMIT_APPROVAL_VALIDATE {
            get {
                return ResourceManager.GetString("INCREASE_LIMIT_APPROVAL_VALIDATE", resourceCulture);
            }
        }
        
        public static string INCREASE_LIMIT_APPROVAL_WARNING {
            get {
                return ResourceManager.GetString("INCREASE_LIMIT_APPROVAL_WARNING", resourceCulture);
            }
        }
        
        public static string INCREASE_LIMIT_INFO {
            get {
                return ResourceManager.GetString("INCREASE_LIMIT_INFO", resourceCulture);
            }
        }
        
        public static string INCREASE_LIMIT_REQUEST_BUTTON {
            get {
                return ResourceManager.GetString("INCREASE_LIMIT_REQUEST_BUTTON", resourceCulture);
            }
        }
        
        public static string INCREASE_LIMIT_REQUEST_NOT_ALLOWED {
            get {
                return ResourceManager.GetString("INCREASE_LIMIT_REQUEST_NOT_ALLOWED", resourceCulture);
            }
        }
        
        public static string INDEX_FRAME5_PER_MONTH_PER_USER_V2 {
            get {
                return ResourceManager.GetString("INDEX_FRAME5_PER_MONTH_PER_USER_V2", resourceCulture);
            }
        }
    }
}
#pragma warning restore 1591
