namespace obsario.Resources {
    public partial class obsarioApp {
        
        public static string EXPENSE_REPORT_TYPE_PROFILE {
            get {
                return ResourceManager.GetString("EXPENSE_REPORT_TYPE_PROFILE", resourceCulture);
            }
        }
        
        public static string EXPENSE_REPORT_TYPE_PROFILE_BAD_COMPANY_CURRENCY {
            get {
                return ResourceManager.GetString("EXPENSE_REPORT_TYPE_PROFILE_BAD_COMPANY_CURRENCY", resourceCulture);
            }
        }
        
        public static string EXPENSE_REPORT_TYPE_PROFILE_BAD_COMPANY_CURRENCY_PROCUREMENT_REQUEST {
            get {
                return ResourceManager.GetString("EXPENSE_REPORT_TYPE_PROFILE_BAD_COMPANY_CURRENCY_PROCUREMENT_REQUEST", resourceCulture);
            }
        }
        
        public static string EXPENSE_REPORT_TYPE_PROFILE_BAD_COMPANY_CURRENCY_PURCHASE_REQUEST {
            get {
                return ResourceManager.GetString("EXPENSE_REPORT_TYPE_PROFILE_BAD_COMPANY_CURRENCY_PURCHASE_REQUEST", resourceCulture);
            }
        }
        
        public static string EXPENSE_REPORT_TYPE_PROFILE_BAD_COMPANY_CURRENCY_V2 {
            get {
                return ResourceManager.GetString("EXPENSE_REPORT_TYPE_PROFILE_BAD_COMPANY_CURRENCY_V2", resourceCulture);
            }
        }
        
        public static string EXPENSE_REPORT_TYPE_PROFILE_NEED_WORKFLOW_STEP_PAYMENT {
            get {
                return ResourceManager.GetString("EXPENSE_REPORT_TYPE_PROFILE_NEED_WORKFLOW_STEP_PAYMENT", resourceCulture);
            }
        }
        
        public static string EXPENSE_REPORT_TYPE_PROFILE_NOT_UNIQUE {
            get {
                return ResourceManager.GetString("EXPENSE_REPORT_TYPE_PROFILE_NOT_UNIQUE", resourceCulture);
            }
        }
        
        public static string EXPENSE_REPORT_TYPE_RAW_LIST {
            get {
                return ResourceManager.GetString("EXPENSE_REPORT_TYPE_RAW_LIST", resourceCulture);
            }
        }
        
        public static string EXPENSE_REPORT_TYPE_RECOVERY_RATE {
            get {
                return ResourceManager.GetString("EXPENSE_REPORT_TYPE_RECOVERY_RATE", resourceCulture);
            }
        }
        
        public static string EXPENSE_REPORT_TYPE_SYNTHESIS {
            get {
                return ResourceManager.GetString("EXPENSE_REPORT_TYPE_SYNTHESIS", resourceCulture);
            }
        }
        
        public static string EXPENSE_REPORT_TYPE_TAB_CATEGORIES {
            get {
                return ResourceManager.GetString("EXPENSE_REPORT_TYPE_TAB_CATEGORIES", resourceCulture);
            }
        }
        
        public static string EXPENSE_REPORT_TYPE_TAB_SETTINGS {
            get {
                return ResourceManager.GetString("EXPENSE_REPORT_TYPE_TAB_SETTINGS", resourceCulture);
            }
        }
        
        public static string EXPENSE_REPORT_TYPE_TAB_TAX {
            get {
                return ResourceManager.GetString("EXPENSE_REPORT_TYPE_TAB_TAX", resourceCulture);
            }
        }
        
        public static string EXPENSE_REPORT_TYPE_TAB_USER {
            get {
                return ResourceManager.GetString("EXPENSE_REPORT_TYPE_TAB_USER", resourceCulture);
            }
        }
        
        public static string EXPENSE_REPORT_TYPE_TIPS1 {
            get {
                return ResourceManager.GetString("EXPENSE_REPORT_TYPE_TIPS1", resourceCulture);
            }
        }
        
