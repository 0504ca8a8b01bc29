#pragma warning disable 1591

namespace obsario.Resources {
    
    
    public partial class obsarioApp {
        
        public static string ADVANCE_ACCOUNTING_NO_USERS_ERROR {
            get {
                return ResourceManager.GetString("ADVANCE_ACCOUNTING_NO_USERS_ERROR", resourceCulture);
            }
        }
        
        public static string ADVANCE_DESCRIPTION_WITH_CREATION_DATE {
            get {
                return ResourceManager.GetString("ADVANCE_DESCRIPTION_WITH_CREATION_DATE", resourceCulture);
            }
        }
        
        public static string ADVANCE_MASS_IMPORT_FILE_FOUND {
            get {
                return ResourceManager.GetString("ADVANCE_MASS_IMPORT_FILE_FOUND", resourceCulture);
            }
        }
        
        public static string ADVANCE_ON_EXPENSE_REPORT {
            get {
                return ResourceManager.GetString("ADVANCE_ON_EXPENSE_REPORT", resourceCulture);
            }
        }
        
        public static string ADVANCE_PAYMENT_ACCOUNTING_CONSO {
            get {
                return ResourceManager.GetString("ADVANCE_PAYMENT_ACCOUNTING_CONSO", resourceCulture);
            }
        }
        
        public static string ADVANCE_PAYMENT_ACCOUNTING_CONSO_MANUAL {
            get {
                return ResourceManager.GetString("ADVANCE_PAYMENT_ACCOUNTING_CONSO_MANUAL", resourceCulture);
            }
        }
        
        public static string ADVANCE_PAYMENT_ACCOUNTING_CONSO_SHORT {
            get {
                return ResourceManager.GetString("ADVANCE_PAYMENT_ACCOUNTING_CONSO_SHORT", resourceCulture);
            }
        }
        
        public static string ADVANCE_PAYMENT_ACCOUNTING_FAILED {
            get {
                return ResourceManager.GetString("ADVANCE_PAYMENT_ACCOUNTING_FAILED", resourceCulture);
            }
        }
        
        public static string ADVANCE_PAYMENT_ACCOUNTING_GENERATE {
            get {
                return ResourceManager.GetString("ADVANCE_PAYMENT_ACCOUNTING_GENERATE", resourceCulture);
            }
        }
        
        public static string ADVANCE_PAYMENT_ADD_AMOUNT {
            get {
                return ResourceManager.GetString("ADVANCE_PAYMENT_ADD_AMOUNT", resourceCulture);
            }
        }
        
        public static string ADVANCE_PAYMENT_ADD_COMMENT {
            get {
                return ResourceManager.GetString("ADVANCE_PAYMENT_ADD_COMMENT", resourceCulture);
            }
        }
        
        public static string ADVANCE_PAYMENT_ADD_COMMENT_PLACEHOLDER {
            get {
                return ResourceManager.GetString("ADVANCE_PAYMENT_ADD_COMMENT_PLACEHOLDER", resourceCulture);
            }
        }
        
        public static string ADVANCE_PAYMENT_ADD_DATE {
            get {
                return ResourceManager.GetString("ADVANCE_PAYMENT_ADD_DATE", resourceCulture);
            }
        }
        
        public static string ADVANCE_PAYMENT_ADD_DATE_SUPP {
            get {
                return ResourceManager.GetString("ADVANCE_PAYMENT_ADD_DATE_SUPP", resourceCulture);
            }
        }
        
        public static string ADVANCE_PAYMENT_ADD_EXPLANATION {
            get {
                return ResourceManager.GetString("ADVANCE_PAYMENT_ADD_EXPLANATION", resourceCulture);
            }
        }
        
        public static string ADVANCE_PAYMENT_ADD_PERMANENT {
            get {
                return ResourceManager.GetString("ADVANCE_PAYMENT_ADD_PERMANENT", resourceCulture);
            }
        }
        
        public static string ADVANCE_PAYMENT_ADD_PUNCTUAL {
            get {
                return ResourceManager.GetString("ADVANCE_PAYMENT_ADD_PUNCTUAL", resourceCulture);
            }
        }
        
        public static string ADVANCE_PAYMENT_ADD_TITLE {
            get {
                return ResourceManager.GetString("ADVANCE_PAYMENT_ADD_TITLE", resourceCulture);
            }
        }
        
