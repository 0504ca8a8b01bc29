#pragma warning disable 1591

namespace obsario.Resources {
    
    // Keys the callers read that no other piece holds: the slice from DAILY_ALLOWANCE_EXPENSE_EDIT_MESSAGE
    // to DELETED_USERS is not shipped, and APPROVAL_FILTERS and DESCRIPTION_ME stand nowhere.
    public partial class obsarioApp {
        
        public static string APPROVAL_FILTERS {
            get {
                return ResourceManager.GetString("APPROVAL_FILTERS", resourceCulture);
            }
        }
        
        public static string DAILY_ALLOWANCE_EXPENSES_CALCULATE_REQUIRED_ERROR {
            get {
                return ResourceManager.GetString("DAILY_ALLOWANCE_EXPENSES_CALCULATE_REQUIRED_ERROR", resourceCulture);
            }
        }
        
        public static string DAILY_ALLOWANCE_LOCALE_HOUR_INFO {
            get {
                return ResourceManager.GetString("DAILY_ALLOWANCE_LOCALE_HOUR_INFO", resourceCulture);
            }
        }
        
        public static string DAILY_ALLOWANCE_MANY_DAYS_TRIP {
            get {
                return ResourceManager.GetString("DAILY_ALLOWANCE_MANY_DAYS_TRIP", resourceCulture);
            }
        }
        
        public static string DAILY_ALLOWANCE_NO_RESULT_MESSAGE {
            get {
                return ResourceManager.GetString("DAILY_ALLOWANCE_NO_RESULT_MESSAGE", resourceCulture);
            }
        }
        
        public static string DASHBOARD_MOBILE_TITLE {
            get {
                return ResourceManager.GetString("DASHBOARD_MOBILE_TITLE", resourceCulture);
            }
        }
        
        public static string DATE {
            get {
                return ResourceManager.GetString("DATE", resourceCulture);
            }
        }
        
        public static string DESCRIPTION_ME {
            get {
                return ResourceManager.GetString("DESCRIPTION_ME", resourceCulture);
            }
        }
    }
}
