namespace obsario.Resources {
    
    
    public partial class obsarioApp {
        
        public static string EXPORT_NOTIFICATIONS_HELP {
            get {
                return ResourceManager.GetString("EXPORT_NOTIFICATIONS_HELP", resourceCulture);
            }
        }
        
        public static string EXPORT_PHYSICAL_FILE_STORE {
            get {
                return ResourceManager.GetString("EXPORT_PHYSICAL_FILE_STORE", resourceCulture);
            }
        }
        
        public static string EXPORT_PHYSICAL_FILE_STORE_INFO {
            get {
                return ResourceManager.GetString("EXPORT_PHYSICAL_FILE_STORE_INFO", resourceCulture);
            }
        }
        
        public static string EXPORT_POINT {
            get {
                return ResourceManager.GetString("EXPORT_POINT", resourceCulture);
            }
        }
        
        public static string EXPORT_POST_PROCESSING_SAVE_BLOCKING_MESSAGE {
            get {
                return ResourceManager.GetString("EXPORT_POST_PROCESSING_SAVE_BLOCKING_MESSAGE", resourceCulture);
            }
        }
        
        public static string EXPORT_POST_PROCESSING_SAVE_BLOCKING_MESSAGE_TITLE {
            get {
                return ResourceManager.GetString("EXPORT_POST_PROCESSING_SAVE_BLOCKING_MESSAGE_TITLE", resourceCulture);
            }
        }
        
        public static string EXPORT_POST_PROCESSING_SAVE_WARNING {
            get {
                return ResourceManager.GetString("EXPORT_POST_PROCESSING_SAVE_WARNING", resourceCulture);
            }
        }
        
        public static string EXPORT_REBILLABLE {
            get {
                return ResourceManager.GetString("EXPORT_REBILLABLE", resourceCulture);
            }
        }
        
        public static string EXPORT_SEMICOLON {
            get {
                return ResourceManager.GetString("EXPORT_SEMICOLON", resourceCulture);
            }
        }
        
        public static string EXPORT_SEPA_FILENAME_HELP {
            get {
                return ResourceManager.GetString("EXPORT_SEPA_FILENAME_HELP", resourceCulture);
            }
        }
        
        public static string EXPORT_SERVER_ADDRESS {
            get {
                return ResourceManager.GetString("EXPORT_SERVER_ADDRESS", resourceCulture);
            }
        }
        
        public static string EXPORT_SERVER_PORT {
            get {
                return ResourceManager.GetString("EXPORT_SERVER_PORT", resourceCulture);
            }
        }
        
        public static string EXPORT_SUCCESS {
            get {
                return ResourceManager.GetString("EXPORT_SUCCESS", resourceCulture);
            }
        }
        
        public static string EXPORT_TABLE_ADD_ANALYTIC {
            get {
                return ResourceManager.GetString("EXPORT_TABLE_ADD_ANALYTIC", resourceCulture);
            }
        }
        
        public static string EXPORT_TABLE_ADD_LINE {
            get {
                return ResourceManager.GetString("EXPORT_TABLE_ADD_LINE", resourceCulture);
            }
        }
        
        public static string EXPORT_TABLE_ADD_VARIABLES {
            get {
                return ResourceManager.GetString("EXPORT_TABLE_ADD_VARIABLES", resourceCulture);
            }
        }
        
        public static string EXPORT_TABLE_CHARGE {
            get {
                return ResourceManager.GetString("EXPORT_TABLE_CHARGE", resourceCulture);
            }
        }
        
        public static string EXPORT_TABLE_CHARGE_PAYMENT_ACCOUNTANT {
            get {
                return ResourceManager.GetString("EXPORT_TABLE_CHARGE_PAYMENT_ACCOUNTANT", resourceCulture);
            }
        }
        
        public static string EXPORT_TABLE_CHARGE_TIPS_1 {
            get {
                return ResourceManager.GetString("EXPORT_TABLE_CHARGE_TIPS_1", resourceCulture);
            }
        }
        
        public static string EXPORT_TABLE_CHARGE_TIPS_2 {
            get {
                return ResourceManager.GetString("EXPORT_TABLE_CHARGE_TIPS_2", resourceCulture);
            }
        }
        
