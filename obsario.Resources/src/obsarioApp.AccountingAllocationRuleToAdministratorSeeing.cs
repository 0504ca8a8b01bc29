/*
 * Publishes a set of text entries as static, read-only string properties on obsarioApp, one
 * property per key, covering accounting allocation rules, accounting exports and payments,
 * activation of connectors, cards and reverse charge, adding items, and administrator visibility.
 * Every getter works the same way: it passes its own key literal and the shared resourceCulture
 * value to ResourceManager.GetString and returns that result unchanged. No getter stores its
 * result, so each read repeats the lookup and reflects whatever resourceCulture holds at that
 * moment. The properties share no state other than ResourceManager and resourceCulture, and they
 * do not depend on each other or on the order in which they are read.
 */
namespace obsario.Resources {
    public partial class obsarioApp {

        /// <summary>
        /// All the properties below follow this pattern, and each is a static get-only accessor.
        /// For example, reading ACCOUNTING_ALLOCATION_RULE_EXCLUSION calls
        /// GetString("ACCOUNTING_ALLOCATION_RULE_EXCLUSION", resourceCulture) and hands back
        /// exactly what that call returns. Because the value is not cached, two reads separated by
        /// a change to resourceCulture can return text for two different cultures.
        /// </summary>
        public static string ACCOUNTING_ALLOCATION_RULE_EXCLUSION {
            get {
                // The string literal, not the property name, selects the entry. Renaming the
                // property leaves the lookup unchanged, but editing the literal points it at a
                // different key, and the resource data must then contain that key.
                return ResourceManager.GetString("ACCOUNTING_ALLOCATION_RULE_EXCLUSION", resourceCulture);
            }
        }
        
        /// <summary>
        /// The _INFO key is its own entry, separate from ACCOUNTING_ALLOCATION_RULE_EXCLUSION.
        /// Reading one never reads or depends on the other.
        /// </summary>
        public static string ACCOUNTING_ALLOCATION_RULE_EXCLUSION_INFO {
            get {
                return ResourceManager.GetString("ACCOUNTING_ALLOCATION_RULE_EXCLUSION_INFO", resourceCulture);
            }
        }
        
        public static string ACCOUNTING_ALLOCATION_RULE_EXPENSE_ACCOUNT {
            get {
                return ResourceManager.GetString("ACCOUNTING_ALLOCATION_RULE_EXPENSE_ACCOUNT", resourceCulture);
            }
        }
        
        /// <summary>
        /// Two separate keys follow: ACCOUNTING_ALLOCATION_RULE_EXPENSE_CATEGORIES and
        /// ACCOUNTING_ALLOCATION_RULE_EXPENSE_CATEGORIES_1. Each property looks up only its own
        /// exact spelling, so callers that need one of the two texts must pick the matching
        /// property.
        /// </summary>
        public static string ACCOUNTING_ALLOCATION_RULE_EXPENSE_CATEGORIES {
            get {
                return ResourceManager.GetString("ACCOUNTING_ALLOCATION_RULE_EXPENSE_CATEGORIES", resourceCulture);
            }
        }
        
        /// <summary>
        /// The _1 suffix is part of the key literal. The lookup is the plain key
        /// "ACCOUNTING_ALLOCATION_RULE_EXPENSE_CATEGORIES_1", and this accessor does no numbering
        /// or formatting.
        /// </summary>
        public static string ACCOUNTING_ALLOCATION_RULE_EXPENSE_CATEGORIES_1 {
            get {
                return ResourceManager.GetString("ACCOUNTING_ALLOCATION_RULE_EXPENSE_CATEGORIES_1", resourceCulture);
            }
        }
        
        public static string ACCOUNTING_ALLOCATION_RULE_NAME {
            get {
                return ResourceManager.GetString("ACCOUNTING_ALLOCATION_RULE_NAME", resourceCulture);
            }
        }
        
        public static string ACCOUNTING_ALLOCATION_RULE_NEW {
            get {
                return ResourceManager.GetString("ACCOUNTING_ALLOCATION_RULE_NEW", resourceCulture);
            }
        }
        
        public static string ACCOUNTING_ALLOCATION_RULE_OVERAGE_ACCOUNT {
            get {
                return ResourceManager.GetString("ACCOUNTING_ALLOCATION_RULE_OVERAGE_ACCOUNT", resourceCulture);
            }
        }
        
        /// <summary>
        /// The result is returned exactly as GetString produces it. If the stored text contains
        /// placeholders, any substitution has to happen in the calling code, because this getter
        /// applies no formatting.
        /// </summary>
        public static string ACCOUNTING_ALLOCATION_RULE_PERCENTAGE_VARIATION_WARNING {
            get {
                return ResourceManager.GetString("ACCOUNTING_ALLOCATION_RULE_PERCENTAGE_VARIATION_WARNING", resourceCulture);
            }
        }
        
        public static string ACCOUNTING_ALLOCATION_RULE_REPORT_TYPES {
            get {
                return ResourceManager.GetString("ACCOUNTING_ALLOCATION_RULE_REPORT_TYPES", resourceCulture);
            }
        }
        
        /// <summary>
        /// The key literal is used exactly as written, including every segment of
        /// REPORT_TYPES_DEVISE_ERROR, so the resource data must hold an entry under that same name.
        /// </summary>
        public static string ACCOUNTING_ALLOCATION_RULE_REPORT_TYPES_DEVISE_ERROR {
            get {
                return ResourceManager.GetString("ACCOUNTING_ALLOCATION_RULE_REPORT_TYPES_DEVISE_ERROR", resourceCulture);
            }
        }
        
        public static string ACCOUNTING_ALLOCATION_RULE_WARNING {
            get {
                return ResourceManager.GetString("ACCOUNTING_ALLOCATION_RULE_WARNING", resourceCulture);
            }
        }
        
