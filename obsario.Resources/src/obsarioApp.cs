/*
 * Exposes localized text entries as static string properties of obsarioApp, so callers write
 * obsarioApp.AXE_NEW instead of passing key literals around. Every getter follows one pattern. It
 * hands its own key, spelled exactly like the property name, together with the shared
 * resourceCulture value to ResourceManager.GetString, and returns the result unchanged. No getter
 * stores anything, so each read is a fresh lookup that follows whatever ResourceManager and
 * resourceCulture hold at that moment. The properties do not depend on one another, and none has
 * to be read before another.
 */
namespace obsario.Resources {
    /// <summary>
    ///   Une classe de ressource fortement typée permettant, entre autres, de rechercher des chaînes localisées.
    /// </summary>
    // Cette classe a été générée automatiquement par la classe StronglyTypedResourceBuilder.
    // à l'aide d'un outil, tel que ResGen ou Visual Studio.
    // Pour ajouter ou supprimer un membre, modifiez votre fichier .ResX, puis réexécutez ResGen
    // avec l'option /str ou régénérez votre projet VS.
    
    public partial class obsarioApp {
        
        /// <summary>
        /// Reads the entry whose key is the same text as the property name. The getter adds no null
        /// check, trimming or fallback, so whatever GetString returns for this key and
        /// resourceCulture reaches the caller as it is. The same holds for every property below.
        /// The lookup uses the key literal, not the property name: renaming only the property keeps
        /// the lookup on the same entry, while editing only the literal points it at a different
        /// entry.
        /// </summary>
        public static string AUTO_FAVORITES_EXPORTS_ANNUAL_DATE_PART1 {
            get {
                return ResourceManager.GetString("AUTO_FAVORITES_EXPORTS_ANNUAL_DATE_PART1", resourceCulture);
            }
        }
        
        /// <summary>
        /// PART1 and PART2 are separate keys read by separate calls. A caller that uses both makes
        /// two lookups, and if resourceCulture changes between the two reads, the parts can come
        /// from different cultures. Joining them, and deciding what goes between them, is left
        /// entirely to the caller.
        /// </summary>
        public static string AUTO_FAVORITES_EXPORTS_ANNUAL_DATE_PART2 {
            get {
                return ResourceManager.GetString("AUTO_FAVORITES_EXPORTS_ANNUAL_DATE_PART2", resourceCulture);
            }
        }
        
        /// <summary>
        /// Each property is static and get-only, so it is read through the class name without an
        /// instance, and nothing can assign to it. Changing the text that callers see means
        /// changing the entry behind the key, not this getter.
        /// </summary>
        public static string AUTO_FAVORITES_EXPORTS_AT_LEAST_ONE_NOTIFICATION_TYPE {
            get {
                return ResourceManager.GetString("AUTO_FAVORITES_EXPORTS_AT_LEAST_ONE_NOTIFICATION_TYPE", resourceCulture);
            }
        }
        
        public static string AUTO_FAVORITES_EXPORTS_AT_LEAST_ONE_RECIPIENT {
            get {
                return ResourceManager.GetString("AUTO_FAVORITES_EXPORTS_AT_LEAST_ONE_RECIPIENT", resourceCulture);
            }
        }
        
        /// <summary>
        /// The two toggle entries here and at MAIL_NOTIFICATION_TOGGLE are independent keys.
        /// Nothing in this class ties them together, so their texts can be edited or go missing one
        /// at a time.
        /// </summary>
        public static string AUTO_FAVORITES_EXPORTS_FTP_NOTIFICATION_TOGGLE {
            get {
                return ResourceManager.GetString("AUTO_FAVORITES_EXPORTS_FTP_NOTIFICATION_TOGGLE", resourceCulture);
            }
        }
        
        /// <summary>
        /// The getter takes no arguments and does no formatting. If the stored text holds a
        /// placeholder for a value, that placeholder stays unfilled until the caller formats the
        /// string itself. The same applies to NEXT_RUN_ON.
        /// </summary>
        public static string AUTO_FAVORITES_EXPORTS_LAST_RUN_ON {
            get {
                return ResourceManager.GetString("AUTO_FAVORITES_EXPORTS_LAST_RUN_ON", resourceCulture);
            }
        }
        
        public static string AUTO_FAVORITES_EXPORTS_MAIL_NOTIFICATION_TOGGLE {
            get {
                return ResourceManager.GetString("AUTO_FAVORITES_EXPORTS_MAIL_NOTIFICATION_TOGGLE", resourceCulture);
            }
        }
        
        /// <summary>
        /// As with the other PART keys, this pair is fetched by two separate GetString calls.
        /// Reading only PART1 never pulls in PART2.
        /// </summary>
        public static string AUTO_FAVORITES_EXPORTS_MONTHLY_EXPORT_DAY_NUMBER_PART1 {
            get {
                return ResourceManager.GetString("AUTO_FAVORITES_EXPORTS_MONTHLY_EXPORT_DAY_NUMBER_PART1", resourceCulture);
            }
        }
        
        public static string AUTO_FAVORITES_EXPORTS_MONTHLY_EXPORT_DAY_NUMBER_PART2 {
            get {
                return ResourceManager.GetString("AUTO_FAVORITES_EXPORTS_MONTHLY_EXPORT_DAY_NUMBER_PART2", resourceCulture);
            }
        }
        
        public static string AUTO_FAVORITES_EXPORTS_NEXT_RUN_ON {
            get {
                return ResourceManager.GetString("AUTO_FAVORITES_EXPORTS_NEXT_RUN_ON", resourceCulture);
            }
        }
        