        public static string EXPORT_TABLE_COUNTER_PART {
            get {
                return ResourceManager.GetString("EXPORT_TABLE_COUNTER_PART", resourceCulture);
            }
        }
        
        public static string EXPORT_TABLE_COUNTER_PART_PAYMENT_ACCOUNTANT {
            get {
                return ResourceManager.GetString("EXPORT_TABLE_COUNTER_PART_PAYMENT_ACCOUNTANT", resourceCulture);
            }
        }
        
        public static string EXPORT_TABLE_COUNTER_PART_TIPS_1 {
            get {
                return ResourceManager.GetString("EXPORT_TABLE_COUNTER_PART_TIPS_1", resourceCulture);
            }
        }
        
        public static string EXPORT_TABLE_COUNTER_PART_TIPS_2 {
            get {
                return ResourceManager.GetString("EXPORT_TABLE_COUNTER_PART_TIPS_2", resourceCulture);
            }
        }
        
        public static string EXPORT_TABLE_COUNTER_PART_TIPS_2_SUPPLIER_INVOICES {
            get {
                return ResourceManager.GetString("EXPORT_TABLE_COUNTER_PART_TIPS_2_SUPPLIER_INVOICES", resourceCulture);
            }
        }
        
        public static string EXPORT_TABLE_CSV_DATA {
            get {
                return ResourceManager.GetString("EXPORT_TABLE_CSV_DATA", resourceCulture);
            }
        }
        
        public static string EXPORT_TABLE_DATA_EMPTY {
            get {
                return ResourceManager.GetString("EXPORT_TABLE_DATA_EMPTY", resourceCulture);
            }
        }
        
        public static string EXPORT_TABLE_DATA_EMPTY_CONTINUE {
            get {
                return ResourceManager.GetString("EXPORT_TABLE_DATA_EMPTY_CONTINUE", resourceCulture);
            }
        }
        
        public static string EXPORT_TABLE_DATA_EMPTY_STOP {
            get {
                return ResourceManager.GetString("EXPORT_TABLE_DATA_EMPTY_STOP", resourceCulture);
            }
        }
        
        public static string EXPORT_TABLE_HEADER {
            get {
                return ResourceManager.GetString("EXPORT_TABLE_HEADER", resourceCulture);
            }
        }
        
        public static string EXPORT_TABLE_REVERSE_CHARGE {
            get {
                return ResourceManager.GetString("EXPORT_TABLE_REVERSE_CHARGE", resourceCulture);
            }
        }
        
        public static string EXPORT_TABLE_REVERSE_CHARGE_CREDIT {
            get {
                return ResourceManager.GetString("EXPORT_TABLE_REVERSE_CHARGE_CREDIT", resourceCulture);
            }
        }
        
        public static string EXPORT_TABLE_REVERSE_CHARGE_DEBIT {
            get {
                return ResourceManager.GetString("EXPORT_TABLE_REVERSE_CHARGE_DEBIT", resourceCulture);
            }
        }
        
        public static string EXPORT_TABLE_TAX_CREDIT_TIPS_1 {
            get {
                return ResourceManager.GetString("EXPORT_TABLE_TAX_CREDIT_TIPS_1", resourceCulture);
            }
        }
        
        public static string EXPORT_TABLE_TAX_CREDIT_TIPS_1_SUPPLIER_INVOICES {
            get {
                return ResourceManager.GetString("EXPORT_TABLE_TAX_CREDIT_TIPS_1_SUPPLIER_INVOICES", resourceCulture);
            }
        }
        
        public static string EXPORT_TABLE_TAX_CREDIT_TIPS_2 {
            get {
                return ResourceManager.GetString("EXPORT_TABLE_TAX_CREDIT_TIPS_2", resourceCulture);
            }
        }
        
        public static string EXPORT_TABLE_TAX_CREDIT_TIPS_2_SUPPLIER_INVOICES {
            get {
                return ResourceManager.GetString("EXPORT_TABLE_TAX_CREDIT_TIPS_2_SUPPLIER_INVOICES", resourceCulture);
            }
        }
        
        public static string EXPORT_TABLE_TAX_DEBIT_TIPS_1 {
            get {
                return ResourceManager.GetString("EXPORT_TABLE_TAX_DEBIT_TIPS_1", resourceCulture);
            }
        }
        