        public static string ACCOUNTING_ALLOCATION_RULES {
            get {
                return ResourceManager.GetString("ACCOUNTING_ALLOCATION_RULES", resourceCulture);
            }
        }
        
        /// <summary>
        /// This getter and the _HINT getter below are independent lookups against two distinct
        /// keys. Showing both texts takes two property reads, each doing its own GetString call.
        /// </summary>
        public static string ACCOUNTING_ALLOCATION_SPLIT_EXPENSES_ON_INTERNAL_GUESTS {
            get {
                return ResourceManager.GetString("ACCOUNTING_ALLOCATION_SPLIT_EXPENSES_ON_INTERNAL_GUESTS", resourceCulture);
            }
        }
        
        public static string ACCOUNTING_ALLOCATION_SPLIT_EXPENSES_ON_INTERNAL_GUESTS_HINT {
            get {
                return ResourceManager.GetString("ACCOUNTING_ALLOCATION_SPLIT_EXPENSES_ON_INTERNAL_GUESTS_HINT", resourceCulture);
            }
        }
        
        public static string ACCOUNTING_ALLOCATION_VARIATION {
            get {
                return ResourceManager.GetString("ACCOUNTING_ALLOCATION_VARIATION", resourceCulture);
            }
        }
        
        public static string ACCOUNTING_ALLOCATION_VARIATION_RULE_MODAL {
            get {
                return ResourceManager.GetString("ACCOUNTING_ALLOCATION_VARIATION_RULE_MODAL", resourceCulture);
            }
        }
        
        /// <summary>
        /// The key is passed to GetString without changes, so the lookup depends only on this
        /// literal and the current resourceCulture.
        /// </summary>
        public static string ACCOUNTING_ALLOCATION_VARY_AMOUNTS_BY_AXE {
            get {
                return ResourceManager.GetString("ACCOUNTING_ALLOCATION_VARY_AMOUNTS_BY_AXE", resourceCulture);
            }
        }
        
        /// <summary>
        /// The asset account help is split over three keys: _PART1, _PART2 and _PART3. Each
        /// property returns only its own part. Joining them, and choosing the order and separators,
        /// is left to the caller.
        /// </summary>
        public static string ACCOUNTING_ASSET_ACCOUNT_HELP_PART1 {
            get {
                return ResourceManager.GetString("ACCOUNTING_ASSET_ACCOUNT_HELP_PART1", resourceCulture);
            }
        }
        
        public static string ACCOUNTING_ASSET_ACCOUNT_HELP_PART2 {
            get {
                return ResourceManager.GetString("ACCOUNTING_ASSET_ACCOUNT_HELP_PART2", resourceCulture);
            }
        }
        
        /// <summary>
        /// This is the third of the three help parts. It is looked up on its own, so a missing or
        /// changed PART3 entry does not affect the results of PART1 or PART2.
        /// </summary>
        public static string ACCOUNTING_ASSET_ACCOUNT_HELP_PART3 {
            get {
                return ResourceManager.GetString("ACCOUNTING_ASSET_ACCOUNT_HELP_PART3", resourceCulture);
            }
        }
        
        /// <summary>
        /// The key name is used exactly as spelled. Any entry in the resource data must use this
        /// same spelling to be found.
        /// </summary>
        public static string ACCOUNTING_AUXILIAIRE {
            get {
                return ResourceManager.GetString("ACCOUNTING_AUXILIAIRE", resourceCulture);
            }
        }
        
        public static string ACCOUNTING_BANK {
            get {
                return ResourceManager.GetString("ACCOUNTING_BANK", resourceCulture);
            }
        }
        
        /// <summary>
        /// This getter and ACCOUNTING_RUNNING_MESSAGE further down use different keys, so they
        /// return separately stored texts.
        /// </summary>
        public static string ACCOUNTING_CHECK_RUNNING_MESSAGE {
            get {
                return ResourceManager.GetString("ACCOUNTING_CHECK_RUNNING_MESSAGE", resourceCulture);
            }
        }
        
        public static string ACCOUNTING_COMPLETE {
            get {
                return ResourceManager.GetString("ACCOUNTING_COMPLETE", resourceCulture);
            }
        }
        
        /// <summary>
        /// ACCOUNTING_COMPLETE and ACCOUNTING_COMPLETE_ALERT are two separate keys. Reading this
        /// property performs its own lookup and does not reuse the result of the previous one.
        /// </summary>
        public static string ACCOUNTING_COMPLETE_ALERT {
            get {
                return ResourceManager.GetString("ACCOUNTING_COMPLETE_ALERT", resourceCulture);
            }
        }
        
        /// <summary>
        /// Four connector status properties follow in alphabetical order: FAILURE, NEW_ATTEMPT,
        /// PENDING and SUCCESS. Each is a separate lookup, and none of these getters chooses
        /// between statuses, so that choice belongs to the caller.
        /// </summary>
        public static string ACCOUNTING_CONNECTOR_FAILURE {
            get {
                return ResourceManager.GetString("ACCOUNTING_CONNECTOR_FAILURE", resourceCulture);
            }
        }
        
        public static string ACCOUNTING_CONNECTOR_NEW_ATTEMPT {
            get {
                return ResourceManager.GetString("ACCOUNTING_CONNECTOR_NEW_ATTEMPT", resourceCulture);
            }
        }
        
        public static string ACCOUNTING_CONNECTOR_PENDING {
            get {
                return ResourceManager.GetString("ACCOUNTING_CONNECTOR_PENDING", resourceCulture);
            }
        }
        
        public static string ACCOUNTING_CONNECTOR_SUCCESS {
            get {
                return ResourceManager.GetString("ACCOUNTING_CONNECTOR_SUCCESS", resourceCulture);
            }
        }
        