        /// <summary>
        /// This pair follows the same split-key rule as the monthly pair above. Two lookups, no
        /// joining here, each returned exactly as stored.
        /// </summary>
        public static string AUTO_FAVORITES_EXPORTS_QUARTERLY_DAY_NUMBER_PART1 {
            get {
                return ResourceManager.GetString("AUTO_FAVORITES_EXPORTS_QUARTERLY_DAY_NUMBER_PART1", resourceCulture);
            }
        }
        
        public static string AUTO_FAVORITES_EXPORTS_QUARTERLY_DAY_NUMBER_PART2 {
            get {
                return ResourceManager.GetString("AUTO_FAVORITES_EXPORTS_QUARTERLY_DAY_NUMBER_PART2", resourceCulture);
            }
        }
        
        public static string AUTO_FAVORITES_EXPORTS_WEEKLY_EXPORT_DAY {
            get {
                return ResourceManager.GetString("AUTO_FAVORITES_EXPORTS_WEEKLY_EXPORT_DAY", resourceCulture);
            }
        }
        
        /// <summary>
        /// AUTOMATIC is an exact-key lookup. Sharing a prefix with AUTOMATIC_ACCOUNTING and the
        /// keys after it has no effect, because GetString receives the full literal. Reading
        /// AUTOMATIC therefore never returns the text of any longer key that starts with it.
        /// </summary>
        public static string AUTOMATIC {
            get {
                return ResourceManager.GetString("AUTOMATIC", resourceCulture);
            }
        }
        
        public static string AUTOMATIC_ACCOUNTING {
            get {
                return ResourceManager.GetString("AUTOMATIC_ACCOUNTING", resourceCulture);
            }
        }
        
        /// <summary>
        /// AUTOMATIC_ACCOUNTING_BATCH and AUTOMATIC_ACCOUNTING_BATCH_SIZE differ only by a suffix,
        /// yet they are unrelated lookups. Editing one entry leaves the other unchanged.
        /// </summary>
        public static string AUTOMATIC_ACCOUNTING_BATCH {
            get {
                return ResourceManager.GetString("AUTOMATIC_ACCOUNTING_BATCH", resourceCulture);
            }
        }
        
        public static string AUTOMATIC_ACCOUNTING_BATCH_SIZE {
            get {
                return ResourceManager.GetString("AUTOMATIC_ACCOUNTING_BATCH_SIZE", resourceCulture);
            }
        }
        
        /// <summary>
        /// PART1, PART2 and PART3 make three independent lookups. The order in which they are used,
        /// and any value placed between them, is decided by the caller, not here.
        /// </summary>
        public static string AUTOMATIC_ACCOUNTING_BIMONTHLY_EXPORT_PART1 {
            get {
                return ResourceManager.GetString("AUTOMATIC_ACCOUNTING_BIMONTHLY_EXPORT_PART1", resourceCulture);
            }
        }
        
        public static string AUTOMATIC_ACCOUNTING_BIMONTHLY_EXPORT_PART2 {
            get {
                return ResourceManager.GetString("AUTOMATIC_ACCOUNTING_BIMONTHLY_EXPORT_PART2", resourceCulture);
            }
        }
        
        public static string AUTOMATIC_ACCOUNTING_BIMONTHLY_EXPORT_PART3 {
            get {
                return ResourceManager.GetString("AUTOMATIC_ACCOUNTING_BIMONTHLY_EXPORT_PART3", resourceCulture);
            }
        }
        
        /// <summary>
        /// Like every getter in this class, this one returns the text alone. No date, number or
        /// schedule value is mixed into the result.
        /// </summary>
        public static string AUTOMATIC_ACCOUNTING_DAILY_EXPORT_TEXT {
            get {
                return ResourceManager.GetString("AUTOMATIC_ACCOUNTING_DAILY_EXPORT_TEXT", resourceCulture);
            }
        }
        
        public static string AUTOMATIC_ACCOUNTING_EDIT_FREQUENCY {
            get {
                return ResourceManager.GetString("AUTOMATIC_ACCOUNTING_EDIT_FREQUENCY", resourceCulture);
            }
        }
        
        /// <summary>
        /// The two AUTOMATIC_IMPORT_EMAIL keys are read separately. A caller that shows both pays
        /// for two lookups, each using the resourceCulture current at the time of its own read.
        /// </summary>
        public static string AUTOMATIC_IMPORT_EMAIL_NOTIFY {
            get {
                return ResourceManager.GetString("AUTOMATIC_IMPORT_EMAIL_NOTIFY", resourceCulture);
            }
        }
        
        public static string AUTOMATIC_IMPORT_EMAIL_RECIPIENTS {
            get {
                return ResourceManager.GetString("AUTOMATIC_IMPORT_EMAIL_RECIPIENTS", resourceCulture);
            }
        }
        
        /// <summary>
        /// The getter takes no count. Any number shown with this text has to be inserted by the
        /// caller after the string is returned, for example by formatting it with the number of
        /// selected users.
        /// </summary>
        public static string AUTOMATIC_IMPORT_USERS_SELECTED_COUNT {
            get {
                return ResourceManager.GetString("AUTOMATIC_IMPORT_USERS_SELECTED_COUNT", resourceCulture);
            }
        }
        
        public static string AUTOMATIC_RECOVERY {
            get {
                return ResourceManager.GetString("AUTOMATIC_RECOVERY", resourceCulture);
            }
        }
        
        public static string AUTOMATIC_SEARCH {
            get {
                return ResourceManager.GetString("AUTOMATIC_SEARCH", resourceCulture);
            }
        }
        
