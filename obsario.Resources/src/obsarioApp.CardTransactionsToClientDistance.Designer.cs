#pragma warning disable 1591

namespace obsario.Resources {
    
    
    public partial class obsarioApp {
        
        public static string CARD_TRANSACTIONS_LINK_STATUS_WITH_EXPENSE_MISSING_RECEIPT {
            get {
                return ResourceManager.GetString("CARD_TRANSACTIONS_LINK_STATUS_WITH_EXPENSE_MISSING_RECEIPT", resourceCulture);
            }
        }
        
        public static string CARD_TRANSACTIONS_SEARCH_PLACEHOLDER {
            get {
                return ResourceManager.GetString("CARD_TRANSACTIONS_SEARCH_PLACEHOLDER", resourceCulture);
            }
        }
        
        public static string CARD_TRANSATION_OPERATION_AMOUNT {
            get {
                return ResourceManager.GetString("CARD_TRANSATION_OPERATION_AMOUNT", resourceCulture);
            }
        }
        
        public static string CARD_TYPE_PHYSICAL {
            get {
                return ResourceManager.GetString("CARD_TYPE_PHYSICAL", resourceCulture);
            }
        }
        
        public static string CARD_TYPE_VIRTUAL {
            get {
                return ResourceManager.GetString("CARD_TYPE_VIRTUAL", resourceCulture);
            }
        }
        
        public static string CARD_TYPE_VIRTUALUNIQUE {
            get {
                return ResourceManager.GetString("CARD_TYPE_VIRTUALUNIQUE", resourceCulture);
            }
        }
        
        public static string CARD_UNIQUE_3DS_ACTIVATION_PATH_INFO {
            get {
                return ResourceManager.GetString("CARD_UNIQUE_3DS_ACTIVATION_PATH_INFO", resourceCulture);
            }
        }
        
        public static string CARD_UNIQUE_3DS_ACTIVATION_PATH_MAIN {
            get {
                return ResourceManager.GetString("CARD_UNIQUE_3DS_ACTIVATION_PATH_MAIN", resourceCulture);
            }
        }
        
        public static string CARDHOLDER {
            get {
                return ResourceManager.GetString("CARDHOLDER", resourceCulture);
            }
        }
        
        public static string CARDHOLDER_AGE_RANGE_INVALID {
            get {
                return ResourceManager.GetString("CARDHOLDER_AGE_RANGE_INVALID", resourceCulture);
            }
        }
        
        public static string CARDISSUING_ACCOUNTING_AMOUNT_DESCRIPTION_DESCRIPTION_HINT2 {
            get {
                return ResourceManager.GetString("CARDISSUING_ACCOUNTING_AMOUNT_DESCRIPTION_DESCRIPTION_HINT2", resourceCulture);
            }
        }
        
        public static string CARDISSUING_ACCOUNTING_EXCLUDE_REPORTS {
            get {
                return ResourceManager.GetString("CARDISSUING_ACCOUNTING_EXCLUDE_REPORTS", resourceCulture);
            }
        }
        
        public static string CARDISSUING_ACCOUNTING_NOTRANSACTIONS_DESCRIPTION_DESCRIPTION_HINT2 {
            get {
                return ResourceManager.GetString("CARDISSUING_ACCOUNTING_NOTRANSACTIONS_DESCRIPTION_DESCRIPTION_HINT2", resourceCulture);
            }
        }
        
        public static string CARDISSUING_ACCOUNTING_RELAUNCH {
            get {
                return ResourceManager.GetString("CARDISSUING_ACCOUNTING_RELAUNCH", resourceCulture);
            }
        }
        
        public static string CARDISSUING_ACCOUNTING_STATUS_DESCRIPTION_DESCRIPTION {
            get {
                return ResourceManager.GetString("CARDISSUING_ACCOUNTING_STATUS_DESCRIPTION_DESCRIPTION", resourceCulture);
            }
        }
        
        public static string CARDISSUING_ACCOUNTING_STATUS_DESCRIPTION_DESCRIPTION_HINT1 {
            get {
                return ResourceManager.GetString("CARDISSUING_ACCOUNTING_STATUS_DESCRIPTION_DESCRIPTION_HINT1", resourceCulture);
            }
        }
        