        public static string ADVANCE_PAYMENT_ADD_TO {
            get {
                return ResourceManager.GetString("ADVANCE_PAYMENT_ADD_TO", resourceCulture);
            }
        }
        
        public static string ADVANCE_PAYMENT_ADD_TYPE {
            get {
                return ResourceManager.GetString("ADVANCE_PAYMENT_ADD_TYPE", resourceCulture);
            }
        }
        
        public static string ADVANCE_PAYMENT_ADD_TYPE_INFO {
            get {
                return ResourceManager.GetString("ADVANCE_PAYMENT_ADD_TYPE_INFO", resourceCulture);
            }
        }
        
        public static string ADVANCE_PAYMENT_ADVANCE_NUMBER {
            get {
                return ResourceManager.GetString("ADVANCE_PAYMENT_ADVANCE_NUMBER", resourceCulture);
            }
        }
        
        public static string ADVANCE_PAYMENT_COMPANY_NO_FILE_TO_GENERATE {
            get {
                return ResourceManager.GetString("ADVANCE_PAYMENT_COMPANY_NO_FILE_TO_GENERATE", resourceCulture);
            }
        }
        
        public static string ADVANCE_PAYMENT_CREATION_REQUEST_COMMENT {
            get {
                return ResourceManager.GetString("ADVANCE_PAYMENT_CREATION_REQUEST_COMMENT", resourceCulture);
            }
        }
        
        public static string ADVANCE_PAYMENT_CREATION_REQUEST_COMMENT_UPDATED {
            get {
                return ResourceManager.GetString("ADVANCE_PAYMENT_CREATION_REQUEST_COMMENT_UPDATED", resourceCulture);
            }
        }
        
        public static string ADVANCE_PAYMENT_CREATION_REQUEST_ELEMENT_COMMENT {
            get {
                return ResourceManager.GetString("ADVANCE_PAYMENT_CREATION_REQUEST_ELEMENT_COMMENT", resourceCulture);
            }
        }
        
        public static string ADVANCE_PAYMENT_DELETE {
            get {
                return ResourceManager.GetString("ADVANCE_PAYMENT_DELETE", resourceCulture);
            }
        }
        
        public static string ADVANCE_PAYMENT_DELETE_FROM_HISTORY_CONFIRM {
            get {
                return ResourceManager.GetString("ADVANCE_PAYMENT_DELETE_FROM_HISTORY_CONFIRM", resourceCulture);
            }
        }
        
        public static string ADVANCE_PAYMENT_DELETE_FROM_HISTORY_SUCCESS {
            get {
                return ResourceManager.GetString("ADVANCE_PAYMENT_DELETE_FROM_HISTORY_SUCCESS", resourceCulture);
            }
        }
        
        public static string ADVANCE_PAYMENT_DELETE_IMPOSSIBLE_AUTO {
            get {
                return ResourceManager.GetString("ADVANCE_PAYMENT_DELETE_IMPOSSIBLE_AUTO", resourceCulture);
            }
        }
        
        public static string ADVANCE_PAYMENT_DELETE_IMPOSSIBLE_BALANCE {
            get {
                return ResourceManager.GetString("ADVANCE_PAYMENT_DELETE_IMPOSSIBLE_BALANCE", resourceCulture);
            }
        }
        
        public static string ADVANCE_PAYMENT_DELETE_IMPOSSIBLE_ENTITY {
            get {
                return ResourceManager.GetString("ADVANCE_PAYMENT_DELETE_IMPOSSIBLE_ENTITY", resourceCulture);
            }
        }
        
        public static string ADVANCE_PAYMENT_DELETE_MANUAL_IMPOSSIBLE_REPORT_ACCOUNTED {
            get {
                return ResourceManager.GetString("ADVANCE_PAYMENT_DELETE_MANUAL_IMPOSSIBLE_REPORT_ACCOUNTED", resourceCulture);
            }
        }
        
        public static string ADVANCE_PAYMENT_DELETE_MANUAL_IMPOSSIBLE_REPORT_ACCOUNTED_2 {
            get {
                return ResourceManager.GetString("ADVANCE_PAYMENT_DELETE_MANUAL_IMPOSSIBLE_REPORT_ACCOUNTED_2", resourceCulture);
            }
        }
        
