namespace obsario.Resources {
    public partial class obsarioApp {

										public static string EXPENSE_RECEIPTS_NEGATIVE_INDICATOR {
										get {
											return ResourceManager.GetString("EXPENSE_RECEIPTS_NEGATIVE_INDICATOR", resourceCulture);
										}
									}

					
										public static string EXPENSE_RECEIPTS_OTHER_FEE {
										get {
											return ResourceManager.GetString("EXPENSE_RECEIPTS_OTHER_FEE", resourceCulture);
										}
									}

					
										public static string EXPENSE_RECOVERABLE_TAX_AMOUNT {
										get {
											return ResourceManager.GetString("EXPENSE_RECOVERABLE_TAX_AMOUNT", resourceCulture);
										}
									}

					
										public static string EXPENSE_RECOVERABLE_TAX_AMOUNT_LABEL {
										get {
											return ResourceManager.GetString("EXPENSE_RECOVERABLE_TAX_AMOUNT_LABEL", resourceCulture);
										}
									}

					
										public static string EXPENSE_RECOVERABLE_TAX_AMOUNT_LABEL_WITHOUT_PERCENTAGE {
										get {
											return ResourceManager.GetString("EXPENSE_RECOVERABLE_TAX_AMOUNT_LABEL_WITHOUT_PERCENTAGE", resourceCulture);
										}
									}

					
										public static string EXPENSE_RECOVERABLE_TAX_AMOUNT_VALUE {
										get {
											return ResourceManager.GetString("EXPENSE_RECOVERABLE_TAX_AMOUNT_VALUE", resourceCulture);
										}
									}

					
										public static string EXPENSE_REFERENCE {
										get {
											return ResourceManager.GetString("EXPENSE_REFERENCE", resourceCulture);
										}
									}

					
										public static string EXPENSE_REFUSAL_ADD_TO_EXISTING_REPORT {
										get {
											return ResourceManager.GetString("EXPENSE_REFUSAL_ADD_TO_EXISTING_REPORT", resourceCulture);
										}
									}

					
										public static string EXPENSE_REFUSAL_ADD_TO_EXISTING_REPORT_HINT {
										get {
											return ResourceManager.GetString("EXPENSE_REFUSAL_ADD_TO_EXISTING_REPORT_HINT", resourceCulture);
										}
									}

					
										public static string EXPENSE_REFUSAL_DEFAULT_NAME_FORMAT {
										get {
											return ResourceManager.GetString("EXPENSE_REFUSAL_DEFAULT_NAME_FORMAT", resourceCulture);
										}
									}

					
										public static string EXPENSE_REFUSAL_EXPENSE_LINKED_CONFIRM {
										get {
											return ResourceManager.GetString("EXPENSE_REFUSAL_EXPENSE_LINKED_CONFIRM", resourceCulture);
										}
									}

					
										public static string EXPENSE_REFUSAL_LABEL {
										get {
											return ResourceManager.GetString("EXPENSE_REFUSAL_LABEL", resourceCulture);
										}
									}

					
										public static string EXPENSE_REFUSAL_NOTIFY_USER {
										get {
											return ResourceManager.GetString("EXPENSE_REFUSAL_NOTIFY_USER", resourceCulture);
										}
									}

					
										public static string EXPENSE_REFUSAL_REASON_REQUIRED {
										get {
											return ResourceManager.GetString("EXPENSE_REFUSAL_REASON_REQUIRED", resourceCulture);
										}
									}

					
										public static string EXPENSE_REIMBURSABLE {
										get {
											return ResourceManager.GetString("EXPENSE_REIMBURSABLE", resourceCulture);
										}
									}

					
										public static string EXPENSE_REJECT {
										get {
											return ResourceManager.GetString("EXPENSE_REJECT", resourceCulture);
										}
									}

					
										public static string EXPENSE_REJECT_DETECTED {
										get {
											return ResourceManager.GetString("EXPENSE_REJECT_DETECTED", resourceCulture);
										}
									}

					
										public static string EXPENSE_REJECT_REASON {
										get {
											return ResourceManager.GetString("EXPENSE_REJECT_REASON", resourceCulture);
										}
									}

					
										public static string EXPENSE_REJECT_TITLE {
										get {
											return ResourceManager.GetString("EXPENSE_REJECT_TITLE", resourceCulture);
										}
									}

					
										public static string EXPENSE_REPORT {
										get {
											return ResourceManager.GetString("EXPENSE_REPORT", resourceCulture);
										}
									}

					
										public static string EXPENSE_REPORT_ADVANCE_PAYMENT_HYBRID_TIMEOUT_SUBMIT_MESSAGE {
										get {
											return ResourceManager.GetString("EXPENSE_REPORT_ADVANCE_PAYMENT_HYBRID_TIMEOUT_SUBMIT_MESSAGE", resourceCulture);
										}
									}

					
										public static string EXPENSE_REPORT_ADVANCE_PAYMENT_SUBMIT_MESSAGE {
										get {
											return ResourceManager.GetString("EXPENSE_REPORT_ADVANCE_PAYMENT_SUBMIT_MESSAGE", resourceCulture);
										}
									}

					
										public static string EXPENSE_REPORT_AFFECTEDUSER {
										get {
											return ResourceManager.GetString("EXPENSE_REPORT_AFFECTEDUSER", resourceCulture);
										}
									}

					
										public static string EXPENSE_REPORT_ALL_EXPENSES_PROCESSED {
										get {
											return ResourceManager.GetString("EXPENSE_REPORT_ALL_EXPENSES_PROCESSED", resourceCulture);
										}
									}

					
										public static string EXPENSE_REPORT_ALL_RANK_EXPENSES_PROCESSED {
										get {
											return ResourceManager.GetString("EXPENSE_REPORT_ALL_RANK_EXPENSES_PROCESSED", resourceCulture);
										}
									}

					
										public static string EXPENSE_REPORT_AMOUNT {
										get {
											return ResourceManager.GetString("EXPENSE_REPORT_AMOUNT", resourceCulture);
										}
									}

					
										public static string EXPENSE_REPORT_AMOUNT_REIMBURSED {
										get {
											return ResourceManager.GetString("EXPENSE_REPORT_AMOUNT_REIMBURSED", resourceCulture);
										}
									}

					
										public static string EXPENSE_REPORT_AMOUNT_REIMBURSED_BEFORE_ADVANCE {
										get {
											return ResourceManager.GetString("EXPENSE_REPORT_AMOUNT_REIMBURSED_BEFORE_ADVANCE", resourceCulture);
										}
									}

					
										public static string EXPENSE_REPORT_ASSOCIATE_DOCUMENTS {
										get {
											return ResourceManager.GetString("EXPENSE_REPORT_ASSOCIATE_DOCUMENTS", resourceCulture);
										}
									}

					
										public static string EXPENSE_REPORT_ASSOCIATE_DOCUMENTS_HINT {
										get {
											return ResourceManager.GetString("EXPENSE_REPORT_ASSOCIATE_DOCUMENTS_HINT", resourceCulture);
										}
									}

					
										public static string EXPENSE_REPORT_CHANGED {
										get {
											return ResourceManager.GetString("EXPENSE_REPORT_CHANGED", resourceCulture);
										}
									}

					
										public static string EXPENSE_REPORT_CLONES {
										get {
											return ResourceManager.GetString("EXPENSE_REPORT_CLONES", resourceCulture);
										}
									}

					
										public static string EXPENSE_REPORT_COMMENTS {
										get {
											return ResourceManager.GetString("EXPENSE_REPORT_COMMENTS", resourceCulture);
										}
									}

					
										public static string EXPENSE_REPORT_COMPANIES {
										get {
											return ResourceManager.GetString("EXPENSE_REPORT_COMPANIES", resourceCulture);
										}
									}

					
										public static string EXPENSE_REPORT_CURRENT {
										get {
											return ResourceManager.GetString("EXPENSE_REPORT_CURRENT", resourceCulture);
										}
									}

					
										public static string EXPENSE_REPORT_DAYOFFS {
										get {
											return ResourceManager.GetString("EXPENSE_REPORT_DAYOFFS", resourceCulture);
										}
									}

					
										public static string EXPENSE_REPORT_DELETE_MESSAGE {
										get {
											return ResourceManager.GetString("EXPENSE_REPORT_DELETE_MESSAGE", resourceCulture);
										}
									}

					
										public static string EXPENSE_REPORT_DELETE_MESSAGE_ADMIN {
										get {
											return ResourceManager.GetString("EXPENSE_REPORT_DELETE_MESSAGE_ADMIN", resourceCulture);
										}
									}

					
										public static string EXPENSE_REPORT_DELETE_NOT_ALLOWED_BY_REPORTTYPE {
										get {
											return ResourceManager.GetString("EXPENSE_REPORT_DELETE_NOT_ALLOWED_BY_REPORTTYPE", resourceCulture);
										}
									}

					
										public static string EXPENSE_REPORT_DELETE_NOT_ALLOWED_BY_REPORTTYPE_V2 {
										get {
											return ResourceManager.GetString("EXPENSE_REPORT_DELETE_NOT_ALLOWED_BY_REPORTTYPE_V2", resourceCulture);
										}
									}

					
										public static string EXPENSE_REPORT_DELETE_SUBMITTED {
										get {
											return ResourceManager.GetString("EXPENSE_REPORT_DELETE_SUBMITTED", resourceCulture);
										}
									}

					
										public static string EXPENSE_REPORT_DESTINATION {
										get {
											return ResourceManager.GetString("EXPENSE_REPORT_DESTINATION", resourceCulture);
										}
									}

					
										public static string EXPENSE_REPORT_DETAIL {
										get {
											return ResourceManager.GetString("EXPENSE_REPORT_DETAIL", resourceCulture);
										}
									}

					
										public static string EXPENSE_REPORT_ELT_PROBATING_NOT_DONE {
										get {
											return ResourceManager.GetString("EXPENSE_REPORT_ELT_PROBATING_NOT_DONE", resourceCulture);
										}
									}

					
										public static string EXPENSE_REPORT_ERRORS {
										get {
											return ResourceManager.GetString("EXPENSE_REPORT_ERRORS", resourceCulture);
										}
									}

					
										public static string EXPENSE_REPORT_EXPENSES {
										get {
											return ResourceManager.GetString("EXPENSE_REPORT_EXPENSES", resourceCulture);
										}
									}

					
										public static string EXPENSE_REPORT_EXPENSES_COUNT {
										get {
											return ResourceManager.GetString("EXPENSE_REPORT_EXPENSES_COUNT", resourceCulture);
										}
									}

					
										public static string EXPENSE_REPORT_FILE_EXTENSION {
										get {
											return ResourceManager.GetString("EXPENSE_REPORT_FILE_EXTENSION", resourceCulture);
										}
									}

					
										public static string EXPENSE_REPORT_ID {
										get {
											return ResourceManager.GetString("EXPENSE_REPORT_ID", resourceCulture);
										}
									}

					
										public static string EXPENSE_REPORT_INCOMPLETE_COUNT {
										get {
											return ResourceManager.GetString("EXPENSE_REPORT_INCOMPLETE_COUNT", resourceCulture);
										}
									}

					
										public static string EXPENSE_REPORT_INCOMPLETE_COUNT_S {
										get {
											return ResourceManager.GetString("EXPENSE_REPORT_INCOMPLETE_COUNT_S", resourceCulture);
										}
									}

					
										public static string EXPENSE_REPORT_MASS_DELETE_MESSAGE {
										get {
											return ResourceManager.GetString("EXPENSE_REPORT_MASS_DELETE_MESSAGE", resourceCulture);
										}
									}

					
										public static string EXPENSE_REPORT_MILEAGE_ALERTS {
										get {
											return ResourceManager.GetString("EXPENSE_REPORT_MILEAGE_ALERTS", resourceCulture);
										}
									}

					
										public static string EXPENSE_REPORT_NAME {
										get {
											return ResourceManager.GetString("EXPENSE_REPORT_NAME", resourceCulture);
										}
									}

					
										public static string EXPENSE_REPORT_NO_EXPENSES {
										get {
											return ResourceManager.GetString("EXPENSE_REPORT_NO_EXPENSES", resourceCulture);
										}
									}

					
										public static string EXPENSE_REPORT_NO_REPORT_TYPE {
										get {
											return ResourceManager.GetString("EXPENSE_REPORT_NO_REPORT_TYPE", resourceCulture);
										}
									}

					
										public static string EXPENSE_REPORT_NO_REPORT_TYPE_V2 {
										get {
											return ResourceManager.GetString("EXPENSE_REPORT_NO_REPORT_TYPE_V2", resourceCulture);
										}
									}

					
										public static string EXPENSE_REPORT_PER_DIEM_MEALS {
										get {
											return ResourceManager.GetString("EXPENSE_REPORT_PER_DIEM_MEALS", resourceCulture);
										}
									}

					
										public static string EXPENSE_REPORT_PLAFOND_RAISED {
										get {
											return ResourceManager.GetString("EXPENSE_REPORT_PLAFOND_RAISED", resourceCulture);
										}
									}

					
										public static string EXPENSE_REPORT_PROBATING_NOT_DONE {
										get {
											return ResourceManager.GetString("EXPENSE_REPORT_PROBATING_NOT_DONE", resourceCulture);
										}
									}

					
										public static string EXPENSE_REPORT_PROBATING_NOT_DONE_ACCOUNTING {
										get {
											return ResourceManager.GetString("EXPENSE_REPORT_PROBATING_NOT_DONE_ACCOUNTING", resourceCulture);
										}
									}

					
										public static string EXPENSE_REPORT_PROBATING_NOT_DONE_VALIDATE {
										get {
											return ResourceManager.GetString("EXPENSE_REPORT_PROBATING_NOT_DONE_VALIDATE", resourceCulture);
										}
									}

					
										public static string EXPENSE_REPORT_PROFIL_TIP {
										get {
											return ResourceManager.GetString("EXPENSE_REPORT_PROFIL_TIP", resourceCulture);
										}
									}

					
										public static string EXPENSE_REPORT_PROFIL_TIP_V2 {
										get {
											return ResourceManager.GetString("EXPENSE_REPORT_PROFIL_TIP_V2", resourceCulture);
										}
									}

					
										public static string EXPENSE_REPORT_REBILLABLES {
										get {
											return ResourceManager.GetString("EXPENSE_REPORT_REBILLABLES", resourceCulture);
										}
									}

					
										public static string EXPENSE_REPORT_RECALLED {
										get {
											return ResourceManager.GetString("EXPENSE_REPORT_RECALLED", resourceCulture);
										}
									}

					
										public static string EXPENSE_REPORT_REJECTED {
										get {
											return ResourceManager.GetString("EXPENSE_REPORT_REJECTED", resourceCulture);
										}
									}

					
										public static string EXPENSE_REPORT_REJECTED_NO_EXPENSE {
										get {
											return ResourceManager.GetString("EXPENSE_REPORT_REJECTED_NO_EXPENSE", resourceCulture);
										}
									}

					
										public static string EXPENSE_REPORT_REPORT_MASTER_TYPE_ERROR {
										get {
											return ResourceManager.GetString("EXPENSE_REPORT_REPORT_MASTER_TYPE_ERROR", resourceCulture);
										}
									}

					
										public static string EXPENSE_REPORT_SAVED {
										get {
											return ResourceManager.GetString("EXPENSE_REPORT_SAVED", resourceCulture);
										}
									}

					
										public static string EXPENSE_REPORT_SEARCH_PATTERN_HINT {
										get {
											return ResourceManager.GetString("EXPENSE_REPORT_SEARCH_PATTERN_HINT", resourceCulture);
										}
									}

					
										public static string EXPENSE_REPORT_STATUS {
										get {
											return ResourceManager.GetString("EXPENSE_REPORT_STATUS", resourceCulture);
										}
									}

					
										public static string EXPENSE_REPORT_SUBMIT_MESSAGE {
										get {
											return ResourceManager.GetString("EXPENSE_REPORT_SUBMIT_MESSAGE", resourceCulture);
										}
									}

					
										public static string EXPENSE_REPORT_TYPE {
										get {
											return ResourceManager.GetString("EXPENSE_REPORT_TYPE", resourceCulture);
										}
									}

					
										public static string EXPENSE_REPORT_TYPE_CAPTION {
										get {
											return ResourceManager.GetString("EXPENSE_REPORT_TYPE_CAPTION", resourceCulture);
										}
									}

					
										public static string EXPENSE_REPORT_TYPE_CHANGE_DIALOG_MESSAGE {
										get {
											return ResourceManager.GetString("EXPENSE_REPORT_TYPE_CHANGE_DIALOG_MESSAGE", resourceCulture);
										}
									}

					
										public static string EXPENSE_REPORT_TYPE_CHANGE_DIALOG_MESSAGE_V2 {
										get {
											return ResourceManager.GetString("EXPENSE_REPORT_TYPE_CHANGE_DIALOG_MESSAGE_V2", resourceCulture);
										}
									}

					
										public static string EXPENSE_REPORT_TYPE_CHANGE_DIALOG_TITLE {
										get {
											return ResourceManager.GetString("EXPENSE_REPORT_TYPE_CHANGE_DIALOG_TITLE", resourceCulture);
										}
									}

					
										public static string EXPENSE_REPORT_TYPE_CHANGE_DIALOG_TITLE_V2 {
										get {
											return ResourceManager.GetString("EXPENSE_REPORT_TYPE_CHANGE_DIALOG_TITLE_V2", resourceCulture);
										}
									}

					
										public static string EXPENSE_REPORT_TYPE_COMPANIES {
										get {
											return ResourceManager.GetString("EXPENSE_REPORT_TYPE_COMPANIES", resourceCulture);
										}
									}

					
										public static string EXPENSE_REPORT_TYPE_DEFAULT_FORMAT_NAME {
										get {
											return ResourceManager.GetString("EXPENSE_REPORT_TYPE_DEFAULT_FORMAT_NAME", resourceCulture);
										}
									}

					
										public static string EXPENSE_REPORT_TYPE_DEFAULT_FORMAT_NAME_AVAILABLE_VARIABLE {
										get {
											return ResourceManager.GetString("EXPENSE_REPORT_TYPE_DEFAULT_FORMAT_NAME_AVAILABLE_VARIABLE", resourceCulture);
										}
									}

					
										public static string EXPENSE_REPORT_TYPE_DEFAULT_FORMAT_NAME_EXAMPLE {
										get {
											return ResourceManager.GetString("EXPENSE_REPORT_TYPE_DEFAULT_FORMAT_NAME_EXAMPLE", resourceCulture);
										}
									}

					
										public static string EXPENSE_REPORT_TYPE_DEFAULT_FORMAT_NAME_INFO {
										get {
											return ResourceManager.GetString("EXPENSE_REPORT_TYPE_DEFAULT_FORMAT_NAME_INFO", resourceCulture);
										}
									}

					
										public static string EXPENSE_REPORT_TYPE_DEFAULT_FORMAT_NAME_INFO_2 {
										get {
											return ResourceManager.GetString("EXPENSE_REPORT_TYPE_DEFAULT_FORMAT_NAME_INFO_2", resourceCulture);
										}
									}

					
										public static string EXPENSE_REPORT_TYPE_DEFAULT_FORMAT_NAME_INFO_DAY {
										get {
											return ResourceManager.GetString("EXPENSE_REPORT_TYPE_DEFAULT_FORMAT_NAME_INFO_DAY", resourceCulture);
										}
									}

					
										public static string EXPENSE_REPORT_TYPE_DEFAULT_FORMAT_NAME_INFO_EMPLOYEE_NUMBER {
										get {
											return ResourceManager.GetString("EXPENSE_REPORT_TYPE_DEFAULT_FORMAT_NAME_INFO_EMPLOYEE_NUMBER", resourceCulture);
										}
									}

					
										public static string EXPENSE_REPORT_TYPE_DEFAULT_FORMAT_NAME_INFO_MONTH {
										get {
											return ResourceManager.GetString("EXPENSE_REPORT_TYPE_DEFAULT_FORMAT_NAME_INFO_MONTH", resourceCulture);
										}
									}

					
										public static string EXPENSE_REPORT_TYPE_DEFAULT_FORMAT_NAME_INFO_MONTH_LESS_1 {
										get {
											return ResourceManager.GetString("EXPENSE_REPORT_TYPE_DEFAULT_FORMAT_NAME_INFO_MONTH_LESS_1", resourceCulture);
										}
									}

					
										public static string EXPENSE_REPORT_TYPE_DEFAULT_FORMAT_NAME_INFO_MONTH_PLUS_1 {
										get {
											return ResourceManager.GetString("EXPENSE_REPORT_TYPE_DEFAULT_FORMAT_NAME_INFO_MONTH_PLUS_1", resourceCulture);
										}
									}

					
										public static string EXPENSE_REPORT_TYPE_DEFAULT_FORMAT_NAME_INFO_MONTHNUMBER {
										get {
											return ResourceManager.GetString("EXPENSE_REPORT_TYPE_DEFAULT_FORMAT_NAME_INFO_MONTHNUMBER", resourceCulture);
										}
									}

					
										public static string EXPENSE_REPORT_TYPE_DEFAULT_FORMAT_NAME_INFO_MONTHNUMBER_PLUS_1 {
										get {
											return ResourceManager.GetString("EXPENSE_REPORT_TYPE_DEFAULT_FORMAT_NAME_INFO_MONTHNUMBER_PLUS_1", resourceCulture);
										}
									}

					
										public static string EXPENSE_REPORT_TYPE_DEFAULT_FORMAT_NAME_INFO_WEEKNUMBER {
										get {
											return ResourceManager.GetString("EXPENSE_REPORT_TYPE_DEFAULT_FORMAT_NAME_INFO_WEEKNUMBER", resourceCulture);
										}
									}

					
										public static string EXPENSE_REPORT_TYPE_DEFAULT_FORMAT_NAME_INFO_YEAR {
										get {
											return ResourceManager.GetString("EXPENSE_REPORT_TYPE_DEFAULT_FORMAT_NAME_INFO_YEAR", resourceCulture);
										}
									}

					
										public static string EXPENSE_REPORT_TYPE_DEFAULT_FORMAT_NAME_INFO_YEARSHORT {
										get {
											return ResourceManager.GetString("EXPENSE_REPORT_TYPE_DEFAULT_FORMAT_NAME_INFO_YEARSHORT", resourceCulture);
										}
									}

					
										public static string EXPENSE_REPORT_TYPE_DEFAULT_FORMAT_NAME_VARIABLES {
										get {
											return ResourceManager.GetString("EXPENSE_REPORT_TYPE_DEFAULT_FORMAT_NAME_VARIABLES", resourceCulture);
										}
									}

					
										public static string EXPENSE_REPORT_TYPE_DEFAULT_MAX_AGE_ALERT_TEXT {
										get {
											return ResourceManager.GetString("EXPENSE_REPORT_TYPE_DEFAULT_MAX_AGE_ALERT_TEXT", resourceCulture);
										}
									}

					
										public static string EXPENSE_REPORT_TYPE_DEFAULT_MAX_AGE_BLOC_TEXT {
										get {
											return ResourceManager.GetString("EXPENSE_REPORT_TYPE_DEFAULT_MAX_AGE_BLOC_TEXT", resourceCulture);
										}
									}

					
										public static string EXPENSE_REPORT_TYPE_DEFAULT_MAX_AMOUNT_ALERT_TEXT {
										get {
											return ResourceManager.GetString("EXPENSE_REPORT_TYPE_DEFAULT_MAX_AMOUNT_ALERT_TEXT", resourceCulture);
										}
									}

					
										public static string EXPENSE_REPORT_TYPE_DEFAULT_MAX_AMOUNT_BLOC_TEXT {
										get {
											return ResourceManager.GetString("EXPENSE_REPORT_TYPE_DEFAULT_MAX_AMOUNT_BLOC_TEXT", resourceCulture);
										}
									}

					
										public static string EXPENSE_REPORT_TYPE_DELETE_LAST {
										get {
											return ResourceManager.GetString("EXPENSE_REPORT_TYPE_DELETE_LAST", resourceCulture);
										}
									}

					
										public static string EXPENSE_REPORT_TYPE_DELETE_LAST_V2 {
										get {
											return ResourceManager.GetString("EXPENSE_REPORT_TYPE_DELETE_LAST_V2", resourceCulture);
										}
									}

					
										public static string EXPENSE_REPORT_TYPE_DELETE_MESSAGE {
										get {
											return ResourceManager.GetString("EXPENSE_REPORT_TYPE_DELETE_MESSAGE", resourceCulture);
										}
									}

					
										public static string EXPENSE_REPORT_TYPE_DELETE_MESSAGE_V2 {
										get {
											return ResourceManager.GetString("EXPENSE_REPORT_TYPE_DELETE_MESSAGE_V2", resourceCulture);
										}
									}

					
										public static string EXPENSE_REPORT_TYPE_DELETE_MODAL_COMPANY_ALIAS_MESSAGE {
										get {
											return ResourceManager.GetString("EXPENSE_REPORT_TYPE_DELETE_MODAL_COMPANY_ALIAS_MESSAGE", resourceCulture);
										}
									}

					
										public static string EXPENSE_REPORT_TYPE_DELETE_MODAL_MESSAGE {
										get {
											return ResourceManager.GetString("EXPENSE_REPORT_TYPE_DELETE_MODAL_MESSAGE", resourceCulture);
										}
									}

					
										public static string EXPENSE_REPORT_TYPE_DELETE_PROFILE_ERROR {
										get {
											return ResourceManager.GetString("EXPENSE_REPORT_TYPE_DELETE_PROFILE_ERROR", resourceCulture);
										}
									}

					
										public static string EXPENSE_REPORT_TYPE_DELETE_PROFILE_ERROR_SUPPLIER_INVOICES {
										get {
											return ResourceManager.GetString("EXPENSE_REPORT_TYPE_DELETE_PROFILE_ERROR_SUPPLIER_INVOICES", resourceCulture);
										}
									}

					
										public static string EXPENSE_REPORT_TYPE_DELETE_PROFILE_MESSAGE {
										get {
											return ResourceManager.GetString("EXPENSE_REPORT_TYPE_DELETE_PROFILE_MESSAGE", resourceCulture);
										}
									}

					
										public static string EXPENSE_REPORT_TYPE_DELETE_PROFILE_MESSAGE_V2 {
										get {
											return ResourceManager.GetString("EXPENSE_REPORT_TYPE_DELETE_PROFILE_MESSAGE_V2", resourceCulture);
										}
									}

					
										public static string EXPENSE_REPORT_TYPE_DUPLICATE_MESSAGE {
										get {
											return ResourceManager.GetString("EXPENSE_REPORT_TYPE_DUPLICATE_MESSAGE", resourceCulture);
										}
									}

					
										public static string EXPENSE_REPORT_TYPE_DUPLICATE_MESSAGE_V2 {
										get {
											return ResourceManager.GetString("EXPENSE_REPORT_TYPE_DUPLICATE_MESSAGE_V2", resourceCulture);
										}
									}

					
										public static string EXPENSE_REPORT_TYPE_EXPORT_EXCEL {
										get {
											return ResourceManager.GetString("EXPENSE_REPORT_TYPE_EXPORT_EXCEL", resourceCulture);
										}
									}

					
										public static string EXPENSE_REPORT_TYPE_GRANTINGS_TIPS1 {
										get {
											return ResourceManager.GetString("EXPENSE_REPORT_TYPE_GRANTINGS_TIPS1", resourceCulture);
										}
									}

					
										public static string EXPENSE_REPORT_TYPE_GRANTINGS_TIPS1_V2 {
										get {
											return ResourceManager.GetString("EXPENSE_REPORT_TYPE_GRANTINGS_TIPS1_V2", resourceCulture);
										}
									}

					
										public static string EXPENSE_REPORT_TYPE_GRANTINGS_TIPS2 {
										get {
											return ResourceManager.GetString("EXPENSE_REPORT_TYPE_GRANTINGS_TIPS2", resourceCulture);
										}
									}

					
										public static string EXPENSE_REPORT_TYPE_HINT {
										get {
											return ResourceManager.GetString("EXPENSE_REPORT_TYPE_HINT", resourceCulture);
										}
									}

					
										public static string EXPENSE_REPORT_TYPE_HINT_EXPENSE_IMPORT {
										get {
											return ResourceManager.GetString("EXPENSE_REPORT_TYPE_HINT_EXPENSE_IMPORT", resourceCulture);
										}
									}

					
										public static string EXPENSE_REPORT_TYPE_HINT_TRAVEL_PERK {
										get {
											return ResourceManager.GetString("EXPENSE_REPORT_TYPE_HINT_TRAVEL_PERK", resourceCulture);
										}
									}

					
										public static string EXPENSE_REPORT_TYPE_IMPUTATION_COMPANY {
										get {
											return ResourceManager.GetString("EXPENSE_REPORT_TYPE_IMPUTATION_COMPANY", resourceCulture);
										}
									}

					
										public static string EXPENSE_REPORT_TYPE_LIMIT_AMOUNT_ACTION {
										get {
											return ResourceManager.GetString("EXPENSE_REPORT_TYPE_LIMIT_AMOUNT_ACTION", resourceCulture);
										}
									}

					
										public static string EXPENSE_REPORT_TYPE_LIMIT_MAX_AGE {
										get {
											return ResourceManager.GetString("EXPENSE_REPORT_TYPE_LIMIT_MAX_AGE", resourceCulture);
										}
									}

					
										public static string EXPENSE_REPORT_TYPE_LIMIT_MAX_AMOUNT {
										get {
											return ResourceManager.GetString("EXPENSE_REPORT_TYPE_LIMIT_MAX_AMOUNT", resourceCulture);
										}
									}

					
										public static string EXPENSE_REPORT_TYPE_LINK_TO_MISSION_ORDER {
										get {
											return ResourceManager.GetString("EXPENSE_REPORT_TYPE_LINK_TO_MISSION_ORDER", resourceCulture);
										}
									}

					
										public static string EXPENSE_REPORT_TYPE_MASTER_TYPE_SELECTION {
										get {
											return ResourceManager.GetString("EXPENSE_REPORT_TYPE_MASTER_TYPE_SELECTION", resourceCulture);
										}
									}

					
										public static string EXPENSE_REPORT_TYPE_MAX_AGE {
										get {
											return ResourceManager.GetString("EXPENSE_REPORT_TYPE_MAX_AGE", resourceCulture);
										}
									}

					
										public static string EXPENSE_REPORT_TYPE_MAX_AGE_ACTION {
										get {
											return ResourceManager.GetString("EXPENSE_REPORT_TYPE_MAX_AGE_ACTION", resourceCulture);
										}
									}

					
										public static string EXPENSE_REPORT_TYPE_MISSION_ORDER_VALIDITY_PERIOD {
										get {
											return ResourceManager.GetString("EXPENSE_REPORT_TYPE_MISSION_ORDER_VALIDITY_PERIOD", resourceCulture);
										}
									}

					
										public static string EXPENSE_REPORT_TYPE_MISSION_ORDER_VALIDITY_PERIOD_INFO {
										get {
											return ResourceManager.GetString("EXPENSE_REPORT_TYPE_MISSION_ORDER_VALIDITY_PERIOD_INFO", resourceCulture);
										}
									}

					
										public static string EXPENSE_REPORT_TYPE_NEW {
										get {
											return ResourceManager.GetString("EXPENSE_REPORT_TYPE_NEW", resourceCulture);
										}
									}

					
										public static string EXPENSE_REPORT_TYPE_NEW_MESSAGE {
										get {
											return ResourceManager.GetString("EXPENSE_REPORT_TYPE_NEW_MESSAGE", resourceCulture);
										}
									}

					
										public static string EXPENSE_REPORT_TYPE_NEW_MESSAGE_V2 {
										get {
											return ResourceManager.GetString("EXPENSE_REPORT_TYPE_NEW_MESSAGE_V2", resourceCulture);
										}
									}

					
										public static string EXPENSE_REPORT_TYPE_NEW_V2 {
										get {
											return ResourceManager.GetString("EXPENSE_REPORT_TYPE_NEW_V2", resourceCulture);
										}
									}

					
										public static string EXPENSE_REPORT_TYPE_PAYMENT_METHOD_STATUS {
										get {
											return ResourceManager.GetString("EXPENSE_REPORT_TYPE_PAYMENT_METHOD_STATUS", resourceCulture);
										}
									}

					
										public static string EXPENSE_REPORT_TYPE_PAYMENT_METHOD_STATUS_BY_USER {
										get {
											return ResourceManager.GetString("EXPENSE_REPORT_TYPE_PAYMENT_METHOD_STATUS_BY_USER", resourceCulture);
										}
									}

					
										public static string EXPENSE_REPORT_TYPE_PAYMENT_METHOD_STATUS_NONE {
										get {
											return ResourceManager.GetString("EXPENSE_REPORT_TYPE_PAYMENT_METHOD_STATUS_NONE", resourceCulture);
										}
									}
    }
}