        public static string EXPENSE_REPORT_TYPE_TIPS1_V2 {
            get {
                return ResourceManager.GetString("EXPENSE_REPORT_TYPE_TIPS1_V2", resourceCulture);
            }
        }
        
        public static string EXPENSE_REPORT_TYPE_TIPS1_V2_PURCHASE_REQUESTS {
            get {
                return ResourceManager.GetString("EXPENSE_REPORT_TYPE_TIPS1_V2_PURCHASE_REQUESTS", resourceCulture);
            }
        }
        
        public static string EXPENSE_REPORT_TYPE_TIPS1_V2_SUPPLIER_INVOICES {
            get {
                return ResourceManager.GetString("EXPENSE_REPORT_TYPE_TIPS1_V2_SUPPLIER_INVOICES", resourceCulture);
            }
        }
        
        public static string EXPENSE_REPORT_TYPE_TITLE_EDIT {
            get {
                return ResourceManager.GetString("EXPENSE_REPORT_TYPE_TITLE_EDIT", resourceCulture);
            }
        }
        
        public static string EXPENSE_REPORT_TYPE_TITLE_EDIT_V2 {
            get {
                return ResourceManager.GetString("EXPENSE_REPORT_TYPE_TITLE_EDIT_V2", resourceCulture);
            }
        }
        
        public static string EXPENSE_REPORT_TYPE_TITLE_EDIT_V2_EXPENSE_REPORTS {
            get {
                return ResourceManager.GetString("EXPENSE_REPORT_TYPE_TITLE_EDIT_V2_EXPENSE_REPORTS", resourceCulture);
            }
        }
        
        public static string EXPENSE_REPORT_TYPE_TITLE_EDIT_V2_MISSION_ORDERS {
            get {
                return ResourceManager.GetString("EXPENSE_REPORT_TYPE_TITLE_EDIT_V2_MISSION_ORDERS", resourceCulture);
            }
        }
        
        public static string EXPENSE_REPORT_TYPE_TITLE_EDIT_V2_PURCHASE_REQUESTS {
            get {
                return ResourceManager.GetString("EXPENSE_REPORT_TYPE_TITLE_EDIT_V2_PURCHASE_REQUESTS", resourceCulture);
            }
        }
        
        public static string EXPENSE_REPORT_TYPE_TITLE_EDIT_V2_SUPPLIER_INVOICES {
            get {
                return ResourceManager.GetString("EXPENSE_REPORT_TYPE_TITLE_EDIT_V2_SUPPLIER_INVOICES", resourceCulture);
            }
        }
        
        public static string EXPENSE_REPORT_TYPE_TITLE_LIST {
            get {
                return ResourceManager.GetString("EXPENSE_REPORT_TYPE_TITLE_LIST", resourceCulture);
            }
        }
        
        public static string EXPENSE_REPORT_TYPE_TITLE_LIST_V2 {
            get {
                return ResourceManager.GetString("EXPENSE_REPORT_TYPE_TITLE_LIST_V2", resourceCulture);
            }
        }
        
        public static string EXPENSE_REPORT_TYPE_V2 {
            get {
                return ResourceManager.GetString("EXPENSE_REPORT_TYPE_V2", resourceCulture);
            }
        }
        
        public static string EXPENSE_REPORT_TYPE_WARNING_FUEL_SPECIFIC_RULE {
            get {
                return ResourceManager.GetString("EXPENSE_REPORT_TYPE_WARNING_FUEL_SPECIFIC_RULE", resourceCulture);
            }
        }
        
        public static string EXPENSE_REPORT_TYPE_WORKFLOW {
            get {
                return ResourceManager.GetString("EXPENSE_REPORT_TYPE_WORKFLOW", resourceCulture);
            }
        }
        
        public static string EXPENSE_REPORT_VAT_ERRORS {
            get {
                return ResourceManager.GetString("EXPENSE_REPORT_VAT_ERRORS", resourceCulture);
            }
        }
        
        public static string EXPENSE_REPORT_VEHICLESTATUS {
            get {
                return ResourceManager.GetString("EXPENSE_REPORT_VEHICLESTATUS", resourceCulture);
            }
        }
        