        public static string ADVANCE_PAYMENT_DELETE_MANUAL_IMPOSSIBLE_REPORT_AFFECTED {
            get {
                return ResourceManager.GetString("ADVANCE_PAYMENT_DELETE_MANUAL_IMPOSSIBLE_REPORT_AFFECTED", resourceCulture);
            }
        }
        
        public static string ADVANCE_PAYMENT_DETAIL {
            get {
                return ResourceManager.GetString("ADVANCE_PAYMENT_DETAIL", resourceCulture);
            }
        }
        
        public static string ADVANCE_PAYMENT_DETAIL_LIST_ACCOUNTING {
            get {
                return ResourceManager.GetString("ADVANCE_PAYMENT_DETAIL_LIST_ACCOUNTING", resourceCulture);
            }
        }
        
        public static string ADVANCE_PAYMENT_DETAIL_LIST_AMOUNT {
            get {
                return ResourceManager.GetString("ADVANCE_PAYMENT_DETAIL_LIST_AMOUNT", resourceCulture);
            }
        }
        
        public static string ADVANCE_PAYMENT_DETAIL_LIST_BALANCE {
            get {
                return ResourceManager.GetString("ADVANCE_PAYMENT_DETAIL_LIST_BALANCE", resourceCulture);
            }
        }
        
        public static string ADVANCE_PAYMENT_DETAIL_LIST_CREATION_DATE {
            get {
                return ResourceManager.GetString("ADVANCE_PAYMENT_DETAIL_LIST_CREATION_DATE", resourceCulture);
            }
        }
        
        public static string ADVANCE_PAYMENT_DETAIL_LIST_DATE {
            get {
                return ResourceManager.GetString("ADVANCE_PAYMENT_DETAIL_LIST_DATE", resourceCulture);
            }
        }
        
        public static string ADVANCE_PAYMENT_DETAIL_LIST_EMPTY {
            get {
                return ResourceManager.GetString("ADVANCE_PAYMENT_DETAIL_LIST_EMPTY", resourceCulture);
            }
        }
        
        public static string ADVANCE_PAYMENT_DETAIL_LIST_EXPENSE_REPORT_COUNT {
            get {
                return ResourceManager.GetString("ADVANCE_PAYMENT_DETAIL_LIST_EXPENSE_REPORT_COUNT", resourceCulture);
            }
        }
        
        public static string ADVANCE_PAYMENT_DETAIL_LIST_EXPLANATION {
            get {
                return ResourceManager.GetString("ADVANCE_PAYMENT_DETAIL_LIST_EXPLANATION", resourceCulture);
            }
        }
        
        public static string ADVANCE_PAYMENT_DETAIL_LIST_NUMBER {
            get {
                return ResourceManager.GetString("ADVANCE_PAYMENT_DETAIL_LIST_NUMBER", resourceCulture);
            }
        }
        
        public static string ADVANCE_PAYMENT_DETAIL_LIST_SEPA {
            get {
                return ResourceManager.GetString("ADVANCE_PAYMENT_DETAIL_LIST_SEPA", resourceCulture);
            }
        }
        
        public static string ADVANCE_PAYMENT_EDIT_MODAL_BODY {
            get {
                return ResourceManager.GetString("ADVANCE_PAYMENT_EDIT_MODAL_BODY", resourceCulture);
            }
        }
        
        public static string ADVANCE_PAYMENT_EDIT_MODAL_TITLE {
            get {
                return ResourceManager.GetString("ADVANCE_PAYMENT_EDIT_MODAL_TITLE", resourceCulture);
            }
        }
        
        public static string ADVANCE_PAYMENT_EDIT_USER_MODAL_BODY {
            get {
                return ResourceManager.GetString("ADVANCE_PAYMENT_EDIT_USER_MODAL_BODY", resourceCulture);
            }
        }
        
        public static string ADVANCE_PAYMENT_EXPORT {
            get {
                return ResourceManager.GetString("ADVANCE_PAYMENT_EXPORT", resourceCulture);
            }
        }
        
        public static string ADVANCE_PAYMENT_EXPORT_ERROR {
            get {
                return ResourceManager.GetString("ADVANCE_PAYMENT_EXPORT_ERROR", resourceCulture);
            }
        }
        
