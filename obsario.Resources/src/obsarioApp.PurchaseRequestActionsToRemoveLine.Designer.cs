namespace obsario.Resources {
    public partial class obsarioApp {
        
        public static string PURCHASE_REQUEST_ACTIONS {
            get {
                return ResourceManager.GetString("PURCHASE_REQUEST_ACTIONS", resourceCulture);
            }
        }
        
        public static string PURCHASE_REQUEST_ALL {
            get {
                return ResourceManager.GetString("PURCHASE_REQUEST_ALL", resourceCulture);
            }
        }
        
        public static string PURCHASE_REQUEST_AMOUNT_IN_ADDITION {
            get {
                return ResourceManager.GetString("PURCHASE_REQUEST_AMOUNT_IN_ADDITION", resourceCulture);
            }
        }
        
        public static string PURCHASE_REQUEST_AMOUNT_INVOICED {
            get {
                return ResourceManager.GetString("PURCHASE_REQUEST_AMOUNT_INVOICED", resourceCulture);
            }
        }
        
        public static string PURCHASE_REQUEST_AMOUNT_REMAINING {
            get {
                return ResourceManager.GetString("PURCHASE_REQUEST_AMOUNT_REMAINING", resourceCulture);
            }
        }
        
        public static string PURCHASE_REQUEST_AMOUNT_REQUESTED {
            get {
                return ResourceManager.GetString("PURCHASE_REQUEST_AMOUNT_REQUESTED", resourceCulture);
            }
        }
        
        public static string PURCHASE_REQUEST_APPROVAL_BODY_MAIL {
            get {
                return ResourceManager.GetString("PURCHASE_REQUEST_APPROVAL_BODY_MAIL", resourceCulture);
            }
        }
        
        public static string PURCHASE_REQUEST_APPROVAL_INFO_BODY_MAIL {
            get {
                return ResourceManager.GetString("PURCHASE_REQUEST_APPROVAL_INFO_BODY_MAIL", resourceCulture);
            }
        }
        
        public static string PURCHASE_REQUEST_APPROVAL_MAIL_SUBJECT {
            get {
                return ResourceManager.GetString("PURCHASE_REQUEST_APPROVAL_MAIL_SUBJECT", resourceCulture);
            }
        }
        
        public static string PURCHASE_REQUEST_APPROVAL_NOTIFICATION_SUBJECT {
            get {
                return ResourceManager.GetString("PURCHASE_REQUEST_APPROVAL_NOTIFICATION_SUBJECT", resourceCulture);
            }
        }
        
        public static string PURCHASE_REQUEST_APPROVAL_PURCHASE_ORDER_BODY_MAIL {
            get {
                return ResourceManager.GetString("PURCHASE_REQUEST_APPROVAL_PURCHASE_ORDER_BODY_MAIL", resourceCulture);
            }
        }
        
        public static string PURCHASE_REQUEST_APPROVE {
            get {
                return ResourceManager.GetString("PURCHASE_REQUEST_APPROVE", resourceCulture);
            }
        }
        
        public static string PURCHASE_REQUEST_APPROVED {
            get {
                return ResourceManager.GetString("PURCHASE_REQUEST_APPROVED", resourceCulture);
            }
        }
        
        public static string PURCHASE_REQUEST_APPROVED_AT {
            get {
                return ResourceManager.GetString("PURCHASE_REQUEST_APPROVED_AT", resourceCulture);
            }
        }
        
        public static string PURCHASE_REQUEST_APPROVED_TOAST {
            get {
                return ResourceManager.GetString("PURCHASE_REQUEST_APPROVED_TOAST", resourceCulture);
            }
        }
        
        public static string PURCHASE_REQUEST_APPROVER_REMINDER_DESC {
            get {
                return ResourceManager.GetString("PURCHASE_REQUEST_APPROVER_REMINDER_DESC", resourceCulture);
            }
        }
        
        public static string PURCHASE_REQUEST_APPROVERS {
            get {
                return ResourceManager.GetString("PURCHASE_REQUEST_APPROVERS", resourceCulture);
            }
        }
        
        public static string PURCHASE_REQUEST_AUDIT_TRACK {
            get {
                return ResourceManager.GetString("PURCHASE_REQUEST_AUDIT_TRACK", resourceCulture);
            }
        }
        
        public static string PURCHASE_REQUEST_AUTO_APPROVED {
            get {
                return ResourceManager.GetString("PURCHASE_REQUEST_AUTO_APPROVED", resourceCulture);
            }
        }
        
        public static string PURCHASE_REQUEST_AUTO_APPROVED_AT {
            get {
                return ResourceManager.GetString("PURCHASE_REQUEST_AUTO_APPROVED_AT", resourceCulture);
            }
        }
        
        public static string PURCHASE_REQUEST_AUTO_APPROVED_WORKFLOW {
            get {
                return ResourceManager.GetString("PURCHASE_REQUEST_AUTO_APPROVED_WORKFLOW", resourceCulture);
            }
        }
        
        public static string PURCHASE_REQUEST_AXES {
            get {
                return ResourceManager.GetString("PURCHASE_REQUEST_AXES", resourceCulture);
            }
        }
        
        public static string PURCHASE_REQUEST_BUTTON_INFO {
            get {
                return ResourceManager.GetString("PURCHASE_REQUEST_BUTTON_INFO", resourceCulture);
            }
        }
        
        public static string PURCHASE_REQUEST_CHANGE_TYPE_LABEL {
            get {
                return ResourceManager.GetString("PURCHASE_REQUEST_CHANGE_TYPE_LABEL", resourceCulture);
            }
        }
        
        public static string PURCHASE_REQUEST_CONSUMPTION_AMOUNT_REQUESTED {
            get {
                return ResourceManager.GetString("PURCHASE_REQUEST_CONSUMPTION_AMOUNT_REQUESTED", resourceCulture);
            }
        }
        
        public static string PURCHASE_REQUEST_CREATED {
            get {
                return ResourceManager.GetString("PURCHASE_REQUEST_CREATED", resourceCulture);
            }
        }
        
        public static string PURCHASE_REQUEST_CREATION_DATE {
            get {
                return ResourceManager.GetString("PURCHASE_REQUEST_CREATION_DATE", resourceCulture);
            }
        }
        
        public static string PURCHASE_REQUEST_DELETE_ERROR {
            get {
                return ResourceManager.GetString("PURCHASE_REQUEST_DELETE_ERROR", resourceCulture);
            }
        }
        
        public static string PURCHASE_REQUEST_DELETE_SUCCESS {
            get {
                return ResourceManager.GetString("PURCHASE_REQUEST_DELETE_SUCCESS", resourceCulture);
            }
        }
        
        public static string PURCHASE_REQUEST_DESCRIPTION {
            get {
                return ResourceManager.GetString("PURCHASE_REQUEST_DESCRIPTION", resourceCulture);
            }
        }
        
        public static string PURCHASE_REQUEST_DETAIL_CLOSE {
            get {
                return ResourceManager.GetString("PURCHASE_REQUEST_DETAIL_CLOSE", resourceCulture);
            }
        }
        
        public static string PURCHASE_REQUEST_DETAIL_DETAILED_HELP {
            get {
                return ResourceManager.GetString("PURCHASE_REQUEST_DETAIL_DETAILED_HELP", resourceCulture);
            }
        }
        
        public static string PURCHASE_REQUEST_DETAIL_OPEN {
            get {
                return ResourceManager.GetString("PURCHASE_REQUEST_DETAIL_OPEN", resourceCulture);
            }
        }
        
        public static string PURCHASE_REQUEST_DETAIL_SIMPLE_HELP {
            get {
                return ResourceManager.GetString("PURCHASE_REQUEST_DETAIL_SIMPLE_HELP", resourceCulture);
            }
        }
        
        public static string PURCHASE_REQUEST_DETAILS {
            get {
                return ResourceManager.GetString("PURCHASE_REQUEST_DETAILS", resourceCulture);
            }
        }
        
        public static string PURCHASE_REQUEST_EDIT_MANDATORY_FIELDS_ERROR {
            get {
                return ResourceManager.GetString("PURCHASE_REQUEST_EDIT_MANDATORY_FIELDS_ERROR", resourceCulture);
            }
        }
        
        public static string PURCHASE_REQUEST_ERROR_NO_PROFILE {
            get {
                return ResourceManager.GetString("PURCHASE_REQUEST_ERROR_NO_PROFILE", resourceCulture);
            }
        }
        
        public static string PURCHASE_REQUEST_EXEMPT_FROM_APPROVAL {
            get {
                return ResourceManager.GetString("PURCHASE_REQUEST_EXEMPT_FROM_APPROVAL", resourceCulture);
            }
        }
        
        public static string PURCHASE_REQUEST_GENERATE_PURCHASE_ORDER_ERROR {
            get {
                return ResourceManager.GetString("PURCHASE_REQUEST_GENERATE_PURCHASE_ORDER_ERROR", resourceCulture);
            }
        }
        
        public static string PURCHASE_REQUEST_GENERATE_PURCHASE_ORDER_ERROR_MESSAGE {
            get {
                return ResourceManager.GetString("PURCHASE_REQUEST_GENERATE_PURCHASE_ORDER_ERROR_MESSAGE", resourceCulture);
            }
        }
        
        public static string PURCHASE_REQUEST_GET_REFUSE_NOTIFICATION_SUBJECT {
            get {
                return ResourceManager.GetString("PURCHASE_REQUEST_GET_REFUSE_NOTIFICATION_SUBJECT", resourceCulture);
            }
        }
        
        public static string PURCHASE_REQUEST_GET_REFUSE_SUBJECT {
            get {
                return ResourceManager.GetString("PURCHASE_REQUEST_GET_REFUSE_SUBJECT", resourceCulture);
            }
        }
        
        public static string PURCHASE_REQUEST_INFORMATION {
            get {
                return ResourceManager.GetString("PURCHASE_REQUEST_INFORMATION", resourceCulture);
            }
        }
        
        public static string PURCHASE_REQUEST_INVOICE_IMPORT {
            get {
                return ResourceManager.GetString("PURCHASE_REQUEST_INVOICE_IMPORT", resourceCulture);
            }
        }
        
        public static string PURCHASE_REQUEST_MODEL {
            get {
                return ResourceManager.GetString("PURCHASE_REQUEST_MODEL", resourceCulture);
            }
        }
        
        public static string PURCHASE_REQUEST_NAME {
            get {
                return ResourceManager.GetString("PURCHASE_REQUEST_NAME", resourceCulture);
            }
        }
        
        public static string PURCHASE_REQUEST_NEW {
            get {
                return ResourceManager.GetString("PURCHASE_REQUEST_NEW", resourceCulture);
            }
        }
        
        public static string PURCHASE_REQUEST_PURCHASE_CATEGORY {
            get {
                return ResourceManager.GetString("PURCHASE_REQUEST_PURCHASE_CATEGORY", resourceCulture);
            }
        }
        
        public static string PURCHASE_REQUEST_PURCHASE_ORDER {
            get {
                return ResourceManager.GetString("PURCHASE_REQUEST_PURCHASE_ORDER", resourceCulture);
            }
        }
        
        public static string PURCHASE_REQUEST_QUANTITY {
            get {
                return ResourceManager.GetString("PURCHASE_REQUEST_QUANTITY", resourceCulture);
            }
        }
        
        public static string PURCHASE_REQUEST_REASON {
            get {
                return ResourceManager.GetString("PURCHASE_REQUEST_REASON", resourceCulture);
            }
        }
        
        public static string PURCHASE_REQUEST_REFUSE {
            get {
                return ResourceManager.GetString("PURCHASE_REQUEST_REFUSE", resourceCulture);
            }
        }
        
        public static string PURCHASE_REQUEST_REFUSE_BODY_MAIL {
            get {
                return ResourceManager.GetString("PURCHASE_REQUEST_REFUSE_BODY_MAIL", resourceCulture);
            }
        }
        
        public static string PURCHASE_REQUEST_REFUSED {
            get {
                return ResourceManager.GetString("PURCHASE_REQUEST_REFUSED", resourceCulture);
            }
        }
        
        public static string PURCHASE_REQUEST_REFUSED_AT {
            get {
                return ResourceManager.GetString("PURCHASE_REQUEST_REFUSED_AT", resourceCulture);
            }
        }
        
        public static string PURCHASE_REQUEST_REMINDER_ASKED_AMOUNT {
            get {
                return ResourceManager.GetString("PURCHASE_REQUEST_REMINDER_ASKED_AMOUNT", resourceCulture);
            }
        }
        
        public static string PURCHASE_REQUEST_REMINDER_DAYS {
            get {
                return ResourceManager.GetString("PURCHASE_REQUEST_REMINDER_DAYS", resourceCulture);
            }
        }
        
        public static string PURCHASE_REQUEST_REMINDER_PURCHASE_REQUEST {
            get {
                return ResourceManager.GetString("PURCHASE_REQUEST_REMINDER_PURCHASE_REQUEST", resourceCulture);
            }
        }
        
        public static string PURCHASE_REQUEST_REMINDER_SUBJECT {
            get {
                return ResourceManager.GetString("PURCHASE_REQUEST_REMINDER_SUBJECT", resourceCulture);
            }
        }
        
        public static string PURCHASE_REQUEST_REMINDER_SUPPLIER {
            get {
                return ResourceManager.GetString("PURCHASE_REQUEST_REMINDER_SUPPLIER", resourceCulture);
            }
        }
        
        public static string PURCHASE_REQUEST_REMINDER_WAITING_SINCE {
            get {
                return ResourceManager.GetString("PURCHASE_REQUEST_REMINDER_WAITING_SINCE", resourceCulture);
            }
        }
        
        public static string PURCHASE_REQUEST_REPORT_TYPE {
            get {
                return ResourceManager.GetString("PURCHASE_REQUEST_REPORT_TYPE", resourceCulture);
            }
        }
        
        public static string PURCHASE_REQUEST_REQUESTER {
            get {
                return ResourceManager.GetString("PURCHASE_REQUEST_REQUESTER", resourceCulture);
            }
        }
        
        public static string PURCHASE_REQUEST_SAVE_INTERNAL_ERROR {
            get {
                return ResourceManager.GetString("PURCHASE_REQUEST_SAVE_INTERNAL_ERROR", resourceCulture);
            }
        }
        
        public static string PURCHASE_REQUEST_SAVED {
            get {
                return ResourceManager.GetString("PURCHASE_REQUEST_SAVED", resourceCulture);
            }
        }
        
        public static string PURCHASE_REQUEST_STATUS {
            get {
                return ResourceManager.GetString("PURCHASE_REQUEST_STATUS", resourceCulture);
            }
        }
        
        public static string PURCHASE_REQUEST_SUBJECT_REQUIRED {
            get {
                return ResourceManager.GetString("PURCHASE_REQUEST_SUBJECT_REQUIRED", resourceCulture);
            }
        }
        
        public static string PURCHASE_REQUEST_SUBMIT_ERROR_USER_ROLE_CHANGE {
            get {
                return ResourceManager.GetString("PURCHASE_REQUEST_SUBMIT_ERROR_USER_ROLE_CHANGE", resourceCulture);
            }
        }
        
        public static string PURCHASE_REQUEST_SUBMITED {
            get {
                return ResourceManager.GetString("PURCHASE_REQUEST_SUBMITED", resourceCulture);
            }
        }
        
        public static string PURCHASE_REQUEST_SUBMITTED {
            get {
                return ResourceManager.GetString("PURCHASE_REQUEST_SUBMITTED", resourceCulture);
            }
        }
        
        public static string PURCHASE_REQUEST_SUPPLIER_NAME {
            get {
                return ResourceManager.GetString("PURCHASE_REQUEST_SUPPLIER_NAME", resourceCulture);
            }
        }
        
        public static string PURCHASE_REQUEST_TITLE {
            get {
                return ResourceManager.GetString("PURCHASE_REQUEST_TITLE", resourceCulture);
            }
        }
        
        public static string PURCHASE_REQUEST_TO_APPROVE {
            get {
                return ResourceManager.GetString("PURCHASE_REQUEST_TO_APPROVE", resourceCulture);
            }
        }
        
        public static string PURCHASE_REQUEST_TO_COMPLETE {
            get {
                return ResourceManager.GetString("PURCHASE_REQUEST_TO_COMPLETE", resourceCulture);
            }
        }
        
        public static string PURCHASE_REQUEST_TO_PROCESS {
            get {
                return ResourceManager.GetString("PURCHASE_REQUEST_TO_PROCESS", resourceCulture);
            }
        }
        
        public static string PURCHASE_REQUEST_TOTAL_AMOUNT {
            get {
                return ResourceManager.GetString("PURCHASE_REQUEST_TOTAL_AMOUNT", resourceCulture);
            }
        }
        
        public static string PURCHASE_REQUEST_TOTAL_LABEL {
            get {
                return ResourceManager.GetString("PURCHASE_REQUEST_TOTAL_LABEL", resourceCulture);
            }
        }
        
        public static string PURCHASE_REQUEST_TRACKING {
            get {
                return ResourceManager.GetString("PURCHASE_REQUEST_TRACKING", resourceCulture);
            }
        }
        
        public static string PURCHASE_REQUEST_UNIT_PRICE {
            get {
                return ResourceManager.GetString("PURCHASE_REQUEST_UNIT_PRICE", resourceCulture);
            }
        }
        
        public static string PURCHASE_REQUEST_WAITING_APPROVAL_BODY_MAIL {
            get {
                return ResourceManager.GetString("PURCHASE_REQUEST_WAITING_APPROVAL_BODY_MAIL", resourceCulture);
            }
        }
        
        public static string PURCHASE_REQUEST_WAITING_APPROVAL_NOTIFICATION_SUBJECT {
            get {
                return ResourceManager.GetString("PURCHASE_REQUEST_WAITING_APPROVAL_NOTIFICATION_SUBJECT", resourceCulture);
            }
        }
        
        public static string PURCHASE_REQUEST_WAITING_APPROVAL_SUBJECT {
            get {
                return ResourceManager.GetString("PURCHASE_REQUEST_WAITING_APPROVAL_SUBJECT", resourceCulture);
            }
        }
        
        public static string PURCHASE_REQUESTS {
            get {
                return ResourceManager.GetString("PURCHASE_REQUESTS", resourceCulture);
            }
        }
        
        public static string PURCHASE_REQUESTS_SEARCH_PLACEHOLDER {
            get {
                return ResourceManager.GetString("PURCHASE_REQUESTS_SEARCH_PLACEHOLDER", resourceCulture);
            }
        }
        
        public static string PURCHASE_REQUESTS_TO_LINK_SEARCH_PLACEHOLDER {
            get {
                return ResourceManager.GetString("PURCHASE_REQUESTS_TO_LINK_SEARCH_PLACEHOLDER", resourceCulture);
            }
        }
        
        public static string PUT_IN_DISPUTE {
            get {
                return ResourceManager.GetString("PUT_IN_DISPUTE", resourceCulture);
            }
        }
        
        public static string QUARTER {
            get {
                return ResourceManager.GetString("QUARTER", resourceCulture);
            }
        }
        
        public static string QUARTERLY {
            get {
                return ResourceManager.GetString("QUARTERLY", resourceCulture);
            }
        }
        
        public static string QUOTE {
            get {
                return ResourceManager.GetString("QUOTE", resourceCulture);
            }
        }
        
        public static string RATE {
            get {
                return ResourceManager.GetString("RATE", resourceCulture);
            }
        }
        
        public static string RATES {
            get {
                return ResourceManager.GetString("RATES", resourceCulture);
            }
        }
        
        public static string REACHED_LIMIT_OF_ATTACHMENTS_PER_INVOICE {
            get {
                return ResourceManager.GetString("REACHED_LIMIT_OF_ATTACHMENTS_PER_INVOICE", resourceCulture);
            }
        }
        
        public static string REACHED_LIMIT_OF_ATTACHMENTS_PER_PURCHASE_REQUEST {
            get {
                return ResourceManager.GetString("REACHED_LIMIT_OF_ATTACHMENTS_PER_PURCHASE_REQUEST", resourceCulture);
            }
        }
        
        public static string REACHED_LIMIT_OF_RELATED_DOCUMENTS_PER_SUPPLIER {
            get {
                return ResourceManager.GetString("REACHED_LIMIT_OF_RELATED_DOCUMENTS_PER_SUPPLIER", resourceCulture);
            }
        }
        
        public static string REACTIVATE {
            get {
                return ResourceManager.GetString("REACTIVATE", resourceCulture);
            }
        }
        
        public static string REACTIVATE_CARD {
            get {
                return ResourceManager.GetString("REACTIVATE_CARD", resourceCulture);
            }
        }
        
        public static string REASON {
            get {
                return ResourceManager.GetString("REASON", resourceCulture);
            }
        }
        
        public static string REASON_NOMORENEED {
            get {
                return ResourceManager.GetString("REASON_NOMORENEED", resourceCulture);
            }
        }
        
        public static string REASON_NOTSATISFIED_APPLICATION {
            get {
                return ResourceManager.GetString("REASON_NOTSATISFIED_APPLICATION", resourceCulture);
            }
        }
        
        public static string REASON_NOTSATISFIED_APPLICATION_PLACEHOLDER {
            get {
                return ResourceManager.GetString("REASON_NOTSATISFIED_APPLICATION_PLACEHOLDER", resourceCulture);
            }
        }
        
        public static string REASON_NOTSATISFIED_SERVICE {
            get {
                return ResourceManager.GetString("REASON_NOTSATISFIED_SERVICE", resourceCulture);
            }
        }
        
        public static string REASON_OTHER {
            get {
                return ResourceManager.GetString("REASON_OTHER", resourceCulture);
            }
        }
        
        public static string REASON_OTHER_PLACEHOLDER {
            get {
                return ResourceManager.GetString("REASON_OTHER_PLACEHOLDER", resourceCulture);
            }
        }
        
        public static string REASON_OTHERACCOUNT {
            get {
                return ResourceManager.GetString("REASON_OTHERACCOUNT", resourceCulture);
            }
        }
        
        public static string REASON_PAYONTIME {
            get {
                return ResourceManager.GetString("REASON_PAYONTIME", resourceCulture);
            }
        }
        
        public static string REASON_STOPN2F {
            get {
                return ResourceManager.GetString("REASON_STOPN2F", resourceCulture);
            }
        }
        
        public static string REASON_TOOEXPENSIVE {
            get {
                return ResourceManager.GetString("REASON_TOOEXPENSIVE", resourceCulture);
            }
        }
        
        public static string REBILLABLE_FIXED_RATE_PER_COMPANY {
            get {
                return ResourceManager.GetString("REBILLABLE_FIXED_RATE_PER_COMPANY", resourceCulture);
            }
        }
        
        public static string REBILLABLE_MILEAGE_SETTING_ERROR {
            get {
                return ResourceManager.GetString("REBILLABLE_MILEAGE_SETTING_ERROR", resourceCulture);
            }
        }
        
        public static string REBILLABLE_RATE_PER_CLIENT {
            get {
                return ResourceManager.GetString("REBILLABLE_RATE_PER_CLIENT", resourceCulture);
            }
        }
        
        public static string REBILLABLE_REPORTING_BREACKING_NOAXE {
            get {
                return ResourceManager.GetString("REBILLABLE_REPORTING_BREACKING_NOAXE", resourceCulture);
            }
        }
        
        public static string REBILLABLE_SAME_THAN_EMPLOYEE_REIMBURSED_RATE {
            get {
                return ResourceManager.GetString("REBILLABLE_SAME_THAN_EMPLOYEE_REIMBURSED_RATE", resourceCulture);
            }
        }
        
        public static string RECALL_CREDIT_NOTE {
            get {
                return ResourceManager.GetString("RECALL_CREDIT_NOTE", resourceCulture);
            }
        }
        
        public static string RECALL_INVOICE {
            get {
                return ResourceManager.GetString("RECALL_INVOICE", resourceCulture);
            }
        }
        
        public static string RECALL_ONLY {
            get {
                return ResourceManager.GetString("RECALL_ONLY", resourceCulture);
            }
        }
        
        public static string RECEIPT {
            get {
                return ResourceManager.GetString("RECEIPT", resourceCulture);
            }
        }
        
        public static string RECEIPT_SIZE_FULL {
            get {
                return ResourceManager.GetString("RECEIPT_SIZE_FULL", resourceCulture);
            }
        }
        
        public static string RECEIPT_SIZE_HALF {
            get {
                return ResourceManager.GetString("RECEIPT_SIZE_HALF", resourceCulture);
            }
        }
        
        public static string RECEIPT_SIZE_HIDDEN {
            get {
                return ResourceManager.GetString("RECEIPT_SIZE_HIDDEN", resourceCulture);
            }
        }
        
        public static string RECEIPT_SIZE_QUARTER {
            get {
                return ResourceManager.GetString("RECEIPT_SIZE_QUARTER", resourceCulture);
            }
        }
        
        public static string RECEIPT_SIZE_TITLE {
            get {
                return ResourceManager.GetString("RECEIPT_SIZE_TITLE", resourceCulture);
            }
        }
        
        public static string RECEIPTS_COLLECT_HINT {
            get {
                return ResourceManager.GetString("RECEIPTS_COLLECT_HINT", resourceCulture);
            }
        }
        
        public static string RECIPIENTS_SELECTED {
            get {
                return ResourceManager.GetString("RECIPIENTS_SELECTED", resourceCulture);
            }
        }
        
        public static string RECONSILIATION_COLUMN_EXPENSE {
            get {
                return ResourceManager.GetString("RECONSILIATION_COLUMN_EXPENSE", resourceCulture);
            }
        }
        
        public static string RECONSILIATION_COLUMN_OPERATION {
            get {
                return ResourceManager.GetString("RECONSILIATION_COLUMN_OPERATION", resourceCulture);
            }
        }
        
        public static string RECONSILIATION_CORRECT_EXCHANGE_RATE {
            get {
                return ResourceManager.GetString("RECONSILIATION_CORRECT_EXCHANGE_RATE", resourceCulture);
            }
        }
        
        public static string RECONSILIATION_CORRECT_MULTI_EXCHANGE_RATE {
            get {
                return ResourceManager.GetString("RECONSILIATION_CORRECT_MULTI_EXCHANGE_RATE", resourceCulture);
            }
        }
        
        public static string RECONSILIATION_CORRECT_MULTI_EXCHANGE_RATE_LOCKED {
            get {
                return ResourceManager.GetString("RECONSILIATION_CORRECT_MULTI_EXCHANGE_RATE_LOCKED", resourceCulture);
            }
        }
        
        public static string RECONSILIATION_DATE_PERIOD_VIEW {
            get {
                return ResourceManager.GetString("RECONSILIATION_DATE_PERIOD_VIEW", resourceCulture);
            }
        }
        
        public static string RECONSILIATION_FILTER_STATE {
            get {
                return ResourceManager.GetString("RECONSILIATION_FILTER_STATE", resourceCulture);
            }
        }
        
        public static string RECONSILIATION_FILTER_STATE_LINKED {
            get {
                return ResourceManager.GetString("RECONSILIATION_FILTER_STATE_LINKED", resourceCulture);
            }
        }
        
        public static string RECONSILIATION_FILTER_STATE_UNLINKED {
            get {
                return ResourceManager.GetString("RECONSILIATION_FILTER_STATE_UNLINKED", resourceCulture);
            }
        }
        
        public static string RECONSILIATION_NO_MATCHING_TRANSACTION {
            get {
                return ResourceManager.GetString("RECONSILIATION_NO_MATCHING_TRANSACTION", resourceCulture);
            }
        }
        
        public static string RECONSILIATION_NO_TRANSACTION {
            get {
                return ResourceManager.GetString("RECONSILIATION_NO_TRANSACTION", resourceCulture);
            }
        }
        
        public static string RECONSILIATION_OPTIMIZED_VIEW {
            get {
                return ResourceManager.GetString("RECONSILIATION_OPTIMIZED_VIEW", resourceCulture);
            }
        }
        
        public static string RECOVER_INVOICE_FROM_DELETED_MODEL_ERROR {
            get {
                return ResourceManager.GetString("RECOVER_INVOICE_FROM_DELETED_MODEL_ERROR", resourceCulture);
            }
        }
        
        public static string REDIRECT_EXPENSE_TO_BOOKER_IF_TRAVELER_IS_EMPTY {
            get {
                return ResourceManager.GetString("REDIRECT_EXPENSE_TO_BOOKER_IF_TRAVELER_IS_EMPTY", resourceCulture);
            }
        }
        
        public static string REDIRECT_EXPENSE_TO_BOOKER_IF_TRAVELER_IS_EMPTY_HINT {
            get {
                return ResourceManager.GetString("REDIRECT_EXPENSE_TO_BOOKER_IF_TRAVELER_IS_EMPTY_HINT", resourceCulture);
            }
        }
        
        public static string REFRESH {
            get {
                return ResourceManager.GetString("REFRESH", resourceCulture);
            }
        }
        
        public static string REFRESH_COMPUTED_DUE_DATE_TOOLTIP {
            get {
                return ResourceManager.GetString("REFRESH_COMPUTED_DUE_DATE_TOOLTIP", resourceCulture);
            }
        }
        
        public static string REFUSE_PURCHASE_REQUEST {
            get {
                return ResourceManager.GetString("REFUSE_PURCHASE_REQUEST", resourceCulture);
            }
        }
        
        public static string REFUSE_PURCHASE_REQUEST_INFO {
            get {
                return ResourceManager.GetString("REFUSE_PURCHASE_REQUEST_INFO", resourceCulture);
            }
        }
        
        public static string REFUSE_PURCHASE_REQUEST_INFO_DETAILED {
            get {
                return ResourceManager.GetString("REFUSE_PURCHASE_REQUEST_INFO_DETAILED", resourceCulture);
            }
        }
        
        public static string REFUSE_REASON {
            get {
                return ResourceManager.GetString("REFUSE_REASON", resourceCulture);
            }
        }
        
        public static string REFUSE_REASON_PLACEHOLDER {
            get {
                return ResourceManager.GetString("REFUSE_REASON_PLACEHOLDER", resourceCulture);
            }
        }
        
        public static string REFUSED_REQUEST_COMMENT {
            get {
                return ResourceManager.GetString("REFUSED_REQUEST_COMMENT", resourceCulture);
            }
        }
        
        public static string REGUL {
            get {
                return ResourceManager.GetString("REGUL", resourceCulture);
            }
        }
        
        public static string REINIT {
            get {
                return ResourceManager.GetString("REINIT", resourceCulture);
            }
        }
        
        public static string REJECT_EXPENSE_IN_EXISTING_REPORT {
            get {
                return ResourceManager.GetString("REJECT_EXPENSE_IN_EXISTING_REPORT", resourceCulture);
            }
        }
        
        public static string REJECT_EXPENSE_IN_NEW_REPORT {
            get {
                return ResourceManager.GetString("REJECT_EXPENSE_IN_NEW_REPORT", resourceCulture);
            }
        }
        
        public static string REJECT_IN_NEW_EXPENSE {
            get {
                return ResourceManager.GetString("REJECT_IN_NEW_EXPENSE", resourceCulture);
            }
        }
        
        public static string REJECT_OLD_EXPENSE_SUBMIT_MESSAGE_PART1 {
            get {
                return ResourceManager.GetString("REJECT_OLD_EXPENSE_SUBMIT_MESSAGE_PART1", resourceCulture);
            }
        }
        
        public static string REJECT_OLD_EXPENSE_SUBMIT_MESSAGE_PART2 {
            get {
                return ResourceManager.GetString("REJECT_OLD_EXPENSE_SUBMIT_MESSAGE_PART2", resourceCulture);
            }
        }
        
        public static string REJECT_OLD_EXPENSES {
            get {
                return ResourceManager.GetString("REJECT_OLD_EXPENSES", resourceCulture);
            }
        }
        
        public static string REJECT_OLD_EXPENSES_DAYS_LIMIT {
            get {
                return ResourceManager.GetString("REJECT_OLD_EXPENSES_DAYS_LIMIT", resourceCulture);
            }
        }
        
        public static string REJECT_OLD_EXPENSES_DAYS_LIMIT_HINT {
            get {
                return ResourceManager.GetString("REJECT_OLD_EXPENSES_DAYS_LIMIT_HINT", resourceCulture);
            }
        }
        
        public static string RELATED_DOCUMENTS_UNSAVED_SUPPLIER_INFO {
            get {
                return ResourceManager.GetString("RELATED_DOCUMENTS_UNSAVED_SUPPLIER_INFO", resourceCulture);
            }
        }
        
        public static string REMAINING_AMOUNT {
            get {
                return ResourceManager.GetString("REMAINING_AMOUNT", resourceCulture);
            }
        }
        
        public static string REMOVE {
            get {
                return ResourceManager.GetString("REMOVE", resourceCulture);
            }
        }
        
        public static string REMOVE_COLUMN {
            get {
                return ResourceManager.GetString("REMOVE_COLUMN", resourceCulture);
            }
        }
        
        public static string REMOVE_LINE {
            get {
                return ResourceManager.GetString("REMOVE_LINE", resourceCulture);
            }
        }
    }
}
