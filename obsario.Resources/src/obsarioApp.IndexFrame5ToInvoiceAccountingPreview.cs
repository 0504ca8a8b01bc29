/*
 * Exposes localized text entries as static read-only string properties of the partial obsarioApp
 * class, one property per resource key. Every getter passes a string literal identical to its own
 * property name, together with the shared resourceCulture field, to ResourceManager.GetString and
 * returns the result unchanged, adding no caching, fallback or null check. Because resourceCulture
 * is read on each access, the culture in effect at that moment decides which text comes back. The
 * members share no other state and need no call order. They are arranged by key text, with
 * underscores ahead of digits and digits ahead of letters.
 */
using System.Security.Claims;
using System.Text;

namespace obsario.Resources {
    /// <summary>
    /// resources pour l'application OBSARIO
    /// </summary>
    public partial class obsarioApp {

        /// <summary>
        /// The _V2 suffix is part of the key text, so this property reads only the entry stored
        /// under the full name. An entry keyed without the suffix is never consulted by it.
        /// </summary>
        public static string INDEX_FRAME5_PER_MONTH_V2 {
            // Being static, the property can be read without an instance of obsarioApp. Each read
            // repeats the lookup instead of returning a stored value, so a change to
            // resourceCulture between two reads can yield two different texts.
            get {
                // The string literal is the only link between this property and its resource
                // entry. Renaming the property leaves the lookup unchanged, while editing the
                // literal makes the property read a different entry, so the name and literal are
                // kept identical throughout this file.
                return ResourceManager.GetString("INDEX_FRAME5_PER_MONTH_V2", resourceCulture);
            }
        }

        /// <summary>
        /// Sits beside INDEX_FRAME5_PER_MONTH_V2 and shares its _V2 suffix, but it is a separate
        /// key and a separate GetString call. Neither property reads from or derives from the
        /// other.
        /// </summary>
        public static string INDEX_FRAME5_VOLUME_PRICES_V2 {
            get {
                return ResourceManager.GetString("INDEX_FRAME5_VOLUME_PRICES_V2", resourceCulture);
            }
        }

        public static string INDIVIDUAL_COMPANY {
            get {
                return ResourceManager.GetString("INDIVIDUAL_COMPANY", resourceCulture);
            }
        }

        /// <summary>
        /// First of the INFO_ keys. Each INFO_ property performs its own lookup, so
        /// INFO_ADVANCE_PAYMENT_RESTRICTION and INFO_ADVANCE_SUBMIT share a prefix only in name,
        /// and changing one entry never changes the other.
        /// </summary>
        public static string INFO_ADVANCE_PAYMENT_RESTRICTION {
            get {
                return ResourceManager.GetString("INFO_ADVANCE_PAYMENT_RESTRICTION", resourceCulture);
            }
        }

        public static string INFO_ADVANCE_SUBMIT {
            get {
                return ResourceManager.GetString("INFO_ADVANCE_SUBMIT", resourceCulture);
            }
        }

        public static string INFO_APPROVE_INVOICE {
            get {
                return ResourceManager.GetString("INFO_APPROVE_INVOICE", resourceCulture);
            }
        }

        /// <summary>
        /// INFO_AXE_DELETE_CHILD and INFO_AXE_MANAGEMENT_RESTRICTION are two independent entries
        /// under the same INFO_AXE_ prefix. Each is fetched by its full key.
        /// </summary>
        public static string INFO_AXE_DELETE_CHILD {
            get {
                return ResourceManager.GetString("INFO_AXE_DELETE_CHILD", resourceCulture);
            }
        }

        public static string INFO_AXE_MANAGEMENT_RESTRICTION {
            get {
                return ResourceManager.GetString("INFO_AXE_MANAGEMENT_RESTRICTION", resourceCulture);
            }
        }

        /// <summary>
        /// INFO_CANCEL, INFO_CREATION, INFO_DELETE, INFO_DUPLICATE and INFO_MODIFY follow the same
        /// pattern. Their values are whatever the resources hold for the active culture, so one
        /// property can return different texts under two cultures.
        /// </summary>
        public static string INFO_CANCEL {
            get {
                return ResourceManager.GetString("INFO_CANCEL", resourceCulture);
            }
        }

        public static string INFO_CHANGE_MANAGER {
            get {
                return ResourceManager.GetString("INFO_CHANGE_MANAGER", resourceCulture);
            }
        }

        public static string INFO_CREATION {
            get {
                return ResourceManager.GetString("INFO_CREATION", resourceCulture);
            }
        }

        public static string INFO_DELETE {
            get {
                return ResourceManager.GetString("INFO_DELETE", resourceCulture);
            }
        }

        /// <summary>
        /// INFO_DOCUMENT, INFO_DOCUMENT_DESCRIPTION and INFO_DOCUMENT_IDENTIFIER_IS share a prefix,
        /// but each passes its complete key. The bare INFO_DOCUMENT therefore returns only its own
        /// entry and never the text of a longer key.
        /// </summary>
        public static string INFO_DOCUMENT {
            get {
                return ResourceManager.GetString("INFO_DOCUMENT", resourceCulture);
            }
        }

        public static string INFO_DOCUMENT_DESCRIPTION {
            get {
                return ResourceManager.GetString("INFO_DOCUMENT_DESCRIPTION", resourceCulture);
            }
        }

        /// <summary>
        /// No formatting happens in any getter here. If a stored text holds placeholders, the
        /// caller must fill them, because the raw string from GetString is returned as it stands.
        /// </summary>
        public static string INFO_DOCUMENT_IDENTIFIER_IS {
            get {
                return ResourceManager.GetString("INFO_DOCUMENT_IDENTIFIER_IS", resourceCulture);
            }
        }