        public static string CARDISSUING_ACCOUNTING_STATUS_DESCRIPTION_DESCRIPTION_HINT2 {
            get {
                return ResourceManager.GetString("CARDISSUING_ACCOUNTING_STATUS_DESCRIPTION_DESCRIPTION_HINT2", resourceCulture);
            }
        }
        
        public static string CARDISSUING_ACCOUNTING_STATUS_DESCRIPTION_DESCRIPTION_HINT3 {
            get {
                return ResourceManager.GetString("CARDISSUING_ACCOUNTING_STATUS_DESCRIPTION_DESCRIPTION_HINT3", resourceCulture);
            }
        }
        
        public static string CARDISSUING_ACCOUNTING_STATUS_DESCRIPTION_DESCRIPTION_LIST {
            get {
                return ResourceManager.GetString("CARDISSUING_ACCOUNTING_STATUS_DESCRIPTION_DESCRIPTION_LIST", resourceCulture);
            }
        }
        
        public static string CARDISSUING_ACCOUNTING_STATUS_DESCRIPTION_HINT {
            get {
                return ResourceManager.GetString("CARDISSUING_ACCOUNTING_STATUS_DESCRIPTION_HINT", resourceCulture);
            }
        }
        
        public static string CARDISSUING_ACCOUNTING_STATUS_DESCRIPTION_TITLE {
            get {
                return ResourceManager.GetString("CARDISSUING_ACCOUNTING_STATUS_DESCRIPTION_TITLE", resourceCulture);
            }
        }
        
        public static string CARDISSUING_VALIDATIONTEXT_PHYSICAL {
            get {
                return ResourceManager.GetString("CARDISSUING_VALIDATIONTEXT_PHYSICAL", resourceCulture);
            }
        }
        
        public static string CARDISSUING_VALIDATIONTEXT_VIRTUAL {
            get {
                return ResourceManager.GetString("CARDISSUING_VALIDATIONTEXT_VIRTUAL", resourceCulture);
            }
        }
        
        public static string CARDISSUING_VALIDATIONTEXT_VIRTUALUNIQUE {
            get {
                return ResourceManager.GetString("CARDISSUING_VALIDATIONTEXT_VIRTUALUNIQUE", resourceCulture);
            }
        }
        
        public static string CARDS_LIST_TITLE {
            get {
                return ResourceManager.GetString("CARDS_LIST_TITLE", resourceCulture);
            }
        }
        
        public static string CARDS_MY_LIST_TITLE {
            get {
                return ResourceManager.GetString("CARDS_MY_LIST_TITLE", resourceCulture);
            }
        }
        
        public static string CARDS_OBSARIO {
            get {
                return ResourceManager.GetString("CARDS_OBSARIO", resourceCulture);
            }
        }
        
        public static string CATEGORIE_MAPPING {
            get {
                return ResourceManager.GetString("CATEGORIE_MAPPING", resourceCulture);
            }
        }
        
        public static string CATEGORIE_MAPPING_HINT {
            get {
                return ResourceManager.GetString("CATEGORIE_MAPPING_HINT", resourceCulture);
            }
        }
        
        public static string CATEGORIE_MAPPING_HINT_TRAVEL_PERK {
            get {
                return ResourceManager.GetString("CATEGORIE_MAPPING_HINT_TRAVEL_PERK", resourceCulture);
            }
        }
        
        public static string CATEGORIE_MAPPING_NEGATIVE {
            get {
                return ResourceManager.GetString("CATEGORIE_MAPPING_NEGATIVE", resourceCulture);
            }
        }
        
        public static string CATEGORIE_MAPPING_NEW {
            get {
                return ResourceManager.GetString("CATEGORIE_MAPPING_NEW", resourceCulture);
            }
        }

        public static string CATEGORY_AXE_STATUS_PREFILL_ERROR {
            get {
                return ResourceManager.GetString("CATEGORY_AXE_STATUS_PREFILL_ERROR", resourceCulture);
            }
        }
        
        public static string CATEGORY_EDIT_MULTI_RECEIPT_STATUS_TO_HIDDEN {
            get {
                return ResourceManager.GetString("CATEGORY_EDIT_MULTI_RECEIPT_STATUS_TO_HIDDEN", resourceCulture);
            }
        }
        