        public static string ADVANCE_PAYMENT_EXPORT_NOTHING {
            get {
                return ResourceManager.GetString("ADVANCE_PAYMENT_EXPORT_NOTHING", resourceCulture);
            }
        }
        
        public static string ADVANCE_PAYMENT_FILTER_CHECKBOX {
            get {
                return ResourceManager.GetString("ADVANCE_PAYMENT_FILTER_CHECKBOX", resourceCulture);
            }
        }
        
        public static string ADVANCE_PAYMENT_FILTER_CHECKBOX_ADD {
            get {
                return ResourceManager.GetString("ADVANCE_PAYMENT_FILTER_CHECKBOX_ADD", resourceCulture);
            }
        }
        
        public static string ADVANCE_PAYMENT_GENERATE {
            get {
                return ResourceManager.GetString("ADVANCE_PAYMENT_GENERATE", resourceCulture);
            }
        }
        
        public static string ADVANCE_PAYMENT_GENERATE_COMPANY_WITHOUT_ACCOUNT_NUMBER {
            get {
                return ResourceManager.GetString("ADVANCE_PAYMENT_GENERATE_COMPANY_WITHOUT_ACCOUNT_NUMBER", resourceCulture);
            }
        }
        
        public static string ADVANCE_PAYMENT_GENERATE_COMPANY_WITHOUT_ACCOUNTING_FILE {
            get {
                return ResourceManager.GetString("ADVANCE_PAYMENT_GENERATE_COMPANY_WITHOUT_ACCOUNTING_FILE", resourceCulture);
            }
        }
        
        public static string ADVANCE_PAYMENT_GENERATE_COMPANY_WITHOUT_ACCOUNTING_FILE_V2 {
            get {
                return ResourceManager.GetString("ADVANCE_PAYMENT_GENERATE_COMPANY_WITHOUT_ACCOUNTING_FILE_V2", resourceCulture);
            }
        }
        
        public static string ADVANCE_PAYMENT_GENERATE_COMPANY_WITHOUT_TRANSFERT_FILE {
            get {
                return ResourceManager.GetString("ADVANCE_PAYMENT_GENERATE_COMPANY_WITHOUT_TRANSFERT_FILE", resourceCulture);
            }
        }
        
        public static string ADVANCE_PAYMENT_GENERATE_EMPTY_SELECTION {
            get {
                return ResourceManager.GetString("ADVANCE_PAYMENT_GENERATE_EMPTY_SELECTION", resourceCulture);
            }
        }
        
        public static string ADVANCE_PAYMENT_GENERATE_SEPA_ALREADY_PROCESSED {
            get {
                return ResourceManager.GetString("ADVANCE_PAYMENT_GENERATE_SEPA_ALREADY_PROCESSED", resourceCulture);
            }
        }
        
        public static string ADVANCE_PAYMENT_GENERATE_USER_WITHOUT_ACCOUNT_NUMBER {
            get {
                return ResourceManager.GetString("ADVANCE_PAYMENT_GENERATE_USER_WITHOUT_ACCOUNT_NUMBER", resourceCulture);
            }
        }
        
        public static string ADVANCE_PAYMENT_GENRATE_ACCOUNTING {
            get {
                return ResourceManager.GetString("ADVANCE_PAYMENT_GENRATE_ACCOUNTING", resourceCulture);
            }
        }
        
        public static string ADVANCE_PAYMENT_GENRATE_SEPA {
            get {
                return ResourceManager.GetString("ADVANCE_PAYMENT_GENRATE_SEPA", resourceCulture);
            }
        }
        
        public static string ADVANCE_PAYMENT_HISTORIC {
            get {
                return ResourceManager.GetString("ADVANCE_PAYMENT_HISTORIC", resourceCulture);
            }
        }
        
        public static string ADVANCE_PAYMENT_HISTORIC_TITLE {
            get {
                return ResourceManager.GetString("ADVANCE_PAYMENT_HISTORIC_TITLE", resourceCulture);
            }
        }
        
        public static string ADVANCE_PAYMENT_HISTORY_ACC_DATE {
            get {
                return ResourceManager.GetString("ADVANCE_PAYMENT_HISTORY_ACC_DATE", resourceCulture);
            }
        }
        
