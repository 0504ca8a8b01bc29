namespace obsario.Resources {
    public partial class obsarioApp {
        

        public static string WORKFLOW_CAPTION_HINT {
            get {
                return ResourceManager.GetString("WORKFLOW_CAPTION_HINT", resourceCulture);
            }
        }
        
        public static string WORKFLOW_CAPTION_HINT_SUPPLIER_INVOICES {
            get {
                return ResourceManager.GetString("WORKFLOW_CAPTION_HINT_SUPPLIER_INVOICES", resourceCulture);
            }
        }
        
        public static string WORKFLOW_CHANGE_MASTER_TYPE_ERROR {
            get {
                return ResourceManager.GetString("WORKFLOW_CHANGE_MASTER_TYPE_ERROR", resourceCulture);
            }
        }
        
        public static string WORKFLOW_COMPUTED_ON_SUPPLIER_SELECTION {
            get {
                return ResourceManager.GetString("WORKFLOW_COMPUTED_ON_SUPPLIER_SELECTION", resourceCulture);
            }
        }
        
        public static string WORKFLOW_CONDITIONS_LIMIT_HELP_IMPORT {
            get {
                return ResourceManager.GetString("WORKFLOW_CONDITIONS_LIMIT_HELP_IMPORT", resourceCulture);
            }
        }
        
        public static string WORKFLOW_CUSTOM_AXE_SPLIT {
            get {
                return ResourceManager.GetString("WORKFLOW_CUSTOM_AXE_SPLIT", resourceCulture);
            }
        }
        
        public static string WORKFLOW_CUSTOM_AXE_SPLIT_HINT {
            get {
                return ResourceManager.GetString("WORKFLOW_CUSTOM_AXE_SPLIT_HINT", resourceCulture);
            }
        }
        
        public static string WORKFLOW_DELETE_MESSAGE {
            get {
                return ResourceManager.GetString("WORKFLOW_DELETE_MESSAGE", resourceCulture);
            }
        }
        
        public static string WORKFLOW_DELETE_PAYMENT_STEP_DANGER {
            get {
                return ResourceManager.GetString("WORKFLOW_DELETE_PAYMENT_STEP_DANGER", resourceCulture);
            }
        }
        
        public static string WORKFLOW_DELETE_PAYMENT_STEP_DANGER_SUPPLIER_INVOICES {
            get {
                return ResourceManager.GetString("WORKFLOW_DELETE_PAYMENT_STEP_DANGER_SUPPLIER_INVOICES", resourceCulture);
            }
        }
        
        public static string WORKFLOW_DELETE_PAYMENT_STEP_DANGER_TITLE {
            get {
                return ResourceManager.GetString("WORKFLOW_DELETE_PAYMENT_STEP_DANGER_TITLE", resourceCulture);
            }
        }
        
        public static string WORKFLOW_DELETE_PAYMENT_STEP_WARNING {
            get {
                return ResourceManager.GetString("WORKFLOW_DELETE_PAYMENT_STEP_WARNING", resourceCulture);
            }
        }
        
        public static string WORKFLOW_DUPLICATE_NAME_ERROR {
            get {
                return ResourceManager.GetString("WORKFLOW_DUPLICATE_NAME_ERROR", resourceCulture);
            }
        }
        
        public static string WORKFLOW_EDIT_TIPS1 {
            get {
                return ResourceManager.GetString("WORKFLOW_EDIT_TIPS1", resourceCulture);
            }
        }
        
        public static string WORKFLOW_EDIT_TIPS2 {
            get {
                return ResourceManager.GetString("WORKFLOW_EDIT_TIPS2", resourceCulture);
            }
        }
        
        public static string WORKFLOW_ERROR_EMPTY {
            get {
                return ResourceManager.GetString("WORKFLOW_ERROR_EMPTY", resourceCulture);
            }
        }
        
        public static string WORKFLOW_ERROR_NOT_FOUND {
            get {
                return ResourceManager.GetString("WORKFLOW_ERROR_NOT_FOUND", resourceCulture);
            }
        }
        
        public static string WORKFLOW_ERROR_NOT_FOUND_SUPPLIER_INVOICES {
            get {
                return ResourceManager.GetString("WORKFLOW_ERROR_NOT_FOUND_SUPPLIER_INVOICES", resourceCulture);
            }
        }
        
        public static string WORKFLOW_ERROR_VALIDITY {
            get {
                return ResourceManager.GetString("WORKFLOW_ERROR_VALIDITY", resourceCulture);
            }
        }
        
        public static string WORKFLOW_KIND_APPROVE {
            get {
                return ResourceManager.GetString("WORKFLOW_KIND_APPROVE", resourceCulture);
            }
        }
        
        public static string WORKFLOW_KIND_APPROVE_TIPS {
            get {
                return ResourceManager.GetString("WORKFLOW_KIND_APPROVE_TIPS", resourceCulture);
            }
        }
        
        public static string WORKFLOW_KIND_CHECK {
            get {
                return ResourceManager.GetString("WORKFLOW_KIND_CHECK", resourceCulture);
            }
        }
        
        public static string WORKFLOW_KIND_CHECK_TIPS {
            get {
                return ResourceManager.GetString("WORKFLOW_KIND_CHECK_TIPS", resourceCulture);
            }
        }
        
        public static string WORKFLOW_KIND_COUNT_ONLY {
            get {
                return ResourceManager.GetString("WORKFLOW_KIND_COUNT_ONLY", resourceCulture);
            }
        }
        
        public static string WORKFLOW_KIND_PAYMENT {
            get {
                return ResourceManager.GetString("WORKFLOW_KIND_PAYMENT", resourceCulture);
            }
        }
        
        public static string WORKFLOW_KIND_PAYMENT_ONLY {
            get {
                return ResourceManager.GetString("WORKFLOW_KIND_PAYMENT_ONLY", resourceCulture);
            }
        }
        
        public static string WORKFLOW_LIST_CONDITION_AXEVALUES {
            get {
                return ResourceManager.GetString("WORKFLOW_LIST_CONDITION_AXEVALUES", resourceCulture);
            }
        }
        
        public static string WORKFLOW_LIST_TIPS_CORPORATE {
            get {
                return ResourceManager.GetString("WORKFLOW_LIST_TIPS_CORPORATE", resourceCulture);
            }
        }
        
        public static string WORKFLOW_LIST_TIPS_CORPORATE_SUPPLIER_INVOICES {
            get {
                return ResourceManager.GetString("WORKFLOW_LIST_TIPS_CORPORATE_SUPPLIER_INVOICES", resourceCulture);
            }
        }
        
        public static string WORKFLOW_LIST_TIPS1 {
            get {
                return ResourceManager.GetString("WORKFLOW_LIST_TIPS1", resourceCulture);
            }
        }
        
        public static string WORKFLOW_LIST_TIPS1_PURCHASE_REQUESTS {
            get {
                return ResourceManager.GetString("WORKFLOW_LIST_TIPS1_PURCHASE_REQUESTS", resourceCulture);
            }
        }
        
        public static string WORKFLOW_LIST_TIPS1_SUPPLIER_INVOICES {
            get {
                return ResourceManager.GetString("WORKFLOW_LIST_TIPS1_SUPPLIER_INVOICES", resourceCulture);
            }
        }
        
        public static string WORKFLOW_MASTER_TYPE_SELECTION {
            get {
                return ResourceManager.GetString("WORKFLOW_MASTER_TYPE_SELECTION", resourceCulture);
            }
        }
        
        public static string WORKFLOW_MISSING_STEP_ERROR {
            get {
                return ResourceManager.GetString("WORKFLOW_MISSING_STEP_ERROR", resourceCulture);
            }
        }
        
        public static string WORKFLOW_NAME_CLASSIC {
            get {
                return ResourceManager.GetString("WORKFLOW_NAME_CLASSIC", resourceCulture);
            }
        }
        
        public static string WORKFLOW_NAME_CLASSIC_PROCUREMENT_REQUEST {
            get {
                return ResourceManager.GetString("WORKFLOW_NAME_CLASSIC_PROCUREMENT_REQUEST", resourceCulture);
            }
        }
        
        public static string WORKFLOW_NAME_CLASSIC_PURCHASE_REQUEST {
            get {
                return ResourceManager.GetString("WORKFLOW_NAME_CLASSIC_PURCHASE_REQUEST", resourceCulture);
            }
        }
        
        public static string WORKFLOW_NAME_CONDITIONAL {
            get {
                return ResourceManager.GetString("WORKFLOW_NAME_CONDITIONAL", resourceCulture);
            }
        }
        
        public static string WORKFLOW_NAME_DIRECT {
            get {
                return ResourceManager.GetString("WORKFLOW_NAME_DIRECT", resourceCulture);
            }
        }
        
        public static string WORKFLOW_NEW {
            get {
                return ResourceManager.GetString("WORKFLOW_NEW", resourceCulture);
            }
        }
        
        public static string WORKFLOW_STEP_BEHAVIOR_LABEL {
            get {
                return ResourceManager.GetString("WORKFLOW_STEP_BEHAVIOR_LABEL", resourceCulture);
            }
        }
        
        public static string WORKFLOW_STEP_CONDITION_ALREADY_EXISTS {
            get {
                return ResourceManager.GetString("WORKFLOW_STEP_CONDITION_ALREADY_EXISTS", resourceCulture);
            }
        }
        
        public static string WORKFLOW_STEP_CONDITION_AXE_CAN_SPLIT_HINT {
            get {
                return ResourceManager.GetString("WORKFLOW_STEP_CONDITION_AXE_CAN_SPLIT_HINT", resourceCulture);
            }
        }
        
        public static string WORKFLOW_STEP_CONDITION_AXE_CANNOT_SPLIT_HINT {
            get {
                return ResourceManager.GetString("WORKFLOW_STEP_CONDITION_AXE_CANNOT_SPLIT_HINT", resourceCulture);
            }
        }
        
        public static string WORKFLOW_STEP_CONDITION_AXE_PLACEHOLDER {
            get {
                return ResourceManager.GetString("WORKFLOW_STEP_CONDITION_AXE_PLACEHOLDER", resourceCulture);
            }
        }
        
        public static string WORKFLOW_STEP_CONDITION_AXEVALUE_ELSE {
            get {
                return ResourceManager.GetString("WORKFLOW_STEP_CONDITION_AXEVALUE_ELSE", resourceCulture);
            }
        }
        
        public static string WORKFLOW_STEP_CONDITION_AXEVALUE_ELSE_NOT_FILL {
            get {
                return ResourceManager.GetString("WORKFLOW_STEP_CONDITION_AXEVALUE_ELSE_NOT_FILL", resourceCulture);
            }
        }
        
        public static string WORKFLOW_STEP_CONDITION_AXEVALUE_PLACEHOLDER {
            get {
                return ResourceManager.GetString("WORKFLOW_STEP_CONDITION_AXEVALUE_PLACEHOLDER", resourceCulture);
            }
        }
        
        public static string WORKFLOW_STEP_CONDITION_AXEVALUES {
            get {
                return ResourceManager.GetString("WORKFLOW_STEP_CONDITION_AXEVALUES", resourceCulture);
            }
        }
        
        public static string WORKFLOW_STEP_CONDITION_AXEVALUES_HINT {
            get {
                return ResourceManager.GetString("WORKFLOW_STEP_CONDITION_AXEVALUES_HINT", resourceCulture);
            }
        }
        
        public static string WORKFLOW_STEP_CONDITION_AXEVALUES_PART1 {
            get {
                return ResourceManager.GetString("WORKFLOW_STEP_CONDITION_AXEVALUES_PART1", resourceCulture);
            }
        }

        public static string WORKFLOW_STEP_CONDITION_AXEVALUES_PART1_PURCHASE_REQUESTS
        {
            get
            {
                return ResourceManager.GetString("WORKFLOW_STEP_CONDITION_AXEVALUES_PART1_PURCHASE_REQUESTS", resourceCulture);
            }
        }
        public static string WORKFLOW_STEP_CONDITION_AXEVALUES_PART1_SUPPLIER_INVOICES
        {
            get
            {
                return ResourceManager.GetString("WORKFLOW_STEP_CONDITION_AXEVALUES_PART1_SUPPLIER_INVOICES", resourceCulture);
            }
        }
        
        public static string WORKFLOW_STEP_CONDITION_AXEVALUES_SPLIT_PART1 {
            get {
                return ResourceManager.GetString("WORKFLOW_STEP_CONDITION_AXEVALUES_SPLIT_PART1", resourceCulture);
            }
        }
        
        public static string WORKFLOW_STEP_CONDITION_AXEVALUES_WITH_VALUE {
            get {
                return ResourceManager.GetString("WORKFLOW_STEP_CONDITION_AXEVALUES_WITH_VALUE", resourceCulture);
            }
        }
        
        public static string WORKFLOW_STEP_CONDITION_CAN_SPLIT_HINT {
            get {
                return ResourceManager.GetString("WORKFLOW_STEP_CONDITION_CAN_SPLIT_HINT", resourceCulture);
            }
        }
        
        public static string WORKFLOW_STEP_CONDITION_CANNOT_SPLIT_HINT {
            get {
                return ResourceManager.GetString("WORKFLOW_STEP_CONDITION_CANNOT_SPLIT_HINT", resourceCulture);
            }
        }
        
        public static string WORKFLOW_STEP_CONDITION_ELSE {
            get {
                return ResourceManager.GetString("WORKFLOW_STEP_CONDITION_ELSE", resourceCulture);
            }
        }
        
        public static string WORKFLOW_STEP_CONDITION_IMPORT_ALREADY_RUNNING {
            get {
                return ResourceManager.GetString("WORKFLOW_STEP_CONDITION_IMPORT_ALREADY_RUNNING", resourceCulture);
            }
        }
        
        public static string WORKFLOW_STEP_CONDITION_LABEL {
            get {
                return ResourceManager.GetString("WORKFLOW_STEP_CONDITION_LABEL", resourceCulture);
            }
        }
        
        public static string WORKFLOW_STEP_CONDITION_LIMIT {
            get {
                return ResourceManager.GetString("WORKFLOW_STEP_CONDITION_LIMIT", resourceCulture);
            }
        }
        
        public static string WORKFLOW_STEP_CONDITION_LIMIT_PART1 {
            get {
                return ResourceManager.GetString("WORKFLOW_STEP_CONDITION_LIMIT_PART1", resourceCulture);
            }
        }
        
        public static string WORKFLOW_STEP_CONDITION_LIMIT_SPLIT_PART1 {
            get {
                return ResourceManager.GetString("WORKFLOW_STEP_CONDITION_LIMIT_SPLIT_PART1", resourceCulture);
            }
        }
        
        public static string WORKFLOW_STEP_CONDITION_REBILLABLE {
            get {
                return ResourceManager.GetString("WORKFLOW_STEP_CONDITION_REBILLABLE", resourceCulture);
            }
        }
        
        public static string WORKFLOW_STEP_CONDITION_REBILLABLE_PART1 {
            get {
                return ResourceManager.GetString("WORKFLOW_STEP_CONDITION_REBILLABLE_PART1", resourceCulture);
            }
        }
        
        public static string WORKFLOW_STEP_CONDITION_REIMBURSABLE {
            get {
                return ResourceManager.GetString("WORKFLOW_STEP_CONDITION_REIMBURSABLE", resourceCulture);
            }
        }
        
        public static string WORKFLOW_STEP_CONDITION_REPORTAMOUNT {
            get {
                return ResourceManager.GetString("WORKFLOW_STEP_CONDITION_REPORTAMOUNT", resourceCulture);
            }
        }
        
        public static string WORKFLOW_STEP_CONDITION_REPORTAMOUNT_PART1 {
            get {
                return ResourceManager.GetString("WORKFLOW_STEP_CONDITION_REPORTAMOUNT_PART1", resourceCulture);
            }
        }
        
        public static string WORKFLOW_STEP_CONDITION_REPORTAMOUNT_PART1_PURCHASE_REQUESTS {
            get {
                return ResourceManager.GetString("WORKFLOW_STEP_CONDITION_REPORTAMOUNT_PART1_PURCHASE_REQUESTS", resourceCulture);
            }
        }
        
        public static string WORKFLOW_STEP_CONDITION_REPORTAMOUNT_PART1_SUPPLIER_INVOICES {
            get {
                return ResourceManager.GetString("WORKFLOW_STEP_CONDITION_REPORTAMOUNT_PART1_SUPPLIER_INVOICES", resourceCulture);
            }
        }
        
        public static string WORKFLOW_STEP_CONDITION_REPORTAMOUNT_PURCHASE_REQUESTS {
            get {
                return ResourceManager.GetString("WORKFLOW_STEP_CONDITION_REPORTAMOUNT_PURCHASE_REQUESTS", resourceCulture);
            }
        }
        
        public static string WORKFLOW_STEP_CONDITION_REPORTAMOUNT_SUPPLIER_INVOICES {
            get {
                return ResourceManager.GetString("WORKFLOW_STEP_CONDITION_REPORTAMOUNT_SUPPLIER_INVOICES", resourceCulture);
            }
        }
        
        public static string WORKFLOW_STEP_CONDITION_THEN {
            get {
                return ResourceManager.GetString("WORKFLOW_STEP_CONDITION_THEN", resourceCulture);
            }
        }
        
        public static string WORKFLOW_STEP_CONDITION_THEN_PLACEHOLDER {
            get {
                return ResourceManager.GetString("WORKFLOW_STEP_CONDITION_THEN_PLACEHOLDER", resourceCulture);
            }
        }
        
        public static string WORKFLOW_STEP_DO_NOTHING {
            get {
                return ResourceManager.GetString("WORKFLOW_STEP_DO_NOTHING", resourceCulture);
            }
        }
        
        public static string WORKFLOW_STEP_ERROR_TYPE_COMPTABLE {
            get {
                return ResourceManager.GetString("WORKFLOW_STEP_ERROR_TYPE_COMPTABLE", resourceCulture);
            }
        }
        
        public static string WORKFLOW_STEP_ERROR_TYPE_COMPTABLE_VALIDITY {
            get {
                return ResourceManager.GetString("WORKFLOW_STEP_ERROR_TYPE_COMPTABLE_VALIDITY", resourceCulture);
            }
        }
        
        public static string WORKFLOW_STEP_ERROR_TYPE_VALIDITY {
            get {
                return ResourceManager.GetString("WORKFLOW_STEP_ERROR_TYPE_VALIDITY", resourceCulture);
            }
        }
        
        public static string WORKFLOW_STEP_SPLIT_LABEL {
            get {
                return ResourceManager.GetString("WORKFLOW_STEP_SPLIT_LABEL", resourceCulture);
            }
        }
        
        public static string WORKFLOW_STEPS {
            get {
                return ResourceManager.GetString("WORKFLOW_STEPS", resourceCulture);
            }
        }
        
        public static string WORKFLOW_SWITCHED {
            get {
                return ResourceManager.GetString("WORKFLOW_SWITCHED", resourceCulture);
            }
        }
        
        public static string WORKFLOW_TITLE_EDIT {
            get {
                return ResourceManager.GetString("WORKFLOW_TITLE_EDIT", resourceCulture);
            }
        }
        
        public static string WORKFLOW_TITLE_LIST {
            get {
                return ResourceManager.GetString("WORKFLOW_TITLE_LIST", resourceCulture);
            }
        }
        
        public static string WORKFLOW_TYPE_AXE_CUSTOM_WORKFLOW {
            get {
                return ResourceManager.GetString("WORKFLOW_TYPE_AXE_CUSTOM_WORKFLOW", resourceCulture);
            }
        }
        
        public static string WORKFLOW_TYPE_CLIENT_CUSTOM_WORKFLOW {
            get {
                return ResourceManager.GetString("WORKFLOW_TYPE_CLIENT_CUSTOM_WORKFLOW", resourceCulture);
            }
        }
        
        public static string WORKFLOW_TYPE_COMPTABLE {
            get {
                return ResourceManager.GetString("WORKFLOW_TYPE_COMPTABLE", resourceCulture);
            }
        }
        
        public static string WORKFLOW_TYPE_MANAGER {
            get {
                return ResourceManager.GetString("WORKFLOW_TYPE_MANAGER", resourceCulture);
            }
        }
        
        public static string WORKFLOW_TYPE_MANAGER_LEVEL_1 {
            get {
                return ResourceManager.GetString("WORKFLOW_TYPE_MANAGER_LEVEL_1", resourceCulture);
            }
        }
        
        public static string WORKFLOW_TYPE_MANAGER_LEVEL_1_PURCHASE_REQUESTS {
            get {
                return ResourceManager.GetString("WORKFLOW_TYPE_MANAGER_LEVEL_1_PURCHASE_REQUESTS", resourceCulture);
            }
        }
        
        public static string WORKFLOW_TYPE_MANAGER_LEVEL_1_SUPPLIER_INVOICES {
            get {
                return ResourceManager.GetString("WORKFLOW_TYPE_MANAGER_LEVEL_1_SUPPLIER_INVOICES", resourceCulture);
            }
        }
        
        public static string WORKFLOW_TYPE_MANAGER_LEVEL_2 {
            get {
                return ResourceManager.GetString("WORKFLOW_TYPE_MANAGER_LEVEL_2", resourceCulture);
            }
        }
        
        public static string WORKFLOW_TYPE_MANAGER_LEVEL_2_PURCHASE_REQUESTS {
            get {
                return ResourceManager.GetString("WORKFLOW_TYPE_MANAGER_LEVEL_2_PURCHASE_REQUESTS", resourceCulture);
            }
        }
        
        public static string WORKFLOW_TYPE_MANAGER_LEVEL_2_SUPPLIER_INVOICES {
            get {
                return ResourceManager.GetString("WORKFLOW_TYPE_MANAGER_LEVEL_2_SUPPLIER_INVOICES", resourceCulture);
            }
        }
        
        public static string WORKFLOW_TYPE_SERVICE_COMPTABLE {
            get {
                return ResourceManager.GetString("WORKFLOW_TYPE_SERVICE_COMPTABLE", resourceCulture);
            }
        }
        
        public static string WORKFLOW_TYPE_SPECIFIC_COMPTABLE {
            get {
                return ResourceManager.GetString("WORKFLOW_TYPE_SPECIFIC_COMPTABLE", resourceCulture);
            }
        }
        
        public static string WORKFLOW_TYPE_SPECIFIC_COMPTABLE_COUNT {
            get {
                return ResourceManager.GetString("WORKFLOW_TYPE_SPECIFIC_COMPTABLE_COUNT", resourceCulture);
            }
        }
        
        public static string WORKFLOW_TYPE_SPECIFIC_MANAGER {
            get {
                return ResourceManager.GetString("WORKFLOW_TYPE_SPECIFIC_MANAGER", resourceCulture);
            }
        }
        
        public static string WORKFLOW_TYPE_SPECIFIC_MANAGER_COUNT {
            get {
                return ResourceManager.GetString("WORKFLOW_TYPE_SPECIFIC_MANAGER_COUNT", resourceCulture);
            }
        }
        
        public static string WORKFLOW_TYPE_SUPPLIER_CUSTOM_WORKFLOW {
            get {
                return ResourceManager.GetString("WORKFLOW_TYPE_SUPPLIER_CUSTOM_WORKFLOW", resourceCulture);
            }
        }
        
        public static string WORKFLOW_TYPE_SUPPLIER_CUSTOM_WORKFLOW_TIPS {
            get {
                return ResourceManager.GetString("WORKFLOW_TYPE_SUPPLIER_CUSTOM_WORKFLOW_TIPS", resourceCulture);
            }
        }
        
        public static string WORKFLOWSTEP_AXE_VALUE_IMPORT_TIME_PRECISION_BASE_MODE {
            get {
                return ResourceManager.GetString("WORKFLOWSTEP_AXE_VALUE_IMPORT_TIME_PRECISION_BASE_MODE", resourceCulture);
            }
        }
        
        public static string WORKFLOWSTEP_AXE_VALUE_IMPORT_TIME_PRECISION_DELAYED_MODE {
            get {
                return ResourceManager.GetString("WORKFLOWSTEP_AXE_VALUE_IMPORT_TIME_PRECISION_DELAYED_MODE", resourceCulture);
            }
        }
        
        public static string WORKFLOWSTEP_CONDITION {
            get {
                return ResourceManager.GetString("WORKFLOWSTEP_CONDITION", resourceCulture);
            }
        }
        
        public static string WORKFLOWSTEP_CONDITIONS_CAN_NOT_IMPORT_BEFORE_SAVE {
            get {
                return ResourceManager.GetString("WORKFLOWSTEP_CONDITIONS_CAN_NOT_IMPORT_BEFORE_SAVE", resourceCulture);
            }
        }
        
        public static string WORKFLOWSTEP_CONDITIONS_DELETE_NOT_WORKED {
            get {
                return ResourceManager.GetString("WORKFLOWSTEP_CONDITIONS_DELETE_NOT_WORKED", resourceCulture);
            }
        }
        
        public static string WORKFLOWSTEP_CONDITIONS_DUPLICATED_CODE {
            get {
                return ResourceManager.GetString("WORKFLOWSTEP_CONDITIONS_DUPLICATED_CODE", resourceCulture);
            }
        }
        
        public static string WORKFLOWSTEP_CONDITIONS_IMPORT_MASS_BODY {
            get {
                return ResourceManager.GetString("WORKFLOWSTEP_CONDITIONS_IMPORT_MASS_BODY", resourceCulture);
            }
        }
        
        public static string WORKFLOWSTEP_CONDITIONS_IS_IMPORTING_PLEASE_WAIT {
            get {
                return ResourceManager.GetString("WORKFLOWSTEP_CONDITIONS_IS_IMPORTING_PLEASE_WAIT", resourceCulture);
            }
        }
        
        public static string WORKFLOWSTEP_CONDITIONS_MANAGER_N1 {
            get {
                return ResourceManager.GetString("WORKFLOWSTEP_CONDITIONS_MANAGER_N1", resourceCulture);
            }
        }
        
        public static string WORKFLOWSTEP_CONDITIONS_MANAGER_N2 {
            get {
                return ResourceManager.GetString("WORKFLOWSTEP_CONDITIONS_MANAGER_N2", resourceCulture);
            }
        }
        
        public static string WORKFLOWSTEP_CONDITIONS_TOO_MUCH_VALUE_TO_IMPORT {
            get {
                return ResourceManager.GetString("WORKFLOWSTEP_CONDITIONS_TOO_MUCH_VALUE_TO_IMPORT", resourceCulture);
            }
        }
        
        public static string WORKFLOWSTEP_CONDITIONS_WORKFLOW_NEED_TO_BE_CREATED {
            get {
                return ResourceManager.GetString("WORKFLOWSTEP_CONDITIONS_WORKFLOW_NEED_TO_BE_CREATED", resourceCulture);
            }
        }
        
        public static string WORKFLOWSTEP_TOO_MUCH_LINE_TO_DISPLAY {
            get {
                return ResourceManager.GetString("WORKFLOWSTEP_TOO_MUCH_LINE_TO_DISPLAY", resourceCulture);
            }
        }
        
        public static string X_INTERNAL_MESSAGES {
            get {
                return ResourceManager.GetString("X_INTERNAL_MESSAGES", resourceCulture);
            }
        }
        
        public static string X_INVOICES {
            get {
                return ResourceManager.GetString("X_INVOICES", resourceCulture);
            }
        }
        
        public static string X_INVOICES_DATING_FROM {
            get {
                return ResourceManager.GetString("X_INVOICES_DATING_FROM", resourceCulture);
            }
        }
        
        public static string X_INVOICES_DATING_FROM_BEFORE {
            get {
                return ResourceManager.GetString("X_INVOICES_DATING_FROM_BEFORE", resourceCulture);
            }
        }
        
        public static string X_INVOICES_LINKED_AND_REMAINING_AMOUNT {
            get {
                return ResourceManager.GetString("X_INVOICES_LINKED_AND_REMAINING_AMOUNT", resourceCulture);
            }
        }
        
        public static string X_SELECTED_INVOICES {
            get {
                return ResourceManager.GetString("X_SELECTED_INVOICES", resourceCulture);
            }
        }
        
        public static string XlsxOBSARIOTemplate {
            get {
                return ResourceManager.GetString("XlsxOBSARIOTemplate", resourceCulture);
            }
        }
        
        public static string YEAR {
            get {
                return ResourceManager.GetString("YEAR", resourceCulture);
            }
        }
        
        public static string YES {
            get {
                return ResourceManager.GetString("YES", resourceCulture);
            }
        }
        
        public static string YES_APPLY_ACCOUNTS_DEFINED_ON_SUPPLIER {
            get {
                return ResourceManager.GetString("YES_APPLY_ACCOUNTS_DEFINED_ON_SUPPLIER", resourceCulture);
            }
        }
        
        public static string YES_SPEC_CAR_MAINTENANCE {
            get {
                return ResourceManager.GetString("YES_SPEC_CAR_MAINTENANCE", resourceCulture);
            }
        }
        
        public static string YES_SPEC_CAR_MAINTENANCE_SHORT {
            get {
                return ResourceManager.GetString("YES_SPEC_CAR_MAINTENANCE_SHORT", resourceCulture);
            }
        }
        
        public static string YES_SPEC_FUEL {
            get {
                return ResourceManager.GetString("YES_SPEC_FUEL", resourceCulture);
            }
        }
        
        public static string YES_SPEC_FUEL_SHORT {
            get {
                return ResourceManager.GetString("YES_SPEC_FUEL_SHORT", resourceCulture);
            }
        }
        
        public static string YOU_CAN {
            get {
                return ResourceManager.GetString("YOU_CAN", resourceCulture);
            }
        }
        
        public static string YOU_CAN_DOWNLOAD_HERE {
            get {
                return ResourceManager.GetString("YOU_CAN_DOWNLOAD_HERE", resourceCulture);
            }
        }
        
        public static string YOUR_TAX_PAYER_IDENTIFICATION {
            get {
                return ResourceManager.GetString("YOUR_TAX_PAYER_IDENTIFICATION", resourceCulture);
            }
        }
        
        public static string ZIPCODE {
            get {
                return ResourceManager.GetString("ZIPCODE", resourceCulture);
            }
        }
    }
}