        public static string CATEGORY_EDIT_MULTI_RECEIPT_STATUS_TO_OPTIONAL {
            get {
                return ResourceManager.GetString("CATEGORY_EDIT_MULTI_RECEIPT_STATUS_TO_OPTIONAL", resourceCulture);
            }
        }
        
        public static string CATEGORY_FOREIT_HELP_IMPORT {
            get {
                return ResourceManager.GetString("CATEGORY_FOREIT_HELP_IMPORT", resourceCulture);
            }
        }
        
        public static string CATEGORY_FORFEIT_HELP_IMPORT {
            get {
                return ResourceManager.GetString("CATEGORY_FORFEIT_HELP_IMPORT", resourceCulture);
            }
        }
        
        public static string CATEGORY_FORFEIT_NAME {
            get {
                return ResourceManager.GetString("CATEGORY_FORFEIT_NAME", resourceCulture);
            }
        }
        
        public static string CATEGORY_FORFEIT_TOOLTIP_EXPORT {
            get {
                return ResourceManager.GetString("CATEGORY_FORFEIT_TOOLTIP_EXPORT", resourceCulture);
            }
        }
        
        public static string CATEGORY_FORFEIT_TOOLTIP_IMPORT {
            get {
                return ResourceManager.GetString("CATEGORY_FORFEIT_TOOLTIP_IMPORT", resourceCulture);
            }
        }
        
        public static string CATEGORY_LIMIT_ALERT_INSTRUCTION {
            get {
                return ResourceManager.GetString("CATEGORY_LIMIT_ALERT_INSTRUCTION", resourceCulture);
            }
        }
        
        public static string CATEGORY_LIMIT_AMOUNT_DESCRIPTION {
            get {
                return ResourceManager.GetString("CATEGORY_LIMIT_AMOUNT_DESCRIPTION", resourceCulture);
            }
        }
        
        public static string CATEGORY_LIMIT_CODE_NOT_EXISTS {
            get {
                return ResourceManager.GetString("CATEGORY_LIMIT_CODE_NOT_EXISTS", resourceCulture);
            }
        }
        
        public static string CATEGORY_LIMIT_ERROR_PERIOD {
            get {
                return ResourceManager.GetString("CATEGORY_LIMIT_ERROR_PERIOD", resourceCulture);
            }
        }
        
        public static string CATEGORY_LIMIT_HELP_IMPORT {
            get {
                return ResourceManager.GetString("CATEGORY_LIMIT_HELP_IMPORT", resourceCulture);
            }
        }
        
        public static string CATEGORY_LIMIT_IMPORT_FILE_ERROR {
            get {
                return ResourceManager.GetString("CATEGORY_LIMIT_IMPORT_FILE_ERROR", resourceCulture);
            }
        }
        
        public static string CATEGORY_LIMIT_IMPORT_FORMAT {
            get {
                return ResourceManager.GetString("CATEGORY_LIMIT_IMPORT_FORMAT", resourceCulture);
            }
        }

        public static string CATEGORY_LIMIT_IMPORT_TITLE {
            get {
                return ResourceManager.GetString("CATEGORY_LIMIT_IMPORT_TITLE", resourceCulture);
            }
        }

        public static string CATEGORY_LIMIT_IS_ALERT_DESCRIPTION {
            get {
                return ResourceManager.GetString("CATEGORY_LIMIT_IS_ALERT_DESCRIPTION", resourceCulture);
            }
        }

        public static string CATEGORY_LIMIT_NAME {
            get {
                return ResourceManager.GetString("CATEGORY_LIMIT_NAME", resourceCulture);
            }
        }
        
        public static string CATEGORY_LIMIT_PERIOD_DESCRIPTION {
            get {
                return ResourceManager.GetString("CATEGORY_LIMIT_PERIOD_DESCRIPTION", resourceCulture);
            }
        }
        
        public static string CATEGORY_LIMIT_PERIOD_INSTRUCTION {
            get {
                return ResourceManager.GetString("CATEGORY_LIMIT_PERIOD_INSTRUCTION", resourceCulture);
            }
        }
        
        public static string CATEGORY_LIMIT_TOOLTIP_EXPORT {
            get {
                return ResourceManager.GetString("CATEGORY_LIMIT_TOOLTIP_EXPORT", resourceCulture);
            }
        }
        