        public static string EXPENSE_REPORT_WARNING_ALREADY_DELETED {
            get {
                return ResourceManager.GetString("EXPENSE_REPORT_WARNING_ALREADY_DELETED", resourceCulture);
            }
        }
        
        public static string EXPENSE_REPORT_WARNINGS {
            get {
                return ResourceManager.GetString("EXPENSE_REPORT_WARNINGS", resourceCulture);
            }
        }
        
        public static string EXPENSE_REPORTS {
            get {
                return ResourceManager.GetString("EXPENSE_REPORTS", resourceCulture);
            }
        }
        
        public static string EXPENSE_REPORTS_COMPANY_SETTINGS {
            get {
                return ResourceManager.GetString("EXPENSE_REPORTS_COMPANY_SETTINGS", resourceCulture);
            }
        }
        
        public static string EXPENSE_REPORTS_DESC {
            get {
                return ResourceManager.GetString("EXPENSE_REPORTS_DESC", resourceCulture);
            }
        }
        
        public static string EXPENSE_REQUEST_PENDING_CREATE {
            get {
                return ResourceManager.GetString("EXPENSE_REQUEST_PENDING_CREATE", resourceCulture);
            }
        }
        
        public static string EXPENSE_RULES {
            get {
                return ResourceManager.GetString("EXPENSE_RULES", resourceCulture);
            }
        }
        
        public static string EXPENSE_SAVED {
            get {
                return ResourceManager.GetString("EXPENSE_SAVED", resourceCulture);
            }
        }
        
        public static string EXPENSE_SELECT_REPORT_FIRST {
            get {
                return ResourceManager.GetString("EXPENSE_SELECT_REPORT_FIRST", resourceCulture);
            }
        }
        
        public static string EXPENSE_SPLITTED_AMOUNT_NOT_SAME_AS_TRANSACTION {
            get {
                return ResourceManager.GetString("EXPENSE_SPLITTED_AMOUNT_NOT_SAME_AS_TRANSACTION", resourceCulture);
            }
        }
        
        public static string EXPENSE_SWITCH_CATEGORY {
            get {
                return ResourceManager.GetString("EXPENSE_SWITCH_CATEGORY", resourceCulture);
            }
        }
        
        public static string EXPENSE_SWITCH_ELEMENT {
            get {
                return ResourceManager.GetString("EXPENSE_SWITCH_ELEMENT", resourceCulture);
            }
        }
        
        public static string EXPENSE_SWITCH_ELEMENT_NO_ELEMENT {
            get {
                return ResourceManager.GetString("EXPENSE_SWITCH_ELEMENT_NO_ELEMENT", resourceCulture);
            }
        }
        
        public static string EXPENSE_SWITCH_REPORT {
            get {
                return ResourceManager.GetString("EXPENSE_SWITCH_REPORT", resourceCulture);
            }
        }
        
        public static string EXPENSE_SWITCH_REPORT_NO_ELEMENT {
            get {
                return ResourceManager.GetString("EXPENSE_SWITCH_REPORT_NO_ELEMENT", resourceCulture);
            }
        }
        
        public static string EXPENSE_SWITCH_REPORT_NO_REPORT {
            get {
                return ResourceManager.GetString("EXPENSE_SWITCH_REPORT_NO_REPORT", resourceCulture);
            }
        }
        
        public static string EXPENSE_TAX_ADVANCE_AMOUNT_DISABLED {
            get {
                return ResourceManager.GetString("EXPENSE_TAX_ADVANCE_AMOUNT_DISABLED", resourceCulture);
            }
        }
        
        public static string EXPENSE_TAX_ADVANCED {
            get {
                return ResourceManager.GetString("EXPENSE_TAX_ADVANCED", resourceCulture);
            }
        }
        
        public static string EXPENSE_TAX_ADVANCED_DUPLICATE {
            get {
                return ResourceManager.GetString("EXPENSE_TAX_ADVANCED_DUPLICATE", resourceCulture);
            }
        }
        
        public static string EXPENSE_TAX_ADVANCED_LINE {
            get {
                return ResourceManager.GetString("EXPENSE_TAX_ADVANCED_LINE", resourceCulture);
            }
        }
        
