/*
 * Exposes one get-only static string property per resource key. Each property returns the text
 * stored under a key spelled exactly like the property name, read through the class's
 * ResourceManager with the culture held in resourceCulture. Nothing is stored in this file: every
 * read is a fresh GetString call, so a change to resourceCulture shows up on the next read. The
 * properties share only those two members and can be read in any order.
 */
using System.Resources;

namespace obsario.Resources
{
    public partial class obsarioApp
    {
        /// <summary>
        /// Each accessor gets its text the same way. GetString searches the resources for
        /// resourceCulture first, then its parent cultures, then the neutral resources, and returns
        /// the first match. If no culture has the key, the result is null, so a caller that formats
        /// or measures the text should allow for null. The lookup uses the quoted literal, not the
        /// property name. Renaming the property keeps the lookup working, but editing the literal
        /// without the resource files makes it miss.
        /// </summary>
        public static string BUDGET_DELETE_MESSAGE { get => ResourceManager.GetString("BUDGET_DELETE_MESSAGE", resourceCulture); }
        /// <summary>
        /// Every read calls GetString again, and the resource manager keeps loaded resource sets
        /// itself, so repeated reads do not reload files. A caller that keeps the returned string,
        /// though, will not see a later change of culture.
        /// </summary>
        public static string BUDGET_DELETED { get => ResourceManager.GetString("BUDGET_DELETED", resourceCulture); }
        public static string BUDGET_END_DATE { get => ResourceManager.GetString("BUDGET_END_DATE", resourceCulture); }
        public static string BUDGET_EXPORT_ERROR { get => ResourceManager.GetString("BUDGET_EXPORT_ERROR", resourceCulture); }
        public static string BUDGET_EXPORT_EXCEL { get => ResourceManager.GetString("BUDGET_EXPORT_EXCEL", resourceCulture); }
        public static string BUDGET_EXPORT_EXCEL_MASS_IMPORT_MODEL { get => ResourceManager.GetString("BUDGET_EXPORT_EXCEL_MASS_IMPORT_MODEL", resourceCulture); }
        /// <summary>
        /// If resourceCulture is null, GetString uses the reading thread's current UI culture. The
        /// language of this text then follows whichever thread reads it: a background thread with a
        /// different CurrentUICulture gets its own language.
        /// </summary>
        public static string BUDGET_INVALID_PERIOD { get => ResourceManager.GetString("BUDGET_INVALID_PERIOD", resourceCulture); }
        public static string BUDGET_MASS_IMPORT_STEP3_ERROR_IMPORTING { get => ResourceManager.GetString("BUDGET_MASS_IMPORT_STEP3_ERROR_IMPORTING", resourceCulture); }
        public static string BUDGET_NAME { get => ResourceManager.GetString("BUDGET_NAME", resourceCulture); }
        public static string BUDGET_NEGATIVE_AMOUNT_CONSUMED_HINT { get => ResourceManager.GetString("BUDGET_NEGATIVE_AMOUNT_CONSUMED_HINT", resourceCulture); }
        public static string BUDGET_OVERFLOW { get => ResourceManager.GetString("BUDGET_OVERFLOW", resourceCulture); }
        public static string BUDGET_OVERLAP_ERROR { get => ResourceManager.GetString("BUDGET_OVERLAP_ERROR", resourceCulture); }
        /// <summary>
        /// The singular and plural forms are two separate keys, and nothing here counts items or
        /// chooses between them. For example, a caller with one overlapping budget would read
        /// BUDGET_OVERLAP_INDICATION_SINGULAR, and with three it would read this plural key.
        /// </summary>
        public static string BUDGET_OVERLAP_INDICATION_PLURAL { get => ResourceManager.GetString("BUDGET_OVERLAP_INDICATION_PLURAL", resourceCulture); }
        public static string BUDGET_OVERLAP_INDICATION_SINGULAR { get => ResourceManager.GetString("BUDGET_OVERLAP_INDICATION_SINGULAR", resourceCulture); }
        public static string BUDGET_SINGULAR { get => ResourceManager.GetString("BUDGET_SINGULAR", resourceCulture); }
        public static string BUDGET_START_DATE { get => ResourceManager.GetString("BUDGET_START_DATE", resourceCulture); }
        public static string BUDGET_TO_COME { get => ResourceManager.GetString("BUDGET_TO_COME", resourceCulture); }
        public static string BUDGETS_FILTER { get => ResourceManager.GetString("BUDGETS_FILTER", resourceCulture); }
        public static string BULK_APPROVAL_ERROR_SUPPLIER_INVOICES { get => ResourceManager.GetString("BULK_APPROVAL_ERROR_SUPPLIER_INVOICES", resourceCulture); }
        public static string BULK_PAY_ERROR_SUPPLIER_INVOICES { get => ResourceManager.GetString("BULK_PAY_ERROR_SUPPLIER_INVOICES", resourceCulture); }
        /// <summary>
        /// This key is separate from BUSINESS_MANAGE_USERS_HINT on the next line. Each is looked up
        /// on its own, and a missing one does not fall back to the other; fallback only moves
        /// between cultures for the same key.
        /// </summary>
        public static string BUSINESS_MANAGE_USERS_BRED_HINT { get => ResourceManager.GetString("BUSINESS_MANAGE_USERS_BRED_HINT", resourceCulture); }
        public static string BUSINESS_MANAGE_USERS_HINT { get => ResourceManager.GetString("BUSINESS_MANAGE_USERS_HINT", resourceCulture); }
        public static string BUSINESS_REPORT_STATUS_HINT { get => ResourceManager.GetString("BUSINESS_REPORT_STATUS_HINT", resourceCulture); }
        public static string BUSINESS_TRIP_DAYS { get => ResourceManager.GetString("BUSINESS_TRIP_DAYS", resourceCulture); }
        public static string BUSINESS_TRIP_LOCATION { get => ResourceManager.GetString("BUSINESS_TRIP_LOCATION", resourceCulture); }
        public static string BUSINESS_TRIP_NAME { get => ResourceManager.GetString("BUSINESS_TRIP_NAME", resourceCulture); }
        /// <summary>
        /// The key is matched with the resource manager's case setting. With the default of
        /// case-sensitive matching, BY and a lower-case by are different keys, so the literal must
        /// match the resource name exactly.
        /// </summary>
        public static string BY { get => ResourceManager.GetString("BY", resourceCulture); }
        public static string BY_ACCESS_SHARING { get => ResourceManager.GetString("BY_ACCESS_SHARING", resourceCulture); }
        public static string BY_DEFAULT { get => ResourceManager.GetString("BY_DEFAULT", resourceCulture); }
        public static string BY_DEFAULT_INFO { get => ResourceManager.GetString("BY_DEFAULT_INFO", resourceCulture); }
        public static string BY_USERNAME { get => ResourceManager.GetString("BY_USERNAME", resourceCulture); }
        /// <summary>
        /// Despite the CALCULATED_ prefix on this accessor and the next three, nothing is
        /// calculated here. Each one only returns stored text.
        /// </summary>
        public static string CALCULATED_DUE_DATE { get => ResourceManager.GetString("CALCULATED_DUE_DATE", resourceCulture); }
        public static string CALCULATED_EXCHANGE_RATE { get => ResourceManager.GetString("CALCULATED_EXCHANGE_RATE", resourceCulture); }
        public static string CALCULATED_EXPIRY_DATE { get => ResourceManager.GetString("CALCULATED_EXPIRY_DATE", resourceCulture); }
        public static string CALCULATED_EXPIRY_DATE_HELP { get => ResourceManager.GetString("CALCULATED_EXPIRY_DATE_HELP", resourceCulture); }
        public static string CALENDAR_DAYS { get => ResourceManager.GetString("CALENDAR_DAYS", resourceCulture); }
        /// <summary>
        /// Here the base key has no suffix and only the plural form carries one. CARD_COUNT below
        /// is the reverse, with the suffix on the singular, so the caller must pair each base key
        /// with the right form.
        /// </summary>
        public static string CALENDAR_MORE_ITEMS { get => ResourceManager.GetString("CALENDAR_MORE_ITEMS", resourceCulture); }
        public static string CALENDAR_MORE_ITEMS_PLURAL { get => ResourceManager.GetString("CALENDAR_MORE_ITEMS_PLURAL", resourceCulture); }
        public static string CAMT053_BANK_STATEMENT { get => ResourceManager.GetString("CAMT053_BANK_STATEMENT", resourceCulture); }
        public static string CAMT053_GENERATION_FREQUENCY_REQUIRED { get => ResourceManager.GetString("CAMT053_GENERATION_FREQUENCY_REQUIRED", resourceCulture); }
        public static string CAN_CUSTOMIZE_TEMPLATE_IMPORT_TRANSACTION { get => ResourceManager.GetString("CAN_CUSTOMIZE_TEMPLATE_IMPORT_TRANSACTION", resourceCulture); }
        public static string CAN_ENTER_WEBSITE_AUTOMATICALLY_RETRIEVE_LOGO { get => ResourceManager.GetString("CAN_ENTER_WEBSITE_AUTOMATICALLY_RETRIEVE_LOGO", resourceCulture); }
        /// <summary>
        /// A getter with no setter: the text can only be changed in the resource files, never by
        /// assigning to the property.
        /// </summary>
        public static string CANCEL { get => ResourceManager.GetString("CANCEL", resourceCulture); }
        public static string CANCEL_DELETE_SUPPLIER_INVOICE_MESSAGE { get => ResourceManager.GetString("CANCEL_DELETE_SUPPLIER_INVOICE_MESSAGE", resourceCulture); }
        public static string CANCEL_DELETE_TITLE { get => ResourceManager.GetString("CANCEL_DELETE_TITLE", resourceCulture); }
        public static string CANCEL_MODIFICATION { get => ResourceManager.GetString("CANCEL_MODIFICATION", resourceCulture); }
        public static string CANNOT_ADD_COMMENT_AUTOMATICALLY { get => ResourceManager.GetString("CANNOT_ADD_COMMENT_AUTOMATICALLY", resourceCulture); }
        public static string CANT_CHANGE_FIXIK_CATEGORY_HAS_EXPENSES { get => ResourceManager.GetString("CANT_CHANGE_FIXIK_CATEGORY_HAS_EXPENSES", resourceCulture); }
        public static string CANT_HAVE_TWO_IDENTICAL_FIELDS { get => ResourceManager.GetString("CANT_HAVE_TWO_IDENTICAL_FIELDS", resourceCulture); }
        public static string CAPTION { get => ResourceManager.GetString("CAPTION", resourceCulture); }
        public static string CARD { get => ResourceManager.GetString("CARD", resourceCulture); }
        public static string CARD_3DS_ACTIVATION_PATH_INFO { get => ResourceManager.GetString("CARD_3DS_ACTIVATION_PATH_INFO", resourceCulture); }
        public static string CARD_3DS_ACTIVATION_PATH_MAIN { get => ResourceManager.GetString("CARD_3DS_ACTIVATION_PATH_MAIN", resourceCulture); }
        public static string CARD_3DS_CONFIGURATION_CHANGE { get => ResourceManager.GetString("CARD_3DS_CONFIGURATION_CHANGE", resourceCulture); }
        public static string CARD_3DS_CONFIGURATION_CHANGE_SHORT { get => ResourceManager.GetString("CARD_3DS_CONFIGURATION_CHANGE_SHORT", resourceCulture); }
        public static string CARD_3DS_CONFIGURE { get => ResourceManager.GetString("CARD_3DS_CONFIGURE", resourceCulture); }
        public static string CARD_3DS_EXPLANATION { get => ResourceManager.GetString("CARD_3DS_EXPLANATION", resourceCulture); }
        public static string CARD_3DS_INFORMATION_HEADER { get => ResourceManager.GetString("CARD_3DS_INFORMATION_HEADER", resourceCulture); }
        /// <summary>
        /// This whole-rules key exists alongside the three PART keys below. Reading it does not
        /// read or combine the parts, and reading the parts does not read it.
        /// </summary>
        public static string CARD_3DS_PASSWORD_RULES { get => ResourceManager.GetString("CARD_3DS_PASSWORD_RULES", resourceCulture); }
        /// <summary>
        /// The three parts are independent lookups. Nothing here joins them or fixes their order,
        /// so a caller that shows them together builds the text from three reads. Each read can
        /// fall back to a different culture or return null on its own.
        /// </summary>
        public static string CARD_3DS_PASSWORD_RULES_PART1 { get => ResourceManager.GetString("CARD_3DS_PASSWORD_RULES_PART1", resourceCulture); }
        public static string CARD_3DS_PASSWORD_RULES_PART2 { get => ResourceManager.GetString("CARD_3DS_PASSWORD_RULES_PART2", resourceCulture); }
        public static string CARD_3DS_PASSWORD_RULES_PART3 { get => ResourceManager.GetString("CARD_3DS_PASSWORD_RULES_PART3", resourceCulture); }
        public static string CARD_3DS_PHONE_RULES { get => ResourceManager.GetString("CARD_3DS_PHONE_RULES", resourceCulture); }
        public static string CARD_3DS_TITLE { get => ResourceManager.GetString("CARD_3DS_TITLE", resourceCulture); }
        public static string CARD_ACTION_IN_PROGRESS { get => ResourceManager.GetString("CARD_ACTION_IN_PROGRESS", resourceCulture); }
        public static string CARD_AUTHORIZATIONS_VIRTUAL_DEFAULT { get => ResourceManager.GetString("CARD_AUTHORIZATIONS_VIRTUAL_DEFAULT", resourceCulture); }
        public static string CARD_AUTHORIZATIONS_VIRTUALUNIQUE_DEFAULT { get => ResourceManager.GetString("CARD_AUTHORIZATIONS_VIRTUALUNIQUE_DEFAULT", resourceCulture); }
        public static string CARD_CONFIGURATION { get => ResourceManager.GetString("CARD_CONFIGURATION", resourceCulture); }
        public static string CARD_CONFIGURATION_CONFIRM_CHANGES { get => ResourceManager.GetString("CARD_CONFIGURATION_CONFIRM_CHANGES", resourceCulture); }
        public static string CARD_COUNT { get => ResourceManager.GetString("CARD_COUNT", resourceCulture); }
        /// <summary>
        /// Here the suffix sits on the singular form and the unsuffixed CARD_COUNT is the other
        /// form. A caller choosing by count would read this key for 1 and CARD_COUNT for any other
        /// number.
        /// </summary>
        public static string CARD_COUNT_SINGULAR { get => ResourceManager.GetString("CARD_COUNT_SINGULAR", resourceCulture); }
        /// <summary>
        /// Returns only localized label text. This accessor reads and produces no card data, and
        /// the same holds for the other _REVEAL accessors.
        /// </summary>
        public static string CARD_CVC_REVEAL { get => ResourceManager.GetString("CARD_CVC_REVEAL", resourceCulture); }
        public static string CARD_EXPIRATION_DATE { get => ResourceManager.GetString("CARD_EXPIRATION_DATE", resourceCulture); }
        public static string CARD_EXPIRATION_REVEAL { get => ResourceManager.GetString("CARD_EXPIRATION_REVEAL", resourceCulture); }
        public static string CARD_HAS_ALERT { get => ResourceManager.GetString("CARD_HAS_ALERT", resourceCulture); }
        public static string CARD_HAS_NO_EXTERNALID { get => ResourceManager.GetString("CARD_HAS_NO_EXTERNALID", resourceCulture); }
        public static string CARD_INACTIVE_OR_EXPIRED { get => ResourceManager.GetString("CARD_INACTIVE_OR_EXPIRED", resourceCulture); }
        /// <summary>
        /// GetString throws MissingManifestResourceException when it finds no usable resource set,
        /// neutral included. It throws InvalidOperationException when the value stored under the
        /// key is not a string. An error message read inside a catch block can therefore throw in
        /// turn.
        /// </summary>
        public static string CARD_INTERNAL_ERROR { get => ResourceManager.GetString("CARD_INTERNAL_ERROR", resourceCulture); }
        public static string CARD_INVALID_AUTH_METHOD_PARAMS { get => ResourceManager.GetString("CARD_INVALID_AUTH_METHOD_PARAMS", resourceCulture); }
        public static string CARD_ISSUING_BALANCE_ACCOUNT_LIMIT_REACHED { get => ResourceManager.GetString("CARD_ISSUING_BALANCE_ACCOUNT_LIMIT_REACHED", resourceCulture); }
        public static string CARD_ISSUING_CANCEL_MANUFACTURING { get => ResourceManager.GetString("CARD_ISSUING_CANCEL_MANUFACTURING", resourceCulture); }
        public static string CARD_ISSUING_CANCEL_MANUFACTURING_CONSENT { get => ResourceManager.GetString("CARD_ISSUING_CANCEL_MANUFACTURING_CONSENT", resourceCulture); }
        public static string CARD_ISSUING_CARD_TYPE { get => ResourceManager.GetString("CARD_ISSUING_CARD_TYPE", resourceCulture); }
        public static string CARD_ISSUING_CONFIGURATION_DAY_REQUIRED { get => ResourceManager.GetString("CARD_ISSUING_CONFIGURATION_DAY_REQUIRED", resourceCulture); }
        public static string CARD_ISSUING_CONFIGURATION_HOURS_REQUIRED { get => ResourceManager.GetString("CARD_ISSUING_CONFIGURATION_HOURS_REQUIRED", resourceCulture); }
        public static string CARD_ISSUING_CONFIRM_PIN { get => ResourceManager.GetString("CARD_ISSUING_CONFIRM_PIN", resourceCulture); }
        public static string CARD_ISSUING_CONFIRM_PIN_DONE { get => ResourceManager.GetString("CARD_ISSUING_CONFIRM_PIN_DONE", resourceCulture); }
        /// <summary>
        /// The _V2 key is separate from CARD_ISSUING_CONFIRM_PIN_DONE, and reading one never
        /// returns the other's text. If the _V2 key is missing for a culture, the search falls back
        /// through parent cultures for the _V2 key only, never to the unsuffixed key.
        /// </summary>
        public static string CARD_ISSUING_CONFIRM_PIN_DONE_V2 { get => ResourceManager.GetString("CARD_ISSUING_CONFIRM_PIN_DONE_V2", resourceCulture); }
        public static string CARD_ISSUING_DISPLAY_PIN_EDIT { get => ResourceManager.GetString("CARD_ISSUING_DISPLAY_PIN_EDIT", resourceCulture); }
        public static string CARD_ISSUING_EDIT_PIN { get => ResourceManager.GetString("CARD_ISSUING_EDIT_PIN", resourceCulture); }
        public static string CARD_ISSUING_EDIT_PIN_MESSAGE { get => ResourceManager.GetString("CARD_ISSUING_EDIT_PIN_MESSAGE", resourceCulture); }
        public static string CARD_ISSUING_EDIT_PIN_MESSAGE_DONE { get => ResourceManager.GetString("CARD_ISSUING_EDIT_PIN_MESSAGE_DONE", resourceCulture); }
        public static string CARD_ISSUING_EDIT_PIN_MESSAGE_V2 { get => ResourceManager.GetString("CARD_ISSUING_EDIT_PIN_MESSAGE_V2", resourceCulture); }
        public static string CARD_ISSUING_INVALID_POSTAL_CODE_ERROR { get => ResourceManager.GetString("CARD_ISSUING_INVALID_POSTAL_CODE_ERROR", resourceCulture); }
        public static string CARD_ISSUING_INVALID_STATE_OR_PROVINCE_ERROR { get => ResourceManager.GetString("CARD_ISSUING_INVALID_STATE_OR_PROVINCE_ERROR", resourceCulture); }
        public static string CARD_ISSUING_ISSUED_CARD_LIMIT_REACHED { get => ResourceManager.GetString("CARD_ISSUING_ISSUED_CARD_LIMIT_REACHED", resourceCulture); }
        public static string CARD_ISSUING_LIMIT_REACHED { get => ResourceManager.GetString("CARD_ISSUING_LIMIT_REACHED", resourceCulture); }
        public static string CARD_ISSUING_LIMIT_REACHED_HINT { get => ResourceManager.GetString("CARD_ISSUING_LIMIT_REACHED_HINT", resourceCulture); }
        public static string CARD_ISSUING_LIMITS { get => ResourceManager.GetString("CARD_ISSUING_LIMITS", resourceCulture); }
        public static string CARD_ISSUING_LINK_NOT_AVAILABLE_ON_CHILDREN_END_MESSAGE { get => ResourceManager.GetString("CARD_ISSUING_LINK_NOT_AVAILABLE_ON_CHILDREN_END_MESSAGE", resourceCulture); }
        /// <summary>
        /// The START and END messages are two reads, and any text a caller puts between them
        /// belongs to neither resource. If only one of the two is translated for a culture, the two
        /// halves can come back in different languages.
        /// </summary>
        public static string CARD_ISSUING_LINK_NOT_AVAILABLE_ON_CHILDREN_START_MESSAGE { get => ResourceManager.GetString("CARD_ISSUING_LINK_NOT_AVAILABLE_ON_CHILDREN_START_MESSAGE", resourceCulture); }
        public static string CARD_ISSUING_LINK_NOT_AVAILABLE_ON_CHILDREN_TITLE { get => ResourceManager.GetString("CARD_ISSUING_LINK_NOT_AVAILABLE_ON_CHILDREN_TITLE", resourceCulture); }
        /// <summary>
        /// Each card-type title and its _DESCRIPTION key are paired by name only, and no code here
        /// ties them together. A new card type needs both keys in the resources for both reads to
        /// find text.
        /// </summary>
        public static string CARD_ISSUING_MULTI_USE_VIRTUAL_CARD { get => ResourceManager.GetString("CARD_ISSUING_MULTI_USE_VIRTUAL_CARD", resourceCulture); }
        public static string CARD_ISSUING_MULTI_USE_VIRTUAL_CARD_DESCRIPTION { get => ResourceManager.GetString("CARD_ISSUING_MULTI_USE_VIRTUAL_CARD_DESCRIPTION", resourceCulture); }
        public static string CARD_ISSUING_NO_BALANCE_ACCOUNT_MESSAGE { get => ResourceManager.GetString("CARD_ISSUING_NO_BALANCE_ACCOUNT_MESSAGE", resourceCulture); }
        public static string CARD_ISSUING_NO_BALANCE_ACCOUNT_SUBTITLE { get => ResourceManager.GetString("CARD_ISSUING_NO_BALANCE_ACCOUNT_SUBTITLE", resourceCulture); }
        public static string CARD_ISSUING_NO_BALANCE_ACCOUNT_TITLE { get => ResourceManager.GetString("CARD_ISSUING_NO_BALANCE_ACCOUNT_TITLE", resourceCulture); }
        public static string CARD_ISSUING_ONE_TIME_USE_VIRTUAL_CARD { get => ResourceManager.GetString("CARD_ISSUING_ONE_TIME_USE_VIRTUAL_CARD", resourceCulture); }
        public static string CARD_ISSUING_ONE_TIME_USE_VIRTUAL_CARD_DESCRIPTION { get => ResourceManager.GetString("CARD_ISSUING_ONE_TIME_USE_VIRTUAL_CARD_DESCRIPTION", resourceCulture); }
        public static string CARD_ISSUING_PAYMENT_METHOD_MANAGEMENT { get => ResourceManager.GetString("CARD_ISSUING_PAYMENT_METHOD_MANAGEMENT", resourceCulture); }
        public static string CARD_ISSUING_PHYSICAL_CARD { get => ResourceManager.GetString("CARD_ISSUING_PHYSICAL_CARD", resourceCulture); }
        public static string CARD_ISSUING_PHYSICAL_CARD_DESCRIPTION { get => ResourceManager.GetString("CARD_ISSUING_PHYSICAL_CARD_DESCRIPTION", resourceCulture); }
        public static string CARD_ISSUING_PIN_RULE { get => ResourceManager.GetString("CARD_ISSUING_PIN_RULE", resourceCulture); }
        public static string CARD_ISSUING_REPORT_HEADER_OPERATION { get => ResourceManager.GetString("CARD_ISSUING_REPORT_HEADER_OPERATION", resourceCulture); }
        public static string CARD_ISSUING_USER_WITH_NO_MAIL { get => ResourceManager.GetString("CARD_ISSUING_USER_WITH_NO_MAIL", resourceCulture); }
        public static string CARD_LAST_TRANSACTION { get => ResourceManager.GetString("CARD_LAST_TRANSACTION", resourceCulture); }
        public static string CARD_NOT_FOUND { get => ResourceManager.GetString("CARD_NOT_FOUND", resourceCulture); }
        public static string CARD_NUMBER { get => ResourceManager.GetString("CARD_NUMBER", resourceCulture); }
        public static string CARD_NUMBER_ASSOCIATED_OBSARIO_USERS_CREDIT_CARD { get => ResourceManager.GetString("CARD_NUMBER_ASSOCIATED_OBSARIO_USERS_CREDIT_CARD", resourceCulture); }
        public static string CARD_NUMBER_HINT { get => ResourceManager.GetString("CARD_NUMBER_HINT", resourceCulture); }
        public static string CARD_NUMBER_REVEAL { get => ResourceManager.GetString("CARD_NUMBER_REVEAL", resourceCulture); }
        public static string CARD_ORDER_HISTORY { get => ResourceManager.GetString("CARD_ORDER_HISTORY", resourceCulture); }
        public static string CARD_PIN_CHANGE_UNSUCCESSFUL { get => ResourceManager.GetString("CARD_PIN_CHANGE_UNSUCCESSFUL", resourceCulture); }
        public static string CARD_PIN_CHANGE_UNSUCCESSFUL_EXTERNAL { get => ResourceManager.GetString("CARD_PIN_CHANGE_UNSUCCESSFUL_EXTERNAL", resourceCulture); }
        public static string CARD_PIN_TOO_MANY_ATTEMPT { get => ResourceManager.GetString("CARD_PIN_TOO_MANY_ATTEMPT", resourceCulture); }
        public static string CARD_RESUME { get => ResourceManager.GetString("CARD_RESUME", resourceCulture); }
        public static string CARD_REVEAL_NOT_ALLOWED { get => ResourceManager.GetString("CARD_REVEAL_NOT_ALLOWED", resourceCulture); }
        public static string CARD_SEARCH_PLACEHOLDER { get => ResourceManager.GetString("CARD_SEARCH_PLACEHOLDER", resourceCulture); }
        public static string CARD_SHIPPING_WITHOUT_TRACKING_NUMBER { get => ResourceManager.GetString("CARD_SHIPPING_WITHOUT_TRACKING_NUMBER", resourceCulture); }
        /// <summary>
        /// The six CARD_STATUS_ accessors are plain text lookups, and nothing in this class maps a
        /// status value to one of them. The caller keeps that mapping, and a status with no
        /// accessor here gets no text from this class.
        /// </summary>
        public static string CARD_STATUS_ACTIVATED { get => ResourceManager.GetString("CARD_STATUS_ACTIVATED", resourceCulture); }
        public static string CARD_STATUS_CLOSED { get => ResourceManager.GetString("CARD_STATUS_CLOSED", resourceCulture); }
        public static string CARD_STATUS_CREATED { get => ResourceManager.GetString("CARD_STATUS_CREATED", resourceCulture); }
        public static string CARD_STATUS_EXPIRED { get => ResourceManager.GetString("CARD_STATUS_EXPIRED", resourceCulture); }
        public static string CARD_STATUS_ORDERED { get => ResourceManager.GetString("CARD_STATUS_ORDERED", resourceCulture); }
        public static string CARD_STATUS_SUSPENDED { get => ResourceManager.GetString("CARD_STATUS_SUSPENDED", resourceCulture); }
        public static string CARD_TRANSACTION_ACTION { get => ResourceManager.GetString("CARD_TRANSACTION_ACTION", resourceCulture); }
        public static string CARD_TRANSACTION_CREATE_EXPENSE_FOR_USER_AS_WINGMAN { get => ResourceManager.GetString("CARD_TRANSACTION_CREATE_EXPENSE_FOR_USER_AS_WINGMAN", resourceCulture); }
        public static string CARD_TRANSACTION_CREATE_EXPENSE_FOR_USER_NOT_ALLOWED { get => ResourceManager.GetString("CARD_TRANSACTION_CREATE_EXPENSE_FOR_USER_NOT_ALLOWED", resourceCulture); }
        public static string CARD_TRANSACTION_CREATE_EXPENSE_WHEN_CONNECTED_AS { get => ResourceManager.GetString("CARD_TRANSACTION_CREATE_EXPENSE_WHEN_CONNECTED_AS", resourceCulture); }
        /// <summary>
        /// INFO1 and INFO2 are two independent reads. The numbers in the names fix no order in
        /// code, so the caller decides how the two texts are placed.
        /// </summary>
        public static string CARD_TRANSACTION_DECLARE_EXPENSE_INFO1 { get => ResourceManager.GetString("CARD_TRANSACTION_DECLARE_EXPENSE_INFO1", resourceCulture); }
        public static string CARD_TRANSACTION_DECLARE_EXPENSE_INFO2 { get => ResourceManager.GetString("CARD_TRANSACTION_DECLARE_EXPENSE_INFO2", resourceCulture); }
        public static string CARD_TRANSACTION_DECLARE_EXPENSE_TITLE { get => ResourceManager.GetString("CARD_TRANSACTION_DECLARE_EXPENSE_TITLE", resourceCulture); }
        /// <summary>
        /// As with the card statuses, nothing here maps a justification type to one of these four
        /// keys. The caller picks the accessor, and each one only returns its text.
        /// </summary>
        public static string CARD_TRANSACTION_JUSTIFICATION_TYPE_NO_EXPENSE { get => ResourceManager.GetString("CARD_TRANSACTION_JUSTIFICATION_TYPE_NO_EXPENSE", resourceCulture); }
        public static string CARD_TRANSACTION_JUSTIFICATION_TYPE_NO_RECEIPT_NEEDED { get => ResourceManager.GetString("CARD_TRANSACTION_JUSTIFICATION_TYPE_NO_RECEIPT_NEEDED", resourceCulture); }
        public static string CARD_TRANSACTION_JUSTIFICATION_TYPE_WITH_EXPENSE { get => ResourceManager.GetString("CARD_TRANSACTION_JUSTIFICATION_TYPE_WITH_EXPENSE", resourceCulture); }
        public static string CARD_TRANSACTION_JUSTIFICATION_TYPE_WITH_EXPENSE_MISSING_RECEIPT { get => ResourceManager.GetString("CARD_TRANSACTION_JUSTIFICATION_TYPE_WITH_EXPENSE_MISSING_RECEIPT", resourceCulture); }
        public static string CARD_TRANSACTION_OPERATION_AMOUNT { get => ResourceManager.GetString("CARD_TRANSACTION_OPERATION_AMOUNT", resourceCulture); }
        public static string CARD_TRANSACTION_OPERATION_BACK_START { get => ResourceManager.GetString("CARD_TRANSACTION_OPERATION_BACK_START", resourceCulture); }
        public static string CARD_TRANSACTION_OPERATION_DATE { get => ResourceManager.GetString("CARD_TRANSACTION_OPERATION_DATE", resourceCulture); }
        public static string CARD_TRANSACTION_OPERATION_TITLE { get => ResourceManager.GetString("CARD_TRANSACTION_OPERATION_TITLE", resourceCulture); }
        public static string CARD_TRANSACTION_PAYMENT_OF { get => ResourceManager.GetString("CARD_TRANSACTION_PAYMENT_OF", resourceCulture); }
        public static string CARD_TRANSACTION_REFUSAL_REASON_REFUSED { get => ResourceManager.GetString("CARD_TRANSACTION_REFUSAL_REASON_REFUSED", resourceCulture); }
        public static string CARD_TRANSACTION_SHOW_LINKED_EXPENSE { get => ResourceManager.GetString("CARD_TRANSACTION_SHOW_LINKED_EXPENSE", resourceCulture); }
        /// <summary>
        /// The six CARD_TRANSACTIONS_LINK_STATUS_ accessors from here to the end are separate
        /// reads. Filling a list of options with them makes one GetString call per option each time
        /// the list is built.
        /// </summary>
        public static string CARD_TRANSACTIONS_LINK_STATUS_ALL { get => ResourceManager.GetString("CARD_TRANSACTIONS_LINK_STATUS_ALL", resourceCulture); }
        public static string CARD_TRANSACTIONS_LINK_STATUS_LABEL { get => ResourceManager.GetString("CARD_TRANSACTIONS_LINK_STATUS_LABEL", resourceCulture); }
        public static string CARD_TRANSACTIONS_LINK_STATUS_NO_EXPENSE { get => ResourceManager.GetString("CARD_TRANSACTIONS_LINK_STATUS_NO_EXPENSE", resourceCulture); }
        public static string CARD_TRANSACTIONS_LINK_STATUS_NO_EXPENSE_NEEDED { get => ResourceManager.GetString("CARD_TRANSACTIONS_LINK_STATUS_NO_EXPENSE_NEEDED", resourceCulture); }
        public static string CARD_TRANSACTIONS_LINK_STATUS_NO_RECEIPT_NEEDED { get => ResourceManager.GetString("CARD_TRANSACTIONS_LINK_STATUS_NO_RECEIPT_NEEDED", resourceCulture); }
        /// <summary>
        /// Like every accessor in this class, this one looks up its text when it is read. A view
        /// bound to it gets the culture in force when the binding evaluates, not the one in force
        /// when the class was first used.
        /// </summary>
        public static string CARD_TRANSACTIONS_LINK_STATUS_WITH_EXPENSE_AND_RECEIPT { get => ResourceManager.GetString("CARD_TRANSACTIONS_LINK_STATUS_WITH_EXPENSE_AND_RECEIPT", resourceCulture); }
    }
}
