/*
 * Exposes a run of localized strings as static read-only properties of obsarioApp. Each property
 * fetches its text by key from ResourceManager, using resourceCulture. Every getter makes a fresh
 * GetString call with a literal key spelled the same as the property, so nothing is cached here.
 * Each read therefore reflects the culture value current at that moment. No getter takes
 * arguments, formats text or checks the result, so choosing among related keys and filling any
 * placeholders is left to callers.
 */
namespace obsario.Resources {
        /// <summary>
        ///   Classe de ressource fortement typée, destinée, entre autres choses,
        ///   à la consultation des chaînes localisées.
        /// </summary>
    public partial class obsarioApp {

        /// <summary>
        /// There is no backing field and no setter, so the text cannot be assigned from code; only
        /// the resource data decides it. The key is a string literal. Renaming the property with a
        /// refactoring tool leaves the literal untouched, so the same entry is still read. Renaming
        /// the resource entry, by contrast, requires editing this literal by hand.
        /// </summary>
        public static string DELETED_USERS {
            get {
                // resourceCulture is read on each call rather than captured once. If it is changed
                // between two reads, the second read returns text in the new culture. When it is
                // null, ResourceManager.GetString uses the current thread's UI culture. If no
                // entry exists under this key in the requested culture or any of its fallbacks,
                // GetString returns null rather than throwing, so callers receive null text.
                return ResourceManager.GetString("DELETED_USERS", resourceCulture);
            }
        }
        
        public static string DELETION_DATE {
            get {
                return ResourceManager.GetString("DELETION_DATE", resourceCulture);
            }
        }
        
        /// <summary>
        /// Lookup follows the culture chain. With resourceCulture set to fr-FR and no fr-FR entry
        /// for DELETION_FAILED, GetString tries fr next and then the neutral resources. It returns
        /// the first match found along that chain.
        /// </summary>
        public static string DELETION_FAILED {
            get {
                return ResourceManager.GetString("DELETION_FAILED", resourceCulture);
            }
        }
        
        public static string DELIVERY_NOTE {
            get {
                return ResourceManager.GetString("DELIVERY_NOTE", resourceCulture);
            }
        }
        
        public static string DELIVERY_TRACKING {
            get {
                return ResourceManager.GetString("DELIVERY_TRACKING", resourceCulture);
            }
        }
        
        /// <summary>
        /// The getter returns whatever string the resources hold for this key and parses nothing.
        /// Any date shown next to it must be produced and formatted elsewhere.
        /// </summary>
        public static string DEPARTURE_DATE {
            get {
                return ResourceManager.GetString("DEPARTURE_DATE", resourceCulture);
            }
        }
        
        /// <summary>
        /// DESACTIVATE is used exactly as spelled. It is a separate entry from DISABLE further
        /// down, and each property reads only its own key. Editing the text or spelling of one
        /// therefore has no effect on the other.
        /// </summary>
        public static string DESACTIVATE {
            get {
                return ResourceManager.GetString("DESACTIVATE", resourceCulture);
            }
        }
        
        public static string DESCRIPTION {
            get {
                return ResourceManager.GetString("DESCRIPTION", resourceCulture);
            }
        }
        
        public static string DESELECT_ALL {
            get {
                return ResourceManager.GetString("DESELECT_ALL", resourceCulture);
            }
        }
        
        public static string DESIGNATION {
            get {
                return ResourceManager.GetString("DESIGNATION", resourceCulture);
            }
        }
        
        public static string DESIGNATION_AND_NAME {
            get {
                return ResourceManager.GetString("DESIGNATION_AND_NAME", resourceCulture);
            }
        }
        
        /// <summary>
        /// DESIRED_AMOUNT, DESIRED_AMOUNT_HT and DESIRED_AMOUNT_TTC are three independent lookups.
        /// The suffix only selects a different key, and no amount is computed here.
        /// </summary>
        public static string DESIRED_AMOUNT {
            get {
                return ResourceManager.GetString("DESIRED_AMOUNT", resourceCulture);
            }
        }
        
        public static string DESIRED_AMOUNT_HT {
            get {
                return ResourceManager.GetString("DESIRED_AMOUNT_HT", resourceCulture);
            }
        }
        
        /// <summary>
        /// There is no fallback from a suffixed key to its shorter sibling. If DESIRED_AMOUNT_TTC
        /// were absent from the resources, this getter would not return the DESIRED_AMOUNT text.
        /// </summary>
        public static string DESIRED_AMOUNT_TTC {
            get {
                return ResourceManager.GetString("DESIRED_AMOUNT_TTC", resourceCulture);
            }
        }
        
        public static string DETAILS {
            get {
                return ResourceManager.GetString("DETAILS", resourceCulture);
            }
        }
        
        /// <summary>
        /// The DEVICE_ properties share a prefix only by naming. ResourceManager matches whole key
        /// names, so the prefix carries no grouping or inheritance at lookup time.
        /// </summary>
        public static string DEVICE_LAST_SYNC {
            get {
                return ResourceManager.GetString("DEVICE_LAST_SYNC", resourceCulture);
            }
        }
        
        public static string DEVICE_NAME {
            get {
                return ResourceManager.GetString("DEVICE_NAME", resourceCulture);
            }
        }
        
        public static string DEVICE_PAIRING {
            get {
                return ResourceManager.GetString("DEVICE_PAIRING", resourceCulture);
            }
        }
        
        public static string DEVICE_PAIRING_CODE {
            get {
                return ResourceManager.GetString("DEVICE_PAIRING_CODE", resourceCulture);
            }
        }
        