        public static string ADVANCE_PAYMENT_HISTORY_ACC_NUMBER {
            get {
                return ResourceManager.GetString("ADVANCE_PAYMENT_HISTORY_ACC_NUMBER", resourceCulture);
            }
        }
        
        public static string ADVANCE_PAYMENT_HISTORY_ADVANCES_AFFECTED_USERS {
            get {
                return ResourceManager.GetString("ADVANCE_PAYMENT_HISTORY_ADVANCES_AFFECTED_USERS", resourceCulture);
            }
        }
        
        public static string ADVANCE_PAYMENT_HISTORY_ADVANCES_COUNT {
            get {
                return ResourceManager.GetString("ADVANCE_PAYMENT_HISTORY_ADVANCES_COUNT", resourceCulture);
            }
        }
        
        public static string ADVANCE_PAYMENT_HISTORY_AMOUNT {
            get {
                return ResourceManager.GetString("ADVANCE_PAYMENT_HISTORY_AMOUNT", resourceCulture);
            }
        }
        
        public static string ADVANCE_PAYMENT_HISTORY_CREATION_USER {
            get {
                return ResourceManager.GetString("ADVANCE_PAYMENT_HISTORY_CREATION_USER", resourceCulture);
            }
        }
        
        public static string ADVANCE_PAYMENT_HISTORY_GENERATED_FILE_COUNT {
            get {
                return ResourceManager.GetString("ADVANCE_PAYMENT_HISTORY_GENERATED_FILE_COUNT", resourceCulture);
            }
        }
        
        public static string ADVANCE_PAYMENT_HISTORY_TYPE {
            get {
                return ResourceManager.GetString("ADVANCE_PAYMENT_HISTORY_TYPE", resourceCulture);
            }
        }
        
        public static string ADVANCE_PAYMENT_IMPORT {
            get {
                return ResourceManager.GetString("ADVANCE_PAYMENT_IMPORT", resourceCulture);
            }
        }
        
        public static string ADVANCE_PAYMENT_INFO {
            get {
                return ResourceManager.GetString("ADVANCE_PAYMENT_INFO", resourceCulture);
            }
        }
        
        public static string ADVANCE_PAYMENT_INFO_V2 {
            get {
                return ResourceManager.GetString("ADVANCE_PAYMENT_INFO_V2", resourceCulture);
            }
        }
        
        public static string ADVANCE_PAYMENT_LIST_EMPLOYEE {
            get {
                return ResourceManager.GetString("ADVANCE_PAYMENT_LIST_EMPLOYEE", resourceCulture);
            }
        }
        
        public static string ADVANCE_PAYMENT_LIST_EMPTY {
            get {
                return ResourceManager.GetString("ADVANCE_PAYMENT_LIST_EMPTY", resourceCulture);
            }
        }
        
        public static string ADVANCE_PAYMENT_LIST_PERMANENT {
            get {
                return ResourceManager.GetString("ADVANCE_PAYMENT_LIST_PERMANENT", resourceCulture);
            }
        }
        
        public static string ADVANCE_PAYMENT_LIST_PUNCTUAL {
            get {
                return ResourceManager.GetString("ADVANCE_PAYMENT_LIST_PUNCTUAL", resourceCulture);
            }
        }
        
        public static string ADVANCE_PAYMENT_MANUAL_HYBRID_AFFECTED_IN_DAY {
            get {
                return ResourceManager.GetString("ADVANCE_PAYMENT_MANUAL_HYBRID_AFFECTED_IN_DAY", resourceCulture);
            }
        }
        
        public static string ADVANCE_PAYMENT_MANUAL_HYBRID_AFFECTED_IN_DAY_INFO {
            get {
                return ResourceManager.GetString("ADVANCE_PAYMENT_MANUAL_HYBRID_AFFECTED_IN_DAY_INFO", resourceCulture);
            }
        }
        
        public static string ADVANCE_PAYMENT_MANUAL_LIST_DETAIL {
            get {
                return ResourceManager.GetString("ADVANCE_PAYMENT_MANUAL_LIST_DETAIL", resourceCulture);
            }
        }
        
        public static string ADVANCE_PAYMENT_MASS_IMPORT_FILE_FOUND {
            get {
                return ResourceManager.GetString("ADVANCE_PAYMENT_MASS_IMPORT_FILE_FOUND", resourceCulture);
            }
        }
        