        public static string EXPENSE_TAX_ADVANCED_MIN_ONE {
            get {
                return ResourceManager.GetString("EXPENSE_TAX_ADVANCED_MIN_ONE", resourceCulture);
            }
        }
        
        public static string EXPENSE_TAX_AMOUNT {
            get {
                return ResourceManager.GetString("EXPENSE_TAX_AMOUNT", resourceCulture);
            }
        }
        
        public static string EXPENSE_TAX_CALCULATOR {
            get {
                return ResourceManager.GetString("EXPENSE_TAX_CALCULATOR", resourceCulture);
            }
        }
        
        public static string EXPENSE_TAXE_ADVANCED {
            get {
                return ResourceManager.GetString("EXPENSE_TAXE_ADVANCED", resourceCulture);
            }
        }
        
        public static string EXPENSE_TIME_CLIENT_SIGN {
            get {
                return ResourceManager.GetString("EXPENSE_TIME_CLIENT_SIGN", resourceCulture);
            }
        }
        
        public static string EXPENSE_TIME_DESCRIPTION {
            get {
                return ResourceManager.GetString("EXPENSE_TIME_DESCRIPTION", resourceCulture);
            }
        }
        
        public static string EXPENSE_TIME_INTERV {
            get {
                return ResourceManager.GetString("EXPENSE_TIME_INTERV", resourceCulture);
            }
        }
        
        public static string EXPENSE_TIME_RECEIPT_ADDRESS_CLIENT {
            get {
                return ResourceManager.GetString("EXPENSE_TIME_RECEIPT_ADDRESS_CLIENT", resourceCulture);
            }
        }
        
        public static string EXPENSE_TIME_RECEIPT_ADDRESS_INTERV {
            get {
                return ResourceManager.GetString("EXPENSE_TIME_RECEIPT_ADDRESS_INTERV", resourceCulture);
            }
        }
        
        public static string EXPENSE_TIME_RECEIPT_DURATION {
            get {
                return ResourceManager.GetString("EXPENSE_TIME_RECEIPT_DURATION", resourceCulture);
            }
        }
        
        public static string EXPENSE_TIME_RECEIPT_RATE {
            get {
                return ResourceManager.GetString("EXPENSE_TIME_RECEIPT_RATE", resourceCulture);
            }
        }
        
        public static string EXPENSE_TIME_RECEIPT_TITLE {
            get {
                return ResourceManager.GetString("EXPENSE_TIME_RECEIPT_TITLE", resourceCulture);
            }
        }
        
        public static string EXPENSE_TIME_SIGN_RECEIPT {
            get {
                return ResourceManager.GetString("EXPENSE_TIME_SIGN_RECEIPT", resourceCulture);
            }
        }
        
        public static string EXPENSE_TIME_SIGNATURES_TITLE {
            get {
                return ResourceManager.GetString("EXPENSE_TIME_SIGNATURES_TITLE", resourceCulture);
            }
        }
        
        public static string EXPENSE_TIP_INVALID_TAXE_AMOUNT {
            get {
                return ResourceManager.GetString("EXPENSE_TIP_INVALID_TAXE_AMOUNT", resourceCulture);
            }
        }
        
        public static string EXPENSE_TITLE_LIST {
            get {
                return ResourceManager.GetString("EXPENSE_TITLE_LIST", resourceCulture);
            }
        }
        
        public static string EXPENSE_UNCHECKED_HINT {
            get {
                return ResourceManager.GetString("EXPENSE_UNCHECKED_HINT", resourceCulture);
            }
        }
        
        public static string EXPENSE_VALIDATION_ERROR {
            get {
                return ResourceManager.GetString("EXPENSE_VALIDATION_ERROR", resourceCulture);
            }
        }
        
        public static string EXPENSE_VALIDATION_ERROR_INCOMPLETE {
            get {
                return ResourceManager.GetString("EXPENSE_VALIDATION_ERROR_INCOMPLETE", resourceCulture);
            }
        }
        
        public static string EXPENSE_WARNING {
            get {
                return ResourceManager.GetString("EXPENSE_WARNING", resourceCulture);
            }
        }
        