        /// <summary>
        /// Nothing links the HOWTO title and body keys in code. A screen that shows both must read
        /// the two properties separately, and each read can resolve to a different culture only if
        /// resourceCulture changes between the reads.
        /// </summary>
        public static string DEVICE_PAIRING_HOWTO_TITLE {
            get {
                return ResourceManager.GetString("DEVICE_PAIRING_HOWTO_TITLE", resourceCulture);
            }
        }
        
        public static string DEVICE_PAIRING_WEB_HOWTO {
            get {
                return ResourceManager.GetString("DEVICE_PAIRING_WEB_HOWTO", resourceCulture);
            }
        }
        
        public static string DEVICE_UNPAIR_INFO {
            get {
                return ResourceManager.GetString("DEVICE_UNPAIR_INFO", resourceCulture);
            }
        }
        
        public static string DEVICE_VERIFICATION_DATE {
            get {
                return ResourceManager.GetString("DEVICE_VERIFICATION_DATE", resourceCulture);
            }
        }
        
        /// <summary>
        /// The name is used as it stands. Like every other getter, this one only maps the literal
        /// key to the resource text and applies no extra processing.
        /// </summary>
        public static string DIARA_REGULARISATION_COMMENT {
            get {
                return ResourceManager.GetString("DIARA_REGULARISATION_COMMENT", resourceCulture);
            }
        }
        
        public static string DIRECTORY {
            get {
                return ResourceManager.GetString("DIRECTORY", resourceCulture);
            }
        }
        
        public static string DISABLE {
            get {
                return ResourceManager.GetString("DISABLE", resourceCulture);
            }
        }
        
        /// <summary>
        /// Hint text is returned unmodified. Line breaks or markup stored in the resource value
        /// pass straight through to whatever displays it.
        /// </summary>
        public static string DISABLE_ADVANCE_PAYMENT_HINT {
            get {
                return ResourceManager.GetString("DISABLE_ADVANCE_PAYMENT_HINT", resourceCulture);
            }
        }
        
        public static string DISABLED {
            get {
                return ResourceManager.GetString("DISABLED", resourceCulture);
            }
        }
        
        /// <summary>
        /// DISABLED, DISABLED_F and DISABLED_F_P are three distinct keys with no selection logic
        /// between them. The getter has no parameter to pick a variant, so the caller decides which
        /// property to read.
        /// </summary>
        public static string DISABLED_F {
            get {
                return ResourceManager.GetString("DISABLED_F", resourceCulture);
            }
        }
        
        public static string DISABLED_F_P {
            get {
                return ResourceManager.GetString("DISABLED_F_P", resourceCulture);
            }
        }
        
        public static string DISPLAY_CARD_NUMBER {
            get {
                return ResourceManager.GetString("DISPLAY_CARD_NUMBER", resourceCulture);
            }
        }
        
        public static string DISPLAY_CARD_PIN {
            get {
                return ResourceManager.GetString("DISPLAY_CARD_PIN", resourceCulture);
            }
        }
        
        /// <summary>
        /// The text is returned exactly as stored, with no substitution. If the value contains
        /// composite format items, the caller must pass it to string.Format with enough arguments.
        /// A mismatch surfaces there as a FormatException, not here.
        /// </summary>
        public static string DISPLAY_CARD_PIN_MESSAGE {
            get {
                return ResourceManager.GetString("DISPLAY_CARD_PIN_MESSAGE", resourceCulture);
            }
        }
        
        public static string DISPLAY_DEACTIVATED_SUPPLIERS {
            get {
                return ResourceManager.GetString("DISPLAY_DEACTIVATED_SUPPLIERS", resourceCulture);
            }
        }
        
        public static string DISPUTE {
            get {
                return ResourceManager.GetString("DISPUTE", resourceCulture);
            }
        }
        
        /// <summary>
        /// The two dispute choice keys, DEFINITIVE and TEMPORARY, are read independently. No enum
        /// or value is tied to them in this code, so mapping a chosen option back to behaviour
        /// happens elsewhere.
        /// </summary>
        public static string DISPUTE_CHOICE_DEFINITIVE {
            get {
                return ResourceManager.GetString("DISPUTE_CHOICE_DEFINITIVE", resourceCulture);
            }
        }
        
        public static string DISPUTE_CHOICE_TEMPORARY {
            get {
                return ResourceManager.GetString("DISPUTE_CHOICE_TEMPORARY", resourceCulture);
            }
        }
        
        public static string DISPUTE_DEFINITIVE {
            get {
                return ResourceManager.GetString("DISPUTE_DEFINITIVE", resourceCulture);
            }
        }
        
        /// <summary>
        /// ResourceManager compares keys case-sensitively unless its IgnoreCase property is set.
        /// The literal's capitalisation must therefore match the entry name exactly for the lookup
        /// to succeed.
        /// </summary>
        public static string DISPUTE_DEFINITIVE_ALREADY_COUNT {
            get {
                return ResourceManager.GetString("DISPUTE_DEFINITIVE_ALREADY_COUNT", resourceCulture);
            }
        }
        
        public static string DISPUTE_DEFINITIVE_ALREADY_PAID {
            get {
                return ResourceManager.GetString("DISPUTE_DEFINITIVE_ALREADY_PAID", resourceCulture);
            }
        }
        
        public static string DISPUTE_DEFINITIVE_DO_IT {
            get {
                return ResourceManager.GetString("DISPUTE_DEFINITIVE_DO_IT", resourceCulture);
            }
        }
        