        /// <summary>
        /// Any count shown next to this text is not computed here. The getter only returns the
        /// stored string for ACCOUNTING_COUNT_ELEMENTS.
        /// </summary>
        public static string ACCOUNTING_COUNT_ELEMENTS {
            get {
                return ResourceManager.GetString("ACCOUNTING_COUNT_ELEMENTS", resourceCulture);
            }
        }
        
        /// <summary>
        /// ACCOUNTING_CREDIT and ACCOUNTING_DEBIT are looked up separately. Since neither is
        /// cached, each read repeats the GetString call.
        /// </summary>
        public static string ACCOUNTING_CREDIT {
            get {
                return ResourceManager.GetString("ACCOUNTING_CREDIT", resourceCulture);
            }
        }
        
        public static string ACCOUNTING_DATE_FILTER {
            get {
                return ResourceManager.GetString("ACCOUNTING_DATE_FILTER", resourceCulture);
            }
        }
        
        /// <summary>
        /// The _HINT suffix names its own key. This getter shares nothing with the
        /// ACCOUNTING_DATE_FILTER getter above it.
        /// </summary>
        public static string ACCOUNTING_DATE_NO_HISTORY_HINT {
            get {
                return ResourceManager.GetString("ACCOUNTING_DATE_NO_HISTORY_HINT", resourceCulture);
            }
        }
        
        public static string ACCOUNTING_DEBIT {
            get {
                return ResourceManager.GetString("ACCOUNTING_DEBIT", resourceCulture);
            }
        }
        
        public static string ACCOUNTING_DELETE {
            get {
                return ResourceManager.GetString("ACCOUNTING_DELETE", resourceCulture);
            }
        }
        
        /// <summary>
        /// The delete message exists as one whole entry and also as three line keys, LINE1 to
        /// LINE3. These are four independent lookups, and no getter here combines the lines or
        /// derives one from another.
        /// </summary>
        public static string ACCOUNTING_DELETE_MESSAGE {
            get {
                return ResourceManager.GetString("ACCOUNTING_DELETE_MESSAGE", resourceCulture);
            }
        }
        
        public static string ACCOUNTING_DELETE_MESSAGE_LINE1 {
            get {
                return ResourceManager.GetString("ACCOUNTING_DELETE_MESSAGE_LINE1", resourceCulture);
            }
        }
        
        public static string ACCOUNTING_DELETE_MESSAGE_LINE2 {
            get {
                return ResourceManager.GetString("ACCOUNTING_DELETE_MESSAGE_LINE2", resourceCulture);
            }
        }
        
        /// <summary>
        /// This is the last of the three line keys. Reading it does not trigger lookups for LINE1
        /// or LINE2.
        /// </summary>
        public static string ACCOUNTING_DELETE_MESSAGE_LINE3 {
            get {
                return ResourceManager.GetString("ACCOUNTING_DELETE_MESSAGE_LINE3", resourceCulture);
            }
        }
        
        public static string ACCOUNTING_DELETE_SUCCESS {
            get {
                return ResourceManager.GetString("ACCOUNTING_DELETE_SUCCESS", resourceCulture);
            }
        }
        
        /// <summary>
        /// The getter returns only the stored text for this key. Any date shown alongside it has to
        /// be supplied by the caller.
        /// </summary>
        public static string ACCOUNTING_DELETED_AT {
            get {
                return ResourceManager.GetString("ACCOUNTING_DELETED_AT", resourceCulture);
            }
        }
        
        public static string ACCOUNTING_DONE_BY {
            get {
                return ResourceManager.GetString("ACCOUNTING_DONE_BY", resourceCulture);
            }
        }
        
        public static string ACCOUNTING_DOWNLOAD_FILE {
            get {
                return ResourceManager.GetString("ACCOUNTING_DOWNLOAD_FILE", resourceCulture);
            }
        }
        
        /// <summary>
        /// ACCOUNTING_ENTRIES, ACCOUNTING_ENTRIES_PAYMENT and ACCOUNTING_ENTRIES_RECORDS are three
        /// distinct keys. Each property returns only the entry that matches its own literal.
        /// </summary>
        public static string ACCOUNTING_ENTRIES {
            get {
                return ResourceManager.GetString("ACCOUNTING_ENTRIES", resourceCulture);
            }
        }
        
        public static string ACCOUNTING_ENTRIES_PAYMENT {
            get {
                return ResourceManager.GetString("ACCOUNTING_ENTRIES_PAYMENT", resourceCulture);
            }
        }
        
        public static string ACCOUNTING_ENTRIES_RECORDS {
            get {
                return ResourceManager.GetString("ACCOUNTING_ENTRIES_RECORDS", resourceCulture);
            }
        }
        
        public static string ACCOUNTING_EXPORT_FILE {
            get {
                return ResourceManager.GetString("ACCOUNTING_EXPORT_FILE", resourceCulture);
            }
        }
        
        /// <summary>
        /// The whole identifier is the key. GetString receives
        /// "ACCOUNTING_EXPORT_FILE_FORMAT_TYPE_NAME" and nothing is appended at run time.
        /// </summary>
        public static string ACCOUNTING_EXPORT_FILE_FORMAT_TYPE_NAME {
            get {
                return ResourceManager.GetString("ACCOUNTING_EXPORT_FILE_FORMAT_TYPE_NAME", resourceCulture);
            }
        }
        
        public static string ACCOUNTING_EXPORT_FILES_FOR_PAYMENT {
            get {
                return ResourceManager.GetString("ACCOUNTING_EXPORT_FILES_FOR_PAYMENT", resourceCulture);
            }
        }
        
