namespace obsario.Resources {
    using System.Reflection;
    
    
    /// <summary>
    ///   Classe de ressource fortement typée destinée, entre autres, à la consultation des chaînes localisées.
    /// </summary>
    // Cette classe a été générée automatiquement par la classe StronglyTypedResourceBuilder
    // à l'aide d'un outil, tel que ResGen ou Visual Studio.
    // Pour ajouter ou supprimer un membre, modifiez votre fichier .ResX, puis réexécutez ResGen
    // avec l'option /str ou régénérez votre projet VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public partial class obsarioApp {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal obsarioApp() {
        }
        
        /// <summary>
        ///   Retourne l'instance ResourceManager mise en cache utilisée par cette classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if ((object.ReferenceEquals(resourceMan, null))) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("obsario.Resources.obsarioApp", typeof(obsarioApp).GetTypeInfo().Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Remplace la propriété CurrentUICulture du thread actuel pour toutes
        ///   les recherches de ressources à l'aide de cette classe de ressource fortement typée.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        public static string A_SINGLE_DAY {
            get {
                return ResourceManager.GetString("A_SINGLE_DAY", resourceCulture);
            }
        }
        
        public static string ABI_CODE {
            get {
                return ResourceManager.GetString("ABI_CODE", resourceCulture);
            }
        }
        
        public static string ABROAD_EXPENSE {
            get {
                return ResourceManager.GetString("ABROAD_EXPENSE", resourceCulture);
            }
        }
        
        public static string ABROAD_EXPENSE_NEW_INFO {
            get {
                return ResourceManager.GetString("ABROAD_EXPENSE_NEW_INFO", resourceCulture);
            }
        }
        
        public static string ACCESS_ALL_INVOICES_ACTION {
            get {
                return ResourceManager.GetString("ACCESS_ALL_INVOICES_ACTION", resourceCulture);
            }
        }
        
        public static string ACCESS_DENIED {
            get {
                return ResourceManager.GetString("ACCESS_DENIED", resourceCulture);
            }
        }
        
        public static string ACCESS_DENIED_CONTACT_ADMIN {
            get {
                return ResourceManager.GetString("ACCESS_DENIED_CONTACT_ADMIN", resourceCulture);
            }
        }
        
        public static string ACCESS_DENIED_MISSING_PERM_CONTACT_ADMIN {
            get {
                return ResourceManager.GetString("ACCESS_DENIED_MISSING_PERM_CONTACT_ADMIN", resourceCulture);
            }
        }
        
        public static string ACCESS_SHARING {
            get {
                return ResourceManager.GetString("ACCESS_SHARING", resourceCulture);
            }
        }
        
        public static string ACCESS_TO_MODULE {
            get {
                return ResourceManager.GetString("ACCESS_TO_MODULE", resourceCulture);
            }
        }
        
        public static string ACCESS_TRACKING {
            get {
                return ResourceManager.GetString("ACCESS_TRACKING", resourceCulture);
            }
        }
        
        public static string ACCOUNT_ACTIVATED_LANGUAGES {
            get {
                return ResourceManager.GetString("ACCOUNT_ACTIVATED_LANGUAGES", resourceCulture);
            }
        }
        
        public static string ACCOUNT_API_ACCESS_DISABLED {
            get {
                return ResourceManager.GetString("ACCOUNT_API_ACCESS_DISABLED", resourceCulture);
            }
        }
        
        public static string ACCOUNT_API_KEY {
            get {
                return ResourceManager.GetString("ACCOUNT_API_KEY", resourceCulture);
            }
        }
        
        public static string ACCOUNT_API_KEY_HINT {
            get {
                return ResourceManager.GetString("ACCOUNT_API_KEY_HINT", resourceCulture);
            }
        }
        
        public static string ACCOUNT_API_NEW_SECRET {
            get {
                return ResourceManager.GetString("ACCOUNT_API_NEW_SECRET", resourceCulture);
            }
        }
        
        public static string ACCOUNT_API_SECRET_GENERATED {
            get {
                return ResourceManager.GetString("ACCOUNT_API_SECRET_GENERATED", resourceCulture);
            }
        }
        
        public static string ACCOUNT_AUTHENTIFICATION {
            get {
                return ResourceManager.GetString("ACCOUNT_AUTHENTIFICATION", resourceCulture);
            }
        }
        
        public static string ACCOUNT_AUTHENTIFICATION_ADD {
            get {
                return ResourceManager.GetString("ACCOUNT_AUTHENTIFICATION_ADD", resourceCulture);
            }
        }
        
        public static string ACCOUNT_AUTHENTIFICATION_HINT {
            get {
                return ResourceManager.GetString("ACCOUNT_AUTHENTIFICATION_HINT", resourceCulture);
            }
        }
        
        public static string ACCOUNT_AUTHENTIFICATION_INTEGRETED {
            get {
                return ResourceManager.GetString("ACCOUNT_AUTHENTIFICATION_INTEGRETED", resourceCulture);
            }
        }
        
        public static string ACCOUNT_AUTHENTIFICATION_PUBLICAPI {
            get {
                return ResourceManager.GetString("ACCOUNT_AUTHENTIFICATION_PUBLICAPI", resourceCulture);
            }
        }
        
        public static string ACCOUNT_AUTHENTIFICATION_WITHOUT_MAIL {
            get {
                return ResourceManager.GetString("ACCOUNT_AUTHENTIFICATION_WITHOUT_MAIL", resourceCulture);
            }
        }
        
        public static string ACCOUNT_AUTHENTIFICATION_WITHOUT_MAIL_HINT {
            get {
                return ResourceManager.GetString("ACCOUNT_AUTHENTIFICATION_WITHOUT_MAIL_HINT", resourceCulture);
            }
        }
        
        public static string ACCOUNT_AUTOMATIC_IMPORT {
            get {
                return ResourceManager.GetString("ACCOUNT_AUTOMATIC_IMPORT", resourceCulture);
            }
        }
        
        public static string ACCOUNT_AUTOMATIC_IMPORT_HINT {
            get {
                return ResourceManager.GetString("ACCOUNT_AUTOMATIC_IMPORT_HINT", resourceCulture);
            }
        }
        
        public static string ACCOUNT_AUTOMATIC_IMPORT_SFTP_WARNING {
            get {
                return ResourceManager.GetString("ACCOUNT_AUTOMATIC_IMPORT_SFTP_WARNING", resourceCulture);
            }
        }
        
        public static string ACCOUNT_CREATION {
            get {
                return ResourceManager.GetString("ACCOUNT_CREATION", resourceCulture);
            }
        }
        
        public static string ACCOUNT_CREATION_COMPANY_PARAMETERS {
            get {
                return ResourceManager.GetString("ACCOUNT_CREATION_COMPANY_PARAMETERS", resourceCulture);
            }
        }
        
        public static string ACCOUNT_CREATION_COMPANY_STRUCTURE {
            get {
                return ResourceManager.GetString("ACCOUNT_CREATION_COMPANY_STRUCTURE", resourceCulture);
            }
        }
        
        public static string ACCOUNT_CREATION_COMPANY_STRUCTURE_SUBTITLE {
            get {
                return ResourceManager.GetString("ACCOUNT_CREATION_COMPANY_STRUCTURE_SUBTITLE", resourceCulture);
            }
        }
        
        public static string ACCOUNT_CREATION_COMPANY_STRUCTURE_TIPS {
            get {
                return ResourceManager.GetString("ACCOUNT_CREATION_COMPANY_STRUCTURE_TIPS", resourceCulture);
            }
        }
        
        public static string ACCOUNT_CREATION_CUSTOMIZE_ACCOUNT_TYPE {
            get {
                return ResourceManager.GetString("ACCOUNT_CREATION_CUSTOMIZE_ACCOUNT_TYPE", resourceCulture);
            }
        }
        
        public static string ACCOUNT_CREATION_CUSTOMIZE_COMPANY {
            get {
                return ResourceManager.GetString("ACCOUNT_CREATION_CUSTOMIZE_COMPANY", resourceCulture);
            }
        }
        
        public static string ACCOUNT_CREATION_CUSTOMIZE_INFO {
            get {
                return ResourceManager.GetString("ACCOUNT_CREATION_CUSTOMIZE_INFO", resourceCulture);
            }
        }
        
        public static string ACCOUNT_CREATION_CUSTOMIZE_PARAMETERS {
            get {
                return ResourceManager.GetString("ACCOUNT_CREATION_CUSTOMIZE_PARAMETERS", resourceCulture);
            }
        }
        
        public static string ACCOUNT_CREATION_CUSTOMIZE_RECAPTCHA_ERROR {
            get {
                return ResourceManager.GetString("ACCOUNT_CREATION_CUSTOMIZE_RECAPTCHA_ERROR", resourceCulture);
            }
        }
        
        public static string ACCOUNT_CREATION_CUSTOMIZE_TYPE_COMPANY {
            get {
                return ResourceManager.GetString("ACCOUNT_CREATION_CUSTOMIZE_TYPE_COMPANY", resourceCulture);
            }
        }
        
        public static string ACCOUNT_CREATION_CUSTOMIZE_TYPE_PERSONAL {
            get {
                return ResourceManager.GetString("ACCOUNT_CREATION_CUSTOMIZE_TYPE_PERSONAL", resourceCulture);
            }
        }
        
        public static string ACCOUNT_CREATION_CUSTOMIZE_UNKNOWN_ERROR {
            get {
                return ResourceManager.GetString("ACCOUNT_CREATION_CUSTOMIZE_UNKNOWN_ERROR", resourceCulture);
            }
        }
        
        public static string ACCOUNT_CREATION_USE_TAXES {
            get {
                return ResourceManager.GetString("ACCOUNT_CREATION_USE_TAXES", resourceCulture);
            }
        }
        
        public static string ACCOUNT_CREATION_WELCOME {
            get {
                return ResourceManager.GetString("ACCOUNT_CREATION_WELCOME", resourceCulture);
            }
        }
        
        public static string ACCOUNT_CREATION_WIZARD_END_INFO {
            get {
                return ResourceManager.GetString("ACCOUNT_CREATION_WIZARD_END_INFO", resourceCulture);
            }
        }
        
        public static string ACCOUNT_CREATION_WIZARD_TIPS {
            get {
                return ResourceManager.GetString("ACCOUNT_CREATION_WIZARD_TIPS", resourceCulture);
            }
        }
        
        public static string ACCOUNT_DAYOFF_DELETE_ERROR {
            get {
                return ResourceManager.GetString("ACCOUNT_DAYOFF_DELETE_ERROR", resourceCulture);
            }
        }
        
        public static string ACCOUNT_DAYOFF_DELETE_INFO {
            get {
                return ResourceManager.GetString("ACCOUNT_DAYOFF_DELETE_INFO", resourceCulture);
            }
        }
        
        public static string ACCOUNT_DAYOFF_TIPS1 {
            get {
                return ResourceManager.GetString("ACCOUNT_DAYOFF_TIPS1", resourceCulture);
            }
        }
        
        public static string ACCOUNT_DAYOFF_TIPS2 {
            get {
                return ResourceManager.GetString("ACCOUNT_DAYOFF_TIPS2", resourceCulture);
            }
        }
        
        public static string ACCOUNT_DAYSOFF {
            get {
                return ResourceManager.GetString("ACCOUNT_DAYSOFF", resourceCulture);
            }
        }
        
        public static string ACCOUNT_DELETE {
            get {
                return ResourceManager.GetString("ACCOUNT_DELETE", resourceCulture);
            }
        }
        
        public static string ACCOUNT_DELETE_MESSAGE {
            get {
                return ResourceManager.GetString("ACCOUNT_DELETE_MESSAGE", resourceCulture);
            }
        }
        
        public static string ACCOUNT_GENERAL {
            get {
                return ResourceManager.GetString("ACCOUNT_GENERAL", resourceCulture);
            }
        }
        
        public static string ACCOUNT_NUMBER_NEW {
            get {
                return ResourceManager.GetString("ACCOUNT_NUMBER_NEW", resourceCulture);
            }
        }
        
        public static string ACCOUNT_NUMBER_NOTIFICATION_NO_USER_SELECTED {
            get {
                return ResourceManager.GetString("ACCOUNT_NUMBER_NOTIFICATION_NO_USER_SELECTED", resourceCulture);
            }
        }
        
        public static string ACCOUNT_NUMBER_USE_SEPARATE_FTP_FOR_SEPA_FILE {
            get {
                return ResourceManager.GetString("ACCOUNT_NUMBER_USE_SEPARATE_FTP_FOR_SEPA_FILE", resourceCulture);
            }
        }
        
        public static string ACCOUNT_SELECTED_INVOICES {
            get {
                return ResourceManager.GetString("ACCOUNT_SELECTED_INVOICES", resourceCulture);
            }
        }
        
        public static string ACCOUNT_SETTINGS {
            get {
                return ResourceManager.GetString("ACCOUNT_SETTINGS", resourceCulture);
            }
        }
        
        public static string ACCOUNT_SETTINGS_NO_LANGUAGE_SELECTED {
            get {
                return ResourceManager.GetString("ACCOUNT_SETTINGS_NO_LANGUAGE_SELECTED", resourceCulture);
            }
        }
        
        public static string ACCOUNT_SLAVE_CANT_USE {
            get {
                return ResourceManager.GetString("ACCOUNT_SLAVE_CANT_USE", resourceCulture);
            }
        }
        
        public static string ACCOUNT_WHEN_UNAUTHORIZED_EXPENSE_LENGTH_GREATER_THAN_50 {
            get {
                return ResourceManager.GetString("ACCOUNT_WHEN_UNAUTHORIZED_EXPENSE_LENGTH_GREATER_THAN_50", resourceCulture);
            }
        }
        
        public static string ACCOUNTANT_MAIL_DISPUTE {
            get {
                return ResourceManager.GetString("ACCOUNTANT_MAIL_DISPUTE", resourceCulture);
            }
        }
        
        public static string ACCOUNTANT_MAIL_DISPUTE_DETAIL {
            get {
                return ResourceManager.GetString("ACCOUNTANT_MAIL_DISPUTE_DETAIL", resourceCulture);
            }
        }
        
        public static string ACCOUNTANT_MAIL_DISPUTE_DETAIL_1 {
            get {
                return ResourceManager.GetString("ACCOUNTANT_MAIL_DISPUTE_DETAIL_1", resourceCulture);
            }
        }
        
        public static string ACCOUNTANT_MAIL_DISPUTE_DETAIL_2 {
            get {
                return ResourceManager.GetString("ACCOUNTANT_MAIL_DISPUTE_DETAIL_2", resourceCulture);
            }
        }
        
        public static string ACCOUNTED_BY_FILTER {
            get {
                return ResourceManager.GetString("ACCOUNTED_BY_FILTER", resourceCulture);
            }
        }
        
        public static string ACCOUNTER_REMINDER_FIRST_DELAY {
            get {
                return ResourceManager.GetString("ACCOUNTER_REMINDER_FIRST_DELAY", resourceCulture);
            }
        }
        
        public static string ACCOUNTING {
            get {
                return ResourceManager.GetString("ACCOUNTING", resourceCulture);
            }
        }
        
        public static string ACCOUNTING_ACCOUNT {
            get {
                return ResourceManager.GetString("ACCOUNTING_ACCOUNT", resourceCulture);
            }
        }
        
        public static string ACCOUNTING_ACCOUNT_ACTIVATED_LONG {
            get {
                return ResourceManager.GetString("ACCOUNTING_ACCOUNT_ACTIVATED_LONG", resourceCulture);
            }
        }
        
        public static string ACCOUNTING_ACCOUNT_DELETE_MESSAGE {
            get {
                return ResourceManager.GetString("ACCOUNTING_ACCOUNT_DELETE_MESSAGE", resourceCulture);
            }
        }
        
        public static string ACCOUNTING_ACCOUNT_DUPLICATE_MESSAGE {
            get {
                return ResourceManager.GetString("ACCOUNTING_ACCOUNT_DUPLICATE_MESSAGE", resourceCulture);
            }
        }
        
        public static string ACCOUNTING_ACCOUNT_EDIT_HINT {
            get {
                return ResourceManager.GetString("ACCOUNTING_ACCOUNT_EDIT_HINT", resourceCulture);
            }
        }
        
        public static string ACCOUNTING_ACCOUNT_HINT {
            get {
                return ResourceManager.GetString("ACCOUNTING_ACCOUNT_HINT", resourceCulture);
            }
        }
        
        public static string ACCOUNTING_ACCOUNT_IS_ASSET_ACCOUNT {
            get {
                return ResourceManager.GetString("ACCOUNTING_ACCOUNT_IS_ASSET_ACCOUNT", resourceCulture);
            }
        }
        
        public static string ACCOUNTING_ACCOUNT_IS_ASSET_ACCOUNT_HELP_PART1 {
            get {
                return ResourceManager.GetString("ACCOUNTING_ACCOUNT_IS_ASSET_ACCOUNT_HELP_PART1", resourceCulture);
            }
        }
        
        public static string ACCOUNTING_ACCOUNT_IS_ASSET_ACCOUNT_HELP_PART2 {
            get {
                return ResourceManager.GetString("ACCOUNTING_ACCOUNT_IS_ASSET_ACCOUNT_HELP_PART2", resourceCulture);
            }
        }
        
        public static string ACCOUNTING_ACCOUNT_MASS_IMPORT_FILE_FOUND {
            get {
                return ResourceManager.GetString("ACCOUNTING_ACCOUNT_MASS_IMPORT_FILE_FOUND", resourceCulture);
            }
        }
        
        public static string ACCOUNTING_ACCOUNT_MASS_IMPORT_STEP1_BODY {
            get {
                return ResourceManager.GetString("ACCOUNTING_ACCOUNT_MASS_IMPORT_STEP1_BODY", resourceCulture);
            }
        }
        
        public static string ACCOUNTING_ACCOUNT_MASS_IMPORT_STEP1_BODY_LINK {
            get {
                return ResourceManager.GetString("ACCOUNTING_ACCOUNT_MASS_IMPORT_STEP1_BODY_LINK", resourceCulture);
            }
        }
        
        public static string ACCOUNTING_ACCOUNT_MASS_IMPORT_STEP1_TITLE {
            get {
                return ResourceManager.GetString("ACCOUNTING_ACCOUNT_MASS_IMPORT_STEP1_TITLE", resourceCulture);
            }
        }
        
        public static string ACCOUNTING_ACCOUNT_MUST_BE_UNIQUE {
            get {
                return ResourceManager.GetString("ACCOUNTING_ACCOUNT_MUST_BE_UNIQUE", resourceCulture);
            }
        }
        
        public static string ACCOUNTING_ACCOUNT_NEW {
            get {
                return ResourceManager.GetString("ACCOUNTING_ACCOUNT_NEW", resourceCulture);
            }
        }
        
        public static string ACCOUNTING_ACCOUNT_SUPPLIER_LAST_USED {
            get {
                return ResourceManager.GetString("ACCOUNTING_ACCOUNT_SUPPLIER_LAST_USED", resourceCulture);
            }
        }
        
        public static string ACCOUNTING_ACCOUNT_TAX_DRAG_DROP_HINT {
            get {
                return ResourceManager.GetString("ACCOUNTING_ACCOUNT_TAX_DRAG_DROP_HINT", resourceCulture);
            }
        }
        
        public static string ACCOUNTING_ACCOUNT_TAX_ENABLED_HINT {
            get {
                return ResourceManager.GetString("ACCOUNTING_ACCOUNT_TAX_ENABLED_HINT", resourceCulture);
            }
        }
        
        public static string ACCOUNTING_ACCOUNTS {
            get {
                return ResourceManager.GetString("ACCOUNTING_ACCOUNTS", resourceCulture);
            }
        }
        
        public static string ACCOUNTING_ACCOUNTS_BY_AXE_AUDIT {
            get {
                return ResourceManager.GetString("ACCOUNTING_ACCOUNTS_BY_AXE_AUDIT", resourceCulture);
            }
        }
        
        public static string ACCOUNTING_ACCOUNTS_BY_AXE_LABEL {
            get {
                return ResourceManager.GetString("ACCOUNTING_ACCOUNTS_BY_AXE_LABEL", resourceCulture);
            }
        }
        
        public static string ACCOUNTING_ACCOUNTS_FILTER_TIPS1 {
            get {
                return ResourceManager.GetString("ACCOUNTING_ACCOUNTS_FILTER_TIPS1", resourceCulture);
            }
        }
        
        public static string ACCOUNTING_ACCOUNTS_FILTER_TIPS2 {
            get {
                return ResourceManager.GetString("ACCOUNTING_ACCOUNTS_FILTER_TIPS2", resourceCulture);
            }
        }
        
        public static string ACCOUNTING_ACCOUNTS_FILTER_TYPE {
            get {
                return ResourceManager.GetString("ACCOUNTING_ACCOUNTS_FILTER_TYPE", resourceCulture);
            }
        }
        
        public static string ACCOUNTING_ACCOUNTS_TAX_USED_HINT {
            get {
                return ResourceManager.GetString("ACCOUNTING_ACCOUNTS_TAX_USED_HINT", resourceCulture);
            }
        }
        
        public static string ACCOUNTING_ACCOUNTS_WIZARD_ADD_CATEGORY {
            get {
                return ResourceManager.GetString("ACCOUNTING_ACCOUNTS_WIZARD_ADD_CATEGORY", resourceCulture);
            }
        }
        
        public static string ACCOUNTING_ACCOUNTS_WIZARD_DESC {
            get {
                return ResourceManager.GetString("ACCOUNTING_ACCOUNTS_WIZARD_DESC", resourceCulture);
            }
        }
        
        public static string ACCOUNTING_ACCOUNTS_WIZARD_EXCLUDED_CATEGORIES {
            get {
                return ResourceManager.GetString("ACCOUNTING_ACCOUNTS_WIZARD_EXCLUDED_CATEGORIES", resourceCulture);
            }
        }
        
        public static string ACCOUNTING_ACCOUNTS_WIZARD_NO {
            get {
                return ResourceManager.GetString("ACCOUNTING_ACCOUNTS_WIZARD_NO", resourceCulture);
            }
        }
        
        public static string ACCOUNTING_ACCOUNTS_WIZARD_SELECTOR_DESC {
            get {
                return ResourceManager.GetString("ACCOUNTING_ACCOUNTS_WIZARD_SELECTOR_DESC", resourceCulture);
            }
        }
        
        public static string ACCOUNTING_ACCOUNTS_WIZARD_TITLE {
            get {
                return ResourceManager.GetString("ACCOUNTING_ACCOUNTS_WIZARD_TITLE", resourceCulture);
            }
        }
        
        public static string ACCOUNTING_ACCOUNTS_WIZARD_WARNING {
            get {
                return ResourceManager.GetString("ACCOUNTING_ACCOUNTS_WIZARD_WARNING", resourceCulture);
            }
        }
        
        public static string ACCOUNTING_ACCOUNTS_WIZARD_YES {
            get {
                return ResourceManager.GetString("ACCOUNTING_ACCOUNTS_WIZARD_YES", resourceCulture);
            }
        }
        
        public static string ACCOUNTING_ALLOCATION {
            get {
                return ResourceManager.GetString("ACCOUNTING_ALLOCATION", resourceCulture);
            }
        }
        
        public static string ACCOUNTING_ALLOCATION_ALLOCATION_PERCENTAGE_HINT {
            get {
                return ResourceManager.GetString("ACCOUNTING_ALLOCATION_ALLOCATION_PERCENTAGE_HINT", resourceCulture);
            }
        }
        
        public static string ACCOUNTING_ALLOCATION_AMOUNT_LIMIT {
            get {
                return ResourceManager.GetString("ACCOUNTING_ALLOCATION_AMOUNT_LIMIT", resourceCulture);
            }
        }
        
        public static string ACCOUNTING_ALLOCATION_EXCLUDE_EXPENSES_BY_AXE {
            get {
                return ResourceManager.GetString("ACCOUNTING_ALLOCATION_EXCLUDE_EXPENSES_BY_AXE", resourceCulture);
            }
        }
        
        public static string ACCOUNTING_ALLOCATION_EXCLUSION {
            get {
                return ResourceManager.GetString("ACCOUNTING_ALLOCATION_EXCLUSION", resourceCulture);
            }
        }
        
        public static string ACCOUNTING_ALLOCATION_EXCLUSION_PERCENTAGE_RULE_MODAL {
            get {
                return ResourceManager.GetString("ACCOUNTING_ALLOCATION_EXCLUSION_PERCENTAGE_RULE_MODAL", resourceCulture);
            }
        }
        
        public static string ACCOUNTING_ALLOCATION_EXCLUSION_VARIATION_RULE_MODAL {
            get {
                return ResourceManager.GetString("ACCOUNTING_ALLOCATION_EXCLUSION_VARIATION_RULE_MODAL", resourceCulture);
            }
        }
        
        public static string ACCOUNTING_ALLOCATION_GROUP_ADVANCED_SETTINGS {
            get {
                return ResourceManager.GetString("ACCOUNTING_ALLOCATION_GROUP_ADVANCED_SETTINGS", resourceCulture);
            }
        }
        
        public static string ACCOUNTING_ALLOCATION_GROUP_AMOUNT {
            get {
                return ResourceManager.GetString("ACCOUNTING_ALLOCATION_GROUP_AMOUNT", resourceCulture);
            }
        }
        
        public static string ACCOUNTING_ALLOCATION_GROUP_SETTING {
            get {
                return ResourceManager.GetString("ACCOUNTING_ALLOCATION_GROUP_SETTING", resourceCulture);
            }
        }
        
        public static string ACCOUNTING_ALLOCATION_LIMIT_ALLOCATION {
            get {
                return ResourceManager.GetString("ACCOUNTING_ALLOCATION_LIMIT_ALLOCATION", resourceCulture);
            }
        }
        
        public static string ACCOUNTING_ALLOCATION_OVERAGE_ACCOUNT {
            get {
                return ResourceManager.GetString("ACCOUNTING_ALLOCATION_OVERAGE_ACCOUNT", resourceCulture);
            }
        }
        
        public static string ACCOUNTING_ALLOCATION_PERCENTAGE {
            get {
                return ResourceManager.GetString("ACCOUNTING_ALLOCATION_PERCENTAGE", resourceCulture);
            }
        }
        
        public static string ACCOUNTING_ALLOCATION_PERCENTAGE_ALLOCATION {
            get {
                return ResourceManager.GetString("ACCOUNTING_ALLOCATION_PERCENTAGE_ALLOCATION", resourceCulture);
            }
        }
        
        public static string ACCOUNTING_ALLOCATION_PERCENTAGE_VARIATION_RULE_MODAL {
            get {
                return ResourceManager.GetString("ACCOUNTING_ALLOCATION_PERCENTAGE_VARIATION_RULE_MODAL", resourceCulture);
            }
        }
        
        public static string ACCOUNTING_ALLOCATION_PERIOD_TYPE {
            get {
                return ResourceManager.GetString("ACCOUNTING_ALLOCATION_PERIOD_TYPE", resourceCulture);
            }
        }
        
        public static string ACCOUNTING_ALLOCATION_PERIOD_TYPE_DAY {
            get {
                return ResourceManager.GetString("ACCOUNTING_ALLOCATION_PERIOD_TYPE_DAY", resourceCulture);
            }
        }
        
        public static string ACCOUNTING_ALLOCATION_PERIOD_TYPE_EXPENSE {
            get {
                return ResourceManager.GetString("ACCOUNTING_ALLOCATION_PERIOD_TYPE_EXPENSE", resourceCulture);
            }
        }
        
        public static string ACCOUNTING_ALLOCATION_PERIOD_TYPE_HINT {
            get {
                return ResourceManager.GetString("ACCOUNTING_ALLOCATION_PERIOD_TYPE_HINT", resourceCulture);
            }
        }
        
        public static string ACCOUNTING_ALLOCATION_PERIOD_TYPE_MONTH {
            get {
                return ResourceManager.GetString("ACCOUNTING_ALLOCATION_PERIOD_TYPE_MONTH", resourceCulture);
            }
        }
        
        public static string ACCOUNTING_ALLOCATION_PERIOD_TYPE_WEEK {
            get {
                return ResourceManager.GetString("ACCOUNTING_ALLOCATION_PERIOD_TYPE_WEEK", resourceCulture);
            }
        }
        
        public static string ACCOUNTING_ALLOCATION_PERIOD_TYPE_YEAR {
            get {
                return ResourceManager.GetString("ACCOUNTING_ALLOCATION_PERIOD_TYPE_YEAR", resourceCulture);
            }
        }
        
        public static string ACCOUNTING_ALLOCATION_RULE {
            get {
                return ResourceManager.GetString("ACCOUNTING_ALLOCATION_RULE", resourceCulture);
            }
        }
        
        public static string ACCOUNTING_ALLOCATION_RULE_ADD_CATEGORY {
            get {
                return ResourceManager.GetString("ACCOUNTING_ALLOCATION_RULE_ADD_CATEGORY", resourceCulture);
            }
        }
        
        public static string ACCOUNTING_ALLOCATION_RULE_ADD_REPORT_TYPE {
            get {
                return ResourceManager.GetString("ACCOUNTING_ALLOCATION_RULE_ADD_REPORT_TYPE", resourceCulture);
            }
        }
        
        public static string ACCOUNTING_ALLOCATION_RULE_ALLOCATION_TYPE {
            get {
                return ResourceManager.GetString("ACCOUNTING_ALLOCATION_RULE_ALLOCATION_TYPE", resourceCulture);
            }
        }
        
        public static string ACCOUNTING_ALLOCATION_RULE_ALLOCATION_TYPE_CHANGE {
            get {
                return ResourceManager.GetString("ACCOUNTING_ALLOCATION_RULE_ALLOCATION_TYPE_CHANGE", resourceCulture);
            }
        }
        
        public static string ACCOUNTING_ALLOCATION_RULE_AMOUNT {
            get {
                return ResourceManager.GetString("ACCOUNTING_ALLOCATION_RULE_AMOUNT", resourceCulture);
            }
        }
        
        public static string ACCOUNTING_ALLOCATION_RULE_AMOUNT_1 {
            get {
                return ResourceManager.GetString("ACCOUNTING_ALLOCATION_RULE_AMOUNT_1", resourceCulture);
            }
        }
        
        public static string ACCOUNTING_ALLOCATION_RULE_AMOUNT_VARIATION_WARNING {
            get {
                return ResourceManager.GetString("ACCOUNTING_ALLOCATION_RULE_AMOUNT_VARIATION_WARNING", resourceCulture);
            }
        }
        
        public static string ACCOUNTING_ALLOCATION_RULE_AUDIT_CATEGORIES_ADDED {
            get {
                return ResourceManager.GetString("ACCOUNTING_ALLOCATION_RULE_AUDIT_CATEGORIES_ADDED", resourceCulture);
            }
        }
        
        public static string ACCOUNTING_ALLOCATION_RULE_AUDIT_CATEGORIES_DELETED {
            get {
                return ResourceManager.GetString("ACCOUNTING_ALLOCATION_RULE_AUDIT_CATEGORIES_DELETED", resourceCulture);
            }
        }
        
        public static string ACCOUNTING_ALLOCATION_RULE_AUDIT_IS_EXCLUDED {
            get {
                return ResourceManager.GetString("ACCOUNTING_ALLOCATION_RULE_AUDIT_IS_EXCLUDED", resourceCulture);
            }
        }
        
        public static string ACCOUNTING_ALLOCATION_RULE_AUDIT_REPORTTYPES_ADDED {
            get {
                return ResourceManager.GetString("ACCOUNTING_ALLOCATION_RULE_AUDIT_REPORTTYPES_ADDED", resourceCulture);
            }
        }
        
        public static string ACCOUNTING_ALLOCATION_RULE_AUDIT_REPORTYPES_DELETED {
            get {
                return ResourceManager.GetString("ACCOUNTING_ALLOCATION_RULE_AUDIT_REPORTYPES_DELETED", resourceCulture);
            }
        }
        
        public static string ACCOUNTING_ALLOCATION_RULE_AUDIT_VARIATION_RULE {
            get {
                return ResourceManager.GetString("ACCOUNTING_ALLOCATION_RULE_AUDIT_VARIATION_RULE", resourceCulture);
            }
        }
        
        public static string ACCOUNTING_ALLOCATION_RULE_CATEGORY_ERROR {
            get {
                return ResourceManager.GetString("ACCOUNTING_ALLOCATION_RULE_CATEGORY_ERROR", resourceCulture);
            }
        }
        
        public static string ACCOUNTING_ALLOCATION_RULE_DELETE {
            get {
                return ResourceManager.GetString("ACCOUNTING_ALLOCATION_RULE_DELETE", resourceCulture);
            }
        }
        
        public static string ACCOUNTING_ALLOCATION_RULE_EMPTY {
            get {
                return ResourceManager.GetString("ACCOUNTING_ALLOCATION_RULE_EMPTY", resourceCulture);
            }
        }
        
        public static string ACCOUNTING_ALLOCATION_RULE_ENABLED {
            get {
                return ResourceManager.GetString("ACCOUNTING_ALLOCATION_RULE_ENABLED", resourceCulture);
            }
        }
    }
}