        public static string CATEGORY_LIMIT_TOOLTIP_IMPORT {
            get {
                return ResourceManager.GetString("CATEGORY_LIMIT_TOOLTIP_IMPORT", resourceCulture);
            }
        }
        
        public static string CATEGORY_MAPPING {
            get {
                return ResourceManager.GetString("CATEGORY_MAPPING", resourceCulture);
            }
        }
        
        public static string CATEGORY_MISSING_FROM_MODEL {
            get {
                return ResourceManager.GetString("CATEGORY_MISSING_FROM_MODEL", resourceCulture);
            }
        }
        
        public static string CATEGORY_PAYMENT_METHOD_SETTING_ADDITIONAL_RECEIPT {
            get {
                return ResourceManager.GetString("CATEGORY_PAYMENT_METHOD_SETTING_ADDITIONAL_RECEIPT", resourceCulture);
            }
        }
        
        public static string CATEGORY_PAYMENT_METHOD_SETTING_ADDITIONAL_RECEIPT_HINT {
            get {
                return ResourceManager.GetString("CATEGORY_PAYMENT_METHOD_SETTING_ADDITIONAL_RECEIPT_HINT", resourceCulture);
            }
        }
        
        public static string CATEGORY_PAYMENT_METHOD_SETTING_COMPANY_SELECTED_COUNT {
            get {
                return ResourceManager.GetString("CATEGORY_PAYMENT_METHOD_SETTING_COMPANY_SELECTED_COUNT", resourceCulture);
            }
        }
        
        public static string CATEGORY_PAYMENT_METHOD_SETTING_COMPANY_SELECTED_COUNTCATEGORY_PAYMENT_METHOD_SETTING_COMPANY_SELECTED_ONE {
            get {
                return ResourceManager.GetString("CATEGORY_PAYMENT_METHOD_SETTING_COMPANY_SELECTED_COUNTCATEGORY_PAYMENT_METHOD_SETTING_COMPANY_SELECTED_ONE", resourceCulture);
            }
        }
        
        public static string CATEGORY_PAYMENT_METHOD_SETTING_COMPANY_SELECTED_ONE {
            get {
                return ResourceManager.GetString("CATEGORY_PAYMENT_METHOD_SETTING_COMPANY_SELECTED_ONE", resourceCulture);
            }
        }
        
        public static string CATEGORY_PAYMENT_METHOD_SETTING_NO_COMPANY_SELECTED {
            get {
                return ResourceManager.GetString("CATEGORY_PAYMENT_METHOD_SETTING_NO_COMPANY_SELECTED", resourceCulture);
            }
        }
        
        public static string CATEGORY_PAYMENT_METHOD_SETTING_SHOW_ALERT {
            get {
                return ResourceManager.GetString("CATEGORY_PAYMENT_METHOD_SETTING_SHOW_ALERT", resourceCulture);
            }
        }
        
        public static string CATEGORY_PAYMENT_METHOD_SETTING_SHOW_ALERT_HINT {
            get {
                return ResourceManager.GetString("CATEGORY_PAYMENT_METHOD_SETTING_SHOW_ALERT_HINT", resourceCulture);
            }
        }
        
        public static string CATEGORY_PAYMENT_METHOD_SETTING_WARNING_COMPANY_CHECKED {
            get {
                return ResourceManager.GetString("CATEGORY_PAYMENT_METHOD_SETTING_WARNING_COMPANY_CHECKED", resourceCulture);
            }
        }
        
        public static string CATEGORY_PAYMENT_METHOD_SETTING_WARNING_RECEIPT_IS_MANDATORY {
            get {
                return ResourceManager.GetString("CATEGORY_PAYMENT_METHOD_SETTING_WARNING_RECEIPT_IS_MANDATORY", resourceCulture);
            }
        }
        
        public static string CATEGORY_PAYMENT_METHOD_SETTING_WARNING_STATUS_SET_TO_HIDDEN_OR_OPTIONAL {
            get {
                return ResourceManager.GetString("CATEGORY_PAYMENT_METHOD_SETTING_WARNING_STATUS_SET_TO_HIDDEN_OR_OPTIONAL", resourceCulture);
            }
        }
        
        public static string CATEGORY_USER_DEFAULT_LAST_USED {
            get {
                return ResourceManager.GetString("CATEGORY_USER_DEFAULT_LAST_USED", resourceCulture);
            }
        }
        