        /// <summary>
        /// AVAILABLE and AVAILABLE_TAX_RATE are matched on the whole key, so the shorter key is
        /// never used as a fallback for the longer one.
        /// </summary>
        public static string AVAILABLE {
            get {
                return ResourceManager.GetString("AVAILABLE", resourceCulture);
            }
        }
        
        public static string AVAILABLE_TAX_RATE {
            get {
                return ResourceManager.GetString("AVAILABLE_TAX_RATE", resourceCulture);
            }
        }
        
        /// <summary>
        /// A plain label lookup with nothing beyond the shared pattern. The returned value is
        /// passed on untouched.
        /// </summary>
        public static string AVERAGE_AMOUNT {
            get {
                return ResourceManager.GetString("AVERAGE_AMOUNT", resourceCulture);
            }
        }
        
        /// <summary>
        /// Keys beginning with AXE_ make up most of the rest of this class. The shared prefix only
        /// groups the names; every getter still looks up its own complete literal.
        /// </summary>
        public static string AXE_ABROAD_EXPENSE_INFO {
            get {
                return ResourceManager.GetString("AXE_ABROAD_EXPENSE_INFO", resourceCulture);
            }
        }
        
        /// <summary>
        /// The _HINT entry below is a companion key with its own getter. If the hint text is absent
        /// for a culture, this class does not substitute the main entry, and the reverse is also
        /// true. The same pairing rule applies to the other _HINT keys.
        /// </summary>
        public static string AXE_ALLOW_DEFAULT_AXE_VALUE_IF_STATUS_HIDDEN {
            get {
                return ResourceManager.GetString("AXE_ALLOW_DEFAULT_AXE_VALUE_IF_STATUS_HIDDEN", resourceCulture);
            }
        }
        
        public static string AXE_ALLOW_DEFAULT_AXE_VALUE_IF_STATUS_HIDDEN_HINT {
            get {
                return ResourceManager.GetString("AXE_ALLOW_DEFAULT_AXE_VALUE_IF_STATUS_HIDDEN_HINT", resourceCulture);
            }
        }
        
        /// <summary>
        /// Another main/_HINT pair, handled exactly like the previous one. Keeping the two literals
        /// in step matters only to whoever maintains the entries, not to the code.
        /// </summary>
        public static string AXE_ALLOW_INPUT_DURING_EXPENSE {
            get {
                return ResourceManager.GetString("AXE_ALLOW_INPUT_DURING_EXPENSE", resourceCulture);
            }
        }
        
        public static string AXE_ALLOW_INPUT_DURING_EXPENSE_HINT {
            get {
                return ResourceManager.GetString("AXE_ALLOW_INPUT_DURING_EXPENSE_HINT", resourceCulture);
            }
        }
        
        /// <summary>
        /// The value-adding pair also has separate main and _HINT keys. Each getter reads only its
        /// own key.
        /// </summary>
        public static string AXE_ALLOW_VALUE_ADDING_DURING_INPUT {
            get {
                return ResourceManager.GetString("AXE_ALLOW_VALUE_ADDING_DURING_INPUT", resourceCulture);
            }
        }
        
        public static string AXE_ALLOW_VALUE_ADDING_DURING_INPUT_HINT {
            get {
                return ResourceManager.GetString("AXE_ALLOW_VALUE_ADDING_DURING_INPUT_HINT", resourceCulture);
            }
        }
        
        public static string AXE_CAPTION {
            get {
                return ResourceManager.GetString("AXE_CAPTION", resourceCulture);
            }
        }
        
        /// <summary>
        /// Three keys follow: the base list key, its _HINT, and a _HINT_SUPPLIER_INVOICES variant.
        /// Which one to show is decided outside these getters. None of them falls back to another
        /// when its own entry is empty.
        /// </summary>
        public static string AXE_CATEGORIES_STATUS_LIST {
            get {
                return ResourceManager.GetString("AXE_CATEGORIES_STATUS_LIST", resourceCulture);
            }
        }
        
        public static string AXE_CATEGORIES_STATUS_LIST_HINT {
            get {
                return ResourceManager.GetString("AXE_CATEGORIES_STATUS_LIST_HINT", resourceCulture);
            }
        }
        
        public static string AXE_CATEGORIES_STATUS_LIST_HINT_SUPPLIER_INVOICES {
            get {
                return ResourceManager.GetString("AXE_CATEGORIES_STATUS_LIST_HINT_SUPPLIER_INVOICES", resourceCulture);
            }
        }
        
        /// <summary>
        /// Returns only the stored label text. No checkbox state or default value is computed here.
        /// </summary>
        public static string AXE_CHECKBOX_DEFAULT_VALUE {
            get {
                return ResourceManager.GetString("AXE_CHECKBOX_DEFAULT_VALUE", resourceCulture);
            }
        }
        
        public static string AXE_CLIENT {
            get {
                return ResourceManager.GetString("AXE_CLIENT", resourceCulture);
            }
        }
        
        public static string AXE_COMPANY {
            get {
                return ResourceManager.GetString("AXE_COMPANY", resourceCulture);
            }
        }
        
        /// <summary>
        /// The key literal is matched character for character, so it must keep its exact spelling.
        /// A literal spelled even slightly differently would be a different key and would resolve
        /// to a different entry, or to none. The same holds for AXE_VALUE_DELETE_DOES_NOT_EXISTS
        /// further down.
        /// </summary>
        public static string AXE_DELETE_DOES_NOT_EXISTS {
            get {
                return ResourceManager.GetString("AXE_DELETE_DOES_NOT_EXISTS", resourceCulture);
            }
        }
        
