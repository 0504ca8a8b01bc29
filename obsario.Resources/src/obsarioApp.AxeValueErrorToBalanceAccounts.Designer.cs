namespace obsario.Resources {
    public partial class obsarioApp {

        public static string AXE_VALUE_ERROR_CODE_LENGTH_GREATER_THAN_255 {
            get {
                return ResourceManager.GetString("AXE_VALUE_ERROR_CODE_LENGTH_GREATER_THAN_255", resourceCulture);
            }
        }
        
        public static string AXE_VALUE_ERROR_CODE_NOT_UNIQUE {
            get {
                return ResourceManager.GetString("AXE_VALUE_ERROR_CODE_NOT_UNIQUE", resourceCulture);
            }
        }
        
        public static string AXE_VALUE_ERROR_MIN_GRANTINGS {
            get {
                return ResourceManager.GetString("AXE_VALUE_ERROR_MIN_GRANTINGS", resourceCulture);
            }
        }

        public static string AXE_VALUE_IMPACT_REBILLABLE {
            get {
                return ResourceManager.GetString("AXE_VALUE_IMPACT_REBILLABLE", resourceCulture);
            }
        }
        
        public static string AXE_VALUE_IMPACT_REBILLABLE_INFO {
            get {
                return ResourceManager.GetString("AXE_VALUE_IMPACT_REBILLABLE_INFO", resourceCulture);
            }
        }
        
        public static string AXE_VALUE_IMPACT_REBILLABLE_VALUE {
            get {
                return ResourceManager.GetString("AXE_VALUE_IMPACT_REBILLABLE_VALUE", resourceCulture);
            }
        }

        public static string AXE_VALUE_MAKE_COMMENT_MANDATORY {
            get {
                return ResourceManager.GetString("AXE_VALUE_MAKE_COMMENT_MANDATORY", resourceCulture);
            }
        }
        
        public static string AXE_VALUE_MAKE_COMMENT_MANDATORY_DESCRIPTION {
            get {
                return ResourceManager.GetString("AXE_VALUE_MAKE_COMMENT_MANDATORY_DESCRIPTION", resourceCulture);
            }
        }
        
        public static string AXE_VALUE_MAKE_COMMENT_MANDATORY_INFO {
            get {
                return ResourceManager.GetString("AXE_VALUE_MAKE_COMMENT_MANDATORY_INFO", resourceCulture);
            }
        }

        public static string AXE_VALUE_MASS_DELETE {
            get {
                return ResourceManager.GetString("AXE_VALUE_MASS_DELETE", resourceCulture);
            }
        }
        
        public static string AXE_VALUE_NEW {
            get {
                return ResourceManager.GetString("AXE_VALUE_NEW", resourceCulture);
            }
        }
        
        public static string AXE_VALUE_PARENT {
            get {
                return ResourceManager.GetString("AXE_VALUE_PARENT", resourceCulture);
            }
        }
        
        public static string AXE_VALUE_PARENT_CODE {
            get {
                return ResourceManager.GetString("AXE_VALUE_PARENT_CODE", resourceCulture);
            }
        }
        
        public static string AXE_VALUE_PAYMENT_METHOD_IS_LINKED_TO_OBSARIO_CARD {
            get {
                return ResourceManager.GetString("AXE_VALUE_PAYMENT_METHOD_IS_LINKED_TO_OBSARIO_CARD", resourceCulture);
            }
        }
        
        public static string AXE_VALUE_REACTIVATION_MESSAGE {
            get {
                return ResourceManager.GetString("AXE_VALUE_REACTIVATION_MESSAGE", resourceCulture);
            }
        }
        
        public static string AXE_VALUE_REBILLABLE_DEFAULT_STATE {
            get {
                return ResourceManager.GetString("AXE_VALUE_REBILLABLE_DEFAULT_STATE", resourceCulture);
            }
        }
        
        public static string AXE_VALUE_REPARTITION {
            get {
                return ResourceManager.GetString("AXE_VALUE_REPARTITION", resourceCulture);
            }
        }
        
        public static string AXE_VALUE_REPARTITION_ALREADY_DEFINED {
            get {
                return ResourceManager.GetString("AXE_VALUE_REPARTITION_ALREADY_DEFINED", resourceCulture);
            }
        }
        
        public static string AXE_VALUE_REPARTITION_DATERANGE_INCOHERENT {
            get {
                return ResourceManager.GetString("AXE_VALUE_REPARTITION_DATERANGE_INCOHERENT", resourceCulture);
            }
        }
        
        public static string AXE_VALUE_REPARTITION_HINT {
            get {
                return ResourceManager.GetString("AXE_VALUE_REPARTITION_HINT", resourceCulture);
            }
        }
        
        public static string AXE_VALUE_REPARTITION_MORE_THAN_100 {
            get {
                return ResourceManager.GetString("AXE_VALUE_REPARTITION_MORE_THAN_100", resourceCulture);
            }
        }
        
        public static string AXE_VALUE_REPARTITION_MUST_BE_100 {
            get {
                return ResourceManager.GetString("AXE_VALUE_REPARTITION_MUST_BE_100", resourceCulture);
            }
        }
        
        public static string AXE_VALUE_REPARTITION_VALUE_IS_ALREADY_DISTRIBUTED {
            get {
                return ResourceManager.GetString("AXE_VALUE_REPARTITION_VALUE_IS_ALREADY_DISTRIBUTED", resourceCulture);
            }
        }
        
        public static string AXE_VALUE_REPARTITION_VALUE_IS_CURRENT {
            get {
                return ResourceManager.GetString("AXE_VALUE_REPARTITION_VALUE_IS_CURRENT", resourceCulture);
            }
        }
        
        public static string AXE_VALUE_RESTREINT_GRANTINGS {
            get {
                return ResourceManager.GetString("AXE_VALUE_RESTREINT_GRANTINGS", resourceCulture);
            }
        }
        
        public static string AXE_VALUE_RESTRICTIONS {
            get {
                return ResourceManager.GetString("AXE_VALUE_RESTRICTIONS", resourceCulture);
            }
        }
        
        public static string AXE_VALUE_USER_CAN_CHANGE_REBILLABLE {
            get {
                return ResourceManager.GetString("AXE_VALUE_USER_CAN_CHANGE_REBILLABLE", resourceCulture);
            }
        }

        public static string AXE_VALUE_VALIDITY_DATE {
            get {
                return ResourceManager.GetString("AXE_VALUE_VALIDITY_DATE", resourceCulture);
            }
        }
        
        public static string AXE_VALUE_VALIDITY_DATE_FROM {
            get {
                return ResourceManager.GetString("AXE_VALUE_VALIDITY_DATE_FROM", resourceCulture);
            }
        }
        
        public static string AXE_VALUE_VALIDITY_DATE_FROM_VALIDATION_ERROR {
            get {
                return ResourceManager.GetString("AXE_VALUE_VALIDITY_DATE_FROM_VALIDATION_ERROR", resourceCulture);
            }
        }
        
        public static string AXE_VALUE_VALIDITY_DATE_HINT {
            get {
                return ResourceManager.GetString("AXE_VALUE_VALIDITY_DATE_HINT", resourceCulture);
            }
        }
        
        public static string AXE_VALUE_VALIDITY_DATE_TO {
            get {
                return ResourceManager.GetString("AXE_VALUE_VALIDITY_DATE_TO", resourceCulture);
            }
        }
        
        public static string AXE_VALUE_VALIDITY_DATE_TO_VALIDATION_ERROR {
            get {
                return ResourceManager.GetString("AXE_VALUE_VALIDITY_DATE_TO_VALIDATION_ERROR", resourceCulture);
            }
        }
        
        public static string AXE_VALUE_VALIDITY_DURATION_IS_LOCKED {
            get {
                return ResourceManager.GetString("AXE_VALUE_VALIDITY_DURATION_IS_LOCKED", resourceCulture);
            }
        }
        
        public static string AXE_VALUE_VALIDITY_FROM {
            get {
                return ResourceManager.GetString("AXE_VALUE_VALIDITY_FROM", resourceCulture);
            }
        }
        
        public static string AXE_VALUE_VALIDITY_FROM_TO {
            get {
                return ResourceManager.GetString("AXE_VALUE_VALIDITY_FROM_TO", resourceCulture);
            }
        }
        
        public static string AXE_VALUE_VALIDITY_TO {
            get {
                return ResourceManager.GetString("AXE_VALUE_VALIDITY_TO", resourceCulture);
            }
        }

        public static string AXES_AUTOMATIC_IMPORT_HINT {
            get {
                return ResourceManager.GetString("AXES_AUTOMATIC_IMPORT_HINT", resourceCulture);
            }
        }
        
        public static string AXES_AUTOMATIC_IMPORT_HINT_POPOVER {
            get {
                return ResourceManager.GetString("AXES_AUTOMATIC_IMPORT_HINT_POPOVER", resourceCulture);
            }
        }
        
        public static string AXES_AUTOMATIC_IMPORT_LAST_RESULT {
            get {
                return ResourceManager.GetString("AXES_AUTOMATIC_IMPORT_LAST_RESULT", resourceCulture);
            }
        }
        
        public static string AXES_AUTOMATIC_IMPORT_TITLE {
            get {
                return ResourceManager.GetString("AXES_AUTOMATIC_IMPORT_TITLE", resourceCulture);
            }
        }
        
        public static string AXES_EXPORT_ENTITIES_WITHOUT_CODE_WARNING {
            get {
                return ResourceManager.GetString("AXES_EXPORT_ENTITIES_WITHOUT_CODE_WARNING", resourceCulture);
            }
        }
        
        public static string AXES_OF_COMPANY {
            get {
                return ResourceManager.GetString("AXES_OF_COMPANY", resourceCulture);
            }
        }
        
        public static string BACK {
            get {
                return ResourceManager.GetString("BACK", resourceCulture);
            }
        }
        
        public static string BACK_TO_ACCOUNTS {
            get {
                return ResourceManager.GetString("BACK_TO_ACCOUNTS", resourceCulture);
            }
        }
        
        public static string BACK_TO_CARDS {
            get {
                return ResourceManager.GetString("BACK_TO_CARDS", resourceCulture);
            }
        }
        
        public static string BACK_TO_MY_ACCOUNT {
            get {
                return ResourceManager.GetString("BACK_TO_MY_ACCOUNT", resourceCulture);
            }
        }
        
        public static string BAD_PASSWORD {
            get {
                return ResourceManager.GetString("BAD_PASSWORD", resourceCulture);
            }
        }
        
        public static string BAD_PHONE_NUMBER {
            get {
                return ResourceManager.GetString("BAD_PHONE_NUMBER", resourceCulture);
            }
        }
        
        public static string BALANCE_ACCOUNT {
            get {
                return ResourceManager.GetString("BALANCE_ACCOUNT", resourceCulture);
            }
        }
        
        public static string BALANCE_ACCOUNT_ADMIN_LABEL {
            get {
                return ResourceManager.GetString("BALANCE_ACCOUNT_ADMIN_LABEL", resourceCulture);
            }
        }
        
        public static string BALANCE_ACCOUNT_ALERT_INFO {
            get {
                return ResourceManager.GetString("BALANCE_ACCOUNT_ALERT_INFO", resourceCulture);
            }
        }
        
        public static string BALANCE_ACCOUNT_ALERT_TITLE {
            get {
                return ResourceManager.GetString("BALANCE_ACCOUNT_ALERT_TITLE", resourceCulture);
            }
        }
        
        public static string BALANCE_ACCOUNT_ALLOW_THRESHOLD {
            get {
                return ResourceManager.GetString("BALANCE_ACCOUNT_ALLOW_THRESHOLD", resourceCulture);
            }
        }
        
        public static string BALANCE_ACCOUNT_AMOUNT_AVAILABLE {
            get {
                return ResourceManager.GetString("BALANCE_ACCOUNT_AMOUNT_AVAILABLE", resourceCulture);
            }
        }
        
        public static string BALANCE_ACCOUNT_AMOUNT_RESERVED {
            get {
                return ResourceManager.GetString("BALANCE_ACCOUNT_AMOUNT_RESERVED", resourceCulture);
            }
        }
        
        public static string BALANCE_ACCOUNT_AMOUNT_THRESHOLD {
            get {
                return ResourceManager.GetString("BALANCE_ACCOUNT_AMOUNT_THRESHOLD", resourceCulture);
            }
        }
        
        public static string BALANCE_ACCOUNT_AMOUNT_THRESHOLD_TOOLTIP {
            get {
                return ResourceManager.GetString("BALANCE_ACCOUNT_AMOUNT_THRESHOLD_TOOLTIP", resourceCulture);
            }
        }
        
        public static string BALANCE_ACCOUNT_CHANGE_REGISTERED_ADMIN_DEFINE_MYSELF {
            get {
                return ResourceManager.GetString("BALANCE_ACCOUNT_CHANGE_REGISTERED_ADMIN_DEFINE_MYSELF", resourceCulture);
            }
        }
        
        public static string BALANCE_ACCOUNT_CHANGE_REGISTERED_ADMIN_MESSAGE_LINE_1 {
            get {
                return ResourceManager.GetString("BALANCE_ACCOUNT_CHANGE_REGISTERED_ADMIN_MESSAGE_LINE_1", resourceCulture);
            }
        }
        
        public static string BALANCE_ACCOUNT_CHANGE_REGISTERED_ADMIN_MESSAGE_LINE_2 {
            get {
                return ResourceManager.GetString("BALANCE_ACCOUNT_CHANGE_REGISTERED_ADMIN_MESSAGE_LINE_2", resourceCulture);
            }
        }
        
        public static string BALANCE_ACCOUNT_COMPANY_NOT_ONBOARDABLE {
            get {
                return ResourceManager.GetString("BALANCE_ACCOUNT_COMPANY_NOT_ONBOARDABLE", resourceCulture);
            }
        }
        
        public static string BALANCE_ACCOUNT_CONFIGURATION_ERROR_UPDATE {
            get {
                return ResourceManager.GetString("BALANCE_ACCOUNT_CONFIGURATION_ERROR_UPDATE", resourceCulture);
            }
        }
        
        public static string BALANCE_ACCOUNT_CONFIGURATION_NOT_VALID {
            get {
                return ResourceManager.GetString("BALANCE_ACCOUNT_CONFIGURATION_NOT_VALID", resourceCulture);
            }
        }
        
        public static string BALANCE_ACCOUNT_CREATE {
            get {
                return ResourceManager.GetString("BALANCE_ACCOUNT_CREATE", resourceCulture);
            }
        }
        
        public static string BALANCE_ACCOUNT_CREATE_BTN {
            get {
                return ResourceManager.GetString("BALANCE_ACCOUNT_CREATE_BTN", resourceCulture);
            }
        }
        
        public static string BALANCE_ACCOUNT_CREATE_START_HELP {
            get {
                return ResourceManager.GetString("BALANCE_ACCOUNT_CREATE_START_HELP", resourceCulture);
            }
        }
        
        public static string BALANCE_ACCOUNT_CREATION_FOLLOW_UP_TITLE {
            get {
                return ResourceManager.GetString("BALANCE_ACCOUNT_CREATION_FOLLOW_UP_TITLE", resourceCulture);
            }
        }
        
        public static string BALANCE_ACCOUNT_DETAIL_INFO_ACCESS_FORM_ACTION {
            get {
                return ResourceManager.GetString("BALANCE_ACCOUNT_DETAIL_INFO_ACCESS_FORM_ACTION", resourceCulture);
            }
        }
        
        public static string BALANCE_ACCOUNT_DETAIL_INFO_ACTION_REQUIRED {
            get {
                return ResourceManager.GetString("BALANCE_ACCOUNT_DETAIL_INFO_ACTION_REQUIRED", resourceCulture);
            }
        }
        
        public static string BALANCE_ACCOUNT_DETAIL_INFO_ADDITIONNAL_ACTION {
            get {
                return ResourceManager.GetString("BALANCE_ACCOUNT_DETAIL_INFO_ADDITIONNAL_ACTION", resourceCulture);
            }
        }
        
        public static string BALANCE_ACCOUNT_DETAIL_INFO_DEADLINE {
            get {
                return ResourceManager.GetString("BALANCE_ACCOUNT_DETAIL_INFO_DEADLINE", resourceCulture);
            }
        }
        
        public static string BALANCE_ACCOUNT_DETAIL_INFO_FIRST_STEP_CONTENT {
            get {
                return ResourceManager.GetString("BALANCE_ACCOUNT_DETAIL_INFO_FIRST_STEP_CONTENT", resourceCulture);
            }
        }
        
        public static string BALANCE_ACCOUNT_DETAIL_INFO_INVALID_CONTENT {
            get {
                return ResourceManager.GetString("BALANCE_ACCOUNT_DETAIL_INFO_INVALID_CONTENT", resourceCulture);
            }
        }
        
        public static string BALANCE_ACCOUNT_DETAIL_INFO_PENDING_CONTENT {
            get {
                return ResourceManager.GetString("BALANCE_ACCOUNT_DETAIL_INFO_PENDING_CONTENT", resourceCulture);
            }
        }
        
        public static string BALANCE_ACCOUNT_DETAIL_INFO_PENDING_TITLE {
            get {
                return ResourceManager.GetString("BALANCE_ACCOUNT_DETAIL_INFO_PENDING_TITLE", resourceCulture);
            }
        }
        
        public static string BALANCE_ACCOUNT_ENTITYASSOCIATIONS_LABEL {
            get {
                return ResourceManager.GetString("BALANCE_ACCOUNT_ENTITYASSOCIATIONS_LABEL", resourceCulture);
            }
        }
        
        public static string BALANCE_ACCOUNT_EXPORT_DAILY {
            get {
                return ResourceManager.GetString("BALANCE_ACCOUNT_EXPORT_DAILY", resourceCulture);
            }
        }
        
        public static string BALANCE_ACCOUNT_EXPORT_MONTHLY {
            get {
                return ResourceManager.GetString("BALANCE_ACCOUNT_EXPORT_MONTHLY", resourceCulture);
            }
        }
        
        public static string BALANCE_ACCOUNT_FINALIZATION_DATA_ERROR {
            get {
                return ResourceManager.GetString("BALANCE_ACCOUNT_FINALIZATION_DATA_ERROR", resourceCulture);
            }
        }
        
        public static string BALANCE_ACCOUNT_FINALIZATION_EXTERNALSERVICE_INDIVIDUAL_ERROR {
            get {
                return ResourceManager.GetString("BALANCE_ACCOUNT_FINALIZATION_EXTERNALSERVICE_INDIVIDUAL_ERROR", resourceCulture);
            }
        }
        
        public static string BALANCE_ACCOUNT_FINALIZATION_EXTERNALSERVICE_INDUSTRY_ERROR {
            get {
                return ResourceManager.GetString("BALANCE_ACCOUNT_FINALIZATION_EXTERNALSERVICE_INDUSTRY_ERROR", resourceCulture);
            }
        }
        
        public static string BALANCE_ACCOUNT_FINALIZATION_EXTERNALSERVICE_ORGANIZATION_ERROR {
            get {
                return ResourceManager.GetString("BALANCE_ACCOUNT_FINALIZATION_EXTERNALSERVICE_ORGANIZATION_ERROR", resourceCulture);
            }
        }
        
        public static string BALANCE_ACCOUNT_FINALIZATION_EXTERNALSERVICE_TOS_ERROR {
            get {
                return ResourceManager.GetString("BALANCE_ACCOUNT_FINALIZATION_EXTERNALSERVICE_TOS_ERROR", resourceCulture);
            }
        }
        
        public static string BALANCE_ACCOUNT_FINALIZE_TITLE {
            get {
                return ResourceManager.GetString("BALANCE_ACCOUNT_FINALIZE_TITLE", resourceCulture);
            }
        }
        
        public static string BALANCE_ACCOUNT_FRESHDESK_URL {
            get {
                return ResourceManager.GetString("BALANCE_ACCOUNT_FRESHDESK_URL", resourceCulture);
            }
        }
        
        public static string BALANCE_ACCOUNT_INDUSTRY_CODE_LABEL {
            get {
                return ResourceManager.GetString("BALANCE_ACCOUNT_INDUSTRY_CODE_LABEL", resourceCulture);
            }
        }
        
        public static string BALANCE_ACCOUNT_INFORMATION {
            get {
                return ResourceManager.GetString("BALANCE_ACCOUNT_INFORMATION", resourceCulture);
            }
        }
        
        public static string BALANCE_ACCOUNT_INTERNAL_ERROR {
            get {
                return ResourceManager.GetString("BALANCE_ACCOUNT_INTERNAL_ERROR", resourceCulture);
            }
        }
        
        public static string BALANCE_ACCOUNT_LEGAL_ENTITY_LABEL {
            get {
                return ResourceManager.GetString("BALANCE_ACCOUNT_LEGAL_ENTITY_LABEL", resourceCulture);
            }
        }
        
        public static string BALANCE_ACCOUNT_NAME_LABEL {
            get {
                return ResourceManager.GetString("BALANCE_ACCOUNT_NAME_LABEL", resourceCulture);
            }
        }
        
        public static string BALANCE_ACCOUNT_NEED_HELP_ACTION {
            get {
                return ResourceManager.GetString("BALANCE_ACCOUNT_NEED_HELP_ACTION", resourceCulture);
            }
        }
        
        public static string BALANCE_ACCOUNT_NEED_HELP_CONTENT {
            get {
                return ResourceManager.GetString("BALANCE_ACCOUNT_NEED_HELP_CONTENT", resourceCulture);
            }
        }
        
        public static string BALANCE_ACCOUNT_NEED_HELP_TITLE {
            get {
                return ResourceManager.GetString("BALANCE_ACCOUNT_NEED_HELP_TITLE", resourceCulture);
            }
        }
        
        public static string BALANCE_ACCOUNT_NOT_FOUND {
            get {
                return ResourceManager.GetString("BALANCE_ACCOUNT_NOT_FOUND", resourceCulture);
            }
        }
        
        public static string BALANCE_ACCOUNT_NOTIFICATION_TYPE_THRESHOLD {
            get {
                return ResourceManager.GetString("BALANCE_ACCOUNT_NOTIFICATION_TYPE_THRESHOLD", resourceCulture);
            }
        }
        
        public static string BALANCE_ACCOUNT_OPEN {
            get {
                return ResourceManager.GetString("BALANCE_ACCOUNT_OPEN", resourceCulture);
            }
        }
        
        public static string BALANCE_ACCOUNT_OPENING_CLOSING_BALANCE_FORMAT {
            get {
                return ResourceManager.GetString("BALANCE_ACCOUNT_OPENING_CLOSING_BALANCE_FORMAT", resourceCulture);
            }
        }
        
        public static string BALANCE_ACCOUNT_ORGANIZATION_LABEL {
            get {
                return ResourceManager.GetString("BALANCE_ACCOUNT_ORGANIZATION_LABEL", resourceCulture);
            }
        }
        
        public static string BALANCE_ACCOUNT_REDIRECT_INFO {
            get {
                return ResourceManager.GetString("BALANCE_ACCOUNT_REDIRECT_INFO", resourceCulture);
            }
        }
        
        public static string BALANCE_ACCOUNT_REDIRECT_INFO_DETAIL {
            get {
                return ResourceManager.GetString("BALANCE_ACCOUNT_REDIRECT_INFO_DETAIL", resourceCulture);
            }
        }
        
        public static string BALANCE_ACCOUNT_REGISTER {
            get {
                return ResourceManager.GetString("BALANCE_ACCOUNT_REGISTER", resourceCulture);
            }
        }
        
        public static string BALANCE_ACCOUNT_REPORT {
            get {
                return ResourceManager.GetString("BALANCE_ACCOUNT_REPORT", resourceCulture);
            }
        }
        
        public static string BALANCE_ACCOUNT_REPORT_CURRENCY {
            get {
                return ResourceManager.GetString("BALANCE_ACCOUNT_REPORT_CURRENCY", resourceCulture);
            }
        }
        
        public static string BALANCE_ACCOUNT_REPORT_DATE_RANGE_FORMAT {
            get {
                return ResourceManager.GetString("BALANCE_ACCOUNT_REPORT_DATE_RANGE_FORMAT", resourceCulture);
            }
        }
        
        public static string BALANCE_ACCOUNT_REPORTS {
            get {
                return ResourceManager.GetString("BALANCE_ACCOUNT_REPORTS", resourceCulture);
            }
        }
        
        public static string BALANCE_ACCOUNT_REPORTS_SHOW_MORE {
            get {
                return ResourceManager.GetString("BALANCE_ACCOUNT_REPORTS_SHOW_MORE", resourceCulture);
            }
        }
        
        public static string BALANCE_ACCOUNT_RESERVED_AMOUNT {
            get {
                return ResourceManager.GetString("BALANCE_ACCOUNT_RESERVED_AMOUNT", resourceCulture);
            }
        }
        
        public static string BALANCE_ACCOUNT_RESERVED_BY_PAYMENTS {
            get {
                return ResourceManager.GetString("BALANCE_ACCOUNT_RESERVED_BY_PAYMENTS", resourceCulture);
            }
        }
        
        public static string BALANCE_ACCOUNT_RESERVED_BY_PAYMENTS_HINT {
            get {
                return ResourceManager.GetString("BALANCE_ACCOUNT_RESERVED_BY_PAYMENTS_HINT", resourceCulture);
            }
        }
        
        public static string BALANCE_ACCOUNT_RESERVED_BY_PAYMENTS_HINT_EXAMPLE1 {
            get {
                return ResourceManager.GetString("BALANCE_ACCOUNT_RESERVED_BY_PAYMENTS_HINT_EXAMPLE1", resourceCulture);
            }
        }
        
        public static string BALANCE_ACCOUNT_RESERVED_BY_PAYMENTS_HINT_EXAMPLE2 {
            get {
                return ResourceManager.GetString("BALANCE_ACCOUNT_RESERVED_BY_PAYMENTS_HINT_EXAMPLE2", resourceCulture);
            }
        }
        
        public static string BALANCE_ACCOUNT_SELECT_THRESHOLD_NOTIFICATION {
            get {
                return ResourceManager.GetString("BALANCE_ACCOUNT_SELECT_THRESHOLD_NOTIFICATION", resourceCulture);
            }
        }
        
        public static string BALANCE_ACCOUNT_SHOW {
            get {
                return ResourceManager.GetString("BALANCE_ACCOUNT_SHOW", resourceCulture);
            }
        }
        
        public static string BALANCE_ACCOUNT_STATUS_INVALID {
            get {
                return ResourceManager.GetString("BALANCE_ACCOUNT_STATUS_INVALID", resourceCulture);
            }
        }
        
        public static string BALANCE_ACCOUNT_STATUS_INVALID_V2 {
            get {
                return ResourceManager.GetString("BALANCE_ACCOUNT_STATUS_INVALID_V2", resourceCulture);
            }
        }
        
        public static string BALANCE_ACCOUNT_STATUS_PENDING {
            get {
                return ResourceManager.GetString("BALANCE_ACCOUNT_STATUS_PENDING", resourceCulture);
            }
        }
        
        public static string BALANCE_ACCOUNT_STATUS_TEXT {
            get {
                return ResourceManager.GetString("BALANCE_ACCOUNT_STATUS_TEXT", resourceCulture);
            }
        }
        
        public static string BALANCE_ACCOUNT_STATUS_TOSTOSIGN {
            get {
                return ResourceManager.GetString("BALANCE_ACCOUNT_STATUS_TOSTOSIGN", resourceCulture);
            }
        }
        
        public static string BALANCE_ACCOUNT_STATUS_TOSTOSIGN_NODATE {
            get {
                return ResourceManager.GetString("BALANCE_ACCOUNT_STATUS_TOSTOSIGN_NODATE", resourceCulture);
            }
        }
        
        public static string BALANCE_ACCOUNT_STATUS_TOSTOSIGN_NODATE_V2 {
            get {
                return ResourceManager.GetString("BALANCE_ACCOUNT_STATUS_TOSTOSIGN_NODATE_V2", resourceCulture);
            }
        }
        
        public static string BALANCE_ACCOUNT_STATUS_TOSTOSIGN_V2 {
            get {
                return ResourceManager.GetString("BALANCE_ACCOUNT_STATUS_TOSTOSIGN_V2", resourceCulture);
            }
        }
        
        public static string BALANCE_ACCOUNT_TAX_NUMBER_DEUTSCH_ERROR {
            get {
                return ResourceManager.GetString("BALANCE_ACCOUNT_TAX_NUMBER_DEUTSCH_ERROR", resourceCulture);
            }
        }
        
        public static string BALANCE_ACCOUNT_TAX_NUMBER_FRANCE_ERROR {
            get {
                return ResourceManager.GetString("BALANCE_ACCOUNT_TAX_NUMBER_FRANCE_ERROR", resourceCulture);
            }
        }
        
        public static string BALANCE_ACCOUNT_TAX_NUMBER_LABEL {
            get {
                return ResourceManager.GetString("BALANCE_ACCOUNT_TAX_NUMBER_LABEL", resourceCulture);
            }
        }
        
        public static string BALANCE_ACCOUNT_TAX_NUMBER_SPAIN_ERROR {
            get {
                return ResourceManager.GetString("BALANCE_ACCOUNT_TAX_NUMBER_SPAIN_ERROR", resourceCulture);
            }
        }
        
        public static string BALANCE_ACCOUNT_TAXEID_CHARACTERS {
            get {
                return ResourceManager.GetString("BALANCE_ACCOUNT_TAXEID_CHARACTERS", resourceCulture);
            }
        }
        
        public static string BALANCE_ACCOUNT_TAXEID_DIGITS {
            get {
                return ResourceManager.GetString("BALANCE_ACCOUNT_TAXEID_DIGITS", resourceCulture);
            }
        }
        
        public static string BALANCE_ACCOUNT_THRESHOLD_NOTIFICATION_EACHPAYMENT {
            get {
                return ResourceManager.GetString("BALANCE_ACCOUNT_THRESHOLD_NOTIFICATION_EACHPAYMENT", resourceCulture);
            }
        }
        
        public static string BALANCE_ACCOUNT_THRESHOLD_NOTIFICATION_ONEDAY {
            get {
                return ResourceManager.GetString("BALANCE_ACCOUNT_THRESHOLD_NOTIFICATION_ONEDAY", resourceCulture);
            }
        }
        
        public static string BALANCE_ACCOUNT_TITLE {
            get {
                return ResourceManager.GetString("BALANCE_ACCOUNT_TITLE", resourceCulture);
            }
        }
        
        public static string BALANCE_ACCOUNT_TOS_LABEL {
            get {
                return ResourceManager.GetString("BALANCE_ACCOUNT_TOS_LABEL", resourceCulture);
            }
        }
        
        public static string BALANCE_ACCOUNT_TOS_SIGNATURE {
            get {
                return ResourceManager.GetString("BALANCE_ACCOUNT_TOS_SIGNATURE", resourceCulture);
            }
        }
        
        public static string BALANCE_ACCOUNT_TOTAL_AMOUNT {
            get {
                return ResourceManager.GetString("BALANCE_ACCOUNT_TOTAL_AMOUNT", resourceCulture);
            }
        }
        
        public static string BALANCE_ACCOUNT_UPDATE_INFORMATION {
            get {
                return ResourceManager.GetString("BALANCE_ACCOUNT_UPDATE_INFORMATION", resourceCulture);
            }
        }
        
        public static string BALANCE_ACCOUNT_UPDATE_PARTNER_DATA {
            get {
                return ResourceManager.GetString("BALANCE_ACCOUNT_UPDATE_PARTNER_DATA", resourceCulture);
            }
        }
        
        public static string BALANCE_ACCOUNT_VALIDATE {
            get {
                return ResourceManager.GetString("BALANCE_ACCOUNT_VALIDATE", resourceCulture);
            }
        }
        
        public static string BALANCE_ACCOUNT_WAITING_FINALIZE_TITLE {
            get {
                return ResourceManager.GetString("BALANCE_ACCOUNT_WAITING_FINALIZE_TITLE", resourceCulture);
            }
        }
        
        public static string BALANCE_ACCOUNTS_ACTION_CREATE {
            get {
                return ResourceManager.GetString("BALANCE_ACCOUNTS_ACTION_CREATE", resourceCulture);
            }
        }
        
        public static string BALANCE_ACCOUNTS_ACTIVE_TEXT1 {
            get {
                return ResourceManager.GetString("BALANCE_ACCOUNTS_ACTIVE_TEXT1", resourceCulture);
            }
        }
        
        public static string BALANCE_ACCOUNTS_ACTIVE_TEXT1_V2 {
            get {
                return ResourceManager.GetString("BALANCE_ACCOUNTS_ACTIVE_TEXT1_V2", resourceCulture);
            }
        }
        
        public static string BALANCE_ACCOUNTS_ACTIVE_TEXT2 {
            get {
                return ResourceManager.GetString("BALANCE_ACCOUNTS_ACTIVE_TEXT2", resourceCulture);
            }
        }
    }
}