        public static string ADVANCE_PAYMENT_MODE {
            get {
                return ResourceManager.GetString("ADVANCE_PAYMENT_MODE", resourceCulture);
            }
        }
        
        public static string ADVANCE_PAYMENT_MODE_AUTO {
            get {
                return ResourceManager.GetString("ADVANCE_PAYMENT_MODE_AUTO", resourceCulture);
            }
        }
        
        public static string ADVANCE_PAYMENT_MODE_AUTO_INFO {
            get {
                return ResourceManager.GetString("ADVANCE_PAYMENT_MODE_AUTO_INFO", resourceCulture);
            }
        }
        
        public static string ADVANCE_PAYMENT_MODE_CHANGE {
            get {
                return ResourceManager.GetString("ADVANCE_PAYMENT_MODE_CHANGE", resourceCulture);
            }
        }
        
        public static string ADVANCE_PAYMENT_MODE_INACTIVE {
            get {
                return ResourceManager.GetString("ADVANCE_PAYMENT_MODE_INACTIVE", resourceCulture);
            }
        }
        
        public static string ADVANCE_PAYMENT_MODE_MANUAL {
            get {
                return ResourceManager.GetString("ADVANCE_PAYMENT_MODE_MANUAL", resourceCulture);
            }
        }
        
        public static string ADVANCE_PAYMENT_MODE_MANUAL_HYBRID {
            get {
                return ResourceManager.GetString("ADVANCE_PAYMENT_MODE_MANUAL_HYBRID", resourceCulture);
            }
        }
        
        public static string ADVANCE_PAYMENT_MODE_MANUAL_HYBRID_INFO {
            get {
                return ResourceManager.GetString("ADVANCE_PAYMENT_MODE_MANUAL_HYBRID_INFO", resourceCulture);
            }
        }
        
        public static string ADVANCE_PAYMENT_MODE_MANUAL_INFO {
            get {
                return ResourceManager.GetString("ADVANCE_PAYMENT_MODE_MANUAL_INFO", resourceCulture);
            }
        }
        
        public static string ADVANCE_PAYMENT_NEGATIVE_FORBIDDEN {
            get {
                return ResourceManager.GetString("ADVANCE_PAYMENT_NEGATIVE_FORBIDDEN", resourceCulture);
            }
        }
        
        public static string ADVANCE_PAYMENT_PERMANENT {
            get {
                return ResourceManager.GetString("ADVANCE_PAYMENT_PERMANENT", resourceCulture);
            }
        }
        
        public static string ADVANCE_PAYMENT_PERMANENT_DEFAULT_DESC {
            get {
                return ResourceManager.GetString("ADVANCE_PAYMENT_PERMANENT_DEFAULT_DESC", resourceCulture);
            }
        }
        
        public static string ADVANCE_PAYMENT_PERMANENT_INFO_V2 {
            get {
                return ResourceManager.GetString("ADVANCE_PAYMENT_PERMANENT_INFO_V2", resourceCulture);
            }
        }
        
        public static string ADVANCE_PAYMENT_PUNCTUAL {
            get {
                return ResourceManager.GetString("ADVANCE_PAYMENT_PUNCTUAL", resourceCulture);
            }
        }
        
        public static string ADVANCE_PAYMENT_PUNCTUAL_AUTO_INFO_V2 {
            get {
                return ResourceManager.GetString("ADVANCE_PAYMENT_PUNCTUAL_AUTO_INFO_V2", resourceCulture);
            }
        }
        
        public static string ADVANCE_PAYMENT_PUNCTUAL_DEFAULT_DESC {
            get {
                return ResourceManager.GetString("ADVANCE_PAYMENT_PUNCTUAL_DEFAULT_DESC", resourceCulture);
            }
        }
        
        public static string ADVANCE_PAYMENT_PUNCTUAL_MANUAL_HYBRID_INFO {
            get {
                return ResourceManager.GetString("ADVANCE_PAYMENT_PUNCTUAL_MANUAL_HYBRID_INFO", resourceCulture);
            }
        }
        
        public static string ADVANCE_PAYMENT_PUNCTUAL_MANUAL_INFO_V2 {
            get {
                return ResourceManager.GetString("ADVANCE_PAYMENT_PUNCTUAL_MANUAL_INFO_V2", resourceCulture);
            }
        }
        
