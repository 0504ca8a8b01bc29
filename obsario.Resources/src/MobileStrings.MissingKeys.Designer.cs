#pragma warning disable 1591

namespace obsario.Resources {
    
    // Keys the callers name (nameof) that the MobileStrings piece lacks.
    public partial class MobileStrings {
        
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
        
        public static string ACTIVATE_MY_CARD_SUCCES {
            get {
                return ResourceManager.GetString("ACTIVATE_MY_CARD_SUCCES", resourceCulture);
            }
        }
        
        public static string DISPLAY_CARD_PIN_MESSAGE {
            get {
                return ResourceManager.GetString("DISPLAY_CARD_PIN_MESSAGE", resourceCulture);
            }
        }
        
        public static string EXPENSE_COMMENT {
            get {
                return ResourceManager.GetString("EXPENSE_COMMENT", resourceCulture);
            }
        }
        
        public static string INCREASE_LIMIT {
            get {
                return ResourceManager.GetString("INCREASE_LIMIT", resourceCulture);
            }
        }
        
        public static string NO {
            get {
                return ResourceManager.GetString("NO", resourceCulture);
            }
        }
        
        public static string REPORT_TRANSFER_CHECKING {
            get {
                return ResourceManager.GetString("REPORT_TRANSFER_CHECKING", resourceCulture);
            }
        }
    }
}
