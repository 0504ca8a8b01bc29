namespace obsario.Resources {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    public partial class obsarioApp {
        
        public static string ERROR_MASS_IMPORT_ACCOUNTING_ACCOUNT_ALREADY_EXISTS {
            get {
                return ResourceManager.GetString("ERROR_MASS_IMPORT_ACCOUNTING_ACCOUNT_ALREADY_EXISTS", resourceCulture);
            }
        }
        
        public static string ERROR_MASS_IMPORT_ACCOUNTING_ACCOUNT_ASSET_ACCOUNT_NULL_OR_EMPTY {
            get {
                return ResourceManager.GetString("ERROR_MASS_IMPORT_ACCOUNTING_ACCOUNT_ASSET_ACCOUNT_NULL_OR_EMPTY", resourceCulture);
            }
        }
        
        public static string ERROR_MASS_IMPORT_ACCOUNTING_ACCOUNT_ASSET_ACCOUNT_WRONG_VALUE {
            get {
                return ResourceManager.GetString("ERROR_MASS_IMPORT_ACCOUNTING_ACCOUNT_ASSET_ACCOUNT_WRONG_VALUE", resourceCulture);
            }
        }
        
        public static string ERROR_MASS_IMPORT_ACCOUNTING_ACCOUNT_LABEL_NULL_OR_EMPTY {
            get {
                return ResourceManager.GetString("ERROR_MASS_IMPORT_ACCOUNTING_ACCOUNT_LABEL_NULL_OR_EMPTY", resourceCulture);
            }
        }
        
        public static string ERROR_MASS_IMPORT_ACCOUNTING_ACCOUNT_LABEL_TOO_LONG {
            get {
                return ResourceManager.GetString("ERROR_MASS_IMPORT_ACCOUNTING_ACCOUNT_LABEL_TOO_LONG", resourceCulture);
            }
        }
        
        public static string ERROR_MASS_IMPORT_ACCOUNTING_ACCOUNT_NOT_EXISTS {
            get {
                return ResourceManager.GetString("ERROR_MASS_IMPORT_ACCOUNTING_ACCOUNT_NOT_EXISTS", resourceCulture);
            }
        }
        
        public static string ERROR_MASS_IMPORT_ACCOUNTING_ACCOUNT_NUMBER_NULL_OR_EMPTY {
            get {
                return ResourceManager.GetString("ERROR_MASS_IMPORT_ACCOUNTING_ACCOUNT_NUMBER_NULL_OR_EMPTY", resourceCulture);
            }
        }
        
        public static string ERROR_MASS_IMPORT_ACCOUNTING_ACCOUNT_VAT_RECOVER_RATE_NULL_OR_EMPTY {
            get {
                return ResourceManager.GetString("ERROR_MASS_IMPORT_ACCOUNTING_ACCOUNT_VAT_RECOVER_RATE_NULL_OR_EMPTY", resourceCulture);
            }
        }
        
        public static string ERROR_MASS_IMPORT_ACCOUNTING_ACCOUNT_VAT_RECOVER_RATE_WRONG_VALUE {
            get {
                return ResourceManager.GetString("ERROR_MASS_IMPORT_ACCOUNTING_ACCOUNT_VAT_RECOVER_RATE_WRONG_VALUE", resourceCulture);
            }
        }
        
        public static string ERROR_MASS_IMPORT_IMPOSSIBLE_TRIAL_ACCOUNT {
            get {
                return ResourceManager.GetString("ERROR_MASS_IMPORT_IMPOSSIBLE_TRIAL_ACCOUNT", resourceCulture);
            }
        }
        
        public static string ERROR_MASS_IMPORT_LIMIT_REACHED {
            get {
                return ResourceManager.GetString("ERROR_MASS_IMPORT_LIMIT_REACHED", resourceCulture);
            }
        }
        
        public static string ERROR_MASS_IMPORT_NOT_OBSARIO_IMPORT_FILE {
            get {
                return ResourceManager.GetString("ERROR_MASS_IMPORT_NOT_OBSARIO_IMPORT_FILE", resourceCulture);
            }
        }
        
        public static string ERROR_MASS_IMPORT_WRONG_TYPE {
            get {
                return ResourceManager.GetString("ERROR_MASS_IMPORT_WRONG_TYPE", resourceCulture);
            }
        }
        
        public static string ERROR_MASS_IMPORT_WRONG_VERSION {
            get {
                return ResourceManager.GetString("ERROR_MASS_IMPORT_WRONG_VERSION", resourceCulture);
            }
        }
        
        public static string ERROR_MESSAGE_CREDIT_TOTAL_AMOUNT_MUST_BE_NEGATIVE {
            get {
                return ResourceManager.GetString("ERROR_MESSAGE_CREDIT_TOTAL_AMOUNT_MUST_BE_NEGATIVE", resourceCulture);
            }
        }
        
        public static string ERROR_MESSAGE_EXPENSE_BAD_TAX_AMOUNT {
            get {
                return ResourceManager.GetString("ERROR_MESSAGE_EXPENSE_BAD_TAX_AMOUNT", resourceCulture);
            }
        }
        
        public static string ERROR_MESSAGE_EXPENSE_BAD_TAX_AMOUNT_V2 {
            get {
                return ResourceManager.GetString("ERROR_MESSAGE_EXPENSE_BAD_TAX_AMOUNT_V2", resourceCulture);
            }
        }
        
        public static string ERROR_MESSAGE_EXPENSE_DUPLICATE_TAX_RATE {
            get {
                return ResourceManager.GetString("ERROR_MESSAGE_EXPENSE_DUPLICATE_TAX_RATE", resourceCulture);
            }
        }
        
        public static string ERROR_MESSAGE_INCOMPLETE_EXPENSE {
            get {
                return ResourceManager.GetString("ERROR_MESSAGE_INCOMPLETE_EXPENSE", resourceCulture);
            }
        }
        
        public static string ERROR_MESSAGE_INCOMPLETE_MISSION_ORDER_EXPENSE {
            get {
                return ResourceManager.GetString("ERROR_MESSAGE_INCOMPLETE_MISSION_ORDER_EXPENSE", resourceCulture);
            }
        }
        
        public static string ERROR_MESSAGE_INVOICE_DEPOSIT_MUST_BE_POSITIVE {
            get {
                return ResourceManager.GetString("ERROR_MESSAGE_INVOICE_DEPOSIT_MUST_BE_POSITIVE", resourceCulture);
            }
        }
        
        public static string ERROR_MESSAGE_INVOICE_DEPOSIT_MUST_BE_UNDER_TOTAL {
            get {
                return ResourceManager.GetString("ERROR_MESSAGE_INVOICE_DEPOSIT_MUST_BE_UNDER_TOTAL", resourceCulture);
            }
        }
        
        public static string ERROR_MESSAGE_INVOICE_LINE_BAD_TAX_AMOUNT {
            get {
                return ResourceManager.GetString("ERROR_MESSAGE_INVOICE_LINE_BAD_TAX_AMOUNT", resourceCulture);
            }
        }
        
        public static string ERROR_MESSAGE_INVOICE_LINE_BAD_TAX_AMOUNT_POSITIVE {
            get {
                return ResourceManager.GetString("ERROR_MESSAGE_INVOICE_LINE_BAD_TAX_AMOUNT_POSITIVE", resourceCulture);
            }
        }
        
        public static string ERROR_MESSAGE_INVOICE_LINE_TAX_GREATER_THAN_ALL_TAX_INCLUDED {
            get {
                return ResourceManager.GetString("ERROR_MESSAGE_INVOICE_LINE_TAX_GREATER_THAN_ALL_TAX_INCLUDED", resourceCulture);
            }
        }
        
        public static string ERROR_MESSAGE_INVOICE_TOTAL_AMOUNT_MUST_BE_POSITIVE {
            get {
                return ResourceManager.GetString("ERROR_MESSAGE_INVOICE_TOTAL_AMOUNT_MUST_BE_POSITIVE", resourceCulture);
            }
        }
        
        public static string ERROR_MESSAGE_MASS_REPORT_VALIDATE_WITH_OPENED_CONVERSATIONS {
            get {
                return ResourceManager.GetString("ERROR_MESSAGE_MASS_REPORT_VALIDATE_WITH_OPENED_CONVERSATIONS", resourceCulture);
            }
        }
        
        public static string ERROR_MESSAGE_PURCHASE_REQUEST_MUST_BE_GREATER_THAN_0 {
            get {
                return ResourceManager.GetString("ERROR_MESSAGE_PURCHASE_REQUEST_MUST_BE_GREATER_THAN_0", resourceCulture);
            }
        }
        
        public static string ERROR_MESSAGE_REPORT_DATE_SUP {
            get {
                return ResourceManager.GetString("ERROR_MESSAGE_REPORT_DATE_SUP", resourceCulture);
            }
        }
        
        public static string ERROR_MESSAGE_REPORT_DATES_SUPS {
            get {
                return ResourceManager.GetString("ERROR_MESSAGE_REPORT_DATES_SUPS", resourceCulture);
            }
        }
        
        public static string ERROR_MISSING_KEY_FILE {
            get {
                return ResourceManager.GetString("ERROR_MISSING_KEY_FILE", resourceCulture);
            }
        }
        
        public static string ERROR_NAME_NOT_UNIQUE {
            get {
                return ResourceManager.GetString("ERROR_NAME_NOT_UNIQUE", resourceCulture);
            }
        }
        
        public static string ERROR_PURCHASE_REQUEST_ALREADY_DELETED {
            get {
                return ResourceManager.GetString("ERROR_PURCHASE_REQUEST_ALREADY_DELETED", resourceCulture);
            }
        }
        
        public static string ERROR_PURCHASE_REQUEST_DOCUMENT_NOT_FOUND {
            get {
                return ResourceManager.GetString("ERROR_PURCHASE_REQUEST_DOCUMENT_NOT_FOUND", resourceCulture);
            }
        }
        
        public static string ERROR_PURCHASE_REQUEST_LINKED_TO_INVOICE {
            get {
                return ResourceManager.GetString("ERROR_PURCHASE_REQUEST_LINKED_TO_INVOICE", resourceCulture);
            }
        }
        
        public static string EXAMPLE_WEBSITE_SUPPLIER_LOGO {
            get {
                return ResourceManager.GetString("EXAMPLE_WEBSITE_SUPPLIER_LOGO", resourceCulture);
            }
        }
        
        public static string EXCEEDED {
            get {
                return ResourceManager.GetString("EXCEEDED", resourceCulture);
            }
        }
        
        public static string EXCEEDING_OR_TO_REIMBURSE {
            get {
                return ResourceManager.GetString("EXCEEDING_OR_TO_REIMBURSE", resourceCulture);
            }
        }
        
        public static string EXCEL_CELL_MUST_BE_IN_DATE_FORMAT {
            get {
                return ResourceManager.GetString("EXCEL_CELL_MUST_BE_IN_DATE_FORMAT", resourceCulture);
            }
        }
        
        public static string EXENSE_REJECT_COUNT {
            get {
                return ResourceManager.GetString("EXENSE_REJECT_COUNT", resourceCulture);
            }
        }
        
        public static string EXPECTED_DATE {
            get {
                return ResourceManager.GetString("EXPECTED_DATE", resourceCulture);
            }
        }
        
        public static string EXPENSE {
            get {
                return ResourceManager.GetString("EXPENSE", resourceCulture);
            }
        }
        
        public static string EXPENSE_ACTIONS {
            get {
                return ResourceManager.GetString("EXPENSE_ACTIONS", resourceCulture);
            }
        }
        
        public static string EXPENSE_ADD_CHILD_TIPS {
            get {
                return ResourceManager.GetString("EXPENSE_ADD_CHILD_TIPS", resourceCulture);
            }
        }
        
        public static string EXPENSE_ADD_DURING_VALIDATION_MESSAGE {
            get {
                return ResourceManager.GetString("EXPENSE_ADD_DURING_VALIDATION_MESSAGE", resourceCulture);
            }
        }
        
        public static string EXPENSE_AFFECTED_TO_REPORT {
            get {
                return ResourceManager.GetString("EXPENSE_AFFECTED_TO_REPORT", resourceCulture);
            }
        }
        
        public static string EXPENSE_ALERT_DOUBLE {
            get {
                return ResourceManager.GetString("EXPENSE_ALERT_DOUBLE", resourceCulture);
            }
        }
        
        public static string EXPENSE_ALERT_DOUBLE_INTER_EMPLOYEE {
            get {
                return ResourceManager.GetString("EXPENSE_ALERT_DOUBLE_INTER_EMPLOYEE", resourceCulture);
            }
        }
        
        public static string EXPENSE_ALERT_DOUBLE_MISSION_ORDER {
            get {
                return ResourceManager.GetString("EXPENSE_ALERT_DOUBLE_MISSION_ORDER", resourceCulture);
            }
        }
        
        public static string EXPENSE_ALERT_PUBLIC_HOLIDAY {
            get {
                return ResourceManager.GetString("EXPENSE_ALERT_PUBLIC_HOLIDAY", resourceCulture);
            }
        }
        
        public static string EXPENSE_ALERT_TAXE {
            get {
                return ResourceManager.GetString("EXPENSE_ALERT_TAXE", resourceCulture);
            }
        }
        
        public static string EXPENSE_ALERT_USER_HOLIDAY {
            get {
                return ResourceManager.GetString("EXPENSE_ALERT_USER_HOLIDAY", resourceCulture);
            }
        }
        
        public static string EXPENSE_ALERT_VEHICLE_STATUS_LOAN_VEHICLE {
            get {
                return ResourceManager.GetString("EXPENSE_ALERT_VEHICLE_STATUS_LOAN_VEHICLE", resourceCulture);
            }
        }
        
        public static string EXPENSE_ALERT_VEHICLE_STATUS_NO_LOAN_VEHICLE {
            get {
                return ResourceManager.GetString("EXPENSE_ALERT_VEHICLE_STATUS_NO_LOAN_VEHICLE", resourceCulture);
            }
        }
        
        public static string EXPENSE_ALERT_VEHICLE_STATUS_REPLACED {
            get {
                return ResourceManager.GetString("EXPENSE_ALERT_VEHICLE_STATUS_REPLACED", resourceCulture);
            }
        }
        
        public static string EXPENSE_ALERT_VEHICLE_STATUS_UNAVAILABLE {
            get {
                return ResourceManager.GetString("EXPENSE_ALERT_VEHICLE_STATUS_UNAVAILABLE", resourceCulture);
            }
        }
        
        public static string EXPENSE_ALERT_WEEKEND {
            get {
                return ResourceManager.GetString("EXPENSE_ALERT_WEEKEND", resourceCulture);
            }
        }
        
        public static string EXPENSE_ALERTS {
            get {
                return ResourceManager.GetString("EXPENSE_ALERTS", resourceCulture);
            }
        }
        
        public static string EXPENSE_AMOUNT_LIMITED {
            get {
                return ResourceManager.GetString("EXPENSE_AMOUNT_LIMITED", resourceCulture);
            }
        }
        
        public static string EXPENSE_AMOUNT_NOT_SAME_AS_TRANSACTION {
            get {
                return ResourceManager.GetString("EXPENSE_AMOUNT_NOT_SAME_AS_TRANSACTION", resourceCulture);
            }
        }
        
        public static string EXPENSE_AMOUNT_REIMBURSED {
            get {
                return ResourceManager.GetString("EXPENSE_AMOUNT_REIMBURSED", resourceCulture);
            }
        }
        
        public static string EXPENSE_AMOUNT_REIMBURSED_BEFORE_ADVANCE {
            get {
                return ResourceManager.GetString("EXPENSE_AMOUNT_REIMBURSED_BEFORE_ADVANCE", resourceCulture);
            }
        }
        
        public static string EXPENSE_AMOUNT_TAX_AMOUNT {
            get {
                return ResourceManager.GetString("EXPENSE_AMOUNT_TAX_AMOUNT", resourceCulture);
            }
        }
        
        public static string EXPENSE_AMOUNT_TAX_EXCLUDED {
            get {
                return ResourceManager.GetString("EXPENSE_AMOUNT_TAX_EXCLUDED", resourceCulture);
            }
        }
        
        public static string EXPENSE_AMOUNT_TAX_EXCLUDED_SHORT {
            get {
                return ResourceManager.GetString("EXPENSE_AMOUNT_TAX_EXCLUDED_SHORT", resourceCulture);
            }
        }
        
        public static string EXPENSE_AMOUNT_TAX_INCLUDED {
            get {
                return ResourceManager.GetString("EXPENSE_AMOUNT_TAX_INCLUDED", resourceCulture);
            }
        }
        
        public static string EXPENSE_AMOUNT_TAX_INCLUDED_SHORT {
            get {
                return ResourceManager.GetString("EXPENSE_AMOUNT_TAX_INCLUDED_SHORT", resourceCulture);
            }
        }
        
        public static string EXPENSE_AMOUNT_TTC {
            get {
                return ResourceManager.GetString("EXPENSE_AMOUNT_TTC", resourceCulture);
            }
        }
        
        public static string EXPENSE_ANALYTICS {
            get {
                return ResourceManager.GetString("EXPENSE_ANALYTICS", resourceCulture);
            }
        }
        
        public static string EXPENSE_AVERAGE_AMOUNT_TAX_INCLUDED {
            get {
                return ResourceManager.GetString("EXPENSE_AVERAGE_AMOUNT_TAX_INCLUDED", resourceCulture);
            }
        }
        
        public static string EXPENSE_CAN_T_HAVE_DUPLICATE_CATEGORY {
            get {
                return ResourceManager.GetString("EXPENSE_CAN_T_HAVE_DUPLICATE_CATEGORY", resourceCulture);
            }
        }
        
        public static string EXPENSE_CANNOT_CHANGE_EXPENSE_TYPE {
            get {
                return ResourceManager.GetString("EXPENSE_CANNOT_CHANGE_EXPENSE_TYPE", resourceCulture);
            }
        }
        
        public static string EXPENSE_CANNOT_CHANGE_REPORT_PERDIEM {
            get {
                return ResourceManager.GetString("EXPENSE_CANNOT_CHANGE_REPORT_PERDIEM", resourceCulture);
            }
        }
        
        public static string EXPENSE_CANNOT_CLONE_CHANGE_CATEGORY_PERDIEM {
            get {
                return ResourceManager.GetString("EXPENSE_CANNOT_CLONE_CHANGE_CATEGORY_PERDIEM", resourceCulture);
            }
        }
        
        public static string EXPENSE_CANNOT_CLONE_UNSAVED {
            get {
                return ResourceManager.GetString("EXPENSE_CANNOT_CLONE_UNSAVED", resourceCulture);
            }
        }
        
        public static string EXPENSE_CANNOT_DELETE {
            get {
                return ResourceManager.GetString("EXPENSE_CANNOT_DELETE", resourceCulture);
            }
        }
        
        public static string EXPENSE_CANNOT_MODIFY_ELEMENT {
            get {
                return ResourceManager.GetString("EXPENSE_CANNOT_MODIFY_ELEMENT", resourceCulture);
            }
        }
        
        public static string EXPENSE_CANNOT_MODIFY_ELEMENT_ADMIN {
            get {
                return ResourceManager.GetString("EXPENSE_CANNOT_MODIFY_ELEMENT_ADMIN", resourceCulture);
            }
        }
        
        public static string EXPENSE_CANNOT_UPDATE_EXPENSE_FOR_OTHER_USER {
            get {
                return ResourceManager.GetString("EXPENSE_CANNOT_UPDATE_EXPENSE_FOR_OTHER_USER", resourceCulture);
            }
        }
        
        public static string EXPENSE_CANNOT_UPDATE_NOT_OPEN_EXPENSE {
            get {
                return ResourceManager.GetString("EXPENSE_CANNOT_UPDATE_NOT_OPEN_EXPENSE", resourceCulture);
            }
        }
        
        public static string EXPENSE_CATEG_HOTEL_NIGHT {
            get {
                return ResourceManager.GetString("EXPENSE_CATEG_HOTEL_NIGHT", resourceCulture);
            }
        }
        
        public static string EXPENSE_CATEG_HOTEL_NIGHTS {
            get {
                return ResourceManager.GetString("EXPENSE_CATEG_HOTEL_NIGHTS", resourceCulture);
            }
        }
        
        public static string EXPENSE_CATEG_HOTEL_TAX_AMOUNT {
            get {
                return ResourceManager.GetString("EXPENSE_CATEG_HOTEL_TAX_AMOUNT", resourceCulture);
            }
        }
        
        public static string EXPENSE_CATEG_PLANE_FLIGHT_NUMBER {
            get {
                return ResourceManager.GetString("EXPENSE_CATEG_PLANE_FLIGHT_NUMBER", resourceCulture);
            }
        }
        
        public static string EXPENSE_CATEG_TIP_AMOUNT {
            get {
                return ResourceManager.GetString("EXPENSE_CATEG_TIP_AMOUNT", resourceCulture);
            }
        }
        
        public static string EXPENSE_CATEG_TRAIN_NUMBER {
            get {
                return ResourceManager.GetString("EXPENSE_CATEG_TRAIN_NUMBER", resourceCulture);
            }
        }
        
        public static string EXPENSE_CATEGORIY_NO_AXE_STATUS {
            get {
                return ResourceManager.GetString("EXPENSE_CATEGORIY_NO_AXE_STATUS", resourceCulture);
            }
        }
        
        public static string EXPENSE_CATEGORIY_NO_AXE_STATUS_V2 {
            get {
                return ResourceManager.GetString("EXPENSE_CATEGORIY_NO_AXE_STATUS_V2", resourceCulture);
            }
        }
        
        public static string EXPENSE_CATEGORY {
            get {
                return ResourceManager.GetString("EXPENSE_CATEGORY", resourceCulture);
            }
        }
        
        public static string EXPENSE_CATEGORY_ACCOUNTING_ACCOUNT {
            get {
                return ResourceManager.GetString("EXPENSE_CATEGORY_ACCOUNTING_ACCOUNT", resourceCulture);
            }
        }
        
        public static string EXPENSE_CATEGORY_ACCOUNTING_ACCOUNT_CONFIGURED_HINT {
            get {
                return ResourceManager.GetString("EXPENSE_CATEGORY_ACCOUNTING_ACCOUNT_CONFIGURED_HINT", resourceCulture);
            }
        }
        
        public static string EXPENSE_CATEGORY_ACCOUNTING_ACCOUNT_MLTIPLE_HINT {
            get {
                return ResourceManager.GetString("EXPENSE_CATEGORY_ACCOUNTING_ACCOUNT_MLTIPLE_HINT", resourceCulture);
            }
        }
        
        public static string EXPENSE_CATEGORY_ACTIVATED {
            get {
                return ResourceManager.GetString("EXPENSE_CATEGORY_ACTIVATED", resourceCulture);
            }
        }
        
        public static string EXPENSE_CATEGORY_ACTIVATED_LONG {
            get {
                return ResourceManager.GetString("EXPENSE_CATEGORY_ACTIVATED_LONG", resourceCulture);
            }
        }
        
        public static string EXPENSE_CATEGORY_ADD_LIMIT {
            get {
                return ResourceManager.GetString("EXPENSE_CATEGORY_ADD_LIMIT", resourceCulture);
            }
        }
        
        public static string EXPENSE_CATEGORY_ADD_TAX_RATE_DUPLICATED_ERROR {
            get {
                return ResourceManager.GetString("EXPENSE_CATEGORY_ADD_TAX_RATE_DUPLICATED_ERROR", resourceCulture);
            }
        }
        
        public static string EXPENSE_CATEGORY_ADVANCED_HINT {
            get {
                return ResourceManager.GetString("EXPENSE_CATEGORY_ADVANCED_HINT", resourceCulture);
            }
        }
        
        public static string EXPENSE_CATEGORY_ADVANCED_HINT_2 {
            get {
                return ResourceManager.GetString("EXPENSE_CATEGORY_ADVANCED_HINT_2", resourceCulture);
            }
        }
        
        public static string EXPENSE_CATEGORY_ALERT_LIMIT_TIPS {
            get {
                return ResourceManager.GetString("EXPENSE_CATEGORY_ALERT_LIMIT_TIPS", resourceCulture);
            }
        }
        
        public static string EXPENSE_CATEGORY_AUTO_CREATE_EXPENSE {
            get {
                return ResourceManager.GetString("EXPENSE_CATEGORY_AUTO_CREATE_EXPENSE", resourceCulture);
            }
        }
        
        public static string EXPENSE_CATEGORY_AUTO_CREATE_EXPENSE_ALLOW_DELETE {
            get {
                return ResourceManager.GetString("EXPENSE_CATEGORY_AUTO_CREATE_EXPENSE_ALLOW_DELETE", resourceCulture);
            }
        }
        
        public static string EXPENSE_CATEGORY_AUTO_CREATE_EXPENSE_HINT {
            get {
                return ResourceManager.GetString("EXPENSE_CATEGORY_AUTO_CREATE_EXPENSE_HINT", resourceCulture);
            }
        }
        
        public static string EXPENSE_CATEGORY_AVERAGE_DEFAULT_LIMIT_ALERT_TEXT {
            get {
                return ResourceManager.GetString("EXPENSE_CATEGORY_AVERAGE_DEFAULT_LIMIT_ALERT_TEXT", resourceCulture);
            }
        }
        
        public static string EXPENSE_CATEGORY_AVERAGE_LIMITS_TIPS {
            get {
                return ResourceManager.GetString("EXPENSE_CATEGORY_AVERAGE_LIMITS_TIPS", resourceCulture);
            }
        }
        
        public static string EXPENSE_CATEGORY_AXE_COSTCENTER_HIDDEN_HINT {
            get {
                return ResourceManager.GetString("EXPENSE_CATEGORY_AXE_COSTCENTER_HIDDEN_HINT", resourceCulture);
            }
        }
        
        public static string EXPENSE_CATEGORY_AXE_HIDDEN_CAN_APPLY_DEFAULT_VALUE {
            get {
                return ResourceManager.GetString("EXPENSE_CATEGORY_AXE_HIDDEN_CAN_APPLY_DEFAULT_VALUE", resourceCulture);
            }
        }
        
        public static string EXPENSE_CATEGORY_AXE_HIDDEN_CAN_APPLY_DEFAULT_VALUE_HINT {
            get {
                return ResourceManager.GetString("EXPENSE_CATEGORY_AXE_HIDDEN_CAN_APPLY_DEFAULT_VALUE_HINT", resourceCulture);
            }
        }
        
        public static string EXPENSE_CATEGORY_AXE_HIDDEN_CAN_NOT_APPLY_DEFAULT_VALUE {
            get {
                return ResourceManager.GetString("EXPENSE_CATEGORY_AXE_HIDDEN_CAN_NOT_APPLY_DEFAULT_VALUE", resourceCulture);
            }
        }
        
        public static string EXPENSE_CATEGORY_AXE_MEALTYPE_HIDDEN_CAN_APPLY_DEFAULT_VALUE {
            get {
                return ResourceManager.GetString("EXPENSE_CATEGORY_AXE_MEALTYPE_HIDDEN_CAN_APPLY_DEFAULT_VALUE", resourceCulture);
            }
        }
        
        public static string EXPENSE_CATEGORY_AXE_MEALTYPE_PREFILL_SPECIFIC {
            get {
                return ResourceManager.GetString("EXPENSE_CATEGORY_AXE_MEALTYPE_PREFILL_SPECIFIC", resourceCulture);
            }
        }
        
        public static string EXPENSE_CATEGORY_AXE_MEALTYPE_PREFILL_SPECIFIC_2 {
            get {
                return ResourceManager.GetString("EXPENSE_CATEGORY_AXE_MEALTYPE_PREFILL_SPECIFIC_2", resourceCulture);
            }
        }
        
        public static string EXPENSE_CATEGORY_AXE_RECEIPT_KM_HALF_MANDATORY {
            get {
                return ResourceManager.GetString("EXPENSE_CATEGORY_AXE_RECEIPT_KM_HALF_MANDATORY", resourceCulture);
            }
        }
        
        public static string EXPENSE_CATEGORY_AXE_RECEIPT_KM_HIDDEN {
            get {
                return ResourceManager.GetString("EXPENSE_CATEGORY_AXE_RECEIPT_KM_HIDDEN", resourceCulture);
            }
        }
        
        public static string EXPENSE_CATEGORY_AXE_RECEIPT_KM_MANDATORY {
            get {
                return ResourceManager.GetString("EXPENSE_CATEGORY_AXE_RECEIPT_KM_MANDATORY", resourceCulture);
            }
        }
        
        public static string EXPENSE_CATEGORY_AXE_RECEIPT_KM_OPTIONAL {
            get {
                return ResourceManager.GetString("EXPENSE_CATEGORY_AXE_RECEIPT_KM_OPTIONAL", resourceCulture);
            }
        }
        
        public static string EXPENSE_CATEGORY_AXE_TAX_HIDDEN_HINT {
            get {
                return ResourceManager.GetString("EXPENSE_CATEGORY_AXE_TAX_HIDDEN_HINT", resourceCulture);
            }
        }
        
        public static string EXPENSE_CATEGORY_BAD_LIMITS {
            get {
                return ResourceManager.GetString("EXPENSE_CATEGORY_BAD_LIMITS", resourceCulture);
            }
        }
        
        public static string EXPENSE_CATEGORY_BLOCKING_LIMIT_TIPS {
            get {
                return ResourceManager.GetString("EXPENSE_CATEGORY_BLOCKING_LIMIT_TIPS", resourceCulture);
            }
        }
        
        public static string EXPENSE_CATEGORY_BUSINESS_TRIP_NAME_REQUIRED_TYPE_ALWAYS {
            get {
                return ResourceManager.GetString("EXPENSE_CATEGORY_BUSINESS_TRIP_NAME_REQUIRED_TYPE_ALWAYS", resourceCulture);
            }
        }
        
        public static string EXPENSE_CATEGORY_BUSINESS_TRIP_NAME_REQUIRED_TYPE_HINT {
            get {
                return ResourceManager.GetString("EXPENSE_CATEGORY_BUSINESS_TRIP_NAME_REQUIRED_TYPE_HINT", resourceCulture);
            }
        }
        
        public static string EXPENSE_CATEGORY_BUSINESS_TRIP_NAME_REQUIRED_TYPE_ONDAYTRIP {
            get {
                return ResourceManager.GetString("EXPENSE_CATEGORY_BUSINESS_TRIP_NAME_REQUIRED_TYPE_ONDAYTRIP", resourceCulture);
            }
        }
        
        public static string EXPENSE_CATEGORY_BUSINESS_TRIP_NAME_REQUIRED_TYPE_ONMANYDAYSTRIP {
            get {
                return ResourceManager.GetString("EXPENSE_CATEGORY_BUSINESS_TRIP_NAME_REQUIRED_TYPE_ONMANYDAYSTRIP", resourceCulture);
            }
        }
        
        public static string EXPENSE_CATEGORY_BY_COMPANY {
            get {
                return ResourceManager.GetString("EXPENSE_CATEGORY_BY_COMPANY", resourceCulture);
            }
        }
        
        public static string EXPENSE_CATEGORY_CANT_DEACTIVATE {
            get {
                return ResourceManager.GetString("EXPENSE_CATEGORY_CANT_DEACTIVATE", resourceCulture);
            }
        }
        
        public static string EXPENSE_CATEGORY_CAPTION {
            get {
                return ResourceManager.GetString("EXPENSE_CATEGORY_CAPTION", resourceCulture);
            }
        }
        
        public static string EXPENSE_CATEGORY_CAPTION_HINT {
            get {
                return ResourceManager.GetString("EXPENSE_CATEGORY_CAPTION_HINT", resourceCulture);
            }
        }
        
        public static string EXPENSE_CATEGORY_CAPTION_SHORT {
            get {
                return ResourceManager.GetString("EXPENSE_CATEGORY_CAPTION_SHORT", resourceCulture);
            }
        }
        
        public static string EXPENSE_CATEGORY_CAPTION_SHORT_HINT {
            get {
                return ResourceManager.GetString("EXPENSE_CATEGORY_CAPTION_SHORT_HINT", resourceCulture);
            }
        }
        
        public static string EXPENSE_CATEGORY_COPY_AXES_FROM_MISSION_ORDER {
            get {
                return ResourceManager.GetString("EXPENSE_CATEGORY_COPY_AXES_FROM_MISSION_ORDER", resourceCulture);
            }
        }
        
        public static string EXPENSE_CATEGORY_COPY_AXES_FROM_MISSION_ORDER_INFO {
            get {
                return ResourceManager.GetString("EXPENSE_CATEGORY_COPY_AXES_FROM_MISSION_ORDER_INFO", resourceCulture);
            }
        }
        
        public static string EXPENSE_CATEGORY_DEFAULT_AVERAGE_LIMIT_BLOC_TEXT {
            get {
                return ResourceManager.GetString("EXPENSE_CATEGORY_DEFAULT_AVERAGE_LIMIT_BLOC_TEXT", resourceCulture);
            }
        }
    }
}