        public static string INFO_DUPLICATE {
            get {
                return ResourceManager.GetString("INFO_DUPLICATE", resourceCulture);
            }
        }

        public static string INFO_MODIFY {
            get {
                return ResourceManager.GetString("INFO_MODIFY", resourceCulture);
            }
        }

        /// <summary>
        /// INFO_RAISE_LIMITS_MESSAGE and INFO_RAISE_LIMITS_TITLE are two independent entries.
        /// Anything built from both makes two lookups, one per property.
        /// </summary>
        public static string INFO_RAISE_LIMITS_MESSAGE {
            get {
                return ResourceManager.GetString("INFO_RAISE_LIMITS_MESSAGE", resourceCulture);
            }
        }

        public static string INFO_RAISE_LIMITS_TITLE {
            get {
                return ResourceManager.GetString("INFO_RAISE_LIMITS_TITLE", resourceCulture);
            }
        }

        public static string INFO_REACTIVATION {
            get {
                return ResourceManager.GetString("INFO_REACTIVATION", resourceCulture);
            }
        }

        /// <summary>
        /// INFO_ROLE begins a family of five keys: INFO_ROLE, then _ACTION_RESTRICTION,
        /// _EXPENSE_CATEGORY, _EXPORT_FILE and _SELECTION. Each property passes its full key, so
        /// INFO_ROLE and the longer keys that start with it are separate lookups.
        /// </summary>
        public static string INFO_ROLE {
            get {
                return ResourceManager.GetString("INFO_ROLE", resourceCulture);
            }
        }

        public static string INFO_ROLE_ACTION_RESTRICTION {
            get {
                return ResourceManager.GetString("INFO_ROLE_ACTION_RESTRICTION", resourceCulture);
            }
        }

        public static string INFO_ROLE_EXPENSE_CATEGORY {
            get {
                return ResourceManager.GetString("INFO_ROLE_EXPENSE_CATEGORY", resourceCulture);
            }
        }

        public static string INFO_ROLE_EXPORT_FILE {
            get {
                return ResourceManager.GetString("INFO_ROLE_EXPORT_FILE", resourceCulture);
            }
        }

        public static string INFO_ROLE_SELECTION {
            get {
                return ResourceManager.GetString("INFO_ROLE_SELECTION", resourceCulture);
            }
        }

        /// <summary>
        /// INFO_SELECTION is distinct from INFO_ROLE_SELECTION. The two keys share an ending but
        /// look up separate entries.
        /// </summary>
        public static string INFO_SELECTION {
            get {
                return ResourceManager.GetString("INFO_SELECTION", resourceCulture);
            }
        }

        public static string INFO_SUBMIT {
            get {
                return ResourceManager.GetString("INFO_SUBMIT", resourceCulture);
            }
        }

        public static string INFO_SUBMIT_ELEMENT {
            get {
                return ResourceManager.GetString("INFO_SUBMIT_ELEMENT", resourceCulture);
            }
        }

        /// <summary>
        /// INFORMATION shares its opening letters with the INFO_ keys but is its own entry. It
        /// follows INFO_SUBMIT_ELEMENT because the underscore in INFO_ is ordered first.
        /// </summary>
        public static string INFORMATION {
            get {
                return ResourceManager.GetString("INFORMATION", resourceCulture);
            }
        }

        public static string INITIAL {
            get {
                return ResourceManager.GetString("INITIAL", resourceCulture);
            }
        }

        /// <summary>
        /// INSTEAD_OF and INSTEAD_OF_HELP_MESSAGE each pass their full key. The help text is
        /// therefore a separate entry and is not appended to the base text.
        /// </summary>
        public static string INSTEAD_OF {
            get {
                return ResourceManager.GetString("INSTEAD_OF", resourceCulture);
            }
        }

        public static string INSTEAD_OF_HELP_MESSAGE {
            get {
                return ResourceManager.GetString("INSTEAD_OF_HELP_MESSAGE", resourceCulture);
            }
        }

        /// <summary>
        /// INTERNAL_ACCOUNT_ERROR opens the INTERNAL_ keys. It stands apart from the
        /// INTERNAL_GUEST_ and INTERNAL_MAIL_ groups that follow and shares no lookup with them.
        /// </summary>
        public static string INTERNAL_ACCOUNT_ERROR {
            get {
                return ResourceManager.GetString("INTERNAL_ACCOUNT_ERROR", resourceCulture);
            }
        }

        /// <summary>
        /// Start of the INTERNAL_GUEST_ group, which runs through INTERNAL_GUEST_TITLE_LIST.
        /// INTERNAL_GUESTS_DUPLICATE_ALERT and the two INTERNALGUEST_ keys further down use other
        /// prefixes, so a text search for INTERNAL_GUEST_ does not find them.
        /// </summary>
        public static string INTERNAL_GUEST_AUTO_CREATE {
            get {
                return ResourceManager.GetString("INTERNAL_GUEST_AUTO_CREATE", resourceCulture);
            }
        }

        /// <summary>
        /// The three CANNOT_ keys (EDIT_USER, SELECT_OWNER and SELECT_SELF) are separate entries. A
        /// caller that shows one of them picks the property itself, because this class does no
        /// selection.
        /// </summary>
        public static string INTERNAL_GUEST_CANNOT_EDIT_USER {
            get {
                return ResourceManager.GetString("INTERNAL_GUEST_CANNOT_EDIT_USER", resourceCulture);
            }
        }