        public static string EXPORT_TABLE_TAX_DEBIT_TIPS_1_SUPPLIER_INVOICES {
            get {
                return ResourceManager.GetString("EXPORT_TABLE_TAX_DEBIT_TIPS_1_SUPPLIER_INVOICES", resourceCulture);
            }
        }
        
        public static string EXPORT_TABLE_TAX_DEBIT_TIPS_2 {
            get {
                return ResourceManager.GetString("EXPORT_TABLE_TAX_DEBIT_TIPS_2", resourceCulture);
            }
        }
        
        public static string EXPORT_TABLE_TAX_DEBIT_TIPS_2_SUPPLIER_INVOICES {
            get {
                return ResourceManager.GetString("EXPORT_TABLE_TAX_DEBIT_TIPS_2_SUPPLIER_INVOICES", resourceCulture);
            }
        }
        
        public static string EXPORT_TABLE_TAX_TIPS_1 {
            get {
                return ResourceManager.GetString("EXPORT_TABLE_TAX_TIPS_1", resourceCulture);
            }
        }
        
        public static string EXPORT_TABLE_TAX_TIPS_1_SUPPLIER_INVOICES {
            get {
                return ResourceManager.GetString("EXPORT_TABLE_TAX_TIPS_1_SUPPLIER_INVOICES", resourceCulture);
            }
        }
        
        public static string EXPORT_TABLE_TAX_TIPS_2 {
            get {
                return ResourceManager.GetString("EXPORT_TABLE_TAX_TIPS_2", resourceCulture);
            }
        }
        
        public static string EXPORT_TABLE_TAX_TIPS_2_SUPPIER_INVOICES {
            get {
                return ResourceManager.GetString("EXPORT_TABLE_TAX_TIPS_2_SUPPIER_INVOICES", resourceCulture);
            }
        }
        
        public static string EXPORT_TABLE_TAXE {
            get {
                return ResourceManager.GetString("EXPORT_TABLE_TAXE", resourceCulture);
            }
        }
        
        public static string EXPORT_TABLE_VARS_AMOUNT_COEF {
            get {
                return ResourceManager.GetString("EXPORT_TABLE_VARS_AMOUNT_COEF", resourceCulture);
            }
        }
        
        public static string EXPORT_TABLE_VARS_AMOUNT_DECIMALS {
            get {
                return ResourceManager.GetString("EXPORT_TABLE_VARS_AMOUNT_DECIMALS", resourceCulture);
            }
        }
        
        public static string EXPORT_TABLE_VARS_AMOUNT_FORMAT {
            get {
                return ResourceManager.GetString("EXPORT_TABLE_VARS_AMOUNT_FORMAT", resourceCulture);
            }
        }
        
        public static string EXPORT_TABLE_VARS_AMOUNT_SIGNED {
            get {
                return ResourceManager.GetString("EXPORT_TABLE_VARS_AMOUNT_SIGNED", resourceCulture);
            }
        }
        
        public static string EXPORT_TABLE_VARS_AMOUNT_SIGNED_HELP {
            get {
                return ResourceManager.GetString("EXPORT_TABLE_VARS_AMOUNT_SIGNED_HELP", resourceCulture);
            }
        }
        
        public static string EXPORT_TABLE_VARS_CHARFILL {
            get {
                return ResourceManager.GetString("EXPORT_TABLE_VARS_CHARFILL", resourceCulture);
            }
        }
        
        public static string EXPORT_TABLE_VARS_CHARFILL_LABEL1 {
            get {
                return ResourceManager.GetString("EXPORT_TABLE_VARS_CHARFILL_LABEL1", resourceCulture);
            }
        }
        
        public static string EXPORT_TABLE_VARS_CHARFILL_LABEL2 {
            get {
                return ResourceManager.GetString("EXPORT_TABLE_VARS_CHARFILL_LABEL2", resourceCulture);
            }
        }
        
        public static string EXPORT_TABLE_VARS_CHARFILL_LABEL3 {
            get {
                return ResourceManager.GetString("EXPORT_TABLE_VARS_CHARFILL_LABEL3", resourceCulture);
            }
        }
        
        public static string EXPORT_TABLE_VARS_DATE_CURRENT_MONTH {
            get {
                return ResourceManager.GetString("EXPORT_TABLE_VARS_DATE_CURRENT_MONTH", resourceCulture);
            }
        }
        