        public static string DISPUTE_DEFINITIVE_HAS_TO_DELETE {
            get {
                return ResourceManager.GetString("DISPUTE_DEFINITIVE_HAS_TO_DELETE", resourceCulture);
            }
        }
        
        public static string DISPUTE_DEFINITIVE_TIP {
            get {
                return ResourceManager.GetString("DISPUTE_DEFINITIVE_TIP", resourceCulture);
            }
        }
        
        public static string DISPUTE_DEFINITIVE_WHY {
            get {
                return ResourceManager.GetString("DISPUTE_DEFINITIVE_WHY", resourceCulture);
            }
        }
        
        public static string DISPUTE_EXIT {
            get {
                return ResourceManager.GetString("DISPUTE_EXIT", resourceCulture);
            }
        }
        
        public static string DISPUTE_EXIT_BACK_TIP {
            get {
                return ResourceManager.GetString("DISPUTE_EXIT_BACK_TIP", resourceCulture);
            }
        }
        
        /// <summary>
        /// The trailing 2 is part of the key itself. DISPUTE_EXIT_BACK_TIP and
        /// DISPUTE_EXIT_BACK_TIP2 are unrelated lookups, and reading one never triggers or depends
        /// on the other.
        /// </summary>
        public static string DISPUTE_EXIT_BACK_TIP2 {
            get {
                return ResourceManager.GetString("DISPUTE_EXIT_BACK_TIP2", resourceCulture);
            }
        }
        
        public static string DISPUTE_EXIT_BACK_WHY {
            get {
                return ResourceManager.GetString("DISPUTE_EXIT_BACK_WHY", resourceCulture);
            }
        }
        
        /// <summary>
        /// DISPUTE_EXIT_CHOICE_BACK, DISPUTE_EXIT_CHOICE_BACK_ACCOUNTING and
        /// DISPUTE_EXIT_CHOICE_RESTART each resolve on their own. The longer key is not built from
        /// the shorter one.
        /// </summary>
        public static string DISPUTE_EXIT_CHOICE_BACK {
            get {
                return ResourceManager.GetString("DISPUTE_EXIT_CHOICE_BACK", resourceCulture);
            }
        }
        
        public static string DISPUTE_EXIT_CHOICE_BACK_ACCOUNTING {
            get {
                return ResourceManager.GetString("DISPUTE_EXIT_CHOICE_BACK_ACCOUNTING", resourceCulture);
            }
        }
        
        public static string DISPUTE_EXIT_CHOICE_RESTART {
            get {
                return ResourceManager.GetString("DISPUTE_EXIT_CHOICE_RESTART", resourceCulture);
            }
        }
        
        /// <summary>
        /// Placeholder text is treated like any other value: it is returned as a plain string and
        /// never validated against input length or content.
        /// </summary>
        public static string DISPUTE_EXIT_REASON_PLACEHOLDER {
            get {
                return ResourceManager.GetString("DISPUTE_EXIT_REASON_PLACEHOLDER", resourceCulture);
            }
        }
        
        public static string DISPUTE_EXIT_RESTART_TIP {
            get {
                return ResourceManager.GetString("DISPUTE_EXIT_RESTART_TIP", resourceCulture);
            }
        }
        
        public static string DISPUTE_EXIT_TYPE_TITLE {
            get {
                return ResourceManager.GetString("DISPUTE_EXIT_TYPE_TITLE", resourceCulture);
            }
        }
        
        /// <summary>
        /// If the stored sentence expects a recipient to be inserted, that insertion is up to the
        /// caller, because this property returns only the raw resource text.
        /// </summary>
        public static string DISPUTE_NOTIFICATION_SEND_TO {
            get {
                return ResourceManager.GetString("DISPUTE_NOTIFICATION_SEND_TO", resourceCulture);
            }
        }
        
        public static string DISPUTE_REASON_PLACEHOLDER {
            get {
                return ResourceManager.GetString("DISPUTE_REASON_PLACEHOLDER", resourceCulture);
            }
        }
        
        public static string DISPUTE_TEMP_REASON_PLACEHOLDER {
            get {
                return ResourceManager.GetString("DISPUTE_TEMP_REASON_PLACEHOLDER", resourceCulture);
            }
        }
        
        public static string DISPUTE_TEMP_TIP {
            get {
                return ResourceManager.GetString("DISPUTE_TEMP_TIP", resourceCulture);
            }
        }
        
        public static string DISPUTE_TEMP_WHY {
            get {
                return ResourceManager.GetString("DISPUTE_TEMP_WHY", resourceCulture);
            }
        }
        
        public static string DISPUTE_TOOLTIP {
            get {
                return ResourceManager.GetString("DISPUTE_TOOLTIP", resourceCulture);
            }
        }
        
        public static string DISPUTE_TYPE_TITLE {
            get {
                return ResourceManager.GetString("DISPUTE_TYPE_TITLE", resourceCulture);
            }
        }
        
        /// <summary>
        /// The getters keep no state of their own. Concurrent reads from several threads share only
        /// ResourceManager and the resourceCulture value.
        /// </summary>
        public static string DISTANCE {
            get {
                return ResourceManager.GetString("DISTANCE", resourceCulture);
            }
        }
        
        public static string DISTRIBUTION {
            get {
                return ResourceManager.GetString("DISTRIBUTION", resourceCulture);
            }
        }
        
        public static string DO_ALERT {
            get {
                return ResourceManager.GetString("DO_ALERT", resourceCulture);
            }
        }
        