        public static string ADVANCE_PAYMENT_REJECT {
            get {
                return ResourceManager.GetString("ADVANCE_PAYMENT_REJECT", resourceCulture);
            }
        }
        
        public static string ADVANCE_PAYMENT_REQUEST {
            get {
                return ResourceManager.GetString("ADVANCE_PAYMENT_REQUEST", resourceCulture);
            }
        }
        
        public static string ADVANCE_PAYMENT_REQUEST_ACTIVATED {
            get {
                return ResourceManager.GetString("ADVANCE_PAYMENT_REQUEST_ACTIVATED", resourceCulture);
            }
        }
        
        public static string ADVANCE_PAYMENT_REQUEST_ACTIVATED_WARNING {
            get {
                return ResourceManager.GetString("ADVANCE_PAYMENT_REQUEST_ACTIVATED_WARNING", resourceCulture);
            }
        }
        
        public static string ADVANCE_PAYMENT_REQUEST_ADD_AMOUNT {
            get {
                return ResourceManager.GetString("ADVANCE_PAYMENT_REQUEST_ADD_AMOUNT", resourceCulture);
            }
        }
        
        public static string ADVANCE_PAYMENT_REQUEST_ADD_COMMENT {
            get {
                return ResourceManager.GetString("ADVANCE_PAYMENT_REQUEST_ADD_COMMENT", resourceCulture);
            }
        }
        
        public static string ADVANCE_PAYMENT_REQUEST_CHECKING_INFO {
            get {
                return ResourceManager.GetString("ADVANCE_PAYMENT_REQUEST_CHECKING_INFO", resourceCulture);
            }
        }
        
        public static string ADVANCE_PAYMENT_REQUEST_CHECKING_INFO_DELETE {
            get {
                return ResourceManager.GetString("ADVANCE_PAYMENT_REQUEST_CHECKING_INFO_DELETE", resourceCulture);
            }
        }
        
        public static string ADVANCE_PAYMENT_REQUEST_CHECKING_INFO_EDIT {
            get {
                return ResourceManager.GetString("ADVANCE_PAYMENT_REQUEST_CHECKING_INFO_EDIT", resourceCulture);
            }
        }
        
        public static string ADVANCE_PAYMENT_REQUEST_DELETE_MESSAGE {
            get {
                return ResourceManager.GetString("ADVANCE_PAYMENT_REQUEST_DELETE_MESSAGE", resourceCulture);
            }
        }
        
        public static string ADVANCE_PAYMENT_REQUEST_EDIT_AMOUNT {
            get {
                return ResourceManager.GetString("ADVANCE_PAYMENT_REQUEST_EDIT_AMOUNT", resourceCulture);
            }
        }
        
        public static string ADVANCE_PAYMENT_REQUEST_EDIT_AMOUNT_ZERO {
            get {
                return ResourceManager.GetString("ADVANCE_PAYMENT_REQUEST_EDIT_AMOUNT_ZERO", resourceCulture);
            }
        }
        
        public static string ADVANCE_PAYMENT_REQUEST_EDIT_BY {
            get {
                return ResourceManager.GetString("ADVANCE_PAYMENT_REQUEST_EDIT_BY", resourceCulture);
            }
        }
        
        public static string ADVANCE_PAYMENT_REQUEST_EDIT_COMMENT {
            get {
                return ResourceManager.GetString("ADVANCE_PAYMENT_REQUEST_EDIT_COMMENT", resourceCulture);
            }
        }
        
        public static string ADVANCE_PAYMENT_REQUEST_EDITED_INFO {
            get {
                return ResourceManager.GetString("ADVANCE_PAYMENT_REQUEST_EDITED_INFO", resourceCulture);
            }
        }
        
        public static string ADVANCE_PAYMENT_REQUEST_REFUSED {
            get {
                return ResourceManager.GetString("ADVANCE_PAYMENT_REQUEST_REFUSED", resourceCulture);
            }
        }
        
        public static string ADVANCE_PAYMENT_REQUEST_REJECT_INFO {
            get {
                return ResourceManager.GetString("ADVANCE_PAYMENT_REQUEST_REJECT_INFO", resourceCulture);
            }
        }
        