        public static string EXPORT_TABLE_VARS_DATE_DO_NOT_CHANGE {
            get {
                return ResourceManager.GetString("EXPORT_TABLE_VARS_DATE_DO_NOT_CHANGE", resourceCulture);
            }
        }
        
        public static string EXPORT_TABLE_VARS_DATE_FIRST_DAY {
            get {
                return ResourceManager.GetString("EXPORT_TABLE_VARS_DATE_FIRST_DAY", resourceCulture);
            }
        }
        
        public static string EXPORT_TABLE_VARS_DATE_FORMAT {
            get {
                return ResourceManager.GetString("EXPORT_TABLE_VARS_DATE_FORMAT", resourceCulture);
            }
        }
        
        public static string EXPORT_TABLE_VARS_DATE_FORMAT_CHANGE {
            get {
                return ResourceManager.GetString("EXPORT_TABLE_VARS_DATE_FORMAT_CHANGE", resourceCulture);
            }
        }
        
        public static string EXPORT_TABLE_VARS_DATE_FORMAT_SELECTION {
            get {
                return ResourceManager.GetString("EXPORT_TABLE_VARS_DATE_FORMAT_SELECTION", resourceCulture);
            }
        }
        
        public static string EXPORT_TABLE_VARS_DATE_LAST_DAY {
            get {
                return ResourceManager.GetString("EXPORT_TABLE_VARS_DATE_LAST_DAY", resourceCulture);
            }
        }
        
        public static string EXPORT_TABLE_VARS_DATE_NEXT_MONTH {
            get {
                return ResourceManager.GetString("EXPORT_TABLE_VARS_DATE_NEXT_MONTH", resourceCulture);
            }
        }
        
        public static string EXPORT_TABLE_VARS_DATE_PREVIOUS_MONTH {
            get {
                return ResourceManager.GetString("EXPORT_TABLE_VARS_DATE_PREVIOUS_MONTH", resourceCulture);
            }
        }
        
        public static string EXPORT_TABLE_VARS_FULFILL {
            get {
                return ResourceManager.GetString("EXPORT_TABLE_VARS_FULFILL", resourceCulture);
            }
        }
        
        public static string EXPORT_TABLE_VARS_FULFILL_LABEL1 {
            get {
                return ResourceManager.GetString("EXPORT_TABLE_VARS_FULFILL_LABEL1", resourceCulture);
            }
        }
        
        public static string EXPORT_TABLE_VARS_FULFILL_LABEL2 {
            get {
                return ResourceManager.GetString("EXPORT_TABLE_VARS_FULFILL_LABEL2", resourceCulture);
            }
        }
        
        public static string EXPORT_TABLE_VARS_GENERAL_FORMAT {
            get {
                return ResourceManager.GetString("EXPORT_TABLE_VARS_GENERAL_FORMAT", resourceCulture);
            }
        }
        
        public static string EXPORT_TABULATION {
            get {
                return ResourceManager.GetString("EXPORT_TABULATION", resourceCulture);
            }
        }
        
        public static string EXPORT_TAXE_PROPORTIONNAL {
            get {
                return ResourceManager.GetString("EXPORT_TAXE_PROPORTIONNAL", resourceCulture);
            }
        }
        
        public static string EXPORT_TAXE_PROPORTIONNAL_INFO {
            get {
                return ResourceManager.GetString("EXPORT_TAXE_PROPORTIONNAL_INFO", resourceCulture);
            }
        }
        
        public static string EXPORT_TO_CSV {
            get {
                return ResourceManager.GetString("EXPORT_TO_CSV", resourceCulture);
            }
        }
        
        public static string EXPORT_TO_PDF {
            get {
                return ResourceManager.GetString("EXPORT_TO_PDF", resourceCulture);
            }
        }
        
        public static string EXPORT_TO_XLS {
            get {
                return ResourceManager.GetString("EXPORT_TO_XLS", resourceCulture);
            }
        }
        
        public static string EXPORT_TYPE_ADVANCES {
            get {
                return ResourceManager.GetString("EXPORT_TYPE_ADVANCES", resourceCulture);
            }
        }
        
