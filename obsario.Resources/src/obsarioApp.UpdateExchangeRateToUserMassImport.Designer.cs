namespace obsario.Resources {
    public partial class obsarioApp {
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Action impossible sur un rapport non soumis.
        /// </summary>
        public static string UPDATE_EXCHANGE_RATE_IMPOSSIBLE_ON_REPORT_NOT_ALLOWED {
            get {
                return ResourceManager.GetString("UPDATE_EXCHANGE_RATE_IMPOSSIBLE_ON_REPORT_NOT_ALLOWED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Action impossible sur un rapport remboursé.
        /// </summary>
        public static string UPDATE_EXCHANGE_RATE_IMPOSSIBLE_ON_REPORT_REIMBURSED {
            get {
                return ResourceManager.GetString("UPDATE_EXCHANGE_RATE_IMPOSSIBLE_ON_REPORT_REIMBURSED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Action impossible sur un rapport soumis.
        /// </summary>
        public static string UPDATE_EXCHANGE_RATE_IMPOSSIBLE_ON_REPORT_SUBMITTED {
            get {
                return ResourceManager.GetString("UPDATE_EXCHANGE_RATE_IMPOSSIBLE_ON_REPORT_SUBMITTED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Modifier le Bon de Commande.
        /// </summary>
        public static string UPDATE_PURCHASE_ORDER {
            get {
                return ResourceManager.GetString("UPDATE_PURCHASE_ORDER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Taux utilisables&apos;.
        /// </summary>
        public static string USABLE_RATES {
            get {
                return ResourceManager.GetString("USABLE_RATES", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Remplacement de l&apos;approbation.
        /// </summary>
        public static string USE_CUSTOM_APPROVER_FIELD {
            get {
                return ResourceManager.GetString("USE_CUSTOM_APPROVER_FIELD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Le responsable défini par ce paramètre remplacera le responsable hiérarchique défini dans les paramètres de l&apos;entreprise..
        /// </summary>
        public static string USE_CUSTOM_APPROVER_FIELD_HINT {
            get {
                return ResourceManager.GetString("USE_CUSTOM_APPROVER_FIELD_HINT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Collaborateur.
        /// </summary>
        public static string USER {
            get {
                return ResourceManager.GetString("USER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Nom de votre compte sur Expense2ffice. Ce nom sera utilisé pour remplir le champs description de l&apos;écriture comptable si aucun champs d&apos;écriture n&apos;est remplis dans le dossier..
        /// </summary>
        public static string USER_ACCOUNT_NUMBER_HELP {
            get {
                return ResourceManager.GetString("USER_ACCOUNT_NUMBER_HELP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Compte de tiers.
        /// </summary>
        public static string USER_ACCOUNTING_ACCOUNT {
            get {
                return ResourceManager.GetString("USER_ACCOUNTING_ACCOUNT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Administratif.
        /// </summary>
        public static string USER_ADMINISTRATIVE {
            get {
                return ResourceManager.GetString("USER_ADMINISTRATIVE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Informations sur le collaborateur..
        /// </summary>
        public static string USER_ADMINISTRATIVE_INFO {
            get {
                return ResourceManager.GetString("USER_ADMINISTRATIVE_INFO", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Paramètres avancés.
        /// </summary>
        public static string USER_ADVANCED_PARAMETERS {
            get {
                return ResourceManager.GetString("USER_ADVANCED_PARAMETERS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Je veux recevoir toutes les notifications.
        /// </summary>
        public static string USER_ALL_NOTIFICATIONS {
            get {
                return ResourceManager.GetString("USER_ALL_NOTIFICATIONS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Approbation.
        /// </summary>
        public static string USER_APPROVAL_EXEMPTED {
            get {
                return ResourceManager.GetString("USER_APPROVAL_EXEMPTED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Approbation dans le système Expense2ffice (cette option peut être utile suivant votre organisme pour avoir accès à l&apos;ensemble du système sans devoir suivre le schéma de délégations).
        /// </summary>
        public static string USER_APPROVAL_EXEMPTED_OFF_HINT {
            get {
                return ResourceManager.GetString("USER_APPROVAL_EXEMPTED_OFF_HINT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à L&apos;approbation dans le système Expense2ffice est désactivée (cette option peut être utile suivant votre organisme pour avoir accès à l&apos;ensemble du système sans devoir suivre le schéma de délégations).
        /// </summary>
        public static string USER_APPROVAL_EXEMPTED_ON_HELP {
            get {
                return ResourceManager.GetString("USER_APPROVAL_EXEMPTED_ON_HELP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Authentification Intégrée.
        /// </summary>
        public static string USER_AUTH_MODE_INTEGRATED {
            get {
                return ResourceManager.GetString("USER_AUTH_MODE_INTEGRATED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Authentification par Fournisseur SSO.
        /// </summary>
        public static string USER_AUTH_MODE_SSO {
            get {
                return ResourceManager.GetString("USER_AUTH_MODE_SSO", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Vous ne pouvez pas supprimer cet utilisateur car il a été créé par une importation automatique.
        /// </summary>
        public static string USER_AUTO_IMPORT_DELETE_WARNING {
            get {
                return ResourceManager.GetString("USER_AUTO_IMPORT_DELETE_WARNING", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Votre avatar a bien été sauvegardé. Cependant il sera nécessaire d&apos;attendre plusieurs heures avant qu&apos;il soit correctement mis à jour partout.
        /// </summary>
        public static string USER_AVATAR_SAVED {
            get {
                return ResourceManager.GetString("USER_AVATAR_SAVED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Inactif.
        /// </summary>
        public static string USER_AWAITING_ACTIVATION {
            get {
                return ResourceManager.GetString("USER_AWAITING_ACTIVATION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Axe 1 par défaut.
        /// </summary>
        public static string USER_AXE_PREFILL {
            get {
                return ResourceManager.GetString("USER_AXE_PREFILL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Sélectionner automatiquement le premier axe 1 de la société et non plus uniquement les élements au niveau 1.
        /// </summary>
        public static string USER_AXE_PREFILL_HINT {
            get {
                return ResourceManager.GetString("USER_AXE_PREFILL_HINT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à NE PAS sélectionner l&apos;axe 1 en présélectionnant l&apos;axe 2.
        /// </summary>
        public static string USER_AXE_PREFILL2_HINT {
            get {
                return ResourceManager.GetString("USER_AXE_PREFILL2_HINT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à N° de compte bancaire.
        /// </summary>
        public static string USER_BANK_ACCOUNT_NUMBER {
            get {
                return ResourceManager.GetString("USER_BANK_ACCOUNT_NUMBER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Pour remplir le nom de votre banque et votre IBAN, vous pouvez utiliser les outils ci-dessous..
        /// </summary>
        public static string USER_BANK_INFO {
            get {
                return ResourceManager.GetString("USER_BANK_INFO", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à ou consulter le .
        /// </summary>
        public static string USER_BANK_INFO_2 {
            get {
                return ResourceManager.GetString("USER_BANK_INFO_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Consulter la liste des IBAN des banques françaises et monégasques.
        /// </summary>
        public static string USER_BANK_INFO_2_HINT {
            get {
                return ResourceManager.GetString("USER_BANK_INFO_2_HINT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Nom de la banque.
        /// </summary>
        public static string USER_BANK_NAME {
            get {
                return ResourceManager.GetString("USER_BANK_NAME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Code Générique du Pays.
        /// </summary>
        public static string USER_BANK_ROUTING_NUMBER {
            get {
                return ResourceManager.GetString("USER_BANK_ROUTING_NUMBER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Territoires Sepa.
        /// </summary>
        public static string USER_BANK_SEPA {
            get {
                return ResourceManager.GetString("USER_BANK_SEPA", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à BIC.
        /// </summary>
        public static string USER_BIC {
            get {
                return ResourceManager.GetString("USER_BIC", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à BIC (Bank Identifier Code) ou SWIFT (Society for Worldwide Interbank Financial Telecommunication).
        /// </summary>
        public static string USER_BIC_INFO {
            get {
                return ResourceManager.GetString("USER_BIC_INFO", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à BIC / SWIFT.
        /// </summary>
        public static string USER_BIC_SWIFT {
            get {
                return ResourceManager.GetString("USER_BIC_SWIFT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Voit ses véhicules créés depuis l&apos;application ou l&apos;API ?.
        /// </summary>
        public static string USER_CAN_CREATE_VEHICLE {
            get {
                return ResourceManager.GetString("USER_CAN_CREATE_VEHICLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Peut voir et modifier les véhicules listés.
        /// </summary>
        public static string USER_CAN_CREATE_VEHICLE_V2 {
            get {
                return ResourceManager.GetString("USER_CAN_CREATE_VEHICLE_V2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Tous les véhicules.
        /// </summary>
        public static string USER_CAN_CREATE_VEHICLE_V2_ALL {
            get {
                return ResourceManager.GetString("USER_CAN_CREATE_VEHICLE_V2_ALL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Permet de définir quels véhicules l&apos;utilisateur pourra voir et modifier dans l&apos;application et via l&apos;API.
        /// </summary>
        public static string USER_CAN_CREATE_VEHICLE_V2_HINT {
            get {
                return ResourceManager.GetString("USER_CAN_CREATE_VEHICLE_V2_HINT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Aucun.
        /// </summary>
        public static string USER_CAN_CREATE_VEHICLE_V2_NO {
            get {
                return ResourceManager.GetString("USER_CAN_CREATE_VEHICLE_V2_NO", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Véhicules de Entreprise uniquement.
        /// </summary>
        public static string USER_CAN_CREATE_VEHICLE_V2_ONLYCOMPANY {
            get {
                return ResourceManager.GetString("USER_CAN_CREATE_VEHICLE_V2_ONLYCOMPANY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Véhicules de Collaborateur uniquement.
        /// </summary>
        public static string USER_CAN_CREATE_VEHICLE_V2_ONLYPERSONAL {
            get {
                return ResourceManager.GetString("USER_CAN_CREATE_VEHICLE_V2_ONLYPERSONAL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Peut initier l&apos;analytique ?.
        /// </summary>
        public static string USER_CAN_DEFINE_HIS_ANALYTICS {
            get {
                return ResourceManager.GetString("USER_CAN_DEFINE_HIS_ANALYTICS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Non.
        /// </summary>
        public static string USER_CAN_DEFINE_HIS_ANALYTICS_NO {
            get {
                return ResourceManager.GetString("USER_CAN_DEFINE_HIS_ANALYTICS_NO", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Oui sauf Centre de cout.
        /// </summary>
        public static string USER_CAN_DEFINE_HIS_ANALYTICS_YES_EXCEPT_COST_CENTER {
            get {
                return ResourceManager.GetString("USER_CAN_DEFINE_HIS_ANALYTICS_YES_EXCEPT_COST_CENTER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Oui pour tout.
        /// </summary>
        public static string USER_CAN_DEFINE_HIS_ANALYTICS_YES_FOR_ALL {
            get {
                return ResourceManager.GetString("USER_CAN_DEFINE_HIS_ANALYTICS_YES_FOR_ALL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Changer d&apos;entité.
        /// </summary>
        public static string USER_CHANGE_COMPANY {
            get {
                return ResourceManager.GetString("USER_CHANGE_COMPANY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Changement d&apos;entité déjà planifié pour cet utilisateur.
        /// </summary>
        public static string USER_CHANGE_COMPANY_ALREADY_SCHEDULED {
            get {
                return ResourceManager.GetString("USER_CHANGE_COMPANY_ALREADY_SCHEDULED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Changer d&apos;entité.
        /// </summary>
        public static string USER_CHANGE_COMPANY_HINT {
            get {
                return ResourceManager.GetString("USER_CHANGE_COMPANY_HINT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Changement immédiat.
        /// </summary>
        public static string USER_CHANGE_COMPANY_IMMEDIATE_CHANGE {
            get {
                return ResourceManager.GetString("USER_CHANGE_COMPANY_IMMEDIATE_CHANGE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Dès que possible.
        /// </summary>
        public static string USER_CHANGE_COMPANY_IMMEDIATE_CHANGE_HINT {
            get {
                return ResourceManager.GetString("USER_CHANGE_COMPANY_IMMEDIATE_CHANGE_HINT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Changer l&apos;entité du compte.
        /// </summary>
        public static string USER_CHANGE_COMPANY_MODAL_TITLE {
            get {
                return ResourceManager.GetString("USER_CHANGE_COMPANY_MODAL_TITLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Nouvelle entité.
        /// </summary>
        public static string USER_CHANGE_COMPANY_NEW_COMPANY {
            get {
                return ResourceManager.GetString("USER_CHANGE_COMPANY_NEW_COMPANY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Nouvelle entité parente.
        /// </summary>
        public static string USER_CHANGE_COMPANY_NEW_PARENT_ENTITY {
            get {
                return ResourceManager.GetString("USER_CHANGE_COMPANY_NEW_PARENT_ENTITY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Date de blocage des rapports dans la nouvelle entité.
        /// </summary>
        public static string USER_CHANGE_COMPANY_NEW_REPORT_BLOCKING_DATE {
            get {
                return ResourceManager.GetString("USER_CHANGE_COMPANY_NEW_REPORT_BLOCKING_DATE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Cette date correspond à la date limite à laquelle les Rapports peuvent être soumis (après cette date vous être bloqué en mode Brouillon).
        /// </summary>
        public static string USER_CHANGE_COMPANY_NEW_REPORT_BLOCKING_DATE_TIPS {
            get {
                return ResourceManager.GetString("USER_CHANGE_COMPANY_NEW_REPORT_BLOCKING_DATE_TIPS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Planifier un changement.
        /// </summary>
        public static string USER_CHANGE_COMPANY_PLANNED_CHANGE {
            get {
                return ResourceManager.GetString("USER_CHANGE_COMPANY_PLANNED_CHANGE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Date planifiée.
        /// </summary>
        public static string USER_CHANGE_COMPANY_PLANNED_DATE {
            get {
                return ResourceManager.GetString("USER_CHANGE_COMPANY_PLANNED_DATE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Le changement d&apos;entité sera automatiquement effectué à partir de cette date.
        /// </summary>
        public static string USER_CHANGE_COMPANY_PLANNED_DATE_TIPS_1 {
            get {
                return ResourceManager.GetString("USER_CHANGE_COMPANY_PLANNED_DATE_TIPS_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Pendant toute cette période, l&apos;ancienne et la nouvelle entité auront accès aux rapports de l&apos;utilisateur.
        /// </summary>
        public static string USER_CHANGE_COMPANY_PLANNED_DATE_TIPS_2 {
            get {
                return ResourceManager.GetString("USER_CHANGE_COMPANY_PLANNED_DATE_TIPS_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à L&apos;utilisateur devra obligatoirement clôturer ses rapports non soumis avant le changement.
        /// </summary>
        public static string USER_CHANGE_COMPANY_PLANNED_DATE_TIPS_3 {
            get {
                return ResourceManager.GetString("USER_CHANGE_COMPANY_PLANNED_DATE_TIPS_3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Quand appliquer le changement ?.
        /// </summary>
        public static string USER_CHANGE_COMPANY_WHEN_TO_APPLY {
            get {
                return ResourceManager.GetString("USER_CHANGE_COMPANY_WHEN_TO_APPLY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Changer de profil.
        /// </summary>
        public static string USER_CHANGE_PROFIL_HINT {
            get {
                return ResourceManager.GetString("USER_CHANGE_PROFIL_HINT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Changer le profil du compte.
        /// </summary>
        public static string USER_CHANGE_PROFILE {
            get {
                return ResourceManager.GetString("USER_CHANGE_PROFILE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Changement de profil déjà planifié pour cet utilisateur.
        /// </summary>
        public static string USER_CHANGE_PROFILE_ALREADY_SCHEDULED {
            get {
                return ResourceManager.GetString("USER_CHANGE_PROFILE_ALREADY_SCHEDULED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Changer le profil du compte.
        /// </summary>
        public static string USER_CHANGE_PROFILE_MODAL_TITLE {
            get {
                return ResourceManager.GetString("USER_CHANGE_PROFILE_MODAL_TITLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Nouveau profil.
        /// </summary>
        public static string USER_CHANGE_PROFILE_NEW_PROFILE {
            get {
                return ResourceManager.GetString("USER_CHANGE_PROFILE_NEW_PROFILE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Cette date correspond à la date limite à laquelle les Rapports peuvent être soumis (après cette date votre compte sera en mode Lecture seule).
        /// </summary>
        public static string USER_CHANGE_PROFILE_NEW_REPORT_BLOCKING_DATE_TIPS {
            get {
                return ResourceManager.GetString("USER_CHANGE_PROFILE_NEW_REPORT_BLOCKING_DATE_TIPS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Date planifiée.
        /// </summary>
        public static string USER_CHANGE_PROFILE_PLANNED_DATE {
            get {
                return ResourceManager.GetString("USER_CHANGE_PROFILE_PLANNED_DATE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Le changement de profil sera automatiquement effectué à partir de cette date.
        /// </summary>
        public static string USER_CHANGE_PROFILE_PLANNED_DATE_TIPS_1 {
            get {
                return ResourceManager.GetString("USER_CHANGE_PROFILE_PLANNED_DATE_TIPS_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Pendant toute cette période, l&apos;ancien et le nouveau profil auront accès aux données de l&apos;utilisateur.
        /// </summary>
        public static string USER_CHANGE_PROFILE_PLANNED_DATE_TIPS_2 {
            get {
                return ResourceManager.GetString("USER_CHANGE_PROFILE_PLANNED_DATE_TIPS_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à L&apos;utilisateur devra obligatoirement soumettre ses rapports modifiables avant le changement.
        /// </summary>
        public static string USER_CHANGE_PROFILE_PLANNED_DATE_TIPS_3 {
            get {
                return ResourceManager.GetString("USER_CHANGE_PROFILE_PLANNED_DATE_TIPS_3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Centre de cout.
        /// </summary>
        public static string USER_COMPANY_CC {
            get {
                return ResourceManager.GetString("USER_COMPANY_CC", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Informations sur l&apos;entreprise :.
        /// </summary>
        public static string USER_COMPANY_INFO {
            get {
                return ResourceManager.GetString("USER_COMPANY_INFO", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Informations complémentaires.
        /// </summary>
        public static string USER_COMPLEMENT_INFO {
            get {
                return ResourceManager.GetString("USER_COMPLEMENT_INFO", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Axe 1.
        /// </summary>
        public static string USER_COST_CENTER {
            get {
                return ResourceManager.GetString("USER_COST_CENTER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Axe 1 de l&apos;utilisateur.
        /// </summary>
        public static string USER_COST_CENTER_HINT {
            get {
                return ResourceManager.GetString("USER_COST_CENTER_HINT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Compte Comptable de non remboursement de cartes.
        /// </summary>
        public static string USER_CP_ACCOUNT_NON_REIMBURSABLE {
            get {
                return ResourceManager.GetString("USER_CP_ACCOUNT_NON_REIMBURSABLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Créé le.
        /// </summary>
        public static string USER_CREATED {
            get {
                return ResourceManager.GetString("USER_CREATED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Devise.
        /// </summary>
        public static string USER_CURRENCY {
            get {
                return ResourceManager.GetString("USER_CURRENCY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Montant avant symbole de la devise.
        /// </summary>
        public static string USER_CURRENCY_BEFORE_AMOUNT {
            get {
                return ResourceManager.GetString("USER_CURRENCY_BEFORE_AMOUNT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Données.
        /// </summary>
        public static string USER_DATA {
            get {
                return ResourceManager.GetString("USER_DATA", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Format de date.
        /// </summary>
        public static string USER_DATE_FORMAT {
            get {
                return ResourceManager.GetString("USER_DATE_FORMAT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Format de date utilisé dans l&apos;application.
        /// </summary>
        public static string USER_DATE_FORMAT_HINT {
            get {
                return ResourceManager.GetString("USER_DATE_FORMAT_HINT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Jour OFF.
        /// </summary>
        public static string USER_DAY_OFF {
            get {
                return ResourceManager.GetString("USER_DAY_OFF", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Un fichier pour l&apos;importation de masse des jours OFF est disponible dans le module Collaborateurs..
        /// </summary>
        public static string USER_DAYOFF_MASS_IMPORT_FILE_FOUND {
            get {
                return ResourceManager.GetString("USER_DAYOFF_MASS_IMPORT_FILE_FOUND", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Derniers éléments comptable utilisés (selon le type de pièce).
        /// </summary>
        public static string USER_DEFAULT_LAST_USED {
            get {
                return ResourceManager.GetString("USER_DEFAULT_LAST_USED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Derniers éléments comptable utilisés (Notes de frais et Factures).
        /// </summary>
        public static string USER_DEFAULT_LAST_USED_EXPENSE_AND_SUPPLIER_INVOICES {
            get {
                return ResourceManager.GetString("USER_DEFAULT_LAST_USED_EXPENSE_AND_SUPPLIER_INVOICES", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Derniers choix de comptes comptables (Factures).
        /// </summary>
        public static string USER_DEFAULT_LAST_USED_SUPPLIER_INVOICES {
            get {
                return ResourceManager.GetString("USER_DEFAULT_LAST_USED_SUPPLIER_INVOICES", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Aucun.
        /// </summary>
        public static string USER_DEFAULT_NONE {
            get {
                return ResourceManager.GetString("USER_DEFAULT_NONE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Dernier moyen de paiement utilisé.
        /// </summary>
        public static string USER_DEFAULT_PAYEMENT_METHOD_LAST_USED {
            get {
                return ResourceManager.GetString("USER_DEFAULT_PAYEMENT_METHOD_LAST_USED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Un moyen de paiement par défaut doit être défini avant d&apos;en choisir un autre.
        /// </summary>
        public static string USER_DEFAULT_PAYMENT_METHOD {
            get {
                return ResourceManager.GetString("USER_DEFAULT_PAYMENT_METHOD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Format compressé des pièces.
        /// </summary>
        public static string USER_DEFAULT_RECEIPT_SIZE {
            get {
                return ResourceManager.GetString("USER_DEFAULT_RECEIPT_SIZE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Sélectionner si vous voulez le format des pièces proposé sur la page &quot;Vos pièces justificatives&quot;..
        /// </summary>
        public static string USER_DEFAULT_RECEIPT_SIZE_HELP {
            get {
                return ResourceManager.GetString("USER_DEFAULT_RECEIPT_SIZE_HELP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Type par défaut.
        /// </summary>
        public static string USER_DEFAULT_REPORT_TYPE {
            get {
                return ResourceManager.GetString("USER_DEFAULT_REPORT_TYPE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Ne pas pré-sélectionner un type de rapport par défaut.
        /// </summary>
        public static string USER_DEFAULT_REPORT_TYPE_NONE {
            get {
                return ResourceManager.GetString("USER_DEFAULT_REPORT_TYPE_NONE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Type sélectionné par défaut lorsque l&apos;utilisateur clique sur le bouton &quot;Nouveau rapport&quot;..
        /// </summary>
        public static string USER_DEFAULT_REPORT_TYPE_V2 {
            get {
                return ResourceManager.GetString("USER_DEFAULT_REPORT_TYPE_V2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Véhicule par défaut.
        /// </summary>
        public static string USER_DEFAULT_VEHICLE {
            get {
                return ResourceManager.GetString("USER_DEFAULT_VEHICLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Voulez vous supprimer {0} ?.
        /// </summary>
        public static string USER_DELETE_CONFIRMATION_ELEMENT {
            get {
                return ResourceManager.GetString("USER_DELETE_CONFIRMATION_ELEMENT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Voulez vous supprimer le rapport {0} ?.
        /// </summary>
        public static string USER_DELETE_CONFIRMATION_EXPENSE_REPORT {
            get {
                return ResourceManager.GetString("USER_DELETE_CONFIRMATION_EXPENSE_REPORT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à {0} {1} va être supprimé. Continuer ?.
        /// </summary>
        public static string USER_DELETE_CONFIRMATION_MESSAGE {
            get {
                return ResourceManager.GetString("USER_DELETE_CONFIRMATION_MESSAGE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Voulez-vous vraiment supprimer &quot;{1}&quot;?.
        /// </summary>
        public static string USER_DELETE_CONFIRMATION_MESSAGE_V2 {
            get {
                return ResourceManager.GetString("USER_DELETE_CONFIRMATION_MESSAGE_V2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Pour des raisons d&apos;intégrité de vos données, certains éléments dans Expense2ffice ne peuvent pas être supprimés..
        /// </summary>
        public static string USER_DELETE_MESSAGE {
            get {
                return ResourceManager.GetString("USER_DELETE_MESSAGE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Unité de distance.
        /// </summary>
        public static string USER_DISTANCE_UNIT {
            get {
                return ResourceManager.GetString("USER_DISTANCE_UNIT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Liaison des notifications courriel avec un identifiant spécifique (si nécessaire).
        /// </summary>
        public static string USER_EMAIL_SETTINGS {
            get {
                return ResourceManager.GetString("USER_EMAIL_SETTINGS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Matricule.
        /// </summary>
        public static string USER_EMPLOYEE_NUMBER {
            get {
                return ResourceManager.GetString("USER_EMPLOYEE_NUMBER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Exporter.
        /// </summary>
        public static string USER_EXPORT {
            get {
                return ResourceManager.GetString("USER_EXPORT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Export en erreur vérifiez qu&apos;aucun utilisateur n&apos;a de  filtre..
        /// </summary>
        public static string USER_EXPORT_ERROR {
            get {
                return ResourceManager.GetString("USER_EXPORT_ERROR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Excel.
        /// </summary>
        public static string USER_EXPORT_EXCEL {
            get {
                return ResourceManager.GetString("USER_EXPORT_EXCEL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Modèle Excel pour l&apos;import de jour de congés.
        /// </summary>
        public static string USER_EXPORT_EXCEL_MASS_IMPORT_MODEL {
            get {
                return ResourceManager.GetString("USER_EXPORT_EXCEL_MASS_IMPORT_MODEL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Export en cours de traitement.
        /// </summary>
        public static string USER_EXPORT_LOADING {
            get {
                return ResourceManager.GetString("USER_EXPORT_LOADING", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à PDF.
        /// </summary>
        public static string USER_EXPORT_PDF {
            get {
                return ResourceManager.GetString("USER_EXPORT_PDF", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Prénom.
        /// </summary>
        public static string USER_FIRSTNAME {
            get {
                return ResourceManager.GetString("USER_FIRSTNAME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Informations générales.
        /// </summary>
        public static string USER_GENERAL_INFO {
            get {
                return ResourceManager.GetString("USER_GENERAL_INFO", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Envoyer un email avec un nouveau mot de passe.
        /// </summary>
        public static string USER_GENERATE_MAIL {
            get {
                return ResourceManager.GetString("USER_GENERATE_MAIL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Pour envoyer un nouveau mot de passe à l&apos;utilisateur, vous devez au préalable entrer un prénom et un nom..
        /// </summary>
        public static string USER_GENERATE_MAIL_NEED_NAMES {
            get {
                return ResourceManager.GetString("USER_GENERATE_MAIL_NEED_NAMES", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Un nouveau mot de passe vient d&apos;être sollicité (IP ({1})). L&apos;ancien mot de passe n&apos;est donc plus valide..
        /// </summary>
        public static string USER_GENERATE_MAIL_NEW_PASSWORD_REQUESTED {
            get {
                return ResourceManager.GetString("USER_GENERATE_MAIL_NEW_PASSWORD_REQUESTED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Paiements reçus.
        /// </summary>
        public static string USER_GOT_PRO_PAYMENT {
            get {
                return ResourceManager.GetString("USER_GOT_PRO_PAYMENT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Collaborateur indépendant.
        /// </summary>
        public static string USER_HAS_NO_COMPANY {
            get {
                return ResourceManager.GetString("USER_HAS_NO_COMPANY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Hiérarchie.
        /// </summary>
        public static string USER_HIERARCHY {
            get {
                return ResourceManager.GetString("USER_HIERARCHY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Ces informations sont obligatoires lorsque les notes de frais de l&apos;utilisateur ont à être approuvées ou validées..
        /// </summary>
        public static string USER_HIERARCHY_INFO {
            get {
                return ResourceManager.GetString("USER_HIERARCHY_INFO", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Distance aller retour domicile-travail.
        /// </summary>
        public static string USER_HOME_WORK_DISTANCE {
            get {
                return ResourceManager.GetString("USER_HOME_WORK_DISTANCE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à IBAN.
        /// </summary>
        public static string USER_IBAN {
            get {
                return ResourceManager.GetString("USER_IBAN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Identifiant de compte bancaire international mondial (sept zones : code pays ISO 3166, 2 chiffres de contrôle, code banque, code guichet, n° de compte, 2 chiffres de contrôle).
        /// </summary>
        public static string USER_IBAN_INFO {
            get {
                return ResourceManager.GetString("USER_IBAN_INFO", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Les informations bancaires sont invalides (nécessaires sur la dernière facture).
        /// </summary>
        public static string USER_INVALID_BANKINFO {
            get {
                return ResourceManager.GetString("USER_INVALID_BANKINFO", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Invitation à rejoindre Expense2ffice envoyé à {0}.
        /// </summary>
        public static string USER_INVITATION_SENT {
            get {
                return ResourceManager.GetString("USER_INVITATION_SENT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Emploi.
        /// </summary>
        public static string USER_JOB {
            get {
                return ResourceManager.GetString("USER_JOB", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Nom.
        /// </summary>
        public static string USER_LASTNAME {
            get {
                return ResourceManager.GetString("USER_LASTNAME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Email.
        /// </summary>
        public static string USER_MAIL {
            get {
                return ResourceManager.GetString("USER_MAIL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Un ou des administrateurs ont besoin de leur N° de compte ODM pour validation (avant {0}) des notes de frais soumises par {1}.
        /// </summary>
        public static string USER_MAIL_ACCOUNT_ODM_NEEDED {
            get {
                return ResourceManager.GetString("USER_MAIL_ACCOUNT_ODM_NEEDED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Un ou des administrateurs ont besoin de renseigner les éléments compétements pour la notes de frais soumise par {0} (avant {1}).
        /// </summary>
        public static string USER_MAIL_ACCOUNTING_ELEMENT_NEEDED {
            get {
                return ResourceManager.GetString("USER_MAIL_ACCOUNTING_ELEMENT_NEEDED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Un ou des administrateurs doivent passer les notes de frais suivantes en comptabilité (avant {0}) : {1}.
        /// </summary>
        public static string USER_MAIL_ACCOUNTING_NEEDED {
            get {
                return ResourceManager.GetString("USER_MAIL_ACCOUNTING_NEEDED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Une action a eu lieu sur votre carte American Express gérée via Expense2ffice : («{0}»).
        /// </summary>
        public static string USER_MAIL_ACTION_ON_OBSARIO_CARD {
            get {
                return ResourceManager.GetString("USER_MAIL_ACTION_ON_OBSARIO_CARD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à {0} a créé une demande d&apos;avance, qui doit être validée.
        /// </summary>
        public static string USER_MAIL_ADVANCE_PAYMENT_REQUEST_CREATED {
            get {
                return ResourceManager.GetString("USER_MAIL_ADVANCE_PAYMENT_REQUEST_CREATED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Un ou des responsables ont besoin de renseigner les éléments compétements pour la note de frais soumise par {0} (avant {1}).
        /// </summary>
        public static string USER_MAIL_APPROVAL_ELEMENT_NEEDED {
            get {
                return ResourceManager.GetString("USER_MAIL_APPROVAL_ELEMENT_NEEDED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Un ou des responsables doivent approuver les notes de frais suivantes (avant {0}) : {1}.
        /// </summary>
        public static string USER_MAIL_APPROVAL_NEEDED {
            get {
                return ResourceManager.GetString("USER_MAIL_APPROVAL_NEEDED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Un ou des responsables ont besoin de leur N° de compte ODM pour approbation (avant {0}) des notes de frais soumises par {1}.
        /// </summary>
        public static string USER_MAIL_APPROVAL_ODM_NEEDED {
            get {
                return ResourceManager.GetString("USER_MAIL_APPROVAL_ODM_NEEDED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Vos notes de frais viennent d&apos;être approuvées ({0}).
        /// </summary>
        public static string USER_MAIL_APPROVED {
            get {
                return ResourceManager.GetString("USER_MAIL_APPROVED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Le solde de votre compte court terme est &quot;{1}&quot;.
        /// </summary>
        public static string USER_MAIL_BALANCE_ACCOUNT_UPDATE {
            get {
                return ResourceManager.GetString("USER_MAIL_BALANCE_ACCOUNT_UPDATE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Changer de courriel.
        /// </summary>
        public static string USER_MAIL_CHANGE {
            get {
                return ResourceManager.GetString("USER_MAIL_CHANGE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Nous vous avons envoyé un email à votre nouvelle adresse afin de vous demander confirmation..
        /// </summary>
        public static string USER_MAIL_CHANGE_MESSAGE {
            get {
                return ResourceManager.GetString("USER_MAIL_CHANGE_MESSAGE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Votre session a expiré, merci de procéder à nouveau à l&apos;authentification.
        /// </summary>
        public static string USER_MAIL_DISABLED_SSO {
            get {
                return ResourceManager.GetString("USER_MAIL_DISABLED_SSO", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Au moins une de vos notes de frais passe en &quot;Payé&quot; ({0}).
        /// </summary>
        public static string USER_MAIL_ELEMENT_PAYED {
            get {
                return ResourceManager.GetString("USER_MAIL_ELEMENT_PAYED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Modification sur une note de frais.
        /// </summary>
        public static string USER_MAIL_EXPENSE_MODIFIED {
            get {
                return ResourceManager.GetString("USER_MAIL_EXPENSE_MODIFIED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Le propriétaire de la note de frais a répondu dans le chat.
        /// </summary>
        public static string USER_MAIL_EXPENSE_OWNER_ANSWERS_CONVERSATION {
            get {
                return ResourceManager.GetString("USER_MAIL_EXPENSE_OWNER_ANSWERS_CONVERSATION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Un collaborateur utilise votre adresse dans son compte Expense2ffice (voir dans son gestionnaire de comptes).
        /// </summary>
        public static string USER_MAIL_IN_OTHER_ACCOUNT {
            get {
                return ResourceManager.GetString("USER_MAIL_IN_OTHER_ACCOUNT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Un ou des administrateurs doivent passer les factures suivantes en comptabilité (avant {0}) : {1}.
        /// </summary>
        public static string USER_MAIL_INVOICE_ACCOUNTING_NEEDED {
            get {
                return ResourceManager.GetString("USER_MAIL_INVOICE_ACCOUNTING_NEEDED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Un ou des responsables doivent approuver les factures suivantes (avant {0}) : {1}.
        /// </summary>
        public static string USER_MAIL_INVOICE_APPROVAL_NEEDED {
            get {
                return ResourceManager.GetString("USER_MAIL_INVOICE_APPROVAL_NEEDED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Une ou des factures vous concernant viennent d&apos;être mises en litige ({0}).
        /// </summary>
        public static string USER_MAIL_INVOICE_PUT_IN_DISPUTE {
            get {
                return ResourceManager.GetString("USER_MAIL_INVOICE_PUT_IN_DISPUTE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Vos factures viennent d&apos;être mises en premier refus ({0}).
        /// </summary>
        public static string USER_MAIL_INVOICE_REFUSED {
            get {
                return ResourceManager.GetString("USER_MAIL_INVOICE_REFUSED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Une ou des factures vous concernant arrivent bientôt à échéance ({0}).
        /// </summary>
        public static string USER_MAIL_INVOICE_SOON_DUE {
            get {
                return ResourceManager.GetString("USER_MAIL_INVOICE_SOON_DUE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Votre demande de carte a bien été traitée par nos services.
        /// </summary>
        public static string USER_MAIL_OBSARIO_CARD_REQUEST_IS_TREATED {
            get {
                return ResourceManager.GetString("USER_MAIL_OBSARIO_CARD_REQUEST_IS_TREATED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Une action a eu lieu sur votre carte American Express gérée via Expense2ffice.
        /// </summary>
        public static string USER_MAIL_OBSARIO_CARD_UPDATE {
            get {
                return ResourceManager.GetString("USER_MAIL_OBSARIO_CARD_UPDATE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Il existe déjà un autre utilisateur ayant cette adresse.
        /// </summary>
        public static string USER_MAIL_NOT_UNIQUE {
            get {
                return ResourceManager.GetString("USER_MAIL_NOT_UNIQUE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Il existe déjà un autre utilisateur ayant cette adresse.
        /// </summary>
        public static string USER_MAIL_NOT_UNIQUE_BUSINESS {
            get {
                return ResourceManager.GetString("USER_MAIL_NOT_UNIQUE_BUSINESS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Au moins une de vos notes de frais est payée ({0}).
        /// </summary>
        public static string USER_MAIL_PAYED {
            get {
                return ResourceManager.GetString("USER_MAIL_PAYED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Au moins une de vos notes de frais vient d&apos;être rejetée ({0}).
        /// </summary>
        public static string USER_MAIL_REJECTED {
            get {
                return ResourceManager.GetString("USER_MAIL_REJECTED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Au moins une de vos notes de frais vient d&apos;être soumise ({0}).
        /// </summary>
        public static string USER_MAIL_SUBMIT {
            get {
                return ResourceManager.GetString("USER_MAIL_SUBMIT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Une de vos notes de frais en cours de validation vient d&apos;être modifiée par un émetteur (avant {0}) : {1}.
        /// </summary>
        public static string USER_MAIL_TO_BE_APPROVED_INVOICE_MODIFIED {
            get {
                return ResourceManager.GetString("USER_MAIL_TO_BE_APPROVED_INVOICE_MODIFIED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à  (cliquez sur le lien ci-dessus pour visualiser votre véhicule.).
        /// </summary>
        public static string USER_MAIL_VEHICLE_APPROVAL_HELP {
            get {
                return ResourceManager.GetString("USER_MAIL_VEHICLE_APPROVAL_HELP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Un de vos véhicules vient d&apos;être modifié et a besoin d&apos;une approbation de votre responsable {0}.
        /// </summary>
        public static string USER_MAIL_VEHICLE_APPROVAL_NEEDED {
            get {
                return ResourceManager.GetString("USER_MAIL_VEHICLE_APPROVAL_NEEDED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Un ou des administrateurs ont besoin de renseigner les éléments compétements pour la notes de frais soumise par {0} (avant {1}).
        /// </summary>
        public static string USER_MAIL_VERIFY_ELEMENT_NEEDED {
            get {
                return ResourceManager.GetString("USER_MAIL_VERIFY_ELEMENT_NEEDED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Un ou des administrateurs doivent approuver les notes de frais suivantes (avant {0}) : {1}.
        /// </summary>
        public static string USER_MAIL_VERIFY_NEEDED {
            get {
                return ResourceManager.GetString("USER_MAIL_VERIFY_NEEDED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Un ou des administrateurs ont besoin de leur N° de compte ODM pour validation (avant {0}) des notes de frais soumises par {1}.
        /// </summary>
        public static string USER_MAIL_VERIFY_ODM_NEEDED {
            get {
                return ResourceManager.GetString("USER_MAIL_VERIFY_ODM_NEEDED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Responsable.
        /// </summary>
        public static string USER_MANAGER {
            get {
                return ResourceManager.GetString("USER_MANAGER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Import de masse.
        /// </summary>
        public static string USER_MASS_IMPORT {
            get {
                return ResourceManager.GetString("USER_MASS_IMPORT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Un nouveau fichier vient d&apos;être créé pour préparer l&apos;importation de masse.
        /// </summary>
        public static string USER_MASS_IMPORT_FILE_CREATED {
            get {
                return ResourceManager.GetString("USER_MASS_IMPORT_FILE_CREATED", resourceCulture);
            }
        }
    }
}