        /// <summary>
        /// A delete message for the AXE_ entries. It is independent of the AXE_VALUE_DELETE_ keys
        /// later on, despite the similar names.
        /// </summary>
        public static string AXE_DELETE_MESSAGE {
            get {
                return ResourceManager.GetString("AXE_DELETE_MESSAGE", resourceCulture);
            }
        }
        
        public static string AXE_DISTRIB_DISABLED_REASON {
            get {
                return ResourceManager.GetString("AXE_DISTRIB_DISABLED_REASON", resourceCulture);
            }
        }
        
        public static string AXE_EXPORT {
            get {
                return ResourceManager.GetString("AXE_EXPORT", resourceCulture);
            }
        }
        
        /// <summary>
        /// AXE_EXPORT and AXE_EXPORT_EXCEL are distinct keys. The suffix does not change how the
        /// lookup is made.
        /// </summary>
        public static string AXE_EXPORT_EXCEL {
            get {
                return ResourceManager.GetString("AXE_EXPORT_EXCEL", resourceCulture);
            }
        }
        
        public static string AXE_FAVORITE_CHOICE {
            get {
                return ResourceManager.GetString("AXE_FAVORITE_CHOICE", resourceCulture);
            }
        }
        
        public static string AXE_FORCE_NON_REIMBURSABLE {
            get {
                return ResourceManager.GetString("AXE_FORCE_NON_REIMBURSABLE", resourceCulture);
            }
        }
        
        public static string AXE_GENERAL_INFO {
            get {
                return ResourceManager.GetString("AXE_GENERAL_INFO", resourceCulture);
            }
        }
        
        /// <summary>
        /// The alert key and its _INFO companion are read separately. Showing both costs two
        /// lookups.
        /// </summary>
        public static string AXE_GMAPS_SHOW_ALERT {
            get {
                return ResourceManager.GetString("AXE_GMAPS_SHOW_ALERT", resourceCulture);
            }
        }
        
        public static string AXE_GMAPS_SHOW_ALERT_INFO {
            get {
                return ResourceManager.GetString("AXE_GMAPS_SHOW_ALERT_INFO", resourceCulture);
            }
        }
        
        /// <summary>
        /// Numbered keys such as AXE_LIST_TIPS1, AXE_MENU_TIPS1 and AXE_MENU_TIPS2 are not iterated
        /// anywhere in this class. A further numbered entry can only be reached through a property
        /// written for it.
        /// </summary>
        public static string AXE_LIST_TIPS1 {
            get {
                return ResourceManager.GetString("AXE_LIST_TIPS1", resourceCulture);
            }
        }
        
        public static string AXE_MANAGEMENT {
            get {
                return ResourceManager.GetString("AXE_MANAGEMENT", resourceCulture);
            }
        }
        
        public static string AXE_MAPPING {
            get {
                return ResourceManager.GetString("AXE_MAPPING", resourceCulture);
            }
        }
        
        public static string AXE_MAPPING_NEW {
            get {
                return ResourceManager.GetString("AXE_MAPPING_NEW", resourceCulture);
            }
        }
        
        public static string AXE_MASS_IMPORT_FILE_FOUND {
            get {
                return ResourceManager.GetString("AXE_MASS_IMPORT_FILE_FOUND", resourceCulture);
            }
        }
        
        public static string AXE_MENU_TIPS1 {
            get {
                return ResourceManager.GetString("AXE_MENU_TIPS1", resourceCulture);
            }
        }
        
        /// <summary>
        /// The _SUPPLIER_INVOICES variant of the menu tip is looked up by its own key. An empty or
        /// missing variant does not fall back to AXE_MENU_TIPS1.
        /// </summary>
        public static string AXE_MENU_TIPS1_SUPPLIER_INVOICES {
            get {
                return ResourceManager.GetString("AXE_MENU_TIPS1_SUPPLIER_INVOICES", resourceCulture);
            }
        }
        
        public static string AXE_MENU_TIPS2 {
            get {
                return ResourceManager.GetString("AXE_MENU_TIPS2", resourceCulture);
            }
        }
        
        public static string AXE_NEW {
            get {
                return ResourceManager.GetString("AXE_NEW", resourceCulture);
            }
        }
        
        /// <summary>
        /// The AXE_NEW_EXISTS_ keys that start here, including the title, are separate entries with
        /// no shared lookup. Adding or removing one affects only its own getter.
        /// </summary>
        public static string AXE_NEW_EXISTS_ABROAD_EXPENSE {
            get {
                return ResourceManager.GetString("AXE_NEW_EXISTS_ABROAD_EXPENSE", resourceCulture);
            }
        }
        
        public static string AXE_NEW_EXISTS_EXCEEDING_OR_TO_REIMBURSE {
            get {
                return ResourceManager.GetString("AXE_NEW_EXISTS_EXCEEDING_OR_TO_REIMBURSE", resourceCulture);
            }
        }
        
        public static string AXE_NEW_EXISTS_TITLE {
            get {
                return ResourceManager.GetString("AXE_NEW_EXISTS_TITLE", resourceCulture);
            }
        }
        
        public static string AXE_NEW_EXISTS_VAT_NUMBER {
            get {
                return ResourceManager.GetString("AXE_NEW_EXISTS_VAT_NUMBER", resourceCulture);
            }
        }
        
        public static string AXE_NEW_MANUALLY {
            get {
                return ResourceManager.GetString("AXE_NEW_MANUALLY", resourceCulture);
            }
        }
        