        public static string ACCOUNTING_EXPORT_NEW_FILE {
            get {
                return ResourceManager.GetString("ACCOUNTING_EXPORT_NEW_FILE", resourceCulture);
            }
        }
        
        public static string ACCOUNTING_FAILED {
            get {
                return ResourceManager.GetString("ACCOUNTING_FAILED", resourceCulture);
            }
        }
        
        /// <summary>
        /// This is a separate key from ACCOUNTING_FAILED above. Reading it never falls back to the
        /// ACCOUNTING_FAILED text, because the getter asks only for its own key.
        /// </summary>
        public static string ACCOUNTING_FAILED_NO_COMPANY_ACCOUNTNUMBER {
            get {
                return ResourceManager.GetString("ACCOUNTING_FAILED_NO_COMPANY_ACCOUNTNUMBER", resourceCulture);
            }
        }
        
        public static string ACCOUNTING_FILE_NAME {
            get {
                return ResourceManager.GetString("ACCOUNTING_FILE_NAME", resourceCulture);
            }
        }
        
        /// <summary>
        /// The getter holds no numeric logic. It returns the stored text for
        /// ACCOUNTING_FILES_COUNT, and any count placed into that text is supplied by the caller.
        /// </summary>
        public static string ACCOUNTING_FILES_COUNT {
            get {
                return ResourceManager.GetString("ACCOUNTING_FILES_COUNT", resourceCulture);
            }
        }
        
        public static string ACCOUNTING_FILES_DOWNLOAD {
            get {
                return ResourceManager.GetString("ACCOUNTING_FILES_DOWNLOAD", resourceCulture);
            }
        }
        
        public static string ACCOUNTING_HISTORY_TIPS {
            get {
                return ResourceManager.GetString("ACCOUNTING_HISTORY_TIPS", resourceCulture);
            }
        }
        
        public static string ACCOUNTING_HOLDER {
            get {
                return ResourceManager.GetString("ACCOUNTING_HOLDER", resourceCulture);
            }
        }
        
        public static string ACCOUNTING_ID {
            get {
                return ResourceManager.GetString("ACCOUNTING_ID", resourceCulture);
            }
        }
        
        /// <summary>
        /// The lookup is static and takes no parameters, so it cannot vary with the invoice
        /// involved. It varies only with resourceCulture.
        /// </summary>
        public static string ACCOUNTING_INVOICE_DELETE_ERROR {
            get {
                return ResourceManager.GetString("ACCOUNTING_INVOICE_DELETE_ERROR", resourceCulture);
            }
        }
        
        public static string ACCOUNTING_INVOICES_COUNT {
            get {
                return ResourceManager.GetString("ACCOUNTING_INVOICES_COUNT", resourceCulture);
            }
        }
        
        public static string ACCOUNTING_INVOICES_TIPS {
            get {
                return ResourceManager.GetString("ACCOUNTING_INVOICES_TIPS", resourceCulture);
            }
        }
        
        public static string ACCOUNTING_LABEL {
            get {
                return ResourceManager.GetString("ACCOUNTING_LABEL", resourceCulture);
            }
        }
        
        public static string ACCOUNTING_MANY_BANKS_INFO {
            get {
                return ResourceManager.GetString("ACCOUNTING_MANY_BANKS_INFO", resourceCulture);
            }
        }
        
        /// <summary>
        /// ACCOUNTING_NO_FILES and ACCOUNTING_NO_REPORT_TO_PROCESS are independent keys, each
        /// returned by its own getter.
        /// </summary>
        public static string ACCOUNTING_NO_FILES {
            get {
                return ResourceManager.GetString("ACCOUNTING_NO_FILES", resourceCulture);
            }
        }
        
        public static string ACCOUNTING_NO_REPORT_TO_PROCESS {
            get {
                return ResourceManager.GetString("ACCOUNTING_NO_REPORT_TO_PROCESS", resourceCulture);
            }
        }
        
        /// <summary>
        /// This error text and the _HINT getter below are two separate entries, so a caller that
        /// shows both reads each property once.
        /// </summary>
        public static string ACCOUNTING_NOTRANSACTIONS_ERROR {
            get {
                return ResourceManager.GetString("ACCOUNTING_NOTRANSACTIONS_ERROR", resourceCulture);
            }
        }
        
        public static string ACCOUNTING_NOTRANSACTIONS_ERROR_HINT {
            get {
                return ResourceManager.GetString("ACCOUNTING_NOTRANSACTIONS_ERROR_HINT", resourceCulture);
            }
        }
        
        public static string ACCOUNTING_NUMBER {
            get {
                return ResourceManager.GetString("ACCOUNTING_NUMBER", resourceCulture);
            }
        }
        
        public static string ACCOUNTING_OK_SEE {
            get {
                return ResourceManager.GetString("ACCOUNTING_OK_SEE", resourceCulture);
            }
        }
        
        /// <summary>
        /// ACCOUNTING_OPEARTION_TRANSFER and ACCOUNTING_OPERATION_TRANSFER are two different
        /// literals and therefore two different lookups. Each returns only the entry stored under
        /// its own exact spelling.
        /// </summary>
        public static string ACCOUNTING_OPEARTION_TRANSFER {
            get {
                return ResourceManager.GetString("ACCOUNTING_OPEARTION_TRANSFER", resourceCulture);
            }
        }
        
        public static string ACCOUNTING_OPERATION {
            get {
                return ResourceManager.GetString("ACCOUNTING_OPERATION", resourceCulture);
            }
        }
        
        public static string ACCOUNTING_OPERATION_CARD {
            get {
                return ResourceManager.GetString("ACCOUNTING_OPERATION_CARD", resourceCulture);
            }
        }
        