        public static string DO_NOT_ALERT {
            get {
                return ResourceManager.GetString("DO_NOT_ALERT", resourceCulture);
            }
        }
        
        /// <summary>
        /// Key length has no effect on lookup. This long literal is matched as a whole name, the
        /// same way the short ones are.
        /// </summary>
        public static string DO_YOU_WANT_TO_DELETE_THIS_RELATED_DOCUMENT {
            get {
                return ResourceManager.GetString("DO_YOU_WANT_TO_DELETE_THIS_RELATED_DOCUMENT", resourceCulture);
            }
        }
        
        public static string DOCUMENTATION {
            get {
                return ResourceManager.GetString("DOCUMENTATION", resourceCulture);
            }
        }
        
        public static string DOCUMENTS {
            get {
                return ResourceManager.GetString("DOCUMENTS", resourceCulture);
            }
        }
        
        /// <summary>
        /// DOWNLOAD, DOWNLOAD_ALL, DOWNLOAD_GENERATED_EXPORT_FILE, DOWNLOAD_ORIGINAL and
        /// DOWNLOAD_RESULT_AGAIN are separate entries. Starting with DOWNLOAD does not make any of
        /// them fall back to the DOWNLOAD text.
        /// </summary>
        public static string DOWNLOAD {
            get {
                return ResourceManager.GetString("DOWNLOAD", resourceCulture);
            }
        }
        
        public static string DOWNLOAD_ALL {
            get {
                return ResourceManager.GetString("DOWNLOAD_ALL", resourceCulture);
            }
        }
        
        public static string DOWNLOAD_GENERATED_EXPORT_FILE {
            get {
                return ResourceManager.GetString("DOWNLOAD_GENERATED_EXPORT_FILE", resourceCulture);
            }
        }
        
        public static string DOWNLOAD_ORIGINAL {
            get {
                return ResourceManager.GetString("DOWNLOAD_ORIGINAL", resourceCulture);
            }
        }
        
        public static string DOWNLOAD_RESULT_AGAIN {
            get {
                return ResourceManager.GetString("DOWNLOAD_RESULT_AGAIN", resourceCulture);
            }
        }
        
        /// <summary>
        /// The DRAG_DROP_INVALID_ family only supplies messages. No file type, size or format is
        /// checked in this class, so the rule that triggers each message lives with the caller.
        /// </summary>
        public static string DRAG_DROP_INVALID_FILE {
            get {
                return ResourceManager.GetString("DRAG_DROP_INVALID_FILE", resourceCulture);
            }
        }
        
        public static string DRAG_DROP_INVALID_FORMAT {
            get {
                return ResourceManager.GetString("DRAG_DROP_INVALID_FORMAT", resourceCulture);
            }
        }
        
        public static string DRAG_DROP_INVALID_FORMAT_IMG {
            get {
                return ResourceManager.GetString("DRAG_DROP_INVALID_FORMAT_IMG", resourceCulture);
            }
        }
        
        /// <summary>
        /// DRAG_DROP_INVALID_FORMAT_IMG_PDF is its own key and is not assembled from
        /// DRAG_DROP_INVALID_FORMAT_IMG plus a suffix. Changing one value leaves the other as it
        /// is.
        /// </summary>
        public static string DRAG_DROP_INVALID_FORMAT_IMG_PDF {
            get {
                return ResourceManager.GetString("DRAG_DROP_INVALID_FORMAT_IMG_PDF", resourceCulture);
            }
        }
        
        public static string DRAG_DROP_INVOICE_HERE_OR {
            get {
                return ResourceManager.GetString("DRAG_DROP_INVOICE_HERE_OR", resourceCulture);
            }
        }
        
        /// <summary>
        /// Any size limit that appears in the resource text is a literal in that text. No limit is
        /// computed or inserted here.
        /// </summary>
        public static string DRAG_DROP_MAX_SIZE_EXCEEDED {
            get {
                return ResourceManager.GetString("DRAG_DROP_MAX_SIZE_EXCEEDED", resourceCulture);
            }
        }
        
        public static string DRAG_DROP_NOT_SUPPORTED {
            get {
                return ResourceManager.GetString("DRAG_DROP_NOT_SUPPORTED", resourceCulture);
            }
        }
        
        public static string DRAG_DROP_OK {
            get {
                return ResourceManager.GetString("DRAG_DROP_OK", resourceCulture);
            }
        }
        
        public static string DRAG_DROP_PASSFILE_HERE {
            get {
                return ResourceManager.GetString("DRAG_DROP_PASSFILE_HERE", resourceCulture);
            }
        }
        
        public static string DRAG_DROP_PICTURE_HERE {
            get {
                return ResourceManager.GetString("DRAG_DROP_PICTURE_HERE", resourceCulture);
            }
        }
        
        /// <summary>
        /// The key is spelled DROP_DROP_IMAGE_OR_PDF, exactly as the property. A search for
        /// DRAG_DROP_ names will not match it.
        /// </summary>
        public static string DROP_DROP_IMAGE_OR_PDF {
            get {
                return ResourceManager.GetString("DROP_DROP_IMAGE_OR_PDF", resourceCulture);
            }
        }
        
        public static string DUE_DATE_TITLE {
            get {
                return ResourceManager.GetString("DUE_DATE_TITLE", resourceCulture);
            }
        }
        
        public static string DUE_INVOICES_NOT_PAID_HELP {
            get {
                return ResourceManager.GetString("DUE_INVOICES_NOT_PAID_HELP", resourceCulture);
            }
        }
        