        /// <summary>
        /// The modal keys for AXE_NEW are plain lookups. The title and the predetermined-option
        /// text come from different entries and can be translated independently.
        /// </summary>
        public static string AXE_NEW_MODAL_PREDETERMINED {
            get {
                return ResourceManager.GetString("AXE_NEW_MODAL_PREDETERMINED", resourceCulture);
            }
        }
        
        public static string AXE_NEW_MODAL_TITLE {
            get {
                return ResourceManager.GetString("AXE_NEW_MODAL_TITLE", resourceCulture);
            }
        }
        
        /// <summary>
        /// AXE_PARENT and AXE_PARENT_NONE are matched on the full key, so the label used when no
        /// parent applies is its own entry, not derived from AXE_PARENT.
        /// </summary>
        public static string AXE_PARENT {
            get {
                return ResourceManager.GetString("AXE_PARENT", resourceCulture);
            }
        }
        
        public static string AXE_PARENT_NONE {
            get {
                return ResourceManager.GetString("AXE_PARENT_NONE", resourceCulture);
            }
        }
        
        /// <summary>
        /// Four _HINT keys follow this label: FAVORITE, LAST_USED, NONE and NOTHING. Nothing here
        /// selects among them, so the caller picks the matching hint by reading the corresponding
        /// property.
        /// </summary>
        public static string AXE_PREFILL_DEFAULT_VALUE {
            get {
                return ResourceManager.GetString("AXE_PREFILL_DEFAULT_VALUE", resourceCulture);
            }
        }
        
        public static string AXE_PREFILL_DEFAULT_VALUE_HINT_FAVORITE {
            get {
                return ResourceManager.GetString("AXE_PREFILL_DEFAULT_VALUE_HINT_FAVORITE", resourceCulture);
            }
        }
        
        public static string AXE_PREFILL_DEFAULT_VALUE_HINT_LAST_USED {
            get {
                return ResourceManager.GetString("AXE_PREFILL_DEFAULT_VALUE_HINT_LAST_USED", resourceCulture);
            }
        }
        
        public static string AXE_PREFILL_DEFAULT_VALUE_HINT_NONE {
            get {
                return ResourceManager.GetString("AXE_PREFILL_DEFAULT_VALUE_HINT_NONE", resourceCulture);
            }
        }
        
        public static string AXE_PREFILL_DEFAULT_VALUE_HINT_NOTHING {
            get {
                return ResourceManager.GetString("AXE_PREFILL_DEFAULT_VALUE_HINT_NOTHING", resourceCulture);
            }
        }
        
        /// <summary>
        /// An error text returned as stored. Any validation that decides when to show it happens
        /// outside this getter.
        /// </summary>
        public static string AXE_PREFILL_SPECIFIC_DEFAULT_VALUE_EMPTY_ERROR {
            get {
                return ResourceManager.GetString("AXE_PREFILL_SPECIFIC_DEFAULT_VALUE_EMPTY_ERROR", resourceCulture);
            }
        }
        
        /// <summary>
        /// The base key and its _SUPPLIER_INVOICES variant follow the same rule as the other
        /// variants: no fallback between them.
        /// </summary>
        public static string AXE_STATUS_DEFAULT_NOTHING {
            get {
                return ResourceManager.GetString("AXE_STATUS_DEFAULT_NOTHING", resourceCulture);
            }
        }
        
        public static string AXE_STATUS_DEFAULT_NOTHING_SUPPLIER_INVOICES {
            get {
                return ResourceManager.GetString("AXE_STATUS_DEFAULT_NOTHING_SUPPLIER_INVOICES", resourceCulture);
            }
        }
        
        public static string AXE_TITLE_EDIT {
            get {
                return ResourceManager.GetString("AXE_TITLE_EDIT", resourceCulture);
            }
        }
        
        public static string AXE_TITLE_LIST {
            get {
                return ResourceManager.GetString("AXE_TITLE_LIST", resourceCulture);
            }
        }
        
        /// <summary>
        /// AXE_TYPE and the eight AXE_TYPE_ entries after it are nine unrelated lookups. Nothing in
        /// this class maps a type value to its label, so any such mapping has to use these
        /// properties explicitly.
        /// </summary>
        public static string AXE_TYPE {
            get {
                return ResourceManager.GetString("AXE_TYPE", resourceCulture);
            }
        }
        
        public static string AXE_TYPE_CHECKBOX {
            get {
                return ResourceManager.GetString("AXE_TYPE_CHECKBOX", resourceCulture);
            }
        }
        
        public static string AXE_TYPE_DATE {
            get {
                return ResourceManager.GetString("AXE_TYPE_DATE", resourceCulture);
            }
        }
        
        public static string AXE_TYPE_DECIMAL {
            get {
                return ResourceManager.GetString("AXE_TYPE_DECIMAL", resourceCulture);
            }
        }
        
        public static string AXE_TYPE_DROPDOWN {
            get {
                return ResourceManager.GetString("AXE_TYPE_DROPDOWN", resourceCulture);
            }
        }
        
        public static string AXE_TYPE_INTEGER {
            get {
                return ResourceManager.GetString("AXE_TYPE_INTEGER", resourceCulture);
            }
        }
        
        public static string AXE_TYPE_SPECIFIC {
            get {
                return ResourceManager.GetString("AXE_TYPE_SPECIFIC", resourceCulture);
            }
        }
        
        public static string AXE_TYPE_TEXT {
            get {
                return ResourceManager.GetString("AXE_TYPE_TEXT", resourceCulture);
            }
        }
        
        public static string AXE_TYPE_TIME {
            get {
                return ResourceManager.GetString("AXE_TYPE_TIME", resourceCulture);
            }
        }
        