        public static string EXPENSE_WIP_ALREADY_LOCK {
            get {
                return ResourceManager.GetString("EXPENSE_WIP_ALREADY_LOCK", resourceCulture);
            }
        }
        
        public static string EXPENSE_WIP_ALREADY_LOCK_HINT {
            get {
                return ResourceManager.GetString("EXPENSE_WIP_ALREADY_LOCK_HINT", resourceCulture);
            }
        }
        
        public static string EXPENSE_ZOOM_TIPS {
            get {
                return ResourceManager.GetString("EXPENSE_ZOOM_TIPS", resourceCulture);
            }
        }
        
        public static string EXPENSES {
            get {
                return ResourceManager.GetString("EXPENSES", resourceCulture);
            }
        }
        
        public static string EXPENSES_LINKED_TO_MISSION_ORDER_METHOD_MANDATORY {
            get {
                return ResourceManager.GetString("EXPENSES_LINKED_TO_MISSION_ORDER_METHOD_MANDATORY", resourceCulture);
            }
        }
        
        public static string EXPENSES_LINKED_TO_MISSION_ORDER_METHOD_MANDATORY_INFO {
            get {
                return ResourceManager.GetString("EXPENSES_LINKED_TO_MISSION_ORDER_METHOD_MANDATORY_INFO", resourceCulture);
            }
        }
        
        public static string EXPENSES_LINKED_TO_MISSION_ORDER_METHOD_NO {
            get {
                return ResourceManager.GetString("EXPENSES_LINKED_TO_MISSION_ORDER_METHOD_NO", resourceCulture);
            }
        }
        
        public static string EXPENSES_LINKED_TO_MISSION_ORDER_METHOD_NO_INFO {
            get {
                return ResourceManager.GetString("EXPENSES_LINKED_TO_MISSION_ORDER_METHOD_NO_INFO", resourceCulture);
            }
        }
        
        public static string EXPENSES_LINKED_TO_MISSION_ORDER_METHOD_OPTIONAL {
            get {
                return ResourceManager.GetString("EXPENSES_LINKED_TO_MISSION_ORDER_METHOD_OPTIONAL", resourceCulture);
            }
        }
        
        public static string EXPENSES_LINKED_TO_MISSION_ORDER_METHOD_OPTIONAL_INFO {
            get {
                return ResourceManager.GetString("EXPENSES_LINKED_TO_MISSION_ORDER_METHOD_OPTIONAL_INFO", resourceCulture);
            }
        }
        
        public static string EXPIRED {
            get {
                return ResourceManager.GetString("EXPIRED", resourceCulture);
            }
        }
        