        /// <summary>
        /// DUPLICATE and the DUPLICATE_ keys after it are whole-name lookups. Reading
        /// DUPLICATE_ROLE_ERROR never consults the DUPLICATE entry.
        /// </summary>
        public static string DUPLICATE {
            get {
                return ResourceManager.GetString("DUPLICATE", resourceCulture);
            }
        }
        
        public static string DUPLICATE_REPORT_TYPE {
            get {
                return ResourceManager.GetString("DUPLICATE_REPORT_TYPE", resourceCulture);
            }
        }
        
        public static string DUPLICATE_ROLE_ERROR {
            get {
                return ResourceManager.GetString("DUPLICATE_ROLE_ERROR", resourceCulture);
            }
        }
        
        public static string DUPLICATION_HEADER_COLUMN_NAME {
            get {
                return ResourceManager.GetString("DUPLICATION_HEADER_COLUMN_NAME", resourceCulture);
            }
        }
        
        /// <summary>
        /// This property and the approval-step variant below differ only in their final word, so
        /// each returns its own text. Swapping the two literals would silently exchange the
        /// messages without any compile error.
        /// </summary>
        public static string EACH_SATISFIED_CONDITION_GENERATE_ACCOUNTING_STEP {
            get {
                return ResourceManager.GetString("EACH_SATISFIED_CONDITION_GENERATE_ACCOUNTING_STEP", resourceCulture);
            }
        }
        
        public static string EACH_SATISFIED_CONDITION_GENERATE_APPROVAL_STEP {
            get {
                return ResourceManager.GetString("EACH_SATISFIED_CONDITION_GENERATE_APPROVAL_STEP", resourceCulture);
            }
        }
        
        public static string EDIT {
            get {
                return ResourceManager.GetString("EDIT", resourceCulture);
            }
        }
        
        public static string EDITED_ON {
            get {
                return ResourceManager.GetString("EDITED_ON", resourceCulture);
            }
        }
        
        /// <summary>
        /// The name is used as it stands. Its value comes solely from the EDOC entry in the
        /// resources for the active culture.
        /// </summary>
        public static string EDOC {
            get {
                return ResourceManager.GetString("EDOC", resourceCulture);
            }
        }
        
        public static string EITHER_CALCULATED_DATE {
            get {
                return ResourceManager.GetString("EITHER_CALCULATED_DATE", resourceCulture);
            }
        }
        
        public static string EITHER_INVOICE_DUE_DATE {
            get {
                return ResourceManager.GetString("EITHER_INVOICE_DUE_DATE", resourceCulture);
            }
        }
        
        /// <summary>
        /// Four ELEMENT_ADD_BLOCKED_ keys cover the company and profile cases, each with and
        /// without WITH_EXPIRED_DATE. The getters hold no date or state, so deciding which applies
        /// is the caller's job.
        /// </summary>
        public static string ELEMENT_ADD_BLOCKED_BY_SCHEDULED_COMPANY_CHANGE {
            get {
                return ResourceManager.GetString("ELEMENT_ADD_BLOCKED_BY_SCHEDULED_COMPANY_CHANGE", resourceCulture);
            }
        }
        
        public static string ELEMENT_ADD_BLOCKED_BY_SCHEDULED_COMPANY_CHANGE_WITH_EXPIRED_DATE {
            get {
                return ResourceManager.GetString("ELEMENT_ADD_BLOCKED_BY_SCHEDULED_COMPANY_CHANGE_WITH_EXPIRED_DATE", resourceCulture);
            }
        }
        
        public static string ELEMENT_ADD_BLOCKED_BY_SCHEDULED_PROFILE_CHANGE {
            get {
                return ResourceManager.GetString("ELEMENT_ADD_BLOCKED_BY_SCHEDULED_PROFILE_CHANGE", resourceCulture);
            }
        }
        
        public static string ELEMENT_ADD_BLOCKED_BY_SCHEDULED_PROFILE_CHANGE_WITH_EXPIRED_DATE {
            get {
                return ResourceManager.GetString("ELEMENT_ADD_BLOCKED_BY_SCHEDULED_PROFILE_CHANGE_WITH_EXPIRED_DATE", resourceCulture);
            }
        }
        
        public static string ELEMENT_APPROVE {
            get {
                return ResourceManager.GetString("ELEMENT_APPROVE", resourceCulture);
            }
        }
        
        /// <summary>
        /// ELEMENT_APPROVE_HINT_1, its _HELP companion, ELEMENT_APPROVE_HINT_2 and
        /// ELEMENT_APPROVE_HINT_HEADER are independent. Showing them in order needs four separate
        /// reads.
        /// </summary>
        public static string ELEMENT_APPROVE_HINT_1 {
            get {
                return ResourceManager.GetString("ELEMENT_APPROVE_HINT_1", resourceCulture);
            }
        }
        
        public static string ELEMENT_APPROVE_HINT_1_HELP {
            get {
                return ResourceManager.GetString("ELEMENT_APPROVE_HINT_1_HELP", resourceCulture);
            }
        }
        
        public static string ELEMENT_APPROVE_HINT_2 {
            get {
                return ResourceManager.GetString("ELEMENT_APPROVE_HINT_2", resourceCulture);
            }
        }
        
        public static string ELEMENT_APPROVE_HINT_HEADER {
            get {
                return ResourceManager.GetString("ELEMENT_APPROVE_HINT_HEADER", resourceCulture);
            }
        }
        
