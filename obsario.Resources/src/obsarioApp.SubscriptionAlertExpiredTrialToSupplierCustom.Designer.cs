namespace obsario.Resources {
    public partial class obsarioApp {
        
        public static string SUBSCRIPTION_ALERT_EXPIRED_TRIAL {
            get {
                return ResourceManager.GetString("SUBSCRIPTION_ALERT_EXPIRED_TRIAL", resourceCulture);
            }
        }
        
        public static string SUBSCRIPTION_ALERT_TODAY {
            get {
                return ResourceManager.GetString("SUBSCRIPTION_ALERT_TODAY", resourceCulture);
            }
        }
        
        public static string SUBSCRIPTION_ALERT_TOMORROW {
            get {
                return ResourceManager.GetString("SUBSCRIPTION_ALERT_TOMORROW", resourceCulture);
            }
        }
        
        public static string SUBSCRIPTION_AUTO_RENEW {
            get {
                return ResourceManager.GetString("SUBSCRIPTION_AUTO_RENEW", resourceCulture);
            }
        }
        
        public static string SUBSCRIPTION_BALANCE_ACCOUNT_QTY {
            get {
                return ResourceManager.GetString("SUBSCRIPTION_BALANCE_ACCOUNT_QTY", resourceCulture);
            }
        }
        
        public static string SUBSCRIPTION_BALANCE_ACCOUNTS_ADD {
            get {
                return ResourceManager.GetString("SUBSCRIPTION_BALANCE_ACCOUNTS_ADD", resourceCulture);
            }
        }
        
        public static string SUBSCRIPTION_BALANCE_ACCOUNTS_ADD_HINT {
            get {
                return ResourceManager.GetString("SUBSCRIPTION_BALANCE_ACCOUNTS_ADD_HINT", resourceCulture);
            }
        }
        
        public static string SUBSCRIPTION_BALANCE_ACCOUNTS_ADD_QUESTION {
            get {
                return ResourceManager.GetString("SUBSCRIPTION_BALANCE_ACCOUNTS_ADD_QUESTION", resourceCulture);
            }
        }
        
        public static string SUBSCRIPTION_BILLING_ADRESS_TITLE {
            get {
                return ResourceManager.GetString("SUBSCRIPTION_BILLING_ADRESS_TITLE", resourceCulture);
            }
        }
        
        public static string SUBSCRIPTION_BILLING_BILL_NUMBER {
            get {
                return ResourceManager.GetString("SUBSCRIPTION_BILLING_BILL_NUMBER", resourceCulture);
            }
        }
        
        public static string SUBSCRIPTION_BILLING_ISSUE_DATE {
            get {
                return ResourceManager.GetString("SUBSCRIPTION_BILLING_ISSUE_DATE", resourceCulture);
            }
        }
        
        public static string SUBSCRIPTION_BILLING_NUMBER_AND_DATE {
            get {
                return ResourceManager.GetString("SUBSCRIPTION_BILLING_NUMBER_AND_DATE", resourceCulture);
            }
        }
        
        public static string SUBSCRIPTION_BILLING_WITHOUT_TVA {
            get {
                return ResourceManager.GetString("SUBSCRIPTION_BILLING_WITHOUT_TVA", resourceCulture);
            }
        }
        
        public static string SUBSCRIPTION_BILLING_WITHOUT_TVA_EUROPE {
            get {
                return ResourceManager.GetString("SUBSCRIPTION_BILLING_WITHOUT_TVA_EUROPE", resourceCulture);
            }
        }
        
        public static string SUBSCRIPTION_BILLING_WITHOUT_TVA_WORLD {
            get {
                return ResourceManager.GetString("SUBSCRIPTION_BILLING_WITHOUT_TVA_WORLD", resourceCulture);
            }
        }
        
        public static string SUBSCRIPTION_BILLING_WITHOUT_VAT_DOM_TOM {
            get {
                return ResourceManager.GetString("SUBSCRIPTION_BILLING_WITHOUT_VAT_DOM_TOM", resourceCulture);
            }
        }
        
        public static string SUBSCRIPTION_BILLS {
            get {
                return ResourceManager.GetString("SUBSCRIPTION_BILLS", resourceCulture);
            }
        }
        
        public static string SUBSCRIPTION_BILLS_AMOUNT {
            get {
                return ResourceManager.GetString("SUBSCRIPTION_BILLS_AMOUNT", resourceCulture);
            }
        }
        
        public static string SUBSCRIPTION_BILLS_DATE {
            get {
                return ResourceManager.GetString("SUBSCRIPTION_BILLS_DATE", resourceCulture);
            }
        }
        
        public static string SUBSCRIPTION_BILLS_DURATION {
            get {
                return ResourceManager.GetString("SUBSCRIPTION_BILLS_DURATION", resourceCulture);
            }
        }
        
        public static string SUBSCRIPTION_BILLS_NUMBER {
            get {
                return ResourceManager.GetString("SUBSCRIPTION_BILLS_NUMBER", resourceCulture);
            }
        }
        
        public static string SUBSCRIPTION_BILLS_PLAN {
            get {
                return ResourceManager.GetString("SUBSCRIPTION_BILLS_PLAN", resourceCulture);
            }
        }
        
        public static string SUBSCRIPTION_BILLS_USERS {
            get {
                return ResourceManager.GetString("SUBSCRIPTION_BILLS_USERS", resourceCulture);
            }
        }
        
        public static string SUBSCRIPTION_CARD_QTY {
            get {
                return ResourceManager.GetString("SUBSCRIPTION_CARD_QTY", resourceCulture);
            }
        }
        
        public static string SUBSCRIPTION_CARDS_ADD {
            get {
                return ResourceManager.GetString("SUBSCRIPTION_CARDS_ADD", resourceCulture);
            }
        }
        
        public static string SUBSCRIPTION_CARDS_ADD_HINT {
            get {
                return ResourceManager.GetString("SUBSCRIPTION_CARDS_ADD_HINT", resourceCulture);
            }
        }
        
        public static string SUBSCRIPTION_CARDS_ADD_QUESTION {
            get {
                return ResourceManager.GetString("SUBSCRIPTION_CARDS_ADD_QUESTION", resourceCulture);
            }
        }
        
        public static string SUBSCRIPTION_CHANNEL {
            get {
                return ResourceManager.GetString("SUBSCRIPTION_CHANNEL", resourceCulture);
            }
        }
        
        public static string SUBSCRIPTION_CHANNEL_AUTORENEWPAYMENT {
            get {
                return ResourceManager.GetString("SUBSCRIPTION_CHANNEL_AUTORENEWPAYMENT", resourceCulture);
            }
        }
        
        public static string SUBSCRIPTION_CHANNEL_BEGIN_USE {
            get {
                return ResourceManager.GetString("SUBSCRIPTION_CHANNEL_BEGIN_USE", resourceCulture);
            }
        }
        
        public static string SUBSCRIPTION_CHANNEL_CGV {
            get {
                return ResourceManager.GetString("SUBSCRIPTION_CHANNEL_CGV", resourceCulture);
            }
        }
        
        public static string SUBSCRIPTION_CHANNEL_CGV_LINK {
            get {
                return ResourceManager.GetString("SUBSCRIPTION_CHANNEL_CGV_LINK", resourceCulture);
            }
        }
        
        public static string SUBSCRIPTION_CHANNEL_COMMITMENT_CHOOSEN1 {
            get {
                return ResourceManager.GetString("SUBSCRIPTION_CHANNEL_COMMITMENT_CHOOSEN1", resourceCulture);
            }
        }
        
        public static string SUBSCRIPTION_CHANNEL_COMMITMENT_CHOOSEN2 {
            get {
                return ResourceManager.GetString("SUBSCRIPTION_CHANNEL_COMMITMENT_CHOOSEN2", resourceCulture);
            }
        }
        
        public static string SUBSCRIPTION_CHANNEL_COMMITMENTS {
            get {
                return ResourceManager.GetString("SUBSCRIPTION_CHANNEL_COMMITMENTS", resourceCulture);
            }
        }
        
        public static string SUBSCRIPTION_CHANNEL_DISCOUNT {
            get {
                return ResourceManager.GetString("SUBSCRIPTION_CHANNEL_DISCOUNT", resourceCulture);
            }
        }
        
        public static string SUBSCRIPTION_CHANNEL_DISCOUNT_SUMMARY {
            get {
                return ResourceManager.GetString("SUBSCRIPTION_CHANNEL_DISCOUNT_SUMMARY", resourceCulture);
            }
        }
        
        public static string SUBSCRIPTION_CHANNEL_ERROR {
            get {
                return ResourceManager.GetString("SUBSCRIPTION_CHANNEL_ERROR", resourceCulture);
            }
        }
        
        public static string SUBSCRIPTION_CHANNEL_ERROR_DETAILS1 {
            get {
                return ResourceManager.GetString("SUBSCRIPTION_CHANNEL_ERROR_DETAILS1", resourceCulture);
            }
        }
        
        public static string SUBSCRIPTION_CHANNEL_ERROR_DETAILS2 {
            get {
                return ResourceManager.GetString("SUBSCRIPTION_CHANNEL_ERROR_DETAILS2", resourceCulture);
            }
        }
        
        public static string SUBSCRIPTION_CHANNEL_ERROR_DETAILS3 {
            get {
                return ResourceManager.GetString("SUBSCRIPTION_CHANNEL_ERROR_DETAILS3", resourceCulture);
            }
        }
        
        public static string SUBSCRIPTION_CHANNEL_ERROR_NEEDHELP {
            get {
                return ResourceManager.GetString("SUBSCRIPTION_CHANNEL_ERROR_NEEDHELP", resourceCulture);
            }
        }
        
        public static string SUBSCRIPTION_CHANNEL_ERROR2 {
            get {
                return ResourceManager.GetString("SUBSCRIPTION_CHANNEL_ERROR2", resourceCulture);
            }
        }
        
        public static string SUBSCRIPTION_CHANNEL_FOR_X_MONTHS {
            get {
                return ResourceManager.GetString("SUBSCRIPTION_CHANNEL_FOR_X_MONTHS", resourceCulture);
            }
        }
        
        public static string SUBSCRIPTION_CHANNEL_HELP {
            get {
                return ResourceManager.GetString("SUBSCRIPTION_CHANNEL_HELP", resourceCulture);
            }
        }
        
        public static string SUBSCRIPTION_CHANNEL_HELP_LINK {
            get {
                return ResourceManager.GetString("SUBSCRIPTION_CHANNEL_HELP_LINK", resourceCulture);
            }
        }
        
        public static string SUBSCRIPTION_CHANNEL_INFO {
            get {
                return ResourceManager.GetString("SUBSCRIPTION_CHANNEL_INFO", resourceCulture);
            }
        }
        
        public static string SUBSCRIPTION_CHANNEL_IS_NOT_FRANCE {
            get {
                return ResourceManager.GetString("SUBSCRIPTION_CHANNEL_IS_NOT_FRANCE", resourceCulture);
            }
        }
        
        public static string SUBSCRIPTION_CHANNEL_NOT_EXPIRED_USERS_GROWTH1 {
            get {
                return ResourceManager.GetString("SUBSCRIPTION_CHANNEL_NOT_EXPIRED_USERS_GROWTH1", resourceCulture);
            }
        }
        
        public static string SUBSCRIPTION_CHANNEL_NOT_EXPIRED_USERS_GROWTH2 {
            get {
                return ResourceManager.GetString("SUBSCRIPTION_CHANNEL_NOT_EXPIRED_USERS_GROWTH2", resourceCulture);
            }
        }
        
        public static string SUBSCRIPTION_CHANNEL_OFFER {
            get {
                return ResourceManager.GetString("SUBSCRIPTION_CHANNEL_OFFER", resourceCulture);
            }
        }
        
        public static string SUBSCRIPTION_CHANNEL_PAIEMENT_MODE {
            get {
                return ResourceManager.GetString("SUBSCRIPTION_CHANNEL_PAIEMENT_MODE", resourceCulture);
            }
        }
        
        public static string SUBSCRIPTION_CHANNEL_PAIEMENT_SEPA {
            get {
                return ResourceManager.GetString("SUBSCRIPTION_CHANNEL_PAIEMENT_SEPA", resourceCulture);
            }
        }
        
        public static string SUBSCRIPTION_CHANNEL_PAYPAL_AUTORENEW {
            get {
                return ResourceManager.GetString("SUBSCRIPTION_CHANNEL_PAYPAL_AUTORENEW", resourceCulture);
            }
        }
        
        public static string SUBSCRIPTION_CHANNEL_PER_MONTH {
            get {
                return ResourceManager.GetString("SUBSCRIPTION_CHANNEL_PER_MONTH", resourceCulture);
            }
        }
        
        public static string SUBSCRIPTION_CHANNEL_PER_USER {
            get {
                return ResourceManager.GetString("SUBSCRIPTION_CHANNEL_PER_USER", resourceCulture);
            }
        }
        
        public static string SUBSCRIPTION_CHANNEL_PER_YEAR {
            get {
                return ResourceManager.GetString("SUBSCRIPTION_CHANNEL_PER_YEAR", resourceCulture);
            }
        }
        
        public static string SUBSCRIPTION_CHANNEL_PROMO_APPLIED {
            get {
                return ResourceManager.GetString("SUBSCRIPTION_CHANNEL_PROMO_APPLIED", resourceCulture);
            }
        }
        
        public static string SUBSCRIPTION_CHANNEL_PROMO_CODE {
            get {
                return ResourceManager.GetString("SUBSCRIPTION_CHANNEL_PROMO_CODE", resourceCulture);
            }
        }
        
        public static string SUBSCRIPTION_CHANNEL_PROMO_CODE_LABEL {
            get {
                return ResourceManager.GetString("SUBSCRIPTION_CHANNEL_PROMO_CODE_LABEL", resourceCulture);
            }
        }
        
        public static string SUBSCRIPTION_CHANNEL_PROMO_NOT_VALID {
            get {
                return ResourceManager.GetString("SUBSCRIPTION_CHANNEL_PROMO_NOT_VALID", resourceCulture);
            }
        }
        
        public static string SUBSCRIPTION_CHANNEL_QUANTITY {
            get {
                return ResourceManager.GetString("SUBSCRIPTION_CHANNEL_QUANTITY", resourceCulture);
            }
        }
        
        public static string SUBSCRIPTION_CHANNEL_STEP_NUMBER {
            get {
                return ResourceManager.GetString("SUBSCRIPTION_CHANNEL_STEP_NUMBER", resourceCulture);
            }
        }
        
        public static string SUBSCRIPTION_CHANNEL_STEP_OPTION_HINT {
            get {
                return ResourceManager.GetString("SUBSCRIPTION_CHANNEL_STEP_OPTION_HINT", resourceCulture);
            }
        }
        
        public static string SUBSCRIPTION_CHANNEL_STEP_OPTION_TEXT {
            get {
                return ResourceManager.GetString("SUBSCRIPTION_CHANNEL_STEP_OPTION_TEXT", resourceCulture);
            }
        }
        
        public static string SUBSCRIPTION_CHANNEL_STEP_SUMMARY_TEXT {
            get {
                return ResourceManager.GetString("SUBSCRIPTION_CHANNEL_STEP_SUMMARY_TEXT", resourceCulture);
            }
        }
        
        public static string SUBSCRIPTION_CHANNEL_STEP1 {
            get {
                return ResourceManager.GetString("SUBSCRIPTION_CHANNEL_STEP1", resourceCulture);
            }
        }
        
        public static string SUBSCRIPTION_CHANNEL_STEP1_TEXT {
            get {
                return ResourceManager.GetString("SUBSCRIPTION_CHANNEL_STEP1_TEXT", resourceCulture);
            }
        }
        
        public static string SUBSCRIPTION_CHANNEL_STEP2 {
            get {
                return ResourceManager.GetString("SUBSCRIPTION_CHANNEL_STEP2", resourceCulture);
            }
        }
        
        public static string SUBSCRIPTION_CHANNEL_STEP2_TEXT {
            get {
                return ResourceManager.GetString("SUBSCRIPTION_CHANNEL_STEP2_TEXT", resourceCulture);
            }
        }
        
        public static string SUBSCRIPTION_CHANNEL_STEP3 {
            get {
                return ResourceManager.GetString("SUBSCRIPTION_CHANNEL_STEP3", resourceCulture);
            }
        }
        
        public static string SUBSCRIPTION_CHANNEL_STEP3_TEXT {
            get {
                return ResourceManager.GetString("SUBSCRIPTION_CHANNEL_STEP3_TEXT", resourceCulture);
            }
        }
        
        public static string SUBSCRIPTION_CHANNEL_SUCCESS_THANKS1 {
            get {
                return ResourceManager.GetString("SUBSCRIPTION_CHANNEL_SUCCESS_THANKS1", resourceCulture);
            }
        }
        
        public static string SUBSCRIPTION_CHANNEL_SUCCESS_THANKS2 {
            get {
                return ResourceManager.GetString("SUBSCRIPTION_CHANNEL_SUCCESS_THANKS2", resourceCulture);
            }
        }
        
        public static string SUBSCRIPTION_CHANNEL_SUCCESS_THANKS3 {
            get {
                return ResourceManager.GetString("SUBSCRIPTION_CHANNEL_SUCCESS_THANKS3", resourceCulture);
            }
        }
        
        public static string SUBSCRIPTION_CHANNEL_TOTAL_PRICE {
            get {
                return ResourceManager.GetString("SUBSCRIPTION_CHANNEL_TOTAL_PRICE", resourceCulture);
            }
        }
        
        public static string SUBSCRIPTION_CHANNEL_TOTAL_TAX_EXCLUDED {
            get {
                return ResourceManager.GetString("SUBSCRIPTION_CHANNEL_TOTAL_TAX_EXCLUDED", resourceCulture);
            }
        }
        
        public static string SUBSCRIPTION_CHANNEL_TOTAL_TTC {
            get {
                return ResourceManager.GetString("SUBSCRIPTION_CHANNEL_TOTAL_TTC", resourceCulture);
            }
        }
        
        public static string SUBSCRIPTION_CHANNEL_TOTAL_TVA {
            get {
                return ResourceManager.GetString("SUBSCRIPTION_CHANNEL_TOTAL_TVA", resourceCulture);
            }
        }
        
        public static string SUBSCRIPTION_CHANNEL_TYPE {
            get {
                return ResourceManager.GetString("SUBSCRIPTION_CHANNEL_TYPE", resourceCulture);
            }
        }
        
        public static string SUBSCRIPTION_CHANNEL_UNIT_PRICE {
            get {
                return ResourceManager.GetString("SUBSCRIPTION_CHANNEL_UNIT_PRICE", resourceCulture);
            }
        }
        
        public static string SUBSCRIPTION_CHANNEL_USER_ACTUAL {
            get {
                return ResourceManager.GetString("SUBSCRIPTION_CHANNEL_USER_ACTUAL", resourceCulture);
            }
        }
        
        public static string SUBSCRIPTION_CHANNEL_USER_FIRST_SUBSCRIPTION_ERROR {
            get {
                return ResourceManager.GetString("SUBSCRIPTION_CHANNEL_USER_FIRST_SUBSCRIPTION_ERROR", resourceCulture);
            }
        }
        
        public static string SUBSCRIPTION_CHANNEL_USER_NUMBER {
            get {
                return ResourceManager.GetString("SUBSCRIPTION_CHANNEL_USER_NUMBER", resourceCulture);
            }
        }
        
        public static string SUBSCRIPTION_CHANNEL_USER_NUMBER_ERROR {
            get {
                return ResourceManager.GetString("SUBSCRIPTION_CHANNEL_USER_NUMBER_ERROR", resourceCulture);
            }
        }
        
        public static string SUBSCRIPTION_CHANNEL_USER_TO_ADD {
            get {
                return ResourceManager.GetString("SUBSCRIPTION_CHANNEL_USER_TO_ADD", resourceCulture);
            }
        }
        
        public static string SUBSCRIPTION_DEMO {
            get {
                return ResourceManager.GetString("SUBSCRIPTION_DEMO", resourceCulture);
            }
        }
        
        public static string SUBSCRIPTION_DEMO_WITH_NUMBER {
            get {
                return ResourceManager.GetString("SUBSCRIPTION_DEMO_WITH_NUMBER", resourceCulture);
            }
        }
        
        public static string SUBSCRIPTION_DOWNGRADE_CORPORATE_TO_BUSINESS_BUTTON_BUSINESS {
            get {
                return ResourceManager.GetString("SUBSCRIPTION_DOWNGRADE_CORPORATE_TO_BUSINESS_BUTTON_BUSINESS", resourceCulture);
            }
        }
        
        public static string SUBSCRIPTION_DOWNGRADE_CORPORATE_TO_BUSINESS_BUTTON_CORPORATE {
            get {
                return ResourceManager.GetString("SUBSCRIPTION_DOWNGRADE_CORPORATE_TO_BUSINESS_BUTTON_CORPORATE", resourceCulture);
            }
        }
        
        public static string SUBSCRIPTION_DOWNGRADE_CORPORATE_TO_BUSINESS_LIST_1 {
            get {
                return ResourceManager.GetString("SUBSCRIPTION_DOWNGRADE_CORPORATE_TO_BUSINESS_LIST_1", resourceCulture);
            }
        }
        
        public static string SUBSCRIPTION_DOWNGRADE_CORPORATE_TO_BUSINESS_LIST_2 {
            get {
                return ResourceManager.GetString("SUBSCRIPTION_DOWNGRADE_CORPORATE_TO_BUSINESS_LIST_2", resourceCulture);
            }
        }
        
        public static string SUBSCRIPTION_DOWNGRADE_CORPORATE_TO_BUSINESS_LIST_3 {
            get {
                return ResourceManager.GetString("SUBSCRIPTION_DOWNGRADE_CORPORATE_TO_BUSINESS_LIST_3", resourceCulture);
            }
        }
        
        public static string SUBSCRIPTION_DOWNGRADE_CORPORATE_TO_BUSINESS_LIST_4 {
            get {
                return ResourceManager.GetString("SUBSCRIPTION_DOWNGRADE_CORPORATE_TO_BUSINESS_LIST_4", resourceCulture);
            }
        }
        
        public static string SUBSCRIPTION_DOWNGRADE_CORPORATE_TO_BUSINESS_LIST_5 {
            get {
                return ResourceManager.GetString("SUBSCRIPTION_DOWNGRADE_CORPORATE_TO_BUSINESS_LIST_5", resourceCulture);
            }
        }
        
        public static string SUBSCRIPTION_DOWNGRADE_CORPORATE_TO_BUSINESS_LIST_6 {
            get {
                return ResourceManager.GetString("SUBSCRIPTION_DOWNGRADE_CORPORATE_TO_BUSINESS_LIST_6", resourceCulture);
            }
        }
        
        public static string SUBSCRIPTION_DOWNGRADE_CORPORATE_TO_BUSINESS_LIST_7 {
            get {
                return ResourceManager.GetString("SUBSCRIPTION_DOWNGRADE_CORPORATE_TO_BUSINESS_LIST_7", resourceCulture);
            }
        }
        
        public static string SUBSCRIPTION_DOWNGRADE_CORPORATE_TO_BUSINESS_PARAGRAPH {
            get {
                return ResourceManager.GetString("SUBSCRIPTION_DOWNGRADE_CORPORATE_TO_BUSINESS_PARAGRAPH", resourceCulture);
            }
        }
        
        public static string SUBSCRIPTION_END_DATE {
            get {
                return ResourceManager.GetString("SUBSCRIPTION_END_DATE", resourceCulture);
            }
        }
        
        public static string SUBSCRIPTION_END_TRIAL_PERIOD {
            get {
                return ResourceManager.GetString("SUBSCRIPTION_END_TRIAL_PERIOD", resourceCulture);
            }
        }
        
        public static string SUBSCRIPTION_ERROR_BAD_USER_QTY {
            get {
                return ResourceManager.GetString("SUBSCRIPTION_ERROR_BAD_USER_QTY", resourceCulture);
            }
        }
        
        public static string SUBSCRIPTION_ERROR_RESULT_02 {
            get {
                return ResourceManager.GetString("SUBSCRIPTION_ERROR_RESULT_02", resourceCulture);
            }
        }
        
        public static string SUBSCRIPTION_ERROR_RESULT_05 {
            get {
                return ResourceManager.GetString("SUBSCRIPTION_ERROR_RESULT_05", resourceCulture);
            }
        }
        
        public static string SUBSCRIPTION_ERROR_RESULT_17 {
            get {
                return ResourceManager.GetString("SUBSCRIPTION_ERROR_RESULT_17", resourceCulture);
            }
        }
        
        public static string SUBSCRIPTION_ERROR_RESULT_30 {
            get {
                return ResourceManager.GetString("SUBSCRIPTION_ERROR_RESULT_30", resourceCulture);
            }
        }
        
        public static string SUBSCRIPTION_ERROR_RESULT_96 {
            get {
                return ResourceManager.GetString("SUBSCRIPTION_ERROR_RESULT_96", resourceCulture);
            }
        }
        
        public static string SUBSCRIPTION_EXPIRED {
            get {
                return ResourceManager.GetString("SUBSCRIPTION_EXPIRED", resourceCulture);
            }
        }
        
        public static string SUBSCRIPTION_EXTEND {
            get {
                return ResourceManager.GetString("SUBSCRIPTION_EXTEND", resourceCulture);
            }
        }
        
        public static string SUBSCRIPTION_FREE_TRIAL {
            get {
                return ResourceManager.GetString("SUBSCRIPTION_FREE_TRIAL", resourceCulture);
            }
        }
        
        public static string SUBSCRIPTION_FREE_TRIAL_WITH_NUMBER {
            get {
                return ResourceManager.GetString("SUBSCRIPTION_FREE_TRIAL_WITH_NUMBER", resourceCulture);
            }
        }
        
        public static string SUBSCRIPTION_OFFER_DETAIL {
            get {
                return ResourceManager.GetString("SUBSCRIPTION_OFFER_DETAIL", resourceCulture);
            }
        }
        
        public static string SUBSCRIPTION_OPTION_ADDED {
            get {
                return ResourceManager.GetString("SUBSCRIPTION_OPTION_ADDED", resourceCulture);
            }
        }
        
        public static string SUBSCRIPTION_OPTIONS {
            get {
                return ResourceManager.GetString("SUBSCRIPTION_OPTIONS", resourceCulture);
            }
        }
        
        public static string SUBSCRIPTION_PLAN_CHOICE {
            get {
                return ResourceManager.GetString("SUBSCRIPTION_PLAN_CHOICE", resourceCulture);
            }
        }
        
        public static string SUBSCRIPTION_RECEIPT_QTY {
            get {
                return ResourceManager.GetString("SUBSCRIPTION_RECEIPT_QTY", resourceCulture);
            }
        }
        
        public static string SUBSCRIPTION_RESELLER {
            get {
                return ResourceManager.GetString("SUBSCRIPTION_RESELLER", resourceCulture);
            }
        }
        
        public static string SUBSCRIPTION_STOP_AUTO_RENEW {
            get {
                return ResourceManager.GetString("SUBSCRIPTION_STOP_AUTO_RENEW", resourceCulture);
            }
        }
        
        public static string SUBSCRIPTION_STOP_AUTO_RENEW_MESSAGE {
            get {
                return ResourceManager.GetString("SUBSCRIPTION_STOP_AUTO_RENEW_MESSAGE", resourceCulture);
            }
        }
        
        public static string SUBSCRIPTION_TRIAL_EXTEND {
            get {
                return ResourceManager.GetString("SUBSCRIPTION_TRIAL_EXTEND", resourceCulture);
            }
        }
        
        public static string SUBSCRIPTION_TRIAL_EXTENDED {
            get {
                return ResourceManager.GetString("SUBSCRIPTION_TRIAL_EXTENDED", resourceCulture);
            }
        }
        
        public static string SUBSCRIPTION_TRIAL_PERIOD_ENDED {
            get {
                return ResourceManager.GetString("SUBSCRIPTION_TRIAL_PERIOD_ENDED", resourceCulture);
            }
        }
        
        public static string SUBSCRIPTION_USER_QTY {
            get {
                return ResourceManager.GetString("SUBSCRIPTION_USER_QTY", resourceCulture);
            }
        }
        
        public static string SUBSCRIPTION_USERS_ADD {
            get {
                return ResourceManager.GetString("SUBSCRIPTION_USERS_ADD", resourceCulture);
            }
        }
        
        public static string SUBSCRIPTION_USERS_ADD_HINT {
            get {
                return ResourceManager.GetString("SUBSCRIPTION_USERS_ADD_HINT", resourceCulture);
            }
        }
        
        public static string SUBSCRIPTION_USERS_ADD_MORE {
            get {
                return ResourceManager.GetString("SUBSCRIPTION_USERS_ADD_MORE", resourceCulture);
            }
        }
        
        public static string SUBSCRIPTION_USERS_ADD_QUESTION {
            get {
                return ResourceManager.GetString("SUBSCRIPTION_USERS_ADD_QUESTION", resourceCulture);
            }
        }
        
        public static string SUBSCRIPTION_USERS_LIMIT {
            get {
                return ResourceManager.GetString("SUBSCRIPTION_USERS_LIMIT", resourceCulture);
            }
        }
        
        public static string SUBSCRIPTION_YOURS {
            get {
                return ResourceManager.GetString("SUBSCRIPTION_YOURS", resourceCulture);
            }
        }
        
        public static string SUCCESS {
            get {
                return ResourceManager.GetString("SUCCESS", resourceCulture);
            }
        }
        
        public static string SUM_AMOUNTS_FROM_SAME_ACCOUNT {
            get {
                return ResourceManager.GetString("SUM_AMOUNTS_FROM_SAME_ACCOUNT", resourceCulture);
            }
        }
        
        public static string SUNDAY {
            get {
                return ResourceManager.GetString("SUNDAY", resourceCulture);
            }
        }
        
        public static string SUNDAY_SHORT {
            get {
                return ResourceManager.GetString("SUNDAY_SHORT", resourceCulture);
            }
        }
        
        public static string SUPPLIER {
            get {
                return ResourceManager.GetString("SUPPLIER", resourceCulture);
            }
        }
        
        public static string SUPPLIER_ADDRESS {
            get {
                return ResourceManager.GetString("SUPPLIER_ADDRESS", resourceCulture);
            }
        }
        
        public static string SUPPLIER_APPROVAL_ADVANCED_MODE {
            get {
                return ResourceManager.GetString("SUPPLIER_APPROVAL_ADVANCED_MODE", resourceCulture);
            }
        }
        
        public static string SUPPLIER_APPROVAL_HINT {
            get {
                return ResourceManager.GetString("SUPPLIER_APPROVAL_HINT", resourceCulture);
            }
        }
        
        public static string SUPPLIER_APPROVAL_SIMPLE_MODE {
            get {
                return ResourceManager.GetString("SUPPLIER_APPROVAL_SIMPLE_MODE", resourceCulture);
            }
        }
        
        public static string SUPPLIER_APPROVAL_SIMPLE_MODE_HINT {
            get {
                return ResourceManager.GetString("SUPPLIER_APPROVAL_SIMPLE_MODE_HINT", resourceCulture);
            }
        }
        
        public static string SUPPLIER_APPROVAL_USER_CHANGE {
            get {
                return ResourceManager.GetString("SUPPLIER_APPROVAL_USER_CHANGE", resourceCulture);
            }
        }
        
        public static string SUPPLIER_APPROVAL_USER_CHANGE_ERROR {
            get {
                return ResourceManager.GetString("SUPPLIER_APPROVAL_USER_CHANGE_ERROR", resourceCulture);
            }
        }
        
        public static string SUPPLIER_APPROVAL_USER_CHANGE_MESSAGE {
            get {
                return ResourceManager.GetString("SUPPLIER_APPROVAL_USER_CHANGE_MESSAGE", resourceCulture);
            }
        }
        
        public static string SUPPLIER_APPROVAL_USER_CHANGE_SUCCESS {
            get {
                return ResourceManager.GetString("SUPPLIER_APPROVAL_USER_CHANGE_SUCCESS", resourceCulture);
            }
        }
        
        public static string SUPPLIER_APPROVER_POSSIBLE_VALUES_LIST {
            get {
                return ResourceManager.GetString("SUPPLIER_APPROVER_POSSIBLE_VALUES_LIST", resourceCulture);
            }
        }
        
        public static string SUPPLIER_BIC_NOT_FOUND {
            get {
                return ResourceManager.GetString("SUPPLIER_BIC_NOT_FOUND", resourceCulture);
            }
        }
        
        public static string SUPPLIER_CONTACT {
            get {
                return ResourceManager.GetString("SUPPLIER_CONTACT", resourceCulture);
            }
        }
        
        public static string SUPPLIER_CUSTOM_APPROVAL_WORKFLOW_HINT {
            get {
                return ResourceManager.GetString("SUPPLIER_CUSTOM_APPROVAL_WORKFLOW_HINT", resourceCulture);
            }
        }
    }
}
