namespace obsario.Resources {
    public partial class obsarioApp {

        public static string EXPORT_ACC_VARIABLES_CODE_TRAINARRIVALTIME {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_TRAINARRIVALTIME", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_CODE_TRAINDEPARTURE {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_TRAINDEPARTURE", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_CODE_TRAINDEPARTURETIME {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_TRAINDEPARTURETIME", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_CODE_TRAINNUMBER {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_TRAINNUMBER", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_CODE_TRANSACTIONSTATUS {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_TRANSACTIONSTATUS", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_CODE_USERACCOUNTNUMBER {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_USERACCOUNTNUMBER", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_CODE_USERDISPLAYNAME {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_USERDISPLAYNAME", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_CODE_USERDISPLAYNAME_SUPPLIER_INVOICES {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_USERDISPLAYNAME_SUPPLIER_INVOICES", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_CODE_USEREMPLOYEENUMBER {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_USEREMPLOYEENUMBER", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_CODE_USERENTITY {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_USERENTITY", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_CODE_USERENTITY_SUPPLIER_INVOICES {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_USERENTITY_SUPPLIER_INVOICES", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_CODE_USERFIRSTNAME {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_USERFIRSTNAME", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_CODE_USERFIRSTNAME_SUPPLIER_INVOICES {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_USERFIRSTNAME_SUPPLIER_INVOICES", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_CODE_USERJOBTITLE {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_USERJOBTITLE", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_CODE_USERJOBTITLE_SUPPLIER_INVOICES {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_USERJOBTITLE_SUPPLIER_INVOICES", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_CODE_USERLASTNAME {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_USERLASTNAME", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_CODE_USERLASTNAME_SUPPLIER_INVOICES {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_USERLASTNAME_SUPPLIER_INVOICES", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_CODE_USERMAIL {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_USERMAIL", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_CODE_USERMAIL_SUPPLIER_INVOICES {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_USERMAIL_SUPPLIER_INVOICES", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_CODE_USERSTRUCTLVL1CODE {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_USERSTRUCTLVL1CODE", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_CODE_USERSTRUCTLVL1LBL {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_USERSTRUCTLVL1LBL", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_CODE_USERSTRUCTLVL2CODE {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_USERSTRUCTLVL2CODE", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_CODE_USERSTRUCTLVL2LBL {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_USERSTRUCTLVL2LBL", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_CODE_USERSTRUCTLVL3CODE {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_USERSTRUCTLVL3CODE", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_CODE_USERSTRUCTLVL3LBL {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_USERSTRUCTLVL3LBL", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_CODE_USERSTRUCTLVL4CODE {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_USERSTRUCTLVL4CODE", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_CODE_USERSTRUCTLVL4LBL {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_USERSTRUCTLVL4LBL", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_CODE_USERSTRUCTLVL5CODE {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_USERSTRUCTLVL5CODE", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_CODE_USERSTRUCTLVL5LBL {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_USERSTRUCTLVL5LBL", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_CODE_USERSWIFTORBIC {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_USERSWIFTORBIC", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_CODE_USERTAXPAYERIDENTIFICATIONNUMBER {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_USERTAXPAYERIDENTIFICATIONNUMBER", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_CODE_VATNUMBER {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_VATNUMBER", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_CODE_VEHICULEBRAND {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_VEHICULEBRAND", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_CODE_VEHICULECLASS {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_VEHICULECLASS", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_CODE_VEHICULEFUEL {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_VEHICULEFUEL", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_CODE_VEHICULEHP {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_VEHICULEHP", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_CODE_VEHICULEMODEL {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_VEHICULEMODEL", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_CODE_VEHICULENUMBER {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_VEHICULENUMBER", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_CODE_VEHICULETYPE {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_VEHICULETYPE", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_CODE_VISITEDPLACE {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_VISITEDPLACE", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_LABEL_ACCOUNTINGDATA {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_LABEL_ACCOUNTINGDATA", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_LABEL_ADVANCE {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_LABEL_ADVANCE", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_LABEL_AXE {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_LABEL_AXE", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_LABEL_DETAIL {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_LABEL_DETAIL", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_LABEL_DETAIL_SUPPLIER_INVOICES {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_LABEL_DETAIL_SUPPLIER_INVOICES", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_LABEL_EXPENSE {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_LABEL_EXPENSE", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_LABEL_EXPENSE_MISSIONORDERS {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_LABEL_EXPENSE_MISSIONORDERS", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_LABEL_EXPENSE_SUPPLIER_INVOICES {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_LABEL_EXPENSE_SUPPLIER_INVOICES", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_LABEL_GUEST {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_LABEL_GUEST", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_LABEL_INVOICE_HEADER {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_LABEL_INVOICE_HEADER", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_LABEL_OTHER {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_LABEL_OTHER", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_LABEL_REPORT {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_LABEL_REPORT", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_LABEL_REPORT_MISSIONORDERS {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_LABEL_REPORT_MISSIONORDERS", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_LABEL_REPORT_SUPPLIER_INVOICES {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_LABEL_REPORT_SUPPLIER_INVOICES", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_LABEL_REVERSECHARGE {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_LABEL_REVERSECHARGE", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_LABEL_SUPPLIER {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_LABEL_SUPPLIER", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_LABEL_SUPPLIER_SUPPLIER_INVOICE {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_LABEL_SUPPLIER_SUPPLIER_INVOICE", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_LABEL_TEXTCONSTANT {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_LABEL_TEXTCONSTANT", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_LABEL_USER {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_LABEL_USER", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_LABEL_USER_SUPPLIER_INVOICES {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_LABEL_USER_SUPPLIER_INVOICES", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_LABEL_WORKFLOW {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_LABEL_WORKFLOW", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_WIDTH_ERROR {
            get {
                return ResourceManager.GetString("EXPORT_ACC_WIDTH_ERROR", resourceCulture);
            }
        }
        
        public static string EXPORT_ACTION_EXPORT_ADVANCES {
            get {
                return ResourceManager.GetString("EXPORT_ACTION_EXPORT_ADVANCES", resourceCulture);
            }
        }
        
        public static string EXPORT_ACTION_EXPORT_FILE {
            get {
                return ResourceManager.GetString("EXPORT_ACTION_EXPORT_FILE", resourceCulture);
            }
        }
        
        public static string EXPORT_ACTION_EXPORT_FILE_PAYMENT_ACCOUNTANT {
            get {
                return ResourceManager.GetString("EXPORT_ACTION_EXPORT_FILE_PAYMENT_ACCOUNTANT", resourceCulture);
            }
        }
        
        public static string EXPORT_ACTION_EXPORT_FILE_RECORDING_JOURNAL_ENTRIES {
            get {
                return ResourceManager.GetString("EXPORT_ACTION_EXPORT_FILE_RECORDING_JOURNAL_ENTRIES", resourceCulture);
            }
        }
        
        public static string EXPORT_ACTION_NEW_FILE {
            get {
                return ResourceManager.GetString("EXPORT_ACTION_NEW_FILE", resourceCulture);
            }
        }
        
        public static string EXPORT_ACTION_OTHER_FILE {
            get {
                return ResourceManager.GetString("EXPORT_ACTION_OTHER_FILE", resourceCulture);
            }
        }
        
        public static string EXPORT_ADVANCED {
            get {
                return ResourceManager.GetString("EXPORT_ADVANCED", resourceCulture);
            }
        }
        
        public static string EXPORT_ADVANCED_CHARGE_ACCOUNT_FOR_EXTERNAL_GUEST {
            get {
                return ResourceManager.GetString("EXPORT_ADVANCED_CHARGE_ACCOUNT_FOR_EXTERNAL_GUEST", resourceCulture);
            }
        }
        
        public static string EXPORT_ADVANCED_IS_ANALYTICS_SPLITED_BY_GUEST {
            get {
                return ResourceManager.GetString("EXPORT_ADVANCED_IS_ANALYTICS_SPLITED_BY_GUEST", resourceCulture);
            }
        }
        
        public static string EXPORT_ADVANCED_IS_ANALYTICS_SPLITED_BY_GUEST_INFO {
            get {
                return ResourceManager.GetString("EXPORT_ADVANCED_IS_ANALYTICS_SPLITED_BY_GUEST_INFO", resourceCulture);
            }
        }
        
        public static string EXPORT_ADVANCED_IS_CHARGE_ACCOUNT_SPECIFIC_FOR_EXTERNAL_GUEST {
            get {
                return ResourceManager.GetString("EXPORT_ADVANCED_IS_CHARGE_ACCOUNT_SPECIFIC_FOR_EXTERNAL_GUEST", resourceCulture);
            }
        }
        
        public static string EXPORT_ADVANCED_IS_EXPENSES_SPLIT_IF_BLOCKING_PAYMENT_LIMIT_EXCEEDED {
            get {
                return ResourceManager.GetString("EXPORT_ADVANCED_IS_EXPENSES_SPLIT_IF_BLOCKING_PAYMENT_LIMIT_EXCEEDED", resourceCulture);
            }
        }
        
        public static string EXPORT_ADVANCED_IS_EXPENSES_SPLIT_IF_BLOCKING_PAYMENT_LIMIT_EXCEEDED_INFO {
            get {
                return ResourceManager.GetString("EXPORT_ADVANCED_IS_EXPENSES_SPLIT_IF_BLOCKING_PAYMENT_LIMIT_EXCEEDED_INFO", resourceCulture);
            }
        }
        
        public static string EXPORT_ADVANCED_IS_PERDIEM_SPLITED {
            get {
                return ResourceManager.GetString("EXPORT_ADVANCED_IS_PERDIEM_SPLITED", resourceCulture);
            }
        }
        
        public static string EXPORT_ADVANCED_IS_PERDIEM_SPLITED_HINT {
            get {
                return ResourceManager.GetString("EXPORT_ADVANCED_IS_PERDIEM_SPLITED_HINT", resourceCulture);
            }
        }
        
        public static string EXPORT_ADVANCED_IS_TIP_HOTELTAXAMOUNT_SPLITED {
            get {
                return ResourceManager.GetString("EXPORT_ADVANCED_IS_TIP_HOTELTAXAMOUNT_SPLITED", resourceCulture);
            }
        }
        
        public static string EXPORT_ADVANCED_IS_TIP_HOTELTAXAMOUNT_SPLITED_HINT {
            get {
                return ResourceManager.GetString("EXPORT_ADVANCED_IS_TIP_HOTELTAXAMOUNT_SPLITED_HINT", resourceCulture);
            }
        }
        
        public static string EXPORT_ANALYTICS_FORMAT {
            get {
                return ResourceManager.GetString("EXPORT_ANALYTICS_FORMAT", resourceCulture);
            }
        }
        
        public static string EXPORT_ANALYTICS_TITLE_ANALYTICS_PERSO {
            get {
                return ResourceManager.GetString("EXPORT_ANALYTICS_TITLE_ANALYTICS_PERSO", resourceCulture);
            }
        }
        
        public static string EXPORT_ANALYTICS_TITLE_CLIENT {
            get {
                return ResourceManager.GetString("EXPORT_ANALYTICS_TITLE_CLIENT", resourceCulture);
            }
        }
        
        public static string EXPORT_ANALYTICS_TITLE_COST_CENTERS {
            get {
                return ResourceManager.GetString("EXPORT_ANALYTICS_TITLE_COST_CENTERS", resourceCulture);
            }
        }
        
        public static string EXPORT_ANALYTICS_TITLE_PAYMENTS_METHODS {
            get {
                return ResourceManager.GetString("EXPORT_ANALYTICS_TITLE_PAYMENTS_METHODS", resourceCulture);
            }
        }
        
        public static string EXPORT_ANALYTICS_TITLE_PROJECTS {
            get {
                return ResourceManager.GetString("EXPORT_ANALYTICS_TITLE_PROJECTS", resourceCulture);
            }
        }
        
        public static string EXPORT_ANALYTICS_UNIQUE_CODE {
            get {
                return ResourceManager.GetString("EXPORT_ANALYTICS_UNIQUE_CODE", resourceCulture);
            }
        }
        
        public static string EXPORT_AUTOACCOUNTING_WARNING_CONTINUE {
            get {
                return ResourceManager.GetString("EXPORT_AUTOACCOUNTING_WARNING_CONTINUE", resourceCulture);
            }
        }
        
        public static string EXPORT_AUTOACCOUNTING_WARNING_MESSAGE {
            get {
                return ResourceManager.GetString("EXPORT_AUTOACCOUNTING_WARNING_MESSAGE", resourceCulture);
            }
        }
        
        public static string EXPORT_AUTOACCOUNTING_WARNING_STOP {
            get {
                return ResourceManager.GetString("EXPORT_AUTOACCOUNTING_WARNING_STOP", resourceCulture);
            }
        }
        
        public static string EXPORT_BANK_TRANSACTION_MISSING_COMPANY_AMOUNT_TIP {
            get {
                return ResourceManager.GetString("EXPORT_BANK_TRANSACTION_MISSING_COMPANY_AMOUNT_TIP", resourceCulture);
            }
        }
        
        public static string EXPORT_BANK_TRANSACTION_MISSING_COMPANY_CURRENCY_TIP {
            get {
                return ResourceManager.GetString("EXPORT_BANK_TRANSACTION_MISSING_COMPANY_CURRENCY_TIP", resourceCulture);
            }
        }
        
        public static string EXPORT_BANK_TRANSACTION_TITLE {
            get {
                return ResourceManager.GetString("EXPORT_BANK_TRANSACTION_TITLE", resourceCulture);
            }
        }
        
        public static string EXPORT_CHARLIMITS_MESSAGE {
            get {
                return ResourceManager.GetString("EXPORT_CHARLIMITS_MESSAGE", resourceCulture);
            }
        }
        
        public static string EXPORT_COMMA {
            get {
                return ResourceManager.GetString("EXPORT_COMMA", resourceCulture);
            }
        }
        
        public static string EXPORT_CONSTANT_INPUT {
            get {
                return ResourceManager.GetString("EXPORT_CONSTANT_INPUT", resourceCulture);
            }
        }
        
        public static string EXPORT_CONSTANT_INPUT_TITLE {
            get {
                return ResourceManager.GetString("EXPORT_CONSTANT_INPUT_TITLE", resourceCulture);
            }
        }
        
        public static string EXPORT_CREATION {
            get {
                return ResourceManager.GetString("EXPORT_CREATION", resourceCulture);
            }
        }
        
        public static string EXPORT_CREATION_EMPTY_MODEL {
            get {
                return ResourceManager.GetString("EXPORT_CREATION_EMPTY_MODEL", resourceCulture);
            }
        }
        
        public static string EXPORT_CREATION_SELECT {
            get {
                return ResourceManager.GetString("EXPORT_CREATION_SELECT", resourceCulture);
            }
        }
        
        public static string EXPORT_CREATION_TIPS {
            get {
                return ResourceManager.GetString("EXPORT_CREATION_TIPS", resourceCulture);
            }
        }
        
        public static string EXPORT_CSV {
            get {
                return ResourceManager.GetString("EXPORT_CSV", resourceCulture);
            }
        }
        
        public static string EXPORT_CSV_INFO {
            get {
                return ResourceManager.GetString("EXPORT_CSV_INFO", resourceCulture);
            }
        }
        
        public static string EXPORT_CSV_MESSAGE {
            get {
                return ResourceManager.GetString("EXPORT_CSV_MESSAGE", resourceCulture);
            }
        }
        
        public static string EXPORT_CUMUL {
            get {
                return ResourceManager.GetString("EXPORT_CUMUL", resourceCulture);
            }
        }
        
        public static string EXPORT_CUMUL_CHARGE {
            get {
                return ResourceManager.GetString("EXPORT_CUMUL_CHARGE", resourceCulture);
            }
        }
        
        public static string EXPORT_CUMUL_CHARGE_PAYMENT_ACCOUNTANT {
            get {
                return ResourceManager.GetString("EXPORT_CUMUL_CHARGE_PAYMENT_ACCOUNTANT", resourceCulture);
            }
        }
        
        public static string EXPORT_CUMUL_HELP {
            get {
                return ResourceManager.GetString("EXPORT_CUMUL_HELP", resourceCulture);
            }
        }
        
        public static string EXPORT_CUMUL_HELP_SUPPLIER_INVOICES {
            get {
                return ResourceManager.GetString("EXPORT_CUMUL_HELP_SUPPLIER_INVOICES", resourceCulture);
            }
        }
        
        public static string EXPORT_CUMUL_MESSAGE {
            get {
                return ResourceManager.GetString("EXPORT_CUMUL_MESSAGE", resourceCulture);
            }
        }
        
        public static string EXPORT_CUMUL_MESSAGE_PAYMENT_ACCOUNTANT {
            get {
                return ResourceManager.GetString("EXPORT_CUMUL_MESSAGE_PAYMENT_ACCOUNTANT", resourceCulture);
            }
        }
        
        public static string EXPORT_CUMUL_SUPPLIER_INVOICES {
            get {
                return ResourceManager.GetString("EXPORT_CUMUL_SUPPLIER_INVOICES", resourceCulture);
            }
        }
        
        public static string EXPORT_CUMUL_TAXE {
            get {
                return ResourceManager.GetString("EXPORT_CUMUL_TAXE", resourceCulture);
            }
        }
        
        public static string EXPORT_CUMUL_TIERS {
            get {
                return ResourceManager.GetString("EXPORT_CUMUL_TIERS", resourceCulture);
            }
        }
        
        public static string EXPORT_CUMUL_TIERS_PAYMENT_ACCOUNTANT {
            get {
                return ResourceManager.GetString("EXPORT_CUMUL_TIERS_PAYMENT_ACCOUNTANT", resourceCulture);
            }
        }
        
        public static string EXPORT_DECIMALSPLIT {
            get {
                return ResourceManager.GetString("EXPORT_DECIMALSPLIT", resourceCulture);
            }
        }
        
        public static string EXPORT_DEFAULT_LANGUAGE {
            get {
                return ResourceManager.GetString("EXPORT_DEFAULT_LANGUAGE", resourceCulture);
            }
        }
        
        public static string EXPORT_DELETE_MESSAGE {
            get {
                return ResourceManager.GetString("EXPORT_DELETE_MESSAGE", resourceCulture);
            }
        }
        
        public static string EXPORT_EDIT {
            get {
                return ResourceManager.GetString("EXPORT_EDIT", resourceCulture);
            }
        }
        
        public static string EXPORT_EDIT_DATA {
            get {
                return ResourceManager.GetString("EXPORT_EDIT_DATA", resourceCulture);
            }
        }
        
        public static string EXPORT_EDIT_PARAMETERS {
            get {
                return ResourceManager.GetString("EXPORT_EDIT_PARAMETERS", resourceCulture);
            }
        }
        
        public static string EXPORT_ENCODING {
            get {
                return ResourceManager.GetString("EXPORT_ENCODING", resourceCulture);
            }
        }
        
        public static string EXPORT_EXCEL_WITH_DOCUMENTS {
            get {
                return ResourceManager.GetString("EXPORT_EXCEL_WITH_DOCUMENTS", resourceCulture);
            }
        }
        
        public static string EXPORT_FIELDSPLIT {
            get {
                return ResourceManager.GetString("EXPORT_FIELDSPLIT", resourceCulture);
            }
        }
        
        public static string EXPORT_FILE {
            get {
                return ResourceManager.GetString("EXPORT_FILE", resourceCulture);
            }
        }
        
        public static string EXPORT_FILE_CHOICE_FORBIDDEN {
            get {
                return ResourceManager.GetString("EXPORT_FILE_CHOICE_FORBIDDEN", resourceCulture);
            }
        }
        
        public static string EXPORT_FILE_MESSAGE_UPDATE_IMPOSSIBLE {
            get {
                return ResourceManager.GetString("EXPORT_FILE_MESSAGE_UPDATE_IMPOSSIBLE", resourceCulture);
            }
        }
        
        public static string EXPORT_FILE_PAYMENT_ACCOUNTANT {
            get {
                return ResourceManager.GetString("EXPORT_FILE_PAYMENT_ACCOUNTANT", resourceCulture);
            }
        }
        
        public static string EXPORT_FILE_TRANSFER_TYPE {
            get {
                return ResourceManager.GetString("EXPORT_FILE_TRANSFER_TYPE", resourceCulture);
            }
        }
        
        public static string EXPORT_FILE_TYPE {
            get {
                return ResourceManager.GetString("EXPORT_FILE_TYPE", resourceCulture);
            }
        }
        
        public static string EXPORT_FILENAME {
            get {
                return ResourceManager.GetString("EXPORT_FILENAME", resourceCulture);
            }
        }
        
        public static string EXPORT_FILENAME_HELP {
            get {
                return ResourceManager.GetString("EXPORT_FILENAME_HELP", resourceCulture);
            }
        }
        
        public static string EXPORT_FILENAME_PATTERN_INFO {
            get {
                return ResourceManager.GetString("EXPORT_FILENAME_PATTERN_INFO", resourceCulture);
            }
        }
        
        public static string EXPORT_INTERNAL_GUESTS_TITLE {
            get {
                return ResourceManager.GetString("EXPORT_INTERNAL_GUESTS_TITLE", resourceCulture);
            }
        }
        
        public static string EXPORT_INVOICES_ATTACHMENTS {
            get {
                return ResourceManager.GetString("EXPORT_INVOICES_ATTACHMENTS", resourceCulture);
            }
        }
        
        public static string EXPORT_LISTHEADER_COMPANIES {
            get {
                return ResourceManager.GetString("EXPORT_LISTHEADER_COMPANIES", resourceCulture);
            }
        }
        
        public static string EXPORT_LISTHEADER_DATE {
            get {
                return ResourceManager.GetString("EXPORT_LISTHEADER_DATE", resourceCulture);
            }
        }
        
        public static string EXPORT_LISTHEADER_NAME {
            get {
                return ResourceManager.GetString("EXPORT_LISTHEADER_NAME", resourceCulture);
            }
        }
        
        public static string EXPORT_LOADING {
            get {
                return ResourceManager.GetString("EXPORT_LOADING", resourceCulture);
            }
        }
        
        public static string EXPORT_MENU {
            get {
                return ResourceManager.GetString("EXPORT_MENU", resourceCulture);
            }
        }
        
        public static string EXPORT_NAME {
            get {
                return ResourceManager.GetString("EXPORT_NAME", resourceCulture);
            }
        }
        
        public static string EXPORT_NOTIFICATION_ERROR {
            get {
                return ResourceManager.GetString("EXPORT_NOTIFICATION_ERROR", resourceCulture);
            }
        }
    }
}