        public static string ELEMENT_APPROVE_SELECTED {
            get {
                return ResourceManager.GetString("ELEMENT_APPROVE_SELECTED", resourceCulture);
            }
        }
        
        public static string ELEMENT_APPROVE_SELECTED_SUCCESS {
            get {
                return ResourceManager.GetString("ELEMENT_APPROVE_SELECTED_SUCCESS", resourceCulture);
            }
        }
        
        public static string ELEMENT_APPROVE_SUCCESS {
            get {
                return ResourceManager.GetString("ELEMENT_APPROVE_SUCCESS", resourceCulture);
            }
        }
        
        public static string ELEMENT_CHANGED {
            get {
                return ResourceManager.GetString("ELEMENT_CHANGED", resourceCulture);
            }
        }
        
        public static string ELEMENT_CHECK {
            get {
                return ResourceManager.GetString("ELEMENT_CHECK", resourceCulture);
            }
        }
        
        public static string ELEMENT_CHECK_SELECTED {
            get {
                return ResourceManager.GetString("ELEMENT_CHECK_SELECTED", resourceCulture);
            }
        }
        
        public static string ELEMENT_CHECK_SUCCESS {
            get {
                return ResourceManager.GetString("ELEMENT_CHECK_SUCCESS", resourceCulture);
            }
        }
        
        public static string ELEMENT_CHECKING_HINT {
            get {
                return ResourceManager.GetString("ELEMENT_CHECKING_HINT", resourceCulture);
            }
        }
        
        public static string ELEMENT_CHECKING_SELECTED_SUCCESS {
            get {
                return ResourceManager.GetString("ELEMENT_CHECKING_SELECTED_SUCCESS", resourceCulture);
            }
        }
        
        public static string ELEMENT_COMPLETE_SELECTED_SUCCESS {
            get {
                return ResourceManager.GetString("ELEMENT_COMPLETE_SELECTED_SUCCESS", resourceCulture);
            }
        }
        
        public static string ELEMENT_COMPLETE_SUCCESS {
            get {
                return ResourceManager.GetString("ELEMENT_COMPLETE_SUCCESS", resourceCulture);
            }
        }
        
        /// <summary>
        /// ELEMENT_COUNT and ELEMENT_COUNT_SINGULAR sit side by side, but neither getter takes a
        /// number. Picking singular or plural wording, and inserting the count itself, happens
        /// outside this class.
        /// </summary>
        public static string ELEMENT_COUNT {
            get {
                return ResourceManager.GetString("ELEMENT_COUNT", resourceCulture);
            }
        }
        
        public static string ELEMENT_COUNT_SINGULAR {
            get {
                return ResourceManager.GetString("ELEMENT_COUNT_SINGULAR", resourceCulture);
            }
        }
        
        public static string ELEMENT_DELETE_MESSAGE {
            get {
                return ResourceManager.GetString("ELEMENT_DELETE_MESSAGE", resourceCulture);
            }
        }
        
        /// <summary>
        /// The ADMIN variant is just another key. No permission or role check happens when it is
        /// read, so any restriction on who sees it must be enforced by the caller.
        /// </summary>
        public static string ELEMENT_DELETE_MESSAGE_ADMIN {
            get {
                return ResourceManager.GetString("ELEMENT_DELETE_MESSAGE_ADMIN", resourceCulture);
            }
        }
        
        public static string ELEMENT_DELETE_SUBMITTED {
            get {
                return ResourceManager.GetString("ELEMENT_DELETE_SUBMITTED", resourceCulture);
            }
        }
        
        public static string ELEMENT_ERROR_PROBATING_NOT_DONE {
            get {
                return ResourceManager.GetString("ELEMENT_ERROR_PROBATING_NOT_DONE", resourceCulture);
            }
        }
        
        public static string ELEMENT_HISTORY {
            get {
                return ResourceManager.GetString("ELEMENT_HISTORY", resourceCulture);
            }
        }
        
        public static string ELEMENT_MULTI_SELECTED_SUCCESS {
            get {
                return ResourceManager.GetString("ELEMENT_MULTI_SELECTED_SUCCESS", resourceCulture);
            }
        }
        
        public static string ELEMENT_NEW {
            get {
                return ResourceManager.GetString("ELEMENT_NEW", resourceCulture);
            }
        }
        
        /// <summary>
        /// The V2 suffix is part of the key string. Nothing here switches between versions or falls
        /// back to an ELEMENT_NO_REPORT_TYPE entry.
        /// </summary>
        public static string ELEMENT_NO_REPORT_TYPE_V2 {
            get {
                return ResourceManager.GetString("ELEMENT_NO_REPORT_TYPE_V2", resourceCulture);
            }
        }
        
        public static string ELEMENT_PROBATING_NOT_DONE_ACCOUNTING {
            get {
                return ResourceManager.GetString("ELEMENT_PROBATING_NOT_DONE_ACCOUNTING", resourceCulture);
            }
        }
        
        public static string ELEMENT_PROBATING_NOT_DONE_VALIDATE {
            get {
                return ResourceManager.GetString("ELEMENT_PROBATING_NOT_DONE_VALIDATE", resourceCulture);
            }
        }
        
        public static string ELEMENT_RECALL {
            get {
                return ResourceManager.GetString("ELEMENT_RECALL", resourceCulture);
            }
        }
        
        public static string ELEMENT_RECALL_INFO {
            get {
                return ResourceManager.GetString("ELEMENT_RECALL_INFO", resourceCulture);
            }
        }
        