        public static string EXPORT_TYPE_COMPTABLE {
            get {
                return ResourceManager.GetString("EXPORT_TYPE_COMPTABLE", resourceCulture);
            }
        }
        
        public static string EXPORT_TYPE_COMPTABLE_PAYMENT_ACCOUNTANT {
            get {
                return ResourceManager.GetString("EXPORT_TYPE_COMPTABLE_PAYMENT_ACCOUNTANT", resourceCulture);
            }
        }
        
        public static string EXPORT_TYPE_FTP {
            get {
                return ResourceManager.GetString("EXPORT_TYPE_FTP", resourceCulture);
            }
        }
        
        public static string EXPORT_TYPE_MANUAL {
            get {
                return ResourceManager.GetString("EXPORT_TYPE_MANUAL", resourceCulture);
            }
        }
        
        public static string EXPORT_TYPE_SAME_FILE_TRANSFER {
            get {
                return ResourceManager.GetString("EXPORT_TYPE_SAME_FILE_TRANSFER", resourceCulture);
            }
        }
        
        public static string EXPORT_TYPE_SEPARATE_FILE_TRANSFER {
            get {
                return ResourceManager.GetString("EXPORT_TYPE_SEPARATE_FILE_TRANSFER", resourceCulture);
            }
        }
        
        public static string EXPORT_TYPE_TITLE {
            get {
                return ResourceManager.GetString("EXPORT_TYPE_TITLE", resourceCulture);
            }
        }
        
        public static string EXPORT_TYPE_TITLE_SEPA_FILE {
            get {
                return ResourceManager.GetString("EXPORT_TYPE_TITLE_SEPA_FILE", resourceCulture);
            }
        }
        
        public static string EXPORT_VARIABLE_WARNING {
            get {
                return ResourceManager.GetString("EXPORT_VARIABLE_WARNING", resourceCulture);
            }
        }
        
        public static string EXPORT_VARIABLE_WARNING_AMOUNT_HT {
            get {
                return ResourceManager.GetString("EXPORT_VARIABLE_WARNING_AMOUNT_HT", resourceCulture);
            }
        }
        
        public static string EXPORT_VARIABLE_WARNING_TAX_CODE {
            get {
                return ResourceManager.GetString("EXPORT_VARIABLE_WARNING_TAX_CODE", resourceCulture);
            }
        }
        
        public static string EXPORT_XLS_VARIABLES_CODE_COMPANYDEVISESIGLE {
            get {
                return ResourceManager.GetString("EXPORT_XLS_VARIABLES_CODE_COMPANYDEVISESIGLE", resourceCulture);
            }
        }
        
        public static string EXPORT_XLS_VARIABLES_CODE_EXPENSEAMOUNTINCOMPANYCURFORREPORTING {
            get {
                return ResourceManager.GetString("EXPORT_XLS_VARIABLES_CODE_EXPENSEAMOUNTINCOMPANYCURFORREPORTING", resourceCulture);
            }
        }
        
        public static string EXPORT_XLS_VARIABLES_CODE_EXPENSECATEGORY {
            get {
                return ResourceManager.GetString("EXPORT_XLS_VARIABLES_CODE_EXPENSECATEGORY", resourceCulture);
            }
        }
        
        public static string EXPORT_XLS_VARIABLES_CODE_EXPENSEDESCRIPTION {
            get {
                return ResourceManager.GetString("EXPORT_XLS_VARIABLES_CODE_EXPENSEDESCRIPTION", resourceCulture);
            }
        }
        
        public static string EXPORT_XLS_VARIABLES_CODE_EXPENSEISBILLABLE {
            get {
                return ResourceManager.GetString("EXPORT_XLS_VARIABLES_CODE_EXPENSEISBILLABLE", resourceCulture);
            }
        }
        
        public static string EXPORT_XLS_VARIABLES_CODE_EXPENSEISREIMBURSABLE {
            get {
                return ResourceManager.GetString("EXPORT_XLS_VARIABLES_CODE_EXPENSEISREIMBURSABLE", resourceCulture);
            }
        }
        
        public static string EXPORT_XLS_VARIABLES_CODE_EXPENSEREF {
            get {
                return ResourceManager.GetString("EXPORT_XLS_VARIABLES_CODE_EXPENSEREF", resourceCulture);
            }
        }
        