        /// <summary>
        /// This literal differs from the one three properties above. Changing either spelling
        /// changes which entry that property finds.
        /// </summary>
        public static string ACCOUNTING_OPERATION_TRANSFER {
            get {
                return ResourceManager.GetString("ACCOUNTING_OPERATION_TRANSFER", resourceCulture);
            }
        }
        
        /// <summary>
        /// Three related keys start here, the base key plus _ALERT and _ALERT_SUPPLIER_INVOICES.
        /// Each getter asks only for its own literal, so none of them inherits text from the
        /// shorter key.
        /// </summary>
        public static string ACCOUNTING_PAIEMENT_PAID {
            get {
                return ResourceManager.GetString("ACCOUNTING_PAIEMENT_PAID", resourceCulture);
            }
        }
        
        public static string ACCOUNTING_PAIEMENT_PAID_ALERT {
            get {
                return ResourceManager.GetString("ACCOUNTING_PAIEMENT_PAID_ALERT", resourceCulture);
            }
        }
        
        public static string ACCOUNTING_PAIEMENT_PAID_ALERT_SUPPLIER_INVOICES {
            get {
                return ResourceManager.GetString("ACCOUNTING_PAIEMENT_PAID_ALERT_SUPPLIER_INVOICES", resourceCulture);
            }
        }
        
        /// <summary>
        /// ACCOUNTING_PAIEMENT_PAID_LIMITS_TIPS and ACCOUNTING_PAIEMENT_PAID_LIMITS_WARNING are
        /// looked up separately. Neither getter decides which of the two should be shown.
        /// </summary>
        public static string ACCOUNTING_PAIEMENT_PAID_LIMITS_TIPS {
            get {
                return ResourceManager.GetString("ACCOUNTING_PAIEMENT_PAID_LIMITS_TIPS", resourceCulture);
            }
        }
        
        public static string ACCOUNTING_PAIEMENT_PAID_LIMITS_WARNING {
            get {
                return ResourceManager.GetString("ACCOUNTING_PAIEMENT_PAID_LIMITS_WARNING", resourceCulture);
            }
        }
        
        /// <summary>
        /// The tips exist as LINE1, LINE2 and LINE2_MASTER. Selecting between LINE2 and
        /// LINE2_MASTER is not done here, since each getter returns its own key unconditionally.
        /// </summary>
        public static string ACCOUNTING_PAIEMENT_TIPS_LINE1 {
            get {
                return ResourceManager.GetString("ACCOUNTING_PAIEMENT_TIPS_LINE1", resourceCulture);
            }
        }
        
        public static string ACCOUNTING_PAIEMENT_TIPS_LINE2 {
            get {
                return ResourceManager.GetString("ACCOUNTING_PAIEMENT_TIPS_LINE2", resourceCulture);
            }
        }
        
        /// <summary>
        /// The _MASTER suffix is part of the key literal. This getter never reads the plain LINE2
        /// entry.
        /// </summary>
        public static string ACCOUNTING_PAIEMENT_TIPS_LINE2_MASTER {
            get {
                return ResourceManager.GetString("ACCOUNTING_PAIEMENT_TIPS_LINE2_MASTER", resourceCulture);
            }
        }
        
        public static string ACCOUNTING_PROCEED {
            get {
                return ResourceManager.GetString("ACCOUNTING_PROCEED", resourceCulture);
            }
        }
        
        /// <summary>
        /// Four reimbursable amount keys follow: the base key, _AFTER_ADVANCE, _BEFORE_ADVANCE and
        /// _CONSUMED. All four are plain text lookups, and no amount is calculated in this code.
        /// </summary>
        public static string ACCOUNTING_REIMBURSABLE_AMOUNT {
            get {
                return ResourceManager.GetString("ACCOUNTING_REIMBURSABLE_AMOUNT", resourceCulture);
            }
        }
        
        public static string ACCOUNTING_REIMBURSABLE_AMOUNT_AFTER_ADVANCE {
            get {
                return ResourceManager.GetString("ACCOUNTING_REIMBURSABLE_AMOUNT_AFTER_ADVANCE", resourceCulture);
            }
        }
        
        public static string ACCOUNTING_REIMBURSABLE_AMOUNT_BEFORE_ADVANCE {
            get {
                return ResourceManager.GetString("ACCOUNTING_REIMBURSABLE_AMOUNT_BEFORE_ADVANCE", resourceCulture);
            }
        }
        
        public static string ACCOUNTING_REIMBURSABLE_AMOUNT_CONSUMED {
            get {
                return ResourceManager.GetString("ACCOUNTING_REIMBURSABLE_AMOUNT_CONSUMED", resourceCulture);
            }
        }
        
        /// <summary>
        /// The key literal contains REPORTACCOUNTINGDATE written as one word. Entries saved with
        /// separators between the words would not match this lookup.
        /// </summary>
        public static string ACCOUNTING_REPORTACCOUNTINGDATE_HELP {
            get {
                return ResourceManager.GetString("ACCOUNTING_REPORTACCOUNTINGDATE_HELP", resourceCulture);
            }
        }
        
        public static string ACCOUNTING_REPORTS_COUNT {
            get {
                return ResourceManager.GetString("ACCOUNTING_REPORTS_COUNT", resourceCulture);
            }
        }
        
        public static string ACCOUNTING_REPORTS_TIPS {
            get {
                return ResourceManager.GetString("ACCOUNTING_REPORTS_TIPS", resourceCulture);
            }
        }
        
        /// <summary>
        /// This message is separate from ACCOUNTING_CHECK_RUNNING_MESSAGE above. Each key is looked
        /// up on its own.
        /// </summary>
        public static string ACCOUNTING_RUNNING_MESSAGE {
            get {
                return ResourceManager.GetString("ACCOUNTING_RUNNING_MESSAGE", resourceCulture);
            }
        }
        