        /// <summary>
        /// The AXE_VALEUR_STATUS_AUTOSELECT_ keys use the VALEUR spelling, while later keys use
        /// VALUE. Each literal has to stay as written for its lookup to reach the same entry.
        /// </summary>
        public static string AXE_VALEUR_STATUS_AUTOSELECT_AXE_PREFILL_MODAL_TITLE {
            get {
                return ResourceManager.GetString("AXE_VALEUR_STATUS_AUTOSELECT_AXE_PREFILL_MODAL_TITLE", resourceCulture);
            }
        }
        
        public static string AXE_VALEUR_STATUS_AUTOSELECT_MODAL_ALL_CATEG {
            get {
                return ResourceManager.GetString("AXE_VALEUR_STATUS_AUTOSELECT_MODAL_ALL_CATEG", resourceCulture);
            }
        }
        
        public static string AXE_VALEUR_STATUS_AUTOSELECT_MODAL_ALL_REPORTTYPE {
            get {
                return ResourceManager.GetString("AXE_VALEUR_STATUS_AUTOSELECT_MODAL_ALL_REPORTTYPE", resourceCulture);
            }
        }
        
        /// <summary>
        /// ALL_REPORTTYPE has three suffixed variants here: PROCUREMENT_REQUESTS, PURCHASE_REQUESTS
        /// and SUPPLIER_INVOICES. Each is its own key, and an absent variant does not borrow text
        /// from the unsuffixed one.
        /// </summary>
        public static string AXE_VALEUR_STATUS_AUTOSELECT_MODAL_ALL_REPORTTYPE_PROCUREMENT_REQUESTS {
            get {
                return ResourceManager.GetString("AXE_VALEUR_STATUS_AUTOSELECT_MODAL_ALL_REPORTTYPE_PROCUREMENT_REQUESTS", resourceCulture);
            }
        }
        
        public static string AXE_VALEUR_STATUS_AUTOSELECT_MODAL_ALL_REPORTTYPE_PURCHASE_REQUESTS {
            get {
                return ResourceManager.GetString("AXE_VALEUR_STATUS_AUTOSELECT_MODAL_ALL_REPORTTYPE_PURCHASE_REQUESTS", resourceCulture);
            }
        }
        
        public static string AXE_VALEUR_STATUS_AUTOSELECT_MODAL_ALL_REPORTTYPE_SUPPLIER_INVOICES {
            get {
                return ResourceManager.GetString("AXE_VALEUR_STATUS_AUTOSELECT_MODAL_ALL_REPORTTYPE_SUPPLIER_INVOICES", resourceCulture);
            }
        }
        
        public static string AXE_VALEUR_STATUS_AUTOSELECT_MODAL_AXE_PREFILL_MESSAGE {
            get {
                return ResourceManager.GetString("AXE_VALEUR_STATUS_AUTOSELECT_MODAL_AXE_PREFILL_MESSAGE", resourceCulture);
            }
        }
        
        /// <summary>
        /// The DONOTASK, NO and SAME entries are read one at a time. A dialog that shows all of
        /// them makes one lookup per label.
        /// </summary>
        public static string AXE_VALEUR_STATUS_AUTOSELECT_MODAL_DONOTASK {
            get {
                return ResourceManager.GetString("AXE_VALEUR_STATUS_AUTOSELECT_MODAL_DONOTASK", resourceCulture);
            }
        }
        
        public static string AXE_VALEUR_STATUS_AUTOSELECT_MODAL_MESSAGE {
            get {
                return ResourceManager.GetString("AXE_VALEUR_STATUS_AUTOSELECT_MODAL_MESSAGE", resourceCulture);
            }
        }
        
        public static string AXE_VALEUR_STATUS_AUTOSELECT_MODAL_NO {
            get {
                return ResourceManager.GetString("AXE_VALEUR_STATUS_AUTOSELECT_MODAL_NO", resourceCulture);
            }
        }
        
        public static string AXE_VALEUR_STATUS_AUTOSELECT_MODAL_SAME {
            get {
                return ResourceManager.GetString("AXE_VALEUR_STATUS_AUTOSELECT_MODAL_SAME", resourceCulture);
            }
        }
        
        /// <summary>
        /// The SAME key has suffixed variants for PROCUREMENT_REQUESTS, PURCHASE_REQUESTS, REPORT
        /// and SUPPLIER_INVOICES, each handled by its own getter with no shared fallback.
        /// </summary>
        public static string AXE_VALEUR_STATUS_AUTOSELECT_MODAL_SAME_PROCUREMENT_REQUESTS {
            get {
                return ResourceManager.GetString("AXE_VALEUR_STATUS_AUTOSELECT_MODAL_SAME_PROCUREMENT_REQUESTS", resourceCulture);
            }
        }
        
        public static string AXE_VALEUR_STATUS_AUTOSELECT_MODAL_SAME_PURCHASE_REQUESTS {
            get {
                return ResourceManager.GetString("AXE_VALEUR_STATUS_AUTOSELECT_MODAL_SAME_PURCHASE_REQUESTS", resourceCulture);
            }
        }
        
        public static string AXE_VALEUR_STATUS_AUTOSELECT_MODAL_SAME_REPORT {
            get {
                return ResourceManager.GetString("AXE_VALEUR_STATUS_AUTOSELECT_MODAL_SAME_REPORT", resourceCulture);
            }
        }
        
        public static string AXE_VALEUR_STATUS_AUTOSELECT_MODAL_SAME_SUPPLIER_INVOICES {
            get {
                return ResourceManager.GetString("AXE_VALEUR_STATUS_AUTOSELECT_MODAL_SAME_SUPPLIER_INVOICES", resourceCulture);
            }
        }
        