        public static string INTERNAL_GUEST_CANNOT_SELECT_OWNER {
            get {
                return ResourceManager.GetString("INTERNAL_GUEST_CANNOT_SELECT_OWNER", resourceCulture);
            }
        }

        public static string INTERNAL_GUEST_CANNOT_SELECT_SELF {
            get {
                return ResourceManager.GetString("INTERNAL_GUEST_CANNOT_SELECT_SELF", resourceCulture);
            }
        }

        public static string INTERNAL_GUEST_DELETE_MESSAGE {
            get {
                return ResourceManager.GetString("INTERNAL_GUEST_DELETE_MESSAGE", resourceCulture);
            }
        }

        /// <summary>
        /// INTERNAL_GUEST_ERROR_NOT_UNIQUE and INTERNALGUEST_MAIL_NOT_UNIQUE are different keys in
        /// different prefix groups. Editing one entry leaves the other as it is.
        /// </summary>
        public static string INTERNAL_GUEST_ERROR_NOT_UNIQUE {
            get {
                return ResourceManager.GetString("INTERNAL_GUEST_ERROR_NOT_UNIQUE", resourceCulture);
            }
        }

        public static string INTERNAL_GUEST_HINT {
            get {
                return ResourceManager.GetString("INTERNAL_GUEST_HINT", resourceCulture);
            }
        }

        public static string INTERNAL_GUEST_MASS_IMPORT_FILE_FOUND {
            get {
                return ResourceManager.GetString("INTERNAL_GUEST_MASS_IMPORT_FILE_FOUND", resourceCulture);
            }
        }

        public static string INTERNAL_GUEST_NOTIFICATION {
            get {
                return ResourceManager.GetString("INTERNAL_GUEST_NOTIFICATION", resourceCulture);
            }
        }

        /// <summary>
        /// The plural form is its own entry, and nothing here derives it from a singular key. Each
        /// culture's resources must supply it separately.
        /// </summary>
        public static string INTERNAL_GUEST_PLURAL {
            get {
                return ResourceManager.GetString("INTERNAL_GUEST_PLURAL", resourceCulture);
            }
        }

        public static string INTERNAL_GUEST_TITLE_EDIT {
            get {
                return ResourceManager.GetString("INTERNAL_GUEST_TITLE_EDIT", resourceCulture);
            }
        }

        public static string INTERNAL_GUEST_TITLE_LIST {
            get {
                return ResourceManager.GetString("INTERNAL_GUEST_TITLE_LIST", resourceCulture);
            }
        }

        /// <summary>
        /// The prefix here is INTERNAL_GUESTS_, with an S. This property follows
        /// INTERNAL_GUEST_TITLE_LIST because, at the fifteenth character, the underscore is ordered
        /// ahead of the letter S.
        /// </summary>
        public static string INTERNAL_GUESTS_DUPLICATE_ALERT {
            get {
                return ResourceManager.GetString("INTERNAL_GUESTS_DUPLICATE_ALERT", resourceCulture);
            }
        }

        /// <summary>
        /// INTERNAL_MAIL is both a key of its own and the prefix of the group that follows. The
        /// bare key returns only its own entry, never text from the longer keys.
        /// </summary>
        public static string INTERNAL_MAIL {
            get {
                return ResourceManager.GetString("INTERNAL_MAIL", resourceCulture);
            }
        }

        public static string INTERNAL_MAIL_CLOSE_CONVERSATION {
            get {
                return ResourceManager.GetString("INTERNAL_MAIL_CLOSE_CONVERSATION", resourceCulture);
            }
        }

        public static string INTERNAL_MAIL_CONVERSATION_ADD_IMPOSSIBLE {
            get {
                return ResourceManager.GetString("INTERNAL_MAIL_CONVERSATION_ADD_IMPOSSIBLE", resourceCulture);
            }
        }

        /// <summary>
        /// This is the longest key in this file. The literal must match the resource name character
        /// for character, and a single changed character makes the property read a different entry,
        /// which may not exist at all.
        /// </summary>
        public static string INTERNAL_MAIL_CONVERSATION_ADD_MESSAGE_ALREADY_EXISTING_CONVERSATION {
            get {
                return ResourceManager.GetString("INTERNAL_MAIL_CONVERSATION_ADD_MESSAGE_ALREADY_EXISTING_CONVERSATION", resourceCulture);
            }
        }

        public static string INTERNAL_MAIL_CONVERSATION_CLOSE_MESSAGE {
            get {
                return ResourceManager.GetString("INTERNAL_MAIL_CONVERSATION_CLOSE_MESSAGE", resourceCulture);
            }
        }

        public static string INTERNAL_MAIL_CONVERSATION_CLOSURE_INFORMATIONS {
            get {
                return ResourceManager.GetString("INTERNAL_MAIL_CONVERSATION_CLOSURE_INFORMATIONS", resourceCulture);
            }
        }

        public static string INTERNAL_MAIL_CONVERSATION_DELETE_IMPOSSIBLE {
            get {
                return ResourceManager.GetString("INTERNAL_MAIL_CONVERSATION_DELETE_IMPOSSIBLE", resourceCulture);
            }
        }

        /// <summary>
        /// INTERNAL_MAIL_CONVERSATION_DELETE_MESSAGE and its _REPORT_ACCOUNTED extension are two
        /// entries. The longer one is not built from the shorter one.
        /// </summary>
        public static string INTERNAL_MAIL_CONVERSATION_DELETE_MESSAGE {
            get {
                return ResourceManager.GetString("INTERNAL_MAIL_CONVERSATION_DELETE_MESSAGE", resourceCulture);
            }
        }