        public static string CATEGORY_USER_DEFAULT_PAYEMENT_METHOD_LAST_USED {
            get {
                return ResourceManager.GetString("CATEGORY_USER_DEFAULT_PAYEMENT_METHOD_LAST_USED", resourceCulture);
            }
        }
        
        public static string CBI {
            get {
                return ResourceManager.GetString("CBI", resourceCulture);
            }
        }
        
        public static string CBI_ACCOUNT_NUMBER_NFI_TIPS {
            get {
                return ResourceManager.GetString("CBI_ACCOUNT_NUMBER_NFI_TIPS", resourceCulture);
            }
        }
        
        public static string CESE_REPORTING_DATE {
            get {
                return ResourceManager.GetString("CESE_REPORTING_DATE", resourceCulture);
            }
        }
        
        public static string CESE_REPORTING_IRF {
            get {
                return ResourceManager.GetString("CESE_REPORTING_IRF", resourceCulture);
            }
        }
        
        public static string CESE_REPORTING_MODULE_ADVANCES {
            get {
                return ResourceManager.GetString("CESE_REPORTING_MODULE_ADVANCES", resourceCulture);
            }
        }
        
        public static string CESE_REPORTING_MODULE_ENVELOPE_TRACKING {
            get {
                return ResourceManager.GetString("CESE_REPORTING_MODULE_ENVELOPE_TRACKING", resourceCulture);
            }
        }
        
        public static string CESE_REPORTING_MODULE_EXPENSES {
            get {
                return ResourceManager.GetString("CESE_REPORTING_MODULE_EXPENSES", resourceCulture);
            }
        }
        
        public static string CESE_REPORTING_MODULE_ID {
            get {
                return ResourceManager.GetString("CESE_REPORTING_MODULE_ID", resourceCulture);
            }
        }
        
        public static string CESE_REPORTING_MODULE_USERNAME {
            get {
                return ResourceManager.GetString("CESE_REPORTING_MODULE_USERNAME", resourceCulture);
            }
        }
        
        public static string CFONB120_BANK_STATEMENT {
            get {
                return ResourceManager.GetString("CFONB120_BANK_STATEMENT", resourceCulture);
            }
        }
        
        public static string CFONB120_GENERATION_FREQUENCY_REQUIRED {
            get {
                return ResourceManager.GetString("CFONB120_GENERATION_FREQUENCY_REQUIRED", resourceCulture);
            }
        }
        
        public static string CHANGE_MANAGER_APPROVAL_MESSAGE {
            get {
                return ResourceManager.GetString("CHANGE_MANAGER_APPROVAL_MESSAGE", resourceCulture);
            }
        }
        
        public static string CHANGE_MANAGER_MESSAGE {
            get {
                return ResourceManager.GetString("CHANGE_MANAGER_MESSAGE", resourceCulture);
            }
        }
        
        public static string CHANGE_PERSONAL_PICTURE {
            get {
                return ResourceManager.GetString("CHANGE_PERSONAL_PICTURE", resourceCulture);
            }
        }
        
        public static string CHANGE_TEMPLATE_FILE_OTHER {
            get {
                return ResourceManager.GetString("CHANGE_TEMPLATE_FILE_OTHER", resourceCulture);
            }
        }
        
        public static string CHANGE_WORKFLOW {
            get {
                return ResourceManager.GetString("CHANGE_WORKFLOW", resourceCulture);
            }
        }
        
        public static string CHANGE_WORKFLOW_HINT {
            get {
                return ResourceManager.GetString("CHANGE_WORKFLOW_HINT", resourceCulture);
            }
        }
        
        public static string CHECK_ACCOUNTING_CARDISSUING_AMOUNT {
            get {
                return ResourceManager.GetString("CHECK_ACCOUNTING_CARDISSUING_AMOUNT", resourceCulture);
            }
        }
        
        public static string CHECK_ACCOUNTING_CARDISSUING_NOTRANSACTIONS {
            get {
                return ResourceManager.GetString("CHECK_ACCOUNTING_CARDISSUING_NOTRANSACTIONS", resourceCulture);
            }
        }
        