        public static string EXPIRED_BUDGET {
            get {
                return ResourceManager.GetString("EXPIRED_BUDGET", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_CODE_ACCOUNTINGDATE {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_ACCOUNTINGDATE", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_CODE_ACCOUNTINGEXPORTDATE {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_ACCOUNTINGEXPORTDATE", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_CODE_ACTUALSTATUS {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_ACTUALSTATUS", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_CODE_ACTUALSTATUS_SUPPLIER_INVOICES {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_ACTUALSTATUS_SUPPLIER_INVOICES", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_CODE_ADDITIONALAMOUNTAWARDEDCURRENCYEXPENSE {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_ADDITIONALAMOUNTAWARDEDCURRENCYEXPENSE", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_CODE_ADDITIONALAMOUNTAWARDEDCURRENCYUSER {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_ADDITIONALAMOUNTAWARDEDCURRENCYUSER", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_CODE_ADVANCEDESCRIPTION {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_ADVANCEDESCRIPTION", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_CODE_ADVANCENUMBER {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_ADVANCENUMBER", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_CODE_ALERTCLONEEXPENSEID {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_ALERTCLONEEXPENSEID", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_CODE_ALERTDAYOFF {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_ALERTDAYOFF", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_CODE_ALERTDISTANCE {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_ALERTDISTANCE", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_CODE_ALERTPERDIEMMEALEXPENSEID {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_ALERTPERDIEMMEALEXPENSEID", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_CODE_ALERTVAT {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_ALERTVAT", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_CODE_ALERTVEHICLESTATUS {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_ALERTVEHICLESTATUS", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_CODE_AMOUNT {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_AMOUNT", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_CODE_AMOUNTBYGUESTINCOMPANYCURRENCY {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_AMOUNTBYGUESTINCOMPANYCURRENCY", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_CODE_AMOUNTPLAFONDRAISECURRENCYEXPENSE {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_AMOUNTPLAFONDRAISECURRENCYEXPENSE", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_CODE_AMOUNTPLAFONDRAISECURRENCYUSER {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_AMOUNTPLAFONDRAISECURRENCYUSER", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_CODE_AMOUNTSIGLE {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_AMOUNTSIGLE", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_CODE_APPLIEDRATE {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_APPLIEDRATE", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_CODE_AUTHORISATIONDATE {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_AUTHORISATIONDATE", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_CODE_AXEVEHICULEMILEAGE {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_AXEVEHICULEMILEAGE", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_CODE_BALANCEACCOUNTCOUNTRYNAME {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_BALANCEACCOUNTCOUNTRYNAME", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_CODE_BALANCEACCOUNTCURRENCYISOCODE {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_BALANCEACCOUNTCURRENCYISOCODE", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_CODE_BALANCEACCOUNTIBAN {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_BALANCEACCOUNTIBAN", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_CODE_BALANCEACCOUNTLOCALIBAN {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_BALANCEACCOUNTLOCALIBAN", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_CODE_BALANCEACCOUNTNAME {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_BALANCEACCOUNTNAME", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_CODE_BALANCEACCOUNTTYPE {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_BALANCEACCOUNTTYPE", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_CODE_CAPTUREDATE {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_CAPTUREDATE", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_CODE_CARDHOLDERFIRSTNAME {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_CARDHOLDERFIRSTNAME", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_CODE_CARDHOLDERLASTNAME {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_CARDHOLDERLASTNAME", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_CODE_CARDHOLDERMAIL {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_CARDHOLDERMAIL", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_CODE_CARDHOLDERNAME {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_CARDHOLDERNAME", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_CODE_CARDTYPE {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_CARDTYPE", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_CODE_CHOSENPLACE {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_CHOSENPLACE", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_CODE_COMPANYBANKACCOUNTINGACCOUNTFORINVOICE {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_COMPANYBANKACCOUNTINGACCOUNTFORINVOICE", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_CODE_COMPANYBANKACCOUNTINGACCOUNTFORREPORT {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_COMPANYBANKACCOUNTINGACCOUNTFORREPORT", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_CODE_COMPANYBANKNAMEFORINVOICE {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_COMPANYBANKNAMEFORINVOICE", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_CODE_COMPANYBANKNAMEFORREPORT {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_COMPANYBANKNAMEFORREPORT", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_CODE_COMPANYCODE {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_COMPANYCODE", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_CODE_COMPANYDEVISECODE {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_COMPANYDEVISECODE", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_CODE_COMPANYDEVISESIGLE {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_COMPANYDEVISESIGLE", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_CODE_COMPTEAUXILIAIRE {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_COMPTEAUXILIAIRE", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_CODE_COMPTEAUXILIAIRE_SUPPLIER_INVOICES {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_COMPTEAUXILIAIRE_SUPPLIER_INVOICES", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_CODE_CONVERSIONTOCOMPANYRATE {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_CONVERSIONTOCOMPANYRATE", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_CODE_COUNTERPARTACCOUNT {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_COUNTERPARTACCOUNT", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_CODE_COUNTERPARTACCOUNT_SUPPLIER_INVOICES {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_COUNTERPARTACCOUNT_SUPPLIER_INVOICES", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_CODE_CREDITTRANSFERDATE {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_CREDITTRANSFERDATE", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_CODE_DETAILSTARTTIME {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_DETAILSTARTTIME", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_CODE_EXPENSEAMOUNTINCOMPANYCURFORREPORTING {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_EXPENSEAMOUNTINCOMPANYCURFORREPORTING", resourceCulture);
            }
        }
    }
}