        public static string INTERNAL_MAIL_CONVERSATION_DELETE_MESSAGE_REPORT_ACCOUNTED {
            get {
                return ResourceManager.GetString("INTERNAL_MAIL_CONVERSATION_DELETE_MESSAGE_REPORT_ACCOUNTED", resourceCulture);
            }
        }

        public static string INTERNAL_MAIL_CONVERSATION_PARTICIPANTS_NAME {
            get {
                return ResourceManager.GetString("INTERNAL_MAIL_CONVERSATION_PARTICIPANTS_NAME", resourceCulture);
            }
        }

        /// <summary>
        /// INTERNAL_MAIL_DELETE_CONVERSATION sorts after all INTERNAL_MAIL_CONVERSATION_ keys
        /// because D follows C. It shares no lookup with INTERNAL_MAIL_CONVERSATION_DELETE_MESSAGE,
        /// despite the similar words.
        /// </summary>
        public static string INTERNAL_MAIL_DELETE_CONVERSATION {
            get {
                return ResourceManager.GetString("INTERNAL_MAIL_DELETE_CONVERSATION", resourceCulture);
            }
        }

        public static string INTERNAL_MAIL_EXPENSE_OPEN_CONVERSATIONS_COUNT {
            get {
                return ResourceManager.GetString("INTERNAL_MAIL_EXPENSE_OPEN_CONVERSATIONS_COUNT", resourceCulture);
            }
        }

        public static string INTERNAL_MAIL_HINT {
            get {
                return ResourceManager.GetString("INTERNAL_MAIL_HINT", resourceCulture);
            }
        }

        /// <summary>
        /// DAYS, HOURS, MINUTES and SECONDS are four keys that differ only in their last word. This
        /// file does not choose among them, so callers pick the property for the unit they need.
        /// </summary>
        public static string INTERNAL_MAIL_LAST_MESSAGE_SHORT_TIMESTAMP_DAYS {
            get {
                return ResourceManager.GetString("INTERNAL_MAIL_LAST_MESSAGE_SHORT_TIMESTAMP_DAYS", resourceCulture);
            }
        }

        public static string INTERNAL_MAIL_LAST_MESSAGE_SHORT_TIMESTAMP_HOURS {
            get {
                return ResourceManager.GetString("INTERNAL_MAIL_LAST_MESSAGE_SHORT_TIMESTAMP_HOURS", resourceCulture);
            }
        }

        public static string INTERNAL_MAIL_LAST_MESSAGE_SHORT_TIMESTAMP_MINUTES {
            get {
                return ResourceManager.GetString("INTERNAL_MAIL_LAST_MESSAGE_SHORT_TIMESTAMP_MINUTES", resourceCulture);
            }
        }

        public static string INTERNAL_MAIL_LAST_MESSAGE_SHORT_TIMESTAMP_SECONDS {
            get {
                return ResourceManager.GetString("INTERNAL_MAIL_LAST_MESSAGE_SHORT_TIMESTAMP_SECONDS", resourceCulture);
            }
        }

        public static string INTERNAL_MAIL_MESSAGE {
            get {
                return ResourceManager.GetString("INTERNAL_MAIL_MESSAGE", resourceCulture);
            }
        }

        /// <summary>
        /// INTERNAL_MAIL_MESSAGE_TIMESTAMP is a separate key from the four SHORT_TIMESTAMP keys. It
        /// sorts after INTERNAL_MAIL_MESSAGE because that shorter key is a prefix of it.
        /// </summary>
        public static string INTERNAL_MAIL_MESSAGE_TIMESTAMP {
            get {
                return ResourceManager.GetString("INTERNAL_MAIL_MESSAGE_TIMESTAMP", resourceCulture);
            }
        }

        public static string INTERNAL_MAIL_NEED_SAVED_INVOICE {
            get {
                return ResourceManager.GetString("INTERNAL_MAIL_NEED_SAVED_INVOICE", resourceCulture);
            }
        }

        public static string INTERNAL_MAIL_NEW_CONVERSATION {
            get {
                return ResourceManager.GetString("INTERNAL_MAIL_NEW_CONVERSATION", resourceCulture);
            }
        }

        /// <summary>
        /// NEW_MESSAGE_HINT, NEW_MESSAGE_KEYBOARD_SHORTCUT and NEW_MESSAGE_PLACEHOLDER are three
        /// independent entries, ordered H, K, P by their last word.
        /// </summary>
        public static string INTERNAL_MAIL_NEW_MESSAGE_HINT {
            get {
                return ResourceManager.GetString("INTERNAL_MAIL_NEW_MESSAGE_HINT", resourceCulture);
            }
        }

        public static string INTERNAL_MAIL_NEW_MESSAGE_KEYBOARD_SHORTCUT {
            get {
                return ResourceManager.GetString("INTERNAL_MAIL_NEW_MESSAGE_KEYBOARD_SHORTCUT", resourceCulture);
            }
        }

        public static string INTERNAL_MAIL_NEW_MESSAGE_PLACEHOLDER {
            get {
                return ResourceManager.GetString("INTERNAL_MAIL_NEW_MESSAGE_PLACEHOLDER", resourceCulture);
            }
        }

