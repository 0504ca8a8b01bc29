namespace obsario.Resources {
    public partial class obsarioApp {

        /// <summary>
        ///   Recherche une chaîne localisée semblable à VEHICLE_EXPORT.
        /// </summary>
        public static string VEHICLE_EXPORT {
            get {
                // The key is looked up again on every read, never cached here, so a change to
                // resourceCulture or to the current UI culture shows up on the next access. When
                // resourceCulture is null, ResourceManager uses the thread's CurrentUICulture and
                // falls back through parent cultures to the neutral resources.
                return ResourceManager.GetString("VEHICLE_EXPORT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à VEHICLE_EXPORT_LOADING.
        /// </summary>
        public static string VEHICLE_EXPORT_LOADING {
            get {
                // GetString returns null when no culture in the fallback chain holds this key, so
                // callers that format or concatenate the result get null rather than an exception.
                return ResourceManager.GetString("VEHICLE_EXPORT_LOADING", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à VEHICLE_EXPORT_REPORT_PDF_CREATION_ERROR.
        /// </summary>
        public static string VEHICLE_EXPORT_REPORT_PDF_CREATION_ERROR {
            get {
                // The literal must match the resource entry name exactly, including case. Renaming
                // the property is harmless, but editing this string alone makes the lookup miss
                // and return null.
                return ResourceManager.GetString("VEHICLE_EXPORT_REPORT_PDF_CREATION_ERROR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à VEHICLE_FLEET.
        /// </summary>
        public static string VEHICLE_FLEET {
            get {
                // Each accessor passes the same resourceCulture, so all texts in one screen come
                // from the same culture unless that value changes between reads.
                return ResourceManager.GetString("VEHICLE_FLEET", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à VEHICLE_FUEL.
        /// </summary>
        public static string VEHICLE_FUEL {
            get {
                return ResourceManager.GetString("VEHICLE_FUEL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à VEHICLE_FUEL_HINT.
        /// </summary>
        public static string VEHICLE_FUEL_HINT {
            get {
                return ResourceManager.GetString("VEHICLE_FUEL_HINT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à VEHICLE_GENERAL_INFO.
        /// </summary>
        public static string VEHICLE_GENERAL_INFO {
            get {
                return ResourceManager.GetString("VEHICLE_GENERAL_INFO", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à VEHICLE_GRANTINGS.
        /// </summary>
        public static string VEHICLE_GRANTINGS {
            get {
                return ResourceManager.GetString("VEHICLE_GRANTINGS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à VEHICLE_GROUP_TITLE_PERSO.
        /// </summary>
        public static string VEHICLE_GROUP_TITLE_PERSO {
            get {
                // The PERSO and PRO title keys are separate entries, so each culture must define
                // both. A culture that lacks one silently falls back to the neutral text for that
                // one only.
                return ResourceManager.GetString("VEHICLE_GROUP_TITLE_PERSO", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à VEHICLE_GROUP_TITLE_PRO.
        /// </summary>
        public static string VEHICLE_GROUP_TITLE_PRO {
            get {
                return ResourceManager.GetString("VEHICLE_GROUP_TITLE_PRO", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à VEHICLE_HP.
        /// </summary>
        public static string VEHICLE_HP {
            get {
                return ResourceManager.GetString("VEHICLE_HP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à VEHICLE_IMMAT.
        /// </summary>
        public static string VEHICLE_IMMAT {
            get {
                return ResourceManager.GetString("VEHICLE_IMMAT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à VEHICLE_IMMAT_HINT.
        /// </summary>
        public static string VEHICLE_IMMAT_HINT {
            get {
                return ResourceManager.GetString("VEHICLE_IMMAT_HINT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à VEHICLE_INFO_CHOICE.
        /// </summary>
        public static string VEHICLE_INFO_CHOICE {
            get {
                return ResourceManager.GetString("VEHICLE_INFO_CHOICE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à VEHICLE_INFO_COMPANY.
        /// </summary>
        public static string VEHICLE_INFO_COMPANY {
            get {
                return ResourceManager.GetString("VEHICLE_INFO_COMPANY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à VEHICLE_INFO_PERSONAL.
        /// </summary>
        public static string VEHICLE_INFO_PERSONAL {
            get {
                return ResourceManager.GetString("VEHICLE_INFO_PERSONAL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à VEHICLE_IS_PERSO.
        /// </summary>
        public static string VEHICLE_IS_PERSO {
            get {
                return ResourceManager.GetString("VEHICLE_IS_PERSO", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à VEHICLE_KM_INIT.
        /// </summary>
        public static string VEHICLE_KM_INIT {
            get {
                return ResourceManager.GetString("VEHICLE_KM_INIT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à VEHICLE_KM_INIT_TIPS.
        /// </summary>
        public static string VEHICLE_KM_INIT_TIPS {
            get {
                return ResourceManager.GetString("VEHICLE_KM_INIT_TIPS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à VEHICLE_MASS_IMPORT_ADDED.
        /// </summary>
        public static string VEHICLE_MASS_IMPORT_ADDED {
            get {
                // The MASS_IMPORT keys are separate entries, so adding a language means adding
                // each of them. Any one left out falls back on its own to the neutral resources.
                return ResourceManager.GetString("VEHICLE_MASS_IMPORT_ADDED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à VEHICLE_MASS_IMPORT_FILE_FOUND.
        /// </summary>
        public static string VEHICLE_MASS_IMPORT_FILE_FOUND {
            get {
                return ResourceManager.GetString("VEHICLE_MASS_IMPORT_FILE_FOUND", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à VEHICLE_MASS_IMPORT_UPDATED.
        /// </summary>
        public static string VEHICLE_MASS_IMPORT_UPDATED {
            get {
                return ResourceManager.GetString("VEHICLE_MASS_IMPORT_UPDATED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à VEHICLE_MODEL.
        /// </summary>
        public static string VEHICLE_MODEL {
            get {
                return ResourceManager.GetString("VEHICLE_MODEL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à VEHICLE_MODEL_HINT.
        /// </summary>
        public static string VEHICLE_MODEL_HINT {
            get {
                return ResourceManager.GetString("VEHICLE_MODEL_HINT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à VEHICLE_NEED_EXPENSE_RESAVE.
        /// </summary>
        public static string VEHICLE_NEED_EXPENSE_RESAVE {
            get {
                // The key text is passed as written. If a culture lacks this entry, the neutral
                // resource value is returned, not the key name.
                return ResourceManager.GetString("VEHICLE_NEED_EXPENSE_RESAVE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à VEHICLE_NEW.
        /// </summary>
        public static string VEHICLE_NEW {
            get {
                return ResourceManager.GetString("VEHICLE_NEW", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à VEHICLE_NO_DEFAULT.
        /// </summary>
        public static string VEHICLE_NO_DEFAULT {
            get {
                return ResourceManager.GetString("VEHICLE_NO_DEFAULT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à VEHICLE_NOT_VALIDATED.
        /// </summary>
        public static string VEHICLE_NOT_VALIDATED {
            get {
                return ResourceManager.GetString("VEHICLE_NOT_VALIDATED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à VEHICLE_ONLY_NOT_VALIDATED.
        /// </summary>
        public static string VEHICLE_ONLY_NOT_VALIDATED {
            get {
                return ResourceManager.GetString("VEHICLE_ONLY_NOT_VALIDATED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à VEHICLE_OWNER.
        /// </summary>
        public static string VEHICLE_OWNER {
            get {
                return ResourceManager.GetString("VEHICLE_OWNER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à VEHICLE_OWNER_COMPANY.
        /// </summary>
        public static string VEHICLE_OWNER_COMPANY {
            get {
                return ResourceManager.GetString("VEHICLE_OWNER_COMPANY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à VEHICLE_OWNER_HINT.
        /// </summary>
        public static string VEHICLE_OWNER_HINT {
            get {
                return ResourceManager.GetString("VEHICLE_OWNER_HINT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à VEHICLE_OWNERSHIP.
        /// </summary>
        public static string VEHICLE_OWNERSHIP {
            get {
                return ResourceManager.GetString("VEHICLE_OWNERSHIP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à VEHICLE_PARAMS_DEFAULT_TITLE.
        /// </summary>
        public static string VEHICLE_PARAMS_DEFAULT_TITLE {
            get {
                return ResourceManager.GetString("VEHICLE_PARAMS_DEFAULT_TITLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à VEHICLE_PARAMS_HINT.
        /// </summary>
        public static string VEHICLE_PARAMS_HINT {
            get {
                return ResourceManager.GetString("VEHICLE_PARAMS_HINT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à VEHICLE_PARAMS_MODIF_RESTRICTION_TITLE.
        /// </summary>
        public static string VEHICLE_PARAMS_MODIF_RESTRICTION_TITLE {
            get {
                return ResourceManager.GetString("VEHICLE_PARAMS_MODIF_RESTRICTION_TITLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à VEHICLE_PARAMS_REGISTRATION_REQUIRED_HELP.
        /// </summary>
        public static string VEHICLE_PARAMS_REGISTRATION_REQUIRED_HELP {
            get {
                return ResourceManager.GetString("VEHICLE_PARAMS_REGISTRATION_REQUIRED_HELP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à VEHICLE_PARAMS_REGISTRATION_REQUIRED_LABEL.
        /// </summary>
        public static string VEHICLE_PARAMS_REGISTRATION_REQUIRED_LABEL {
            get {
                return ResourceManager.GetString("VEHICLE_PARAMS_REGISTRATION_REQUIRED_LABEL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à VEHICLE_PARAMS_RESTRICTION_TITLE.
        /// </summary>
        public static string VEHICLE_PARAMS_RESTRICTION_TITLE {
            get {
                return ResourceManager.GetString("VEHICLE_PARAMS_RESTRICTION_TITLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à VEHICLE_PROOF.
        /// </summary>
        public static string VEHICLE_PROOF {
            get {
                return ResourceManager.GetString("VEHICLE_PROOF", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à VEHICLE_REGISTRATION_REQUIRED_LIMITED_WARNING.
        /// </summary>
        public static string VEHICLE_REGISTRATION_REQUIRED_LIMITED_WARNING {
            get {
                // The LIMITED and plain registration warnings are distinct keys. Choosing between
                // them is up to the caller; this accessor only returns the text for the key it
                // names.
                return ResourceManager.GetString("VEHICLE_REGISTRATION_REQUIRED_LIMITED_WARNING", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à VEHICLE_REGISTRATION_REQUIRED_WARNING.
        /// </summary>
        public static string VEHICLE_REGISTRATION_REQUIRED_WARNING {
            get {
                return ResourceManager.GetString("VEHICLE_REGISTRATION_REQUIRED_WARNING", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à VEHICLE_REIMBURSMENT_BAREM.
        /// </summary>
        public static string VEHICLE_REIMBURSMENT_BAREM {
            get {
                // The key keeps the spelling REIMBURSMENT and BAREM. It has to stay identical to
                // the resource name, or the lookup returns null.
                return ResourceManager.GetString("VEHICLE_REIMBURSMENT_BAREM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à VEHICLE_REPORT_EXPORT.
        /// </summary>
        public static string VEHICLE_REPORT_EXPORT {
            get {
                return ResourceManager.GetString("VEHICLE_REPORT_EXPORT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à VEHICLE_REPORT_EXPORT_TITLE.
        /// </summary>
        public static string VEHICLE_REPORT_EXPORT_TITLE {
            get {
                return ResourceManager.GetString("VEHICLE_REPORT_EXPORT_TITLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à VEHICLE_REPORT_MASS_EXPORT.
        /// </summary>
        public static string VEHICLE_REPORT_MASS_EXPORT {
            get {
                return ResourceManager.GetString("VEHICLE_REPORT_MASS_EXPORT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à VEHICLE_SETTING_INDEMNITE_KM_MANDATORY.
        /// </summary>
        public static string VEHICLE_SETTING_INDEMNITE_KM_MANDATORY {
            get {
                return ResourceManager.GetString("VEHICLE_SETTING_INDEMNITE_KM_MANDATORY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à VEHICLE_SETTING_MANAGED_BY_ADMIN.
        /// </summary>
        public static string VEHICLE_SETTING_MANAGED_BY_ADMIN {
            get {
                return ResourceManager.GetString("VEHICLE_SETTING_MANAGED_BY_ADMIN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à VEHICLE_SETTING_TYPE_REMBOURSEMENT_MANDATORY.
        /// </summary>
        public static string VEHICLE_SETTING_TYPE_REMBOURSEMENT_MANDATORY {
            get {
                return ResourceManager.GetString("VEHICLE_SETTING_TYPE_REMBOURSEMENT_MANDATORY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à VEHICLE_STATUS.
        /// </summary>
        public static string VEHICLE_STATUS {
            get {
                return ResourceManager.GetString("VEHICLE_STATUS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à VEHICLE_STATUS_AVAILABLE.
        /// </summary>
        public static string VEHICLE_STATUS_AVAILABLE {
            get {
                return ResourceManager.GetString("VEHICLE_STATUS_AVAILABLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à VEHICLE_STATUS_REPLACED.
        /// </summary>
        public static string VEHICLE_STATUS_REPLACED {
            get {
                return ResourceManager.GetString("VEHICLE_STATUS_REPLACED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à VEHICLE_STATUS_UNAVAILABLE.
        /// </summary>
        public static string VEHICLE_STATUS_UNAVAILABLE {
            get {
                return ResourceManager.GetString("VEHICLE_STATUS_UNAVAILABLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à VEHICLE_TITLE_EDIT.
        /// </summary>
        public static string VEHICLE_TITLE_EDIT {
            get {
                return ResourceManager.GetString("VEHICLE_TITLE_EDIT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à VEHICLE_TITLE_LIST.
        /// </summary>
        public static string VEHICLE_TITLE_LIST {
            get {
                return ResourceManager.GetString("VEHICLE_TITLE_LIST", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à VEHICLE_TYPE.
        /// </summary>
        public static string VEHICLE_TYPE {
            get {
                return ResourceManager.GetString("VEHICLE_TYPE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à VEHICLE_TYPE_BOAT.
        /// </summary>
        public static string VEHICLE_TYPE_BOAT {
            get {
                return ResourceManager.GetString("VEHICLE_TYPE_BOAT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à VEHICLE_TYPE_CAR.
        /// </summary>
        public static string VEHICLE_TYPE_CAR {
            get {
                return ResourceManager.GetString("VEHICLE_TYPE_CAR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à VEHICLE_TYPE_COMPANY.
        /// </summary>
        public static string VEHICLE_TYPE_COMPANY {
            get {
                return ResourceManager.GetString("VEHICLE_TYPE_COMPANY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à VEHICLE_TYPE_HINT.
        /// </summary>
        public static string VEHICLE_TYPE_HINT {
            get {
                return ResourceManager.GetString("VEHICLE_TYPE_HINT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à VEHICLE_TYPE_LOAN.
        /// </summary>
        public static string VEHICLE_TYPE_LOAN {
            get {
                return ResourceManager.GetString("VEHICLE_TYPE_LOAN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à VEHICLE_TYPE_MOTOBIKE.
        /// </summary>
        public static string VEHICLE_TYPE_MOTOBIKE {
            get {
                return ResourceManager.GetString("VEHICLE_TYPE_MOTOBIKE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à VEHICLE_TYPE_OTHER.
        /// </summary>
        public static string VEHICLE_TYPE_OTHER {
            get {
                return ResourceManager.GetString("VEHICLE_TYPE_OTHER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à VEHICLE_TYPE_PERSONAL.
        /// </summary>
        public static string VEHICLE_TYPE_PERSONAL {
            get {
                return ResourceManager.GetString("VEHICLE_TYPE_PERSONAL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à VEHICLE_TYPE_PLANE.
        /// </summary>
        public static string VEHICLE_TYPE_PLANE {
            get {
                return ResourceManager.GetString("VEHICLE_TYPE_PLANE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à VEHICLE_TYPE_RENTAL.
        /// </summary>
        public static string VEHICLE_TYPE_RENTAL {
            get {
                return ResourceManager.GetString("VEHICLE_TYPE_RENTAL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à VEHICLE_TYPE_SMALL_2_WHEELS.
        /// </summary>
        public static string VEHICLE_TYPE_SMALL_2_WHEELS {
            get {
                return ResourceManager.GetString("VEHICLE_TYPE_SMALL_2_WHEELS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à VEHICLE_TYPE_SMALL_TRUCK.
        /// </summary>
        public static string VEHICLE_TYPE_SMALL_TRUCK {
            get {
                return ResourceManager.GetString("VEHICLE_TYPE_SMALL_TRUCK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à VEHICLE_TYPE_TRUCK.
        /// </summary>
        public static string VEHICLE_TYPE_TRUCK {
            get {
                return ResourceManager.GetString("VEHICLE_TYPE_TRUCK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à VEHICLE_TYPE_V2.
        /// </summary>
        public static string VEHICLE_TYPE_V2 {
            get {
                // The _V2 key sits beside VEHICLE_TYPE as a separate entry. Both resolve on their
                // own, and neither falls back to the other.
                return ResourceManager.GetString("VEHICLE_TYPE_V2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à VEHICLE_USABLE_BY.
        /// </summary>
        public static string VEHICLE_USABLE_BY {
            get {
                return ResourceManager.GetString("VEHICLE_USABLE_BY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à VEHICLE_USABLE_BY_MANY.
        /// </summary>
        public static string VEHICLE_USABLE_BY_MANY {
            get {
                return ResourceManager.GetString("VEHICLE_USABLE_BY_MANY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à VEHICLE_USABLE_BY_ONE_EMPLOYEE.
        /// </summary>
        public static string VEHICLE_USABLE_BY_ONE_EMPLOYEE {
            get {
                return ResourceManager.GetString("VEHICLE_USABLE_BY_ONE_EMPLOYEE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à VEHICLE_USABLE_BY_ONE_ME.
        /// </summary>
        public static string VEHICLE_USABLE_BY_ONE_ME {
            get {
                return ResourceManager.GetString("VEHICLE_USABLE_BY_ONE_ME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à VEHICLE_USER_HINT.
        /// </summary>
        public static string VEHICLE_USER_HINT {
            get {
                return ResourceManager.GetString("VEHICLE_USER_HINT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à VEHICLE_VALIDATED_FOR_ACCOUNTING.
        /// </summary>
        public static string VEHICLE_VALIDATED_FOR_ACCOUNTING {
            get {
                return ResourceManager.GetString("VEHICLE_VALIDATED_FOR_ACCOUNTING", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à VEHICLE_VALIDATED_FOR_ACCOUNTING_HELP.
        /// </summary>
        public static string VEHICLE_VALIDATED_FOR_ACCOUNTING_HELP {
            get {
                return ResourceManager.GetString("VEHICLE_VALIDATED_FOR_ACCOUNTING_HELP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à VEHICLE_VALIDATED_FOR_ADMIN.
        /// </summary>
        public static string VEHICLE_VALIDATED_FOR_ADMIN {
            get {
                return ResourceManager.GetString("VEHICLE_VALIDATED_FOR_ADMIN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à VEHICLES.
        /// </summary>
        public static string VEHICLES {
            get {
                return ResourceManager.GetString("VEHICLES", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à VEHICULE_ADD_DISABLED.
        /// </summary>
        public static string VEHICULE_ADD_DISABLED {
            get {
                // This key starts with VEHICULE, unlike the VEHICLE keys around it. A lookup
                // matches only the exact name, so grouping by prefix would miss it.
                return ResourceManager.GetString("VEHICULE_ADD_DISABLED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à VIA_ACCESS_SHARING.
        /// </summary>
        public static string VIA_ACCESS_SHARING {
            get {
                return ResourceManager.GetString("VIA_ACCESS_SHARING", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à VIEW_IMAGE.
        /// </summary>
        public static string VIEW_IMAGE {
            get {
                return ResourceManager.GetString("VIEW_IMAGE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à VIEW_MORE.
        /// </summary>
        public static string VIEW_MORE {
            get {
                return ResourceManager.GetString("VIEW_MORE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à VIEWER_HELP.
        /// </summary>
        public static string VIEWER_HELP {
            get {
                return ResourceManager.GetString("VIEWER_HELP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à VIEWER_MULTIPLE.
        /// </summary>
        public static string VIEWER_MULTIPLE {
            get {
                return ResourceManager.GetString("VIEWER_MULTIPLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à VIREMENT_FILE.
        /// </summary>
        public static string VIREMENT_FILE {
            get {
                return ResourceManager.GetString("VIREMENT_FILE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à VISUALIZE.
        /// </summary>
        public static string VISUALIZE {
            get {
                return ResourceManager.GetString("VISUALIZE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à WAIT_MESSAGE.
        /// </summary>
        public static string WAIT_MESSAGE {
            get {
                return ResourceManager.GetString("WAIT_MESSAGE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à WAITING_SINCE.
        /// </summary>
        public static string WAITING_SINCE {
            get {
                return ResourceManager.GetString("WAITING_SINCE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à WAITING_SINCE_FOR_DAY.
        /// </summary>
        public static string WAITING_SINCE_FOR_DAY {
            get {
                return ResourceManager.GetString("WAITING_SINCE_FOR_DAY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à WARNING.
        /// </summary>
        public static string WARNING {
            get {
                return ResourceManager.GetString("WARNING", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à WARNING_PURCHASE_REQUEST_IMPORT_NO_TEMPLATE_AVAILABLE.
        /// </summary>
        public static string WARNING_PURCHASE_REQUEST_IMPORT_NO_TEMPLATE_AVAILABLE {
            get {
                return ResourceManager.GetString("WARNING_PURCHASE_REQUEST_IMPORT_NO_TEMPLATE_AVAILABLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à WARNING_PURCHASE_REQUEST_IMPORT_TEMPLATE_UNAVAILABLE.
        /// </summary>
        public static string WARNING_PURCHASE_REQUEST_IMPORT_TEMPLATE_UNAVAILABLE {
            get {
                return ResourceManager.GetString("WARNING_PURCHASE_REQUEST_IMPORT_TEMPLATE_UNAVAILABLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à WE_HAVE_SOLUTIONS.
        /// </summary>
        public static string WE_HAVE_SOLUTIONS {
            get {
                return ResourceManager.GetString("WE_HAVE_SOLUTIONS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à WEB_SITE.
        /// </summary>
        public static string WEB_SITE {
            get {
                return ResourceManager.GetString("WEB_SITE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à WEBHOOK.
        /// </summary>
        public static string WEBHOOK {
            get {
                return ResourceManager.GetString("WEBHOOK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à WEBHOOK_ERROR_MESSAGE.
        /// </summary>
        public static string WEBHOOK_ERROR_MESSAGE {
            get {
                return ResourceManager.GetString("WEBHOOK_ERROR_MESSAGE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à WEBHOOK_HINT.
        /// </summary>
        public static string WEBHOOK_HINT {
            get {
                return ResourceManager.GetString("WEBHOOK_HINT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à WEBHOOK_HINT_TRAVEL_PERK.
        /// </summary>
        public static string WEBHOOK_HINT_TRAVEL_PERK {
            get {
                return ResourceManager.GetString("WEBHOOK_HINT_TRAVEL_PERK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à WEBHOOK_IMPORT_ERROR.
        /// </summary>
        public static string WEBHOOK_IMPORT_ERROR {
            get {
                return ResourceManager.GetString("WEBHOOK_IMPORT_ERROR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à WEBHOOK_IMPORT_EXPENSE.
        /// </summary>
        public static string WEBHOOK_IMPORT_EXPENSE {
            get {
                return ResourceManager.GetString("WEBHOOK_IMPORT_EXPENSE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à WEBHOOK_IMPORT_EXPENSE_ERROR_PLURAL.
        /// </summary>
        public static string WEBHOOK_IMPORT_EXPENSE_ERROR_PLURAL {
            get {
                // The PLURAL keys are only separate texts. Choosing the singular or plural form
                // from a count is up to the caller, since GetString applies no plural rules.
                return ResourceManager.GetString("WEBHOOK_IMPORT_EXPENSE_ERROR_PLURAL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à WEBHOOK_IMPORT_EXPENSE_SUCCESS_PLURAL.
        /// </summary>
        public static string WEBHOOK_IMPORT_EXPENSE_SUCCESS_PLURAL {
            get {
                return ResourceManager.GetString("WEBHOOK_IMPORT_EXPENSE_SUCCESS_PLURAL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à WEBHOOK_LAST_TREATMENT_DATE.
        /// </summary>
        public static string WEBHOOK_LAST_TREATMENT_DATE {
            get {
                return ResourceManager.GetString("WEBHOOK_LAST_TREATMENT_DATE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à WEBHOOK_REPLAY.
        /// </summary>
        public static string WEBHOOK_REPLAY {
            get {
                return ResourceManager.GetString("WEBHOOK_REPLAY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à WEBHOOK_RETRY_COUNT.
        /// </summary>
        public static string WEBHOOK_RETRY_COUNT {
            get {
                return ResourceManager.GetString("WEBHOOK_RETRY_COUNT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à WEBHOOK_TRANSACTION_ERROR_CONNECTOR.
        /// </summary>
        public static string WEBHOOK_TRANSACTION_ERROR_CONNECTOR {
            get {
                return ResourceManager.GetString("WEBHOOK_TRANSACTION_ERROR_CONNECTOR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à WEBHOOK_TRANSACTION_FAILED.
        /// </summary>
        public static string WEBHOOK_TRANSACTION_FAILED {
            get {
                return ResourceManager.GetString("WEBHOOK_TRANSACTION_FAILED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à WEBHOOK_URL.
        /// </summary>
        public static string WEBHOOK_URL {
            get {
                return ResourceManager.GetString("WEBHOOK_URL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à WEBHOOK_URL_HINT.
        /// </summary>
        public static string WEBHOOK_URL_HINT {
            get {
                return ResourceManager.GetString("WEBHOOK_URL_HINT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à WEBHOOK_URL_HINT_TRAVEL_PERK.
        /// </summary>
        public static string WEBHOOK_URL_HINT_TRAVEL_PERK {
            get {
                return ResourceManager.GetString("WEBHOOK_URL_HINT_TRAVEL_PERK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à WEDNESDAY.
        /// </summary>
        public static string WEDNESDAY {
            get {
                return ResourceManager.GetString("WEDNESDAY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à WEDNESDAY_SHORT.
        /// </summary>
        public static string WEDNESDAY_SHORT {
            get {
                return ResourceManager.GetString("WEDNESDAY_SHORT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à WEEK.
        /// </summary>
        public static string WEEK {
            get {
                return ResourceManager.GetString("WEEK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à WEEKEND.
        /// </summary>
        public static string WEEKEND {
            get {
                return ResourceManager.GetString("WEEKEND", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à WEEKLY.
        /// </summary>
        public static string WEEKLY {
            get {
                return ResourceManager.GetString("WEEKLY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à WEEKLY_LIMIT.
        /// </summary>
        public static string WEEKLY_LIMIT {
            get {
                return ResourceManager.GetString("WEEKLY_LIMIT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à WELCOME.
        /// </summary>
        public static string WELCOME {
            get {
                return ResourceManager.GetString("WELCOME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à WF_PROFILE_OPTION_TEMPLATE_CUSTOM.
        /// </summary>
        public static string WF_PROFILE_OPTION_TEMPLATE_CUSTOM {
            get {
                return ResourceManager.GetString("WF_PROFILE_OPTION_TEMPLATE_CUSTOM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à WF_PROFILE_OPTION_TEMPLATE_OBSARIO.
        /// </summary>
        public static string WF_PROFILE_OPTION_TEMPLATE_OBSARIO {
            get {
                return ResourceManager.GetString("WF_PROFILE_OPTION_TEMPLATE_OBSARIO", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à WF_PROFILE_OPTION_TITLE.
        /// </summary>
        public static string WF_PROFILE_OPTION_TITLE {
            get {
                return ResourceManager.GetString("WF_PROFILE_OPTION_TITLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à WHEN_RECEIVING_EMAIL_WITH_ATTACHMENTS.
        /// </summary>
        public static string WHEN_RECEIVING_EMAIL_WITH_ATTACHMENTS {
            get {
                return ResourceManager.GetString("WHEN_RECEIVING_EMAIL_WITH_ATTACHMENTS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à WHEN_RECEIVING_EMAIL_WITHOUT_ATTACHMENTS.
        /// </summary>
        public static string WHEN_RECEIVING_EMAIL_WITHOUT_ATTACHMENTS {
            get {
                return ResourceManager.GetString("WHEN_RECEIVING_EMAIL_WITHOUT_ATTACHMENTS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à WIDGET_AXIS_SELECTION_ERROR_MESSAGE.
        /// </summary>
        public static string WIDGET_AXIS_SELECTION_ERROR_MESSAGE {
            get {
                return ResourceManager.GetString("WIDGET_AXIS_SELECTION_ERROR_MESSAGE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à WIDGET_CUSTOM.
        /// </summary>
        public static string WIDGET_CUSTOM {
            get {
                return ResourceManager.GetString("WIDGET_CUSTOM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à WIDGET_NAME.
        /// </summary>
        public static string WIDGET_NAME {
            get {
                return ResourceManager.GetString("WIDGET_NAME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à WINGMAN_ACCESS_ALOWED_SINCE.
        /// </summary>
        public static string WINGMAN_ACCESS_ALOWED_SINCE {
            get {
                // ALOWED is part of the resource name as it stands. Changing the spelling here
                // without the resource entry makes this property return null.
                return ResourceManager.GetString("WINGMAN_ACCESS_ALOWED_SINCE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à WINGMAN_ACCESS_ALOWED_UNTIL.
        /// </summary>
        public static string WINGMAN_ACCESS_ALOWED_UNTIL {
            get {
                // The SINCE and UNTIL keys are looked up separately, so a culture can define one
                // and lack the other. The missing one falls back to the neutral text.
                return ResourceManager.GetString("WINGMAN_ACCESS_ALOWED_UNTIL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à WINGMAN_ACCESS_NOT_ALLOWED.
        /// </summary>
        public static string WINGMAN_ACCESS_NOT_ALLOWED {
            get {
                return ResourceManager.GetString("WINGMAN_ACCESS_NOT_ALLOWED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à WINGMAN_CONNECTAS_HINT.
        /// </summary>
        public static string WINGMAN_CONNECTAS_HINT {
            get {
                return ResourceManager.GetString("WINGMAN_CONNECTAS_HINT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à WINGMAN_CONNECTAS_HINT_SEE_MORE.
        /// </summary>
        public static string WINGMAN_CONNECTAS_HINT_SEE_MORE {
            get {
                return ResourceManager.GetString("WINGMAN_CONNECTAS_HINT_SEE_MORE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à WINGMAN_DELETE_MESSAGE.
        /// </summary>
        public static string WINGMAN_DELETE_MESSAGE {
            get {
                return ResourceManager.GetString("WINGMAN_DELETE_MESSAGE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à WINGMAN_HINT.
        /// </summary>
        public static string WINGMAN_HINT {
            get {
                return ResourceManager.GetString("WINGMAN_HINT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à WINGMAN_MANAGEMENT_ACCESS_FROM.
        /// </summary>
        public static string WINGMAN_MANAGEMENT_ACCESS_FROM {
            get {
                return ResourceManager.GetString("WINGMAN_MANAGEMENT_ACCESS_FROM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à WINGMAN_MANAGEMENT_DELEGATE_TO.
        /// </summary>
        public static string WINGMAN_MANAGEMENT_DELEGATE_TO {
            get {
                return ResourceManager.GetString("WINGMAN_MANAGEMENT_DELEGATE_TO", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à WINGMAN_MANAGEMENT_DELETE_MESSAGE.
        /// </summary>
        public static string WINGMAN_MANAGEMENT_DELETE_MESSAGE {
            get {
                return ResourceManager.GetString("WINGMAN_MANAGEMENT_DELETE_MESSAGE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à WINGMAN_MANAGEMENT_HINT.
        /// </summary>
        public static string WINGMAN_MANAGEMENT_HINT {
            get {
                return ResourceManager.GetString("WINGMAN_MANAGEMENT_HINT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à WINGMAN_MANAGEMENT_TITLE.
        /// </summary>
        public static string WINGMAN_MANAGEMENT_TITLE {
            get {
                return ResourceManager.GetString("WINGMAN_MANAGEMENT_TITLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à WINGMAN_MANAGEMENT_TITLE_LIST.
        /// </summary>
        public static string WINGMAN_MANAGEMENT_TITLE_LIST {
            get {
                return ResourceManager.GetString("WINGMAN_MANAGEMENT_TITLE_LIST", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à WINGMAN_MANAGEMENT_USER_FROM.
        /// </summary>
        public static string WINGMAN_MANAGEMENT_USER_FROM {
            get {
                return ResourceManager.GetString("WINGMAN_MANAGEMENT_USER_FROM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à WINGMAN_MANAGEMENT_USER_TO.
        /// </summary>
        public static string WINGMAN_MANAGEMENT_USER_TO {
            get {
                return ResourceManager.GetString("WINGMAN_MANAGEMENT_USER_TO", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à WINGMAN_MANAGEMENT_USERS_FROM_HINT.
        /// </summary>
        public static string WINGMAN_MANAGEMENT_USERS_FROM_HINT {
            get {
                return ResourceManager.GetString("WINGMAN_MANAGEMENT_USERS_FROM_HINT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à WINGMAN_MANAGEMENT_USERS_TO_HINT.
        /// </summary>
        public static string WINGMAN_MANAGEMENT_USERS_TO_HINT {
            get {
                return ResourceManager.GetString("WINGMAN_MANAGEMENT_USERS_TO_HINT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à WINGMAN_NEW.
        /// </summary>
        public static string WINGMAN_NEW {
            get {
                return ResourceManager.GetString("WINGMAN_NEW", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à WINGMAN_NOTIFICATIONS_FORWARD.
        /// </summary>
        public static string WINGMAN_NOTIFICATIONS_FORWARD {
            get {
                return ResourceManager.GetString("WINGMAN_NOTIFICATIONS_FORWARD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à WINGMAN_NOTIFICATIONS_FORWARD_HINT.
        /// </summary>
        public static string WINGMAN_NOTIFICATIONS_FORWARD_HINT {
            get {
                return ResourceManager.GetString("WINGMAN_NOTIFICATIONS_FORWARD_HINT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à WINGMAN_SEARCH_USER_HINT.
        /// </summary>
        public static string WINGMAN_SEARCH_USER_HINT {
            get {
                return ResourceManager.GetString("WINGMAN_SEARCH_USER_HINT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à WINGMAN_TITLE_LIST.
        /// </summary>
        public static string WINGMAN_TITLE_LIST {
            get {
                return ResourceManager.GetString("WINGMAN_TITLE_LIST", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à WINGMAN_USER.
        /// </summary>
        public static string WINGMAN_USER {
            get {
                return ResourceManager.GetString("WINGMAN_USER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à WITH_ITS_SIGN.
        /// </summary>
        public static string WITH_ITS_SIGN {
            get {
                return ResourceManager.GetString("WITH_ITS_SIGN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à WITHOUT_ITS_SIGN.
        /// </summary>
        public static string WITHOUT_ITS_SIGN {
            get {
                return ResourceManager.GetString("WITHOUT_ITS_SIGN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à WIZARD_END_COMPANY.
        /// </summary>
        public static string WIZARD_END_COMPANY {
            get {
                return ResourceManager.GetString("WIZARD_END_COMPANY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à WIZARD_END_LINE1.
        /// </summary>
        public static string WIZARD_END_LINE1 {
            get {
                return ResourceManager.GetString("WIZARD_END_LINE1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à WIZARD_END_LINE2.
        /// </summary>
        public static string WIZARD_END_LINE2 {
            get {
                return ResourceManager.GetString("WIZARD_END_LINE2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à WIZARD_END_TITLE.
        /// </summary>
        public static string WIZARD_END_TITLE {
            get {
                return ResourceManager.GetString("WIZARD_END_TITLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à WORFLOW_ERROR_IN_USE.
        /// </summary>
        public static string WORFLOW_ERROR_IN_USE {
            get {
                // The WORFLOW prefix belongs to the stored key names. A lookup under the WORKFLOW
                // prefix would not find these entries.
                return ResourceManager.GetString("WORFLOW_ERROR_IN_USE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à WORFLOW_ERROR_IN_USE_V2.
        /// </summary>
        public static string WORFLOW_ERROR_IN_USE_V2 {
            get {
                // The _V2 entry is independent of WORFLOW_ERROR_IN_USE. Both must exist in each
                // culture that should show its own text.
                return ResourceManager.GetString("WORFLOW_ERROR_IN_USE_V2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à WORFLOW_STEP_CONDITION_IS_MISSING.
        /// </summary>
        public static string WORFLOW_STEP_CONDITION_IS_MISSING {
            get {
                return ResourceManager.GetString("WORFLOW_STEP_CONDITION_IS_MISSING", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à WORFLOW_STEP_CONDITION_SUPPLIER_CUSTOM_WORKFLOW_WHEN_EMPTY_ERROR.
        /// </summary>
        public static string WORFLOW_STEP_CONDITION_SUPPLIER_CUSTOM_WORKFLOW_WHEN_EMPTY_ERROR {
            get {
                // The long key name is matched literally, so it must be kept in step with the
                // resource file whenever either one is renamed.
                return ResourceManager.GetString("WORFLOW_STEP_CONDITION_SUPPLIER_CUSTOM_WORKFLOW_WHEN_EMPTY_ERROR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à WORFLOW_STEP_CONDITION_USERS_MUST_BE_DIFFERENT.
        /// </summary>
        public static string WORFLOW_STEP_CONDITION_USERS_MUST_BE_DIFFERENT {
            get {
                return ResourceManager.GetString("WORFLOW_STEP_CONDITION_USERS_MUST_BE_DIFFERENT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à WORKFLOW.
        /// </summary>
        public static string WORKFLOW {
            get {
                // Like every accessor here, this returns a fresh lookup result, and it may be null
                // if the key is absent for all cultures in the fallback chain.
                return ResourceManager.GetString("WORKFLOW", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à WORKFLOW_ACCOUNTING_ROLE_RESTRICTION_INFO.
        /// </summary>
        public static string WORKFLOW_ACCOUNTING_ROLE_RESTRICTION_INFO {
            get {
                return ResourceManager.GetString("WORKFLOW_ACCOUNTING_ROLE_RESTRICTION_INFO", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à WORKFLOW_ADD_STEP.
        /// </summary>
        public static string WORKFLOW_ADD_STEP {
            get {
                return ResourceManager.GetString("WORKFLOW_ADD_STEP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à WORKFLOW_APPLIANCE_ALWAYS.
        /// </summary>
        public static string WORKFLOW_APPLIANCE_ALWAYS {
            get {
                return ResourceManager.GetString("WORKFLOW_APPLIANCE_ALWAYS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à WORKFLOW_APPLIANCE_ALWAYS_HINT.
        /// </summary>
        public static string WORKFLOW_APPLIANCE_ALWAYS_HINT {
            get {
                return ResourceManager.GetString("WORKFLOW_APPLIANCE_ALWAYS_HINT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à WORKFLOW_APPLIANCE_AMOUNT_DISABLED_HINT.
        /// </summary>
        public static string WORKFLOW_APPLIANCE_AMOUNT_DISABLED_HINT {
            get {
                return ResourceManager.GetString("WORKFLOW_APPLIANCE_AMOUNT_DISABLED_HINT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à WORKFLOW_APPLIANCE_CONDITIONAL.
        /// </summary>
        public static string WORKFLOW_APPLIANCE_CONDITIONAL {
            get {
                return ResourceManager.GetString("WORKFLOW_APPLIANCE_CONDITIONAL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à WORKFLOW_APPLIANCE_CONDITIONAL_HINT.
        /// </summary>
        public static string WORKFLOW_APPLIANCE_CONDITIONAL_HINT {
            get {
                return ResourceManager.GetString("WORKFLOW_APPLIANCE_CONDITIONAL_HINT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à WORKFLOW_APPLIANCE_CONDITIONAL_HINT_NEW.
        /// </summary>
        public static string WORKFLOW_APPLIANCE_CONDITIONAL_HINT_NEW {
            get {
                return ResourceManager.GetString("WORKFLOW_APPLIANCE_CONDITIONAL_HINT_NEW", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à WORKFLOW_APPLIED.
        /// </summary>
        public static string WORKFLOW_APPLIED {
            get {
                return ResourceManager.GetString("WORKFLOW_APPLIED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à WORKFLOW_APPROVE_BEFORE_CHECK.
        /// </summary>
        public static string WORKFLOW_APPROVE_BEFORE_CHECK {
            get {
                return ResourceManager.GetString("WORKFLOW_APPROVE_BEFORE_CHECK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à WORKFLOW_APPROVE_BEFORE_COUNT_SUPPLIER_INVOICES.
        /// </summary>
        public static string WORKFLOW_APPROVE_BEFORE_COUNT_SUPPLIER_INVOICES {
            get {
                return ResourceManager.GetString("WORKFLOW_APPROVE_BEFORE_COUNT_SUPPLIER_INVOICES", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à WORKFLOW_AXEVALUE_EMPTY.
        /// </summary>
        public static string WORKFLOW_AXEVALUE_EMPTY {
            get {
                return ResourceManager.GetString("WORKFLOW_AXEVALUE_EMPTY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à WORKFLOW_CAPTION.
        /// </summary>
        public static string WORKFLOW_CAPTION {
            get {
                return ResourceManager.GetString("WORKFLOW_CAPTION", resourceCulture);
            }
        }
    }
}