        public static string ACCOUNTING_SEE_MANAGER {
            get {
                return ResourceManager.GetString("ACCOUNTING_SEE_MANAGER", resourceCulture);
            }
        }
        
        public static string ACCOUNTING_SERVICE {
            get {
                return ResourceManager.GetString("ACCOUNTING_SERVICE", resourceCulture);
            }
        }
        
        /// <summary>
        /// ACCOUNTING_SERVICE_INITIALS is its own key. The getter does not derive initials from the
        /// ACCOUNTING_SERVICE text.
        /// </summary>
        public static string ACCOUNTING_SERVICE_INITIALS {
            get {
                return ResourceManager.GetString("ACCOUNTING_SERVICE_INITIALS", resourceCulture);
            }
        }
        
        public static string ACCOUNTING_SUCCESS {
            get {
                return ResourceManager.GetString("ACCOUNTING_SUCCESS", resourceCulture);
            }
        }
        
        /// <summary>
        /// ACCOUNTING_SUCCESS and ACCOUNTING_SUCCESS_WITH_CONNECTOR are separate entries. Deciding
        /// whether the connector variant applies is left to the caller.
        /// </summary>
        public static string ACCOUNTING_SUCCESS_WITH_CONNECTOR {
            get {
                return ResourceManager.GetString("ACCOUNTING_SUCCESS_WITH_CONNECTOR", resourceCulture);
            }
        }
        
        public static string ACCOUNTING_SUMUP_HELP {
            get {
                return ResourceManager.GetString("ACCOUNTING_SUMUP_HELP", resourceCulture);
            }
        }
        
        public static string ACCOUNTING_TAB_HISTORY {
            get {
                return ResourceManager.GetString("ACCOUNTING_TAB_HISTORY", resourceCulture);
            }
        }
        
        public static string ACCOUNTING_TAB_PAIEMENT {
            get {
                return ResourceManager.GetString("ACCOUNTING_TAB_PAIEMENT", resourceCulture);
            }
        }
        
        /// <summary>
        /// Four transaction amount keys follow: ACCESS_ACTION, CORRECT_ACTION, ERROR and
        /// ERROR_HINT. All of them are read independently, and none of the getters validates any
        /// amount.
        /// </summary>
        public static string ACCOUNTING_TRANSACTION_AMOUNT_ACCESS_ACTION {
            get {
                return ResourceManager.GetString("ACCOUNTING_TRANSACTION_AMOUNT_ACCESS_ACTION", resourceCulture);
            }
        }
        
        public static string ACCOUNTING_TRANSACTION_AMOUNT_CORRECT_ACTION {
            get {
                return ResourceManager.GetString("ACCOUNTING_TRANSACTION_AMOUNT_CORRECT_ACTION", resourceCulture);
            }
        }
        
        public static string ACCOUNTING_TRANSACTION_AMOUNT_ERROR {
            get {
                return ResourceManager.GetString("ACCOUNTING_TRANSACTION_AMOUNT_ERROR", resourceCulture);
            }
        }
        
        public static string ACCOUNTING_TRANSACTION_AMOUNT_ERROR_HINT {
            get {
                return ResourceManager.GetString("ACCOUNTING_TRANSACTION_AMOUNT_ERROR_HINT", resourceCulture);
            }
        }
        
        public static string ACCOUNTING_USERS_COUNT {
            get {
                return ResourceManager.GetString("ACCOUNTING_USERS_COUNT", resourceCulture);
            }
        }
        
        /// <summary>
        /// ACCOUNTING_VALIDATION_ERRORS and ACCOUNTING_VERIF_OK are separate keys. This code
        /// performs no validation and only returns the two texts.
        /// </summary>
        public static string ACCOUNTING_VALIDATION_ERRORS {
            get {
                return ResourceManager.GetString("ACCOUNTING_VALIDATION_ERRORS", resourceCulture);
            }
        }
        
        public static string ACCOUNTING_VERIF_OK {
            get {
                return ResourceManager.GetString("ACCOUNTING_VERIF_OK", resourceCulture);
            }
        }
        
        /// <summary>
        /// The key names are used exactly as written, both here and in the two _VIREMENTEXECUTED
        /// getters below.
        /// </summary>
        public static string ACCOUNTING_VIREMENT_FILE {
            get {
                return ResourceManager.GetString("ACCOUNTING_VIREMENT_FILE", resourceCulture);
            }
        }
        
        public static string ACCOUNTING_VIREMENTEXECUTED {
            get {
                return ResourceManager.GetString("ACCOUNTING_VIREMENTEXECUTED", resourceCulture);
            }
        }
        
        /// <summary>
        /// The _HELP entry is a separate key from ACCOUNTING_VIREMENTEXECUTED, so the two can be
        /// read in any order.
        /// </summary>
        public static string ACCOUNTING_VIREMENTEXECUTED_HELP {
            get {
                return ResourceManager.GetString("ACCOUNTING_VIREMENTEXECUTED_HELP", resourceCulture);
            }
        }
        
        public static string ACTIVATE_CONNECTOR {
            get {
                return ResourceManager.GetString("ACTIVATE_CONNECTOR", resourceCulture);
            }
        }
        
        /// <summary>
        /// Four card activation keys follow: the base key plus _ERROR, _INFO and _SUCCES. The last
        /// suffix is used exactly as spelled in its literal.
        /// </summary>
        public static string ACTIVATE_MY_CARD {
            get {
                return ResourceManager.GetString("ACTIVATE_MY_CARD", resourceCulture);
            }
        }
        
        public static string ACTIVATE_MY_CARD_ERROR {
            get {
                return ResourceManager.GetString("ACTIVATE_MY_CARD_ERROR", resourceCulture);
            }
        }
        