        public static string EXPORT_XLS_VARIABLES_CODE_EXPENSEREIMBURSABLEAMOUNTINCOMPANYCURFORREPORTING {
            get {
                return ResourceManager.GetString("EXPORT_XLS_VARIABLES_CODE_EXPENSEREIMBURSABLEAMOUNTINCOMPANYCURFORREPORTING", resourceCulture);
            }
        }
        
        public static string EXPORT_XLS_VARIABLES_CODE_EXPENSETAXTOTALINCOMPANYCURFORREPORTING {
            get {
                return ResourceManager.GetString("EXPORT_XLS_VARIABLES_CODE_EXPENSETAXTOTALINCOMPANYCURFORREPORTING", resourceCulture);
            }
        }
        
        public static string EXPORT_XLS_VARIABLES_CODE_REPORTAMOUNT {
            get {
                return ResourceManager.GetString("EXPORT_XLS_VARIABLES_CODE_REPORTAMOUNT", resourceCulture);
            }
        }
        
        public static string EXPORT_XLS_VARIABLES_CODE_TAXEAMOUNT1 {
            get {
                return ResourceManager.GetString("EXPORT_XLS_VARIABLES_CODE_TAXEAMOUNT1", resourceCulture);
            }
        }
        
        public static string EXPORT_XLS_VARIABLES_CODE_TAXEAMOUNT2 {
            get {
                return ResourceManager.GetString("EXPORT_XLS_VARIABLES_CODE_TAXEAMOUNT2", resourceCulture);
            }
        }
        
        public static string EXPORT_XLS_VARIABLES_CODE_TAXEAMOUNT3 {
            get {
                return ResourceManager.GetString("EXPORT_XLS_VARIABLES_CODE_TAXEAMOUNT3", resourceCulture);
            }
        }
        
        public static string EXPORT_XLS_VARIABLES_CODE_TAXERATE1 {
            get {
                return ResourceManager.GetString("EXPORT_XLS_VARIABLES_CODE_TAXERATE1", resourceCulture);
            }
        }
        
        public static string EXPORT_XLS_VARIABLES_CODE_TAXERATE2 {
            get {
                return ResourceManager.GetString("EXPORT_XLS_VARIABLES_CODE_TAXERATE2", resourceCulture);
            }
        }
        
        public static string EXPORT_XLS_VARIABLES_CODE_TAXERATE3 {
            get {
                return ResourceManager.GetString("EXPORT_XLS_VARIABLES_CODE_TAXERATE3", resourceCulture);
            }
        }
        
        public static string EXPORTING_CONDITIONATED_BY_SIGN {
            get {
                return ResourceManager.GetString("EXPORTING_CONDITIONATED_BY_SIGN", resourceCulture);
            }
        }
        
        public static string EXPORTS {
            get {
                return ResourceManager.GetString("EXPORTS", resourceCulture);
            }
        }
        
        public static string EXTENDED_CATEGORY_SETTINGS_WIZARD_MULTIRECEIPT_ACCOUNTINGACCOUNTBYAXE_DESC {
            get {
                return ResourceManager.GetString("EXTENDED_CATEGORY_SETTINGS_WIZARD_MULTIRECEIPT_ACCOUNTINGACCOUNTBYAXE_DESC", resourceCulture);
            }
        }
        
        public static string EXTENDED_CATEGORY_SETTINGS_WIZARD_MULTIRECEIPT_DESC {
            get {
                return ResourceManager.GetString("EXTENDED_CATEGORY_SETTINGS_WIZARD_MULTIRECEIPT_DESC", resourceCulture);
            }
        }
        
        public static string EXTENDED_CATEGORY_SETTINGS_WIZARD_ON_SAME_TYPE {
            get {
                return ResourceManager.GetString("EXTENDED_CATEGORY_SETTINGS_WIZARD_ON_SAME_TYPE", resourceCulture);
            }
        }
        
        public static string EXTERNAL_ARCHIVING {
            get {
                return ResourceManager.GetString("EXTERNAL_ARCHIVING", resourceCulture);
            }
        }
        
        public static string EXTERNAL_ARCHIVING_ARUBA_SETUP_HINT {
            get {
                return ResourceManager.GetString("EXTERNAL_ARCHIVING_ARUBA_SETUP_HINT", resourceCulture);
            }
        }
        