        public static string CHECK_ACCOUNTING_CARDISSUING_STATUS {
            get {
                return ResourceManager.GetString("CHECK_ACCOUNTING_CARDISSUING_STATUS", resourceCulture);
            }
        }
        
        public static string CHECK_ACCOUNTING_ERROR_VAT_AMOUNTS {
            get {
                return ResourceManager.GetString("CHECK_ACCOUNTING_ERROR_VAT_AMOUNTS", resourceCulture);
            }
        }
        
        public static string CHECK_ACCOUNTING_ERROR_VAT_AMOUNTS_BOTH {
            get {
                return ResourceManager.GetString("CHECK_ACCOUNTING_ERROR_VAT_AMOUNTS_BOTH", resourceCulture);
            }
        }
        
        public static string CHECK_ACCOUNTING_ERROR_VAT_AMOUNTS_BOTH_SUPPLIER_INVOICE {
            get {
                return ResourceManager.GetString("CHECK_ACCOUNTING_ERROR_VAT_AMOUNTS_BOTH_SUPPLIER_INVOICE", resourceCulture);
            }
        }
        
        public static string CHECK_ACCOUNTING_EXCHANGE_RATE_MISSING {
            get {
                return ResourceManager.GetString("CHECK_ACCOUNTING_EXCHANGE_RATE_MISSING", resourceCulture);
            }
        }
        
        public static string CHECK_ACCOUNTING_EXCHANGE_RATE_MISSING_SUPPLIER_INVOICE {
            get {
                return ResourceManager.GetString("CHECK_ACCOUNTING_EXCHANGE_RATE_MISSING_SUPPLIER_INVOICE", resourceCulture);
            }
        }
        
        public static string CHECK_ACCOUNTING_INTERNAL_GUEST_IS_NOT_USER {
            get {
                return ResourceManager.GetString("CHECK_ACCOUNTING_INTERNAL_GUEST_IS_NOT_USER", resourceCulture);
            }
        }
        
        public static string CHECK_ACCOUNTING_MISSING_ACCOUNT_TO_CHARGED_WHEN_UNAUTHORIZED_EXPENSE {
            get {
                return ResourceManager.GetString("CHECK_ACCOUNTING_MISSING_ACCOUNT_TO_CHARGED_WHEN_UNAUTHORIZED_EXPENSE", resourceCulture);
            }
        }
        
        public static string CHECK_ACCOUNTING_MISSING_BANK_ACCOUNTING_ACCOUNT {
            get {
                return ResourceManager.GetString("CHECK_ACCOUNTING_MISSING_BANK_ACCOUNTING_ACCOUNT", resourceCulture);
            }
        }
        
        public static string CHECK_ACCOUNTING_MISSING_COMPTE_AUXILIAIRE {
            get {
                return ResourceManager.GetString("CHECK_ACCOUNTING_MISSING_COMPTE_AUXILIAIRE", resourceCulture);
            }
        }
        
        public static string CHECK_ACCOUNTING_MISSING_COMPTE_CHARGE_BOTH {
            get {
                return ResourceManager.GetString("CHECK_ACCOUNTING_MISSING_COMPTE_CHARGE_BOTH", resourceCulture);
            }
        }
        
        public static string CHECK_ACCOUNTING_MISSING_COMPTE_CHARGE_BOTH_SUPPLIER_INVOICE {
            get {
                return ResourceManager.GetString("CHECK_ACCOUNTING_MISSING_COMPTE_CHARGE_BOTH_SUPPLIER_INVOICE", resourceCulture);
            }
        }
        
        public static string CHECK_ACCOUNTING_MISSING_COMPTE_CHARGE1 {
            get {
                return ResourceManager.GetString("CHECK_ACCOUNTING_MISSING_COMPTE_CHARGE1", resourceCulture);
            }
        }
        
        public static string CHECK_ACCOUNTING_MISSING_COMPTE_CHARGE2 {
            get {
                return ResourceManager.GetString("CHECK_ACCOUNTING_MISSING_COMPTE_CHARGE2", resourceCulture);
            }
        }
        
        public static string CHECK_ACCOUNTING_MISSING_ENTITY_IBAN {
            get {
                return ResourceManager.GetString("CHECK_ACCOUNTING_MISSING_ENTITY_IBAN", resourceCulture);
            }
        }
        