        public static string AXE_VALEUR_STATUS_AUTOSELECT_MODAL_TITLE {
            get {
                return ResourceManager.GetString("AXE_VALEUR_STATUS_AUTOSELECT_MODAL_TITLE", resourceCulture);
            }
        }
        
        public static string AXE_VALEUR_STATUS_AUTOSELECT_MODAL_TYPE {
            get {
                return ResourceManager.GetString("AXE_VALEUR_STATUS_AUTOSELECT_MODAL_TYPE", resourceCulture);
            }
        }
        
        /// <summary>
        /// The visible-rights message and its modal title below are separate keys, even though the
        /// title key orders its words differently from the message key.
        /// </summary>
        public static string AXE_VALEUR_STATUS_AUTOSELECT_MODAL_VISIBLE_RIGHTS_MESSAGE {
            get {
                return ResourceManager.GetString("AXE_VALEUR_STATUS_AUTOSELECT_MODAL_VISIBLE_RIGHTS_MESSAGE", resourceCulture);
            }
        }
        
        public static string AXE_VALEUR_STATUS_AUTOSELECT_VISIBLE_RIGHTS_MODAL_TITLE {
            get {
                return ResourceManager.GetString("AXE_VALEUR_STATUS_AUTOSELECT_VISIBLE_RIGHTS_MODAL_TITLE", resourceCulture);
            }
        }
        
        /// <summary>
        /// From here the keys use the AXE_VALUE_ prefix. The lookup mechanics are the same, and
        /// each getter still returns exactly what GetString yields.
        /// </summary>
        public static string AXE_VALUE_ADD_DISABLED {
            get {
                return ResourceManager.GetString("AXE_VALUE_ADD_DISABLED", resourceCulture);
            }
        }
        
        public static string AXE_VALUE_APPROVER_INCORRECT_VALUE {
            get {
                return ResourceManager.GetString("AXE_VALUE_APPROVER_INCORRECT_VALUE", resourceCulture);
            }
        }
        
        public static string AXE_VALUE_BILLABLE_ZONE_CAN_BE_MODIFIED {
            get {
                return ResourceManager.GetString("AXE_VALUE_BILLABLE_ZONE_CAN_BE_MODIFIED", resourceCulture);
            }
        }
        
        public static string AXE_VALUE_CARD_NUMBER_IS_LINKED_WITH_BANK_ACCOUNT {
            get {
                return ResourceManager.GetString("AXE_VALUE_CARD_NUMBER_IS_LINKED_WITH_BANK_ACCOUNT", resourceCulture);
            }
        }
        
        /// <summary>
        /// The _1 and _2 suffixes are part of the keys themselves. The two texts are fetched by two
        /// calls, and combining them is left to the caller.
        /// </summary>
        public static string AXE_VALUE_CHECK_CHILDEN_BEFORE_DELETE_1 {
            get {
                return ResourceManager.GetString("AXE_VALUE_CHECK_CHILDEN_BEFORE_DELETE_1", resourceCulture);
            }
        }
        
        public static string AXE_VALUE_CHECK_CHILDEN_BEFORE_DELETE_2 {
            get {
                return ResourceManager.GetString("AXE_VALUE_CHECK_CHILDEN_BEFORE_DELETE_2", resourceCulture);
            }
        }
        
        public static string AXE_VALUE_CREATED_BY {
            get {
                return ResourceManager.GetString("AXE_VALUE_CREATED_BY", resourceCulture);
            }
        }
        
        public static string AXE_VALUE_CREATION_TIME {
            get {
                return ResourceManager.GetString("AXE_VALUE_CREATION_TIME", resourceCulture);
            }
        }
        
        public static string AXE_VALUE_DELETE_BLOCKED {
            get {
                return ResourceManager.GetString("AXE_VALUE_DELETE_BLOCKED", resourceCulture);
            }
        }
        
        public static string AXE_VALUE_DELETE_CATEGORY_AFFECTED_MESSAGE {
            get {
                return ResourceManager.GetString("AXE_VALUE_DELETE_CATEGORY_AFFECTED_MESSAGE", resourceCulture);
            }
        }
        
        public static string AXE_VALUE_DELETE_DOES_NOT_EXISTS {
            get {
                return ResourceManager.GetString("AXE_VALUE_DELETE_DOES_NOT_EXISTS", resourceCulture);
            }
        }
        
        /// <summary>
        /// AXE_VALUE_DELETE_MESSAGE, its _2 form and the ALERT keys that follow are all separate
        /// entries. Reading one never triggers a read of another.
        /// </summary>
        public static string AXE_VALUE_DELETE_MESSAGE {
            get {
                return ResourceManager.GetString("AXE_VALUE_DELETE_MESSAGE", resourceCulture);
            }
        }
        
        public static string AXE_VALUE_DELETE_MESSAGE_2 {
            get {
                return ResourceManager.GetString("AXE_VALUE_DELETE_MESSAGE_2", resourceCulture);
            }
        }
        
        public static string AXE_VALUE_DELETE_MESSAGE_ALERT {
            get {
                return ResourceManager.GetString("AXE_VALUE_DELETE_MESSAGE_ALERT", resourceCulture);
            }
        }
        
        public static string AXE_VALUE_DELETE_MESSAGE_ALERT_2 {
            get {
                return ResourceManager.GetString("AXE_VALUE_DELETE_MESSAGE_ALERT_2", resourceCulture);
            }
        }
        
        public static string AXE_VALUE_DELETE_MESSAGE_ALERT_3 {
            get {
                return ResourceManager.GetString("AXE_VALUE_DELETE_MESSAGE_ALERT_3", resourceCulture);
            }
        }
        