        public static string ACTIVATE_MY_CARD_INFO {
            get {
                return ResourceManager.GetString("ACTIVATE_MY_CARD_INFO", resourceCulture);
            }
        }
        
        /// <summary>
        /// The literal ends in _SUCCES as written. The getter matches only an entry stored under
        /// that exact key.
        /// </summary>
        public static string ACTIVATE_MY_CARD_SUCCES {
            get {
                return ResourceManager.GetString("ACTIVATE_MY_CARD_SUCCES", resourceCulture);
            }
        }
        
        /// <summary>
        /// Several reverse charge keys follow, under both the ACTIVATE_ and ACTIVATION_ prefixes.
        /// These are distinct literals, and each getter reads only its own.
        /// </summary>
        public static string ACTIVATE_REVERSE_CHARGE {
            get {
                return ResourceManager.GetString("ACTIVATE_REVERSE_CHARGE", resourceCulture);
            }
        }
        
        public static string ACTIVATE_REVERSE_CHARGE_SUPPLIER {
            get {
                return ResourceManager.GetString("ACTIVATE_REVERSE_CHARGE_SUPPLIER", resourceCulture);
            }
        }
        
        public static string ACTIVATE_REVERSE_CHARGE_SUPPLIER_HELP {
            get {
                return ResourceManager.GetString("ACTIVATE_REVERSE_CHARGE_SUPPLIER_HELP", resourceCulture);
            }
        }
        
        public static string ACTIVATED_ACCOUNTING_ACCOUNTS {
            get {
                return ResourceManager.GetString("ACTIVATED_ACCOUNTING_ACCOUNTS", resourceCulture);
            }
        }
        
        public static string ACTIVATED_CATEGORIES {
            get {
                return ResourceManager.GetString("ACTIVATED_CATEGORIES", resourceCulture);
            }
        }
        
        public static string ACTIVATION_REVERSE_CHARGE {
            get {
                return ResourceManager.GetString("ACTIVATION_REVERSE_CHARGE", resourceCulture);
            }
        }
        
        /// <summary>
        /// The modal texts, _BODY, _BODY_SMALL and _NEGATIVE, are three separate entries. Reading
        /// one does not load the others.
        /// </summary>
        public static string ACTIVATION_REVERSE_CHARGE_MODAL_BODY {
            get {
                return ResourceManager.GetString("ACTIVATION_REVERSE_CHARGE_MODAL_BODY", resourceCulture);
            }
        }
        
        public static string ACTIVATION_REVERSE_CHARGE_MODAL_BODY_SMALL {
            get {
                return ResourceManager.GetString("ACTIVATION_REVERSE_CHARGE_MODAL_BODY_SMALL", resourceCulture);
            }
        }
        
        public static string ACTIVATION_REVERSE_CHARGE_MODAL_NEGATIVE {
            get {
                return ResourceManager.GetString("ACTIVATION_REVERSE_CHARGE_MODAL_NEGATIVE", resourceCulture);
            }
        }
        
        public static string ACTIVATION_REVERSE_CHARGE_SUPPLIER_UPDATE_TOAST {
            get {
                return ResourceManager.GetString("ACTIVATION_REVERSE_CHARGE_SUPPLIER_UPDATE_TOAST", resourceCulture);
            }
        }
        
        /// <summary>
        /// This is a short key. Like every other getter here, it returns the GetString result for
        /// "ACTIVE" with no further processing.
        /// </summary>
        public static string ACTIVE {
            get {
                return ResourceManager.GetString("ACTIVE", resourceCulture);
            }
        }
        
        public static string ACTIVE_USERS {
            get {
                return ResourceManager.GetString("ACTIVE_USERS", resourceCulture);
            }
        }
        
        /// <summary>
        /// ADD and the ADD_ keys after it are independent lookups. The shared prefix has no effect
        /// on how they are resolved.
        /// </summary>
        public static string ADD {
            get {
                return ResourceManager.GetString("ADD", resourceCulture);
            }
        }
        
        public static string ADD_ATTACHMENT {
            get {
                return ResourceManager.GetString("ADD_ATTACHMENT", resourceCulture);
            }
        }
        
        public static string ADD_ATTACHMENT_HERE_OR {
            get {
                return ResourceManager.GetString("ADD_ATTACHMENT_HERE_OR", resourceCulture);
            }
        }
        
        public static string ADD_BUSINESS_TRIP {
            get {
                return ResourceManager.GetString("ADD_BUSINESS_TRIP", resourceCulture);
            }
        }
        
        public static string ADD_COLUMN {
            get {
                return ResourceManager.GetString("ADD_COLUMN", resourceCulture);
            }
        }
        
        public static string ADD_GRANTINGS {
            get {
                return ResourceManager.GetString("ADD_GRANTINGS", resourceCulture);
            }
        }
        
        /// <summary>
        /// The getter only supplies the text. Checking whether an invoice has been saved happens
        /// elsewhere, since this accessor takes no input.
        /// </summary>
        public static string ADD_INVOICE_ATTACHMENT_NEED_SAVED_INVOICE {
            get {
                return ResourceManager.GetString("ADD_INVOICE_ATTACHMENT_NEED_SAVED_INVOICE", resourceCulture);
            }
        }
        
        public static string ADD_INVOICE_TO_PURCHASE_PARAM_ERROR {
            get {
                return ResourceManager.GetString("ADD_INVOICE_TO_PURCHASE_PARAM_ERROR", resourceCulture);
            }
        }
        
        public static string ADD_ISSUEDCARD_LIMIT {
            get {
                return ResourceManager.GetString("ADD_ISSUEDCARD_LIMIT", resourceCulture);
            }
        }
        
        public static string ADD_LINE {
            get {
                return ResourceManager.GetString("ADD_LINE", resourceCulture);
            }
        }
        