        public static string CHECK_ACCOUNTING_MISSING_ENTITY_IBAN_BIC {
            get {
                return ResourceManager.GetString("CHECK_ACCOUNTING_MISSING_ENTITY_IBAN_BIC", resourceCulture);
            }
        }
        
        public static string CHECK_ACCOUNTING_MISSING_EXPORT_FILE {
            get {
                return ResourceManager.GetString("CHECK_ACCOUNTING_MISSING_EXPORT_FILE", resourceCulture);
            }
        }
        
        public static string CHECK_ACCOUNTING_MISSING_NOTREIMBURSABLE_COUNTERPART {
            get {
                return ResourceManager.GetString("CHECK_ACCOUNTING_MISSING_NOTREIMBURSABLE_COUNTERPART", resourceCulture);
            }
        }
        
        public static string CHECK_ACCOUNTING_MISSING_REIMBURSABLE_COUNTERPART {
            get {
                return ResourceManager.GetString("CHECK_ACCOUNTING_MISSING_REIMBURSABLE_COUNTERPART", resourceCulture);
            }
        }
        
        public static string CHECK_ACCOUNTING_MISSING_TAX_ACCOUNT {
            get {
                return ResourceManager.GetString("CHECK_ACCOUNTING_MISSING_TAX_ACCOUNT", resourceCulture);
            }
        }
        
        public static string CHECK_ACCOUNTING_MISSING_TAX_RATE {
            get {
                return ResourceManager.GetString("CHECK_ACCOUNTING_MISSING_TAX_RATE", resourceCulture);
            }
        }
        
        public static string CHECK_ACCOUNTING_MISSING_TAX_RATE_V2 {
            get {
                return ResourceManager.GetString("CHECK_ACCOUNTING_MISSING_TAX_RATE_V2", resourceCulture);
            }
        }
        
        public static string CHECK_ACCOUNTING_MISSING_TAX_RATE_V2_SUPPLIER_INVOICE {
            get {
                return ResourceManager.GetString("CHECK_ACCOUNTING_MISSING_TAX_RATE_V2_SUPPLIER_INVOICE", resourceCulture);
            }
        }
        
        public static string CHECK_ACCOUNTING_MISSING_USER_IBAN {
            get {
                return ResourceManager.GetString("CHECK_ACCOUNTING_MISSING_USER_IBAN", resourceCulture);
            }
        }
        
        public static string CHECK_ACCOUNTING_MISSING_USER_IBAN_BIC {
            get {
                return ResourceManager.GetString("CHECK_ACCOUNTING_MISSING_USER_IBAN_BIC", resourceCulture);
            }
        }
        
        public static string CHECK_ACCOUNTING_NOT_CHRONOLOGICAL_WITH_ADVANCES {
            get {
                return ResourceManager.GetString("CHECK_ACCOUNTING_NOT_CHRONOLOGICAL_WITH_ADVANCES", resourceCulture);
            }
        }
        
        public static string CHECK_ACCOUNTING_NOT_CHRONOLOGICAL_WITH_ADVANCES_ACCOUNTINGS_LIST {
            get {
                return ResourceManager.GetString("CHECK_ACCOUNTING_NOT_CHRONOLOGICAL_WITH_ADVANCES_ACCOUNTINGS_LIST", resourceCulture);
            }
        }
        
        public static string CHECK_ACCOUNTING_NOT_CHRONOLOGICAL_WITH_ADVANCES_REPORTS_LIST {
            get {
                return ResourceManager.GetString("CHECK_ACCOUNTING_NOT_CHRONOLOGICAL_WITH_ADVANCES_REPORTS_LIST", resourceCulture);
            }
        }
        
        public static string CHECK_ACCOUNTING_NOT_CHRONOLOGICAL_WITH_ADVANCES_REPORTS_NEW {
            get {
                return ResourceManager.GetString("CHECK_ACCOUNTING_NOT_CHRONOLOGICAL_WITH_ADVANCES_REPORTS_NEW", resourceCulture);
            }
        }
        
        public static string CHECK_ACCOUNTING_SPLIT_BY_GUEST_ACTIVE {
            get {
                return ResourceManager.GetString("CHECK_ACCOUNTING_SPLIT_BY_GUEST_ACTIVE", resourceCulture);
            }
        }
        