        /// <summary>
        /// Three status keys follow: CLOSED, OPENED and WAITING_REPORTING_EMPLOYEE_ANSWER. They are
        /// plain strings, so mapping a status value to one of them is left to the caller.
        /// </summary>
        public static string INTERNAL_MAIL_STATUS_CLOSED {
            get {
                return ResourceManager.GetString("INTERNAL_MAIL_STATUS_CLOSED", resourceCulture);
            }
        }

        public static string INTERNAL_MAIL_STATUS_OPENED {
            get {
                return ResourceManager.GetString("INTERNAL_MAIL_STATUS_OPENED", resourceCulture);
            }
        }

        public static string INTERNAL_MAIL_STATUS_WAITING_REPORTING_EMPLOYEE_ANSWER {
            get {
                return ResourceManager.GetString("INTERNAL_MAIL_STATUS_WAITING_REPORTING_EMPLOYEE_ANSWER", resourceCulture);
            }
        }

        /// <summary>
        /// The INTERNALGUEST_ prefix has no underscore between INTERNAL and GUEST, unlike
        /// INTERNAL_GUEST_. These two keys sort after every INTERNAL_ key because the underscore is
        /// ordered ahead of G.
        /// </summary>
        public static string INTERNALGUEST_EXPORT {
            get {
                return ResourceManager.GetString("INTERNALGUEST_EXPORT", resourceCulture);
            }
        }

        public static string INTERNALGUEST_MAIL_NOT_UNIQUE {
            get {
                return ResourceManager.GetString("INTERNALGUEST_MAIL_NOT_UNIQUE", resourceCulture);
            }
        }

        /// <summary>
        /// The credit and debit account keys each have a _HELP companion. All four are separate
        /// lookups, so updating a label does not update its help text.
        /// </summary>
        public static string INTRA_COMMUNITY_VAT_CREDIT_ACCOUNT {
            get {
                return ResourceManager.GetString("INTRA_COMMUNITY_VAT_CREDIT_ACCOUNT", resourceCulture);
            }
        }

        public static string INTRA_COMMUNITY_VAT_CREDIT_ACCOUNT_HELP {
            get {
                return ResourceManager.GetString("INTRA_COMMUNITY_VAT_CREDIT_ACCOUNT_HELP", resourceCulture);
            }
        }

        public static string INTRA_COMMUNITY_VAT_DEBIT_ACCOUNT {
            get {
                return ResourceManager.GetString("INTRA_COMMUNITY_VAT_DEBIT_ACCOUNT", resourceCulture);
            }
        }

        public static string INTRA_COMMUNITY_VAT_DEBIT_ACCOUNT_HELP {
            get {
                return ResourceManager.GetString("INTRA_COMMUNITY_VAT_DEBIT_ACCOUNT_HELP", resourceCulture);
            }
        }

        /// <summary>
        /// The INVALID_ keys begin here, eight in all, through
        /// INVALID_TAX_PAYER_IDENTIFICATION_NUMBER. Each returns a stored message, and no
        /// validation is done by these properties.
        /// </summary>
        public static string INVALID_AMOUNT {
            get {
                return ResourceManager.GetString("INVALID_AMOUNT", resourceCulture);
            }
        }

        public static string INVALID_DOMAIN_ERROR_MESSAGE {
            get {
                return ResourceManager.GetString("INVALID_DOMAIN_ERROR_MESSAGE", resourceCulture);
            }
        }

        public static string INVALID_FORMAT_ONLY_INTEGER_ALLOWED {
            get {
                return ResourceManager.GetString("INVALID_FORMAT_ONLY_INTEGER_ALLOWED", resourceCulture);
            }
        }

        public static string INVALID_MAIL_ERROR_MESSAGE {
            get {
                return ResourceManager.GetString("INVALID_MAIL_ERROR_MESSAGE", resourceCulture);
            }
        }

        public static string INVALID_PASSWORD {
            get {
                return ResourceManager.GetString("INVALID_PASSWORD", resourceCulture);
            }
        }

        public static string INVALID_PHONE {
            get {
                return ResourceManager.GetString("INVALID_PHONE", resourceCulture);
            }
        }

        public static string INVALID_PIN {
            get {
                return ResourceManager.GetString("INVALID_PIN", resourceCulture);
            }
        }

        public static string INVALID_TAX_PAYER_IDENTIFICATION_NUMBER {
            get {
                return ResourceManager.GetString("INVALID_TAX_PAYER_IDENTIFICATION_NUMBER", resourceCulture);
            }
        }

        /// <summary>
        /// Start of the INVOICE_ACCOUNTING_ACCOUNT_EXPORT_ keys. SPREADSHEET_TITLE comes before the
        /// TEMPLATE_ keys because S sorts before T.
        /// </summary>
        public static string INVOICE_ACCOUNTING_ACCOUNT_EXPORT_SPREADSHEET_TITLE {
            get {
                return ResourceManager.GetString("INVOICE_ACCOUNTING_ACCOUNT_EXPORT_SPREADSHEET_TITLE", resourceCulture);
            }
        }

        /// <summary>
        /// The TEMPLATE_ACTION_ keys come in label and _DESCRIPTION pairs for CREATE, DELETE, EMPTY
        /// and UPDATE, plus HEADER and TITLE. Each member of a pair is fetched on its own.
        /// </summary>
        public static string INVOICE_ACCOUNTING_ACCOUNT_EXPORT_TEMPLATE_ACTION_CREATE {
            get {
                return ResourceManager.GetString("INVOICE_ACCOUNTING_ACCOUNT_EXPORT_TEMPLATE_ACTION_CREATE", resourceCulture);
            }
        }