        public static string ADVANCE_PAYMENT_REQUEST_WITH_AMOUNT {
            get {
                return ResourceManager.GetString("ADVANCE_PAYMENT_REQUEST_WITH_AMOUNT", resourceCulture);
            }
        }
        
        public static string ADVANCE_PAYMENT_SEPA_AND_ACCOUNTING {
            get {
                return ResourceManager.GetString("ADVANCE_PAYMENT_SEPA_AND_ACCOUNTING", resourceCulture);
            }
        }
        
        public static string ADVANCE_PAYMENT_SEPA_AND_ACCOUNTING_INFO {
            get {
                return ResourceManager.GetString("ADVANCE_PAYMENT_SEPA_AND_ACCOUNTING_INFO", resourceCulture);
            }
        }
        
        public static string ADVANCE_PAYMENT_SEPA_GENERATE {
            get {
                return ResourceManager.GetString("ADVANCE_PAYMENT_SEPA_GENERATE", resourceCulture);
            }
        }
        
        public static string ADVANCE_PAYMENT_TITLE_LIST {
            get {
                return ResourceManager.GetString("ADVANCE_PAYMENT_TITLE_LIST", resourceCulture);
            }
        }
        
        public static string ADVANCE_SEPA_GENERATION_ERROR {
            get {
                return ResourceManager.GetString("ADVANCE_SEPA_GENERATION_ERROR", resourceCulture);
            }
        }
        
        public static string ADVANCED_FEATURE_MANAGEMENT {
            get {
                return ResourceManager.GetString("ADVANCED_FEATURE_MANAGEMENT", resourceCulture);
            }
        }
        
        public static string ADVANCED_FEATURES_ACTIVATE {
            get {
                return ResourceManager.GetString("ADVANCED_FEATURES_ACTIVATE", resourceCulture);
            }
        }
        
        public static string ADVANCED_FEATURES_ACTIVATE_EXPENSE_REPORT {
            get {
                return ResourceManager.GetString("ADVANCED_FEATURES_ACTIVATE_EXPENSE_REPORT", resourceCulture);
            }
        }
        
        public static string ADVANCED_SETTINGS {
            get {
                return ResourceManager.GetString("ADVANCED_SETTINGS", resourceCulture);
            }
        }
        
        public static string ADVANCED_SETTINGS_TIPS {
            get {
                return ResourceManager.GetString("ADVANCED_SETTINGS_TIPS", resourceCulture);
            }
        }
        
        public static string ADVANCED_SETTINGS_TIPS_SUPPLIER_INVOICES {
            get {
                return ResourceManager.GetString("ADVANCED_SETTINGS_TIPS_SUPPLIER_INVOICES", resourceCulture);
            }
        }
        
        public static string ADVANCES {
            get {
                return ResourceManager.GetString("ADVANCES", resourceCulture);
            }
        }
        
        public static string ADVANCES_ACCOUNTING {
            get {
                return ResourceManager.GetString("ADVANCES_ACCOUNTING", resourceCulture);
            }
        }
        
        public static string ADVANCES_ACCOUNTING_NO_FILE_GENERATED {
            get {
                return ResourceManager.GetString("ADVANCES_ACCOUNTING_NO_FILE_GENERATED", resourceCulture);
            }
        }
        
        public static string ADVANCES_PAYMENTS_ACCOUNTING_EVENT {
            get {
                return ResourceManager.GetString("ADVANCES_PAYMENTS_ACCOUNTING_EVENT", resourceCulture);
            }
        }
        
        public static string ADVANCES_PAYMENTS_DETAILS_TAB_HEADER {
            get {
                return ResourceManager.GetString("ADVANCES_PAYMENTS_DETAILS_TAB_HEADER", resourceCulture);
            }
        }
        
        public static string ADVANCES_PAYMENTS_READY_ACCOUNTING {
            get {
                return ResourceManager.GetString("ADVANCES_PAYMENTS_READY_ACCOUNTING", resourceCulture);
            }
        }
        
        public static string ADVANCES_PAYMENTS_READY_ACCOUNTING_TAB_HEADER {
            get {
                return ResourceManager.GetString("ADVANCES_PAYMENTS_READY_ACCOUNTING_TAB_HEADER", resourceCulture);
            }
        }
    }
}

#pragma warning restore 1591