        public static string CHECK_ACCOUNTING_SPLIT_BY_GUEST_AND_PROPORTIONAL_ANALYTICS {
            get {
                return ResourceManager.GetString("CHECK_ACCOUNTING_SPLIT_BY_GUEST_AND_PROPORTIONAL_ANALYTICS", resourceCulture);
            }
        }
        
        public static string CHECK_ACCOUNTING_TAX_RATE_ZERO {
            get {
                return ResourceManager.GetString("CHECK_ACCOUNTING_TAX_RATE_ZERO", resourceCulture);
            }
        }
        
        public static string CHECK_ACCOUNTING_TAX_RATE_ZERO_SUPPLIER_INVOICE {
            get {
                return ResourceManager.GetString("CHECK_ACCOUNTING_TAX_RATE_ZERO_SUPPLIER_INVOICE", resourceCulture);
            }
        }
        
        public static string CHECK_PAYMENT_MISSING_DEPOSIT_AMOUNT_VAR {
            get {
                return ResourceManager.GetString("CHECK_PAYMENT_MISSING_DEPOSIT_AMOUNT_VAR", resourceCulture);
            }
        }
        
        public static string CHECKING {
            get {
                return ResourceManager.GetString("CHECKING", resourceCulture);
            }
        }
        
        public static string CHECKING_COMPANY {
            get {
                return ResourceManager.GetString("CHECKING_COMPANY", resourceCulture);
            }
        }
        
        public static string CHECKING_SEE_MANAGER {
            get {
                return ResourceManager.GetString("CHECKING_SEE_MANAGER", resourceCulture);
            }
        }
        
        public static string CHECKING_SEE_ONLY_AFFECTED_MANAGER_ELEMENTS {
            get {
                return ResourceManager.GetString("CHECKING_SEE_ONLY_AFFECTED_MANAGER_ELEMENTS", resourceCulture);
            }
        }
        
        public static string CHECKING_SEE_ONLY_AFFECTED_MANAGER_REPORTS {
            get {
                return ResourceManager.GetString("CHECKING_SEE_ONLY_AFFECTED_MANAGER_REPORTS", resourceCulture);
            }
        }
        
        public static string CHECKING_SEE_ONLY_VALIDATED_BY_ELEMENTS {
            get {
                return ResourceManager.GetString("CHECKING_SEE_ONLY_VALIDATED_BY_ELEMENTS", resourceCulture);
            }
        }
        
        public static string CHECKING_SEE_ONLY_VALIDATED_BY_REPORTS {
            get {
                return ResourceManager.GetString("CHECKING_SEE_ONLY_VALIDATED_BY_REPORTS", resourceCulture);
            }
        }
        
        public static string CHECKOUT {
            get {
                return ResourceManager.GetString("CHECKOUT", resourceCulture);
            }
        }
        
        public static string CHOOSE_COMPANY_SIZE {
            get {
                return ResourceManager.GetString("CHOOSE_COMPANY_SIZE", resourceCulture);
            }
        }
        
        public static string CHOOSE_COMPANY_SIZE_HINT {
            get {
                return ResourceManager.GetString("CHOOSE_COMPANY_SIZE_HINT", resourceCulture);
            }
        }
        
        public static string CHOOSE_CUSTOM_TEMPLATE_FILE {
            get {
                return ResourceManager.GetString("CHOOSE_CUSTOM_TEMPLATE_FILE", resourceCulture);
            }
        }
        
        public static string CITY {
            get {
                return ResourceManager.GetString("CITY", resourceCulture);
            }
        }
        
        public static string CLEAR {
            get {
                return ResourceManager.GetString("CLEAR", resourceCulture);
            }
        }
        
        public static string CLICK_HERE {
            get {
                return ResourceManager.GetString("CLICK_HERE", resourceCulture);
            }
        }
        
        public static string CLICK_TO_IMPORT_MODEL {
            get {
                return ResourceManager.GetString("CLICK_TO_IMPORT_MODEL", resourceCulture);
            }
        }
        
        public static string CLIENT {
            get {
                return ResourceManager.GetString("CLIENT", resourceCulture);
            }
        }
        
        public static string CLIENT_DISTANCE_TO_FIRM {
            get {
                return ResourceManager.GetString("CLIENT_DISTANCE_TO_FIRM", resourceCulture);
            }
        }
    }
}

#pragma warning restore 1591
