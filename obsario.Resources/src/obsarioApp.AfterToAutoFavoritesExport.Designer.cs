namespace obsario.Resources {
    /// <summary>
    ///   Une classe de ressource fortement typée destinée, entre autres, à la consultation des chaînes localisées.
    /// </summary>
    // Cette classe a été générée automatiquement par la classe StronglyTypedResourceBuilder.
    // à l'aide d'un outil, tel que ResGen ou Visual Studio.
    // Pour ajouter ou supprimer un membre, modifiez votre fichier .ResX, puis réexécutez ResGen
    // avec l'option /str ou régénérez votre projet VS.
    public partial class obsarioApp {

        /// <summary>
        ///   Obtient la chaîne de format &apos;{0} après {1}&apos;.
        /// </summary>
        public static string AFTER {
            get {
                return ResourceManager.GetString("AFTER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Obtient la chaîne de format &apos;Après la date limite&apos;.
        /// </summary>
        public static string AFTER_DUE_DATE {
            get {
                return ResourceManager.GetString("AFTER_DUE_DATE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Obtient la chaîne de format &apos;fa-exclamation-triangle&apos;.
        /// </summary>
        public static string AI_ALERT_ICON {
            get {
                return ResourceManager.GetString("AI_ALERT_ICON", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Obtient la chaîne de format &apos;Justificatif automatique généré par intelligence artificielle&apos;.
        /// </summary>
        public static string AI_GENERATED_RECEIPT_ALERT {
            get {
                return ResourceManager.GetString("AI_GENERATED_RECEIPT_ALERT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Obtient la chaîne de format &apos;Ce document est un justificatif automatique généré par intelligence artificielle.&apos;.
        /// </summary>
        public static string AI_GENERATED_RECEIPT_TOOLTIP {
            get {
                return ResourceManager.GetString("AI_GENERATED_RECEIPT_TOOLTIP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Obtient la chaîne de format &apos;Attention&apos;.
        /// </summary>
        public static string ALERT {
            get {
                return ResourceManager.GetString("ALERT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Obtient la chaîne de format &apos;Cette facture a déjà été dupliquée.&apos;.
        /// </summary>
        public static string ALERT_INVOICE_CLONE {
            get {
                return ResourceManager.GetString("ALERT_INVOICE_CLONE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Obtient la chaîne de format &apos;Pensez à régler cette facture sous {0} pour vous assurer d&apos;éviter le moindre risque lié aux pénalités de retard.&apos;.
        /// </summary>
        public static string ALERT_INVOICE_DUE_DATE {
            get {
                return ResourceManager.GetString("ALERT_INVOICE_DUE_DATE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Obtient la chaîne de format &apos;Cette facture présente des remarques, consultez-les.&apos;.
        /// </summary>
        public static string ALERT_INVOICE_FEEDBACKS {
            get {
                return ResourceManager.GetString("ALERT_INVOICE_FEEDBACKS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Obtient la chaîne de format &apos;Cette facture n&apos;est pas complète, donc ne pourra pas être payée.&apos;.
        /// </summary>
        public static string ALERT_INVOICE_INCOMPLETE {
            get {
                return ResourceManager.GetString("ALERT_INVOICE_INCOMPLETE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Obtient la chaîne de format &apos;Engagez des dépenses moins d&apos;1 mois à l&apos;avance.&apos;.
        /// </summary>
        public static string ALERT_INVOICE_LATE {
            get {
                return ResourceManager.GetString("ALERT_INVOICE_LATE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Obtient la chaîne de format &apos;Nous ne sommes pas parvenus à détecter toutes les informations. Merci de les saisir autrement.&apos;.
        /// </summary>
        public static string ALERT_MESSAGE {
            get {
                return ResourceManager.GetString("ALERT_MESSAGE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Obtient la chaîne de format &apos;Messages d&apos;alerte&apos;.
        /// </summary>
        public static string ALERT_TIPS {
            get {
                return ResourceManager.GetString("ALERT_TIPS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Obtient la chaîne de format &apos;Toutes&apos;.
        /// </summary>
        public static string ALL {
            get {
                return ResourceManager.GetString("ALL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Obtient la chaîne de format &apos;Tous&apos;.
        /// </summary>
        public static string ALL_F {
            get {
                return ResourceManager.GetString("ALL_F", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Obtient la chaîne de format &apos;Toutes les factures validées&apos;.
        /// </summary>
        public static string ALL_INVOICES_APPROVED {
            get {
                return ResourceManager.GetString("ALL_INVOICES_APPROVED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Obtient la chaîne de format &apos;Toutes les factures traitées&apos;.
        /// </summary>
        public static string ALL_INVOICES_PROCESSED {
            get {
                return ResourceManager.GetString("ALL_INVOICES_PROCESSED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Obtient la chaîne de format &apos;Tous les statuts&apos;.
        /// </summary>
        public static string ALL_STATUS {
            get {
                return ResourceManager.GetString("ALL_STATUS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Obtient la chaîne de format &apos;Autoriser les utilisateurs à modifier eux-mêmes les plafonds de leurs cartes&apos;.
        /// </summary>
        public static string ALLOW_CHANGE_LIMIT {
            get {
                return ResourceManager.GetString("ALLOW_CHANGE_LIMIT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Obtient la chaîne de format &apos;Autoriser les paiements sans contact&apos;.
        /// </summary>
        public static string ALLOW_CONTACTLESS_PAYMENTS {
            get {
                return ResourceManager.GetString("ALLOW_CONTACTLESS_PAYMENTS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Obtient la chaîne de format &apos;Autoriser le refus d’une dépense lors du prélèvement automatique de la Carte Flash&apos;.
        /// </summary>
        public static string ALLOW_EXPENSE_REFUSAL {
            get {
                return ResourceManager.GetString("ALLOW_EXPENSE_REFUSAL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Obtient la chaîne de format &apos;Autoriser les paiements en devise étrangère&apos;.
        /// </summary>
        public static string ALLOW_FOREIGN_CURRENCY_PAYMENTS {
            get {
                return ResourceManager.GetString("ALLOW_FOREIGN_CURRENCY_PAYMENTS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Obtient la chaîne de format &apos;Autoriser les paiements en ligne&apos;.
        /// </summary>
        public static string ALLOW_ONLINE_PAYMENTS {
            get {
                return ResourceManager.GetString("ALLOW_ONLINE_PAYMENTS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Obtient la chaîne de format &apos;Permettre à l’utilisateur de ne déclarer que des dépenses soumises aux justificatifs (uniquement les dépenses avec TVA déclarée )&apos;.
        /// </summary>
        public static string ALLOW_ONLY_EXPENSE_WITH_RECEIPT {
            get {
                return ResourceManager.GetString("ALLOW_ONLY_EXPENSE_WITH_RECEIPT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Obtient la chaîne de format &apos;Seul l’administrateur de la carte peut imposer un justificatif. Seul l’administrateur peut forcer la déclaration des dépenses soumises aux justificatifs. Le capacité de forcer à renseigner des dépenses soumises aux justificatifs doit être activée sur le plafond de carte&apos;.
        /// </summary>
        public static string ALLOW_ONLY_EXPENSE_WITH_RECEIPT_HINT {
            get {
                return ResourceManager.GetString("ALLOW_ONLY_EXPENSE_WITH_RECEIPT_HINT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Obtient la chaîne de format &apos;Autoriser les débits de liquide&apos;.
        /// </summary>
        public static string ALLOW_WITHDRAWALS {
            get {
                return ResourceManager.GetString("ALLOW_WITHDRAWALS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Obtient la chaîne de format &apos;Jours autorisés&apos;.
        /// </summary>
        public static string ALLOWED_DAYS {
            get {
                return ResourceManager.GetString("ALLOWED_DAYS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Obtient la chaîne de format &apos;Au moins un module doit être activé&apos;.
        /// </summary>
        public static string ALMOST_ONE_MODULE_REQUIRED {
            get {
                return ResourceManager.GetString("ALMOST_ONE_MODULE_REQUIRED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Obtient la chaîne de format &apos;Montant&apos;.
        /// </summary>
        public static string AMOUNT {
            get {
                return ResourceManager.GetString("AMOUNT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Obtient la chaîne de format &apos;Montant alloué&apos;.
        /// </summary>
        public static string AMOUNT_ALLOCATED {
            get {
                return ResourceManager.GetString("AMOUNT_ALLOCATED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Obtient la chaîne de format &apos;Montant disponible&apos;.
        /// </summary>
        public static string AMOUNT_AVAILABLE {
            get {
                return ResourceManager.GetString("AMOUNT_AVAILABLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Obtient la chaîne de format &apos;Montant défini entre les plafonds autorisés pour ce poste de dépense&apos;.
        /// </summary>
        public static string AMOUNT_BETWEEN_LIMITS {
            get {
                return ResourceManager.GetString("AMOUNT_BETWEEN_LIMITS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Obtient la chaîne de format &apos;Montant débité&apos;.
        /// </summary>
        public static string AMOUNT_DEBITED {
            get {
                return ResourceManager.GetString("AMOUNT_DEBITED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Obtient la chaîne de format &apos;Montant&apos;.
        /// </summary>
        public static string AMOUNT_FILTER_LABEL {
            get {
                return ResourceManager.GetString("AMOUNT_FILTER_LABEL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Obtient la chaîne de format &apos;Montant en devise société&apos;.
        /// </summary>
        public static string AMOUNT_IN_CURRENCY_CARHOLDERS_COMPANY {
            get {
                return ResourceManager.GetString("AMOUNT_IN_CURRENCY_CARHOLDERS_COMPANY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Obtient la chaîne de format &apos;Montant en jours&apos;.
        /// </summary>
        public static string AMOUNT_OF_DAYS {
            get {
                return ResourceManager.GetString("AMOUNT_OF_DAYS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Obtient la chaîne de format &apos;Montant pouvant être mensuellement augmenté sur chaque carte&apos;.
        /// </summary>
        public static string AMOUNT_RAISE_LIMITS_CARDS {
            get {
                return ResourceManager.GetString("AMOUNT_RAISE_LIMITS_CARDS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Obtient la chaîne de format &apos;Montant réservé restant&apos;.
        /// </summary>
        public static string AMOUNT_RESERVED_REMAINING {
            get {
                return ResourceManager.GetString("AMOUNT_RESERVED_REMAINING", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Obtient la chaîne de format &apos;Montant HT&apos;.
        /// </summary>
        public static string AMOUNT_TAX_EXCLUDED_FILTER {
            get {
                return ResourceManager.GetString("AMOUNT_TAX_EXCLUDED_FILTER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Obtient la chaîne de format &apos;Montant TTC&apos;.
        /// </summary>
        public static string AMOUNT_TAX_INCLUDED_FILTER {
            get {
                return ResourceManager.GetString("AMOUNT_TAX_INCLUDED_FILTER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Obtient la chaîne de format &apos;Numéro d&apos;analytique&apos;.
        /// </summary>
        public static string ANALYTIC_NUMBER {
            get {
                return ResourceManager.GetString("ANALYTIC_NUMBER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Obtient la chaîne de format &apos;Analytiques&apos;.
        /// </summary>
        public static string ANALYTICS {
            get {
                return ResourceManager.GetString("ANALYTICS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Obtient la chaîne de format &apos;Analytique des notes de frais&apos;.
        /// </summary>
        public static string ANALYTICS_EXPENSE_REPORT {
            get {
                return ResourceManager.GetString("ANALYTICS_EXPENSE_REPORT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Obtient la chaîne de format &apos;Analytique&apos;.
        /// </summary>
        public static string ANALYTICS_FILTER_LABEL {
            get {
                return ResourceManager.GetString("ANALYTICS_FILTER_LABEL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Obtient la chaîne de format &apos;1 pour oui - 0 pour non&apos;.
        /// </summary>
        public static string ANALYTICS_IMPORT_1_YES_0_NO {
            get {
                return ResourceManager.GetString("ANALYTICS_IMPORT_1_YES_0_NO", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Obtient la chaîne de format &apos;Moyen de paiement par défaut (uniquement si &quot;Type de paiement&quot; = Compte) :&apos;.
        /// </summary>
        public static string ANALYTICS_IMPORT_ACCOUNT_PAYMENT_METHOD {
            get {
                return ResourceManager.GetString("ANALYTICS_IMPORT_ACCOUNT_PAYMENT_METHOD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Obtient la chaîne de format &apos;Compte comptable de débit&apos;.
        /// </summary>
        public static string ANALYTICS_IMPORT_DEBIT_COMPANY_ACCOUNT {
            get {
                return ResourceManager.GetString("ANALYTICS_IMPORT_DEBIT_COMPANY_ACCOUNT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Obtient la chaîne de format &apos;À renseigner uniquement si le type de paiement est Classique&apos;.
        /// </summary>
        public static string ANALYTICS_IMPORT_DEBIT_COMPANY_ACCOUNT_INSTRUCTION {
            get {
                return ResourceManager.GetString("ANALYTICS_IMPORT_DEBIT_COMPANY_ACCOUNT_INSTRUCTION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Obtient la chaîne de format &apos;Code analytique parent&apos;.
        /// </summary>
        public static string ANALYTICS_IMPORT_PARENT_CODE_DESCRIPTION {
            get {
                return ResourceManager.GetString("ANALYTICS_IMPORT_PARENT_CODE_DESCRIPTION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Obtient la chaîne de format &apos;La valeur doit être «Compte» ou «Classique»&apos;.
        /// </summary>
        public static string ANALYTICS_IMPORT_PAYMENT_TYPE_INSTRUCTION {
            get {
                return ResourceManager.GetString("ANALYTICS_IMPORT_PAYMENT_TYPE_INSTRUCTION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Obtient la chaîne de format &apos;Une analytique avec \&quot;Refacturable\&quot; = \&quot;Oui\&quot; doit avoir une valeur dans le champ \&quot;Document source\&quot;.&apos;.
        /// </summary>
        public static string ANALYTICS_IMPORT_REBILLABLE_REQUIRED {
            get {
                return ResourceManager.GetString("ANALYTICS_IMPORT_REBILLABLE_REQUIRED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Obtient la chaîne de format &apos;Document source&apos;.
        /// </summary>
        public static string ANALYTICS_IMPORT_REFACTURABLE_DESCRIPTION {
            get {
                return ResourceManager.GetString("ANALYTICS_IMPORT_REFACTURABLE_DESCRIPTION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Obtient la chaîne de format &apos;Pour une analytique avec  \&quot;Refacturable\&quot; = \&quot;Oui\&quot; la colonne \&quot;Document source\&quot; n&apos;est pas obligatoirement renseignée. Cependant, pensez à le faire pour les analytiques affectées à des dépenses.&apos;.
        /// </summary>
        public static string ANALYTICS_IMPORT_REFACTURABLE_INSTRUCTION {
            get {
                return ResourceManager.GetString("ANALYTICS_IMPORT_REFACTURABLE_INSTRUCTION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Obtient la chaîne de format &apos;À remplir obligatoirement avec 1 pour oui et 0 pour non.&apos;.
        /// </summary>
        public static string ANALYTICS_IMPORT_RESTRICTION_INSTRUCTION {
            get {
                return ResourceManager.GetString("ANALYTICS_IMPORT_RESTRICTION_INSTRUCTION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Obtient la chaîne de format &apos;Type de paiement&apos;.
        /// </summary>
        public static string ANALYTICS_IMPORT_TYPE_PAYMENT_METHOD {
            get {
                return ResourceManager.GetString("ANALYTICS_IMPORT_TYPE_PAYMENT_METHOD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Obtient la chaîne de format &apos;Analytique des factures fournisseurs&apos;.
        /// </summary>
        public static string ANALYTICS_SUPPLIER_INVOICES {
            get {
                return ResourceManager.GetString("ANALYTICS_SUPPLIER_INVOICES", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Obtient la chaîne de format &apos;{0} et le {1}&apos;.
        /// </summary>
        public static string AND_DATE {
            get {
                return ResourceManager.GetString("AND_DATE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Obtient la chaîne de format &apos;Et du {0} au {1}&apos;.
        /// </summary>
        public static string AND_FROM_DATE_TO_DATE {
            get {
                return ResourceManager.GetString("AND_FROM_DATE_TO_DATE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Obtient la chaîne de format &apos;Puis envoyer le formulaire. En remplissant les champs suivants vous passerez ensuite automatique à la case suivante&apos;.
        /// </summary>
        public static string AND_GO_TO_NEXT_ONE {
            get {
                return ResourceManager.GetString("AND_GO_TO_NEXT_ONE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Obtient la chaîne de format &apos;Annuel&apos;.
        /// </summary>
        public static string ANNUAL {
            get {
                return ResourceManager.GetString("ANNUAL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Obtient la chaîne de format &apos;Opération échouée&apos;.
        /// </summary>
        public static string API_CONNECTION_FAIL {
            get {
                return ResourceManager.GetString("API_CONNECTION_FAIL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Obtient la chaîne de format &apos;Opération réussie&apos;.
        /// </summary>
        public static string API_CONNECTION_SUCCESS {
            get {
                return ResourceManager.GetString("API_CONNECTION_SUCCESS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Obtient la chaîne de format &apos;IP à contacter&apos;.
        /// </summary>
        public static string API_IP_LIST {
            get {
                return ResourceManager.GetString("API_IP_LIST", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Obtient la chaîne de format &apos;Séparer chaque adresse IP par une virgule, sans espaces&apos;.
        /// </summary>
        public static string API_IP_LIST_HINT {
            get {
                return ResourceManager.GetString("API_IP_LIST_HINT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Obtient la chaîne de format &apos;key API&apos;.
        /// </summary>
        public static string API_KEY {
            get {
                return ResourceManager.GetString("API_KEY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Obtient la chaîne de format &apos;Présente dans l&apos;URL de l&apos;API.&apos;.
        /// </summary>
        public static string API_KEY_HINT_BIZAWAY {
            get {
                return ResourceManager.GetString("API_KEY_HINT_BIZAWAY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Obtient la chaîne de format &apos;Contacter Climeet.&apos;.
        /// </summary>
        public static string API_KEY_HINT_FAIR_JUNGLE {
            get {
                return ResourceManager.GetString("API_KEY_HINT_FAIR_JUNGLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Obtient la chaîne de format &apos;Valeur à récupérer dans le paramétrage de Travelperk&apos;.
        /// </summary>
        public static string API_KEY_HINT_TRAVEL_PERK {
            get {
                return ResourceManager.GetString("API_KEY_HINT_TRAVEL_PERK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Obtient la chaîne de format &apos;Note de frais&apos;.
        /// </summary>
        public static string APP_NAME {
            get {
                return ResourceManager.GetString("APP_NAME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Obtient la chaîne de format &apos;Demandes d&apos;achat&apos;.
        /// </summary>
        public static string APP_NAME_PURCHASE_REQUESTS {
            get {
                return ResourceManager.GetString("APP_NAME_PURCHASE_REQUESTS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Obtient la chaîne de format &apos;Notes de frais et factures&apos;.
        /// </summary>
        public static string APP_NAME_REPORTS_AND_INVOICES {
            get {
                return ResourceManager.GetString("APP_NAME_REPORTS_AND_INVOICES", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Obtient la chaîne de format &apos;Factures fournisseurs&apos;.
        /// </summary>
        public static string APP_NAME_SUPPLIER_INVOICES {
            get {
                return ResourceManager.GetString("APP_NAME_SUPPLIER_INVOICES", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Obtient la chaîne de format &apos;URL du logo affiché dans l&apos;application&apos;.
        /// </summary>
        public static string APPLOGO_URL {
            get {
                return ResourceManager.GetString("APPLOGO_URL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Obtient la chaîne de format &apos;La hauteur du logo optimale est de 45px&apos;.
        /// </summary>
        public static string APPLOGO_URL_HINT {
            get {
                return ResourceManager.GetString("APPLOGO_URL_HINT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Obtient la chaîne de format &apos;Appliquer&apos;.
        /// </summary>
        public static string APPLY {
            get {
                return ResourceManager.GetString("APPLY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Obtient la chaîne de format &apos;Validation&apos;.
        /// </summary>
        public static string APPROVAL {
            get {
                return ResourceManager.GetString("APPROVAL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Obtient la chaîne de format &apos;L&apos;utilisateur concerné aura votre validateur si vous enregistrez.&apos;.
        /// </summary>
        public static string APPROVAL_AFFECTEDUSER {
            get {
                return ResourceManager.GetString("APPROVAL_AFFECTEDUSER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Obtient la chaîne de format &apos;Vous devez modifier le validateur avant validation car l&apos;ancien n&apos;existe plus.&apos;.
        /// </summary>
        public static string APPROVAL_AXE_DEACTIVATED {
            get {
                return ResourceManager.GetString("APPROVAL_AXE_DEACTIVATED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Obtient la chaîne de format &apos;Modifiez le validateur avant de valider, il n&apos;existe plus&apos;.
        /// </summary>
        public static string APPROVAL_AXE_DEACTIVATED_BLOCKED {
            get {
                return ResourceManager.GetString("APPROVAL_AXE_DEACTIVATED_BLOCKED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Obtient la chaîne de format &apos;Votre manager validera ce rapport.&apos;.
        /// </summary>
        public static string APPROVAL_SEE_MANAGER {
            get {
                return ResourceManager.GetString("APPROVAL_SEE_MANAGER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Obtient la chaîne de format &apos;Êtes-vous sûr de vouloir validation cet élément ?&apos;.
        /// </summary>
        public static string APPROVE_GENERIC {
            get {
                return ResourceManager.GetString("APPROVE_GENERIC", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Obtient la chaîne de format &apos;Confirmer la validation de cette facture rejetée ?&apos;.
        /// </summary>
        public static string APPROVE_INVOICE_MESSAGE {
            get {
                return ResourceManager.GetString("APPROVE_INVOICE_MESSAGE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Obtient la chaîne de format &apos;Confirmer la validation de cette facture rejetée ? &lt;br&gt;&lt;br&gt;Une pièce jointe manquante peut être rajoutée dans le bloc-note.&apos;.
        /// </summary>
        public static string APPROVE_INVOICE_MESSAGE_V2 {
            get {
                return ResourceManager.GetString("APPROVE_INVOICE_MESSAGE_V2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Obtient la chaîne de format &apos;Valider les factures sélectionnées&apos;.
        /// </summary>
        public static string APPROVE_SELECTED_INVOICES {
            get {
                return ResourceManager.GetString("APPROVE_SELECTED_INVOICES", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Obtient la chaîne de format &apos;Valider&apos;.
        /// </summary>
        public static string APPROVE_TOOLTIP {
            get {
                return ResourceManager.GetString("APPROVE_TOOLTIP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Obtient la chaîne de format &apos;Validée par&apos;.
        /// </summary>
        public static string APPROVED_BY_FILTER {
            get {
                return ResourceManager.GetString("APPROVED_BY_FILTER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Obtient la chaîne de format &apos;{0} sera le validateur des dépenses affectées à cette analytique.&apos;.
        /// </summary>
        public static string APPROVER_ANALYTIC_MESSAGE {
            get {
                return ResourceManager.GetString("APPROVER_ANALYTIC_MESSAGE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Obtient la chaîne de format &apos;Défini par l&apos;analytique&apos;.
        /// </summary>
        public static string APPROVER_DEFINED_AT_ANALYTIC {
            get {
                return ResourceManager.GetString("APPROVER_DEFINED_AT_ANALYTIC", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Obtient la chaîne de format &apos;Ce paramètre détermine les valeurs possibles qui seront mises à disposition des salariés au moment de la prise de la commande pour les groupes de validateurs et centres de coûts (dans le cadre du module de gestion des commandes fournisseurs)&apos;.
        /// </summary>
        public static string APPROVER_POSSIBLE_VALUES_LIST {
            get {
                return ResourceManager.GetString("APPROVER_POSSIBLE_VALUES_LIST", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Obtient la chaîne de format &apos;Validateurs&apos;.
        /// </summary>
        public static string APPROVERS {
            get {
                return ResourceManager.GetString("APPROVERS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Obtient la chaîne de format &apos;Archivé le&apos;.
        /// </summary>
        public static string ARCHIVED_ON {
            get {
                return ResourceManager.GetString("ARCHIVED_ON", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Obtient la chaîne de format &apos;Compte d&apos;archivage non renseigné&apos;.
        /// </summary>
        public static string ARCHIVING_MISSING_INFO_COMPANY {
            get {
                return ResourceManager.GetString("ARCHIVING_MISSING_INFO_COMPANY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Obtient la chaîne de format &apos;Votre service informatique doit paramétrer le compte d&apos;archivage dans Paramétrage > Coordonnées bancaires d&apos;archivage&apos;.
        /// </summary>
        public static string ARCHIVING_MISSING_INFO_COMPANY_HELP {
            get {
                return ResourceManager.GetString("ARCHIVING_MISSING_INFO_COMPANY_HELP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Obtient la chaîne de format &apos;Compte d&apos;archivage non renseigné&apos;.
        /// </summary>
        public static string ARCHIVING_MISSING_INFO_USER {
            get {
                return ResourceManager.GetString("ARCHIVING_MISSING_INFO_USER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Obtient la chaîne de format &apos;Pour archiver ce contenu, vous devez renseigner vos informations bancaires en allant sur votre Profil &gt; Coordonnées bancaires d&apos;archivage&apos;.
        /// </summary>
        public static string ARCHIVING_MISSING_INFO_USER_HELP {
            get {
                return ResourceManager.GetString("ARCHIVING_MISSING_INFO_USER_HELP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Obtient la chaîne de format &apos;L&apos;archivage n&apos;est pas disponible pour ce type de document.&apos;.
        /// </summary>
        public static string ARCHIVING_NOT_AVAILABLE_FOR_DOCUMENT_SOURCE {
            get {
                return ResourceManager.GetString("ARCHIVING_NOT_AVAILABLE_FOR_DOCUMENT_SOURCE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Obtient la chaîne de format &apos;Votre archive est en cours de rédaction, pour la visualiser téléchargez là en cliquant ici&apos;.
        /// </summary>
        public static string ARCHIVING_UNDERWAY {
            get {
                return ResourceManager.GetString("ARCHIVING_UNDERWAY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Obtient la chaîne de format &apos;Date d&apos;arrivée&apos;.
        /// </summary>
        public static string ARRIVAL_DATE {
            get {
                return ResourceManager.GetString("ARRIVAL_DATE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Obtient la chaîne de format &apos;Heure d&apos;arrivée&apos;.
        /// </summary>
        public static string ARRIVAL_TIME {
            get {
                return ResourceManager.GetString("ARRIVAL_TIME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Obtient la chaîne de format &apos;Cette fonctionnalité vous incite à renseigner dans Identifiants de connexion : Adresse de connexion à la plateforme&apos;.
        /// </summary>
        public static string ARUBA_CREDENTIAL_MISSING_WARNING {
            get {
                return ResourceManager.GetString("ARUBA_CREDENTIAL_MISSING_WARNING", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Obtient la chaîne de format &apos;Cette option vous incite à renseigner Identifiants de connexion : Mot de passe + Adresse de connexion + Nom d&apos;utilisateur&apos;.
        /// </summary>
        public static string ARUBA_LOGIN_INFO_MISSING {
            get {
                return ResourceManager.GetString("ARUBA_LOGIN_INFO_MISSING", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Obtient la chaîne de format &apos;Pour modifier vos parametres Aruba, il faut passer par notre service client&apos;.
        /// </summary>
        public static string ARUBA_MODIFY_SUPPORT_MESSAGE {
            get {
                return ResourceManager.GetString("ARUBA_MODIFY_SUPPORT_MESSAGE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Obtient la chaîne de format &apos;A titre indicatif, le montant converti sera&apos;.
        /// </summary>
        public static string AS_A_GUIDE_AMOUNT_CONVERTED {
            get {
                return ResourceManager.GetString("AS_A_GUIDE_AMOUNT_CONVERTED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Obtient la chaîne de format &apos;Montant de la facture converti en euros'.
        /// </summary>
        public static string AS_A_GUIDE_AMOUNT_CONVERTED_INFO {
            get {
                return ResourceManager.GetString("AS_A_GUIDE_AMOUNT_CONVERTED_INFO", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Obtient la chaîne de format &apos;Immobilisations&apos;.
        /// </summary>
        public static string ASSETS {
            get {
                return ResourceManager.GetString("ASSETS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Obtient la chaîne de format &apos;à&apos;.
        /// </summary>
        public static string AT {
            get {
                return ResourceManager.GetString("AT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Obtient la chaîne de format &apos;Test prévu pour fonctionner avec le paramètre \&apos;Limiter l&apos;accès des salariés aux cartes dont ils sont le référant dans le module \&apos;Cartes à débit\&apos;&apos;.
        /// </summary>
        public static string AT_LEAST_ONE_MC_REQUIRED {
            get {
                return ResourceManager.GetString("AT_LEAST_ONE_MC_REQUIRED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Obtient la chaîne de format &apos;Justificatifs&apos;.
        /// </summary>
        public static string ATTACHMENTS {
            get {
                return ResourceManager.GetString("ATTACHMENTS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Obtient la chaîne de format &apos;Justificatif de la facture &apos;{0}&apos; créé&apos;.
        /// </summary>
        public static string AUDIT_ADD_INVOICE_DOC_LABEL {
            get {
                return ResourceManager.GetString("AUDIT_ADD_INVOICE_DOC_LABEL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Obtient la chaîne de format &apos;Ligne de la facture &apos;{0}&apos; créée&apos;.
        /// </summary>
        public static string AUDIT_ADD_INVOICE_LINE_LABEL {
            get {
                return ResourceManager.GetString("AUDIT_ADD_INVOICE_LINE_LABEL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Obtient la chaîne de format &apos;Création de la dépense&apos;.
        /// </summary>
        public static string AUDIT_CREATED_TITLE {
            get {
                return ResourceManager.GetString("AUDIT_CREATED_TITLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Obtient la chaîne de format &apos;Ligne du bon d&apos;achat {0} supprimée&apos;.
        /// </summary>
        public static string AUDIT_DELETE_CREDIT_NOTE_LINE_LABEL {
            get {
                return ResourceManager.GetString("AUDIT_DELETE_CREDIT_NOTE_LINE_LABEL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Obtient la chaîne de format &apos;Justificatif de la facture &apos;{0}&apos; supprimé&apos;.
        /// </summary>
        public static string AUDIT_DELETE_INVOICE_DOC_LABEL {
            get {
                return ResourceManager.GetString("AUDIT_DELETE_INVOICE_DOC_LABEL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Obtient la chaîne de format &apos;Ligne de la facture &apos;{0}&apos; supprimée&apos;.
        /// </summary>
        public static string AUDIT_DELETE_INVOICE_LINE_LABEL {
            get {
                return ResourceManager.GetString("AUDIT_DELETE_INVOICE_LINE_LABEL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Obtient la chaîne de format &apos;Dépense supprimée&apos;.
        /// </summary>
        public static string AUDIT_DELETED {
            get {
                return ResourceManager.GetString("AUDIT_DELETED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Obtient la chaîne de format &apos;Suppression de la dépense&apos;.
        /// </summary>
        public static string AUDIT_DELETED_TITLE {
            get {
                return ResourceManager.GetString("AUDIT_DELETED_TITLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Obtient la chaîne de format &apos;Entrée créée via Webservice&apos;.
        /// </summary>
        public static string AUDIT_ENTRY_WEB_SYNCHRO {
            get {
                return ResourceManager.GetString("AUDIT_ENTRY_WEB_SYNCHRO", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Obtient la chaîne de format &apos;Dépense créée via {0}&apos;.
        /// </summary>
        public static string AUDIT_FROM_API {
            get {
                return ResourceManager.GetString("AUDIT_FROM_API", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Obtient la chaîne de format &apos;Entête de la facture &apos;{0}&apos;&apos;.
        /// </summary>
        public static string AUDIT_INVOICE_HEADER_LABEL {
            get {
                return ResourceManager.GetString("AUDIT_INVOICE_HEADER_LABEL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Obtient la chaîne de format &apos;Bon d&apos;achat {0} modifié&apos;.
        /// </summary>
        public static string AUDIT_MODIFICATION_CREDIT_NOTE_LABEL {
            get {
                return ResourceManager.GetString("AUDIT_MODIFICATION_CREDIT_NOTE_LABEL", resourceCulture);
            }
        }
        public static string AUDIT_MODIFICATION_INVOICE_LABEL {
            get {
                return ResourceManager.GetString("AUDIT_MODIFICATION_INVOICE_LABEL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Obtient la chaîne de format &apos;Ligne du bon d&apos;achat {0} modifiée&apos;.
        /// </summary>
        public static string AUDIT_MODIFY_CREDIT_NOTE_LINE_LABEL {
            get {
                return ResourceManager.GetString("AUDIT_MODIFY_CREDIT_NOTE_LINE_LABEL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Obtient la chaîne de format &apos;Justificatif de la facture &apos;{0}&apos; modifié&apos;.
        /// </summary>
        public static string AUDIT_MODIFY_INVOICE_DOC_LABEL {
            get {
                return ResourceManager.GetString("AUDIT_MODIFY_INVOICE_DOC_LABEL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Obtient la chaîne de format &apos;Ligne de la facture &apos;{0}&apos; modifiée&apos;.
        /// </summary>
        public static string AUDIT_MODIFY_INVOICE_LINE_LABEL {
            get {
                return ResourceManager.GetString("AUDIT_MODIFY_INVOICE_LINE_LABEL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Obtient la chaîne de format &apos;Changement du paramétrage de la nature &apos;Justificatif complémentaire&apos; du mode de règlement {0} au &apos;{1}&apos;. La valeur était &apos;{2}&apos;&apos;.
        /// </summary>
        public static string AUDIT_PAYMENT_METHOD_SETTING_ADDITIONALRECEIPT {
            get {
                return ResourceManager.GetString("AUDIT_PAYMENT_METHOD_SETTING_ADDITIONALRECEIPT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Obtient la chaîne de format &apos;Changement du paramétrage de la société du mode de règlement {0} au &apos;{1}&apos;. La valeur était &apos;{2}&apos;&apos;.
        /// </summary>
        public static string AUDIT_PAYMENT_METHOD_SETTING_COMPANY {
            get {
                return ResourceManager.GetString("AUDIT_PAYMENT_METHOD_SETTING_COMPANY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Obtient la chaîne de format &apos;Changement du paramétrage de la nature &apos;Vérification bancaire&apos; du mode de règlement {0} au &apos;{1}&apos;. La valeur était &apos;{2}&apos;&apos;.
        /// </summary>
        public static string AUDIT_PAYMENT_METHOD_SETTING_SHOWALERT {
            get {
                return ResourceManager.GetString("AUDIT_PAYMENT_METHOD_SETTING_SHOWALERT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Obtient la chaîne de format &apos;Justificatif ajouté à partir d&apos;une dépense&apos;.
        /// </summary>
        public static string AUDIT_RECEIPT_ADDED {
            get {
                return ResourceManager.GetString("AUDIT_RECEIPT_ADDED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Obtient la chaîne de format &apos;Justificatif {0} supprimé&apos;.
        /// </summary>
        public static string AUDIT_RECEIPT_DELETED {
            get {
                return ResourceManager.GetString("AUDIT_RECEIPT_DELETED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Obtient la chaîne de format &apos;Justificatif &apos;{0}&apos; modifié&apos;.
        /// </summary>
        public static string AUDIT_RECEIPT_UPDATED {
            get {
                return ResourceManager.GetString("AUDIT_RECEIPT_UPDATED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Obtient la chaîne de format &apos;Restauration de la dépense à la version du {0}&apos;.
        /// </summary>
        public static string AUDIT_RESTORED_ON_TITLE {
            get {
                return ResourceManager.GetString("AUDIT_RESTORED_ON_TITLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Obtient la chaîne de format &apos;Restauration de la dépense&apos;.
        /// </summary>
        public static string AUDIT_RESTORED_TITLE {
            get {
                return ResourceManager.GetString("AUDIT_RESTORED_TITLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Obtient la chaîne de format &apos;Afficher plus...&apos;.
        /// </summary>
        public static string AUDIT_SHOW_MORE {
            get {
                return ResourceManager.GetString("AUDIT_SHOW_MORE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Obtient la chaîne de format &apos;Piste d&apos;audit&apos;.
        /// </summary>
        public static string AUDIT_TRACK {
            get {
                return ResourceManager.GetString("AUDIT_TRACK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Obtient la chaîne de format &apos;Piste d&apos;audit du taux de change{0}&apos;.
        /// </summary>
        public static string AUDIT_TRACK_COMPANY_EXCHANGE_RATE {
            get {
                return ResourceManager.GetString("AUDIT_TRACK_COMPANY_EXCHANGE_RATE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Obtient la chaîne de format &apos;Piste d&apos;audit&apos;.
        /// </summary>
        public static string AUDIT_TRACK_MODAL_TITLE {
            get {
                return ResourceManager.GetString("AUDIT_TRACK_MODAL_TITLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Obtient la chaîne de format &apos;Piste d&apos;audit du taux de change{0}&apos;.
        /// </summary>
        public static string AUDIT_TRACK_USER_EXCHANGE_RATE {
            get {
                return ResourceManager.GetString("AUDIT_TRACK_USER_EXCHANGE_RATE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Obtient la chaîne de format &apos;Modification de la dépense&apos;.
        /// </summary>
        public static string AUDIT_UPDATED_TITLE {
            get {
                return ResourceManager.GetString("AUDIT_UPDATED_TITLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Obtient la chaîne de format &apos;Authentification configurée&apos;.
        /// </summary>
        public static string AUTHENTICATION_CONFIGURED {
            get {
                return ResourceManager.GetString("AUTHENTICATION_CONFIGURED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Obtient la chaîne de format &apos;Autorisations&apos;.
        /// </summary>
        public static string AUTHORIZATIONS {
            get {
                return ResourceManager.GetString("AUTHORIZATIONS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Obtient la chaîne de format &apos;Afin de pouvoir accéder à la fonctionnalité Paiements automatiques, il est nécessaire de désactiver la fonctionnalité &quot;Paiements par lots&quot;.&apos;.
        /// </summary>
        public static string AUTO_ACCOUNTING_CONFIRM_PAYBACK_INCOMPATIBILITY_BODY {
            get {
                return ResourceManager.GetString("AUTO_ACCOUNTING_CONFIRM_PAYBACK_INCOMPATIBILITY_BODY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Obtient la chaîne de format &apos;Attention : Incompatibilité fonctionnalité&apos;.
        /// </summary>
        public static string AUTO_ACCOUNTING_CONFIRM_PAYBACK_INCOMPATIBILITY_TITLE {
            get {
                return ResourceManager.GetString("AUTO_ACCOUNTING_CONFIRM_PAYBACK_INCOMPATIBILITY_TITLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Obtient la chaîne de format &apos;Cet export est l&apos;export automatique&apos;.
        /// </summary>
        public static string AUTO_ACCOUNTING_ENABLED {
            get {
                return ResourceManager.GetString("AUTO_ACCOUNTING_ENABLED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Obtient la chaîne de format &apos;Attention, si vous arrêtez l&apos;export automatique, vous devrez effectuer les exports moyens de paiements manuellement.&apos;.
        /// </summary>
        public static string AUTO_ACCOUNTING_EXPORT_FOLLOWING_WARNING {
            get {
                return ResourceManager.GetString("AUTO_ACCOUNTING_EXPORT_FOLLOWING_WARNING", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Obtient la chaîne de format &apos;Vous avez modifié l&apos;automatisation Veuillez noter qu&apos;il sera nécessaire de modifier manuellement les imports dans {0}.&apos;.
        /// </summary>
        public static string AUTO_ACCOUNTING_EXPORT_MODIFY_WARNING {
            get {
                return ResourceManager.GetString("AUTO_ACCOUNTING_EXPORT_MODIFY_WARNING", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Obtient la chaîne de format &apos;Votre RIB ne comprend pas de coordonnées d&apos;entreprise bancaires. Vous pouvez ajouter les coordonnées de votre entreprise dans votre &quot;Profil &gt; Gérer les RIBs &gt; Editer RIB&quot; pour sélectionner ce compte.&apos;.
        /// </summary>
        public static string AUTO_ACCOUNTING_EXPORT_SEPA_0_BANK_WARNING {
            get {
                return ResourceManager.GetString("AUTO_ACCOUNTING_EXPORT_SEPA_0_BANK_WARNING", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Obtient la chaîne de format &apos;Votre RIB ne comprend pas de coordonnées d&apos;entreprise bancaires. Vous pouvez ajouter les coordonnées de votre entreprise dans votre &quot;Profil &gt; Gérer les RIBs &gt; Éditer RIB&quot; pour mettre à jour les informations de ce compte.&apos;.
        /// </summary>
        public static string AUTO_ACCOUNTING_EXPORT_SEPA_1_BANK_WARNING {
            get {
                return ResourceManager.GetString("AUTO_ACCOUNTING_EXPORT_SEPA_1_BANK_WARNING", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Obtient la chaîne de format &apos;Votre RIB ne comprend pas de coordonnées d&apos;entreprise bancaires. Vous pouvez ajouter les coordonnées de votre entreprise dans votre &quot;Profil &gt; Gérer les RIBs&quot; pour sélectionner un compte configurable.&apos;.
        /// </summary>
        public static string AUTO_ACCOUNTING_EXPORT_SEPA_N_BANK_WARNING {
            get {
                return ResourceManager.GetString("AUTO_ACCOUNTING_EXPORT_SEPA_N_BANK_WARNING", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Obtient la chaîne de format &apos;Vous pouvez retrouver le fichier généré dans la page &apos;Export automatique&apos;&apos;.
        /// </summary>
        public static string AUTO_ACCOUNTING_EXPORT_WARNING {
            get {
                return ResourceManager.GetString("AUTO_ACCOUNTING_EXPORT_WARNING", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Obtient la chaîne de format &apos;Type d&apos;export&apos;.
        /// </summary>
        public static string AUTO_ACCOUNTING_FILTER {
            get {
                return ResourceManager.GetString("AUTO_ACCOUNTING_FILTER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Obtient la chaîne de format &apos;Export automatique&apos;.
        /// </summary>
        public static string AUTO_ACCOUNTING_FILTER_ONLY_AUTOMATIC {
            get {
                return ResourceManager.GetString("AUTO_ACCOUNTING_FILTER_ONLY_AUTOMATIC", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Obtient la chaîne de format &apos;Export manuel&apos;.
        /// </summary>
        public static string AUTO_ACCOUNTING_FILTER_ONLY_MANUAL {
            get {
                return ResourceManager.GetString("AUTO_ACCOUNTING_FILTER_ONLY_MANUAL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Obtient la chaîne de format &apos;Un fichier est disponible'.
        /// </summary>
        public static string AUTO_ACCOUNTING_GOTO_EXPORT_FILE {
            get {
                return ResourceManager.GetString("AUTO_ACCOUNTING_GOTO_EXPORT_FILE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Obtient la chaîne de format &apos;Le RIB sélectionné ne comprend pas de coordonnées d&apos;entreprise bancaires. Vous pouvez ajouter les coordonnées de votre entreprise dans votre &quot;Profil &gt; Gérer les RIBs &gt; Editer RIB&quot; pour sélectionner ce compte&apos;.
        /// </summary>
        public static string AUTO_ACCOUNTING_SEPA_0_BANK_WARNING {
            get {
                return ResourceManager.GetString("AUTO_ACCOUNTING_SEPA_0_BANK_WARNING", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Obtient la chaîne de format &apos;Le RIB sélectionné ne comprend pas de coordonnées d&apos;entreprise bancaires. Vous pouvez ajouter les coordonnées de votre entreprise dans votre &quot;Profil &gt; Gérer les RIBs &gt; Editer RIB&quot; pour mettre à jour les informations de ce compte.&apos;.
        /// </summary>
        public static string AUTO_ACCOUNTING_SEPA_1_BANK_WARNING {
            get {
                return ResourceManager.GetString("AUTO_ACCOUNTING_SEPA_1_BANK_WARNING", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Obtient la chaîne de format &apos;Votre RIB ne comprend pas de coordonnées d&apos;entreprise bancaires. Vous pouvez ajouter les coordonnées de votre entreprise dans votre &quot;Profil &gt; Gérer les RIBs&quot; pour sélectionner un compte configurable.&apos;.
        /// </summary>
        public static string AUTO_ACCOUNTING_SEPA_N_BANK_WARNING {
            get {
                return ResourceManager.GetString("AUTO_ACCOUNTING_SEPA_N_BANK_WARNING", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Obtient la chaîne de format &apos;Auto-commentaire&apos;.
        /// </summary>
        public static string AUTO_COMMENT {
            get {
                return ResourceManager.GetString("AUTO_COMMENT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Obtient la chaîne de format &apos;Vous devez selectionner les champs que vous souhaitez utiliser dans votre autocommentaire&apos;.
        /// </summary>
        public static string AUTO_COMMENT_MISSING_VALUES {
            get {
                return ResourceManager.GetString("AUTO_COMMENT_MISSING_VALUES", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Obtient la chaîne de format &apos;L&apos;auto-commentaire ne peut s&apos;appliquer sur les champs qui sont requis et non renseignés&apos;.
        /// </summary>
        public static string AUTO_COMMENT_REQUIRED_FIELDS_MISSING {
            get {
                return ResourceManager.GetString("AUTO_COMMENT_REQUIRED_FIELDS_MISSING", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Obtient la chaîne de format &apos;Insertion d&apos;une ligne générique&apos;.
        /// </summary>
        public static string AUTO_COMMENT_TOOLTIP {
            get {
                return ResourceManager.GetString("AUTO_COMMENT_TOOLTIP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Obtient la chaîne de format &apos;Dépenses génèrées automatiquement&apos;.
        /// </summary>
        public static string AUTO_CREATED_EXPENSES {
            get {
                return ResourceManager.GetString("AUTO_CREATED_EXPENSES", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Obtient la chaîne de format &apos;Langue du mail à destination des destinataires supplémentaires&apos;.
        /// </summary>
        public static string AUTO_FAVORITES_EXPORT_ADDITIONNAL_RECIPIENTS_MAIL_LANGUAGE {
            get {
                return ResourceManager.GetString("AUTO_FAVORITES_EXPORT_ADDITIONNAL_RECIPIENTS_MAIL_LANGUAGE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Obtient la chaîne de format &apos;Activer la planification&apos;.
        /// </summary>
        public static string AUTO_FAVORITES_EXPORT_ENABLE_PLANIFICATION {
            get {
                return ResourceManager.GetString("AUTO_FAVORITES_EXPORT_ENABLE_PLANIFICATION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Obtient la chaîne de format &apos;Langue de l&apos;interface FTP&apos;.
        /// </summary>
        public static string AUTO_FAVORITES_EXPORT_FTP_LANGUAGE {
            get {
                return ResourceManager.GetString("AUTO_FAVORITES_EXPORT_FTP_LANGUAGE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Obtient la chaîne de format &apos;Chaque mois&apos;.
        /// </summary>
        public static string AUTO_FAVORITES_EXPORT_MONTHLY {
            get {
                return ResourceManager.GetString("AUTO_FAVORITES_EXPORT_MONTHLY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Obtient la chaîne de format &apos;Email : Uniquement Excel&apos;.
        /// </summary>
        public static string AUTO_FAVORITES_EXPORT_ONLY_EXCEL {
            get {
                return ResourceManager.GetString("AUTO_FAVORITES_EXPORT_ONLY_EXCEL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Obtient la chaîne de format &apos;Email : Uniquement PDF&apos;.
        /// </summary>
        public static string AUTO_FAVORITES_EXPORT_ONLY_PDF {
            get {
                return ResourceManager.GetString("AUTO_FAVORITES_EXPORT_ONLY_PDF", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Obtient la chaîne de format &apos;Fréquence d&apos;envoi&apos;.
        /// </summary>
        public static string AUTO_FAVORITES_EXPORT_SENDING_FREQUENCY {
            get {
                return ResourceManager.GetString("AUTO_FAVORITES_EXPORT_SENDING_FREQUENCY", resourceCulture);
            }
        }
    }
}