        /// <summary>
        /// ALERT_KO and ALERT_OK are distinct keys. Choosing between them depends on an outcome
        /// decided elsewhere, not on anything in these getters.
        /// </summary>
        public static string AXE_VALUE_DELETE_MESSAGE_ALERT_KO {
            get {
                return ResourceManager.GetString("AXE_VALUE_DELETE_MESSAGE_ALERT_KO", resourceCulture);
            }
        }
        
        public static string AXE_VALUE_DELETE_MESSAGE_ALERT_OK {
            get {
                return ResourceManager.GetString("AXE_VALUE_DELETE_MESSAGE_ALERT_OK", resourceCulture);
            }
        }
        
        /// <summary>
        /// The STEP and STEP_LAST_VALUE keys differ only by a suffix. Each is looked up on its full
        /// literal.
        /// </summary>
        public static string AXE_VALUE_DELETE_MESSAGE_ALERT_STEP {
            get {
                return ResourceManager.GetString("AXE_VALUE_DELETE_MESSAGE_ALERT_STEP", resourceCulture);
            }
        }
        
        public static string AXE_VALUE_DELETE_MESSAGE_ALERT_STEP_LAST_VALUE {
            get {
                return ResourceManager.GetString("AXE_VALUE_DELETE_MESSAGE_ALERT_STEP_LAST_VALUE", resourceCulture);
            }
        }
        
        public static string AXE_VALUE_DELETE_USER_AFFECTED_MESSAGE {
            get {
                return ResourceManager.GetString("AXE_VALUE_DELETE_USER_AFFECTED_MESSAGE", resourceCulture);
            }
        }
        
        /// <summary>
        /// DELETE_WARNING and DELETE_WARNING_2 follow the same numbered-key rule as the other
        /// pairs: two entries, two lookups.
        /// </summary>
        public static string AXE_VALUE_DELETE_WARNING {
            get {
                return ResourceManager.GetString("AXE_VALUE_DELETE_WARNING", resourceCulture);
            }
        }
        
        public static string AXE_VALUE_DELETE_WARNING_2 {
            get {
                return ResourceManager.GetString("AXE_VALUE_DELETE_WARNING_2", resourceCulture);
            }
        }
        
        public static string AXE_VALUE_DELETED {
            get {
                return ResourceManager.GetString("AXE_VALUE_DELETED", resourceCulture);
            }
        }
        
        public static string AXE_VALUE_DETAIL {
            get {
                return ResourceManager.GetString("AXE_VALUE_DETAIL", resourceCulture);
            }
        }
        
        /// <summary>
        /// The LINKED_VALIDITY_RANGES keys come in HEADING, REASON, TITLE, INCOMPATIBLE and UPDATE
        /// forms. Every one is an independent entry read through its own property.
        /// </summary>
        public static string AXE_VALUE_EDIT_LINKED_VALIDITY_RANGES_IMPOSSIBLE_HEADING {
            get {
                return ResourceManager.GetString("AXE_VALUE_EDIT_LINKED_VALIDITY_RANGES_IMPOSSIBLE_HEADING", resourceCulture);
            }
        }
        
        public static string AXE_VALUE_EDIT_LINKED_VALIDITY_RANGES_IMPOSSIBLE_REASON {
            get {
                return ResourceManager.GetString("AXE_VALUE_EDIT_LINKED_VALIDITY_RANGES_IMPOSSIBLE_REASON", resourceCulture);
            }
        }
        
        public static string AXE_VALUE_EDIT_LINKED_VALIDITY_RANGES_IMPOSSIBLE_TITLE {
            get {
                return ResourceManager.GetString("AXE_VALUE_EDIT_LINKED_VALIDITY_RANGES_IMPOSSIBLE_TITLE", resourceCulture);
            }
        }
        
        public static string AXE_VALUE_EDIT_LINKED_VALIDITY_RANGES_INCOMPATIBLE {
            get {
                return ResourceManager.GetString("AXE_VALUE_EDIT_LINKED_VALIDITY_RANGES_INCOMPATIBLE", resourceCulture);
            }
        }
        
        public static string AXE_VALUE_EDIT_LINKED_VALIDITY_RANGES_UPDATE_HEADING {
            get {
                return ResourceManager.GetString("AXE_VALUE_EDIT_LINKED_VALIDITY_RANGES_UPDATE_HEADING", resourceCulture);
            }
        }
        
        public static string AXE_VALUE_EDIT_LINKED_VALIDITY_RANGES_UPDATE_TITLE {
            get {
                return ResourceManager.GetString("AXE_VALUE_EDIT_LINKED_VALIDITY_RANGES_UPDATE_TITLE", resourceCulture);
            }
        }
        
        /// <summary>
        /// An error text returned as stored. The uniqueness check it refers to is not made in this
        /// class.
        /// </summary>
        public static string AXE_VALUE_ERROR_CARD_NUMBER_NOT_UNIQUE {
            get {
                return ResourceManager.GetString("AXE_VALUE_ERROR_CARD_NUMBER_NOT_UNIQUE", resourceCulture);
            }
        }
        
        /// <summary>
        /// The last getter follows the same pattern as all the others. Any length limit mentioned
        /// in the text is not enforced or filled in here, so a caller showing a limit has to format
        /// it into the returned string.
        /// </summary>
        public static string AXE_VALUE_ERROR_CODE_LENGTH {
            get {
                return ResourceManager.GetString("AXE_VALUE_ERROR_CODE_LENGTH", resourceCulture);
            }
        }
    }
}
