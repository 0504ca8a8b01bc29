namespace obsario.Others {
    using System.Reflection;

    /// <summary>
    ///   Une classe de ressource fortement typée destinée, entre autres, à la consultation des chaînes localisées.
    /// </summary>
    public class Others {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal Others() {
        }
        
        /// <summary>
        ///   Retourne l'instance de ResourceManager mise en cache utilisée par cette classe.
        /// </summary>
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if ((resourceMan == null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("obsario.Others.Others", typeof(Others).GetTypeInfo().Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Remplace la propriété CurrentUICulture du thread actuel pour toutes
        ///   les recherches de ressources à l'aide de cette classe de ressource fortement typée.
        /// </summary>
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        public static string Advances {
            get {
                return ResourceManager.GetString("Advances", resourceCulture);
            }
        }
        
        public static string AdwordsAdsTitle {
            get {
                return ResourceManager.GetString("AdwordsAdsTitle", resourceCulture);
            }
        }

        public static string AdwordsDescription {
            get {
                return ResourceManager.GetString("AdwordsDescription", resourceCulture);
            }
        }

        public static string AdwordsKeywords {
            get {
                return ResourceManager.GetString("AdwordsKeywords", resourceCulture);
            }
        }
        
        public static string Adwordstitle2 {
            get {
                return ResourceManager.GetString("Adwordstitle2", resourceCulture);
            }
        }
        
        public static string Adwordstitle3 {
            get {
                return ResourceManager.GetString("Adwordstitle3", resourceCulture);
            }
        }
        
        public static string AppstoreAccrocheTerm {
            get {
                return ResourceManager.GetString("AppstoreAccrocheTerm", resourceCulture);
            }
        }
        
        public static string AppstoreAndPlaystorePic1 {
            get {
                return ResourceManager.GetString("AppstoreAndPlaystorePic1", resourceCulture);
            }
        }
        
        public static string AppstoreAndPlaystorePic2 {
            get {
                return ResourceManager.GetString("AppstoreAndPlaystorePic2", resourceCulture);
            }
        }
        
        public static string AppstoreAndPlaystorePic3 {
            get {
                return ResourceManager.GetString("AppstoreAndPlaystorePic3", resourceCulture);
            }
        }
        
        public static string AppstoreAndPlaystorePic4 {
            get {
                return ResourceManager.GetString("AppstoreAndPlaystorePic4", resourceCulture);
            }
        }

        public static string AppstoreAndPlaystorePic5 {
            get {
                return ResourceManager.GetString("AppstoreAndPlaystorePic5", resourceCulture);
            }
        }

        public static string AppStoreKeywords {
            get {
                return ResourceManager.GetString("AppStoreKeywords", resourceCulture);
            }
        }
        
        public static string AppStoreTitle {
            get {
                return ResourceManager.GetString("AppStoreTitle", resourceCulture);
            }
        }
        
        public static string MailAnnouncment122018Body {
            get {
                return ResourceManager.GetString("MailAnnouncment122018Body", resourceCulture);
            }
        }
        
        public static string MailAnnouncment122018Title {
            get {
                return ResourceManager.GetString("MailAnnouncment122018Title", resourceCulture);
            }
        }

        public static string MailAnnouncmentPerDiemBody {
            get {
                return ResourceManager.GetString("MailAnnouncmentPerDiemBody", resourceCulture);
            }
        }

        public static string MailAnnouncmentPerDiemBodyA {
            get {
                return ResourceManager.GetString("MailAnnouncmentPerDiemBodyA", resourceCulture);
            }
        }

        public static string MailAnnouncmentPerDiemBodyB {
            get {
                return ResourceManager.GetString("MailAnnouncmentPerDiemBodyB", resourceCulture);
            }
        }
        
        public static string MailAnnouncmentPerDiemObject {
            get {
                return ResourceManager.GetString("MailAnnouncmentPerDiemObject", resourceCulture);
            }
        }
        
        public static string MailAnnouncmentPerDiemTitle {
            get {
                return ResourceManager.GetString("MailAnnouncmentPerDiemTitle", resourceCulture);
            }
        }
        
        public static string PlayStoreFeatureGraphic {
            get {
                return ResourceManager.GetString("PlayStoreFeatureGraphic", resourceCulture);
            }
        }
        
        public static string PlaystorePic6 {
            get {
                return ResourceManager.GetString("PlaystorePic6", resourceCulture);
            }
        }
        
        public static string PlaystorePic7 {
            get {
                return ResourceManager.GetString("PlaystorePic7", resourceCulture);
            }
        }
        
        public static string PlaystorePic8 {
            get {
                return ResourceManager.GetString("PlaystorePic8", resourceCulture);
            }
        }
        
        public static string PlayStoreShortDescription {
            get {
                return ResourceManager.GetString("PlayStoreShortDescription", resourceCulture);
            }
        }

        public static string PlayStoreTitle {
            get {
                return ResourceManager.GetString("PlayStoreTitle", resourceCulture);
            }
        }
        
        public static string StoresDescription {
            get {
                return ResourceManager.GetString("StoresDescription", resourceCulture);
            }
        }

        public static string TEST_JJ0001 {
            get {
                return ResourceManager.GetString("TEST_JJ0001", resourceCulture);
            }
        }
    }
}