        /// <summary>
        /// Question, info, success and recalled texts for recall are four lookups. None of them
        /// changes the state of an element; they only return text.
        /// </summary>
        public static string ELEMENT_RECALL_QUESTION {
            get {
                return ResourceManager.GetString("ELEMENT_RECALL_QUESTION", resourceCulture);
            }
        }
        
        public static string ELEMENT_RECALL_SUCCESS {
            get {
                return ResourceManager.GetString("ELEMENT_RECALL_SUCCESS", resourceCulture);
            }
        }
        
        public static string ELEMENT_RECALLED {
            get {
                return ResourceManager.GetString("ELEMENT_RECALLED", resourceCulture);
            }
        }
        
        public static string ELEMENT_REJECT {
            get {
                return ResourceManager.GetString("ELEMENT_REJECT", resourceCulture);
            }
        }
        
        public static string ELEMENT_REJECT_QUESTION {
            get {
                return ResourceManager.GetString("ELEMENT_REJECT_QUESTION", resourceCulture);
            }
        }
        
        public static string ELEMENT_REJECT_SUCCESS {
            get {
                return ResourceManager.GetString("ELEMENT_REJECT_SUCCESS", resourceCulture);
            }
        }
        
        public static string ELEMENT_REJECTED {
            get {
                return ResourceManager.GetString("ELEMENT_REJECTED", resourceCulture);
            }
        }
        
        public static string ELEMENT_SAVED {
            get {
                return ResourceManager.GetString("ELEMENT_SAVED", resourceCulture);
            }
        }
        
        public static string ELEMENT_SUBMIT_INFO {
            get {
                return ResourceManager.GetString("ELEMENT_SUBMIT_INFO", resourceCulture);
            }
        }
        
        public static string ELEMENT_SUBMIT_MESSAGE {
            get {
                return ResourceManager.GetString("ELEMENT_SUBMIT_MESSAGE", resourceCulture);
            }
        }
        
        public static string ELEMENT_SUBMIT_SUCCESS {
            get {
                return ResourceManager.GetString("ELEMENT_SUBMIT_SUCCESS", resourceCulture);
            }
        }
        
        /// <summary>
        /// The TITLE and INFO keys for the approve and checking transfers come in pairs. Each one
        /// is still fetched separately, so a missing title does not affect its info text.
        /// </summary>
        public static string ELEMENT_TRANSFER_APPROVE_INFO {
            get {
                return ResourceManager.GetString("ELEMENT_TRANSFER_APPROVE_INFO", resourceCulture);
            }
        }
        
        public static string ELEMENT_TRANSFER_APPROVE_TITLE {
            get {
                return ResourceManager.GetString("ELEMENT_TRANSFER_APPROVE_TITLE", resourceCulture);
            }
        }
        
        public static string ELEMENT_TRANSFER_CHECKING_INFO {
            get {
                return ResourceManager.GetString("ELEMENT_TRANSFER_CHECKING_INFO", resourceCulture);
            }
        }
        
        public static string ELEMENT_TRANSFER_CHECKING_TITLE {
            get {
                return ResourceManager.GetString("ELEMENT_TRANSFER_CHECKING_TITLE", resourceCulture);
            }
        }
        
        /// <summary>
        /// ELSE is a legal identifier because C# is case-sensitive and the keyword is lowercase
        /// else. The getter works like every other in the class.
        /// </summary>
        public static string ELSE {
            get {
                return ResourceManager.GetString("ELSE", resourceCulture);
            }
        }
        
        /// <summary>
        /// Only the message is returned. No address is examined, so the decision that an email is
        /// invalid must be made before this text is read.
        /// </summary>
        public static string EMAIL_INVALID {
            get {
                return ResourceManager.GetString("EMAIL_INVALID", resourceCulture);
            }
        }
        
        public static string ENABLE {
            get {
                return ResourceManager.GetString("ENABLE", resourceCulture);
            }
        }
        
        public static string ENABLE_ACCOUNTING_ALLOCATION {
            get {
                return ResourceManager.GetString("ENABLE_ACCOUNTING_ALLOCATION", resourceCulture);
            }
        }
        
        public static string ENABLE_AUTOMATIC_SEARCHING_COMPANY_NAME {
            get {
                return ResourceManager.GetString("ENABLE_AUTOMATIC_SEARCHING_COMPANY_NAME", resourceCulture);
            }
        }
        
        public static string ENABLE_FTP_SFTP_FILE_SUBMISSION {
            get {
                return ResourceManager.GetString("ENABLE_FTP_SFTP_FILE_SUBMISSION", resourceCulture);
            }
        }
        
        public static string ENABLE_RECEIPTS_COLLECT {
            get {
                return ResourceManager.GetString("ENABLE_RECEIPTS_COLLECT", resourceCulture);
            }
        }
        
        public static string ENABLE_SMART_SCAN_EXCLUDED_TERM {
            get {
                return ResourceManager.GetString("ENABLE_SMART_SCAN_EXCLUDED_TERM", resourceCulture);
            }
        }
        
        public static string ENABLE_SMART_SCAN_EXCLUDED_TERM_HINT {
            get {
                return ResourceManager.GetString("ENABLE_SMART_SCAN_EXCLUDED_TERM_HINT", resourceCulture);
            }
        }
        
        /// <summary>
        /// The property reads text for this setting but does not read or change the setting itself.
        /// Toggling behaviour belongs to whatever code shows this label.
        /// </summary>
        public static string ENABLE_USE_LOCAL_IBAN_FOR_BANK_STATEMENT_EXPORT {
            get {
                return ResourceManager.GetString("ENABLE_USE_LOCAL_IBAN_FOR_BANK_STATEMENT_EXPORT", resourceCulture);
            }
        }
        
