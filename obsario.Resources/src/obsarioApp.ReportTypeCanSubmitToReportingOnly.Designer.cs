namespace obsario.Resources {
    /// <summary>
    ///   Une classe de ressource fortement typée destinée, entre autres, à la conversion des chaînes.
    /// </summary>
    // Cette classe de ressource a été générée automatiquement par la classe StronglyTypedResourceBuilder
    // à l'aide d'un outil, tel que ResGen ou Visual Studio.
    // Pour ajouter ou supprimer un membre, modifiez votre fichier .ResX, puis réexécutez ResGen
    // avec l'option /str ou régénérez votre projet VS.
    public partial class obsarioApp {
        
        /// <summary>
        ///   Retourne la chaîne de caractères localisée pour REPORT_TYPE_CAN_SUBMIT_MAX_LIMIT_PERIOD_STATUS_SUBMIT_PERIOD.
        /// </summary>
        public static string REPORT_TYPE_CAN_SUBMIT_MAX_LIMIT_PERIOD_STATUS_SUBMIT_PERIOD {
            get {
                return ResourceManager.GetString("REPORT_TYPE_CAN_SUBMIT_MAX_LIMIT_PERIOD_STATUS_SUBMIT_PERIOD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Retourne la chaîne de caractères localisée pour REPORT_TYPE_CAN_SUBMIT_MAX_LIMIT_PERIOD_STATUS_WEEK.
        /// </summary>
        public static string REPORT_TYPE_CAN_SUBMIT_MAX_LIMIT_PERIOD_STATUS_WEEK {
            get {
                return ResourceManager.GetString("REPORT_TYPE_CAN_SUBMIT_MAX_LIMIT_PERIOD_STATUS_WEEK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Retourne la chaîne de caractères localisée pour REPORT_TYPE_ELEMENT_ACCESS.
        /// </summary>
        public static string REPORT_TYPE_ELEMENT_ACCESS {
            get {
                return ResourceManager.GetString("REPORT_TYPE_ELEMENT_ACCESS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Retourne la chaîne de caractères localisée pour REPORT_TYPE_EXPENSE_ACCESS.
        /// </summary>
        public static string REPORT_TYPE_EXPENSE_ACCESS {
            get {
                return ResourceManager.GetString("REPORT_TYPE_EXPENSE_ACCESS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Retourne la chaîne de caractères localisée pour REPORT_TYPE_EXPENSE_CAN_CREATE.
        /// </summary>
        public static string REPORT_TYPE_EXPENSE_CAN_CREATE {
            get {
                return ResourceManager.GetString("REPORT_TYPE_EXPENSE_CAN_CREATE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Retourne la chaîne de caractères localisée pour REPORT_TYPE_EXPENSE_CAN_CREATE_HINT.
        /// </summary>
        public static string REPORT_TYPE_EXPENSE_CAN_CREATE_HINT {
            get {
                return ResourceManager.GetString("REPORT_TYPE_EXPENSE_CAN_CREATE_HINT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Retourne la chaîne de caractères localisée pour REPORT_TYPE_EXPENSE_CAN_CREATE_YES_HINT.
        /// </summary>
        public static string REPORT_TYPE_EXPENSE_CAN_CREATE_YES_HINT {
            get {
                return ResourceManager.GetString("REPORT_TYPE_EXPENSE_CAN_CREATE_YES_HINT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Retourne la chaîne de caractères localisée pour REPORT_TYPE_EXPENSE_CAN_DELETE.
        /// </summary>
        public static string REPORT_TYPE_EXPENSE_CAN_DELETE {
            get {
                return ResourceManager.GetString("REPORT_TYPE_EXPENSE_CAN_DELETE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Retourne la chaîne de caractères localisée pour REPORT_TYPE_EXPENSE_CAN_MODIFY.
        /// </summary>
        public static string REPORT_TYPE_EXPENSE_CAN_MODIFY {
            get {
                return ResourceManager.GetString("REPORT_TYPE_EXPENSE_CAN_MODIFY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Retourne la chaîne de caractères localisée pour REPORT_TYPE_EXPENSE_CAN_MODIFY_YES_BOTH.
        /// </summary>
        public static string REPORT_TYPE_EXPENSE_CAN_MODIFY_YES_BOTH {
            get {
                return ResourceManager.GetString("REPORT_TYPE_EXPENSE_CAN_MODIFY_YES_BOTH", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Retourne la chaîne de caractères localisée pour REPORT_TYPE_EXPENSE_CAN_MODIFY_YES_MANAGER.
        /// </summary>
        public static string REPORT_TYPE_EXPENSE_CAN_MODIFY_YES_MANAGER {
            get {
                return ResourceManager.GetString("REPORT_TYPE_EXPENSE_CAN_MODIFY_YES_MANAGER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Retourne la chaîne de caractères localisée pour REPORT_TYPE_INVOICE_LINE_ACCESS.
        /// </summary>
        public static string REPORT_TYPE_INVOICE_LINE_ACCESS {
            get {
                return ResourceManager.GetString("REPORT_TYPE_INVOICE_LINE_ACCESS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Retourne la chaîne de caractères localisée pour REPORT_TYPE_INVOICE_LINE_CAN_CREATE.
        /// </summary>
        public static string REPORT_TYPE_INVOICE_LINE_CAN_CREATE {
            get {
                return ResourceManager.GetString("REPORT_TYPE_INVOICE_LINE_CAN_CREATE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Retourne la chaîne de caractères localisée pour REPORT_TYPE_INVOICE_LINE_CAN_CREATE_HINT.
        /// </summary>
        public static string REPORT_TYPE_INVOICE_LINE_CAN_CREATE_HINT {
            get {
                return ResourceManager.GetString("REPORT_TYPE_INVOICE_LINE_CAN_CREATE_HINT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Retourne la chaîne de caractères localisée pour REPORT_TYPE_INVOICE_LINE_CAN_CREATE_YES_HINT.
        /// </summary>
        public static string REPORT_TYPE_INVOICE_LINE_CAN_CREATE_YES_HINT {
            get {
                return ResourceManager.GetString("REPORT_TYPE_INVOICE_LINE_CAN_CREATE_YES_HINT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Retourne la chaîne de caractères localisée pour REPORT_TYPE_INVOICE_LINE_CAN_DELETE.
        /// </summary>
        public static string REPORT_TYPE_INVOICE_LINE_CAN_DELETE {
            get {
                return ResourceManager.GetString("REPORT_TYPE_INVOICE_LINE_CAN_DELETE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Retourne la chaîne de caractères localisée pour REPORT_TYPE_INVOICE_LINE_CAN_MODIFY.
        /// </summary>
        public static string REPORT_TYPE_INVOICE_LINE_CAN_MODIFY {
            get {
                return ResourceManager.GetString("REPORT_TYPE_INVOICE_LINE_CAN_MODIFY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Retourne la chaîne de caractères localisée pour REPORT_TYPE_INVOICE_LINE_CAN_MODIFY_YES_CREATOR.
        /// </summary>
        public static string REPORT_TYPE_INVOICE_LINE_CAN_MODIFY_YES_CREATOR {
            get {
                return ResourceManager.GetString("REPORT_TYPE_INVOICE_LINE_CAN_MODIFY_YES_CREATOR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Retourne la chaîne de caractères localisée pour REPORT_TYPE_MISSING_MISC_CATEGORY.
        /// </summary>
        public static string REPORT_TYPE_MISSING_MISC_CATEGORY {
            get {
                return ResourceManager.GetString("REPORT_TYPE_MISSING_MISC_CATEGORY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Retourne la chaîne de caractères localisée pour REPORT_TYPE_PROCUREMENT_CAN_CREATE.
        /// </summary>
        public static string REPORT_TYPE_PROCUREMENT_CAN_CREATE {
            get {
                return ResourceManager.GetString("REPORT_TYPE_PROCUREMENT_CAN_CREATE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Retourne la chaîne de caractères localisée pour REPORT_TYPE_PROCUREMENT_CAN_CREATE_PROCUREMENT.
        /// </summary>
        public static string REPORT_TYPE_PROCUREMENT_CAN_CREATE_PROCUREMENT {
            get {
                return ResourceManager.GetString("REPORT_TYPE_PROCUREMENT_CAN_CREATE_PROCUREMENT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Retourne la chaîne de caractères localisée pour REPORT_TYPE_PROCUREMENT_LINE_ACCESS.
        /// </summary>
        public static string REPORT_TYPE_PROCUREMENT_LINE_ACCESS {
            get {
                return ResourceManager.GetString("REPORT_TYPE_PROCUREMENT_LINE_ACCESS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Retourne la chaîne de caractères localisée pour REPORT_TYPE_PROCUREMENT_LINE_CAN_CREATE.
        /// </summary>
        public static string REPORT_TYPE_PROCUREMENT_LINE_CAN_CREATE {
            get {
                return ResourceManager.GetString("REPORT_TYPE_PROCUREMENT_LINE_CAN_CREATE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Retourne la chaîne de caractères localisée pour REPORT_TYPE_PROCUREMENT_LINE_CAN_CREATE_HINT.
        /// </summary>
        public static string REPORT_TYPE_PROCUREMENT_LINE_CAN_CREATE_HINT {
            get {
                return ResourceManager.GetString("REPORT_TYPE_PROCUREMENT_LINE_CAN_CREATE_HINT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Retourne la chaîne de caractères localisée pour REPORT_TYPE_PROCUREMENT_LINE_CAN_CREATE_YES_HINT.
        /// </summary>
        public static string REPORT_TYPE_PROCUREMENT_LINE_CAN_CREATE_YES_HINT {
            get {
                return ResourceManager.GetString("REPORT_TYPE_PROCUREMENT_LINE_CAN_CREATE_YES_HINT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Retourne la chaîne de caractères localisée pour REPORT_TYPE_PROCUREMENT_LINE_CAN_DELETE.
        /// </summary>
        public static string REPORT_TYPE_PROCUREMENT_LINE_CAN_DELETE {
            get {
                return ResourceManager.GetString("REPORT_TYPE_PROCUREMENT_LINE_CAN_DELETE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Retourne la chaîne de caractères localisée pour REPORT_TYPE_PROCUREMENT_REQUEST_ACCESS.
        /// </summary>
        public static string REPORT_TYPE_PROCUREMENT_REQUEST_ACCESS {
            get {
                return ResourceManager.GetString("REPORT_TYPE_PROCUREMENT_REQUEST_ACCESS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Retourne la chaîne de caractères localisée pour REPORT_TYPE_PROCUREMENT_REQUEST_CAN_CREATE_PROCUREMENT.
        /// </summary>
        public static string REPORT_TYPE_PROCUREMENT_REQUEST_CAN_CREATE_PROCUREMENT {
            get {
                return ResourceManager.GetString("REPORT_TYPE_PROCUREMENT_REQUEST_CAN_CREATE_PROCUREMENT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Retourne la chaîne de caractères localisée pour REPORT_TYPE_PROCUREMENT_REQUEST_CAN_DELETE_PROCUREMENT_NO_HINT.
        /// </summary>
        public static string REPORT_TYPE_PROCUREMENT_REQUEST_CAN_DELETE_PROCUREMENT_NO_HINT {
            get {
                return ResourceManager.GetString("REPORT_TYPE_PROCUREMENT_REQUEST_CAN_DELETE_PROCUREMENT_NO_HINT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Retourne la chaîne de caractères localisée pour REPORT_TYPE_PROCUREMENT_REQUEST_CAN_DELETE_REQUEST.
        /// </summary>
        public static string REPORT_TYPE_PROCUREMENT_REQUEST_CAN_DELETE_REQUEST {
            get {
                return ResourceManager.GetString("REPORT_TYPE_PROCUREMENT_REQUEST_CAN_DELETE_REQUEST", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Retourne la chaîne de caractères localisée pour REPORT_TYPE_PURCHASE_LINE_ACCESS.
        /// </summary>
        public static string REPORT_TYPE_PURCHASE_LINE_ACCESS {
            get {
                return ResourceManager.GetString("REPORT_TYPE_PURCHASE_LINE_ACCESS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Retourne la chaîne de caractères localisée pour REPORT_TYPE_PURCHASE_LINE_CAN_CREATE.
        /// </summary>
        public static string REPORT_TYPE_PURCHASE_LINE_CAN_CREATE {
            get {
                return ResourceManager.GetString("REPORT_TYPE_PURCHASE_LINE_CAN_CREATE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Retourne la chaîne de caractères localisée pour REPORT_TYPE_PURCHASE_LINE_CAN_CREATE_HINT.
        /// </summary>
        public static string REPORT_TYPE_PURCHASE_LINE_CAN_CREATE_HINT {
            get {
                return ResourceManager.GetString("REPORT_TYPE_PURCHASE_LINE_CAN_CREATE_HINT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Retourne la chaîne de caractères localisée pour REPORT_TYPE_PURCHASE_LINE_CAN_CREATE_YES_HINT.
        /// </summary>
        public static string REPORT_TYPE_PURCHASE_LINE_CAN_CREATE_YES_HINT {
            get {
                return ResourceManager.GetString("REPORT_TYPE_PURCHASE_LINE_CAN_CREATE_YES_HINT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Retourne la chaîne de caractères localisée pour REPORT_TYPE_PURCHASE_LINE_CAN_DELETE.
        /// </summary>
        public static string REPORT_TYPE_PURCHASE_LINE_CAN_DELETE {
            get {
                return ResourceManager.GetString("REPORT_TYPE_PURCHASE_LINE_CAN_DELETE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Retourne la chaîne de caractères localisée pour REPORT_TYPE_PURCHASE_REQUEST_ACCESS.
        /// </summary>
        public static string REPORT_TYPE_PURCHASE_REQUEST_ACCESS {
            get {
                return ResourceManager.GetString("REPORT_TYPE_PURCHASE_REQUEST_ACCESS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Retourne la chaîne de caractères localisée pour REPORT_TYPE_PURCHASE_REQUEST_CAN_CREATE_HINT.
        /// </summary>
        public static string REPORT_TYPE_PURCHASE_REQUEST_CAN_CREATE_HINT {
            get {
                return ResourceManager.GetString("REPORT_TYPE_PURCHASE_REQUEST_CAN_CREATE_HINT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Retourne la chaîne de caractères localisée pour REPORT_TYPE_PURCHASE_REQUEST_CAN_CREATE_PURCHASE.
        /// </summary>
        public static string REPORT_TYPE_PURCHASE_REQUEST_CAN_CREATE_PURCHASE {
            get {
                return ResourceManager.GetString("REPORT_TYPE_PURCHASE_REQUEST_CAN_CREATE_PURCHASE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Retourne la chaîne de caractères localisée pour REPORT_TYPE_PURCHASE_REQUEST_CAN_DELETE_PURCHASE_NO_HINT.
        /// </summary>
        public static string REPORT_TYPE_PURCHASE_REQUEST_CAN_DELETE_PURCHASE_NO_HINT {
            get {
                return ResourceManager.GetString("REPORT_TYPE_PURCHASE_REQUEST_CAN_DELETE_PURCHASE_NO_HINT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Retourne la chaîne de caractères localisée pour REPORT_TYPE_PURCHASE_REQUEST_CAN_DELETE_REQUEST.
        /// </summary>
        public static string REPORT_TYPE_PURCHASE_REQUEST_CAN_DELETE_REQUEST {
            get {
                return ResourceManager.GetString("REPORT_TYPE_PURCHASE_REQUEST_CAN_DELETE_REQUEST", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Retourne la chaîne de caractères localisée pour REPORT_TYPE_PURCHASE_REQUEST_CAN_DELETE_YES_HINT.
        /// </summary>
        public static string REPORT_TYPE_PURCHASE_REQUEST_CAN_DELETE_YES_HINT {
            get {
                return ResourceManager.GetString("REPORT_TYPE_PURCHASE_REQUEST_CAN_DELETE_YES_HINT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Retourne la chaîne de caractères localisée pour REPORT_TYPE_REPORT_ACCESS.
        /// </summary>
        public static string REPORT_TYPE_REPORT_ACCESS {
            get {
                return ResourceManager.GetString("REPORT_TYPE_REPORT_ACCESS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Retourne la chaîne de caractères localisée pour REPORT_TYPE_REPORT_CAN_CREATE.
        /// </summary>
        public static string REPORT_TYPE_REPORT_CAN_CREATE {
            get {
                return ResourceManager.GetString("REPORT_TYPE_REPORT_CAN_CREATE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Retourne la chaîne de caractères localisée pour REPORT_TYPE_REPORT_CAN_CREATE_HINT.
        /// </summary>
        public static string REPORT_TYPE_REPORT_CAN_CREATE_HINT {
            get {
                return ResourceManager.GetString("REPORT_TYPE_REPORT_CAN_CREATE_HINT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Retourne la chaîne de caractères localisée pour REPORT_TYPE_REPORT_CAN_CREATE_NO_HINT.
        /// </summary>
        public static string REPORT_TYPE_REPORT_CAN_CREATE_NO_HINT {
            get {
                return ResourceManager.GetString("REPORT_TYPE_REPORT_CAN_CREATE_NO_HINT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Retourne la chaîne de caractères localisée pour REPORT_TYPE_REPORT_CAN_DELETE.
        /// </summary>
        public static string REPORT_TYPE_REPORT_CAN_DELETE {
            get {
                return ResourceManager.GetString("REPORT_TYPE_REPORT_CAN_DELETE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Retourne la chaîne de caractères localisée pour REPORT_TYPE_REPORT_CAN_DELETE_GENERIC.
        /// </summary>
        public static string REPORT_TYPE_REPORT_CAN_DELETE_GENERIC {
            get {
                return ResourceManager.GetString("REPORT_TYPE_REPORT_CAN_DELETE_GENERIC", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Retourne la chaîne de caractères localisée pour REPORT_TYPE_REPORT_CAN_DELETE_INVOICE_NO_HINT.
        /// </summary>
        public static string REPORT_TYPE_REPORT_CAN_DELETE_INVOICE_NO_HINT {
            get {
                return ResourceManager.GetString("REPORT_TYPE_REPORT_CAN_DELETE_INVOICE_NO_HINT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Retourne la chaîne de caractères localisée pour REPORT_TYPE_REPORT_CAN_DELETE_NO_HINT.
        /// </summary>
        public static string REPORT_TYPE_REPORT_CAN_DELETE_NO_HINT {
            get {
                return ResourceManager.GetString("REPORT_TYPE_REPORT_CAN_DELETE_NO_HINT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Retourne la chaîne de caractères localisée pour REPORT_TYPE_REPORT_CAN_DELETE_YES_HINT.
        /// </summary>
        public static string REPORT_TYPE_REPORT_CAN_DELETE_YES_HINT {
            get {
                return ResourceManager.GetString("REPORT_TYPE_REPORT_CAN_DELETE_YES_HINT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Retourne la chaîne de caractères localisée pour REPORT_TYPE_REPORT_CAN_MODIFY_TITLE.
        /// </summary>
        public static string REPORT_TYPE_REPORT_CAN_MODIFY_TITLE {
            get {
                return ResourceManager.GetString("REPORT_TYPE_REPORT_CAN_MODIFY_TITLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Retourne la chaîne de caractères localisée pour REPORT_TYPE_REPORT_CAN_MODIFY_TITLE_YES_HINT.
        /// </summary>
        public static string REPORT_TYPE_REPORT_CAN_MODIFY_TITLE_YES_HINT {
            get {
                return ResourceManager.GetString("REPORT_TYPE_REPORT_CAN_MODIFY_TITLE_YES_HINT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Retourne la chaîne de caractères localisée pour REPORT_TYPE_REPORT_CAN_MODIFY_YES_BOTH.
        /// </summary>
        public static string REPORT_TYPE_REPORT_CAN_MODIFY_YES_BOTH {
            get {
                return ResourceManager.GetString("REPORT_TYPE_REPORT_CAN_MODIFY_YES_BOTH", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Retourne la chaîne de caractères localisée pour REPORT_TYPE_REPORT_CAN_MODIFY_YES_MANAGER.
        /// </summary>
        public static string REPORT_TYPE_REPORT_CAN_MODIFY_YES_MANAGER {
            get {
                return ResourceManager.GetString("REPORT_TYPE_REPORT_CAN_MODIFY_YES_MANAGER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Retourne la chaîne de caractères localisée pour REPORT_TYPE_REPORT_CAN_MODIFY_YES_OWNER.
        /// </summary>
        public static string REPORT_TYPE_REPORT_CAN_MODIFY_YES_OWNER {
            get {
                return ResourceManager.GetString("REPORT_TYPE_REPORT_CAN_MODIFY_YES_OWNER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Retourne la chaîne de caractères localisée pour REPORT_TYPE_SUBMISSION_DISALLOW.
        /// </summary>
        public static string REPORT_TYPE_SUBMISSION_DISALLOW {
            get {
                return ResourceManager.GetString("REPORT_TYPE_SUBMISSION_DISALLOW", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Retourne la chaîne de caractères localisée pour REPORT_TYPE_SUBMISSION_DISALLOW_NO_SUBMIT_WITHOUT_ADVANCE_AND_EXPENSE.
        /// </summary>
        public static string REPORT_TYPE_SUBMISSION_DISALLOW_NO_SUBMIT_WITHOUT_ADVANCE_AND_EXPENSE {
            get {
                return ResourceManager.GetString("REPORT_TYPE_SUBMISSION_DISALLOW_NO_SUBMIT_WITHOUT_ADVANCE_AND_EXPENSE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Retourne la chaîne de caractères localisée pour REPORT_TYPE_SUBMISSION_DISALLOW_NO_SUBMIT_WITHOUT_EXPENSE.
        /// </summary>
        public static string REPORT_TYPE_SUBMISSION_DISALLOW_NO_SUBMIT_WITHOUT_EXPENSE {
            get {
                return ResourceManager.GetString("REPORT_TYPE_SUBMISSION_DISALLOW_NO_SUBMIT_WITHOUT_EXPENSE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Retourne la chaîne de caractères localisée pour REPORT_TYPE_SUBMISSION_DISALLOW_SUBMIT_WITHOUT_ADVANCE_AND_EXPENSE.
        /// </summary>
        public static string REPORT_TYPE_SUBMISSION_DISALLOW_SUBMIT_WITHOUT_ADVANCE_AND_EXPENSE {
            get {
                return ResourceManager.GetString("REPORT_TYPE_SUBMISSION_DISALLOW_SUBMIT_WITHOUT_ADVANCE_AND_EXPENSE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Retourne la chaîne de caractères localisée pour REPORT_TYPE_SUBMISSION_PERIOD.
        /// </summary>
        public static string REPORT_TYPE_SUBMISSION_PERIOD {
            get {
                return ResourceManager.GetString("REPORT_TYPE_SUBMISSION_PERIOD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Retourne la chaîne de caractères localisée pour REPORT_TYPE_SUBMISSION_PERIOD_ACTIVATED.
        /// </summary>
        public static string REPORT_TYPE_SUBMISSION_PERIOD_ACTIVATED {
            get {
                return ResourceManager.GetString("REPORT_TYPE_SUBMISSION_PERIOD_ACTIVATED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Retourne la chaîne de caractères localisée pour REPORT_TYPE_SUBMISSION_PERIOD_BY_MONTH_SETTING.
        /// </summary>
        public static string REPORT_TYPE_SUBMISSION_PERIOD_BY_MONTH_SETTING {
            get {
                return ResourceManager.GetString("REPORT_TYPE_SUBMISSION_PERIOD_BY_MONTH_SETTING", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Retourne la chaîne de caractères localisée pour REPORT_TYPE_SUBMISSION_PERIOD_CALENDAR.
        /// </summary>
        public static string REPORT_TYPE_SUBMISSION_PERIOD_CALENDAR {
            get {
                return ResourceManager.GetString("REPORT_TYPE_SUBMISSION_PERIOD_CALENDAR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Retourne la chaîne de caractères localisée pour REPORT_TYPE_SUBMISSION_PERIOD_CALENDAR_ERROR.
        /// </summary>
        public static string REPORT_TYPE_SUBMISSION_PERIOD_CALENDAR_ERROR {
            get {
                return ResourceManager.GetString("REPORT_TYPE_SUBMISSION_PERIOD_CALENDAR_ERROR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Retourne la chaîne de caractères localisée pour REPORT_TYPE_SUBMISSION_PERIOD_END_DAY.
        /// </summary>
        public static string REPORT_TYPE_SUBMISSION_PERIOD_END_DAY {
            get {
                return ResourceManager.GetString("REPORT_TYPE_SUBMISSION_PERIOD_END_DAY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Retourne la chaîne de caractères localisée pour REPORT_TYPE_SUBMISSION_PERIOD_IDENTICAL_EACH_MONTH.
        /// </summary>
        public static string REPORT_TYPE_SUBMISSION_PERIOD_IDENTICAL_EACH_MONTH {
            get {
                return ResourceManager.GetString("REPORT_TYPE_SUBMISSION_PERIOD_IDENTICAL_EACH_MONTH", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Retourne la chaîne de caractères localisée pour REPORT_TYPE_SUBMISSION_PERIOD_SAME.
        /// </summary>
        public static string REPORT_TYPE_SUBMISSION_PERIOD_SAME {
            get {
                return ResourceManager.GetString("REPORT_TYPE_SUBMISSION_PERIOD_SAME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Retourne la chaîne de caractères localisée pour REPORT_TYPE_SUBMISSION_PERIOD_START_DAY.
        /// </summary>
        public static string REPORT_TYPE_SUBMISSION_PERIOD_START_DAY {
            get {
                return ResourceManager.GetString("REPORT_TYPE_SUBMISSION_PERIOD_START_DAY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Retourne la chaîne de caractères localisée pour REPORT_TYPE_SUPPLIER_INVOICE_ACCESS.
        /// </summary>
        public static string REPORT_TYPE_SUPPLIER_INVOICE_ACCESS {
            get {
                return ResourceManager.GetString("REPORT_TYPE_SUPPLIER_INVOICE_ACCESS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Retourne la chaîne de caractères localisée pour REPORT_TYPE_SUPPLIER_INVOICE_CAN_CREATE_HINT.
        /// </summary>
        public static string REPORT_TYPE_SUPPLIER_INVOICE_CAN_CREATE_HINT {
            get {
                return ResourceManager.GetString("REPORT_TYPE_SUPPLIER_INVOICE_CAN_CREATE_HINT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Retourne la chaîne de caractères localisée pour REPORT_TYPE_SUPPLIER_INVOICE_CAN_DELETE_INVOICE.
        /// </summary>
        public static string REPORT_TYPE_SUPPLIER_INVOICE_CAN_DELETE_INVOICE {
            get {
                return ResourceManager.GetString("REPORT_TYPE_SUPPLIER_INVOICE_CAN_DELETE_INVOICE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Retourne la chaîne de caractères localisée pour REPORT_TYPE_SUPPLIER_INVOICE_CAN_DELETE_YES_HINT.
        /// </summary>
        public static string REPORT_TYPE_SUPPLIER_INVOICE_CAN_DELETE_YES_HINT {
            get {
                return ResourceManager.GetString("REPORT_TYPE_SUPPLIER_INVOICE_CAN_DELETE_YES_HINT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Retourne la chaîne de caractères localisée pour REPORT_TYPES_ALL.
        /// </summary>
        public static string REPORT_TYPES_ALL {
            get {
                return ResourceManager.GetString("REPORT_TYPES_ALL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Retourne la chaîne de caractères localisée pour REPORTING_ABORT.
        /// </summary>
        public static string REPORTING_ABORT {
            get {
                return ResourceManager.GetString("REPORTING_ABORT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Retourne la chaîne de caractères localisée pour REPORTING_ABORTED.
        /// </summary>
        public static string REPORTING_ABORTED {
            get {
                return ResourceManager.GetString("REPORTING_ABORTED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Retourne la chaîne de caractères localisée pour REPORTING_ACCOUNTING_ACCOUNTS_SELECTED_COUNT.
        /// </summary>
        public static string REPORTING_ACCOUNTING_ACCOUNTS_SELECTED_COUNT {
            get {
                return ResourceManager.GetString("REPORTING_ACCOUNTING_ACCOUNTS_SELECTED_COUNT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Retourne la chaîne de caractères localisée pour REPORTING_ALERT_FILTERS_SELECTED_COUNT.
        /// </summary>
        public static string REPORTING_ALERT_FILTERS_SELECTED_COUNT {
            get {
                return ResourceManager.GetString("REPORTING_ALERT_FILTERS_SELECTED_COUNT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Retourne la chaîne de caractères localisée pour REPORTING_AXES_DATA_HINT.
        /// </summary>
        public static string REPORTING_AXES_DATA_HINT {
            get {
                return ResourceManager.GetString("REPORTING_AXES_DATA_HINT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Retourne la chaîne de caractères localisée pour REPORTING_AXES_FILTER_HINT.
        /// </summary>
        public static string REPORTING_AXES_FILTER_HINT {
            get {
                return ResourceManager.GetString("REPORTING_AXES_FILTER_HINT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Retourne la chaîne de caractères localisée pour REPORTING_CARDISSUING_MENU.
        /// </summary>
        public static string REPORTING_CARDISSUING_MENU {
            get {
                return ResourceManager.GetString("REPORTING_CARDISSUING_MENU", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Retourne la chaîne de caractères localisée pour REPORTING_CARDISSUING_TRANSACTION.
        /// </summary>
        public static string REPORTING_CARDISSUING_TRANSACTION {
            get {
                return ResourceManager.GetString("REPORTING_CARDISSUING_TRANSACTION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Retourne la chaîne de caractères localisée pour REPORTING_CONCERNED_USERS.
        /// </summary>
        public static string REPORTING_CONCERNED_USERS {
            get {
                return ResourceManager.GetString("REPORTING_CONCERNED_USERS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Retourne la chaîne de caractères localisée pour REPORTING_CUSTOMAMOUNTSUM.
        /// </summary>
        public static string REPORTING_CUSTOMAMOUNTSUM {
            get {
                return ResourceManager.GetString("REPORTING_CUSTOMAMOUNTSUM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Retourne la chaîne de caractères localisée pour REPORTING_CUSTOMAMOUNTSUM_MISSIONORDER.
        /// </summary>
        public static string REPORTING_CUSTOMAMOUNTSUM_MISSIONORDER {
            get {
                return ResourceManager.GetString("REPORTING_CUSTOMAMOUNTSUM_MISSIONORDER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Retourne la chaîne de caractères localisée pour REPORTING_CUSTOMEXPENSELIST.
        /// </summary>
        public static string REPORTING_CUSTOMEXPENSELIST {
            get {
                return ResourceManager.GetString("REPORTING_CUSTOMEXPENSELIST", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Retourne la chaîne de caractères localisée pour REPORTING_CUSTOMEXPENSELIST_MISSIONORDER.
        /// </summary>
        public static string REPORTING_CUSTOMEXPENSELIST_MISSIONORDER {
            get {
                return ResourceManager.GetString("REPORTING_CUSTOMEXPENSELIST_MISSIONORDER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Retourne la chaîne de caractères localisée pour REPORTING_CUSTOMINVOICELIST.
        /// </summary>
        public static string REPORTING_CUSTOMINVOICELIST {
            get {
                return ResourceManager.GetString("REPORTING_CUSTOMINVOICELIST", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Retourne la chaîne de caractères localisée pour REPORTING_CUSTOMIZE.
        /// </summary>
        public static string REPORTING_CUSTOMIZE {
            get {
                return ResourceManager.GetString("REPORTING_CUSTOMIZE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Retourne la chaîne de caractères localisée pour REPORTING_DATA.
        /// </summary>
        public static string REPORTING_DATA {
            get {
                return ResourceManager.GetString("REPORTING_DATA", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Retourne la chaîne de caractères localisée pour REPORTING_DATA_AVAILABLE.
        /// </summary>
        public static string REPORTING_DATA_AVAILABLE {
            get {
                return ResourceManager.GetString("REPORTING_DATA_AVAILABLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Retourne la chaîne de caractères localisée pour REPORTING_DATA_TO_DISPLAY.
        /// </summary>
        public static string REPORTING_DATA_TO_DISPLAY {
            get {
                return ResourceManager.GetString("REPORTING_DATA_TO_DISPLAY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Retourne la chaîne de caractères localisée pour REPORTING_DATETYPE.
        /// </summary>
        public static string REPORTING_DATETYPE {
            get {
                return ResourceManager.GetString("REPORTING_DATETYPE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Retourne la chaîne de caractères localisée pour REPORTING_DAY_SELECTED_COUNT.
        /// </summary>
        public static string REPORTING_DAY_SELECTED_COUNT {
            get {
                return ResourceManager.GetString("REPORTING_DAY_SELECTED_COUNT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Retourne la chaîne de caractères localisée pour REPORTING_DISPLAY_EMPTY.
        /// </summary>
        public static string REPORTING_DISPLAY_EMPTY {
            get {
                return ResourceManager.GetString("REPORTING_DISPLAY_EMPTY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Retourne la chaîne de caractères localisée pour REPORTING_DONE.
        /// </summary>
        public static string REPORTING_DONE {
            get {
                return ResourceManager.GetString("REPORTING_DONE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Retourne la chaîne de caractères localisée pour REPORTING_EMPTY_GROUP_VALUE.
        /// </summary>
        public static string REPORTING_EMPTY_GROUP_VALUE {
            get {
                return ResourceManager.GetString("REPORTING_EMPTY_GROUP_VALUE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Retourne la chaîne de caractères localisée pour REPORTING_EXPENSE_CATEGORY.
        /// </summary>
        public static string REPORTING_EXPENSE_CATEGORY {
            get {
                return ResourceManager.GetString("REPORTING_EXPENSE_CATEGORY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Retourne la chaîne de caractères localisée pour REPORTING_EXPENSE_REPORT_EMPTY_ERROR.
        /// </summary>
        public static string REPORTING_EXPENSE_REPORT_EMPTY_ERROR {
            get {
                return ResourceManager.GetString("REPORTING_EXPENSE_REPORT_EMPTY_ERROR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Retourne la chaîne de caractères localisée pour REPORTING_EXPENSE_REPORT_LIMIT_ERROR.
        /// </summary>
        public static string REPORTING_EXPENSE_REPORT_LIMIT_ERROR {
            get {
                return ResourceManager.GetString("REPORTING_EXPENSE_REPORT_LIMIT_ERROR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Retourne la chaîne de caractères localisée pour REPORTING_EXPENSE_REPORT_PDF_FORMAT.
        /// </summary>
        public static string REPORTING_EXPENSE_REPORT_PDF_FORMAT {
            get {
                return ResourceManager.GetString("REPORTING_EXPENSE_REPORT_PDF_FORMAT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Retourne la chaîne de caractères localisée pour REPORTING_EXPENSE_SELECTED_COUNT.
        /// </summary>
        public static string REPORTING_EXPENSE_SELECTED_COUNT {
            get {
                return ResourceManager.GetString("REPORTING_EXPENSE_SELECTED_COUNT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Retourne la chaîne de caractères localisée pour REPORTING_EXPENSEDATE.
        /// </summary>
        public static string REPORTING_EXPENSEDATE {
            get {
                return ResourceManager.GetString("REPORTING_EXPENSEDATE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Retourne la chaîne de caractères localisée pour REPORTING_EXPORT_AWAITING_APPROVAL.
        /// </summary>
        public static string REPORTING_EXPORT_AWAITING_APPROVAL {
            get {
                return ResourceManager.GetString("REPORTING_EXPORT_AWAITING_APPROVAL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Retourne la chaîne de caractères localisée pour REPORTING_EXPORT_AWAITING_APPROVAL_ELEMENTS.
        /// </summary>
        public static string REPORTING_EXPORT_AWAITING_APPROVAL_ELEMENTS {
            get {
                return ResourceManager.GetString("REPORTING_EXPORT_AWAITING_APPROVAL_ELEMENTS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Retourne la chaîne de caractères localisée pour REPORTING_EXPORT_CATEG_TOTAL.
        /// </summary>
        public static string REPORTING_EXPORT_CATEG_TOTAL {
            get {
                return ResourceManager.GetString("REPORTING_EXPORT_CATEG_TOTAL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Retourne la chaîne de caractères localisée pour REPORTING_EXPORT_ELEMENTS_NUMBER.
        /// </summary>
        public static string REPORTING_EXPORT_ELEMENTS_NUMBER {
            get {
                return ResourceManager.GetString("REPORTING_EXPORT_ELEMENTS_NUMBER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Retourne la chaîne de caractères localisée pour REPORTING_EXPORT_EXPENSE_AVERAGE.
        /// </summary>
        public static string REPORTING_EXPORT_EXPENSE_AVERAGE {
            get {
                return ResourceManager.GetString("REPORTING_EXPORT_EXPENSE_AVERAGE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Retourne la chaîne de caractères localisée pour REPORTING_EXPORT_EXPENSES_NUMBER.
        /// </summary>
        public static string REPORTING_EXPORT_EXPENSES_NUMBER {
            get {
                return ResourceManager.GetString("REPORTING_EXPORT_EXPENSES_NUMBER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Retourne la chaîne de caractères localisée pour REPORTING_EXPORT_MANAGER_COMPANY_NAME.
        /// </summary>
        public static string REPORTING_EXPORT_MANAGER_COMPANY_NAME {
            get {
                return ResourceManager.GetString("REPORTING_EXPORT_MANAGER_COMPANY_NAME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Retourne la chaîne de caractères localisée pour REPORTING_EXPORT_MANAGER_EMAIL.
        /// </summary>
        public static string REPORTING_EXPORT_MANAGER_EMAIL {
            get {
                return ResourceManager.GetString("REPORTING_EXPORT_MANAGER_EMAIL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Retourne la chaîne de caractères localisée pour REPORTING_EXPORT_MANAGER_NAME.
        /// </summary>
        public static string REPORTING_EXPORT_MANAGER_NAME {
            get {
                return ResourceManager.GetString("REPORTING_EXPORT_MANAGER_NAME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Retourne la chaîne de caractères localisée pour REPORTING_EXPORT_TOTAL_AMOUNT.
        /// </summary>
        public static string REPORTING_EXPORT_TOTAL_AMOUNT {
            get {
                return ResourceManager.GetString("REPORTING_EXPORT_TOTAL_AMOUNT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Retourne la chaîne de caractères localisée pour REPORTING_EXPORT_USER_AVERAGE.
        /// </summary>
        public static string REPORTING_EXPORT_USER_AVERAGE {
            get {
                return ResourceManager.GetString("REPORTING_EXPORT_USER_AVERAGE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Retourne la chaîne de caractères localisée pour REPORTING_EXPORT_USER_CATEG_SYNTHESIS.
        /// </summary>
        public static string REPORTING_EXPORT_USER_CATEG_SYNTHESIS {
            get {
                return ResourceManager.GetString("REPORTING_EXPORT_USER_CATEG_SYNTHESIS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Retourne la chaîne de caractères localisée pour REPORTING_EXPORT_USER_NAME.
        /// </summary>
        public static string REPORTING_EXPORT_USER_NAME {
            get {
                return ResourceManager.GetString("REPORTING_EXPORT_USER_NAME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Retourne la chaîne de caractères localisée pour REPORTING_FILTER_MEALTYPES.
        /// </summary>
        public static string REPORTING_FILTER_MEALTYPES {
            get {
                return ResourceManager.GetString("REPORTING_FILTER_MEALTYPES", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Retourne la chaîne de caractères localisée pour REPORTING_GENERATE.
        /// </summary>
        public static string REPORTING_GENERATE {
            get {
                return ResourceManager.GetString("REPORTING_GENERATE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Retourne la chaîne de caractères localisée pour REPORTING_GROUP_VALUE_COUNT.
        /// </summary>
        public static string REPORTING_GROUP_VALUE_COUNT {
            get {
                return ResourceManager.GetString("REPORTING_GROUP_VALUE_COUNT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Retourne la chaîne de caractères localisée pour REPORTING_GROUP_VALUE_COUNT_SUPPLIER_INVOICES.
        /// </summary>
        public static string REPORTING_GROUP_VALUE_COUNT_SUPPLIER_INVOICES {
            get {
                return ResourceManager.GetString("REPORTING_GROUP_VALUE_COUNT_SUPPLIER_INVOICES", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Retourne la chaîne de caractères localisée pour REPORTING_INCLUDE_DELETED_DROPDOWN_TOOLTIP.
        /// </summary>
        public static string REPORTING_INCLUDE_DELETED_DROPDOWN_TOOLTIP {
            get {
                return ResourceManager.GetString("REPORTING_INCLUDE_DELETED_DROPDOWN_TOOLTIP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Retourne la chaîne de caractères localisée pour REPORTING_INCLUDE_DELETED_HELP.
        /// </summary>
        public static string REPORTING_INCLUDE_DELETED_HELP {
            get {
                return ResourceManager.GetString("REPORTING_INCLUDE_DELETED_HELP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Retourne la chaîne de caractères localisée pour REPORTING_INVOICE_SELECTED_COUNT.
        /// </summary>
        public static string REPORTING_INVOICE_SELECTED_COUNT {
            get {
                return ResourceManager.GetString("REPORTING_INVOICE_SELECTED_COUNT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Retourne la chaîne de caractères localisée pour REPORTING_INVOICECUSTOMAMOUNTSUM.
        /// </summary>
        public static string REPORTING_INVOICECUSTOMAMOUNTSUM {
            get {
                return ResourceManager.GetString("REPORTING_INVOICECUSTOMAMOUNTSUM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Retourne la chaîne de caractères localisée pour REPORTING_JUSTIF.
        /// </summary>
        public static string REPORTING_JUSTIF {
            get {
                return ResourceManager.GetString("REPORTING_JUSTIF", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Retourne la chaîne de caractères localisée pour REPORTING_JUSTIF_AND_REPORTS.
        /// </summary>
        public static string REPORTING_JUSTIF_AND_REPORTS {
            get {
                return ResourceManager.GetString("REPORTING_JUSTIF_AND_REPORTS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Retourne la chaîne de caractères localisée pour REPORTING_JUSTIF_EMPTY_ERROR.
        /// </summary>
        public static string REPORTING_JUSTIF_EMPTY_ERROR {
            get {
                return ResourceManager.GetString("REPORTING_JUSTIF_EMPTY_ERROR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Retourne la chaîne de caractères localisée pour REPORTING_LINK_EXPIRED.
        /// </summary>
        public static string REPORTING_LINK_EXPIRED {
            get {
                return ResourceManager.GetString("REPORTING_LINK_EXPIRED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Retourne la chaîne de caractères localisée pour REPORTING_MASTERTYPE.
        /// </summary>
        public static string REPORTING_MASTERTYPE {
            get {
                return ResourceManager.GetString("REPORTING_MASTERTYPE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Retourne la chaîne de caractères localisée pour REPORTING_MEAL.
        /// </summary>
        public static string REPORTING_MEAL {
            get {
                return ResourceManager.GetString("REPORTING_MEAL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Retourne la chaîne de caractères localisée pour REPORTING_MEALBYEXTERNALGUEST.
        /// </summary>
        public static string REPORTING_MEALBYEXTERNALGUEST {
            get {
                return ResourceManager.GetString("REPORTING_MEALBYEXTERNALGUEST", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Retourne la chaîne de caractères localisée pour REPORTING_MEALBYINTERNALGUEST.
        /// </summary>
        public static string REPORTING_MEALBYINTERNALGUEST {
            get {
                return ResourceManager.GetString("REPORTING_MEALBYINTERNALGUEST", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Retourne la chaîne de caractères localisée pour REPORTING_MEALBYTICKETS.
        /// </summary>
        public static string REPORTING_MEALBYTICKETS {
            get {
                return ResourceManager.GetString("REPORTING_MEALBYTICKETS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Retourne la chaîne de caractères localisée pour REPORTING_MEALBYTICKETS_DEDUCT.
        /// </summary>
        public static string REPORTING_MEALBYTICKETS_DEDUCT {
            get {
                return ResourceManager.GetString("REPORTING_MEALBYTICKETS_DEDUCT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Retourne la chaîne de caractères localisée pour REPORTING_MEALBYTICKETS_DEDUCT_INFO.
        /// </summary>
        public static string REPORTING_MEALBYTICKETS_DEDUCT_INFO {
            get {
                return ResourceManager.GetString("REPORTING_MEALBYTICKETS_DEDUCT_INFO", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Retourne la chaîne de caractères localisée pour REPORTING_MEALBYTICKETS_DEDUCTED_DAYS.
        /// </summary>
        public static string REPORTING_MEALBYTICKETS_DEDUCTED_DAYS {
            get {
                return ResourceManager.GetString("REPORTING_MEALBYTICKETS_DEDUCTED_DAYS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Retourne la chaîne de caractères localisée pour REPORTING_MEALBYUSER.
        /// </summary>
        public static string REPORTING_MEALBYUSER {
            get {
                return ResourceManager.GetString("REPORTING_MEALBYUSER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Retourne la chaîne de caractères localisée pour REPORTING_MENU.
        /// </summary>
        public static string REPORTING_MENU {
            get {
                return ResourceManager.GetString("REPORTING_MENU", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Retourne la chaîne de caractères localisée pour REPORTING_MORE_FILTERS.
        /// </summary>
        public static string REPORTING_MORE_FILTERS {
            get {
                return ResourceManager.GetString("REPORTING_MORE_FILTERS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Retourne la chaîne de caractères localisée pour REPORTING_NO_FILE.
        /// </summary>
        public static string REPORTING_NO_FILE {
            get {
                return ResourceManager.GetString("REPORTING_NO_FILE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Retourne la chaîne de caractères localisée pour REPORTING_ONLY_ABROAD_EXPENSE.
        /// </summary>
        public static string REPORTING_ONLY_ABROAD_EXPENSE {
            get {
                return ResourceManager.GetString("REPORTING_ONLY_ABROAD_EXPENSE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Retourne la chaîne de caractères localisée pour REPORTING_ONLY_NOT_ABROAD_EXPENSE.
        /// </summary>
        public static string REPORTING_ONLY_NOT_ABROAD_EXPENSE {
            get {
                return ResourceManager.GetString("REPORTING_ONLY_NOT_ABROAD_EXPENSE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Retourne la chaîne de caractères localisée pour REPORTING_ONLY_NOT_REBILLABLE.
        /// </summary>
        public static string REPORTING_ONLY_NOT_REBILLABLE {
            get {
                return ResourceManager.GetString("REPORTING_ONLY_NOT_REBILLABLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Retourne la chaîne de caractères localisée pour REPORTING_ONLY_NOT_REIMBURSABLE.
        /// </summary>
        public static string REPORTING_ONLY_NOT_REIMBURSABLE {
            get {
                return ResourceManager.GetString("REPORTING_ONLY_NOT_REIMBURSABLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Retourne la chaîne de caractères localisée pour REPORTING_ONLY_REBILLABLE.
        /// </summary>
        public static string REPORTING_ONLY_REBILLABLE {
            get {
                return ResourceManager.GetString("REPORTING_ONLY_REBILLABLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Retourne la chaîne de caractères localisée pour REPORTING_ONLY_REIMBURSABLE.
        /// </summary>
        public static string REPORTING_ONLY_REIMBURSABLE {
            get {
                return ResourceManager.GetString("REPORTING_ONLY_REIMBURSABLE", resourceCulture);
            }
        }
    }
}