        public static string EXTERNAL_ARCHIVING_ARUBA_SETUP_MODAL_TITLE {
            get {
                return ResourceManager.GetString("EXTERNAL_ARCHIVING_ARUBA_SETUP_MODAL_TITLE", resourceCulture);
            }
        }
        
        public static string EXTERNAL_ARCHIVING_COMPANY_DELETE_MESSAGE {
            get {
                return ResourceManager.GetString("EXTERNAL_ARCHIVING_COMPANY_DELETE_MESSAGE", resourceCulture);
            }
        }
        
        public static string EXTERNAL_ARCHIVING_COMPANY_DELETE_TITLE {
            get {
                return ResourceManager.GetString("EXTERNAL_ARCHIVING_COMPANY_DELETE_TITLE", resourceCulture);
            }
        }
        
        public static string EXTERNAL_ARCHIVING_COMPANY_SETUP_MODAL_ERROR {
            get {
                return ResourceManager.GetString("EXTERNAL_ARCHIVING_COMPANY_SETUP_MODAL_ERROR", resourceCulture);
            }
        }
        
        public static string EXTERNAL_ARCHIVING_COMPANY_SETUP_MODAL_IDENTIFIER {
            get {
                return ResourceManager.GetString("EXTERNAL_ARCHIVING_COMPANY_SETUP_MODAL_IDENTIFIER", resourceCulture);
            }
        }
        
        public static string EXTERNAL_ARCHIVING_COMPANY_SETUP_MODAL_NAME {
            get {
                return ResourceManager.GetString("EXTERNAL_ARCHIVING_COMPANY_SETUP_MODAL_NAME", resourceCulture);
            }
        }
        
        public static string EXTERNAL_ARCHIVING_COMPANY_SETUP_MODAL_TITLE {
            get {
                return ResourceManager.GetString("EXTERNAL_ARCHIVING_COMPANY_SETUP_MODAL_TITLE", resourceCulture);
            }
        }
        
        public static string EXTERNAL_ARCHIVING_DOCUMENT_STORED {
            get {
                return ResourceManager.GetString("EXTERNAL_ARCHIVING_DOCUMENT_STORED", resourceCulture);
            }
        }
        
        public static string EXTERNAL_ARCHIVING_DOCUMENT_WAITING {
            get {
                return ResourceManager.GetString("EXTERNAL_ARCHIVING_DOCUMENT_WAITING", resourceCulture);
            }
        }
        
        public static string EXTERNAL_ARCHIVING_INVALID_CREDENTIALS {
            get {
                return ResourceManager.GetString("EXTERNAL_ARCHIVING_INVALID_CREDENTIALS", resourceCulture);
            }
        }
        
        public static string EXTERNAL_ARCHIVING_TITLE {
            get {
                return ResourceManager.GetString("EXTERNAL_ARCHIVING_TITLE", resourceCulture);
            }
        }
        
        public static string EXTERNAL_CONNECTOR_ACTIVATION {
            get {
                return ResourceManager.GetString("EXTERNAL_CONNECTOR_ACTIVATION", resourceCulture);
            }
        }
        
        public static string EXTERNAL_CONNECTOR_ACTIVATION_HINT {
            get {
                return ResourceManager.GetString("EXTERNAL_CONNECTOR_ACTIVATION_HINT", resourceCulture);
            }
        }
        
        public static string EXTERNAL_CONNECTOR_ALWAYS {
            get {
                return ResourceManager.GetString("EXTERNAL_CONNECTOR_ALWAYS", resourceCulture);
            }
        }
        
        public static string EXTERNAL_CONNECTOR_ASK {
            get {
                return ResourceManager.GetString("EXTERNAL_CONNECTOR_ASK", resourceCulture);
            }
        }
        
        public static string EXTERNAL_CONNECTOR_ASK_DESCRIPTION {
            get {
                return ResourceManager.GetString("EXTERNAL_CONNECTOR_ASK_DESCRIPTION", resourceCulture);
            }
        }
        
        public static string EXTERNAL_CONNECTOR_ASK_HINT {
            get {
                return ResourceManager.GetString("EXTERNAL_CONNECTOR_ASK_HINT", resourceCulture);
            }
        }
        