        public static string INVOICE_ACCOUNTING_ACCOUNT_EXPORT_TEMPLATE_ACTION_CREATE_DESCRIPTION {
            get {
                return ResourceManager.GetString("INVOICE_ACCOUNTING_ACCOUNT_EXPORT_TEMPLATE_ACTION_CREATE_DESCRIPTION", resourceCulture);
            }
        }

        public static string INVOICE_ACCOUNTING_ACCOUNT_EXPORT_TEMPLATE_ACTION_DELETE {
            get {
                return ResourceManager.GetString("INVOICE_ACCOUNTING_ACCOUNT_EXPORT_TEMPLATE_ACTION_DELETE", resourceCulture);
            }
        }

        public static string INVOICE_ACCOUNTING_ACCOUNT_EXPORT_TEMPLATE_ACTION_DELETE_DESCRIPTION {
            get {
                return ResourceManager.GetString("INVOICE_ACCOUNTING_ACCOUNT_EXPORT_TEMPLATE_ACTION_DELETE_DESCRIPTION", resourceCulture);
            }
        }

        public static string INVOICE_ACCOUNTING_ACCOUNT_EXPORT_TEMPLATE_ACTION_EMPTY {
            get {
                return ResourceManager.GetString("INVOICE_ACCOUNTING_ACCOUNT_EXPORT_TEMPLATE_ACTION_EMPTY", resourceCulture);
            }
        }

        public static string INVOICE_ACCOUNTING_ACCOUNT_EXPORT_TEMPLATE_ACTION_EMPTY_DESCRIPTION {
            get {
                return ResourceManager.GetString("INVOICE_ACCOUNTING_ACCOUNT_EXPORT_TEMPLATE_ACTION_EMPTY_DESCRIPTION", resourceCulture);
            }
        }

        public static string INVOICE_ACCOUNTING_ACCOUNT_EXPORT_TEMPLATE_ACTION_HEADER {
            get {
                return ResourceManager.GetString("INVOICE_ACCOUNTING_ACCOUNT_EXPORT_TEMPLATE_ACTION_HEADER", resourceCulture);
            }
        }

        public static string INVOICE_ACCOUNTING_ACCOUNT_EXPORT_TEMPLATE_ACTION_TITLE {
            get {
                return ResourceManager.GetString("INVOICE_ACCOUNTING_ACCOUNT_EXPORT_TEMPLATE_ACTION_TITLE", resourceCulture);
            }
        }

        public static string INVOICE_ACCOUNTING_ACCOUNT_EXPORT_TEMPLATE_ACTION_UPDATE {
            get {
                return ResourceManager.GetString("INVOICE_ACCOUNTING_ACCOUNT_EXPORT_TEMPLATE_ACTION_UPDATE", resourceCulture);
            }
        }

        public static string INVOICE_ACCOUNTING_ACCOUNT_EXPORT_TEMPLATE_ACTION_UPDATE_DESCRIPTION {
            get {
                return ResourceManager.GetString("INVOICE_ACCOUNTING_ACCOUNT_EXPORT_TEMPLATE_ACTION_UPDATE_DESCRIPTION", resourceCulture);
            }
        }

        /// <summary>
        /// The ASSET_ACCOUNT_ keys are CHOICE, CHOICE_NO_DESCRIPTION, CHOICE_YES,
        /// CHOICE_YES_DESCRIPTION, HEADER and TITLE. As elsewhere, a longer key is never derived
        /// from a shorter one it starts with.
        /// </summary>
        public static string INVOICE_ACCOUNTING_ACCOUNT_EXPORT_TEMPLATE_ASSET_ACCOUNT_CHOICE {
            get {
                return ResourceManager.GetString("INVOICE_ACCOUNTING_ACCOUNT_EXPORT_TEMPLATE_ASSET_ACCOUNT_CHOICE", resourceCulture);
            }
        }

        public static string INVOICE_ACCOUNTING_ACCOUNT_EXPORT_TEMPLATE_ASSET_ACCOUNT_CHOICE_NO_DESCRIPTION {
            get {
                return ResourceManager.GetString("INVOICE_ACCOUNTING_ACCOUNT_EXPORT_TEMPLATE_ASSET_ACCOUNT_CHOICE_NO_DESCRIPTION", resourceCulture);
            }
        }

        public static string INVOICE_ACCOUNTING_ACCOUNT_EXPORT_TEMPLATE_ASSET_ACCOUNT_CHOICE_YES {
            get {
                return ResourceManager.GetString("INVOICE_ACCOUNTING_ACCOUNT_EXPORT_TEMPLATE_ASSET_ACCOUNT_CHOICE_YES", resourceCulture);
            }
        }

        public static string INVOICE_ACCOUNTING_ACCOUNT_EXPORT_TEMPLATE_ASSET_ACCOUNT_CHOICE_YES_DESCRIPTION {
            get {
                return ResourceManager.GetString("INVOICE_ACCOUNTING_ACCOUNT_EXPORT_TEMPLATE_ASSET_ACCOUNT_CHOICE_YES_DESCRIPTION", resourceCulture);
            }
        }

        public static string INVOICE_ACCOUNTING_ACCOUNT_EXPORT_TEMPLATE_ASSET_ACCOUNT_HEADER {
            get {
                return ResourceManager.GetString("INVOICE_ACCOUNTING_ACCOUNT_EXPORT_TEMPLATE_ASSET_ACCOUNT_HEADER", resourceCulture);
            }
        }