        public static string ADD_NEW_BUDGET {
            get {
                return ResourceManager.GetString("ADD_NEW_BUDGET", resourceCulture);
            }
        }
        
        public static string ADD_OTHER_ANALYTIC {
            get {
                return ResourceManager.GetString("ADD_OTHER_ANALYTIC", resourceCulture);
            }
        }
        
        public static string ADD_RELATED_DOCUMENT {
            get {
                return ResourceManager.GetString("ADD_RELATED_DOCUMENT", resourceCulture);
            }
        }
        
        public static string ADD_RULE {
            get {
                return ResourceManager.GetString("ADD_RULE", resourceCulture);
            }
        }
        
        public static string ADD_TAG {
            get {
                return ResourceManager.GetString("ADD_TAG", resourceCulture);
            }
        }
        
        public static string ADD_TAG_MANUALLY {
            get {
                return ResourceManager.GetString("ADD_TAG_MANUALLY", resourceCulture);
            }
        }
        
        public static string ADDITIONAL_INFO {
            get {
                return ResourceManager.GetString("ADDITIONAL_INFO", resourceCulture);
            }
        }
        
        /// <summary>
        /// ADDITIONAL_INFO and its two _HINT keys are resolved separately. A caller choosing
        /// between the hints picks the property it needs.
        /// </summary>
        public static string ADDITIONAL_INFO_NEXI_HINT {
            get {
                return ResourceManager.GetString("ADDITIONAL_INFO_NEXI_HINT", resourceCulture);
            }
        }
        
        public static string ADDITIONAL_INFO_SMARTDATA_HINT {
            get {
                return ResourceManager.GetString("ADDITIONAL_INFO_SMARTDATA_HINT", resourceCulture);
            }
        }
        
        public static string ADDITIONAL_NOTIFICATIONS {
            get {
                return ResourceManager.GetString("ADDITIONAL_NOTIFICATIONS", resourceCulture);
            }
        }
        
        public static string ADDITIONAL_NOTIFICATIONS_HELP {
            get {
                return ResourceManager.GetString("ADDITIONAL_NOTIFICATIONS_HELP", resourceCulture);
            }
        }
        
        /// <summary>
        /// Even this language-related text is looked up with resourceCulture, the same culture
        /// argument every other getter passes.
        /// </summary>
        public static string ADDITIONAL_NOTIFICATIONS_LANGUAGE {
            get {
                return ResourceManager.GetString("ADDITIONAL_NOTIFICATIONS_LANGUAGE", resourceCulture);
            }
        }
        
        public static string ADDITIONAL_RECIPIENTS {
            get {
                return ResourceManager.GetString("ADDITIONAL_RECIPIENTS", resourceCulture);
            }
        }
        
        /// <summary>
        /// ADDRESS and ADDRESS_COMPLEMENT are two independent keys. The getter formats no address
        /// data.
        /// </summary>
        public static string ADDRESS {
            get {
                return ResourceManager.GetString("ADDRESS", resourceCulture);
            }
        }
        
        public static string ADDRESS_COMPLEMENT {
            get {
                return ResourceManager.GetString("ADDRESS_COMPLEMENT", resourceCulture);
            }
        }
        
        /// <summary>
        /// The DISPLAY and HIDE help texts are two separate keys. Neither getter tracks whether
        /// role details are currently shown.
        /// </summary>
        public static string ADMIN_DISPLAY_ROLE_DETAILS_HELP {
            get {
                return ResourceManager.GetString("ADMIN_DISPLAY_ROLE_DETAILS_HELP", resourceCulture);
            }
        }
        
        public static string ADMIN_HIDE_ROLE_DETAILS_HELP {
            get {
                return ResourceManager.GetString("ADMIN_HIDE_ROLE_DETAILS_HELP", resourceCulture);
            }
        }
        
        /// <summary>
        /// Three ADMIN_SEEING_ texts follow, each returned unconditionally by its own getter.
        /// Choosing which one applies to the current view is not done in this code.
        /// </summary>
        public static string ADMIN_SEEING_ALL_REQUESTS {
            get {
                return ResourceManager.GetString("ADMIN_SEEING_ALL_REQUESTS", resourceCulture);
            }
        }
        
        public static string ADMIN_SEEING_ONLY_REQUESTS_I_MUST_APPROVE {
            get {
                return ResourceManager.GetString("ADMIN_SEEING_ONLY_REQUESTS_I_MUST_APPROVE", resourceCulture);
            }
        }
        
        public static string ADMIN_SEEING_ONLY_YOUR_REQUESTS {
            get {
                return ResourceManager.GetString("ADMIN_SEEING_ONLY_YOUR_REQUESTS", resourceCulture);
            }
        }
        
        public static string ADMINISTRATOR_OBSARIO {
            get {
                return ResourceManager.GetString("ADMINISTRATOR_OBSARIO", resourceCulture);
            }
        }
        
        /// <summary>
        /// The two ADMINISTRATOR_SEEING_ keys for invoices are separate from the ADMIN_SEEING_
        /// request keys above. All of them are independent lookups through the same GetString call.
        /// </summary>
        public static string ADMINISTRATOR_SEEING_ALL_INVOICES {
            get {
                return ResourceManager.GetString("ADMINISTRATOR_SEEING_ALL_INVOICES", resourceCulture);
            }
        }
        
        /// <summary>
        /// This is the last accessor, and it follows the same pattern as every other one: a fresh
        /// GetString lookup on each read, with its own literal and resourceCulture.
        /// </summary>
        public static string ADMINISTRATOR_SEEING_ONLY_ACTION_INVOICE {
            get {
                return ResourceManager.GetString("ADMINISTRATOR_SEEING_ONLY_ACTION_INVOICE", resourceCulture);
            }
        }
    }
}