        public static string ENABLED {
            get {
                return ResourceManager.GetString("ENABLED", resourceCulture);
            }
        }
        
        public static string END_DATE {
            get {
                return ResourceManager.GetString("END_DATE", resourceCulture);
            }
        }
        
        public static string END_PERIOD_AMOUNT {
            get {
                return ResourceManager.GetString("END_PERIOD_AMOUNT", resourceCulture);
            }
        }
        
        /// <summary>
        /// END_DATE and END_TIME return strings from the resources, not date or time values.
        /// Parsing or culture-specific formatting of actual times is not done here.
        /// </summary>
        public static string END_TIME {
            get {
                return ResourceManager.GetString("END_TIME", resourceCulture);
            }
        }
        
        public static string ENTERPRISE_LIMITATION_INFO {
            get {
                return ResourceManager.GetString("ENTERPRISE_LIMITATION_INFO", resourceCulture);
            }
        }
        
        /// <summary>
        /// The ENTITY_MASS_IMPORT_ keys are plain text entries. Step numbers in their names mean
        /// nothing to the lookup, and no import logic runs here.
        /// </summary>
        public static string ENTITY_MASS_IMPORT_FILE_ERROR {
            get {
                return ResourceManager.GetString("ENTITY_MASS_IMPORT_FILE_ERROR", resourceCulture);
            }
        }
        
        public static string ENTITY_MASS_IMPORT_FILE_FOUND_RIGHT {
            get {
                return ResourceManager.GetString("ENTITY_MASS_IMPORT_FILE_FOUND_RIGHT", resourceCulture);
            }
        }
        
        public static string ENTITY_MASS_IMPORT_FILE_FOUND_WRONG {
            get {
                return ResourceManager.GetString("ENTITY_MASS_IMPORT_FILE_FOUND_WRONG", resourceCulture);
            }
        }
        
        public static string ENTITY_MASS_IMPORT_STEP2_TITLE {
            get {
                return ResourceManager.GetString("ENTITY_MASS_IMPORT_STEP2_TITLE", resourceCulture);
            }
        }
        
        public static string ENTITY_MASS_IMPORT_STEP3_BODY {
            get {
                return ResourceManager.GetString("ENTITY_MASS_IMPORT_STEP3_BODY", resourceCulture);
            }
        }
        
        public static string ENTITY_MASS_IMPORT_STEP3_TITLE {
            get {
                return ResourceManager.GetString("ENTITY_MASS_IMPORT_STEP3_TITLE", resourceCulture);
            }
        }
        
        public static string ENTITY_MISSING_PARAMETER_LINKED_INVOICE {
            get {
                return ResourceManager.GetString("ENTITY_MISSING_PARAMETER_LINKED_INVOICE", resourceCulture);
            }
        }
        
        public static string ENTITY_MODULE_ACCESS_LABEL {
            get {
                return ResourceManager.GetString("ENTITY_MODULE_ACCESS_LABEL", resourceCulture);
            }
        }
        
        /// <summary>
        /// ERROR is a single generic entry. The more specific ERROR_ keys after it are matched by
        /// their full names and never fall back to this one.
        /// </summary>
        public static string ERROR {
            get {
                return ResourceManager.GetString("ERROR", resourceCulture);
            }
        }
        
        public static string ERROR_DUPLICATE_CATEGORY_LABEL {
            get {
                return ResourceManager.GetString("ERROR_DUPLICATE_CATEGORY_LABEL", resourceCulture);
            }
        }
        
        public static string ERROR_DUPLICATE_PURCHASE_REQUEST_INVOICE {
            get {
                return ResourceManager.GetString("ERROR_DUPLICATE_PURCHASE_REQUEST_INVOICE", resourceCulture);
            }
        }
        
        /// <summary>
        /// The ERROR_INVOICE_RECALL_ keys for the accounted, not-found, paid and refused cases are
        /// separate lookups. Which one applies depends on a result the caller already holds, since
        /// this getter receives no input.
        /// </summary>
        public static string ERROR_INVOICE_RECALL_ACCOUNTED {
            get {
                return ResourceManager.GetString("ERROR_INVOICE_RECALL_ACCOUNTED", resourceCulture);
            }
        }
        
        public static string ERROR_INVOICE_RECALL_NOT_FOUND {
            get {
                return ResourceManager.GetString("ERROR_INVOICE_RECALL_NOT_FOUND", resourceCulture);
            }
        }
        
        public static string ERROR_INVOICE_RECALL_PAID {
            get {
                return ResourceManager.GetString("ERROR_INVOICE_RECALL_PAID", resourceCulture);
            }
        }
        
        public static string ERROR_INVOICE_RECALL_REFUSED {
            get {
                return ResourceManager.GetString("ERROR_INVOICE_RECALL_REFUSED", resourceCulture);
            }
        }
        
        /// <summary>
        /// Like every property above, this getter returns null if the key is missing from the
        /// resources for the active culture and its fallbacks. Code that uses this message directly
        /// should expect that possibility.
        /// </summary>
        public static string ERROR_MASS_IMPORT_ACCOUNTING_ACCOUNT_ACTION_WRONG_VALUE {
            get {
                return ResourceManager.GetString("ERROR_MASS_IMPORT_ACCOUNTING_ACCOUNT_ACTION_WRONG_VALUE", resourceCulture);
            }
        }
    }
}