        public static string INVOICE_ACCOUNTING_ACCOUNT_EXPORT_TEMPLATE_ASSET_ACCOUNT_TITLE {
            get {
                return ResourceManager.GetString("INVOICE_ACCOUNTING_ACCOUNT_EXPORT_TEMPLATE_ASSET_ACCOUNT_TITLE", resourceCulture);
            }
        }

        public static string INVOICE_ACCOUNTING_ACCOUNT_EXPORT_TEMPLATE_DESCRIPTION_TITLE {
            get {
                return ResourceManager.GetString("INVOICE_ACCOUNTING_ACCOUNT_EXPORT_TEMPLATE_DESCRIPTION_TITLE", resourceCulture);
            }
        }

        /// <summary>
        /// EXEMPLE is spelled as it is in the stored key. Changing the literal's spelling would
        /// make the getter read another entry.
        /// </summary>
        public static string INVOICE_ACCOUNTING_ACCOUNT_EXPORT_TEMPLATE_EXEMPLE_LABEL {
            get {
                return ResourceManager.GetString("INVOICE_ACCOUNTING_ACCOUNT_EXPORT_TEMPLATE_EXEMPLE_LABEL", resourceCulture);
            }
        }

        public static string INVOICE_ACCOUNTING_ACCOUNT_EXPORT_TEMPLATE_HELP_DESCRIPTION {
            get {
                return ResourceManager.GetString("INVOICE_ACCOUNTING_ACCOUNT_EXPORT_TEMPLATE_HELP_DESCRIPTION", resourceCulture);
            }
        }

        public static string INVOICE_ACCOUNTING_ACCOUNT_EXPORT_TEMPLATE_HELP_TITLE {
            get {
                return ResourceManager.GetString("INVOICE_ACCOUNTING_ACCOUNT_EXPORT_TEMPLATE_HELP_TITLE", resourceCulture);
            }
        }

        public static string INVOICE_ACCOUNTING_ACCOUNT_EXPORT_TEMPLATE_IMPORT_TITLE {
            get {
                return ResourceManager.GetString("INVOICE_ACCOUNTING_ACCOUNT_EXPORT_TEMPLATE_IMPORT_TITLE", resourceCulture);
            }
        }

        public static string INVOICE_ACCOUNTING_ACCOUNT_EXPORT_TEMPLATE_LABEL_HEADER {
            get {
                return ResourceManager.GetString("INVOICE_ACCOUNTING_ACCOUNT_EXPORT_TEMPLATE_LABEL_HEADER", resourceCulture);
            }
        }

        public static string INVOICE_ACCOUNTING_ACCOUNT_EXPORT_TEMPLATE_LABEL_TITLE {
            get {
                return ResourceManager.GetString("INVOICE_ACCOUNTING_ACCOUNT_EXPORT_TEMPLATE_LABEL_TITLE", resourceCulture);
            }
        }

        public static string INVOICE_ACCOUNTING_ACCOUNT_EXPORT_TEMPLATE_NUMBER_HEADER {
            get {
                return ResourceManager.GetString("INVOICE_ACCOUNTING_ACCOUNT_EXPORT_TEMPLATE_NUMBER_HEADER", resourceCulture);
            }
        }

        public static string INVOICE_ACCOUNTING_ACCOUNT_EXPORT_TEMPLATE_NUMBER_TITLE {
            get {
                return ResourceManager.GetString("INVOICE_ACCOUNTING_ACCOUNT_EXPORT_TEMPLATE_NUMBER_TITLE", resourceCulture);
            }
        }

        public static string INVOICE_ACCOUNTING_ACCOUNT_EXPORT_TEMPLATE_REQUIRED {
            get {
                return ResourceManager.GetString("INVOICE_ACCOUNTING_ACCOUNT_EXPORT_TEMPLATE_REQUIRED", resourceCulture);
            }
        }

        public static string INVOICE_ACCOUNTING_ACCOUNT_EXPORT_TEMPLATE_VAT_CHOICE {
            get {
                return ResourceManager.GetString("INVOICE_ACCOUNTING_ACCOUNT_EXPORT_TEMPLATE_VAT_CHOICE", resourceCulture);
            }
        }

        /// <summary>
        /// The VAT_CHOICE_ keys end in 0, 100 and 20 as text. Because they are ordered by
        /// characters, _100 comes before _20. The suffix is only part of the key and is not parsed
        /// or used as a number.
        /// </summary>
        public static string INVOICE_ACCOUNTING_ACCOUNT_EXPORT_TEMPLATE_VAT_CHOICE_0 {
            get {
                return ResourceManager.GetString("INVOICE_ACCOUNTING_ACCOUNT_EXPORT_TEMPLATE_VAT_CHOICE_0", resourceCulture);
            }
        }

        public static string INVOICE_ACCOUNTING_ACCOUNT_EXPORT_TEMPLATE_VAT_CHOICE_100 {
            get {
                return ResourceManager.GetString("INVOICE_ACCOUNTING_ACCOUNT_EXPORT_TEMPLATE_VAT_CHOICE_100", resourceCulture);
            }
        }

        public static string INVOICE_ACCOUNTING_ACCOUNT_EXPORT_TEMPLATE_VAT_CHOICE_20 {
            get {
                return ResourceManager.GetString("INVOICE_ACCOUNTING_ACCOUNT_EXPORT_TEMPLATE_VAT_CHOICE_20", resourceCulture);
            }
        }

        public static string INVOICE_ACCOUNTING_ACCOUNT_EXPORT_TEMPLATE_VAT_HEADER {
            get {
                return ResourceManager.GetString("INVOICE_ACCOUNTING_ACCOUNT_EXPORT_TEMPLATE_VAT_HEADER", resourceCulture);
            }
        }