        public static string EXTERNAL_CONNECTOR_DELETE_MESSAGE {
            get {
                return ResourceManager.GetString("EXTERNAL_CONNECTOR_DELETE_MESSAGE", resourceCulture);
            }
        }
        
        public static string EXTERNAL_CONNECTOR_DELETE_SUCCESS {
            get {
                return ResourceManager.GetString("EXTERNAL_CONNECTOR_DELETE_SUCCESS", resourceCulture);
            }
        }
        
        public static string EXTERNAL_CONNECTOR_DESCRIPTION {
            get {
                return ResourceManager.GetString("EXTERNAL_CONNECTOR_DESCRIPTION", resourceCulture);
            }
        }
        
        public static string EXTERNAL_CONNECTOR_EMAIL_HELP {
            get {
                return ResourceManager.GetString("EXTERNAL_CONNECTOR_EMAIL_HELP", resourceCulture);
            }
        }
        
        public static string EXTERNAL_CONNECTOR_EMAIL_RECIPIENTS {
            get {
                return ResourceManager.GetString("EXTERNAL_CONNECTOR_EMAIL_RECIPIENTS", resourceCulture);
            }
        }
        
        public static string EXTERNAL_CONNECTOR_FILETRANSFER {
            get {
                return ResourceManager.GetString("EXTERNAL_CONNECTOR_FILETRANSFER", resourceCulture);
            }
        }
        
        public static string EXTERNAL_CONNECTOR_FILETRANSFER_INFO {
            get {
                return ResourceManager.GetString("EXTERNAL_CONNECTOR_FILETRANSFER_INFO", resourceCulture);
            }
        }
        
        public static string EXTERNAL_CONNECTOR_HELP {
            get {
                return ResourceManager.GetString("EXTERNAL_CONNECTOR_HELP", resourceCulture);
            }
        }
        
        public static string EXTERNAL_CONNECTOR_HINT {
            get {
                return ResourceManager.GetString("EXTERNAL_CONNECTOR_HINT", resourceCulture);
            }
        }
        
        public static string EXTERNAL_CONNECTOR_INVALID_EMAILS {
            get {
                return ResourceManager.GetString("EXTERNAL_CONNECTOR_INVALID_EMAILS", resourceCulture);
            }
        }
        
        public static string EXTERNAL_CONNECTOR_LAST_INTEGRATION {
            get {
                return ResourceManager.GetString("EXTERNAL_CONNECTOR_LAST_INTEGRATION", resourceCulture);
            }
        }
        
        public static string EXTERNAL_CONNECTOR_LAST_INTEGRATION_RESULT {
            get {
                return ResourceManager.GetString("EXTERNAL_CONNECTOR_LAST_INTEGRATION_RESULT", resourceCulture);
            }
        }
        
        public static string EXTERNAL_CONNECTOR_LIST {
            get {
                return ResourceManager.GetString("EXTERNAL_CONNECTOR_LIST", resourceCulture);
            }
        }
        
        public static string EXTERNAL_CONNECTOR_LIST_TITLE {
            get {
                return ResourceManager.GetString("EXTERNAL_CONNECTOR_LIST_TITLE", resourceCulture);
            }
        }
        
        public static string EXTERNAL_CONNECTOR_MANAGE_REIMBURSEMENTS {
            get {
                return ResourceManager.GetString("EXTERNAL_CONNECTOR_MANAGE_REIMBURSEMENTS", resourceCulture);
            }
        }
        
        public static string EXTERNAL_CONNECTOR_MASTERTYPE {
            get {
                return ResourceManager.GetString("EXTERNAL_CONNECTOR_MASTERTYPE", resourceCulture);
            }
        }
        
        public static string EXTERNAL_CONNECTOR_MASTERTYPE_HELP {
            get {
                return ResourceManager.GetString("EXTERNAL_CONNECTOR_MASTERTYPE_HELP", resourceCulture);
            }
        }
        
        public static string EXTERNAL_CONNECTOR_MODULE {
            get {
                return ResourceManager.GetString("EXTERNAL_CONNECTOR_MODULE", resourceCulture);
            }
        }
        
        public static string EXTERNAL_CONNECTOR_MODULENAME {
            get {
                return ResourceManager.GetString("EXTERNAL_CONNECTOR_MODULENAME", resourceCulture);
            }
        }
    }
}