        public static string INVOICE_ACCOUNTING_ACCOUNT_EXPORT_TEMPLATE_VAT_TITLE {
            get {
                return ResourceManager.GetString("INVOICE_ACCOUNTING_ACCOUNT_EXPORT_TEMPLATE_VAT_TITLE", resourceCulture);
            }
        }

        public static string INVOICE_ACCOUNTING_ACCOUNT_EXPORT_TEMPLATE_WARNING_FORMAT_TITLE {
            get {
                return ResourceManager.GetString("INVOICE_ACCOUNTING_ACCOUNT_EXPORT_TEMPLATE_WARNING_FORMAT_TITLE", resourceCulture);
            }
        }

        public static string INVOICE_ACCOUNTING_DATE {
            get {
                return ResourceManager.GetString("INVOICE_ACCOUNTING_DATE", resourceCulture);
            }
        }

        /// <summary>
        /// A message split across LINE1 and LINE2 takes two lookups. Any joining, spacing or line
        /// break between the two parts is up to the caller.
        /// </summary>
        public static string INVOICE_ACCOUNTING_DELETE_MESSAGE_LINE1 {
            get {
                return ResourceManager.GetString("INVOICE_ACCOUNTING_DELETE_MESSAGE_LINE1", resourceCulture);
            }
        }

        public static string INVOICE_ACCOUNTING_DELETE_MESSAGE_LINE2 {
            get {
                return ResourceManager.GetString("INVOICE_ACCOUNTING_DELETE_MESSAGE_LINE2", resourceCulture);
            }
        }

        /// <summary>
        /// INVOICE_ACCOUNTING_LINES_HINT sorts after LINE2 because the digit 2 comes before the
        /// letter S. It is a separate key, not a third line of the delete message.
        /// </summary>
        public static string INVOICE_ACCOUNTING_LINES_HINT {
            get {
                return ResourceManager.GetString("INVOICE_ACCOUNTING_LINES_HINT", resourceCulture);
            }
        }

        /// <summary>
        /// INVOICE_ACCOUNTING_PREVIEW is the bare key of the preview group. The error keys below
        /// extend it but are looked up separately.
        /// </summary>
        public static string INVOICE_ACCOUNTING_PREVIEW {
            get {
                return ResourceManager.GetString("INVOICE_ACCOUNTING_PREVIEW", resourceCulture);
            }
        }

        /// <summary>
        /// Two naming styles meet here. ERROR_6 and ERROR_7 put an underscore before the digit,
        /// while ERROR1 to ERROR6 further down do not. ERROR_6 and ERROR6 are therefore two keys
        /// with two entries, and choosing one over the other changes which text is returned.
        /// </summary>
        public static string INVOICE_ACCOUNTING_PREVIEW_ERROR_6 {
            get {
                return ResourceManager.GetString("INVOICE_ACCOUNTING_PREVIEW_ERROR_6", resourceCulture);
            }
        }

        public static string INVOICE_ACCOUNTING_PREVIEW_ERROR_7 {
            get {
                return ResourceManager.GetString("INVOICE_ACCOUNTING_PREVIEW_ERROR_7", resourceCulture);
            }
        }

        /// <summary>
        /// ERROR_TITLE sits between ERROR_7 and ERROR1 because, in this ordering, the underscore
        /// comes ahead of the digits.
        /// </summary>
        public static string INVOICE_ACCOUNTING_PREVIEW_ERROR_TITLE {
            get {
                return ResourceManager.GetString("INVOICE_ACCOUNTING_PREVIEW_ERROR_TITLE", resourceCulture);
            }
        }

        /// <summary>
        /// ERROR1 through ERROR6 form the numbered series without an underscore. The number is only
        /// part of the key text, and no code here maps an error value to one of these properties.
        /// </summary>
        public static string INVOICE_ACCOUNTING_PREVIEW_ERROR1 {
            get {
                return ResourceManager.GetString("INVOICE_ACCOUNTING_PREVIEW_ERROR1", resourceCulture);
            }
        }

        public static string INVOICE_ACCOUNTING_PREVIEW_ERROR2 {
            get {
                return ResourceManager.GetString("INVOICE_ACCOUNTING_PREVIEW_ERROR2", resourceCulture);
            }
        }

        public static string INVOICE_ACCOUNTING_PREVIEW_ERROR3 {
            get {
                return ResourceManager.GetString("INVOICE_ACCOUNTING_PREVIEW_ERROR3", resourceCulture);
            }
        }

        public static string INVOICE_ACCOUNTING_PREVIEW_ERROR4 {
            get {
                return ResourceManager.GetString("INVOICE_ACCOUNTING_PREVIEW_ERROR4", resourceCulture);
            }
        }

        public static string INVOICE_ACCOUNTING_PREVIEW_ERROR5 {
            get {
                return ResourceManager.GetString("INVOICE_ACCOUNTING_PREVIEW_ERROR5", resourceCulture);
            }
        }

        /// <summary>
        /// INVOICE_ACCOUNTING_PREVIEW_ERROR6 differs from INVOICE_ACCOUNTING_PREVIEW_ERROR_6 only
        /// by the underscore. Both are read independently with the current resourceCulture, so each
        /// needs its own entry in the resources.
        /// </summary>
        public static string INVOICE_ACCOUNTING_PREVIEW_ERROR6 {
            get {
                return ResourceManager.GetString("INVOICE_ACCOUNTING_PREVIEW_ERROR6", resourceCulture);
            }
        }
    }
}
