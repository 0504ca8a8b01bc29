namespace obsario.Resources {
    
    
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    public partial class obsarioApp {
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Le logo a des dimensions trop grandes, il devrait être au moins de 130x40px. Voulez-vous quand même le télécharger?.
        /// </summary>
        public static string SUPPLIER_CUSTOM_LOGO_NOT_VALID_DESCRIPTION {
            get {
                return ResourceManager.GetString("SUPPLIER_CUSTOM_LOGO_NOT_VALID_DESCRIPTION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Valideur par défaut.
        /// </summary>
        public static string SUPPLIER_DEFAULT_APPROVER {
            get {
                return ResourceManager.GetString("SUPPLIER_DEFAULT_APPROVER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Saisissez un email pour définir un validateur par défaut pour ce fournisseur.
        /// </summary>
        public static string SUPPLIER_DEFAULT_APPROVER_HELP {
            get {
                return ResourceManager.GetString("SUPPLIER_DEFAULT_APPROVER_HELP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Compte général par défaut.
        /// </summary>
        public static string SUPPLIER_DEFAULT_CHARGE_ACCOUNT {
            get {
                return ResourceManager.GetString("SUPPLIER_DEFAULT_CHARGE_ACCOUNT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Sélectionnez un compte de charges par défaut à utiliser pour les factures reçues..
        /// </summary>
        public static string SUPPLIER_DEFAULT_CHARGE_ACCOUNT_HELP {
            get {
                return ResourceManager.GetString("SUPPLIER_DEFAULT_CHARGE_ACCOUNT_HELP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Dernier compte général utilisé.
        /// </summary>
        public static string SUPPLIER_DEFAULT_CHARGE_ACCOUNT_LAST_USED {
            get {
                return ResourceManager.GetString("SUPPLIER_DEFAULT_CHARGE_ACCOUNT_LAST_USED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Aucun compte général par défaut.
        /// </summary>
        public static string SUPPLIER_DEFAULT_CHARGE_ACCOUNT_NONE {
            get {
                return ResourceManager.GetString("SUPPLIER_DEFAULT_CHARGE_ACCOUNT_NONE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Compte général.
        /// </summary>
        public static string SUPPLIER_DEFAULT_CHARGE_SPECIFIC {
            get {
                return ResourceManager.GetString("SUPPLIER_DEFAULT_CHARGE_SPECIFIC", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Voulez-vous vraiment supprimer le fournisseur &apos;{0}&apos;?.
        /// </summary>
        public static string SUPPLIER_DELETE_MESSAGE {
            get {
                return ResourceManager.GetString("SUPPLIER_DELETE_MESSAGE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Document fournisseur.
        /// </summary>
        public static string SUPPLIER_DOCUMENT {
            get {
                return ResourceManager.GetString("SUPPLIER_DOCUMENT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à RIB/IBAN.
        /// </summary>
        public static string SUPPLIER_DOCUMENT_TYPE_BANK_DETAILS {
            get {
                return ResourceManager.GetString("SUPPLIER_DOCUMENT_TYPE_BANK_DETAILS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Certification / attestation de conformité.
        /// </summary>
        public static string SUPPLIER_DOCUMENT_TYPE_CERTIFICATION_AND_CONFORMITY {
            get {
                return ResourceManager.GetString("SUPPLIER_DOCUMENT_TYPE_CERTIFICATION_AND_CONFORMITY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Contrat.
        /// </summary>
        public static string SUPPLIER_DOCUMENT_TYPE_CONTRACT {
            get {
                return ResourceManager.GetString("SUPPLIER_DOCUMENT_TYPE_CONTRACT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Extrait Kbis.
        /// </summary>
        public static string SUPPLIER_DOCUMENT_TYPE_KBIS_EXTRACT {
            get {
                return ResourceManager.GetString("SUPPLIER_DOCUMENT_TYPE_KBIS_EXTRACT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Autre.
        /// </summary>
        public static string SUPPLIER_DOCUMENT_TYPE_OTHER {
            get {
                return ResourceManager.GetString("SUPPLIER_DOCUMENT_TYPE_OTHER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à L\u0027identifiant de ce fournisseur est déjà utilisé par un autre fournisseur..
        /// </summary>
        public static string SUPPLIER_ERROR_TAX_ID_NOT_UNIQUE {
            get {
                return ResourceManager.GetString("SUPPLIER_ERROR_TAX_ID_NOT_UNIQUE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à  Fichier.
        /// </summary>
        public static string SUPPLIER_FILE {
            get {
                return ResourceManager.GetString("SUPPLIER_FILE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Code compte général.
        /// </summary>
        public static string SUPPLIER_GENERAL_ACCOUNT {
            get {
                return ResourceManager.GetString("SUPPLIER_GENERAL_ACCOUNT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Code compte général.
        /// </summary>
        public static string SUPPLIER_GENERAL_ACCOUNTS {
            get {
                return ResourceManager.GetString("SUPPLIER_GENERAL_ACCOUNTS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Veuillez renseigner l&apos;identification fiscale du fournisseur..
        /// </summary>
        public static string SUPPLIER_GENERAL_ACCOUNTS_HINT {
            get {
                return ResourceManager.GetString("SUPPLIER_GENERAL_ACCOUNTS_HINT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à L&apos;IBAN &apos;{0}&apos; est déjà utilisé dans le fournisseur &apos;{1}&apos;. En cas de changement de RIB, vous pouvez ajouter un nouvel IBAN &amp; BIC dans le paiement en cours, mais cela ne mettra pas à jour le RIB dans la fiche fournisseur..
        /// </summary>
        public static string SUPPLIER_IBAN_ALREADY_USED {
            get {
                return ResourceManager.GetString("SUPPLIER_IBAN_ALREADY_USED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Code bancaire, généralement composé de 27 caractères..
        /// </summary>
        public static string SUPPLIER_IBAN_HELP {
            get {
                return ResourceManager.GetString("SUPPLIER_IBAN_HELP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à IBAN non trouvé, veuillez cliquer sur le bouton &apos;BIC / Banque de l&apos;IBAN&apos; et de vérifier le code IBAN..
        /// </summary>
        public static string SUPPLIER_IBAN_NOT_FOUND {
            get {
                return ResourceManager.GetString("SUPPLIER_IBAN_NOT_FOUND", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Facture fournisseur.
        /// </summary>
        public static string SUPPLIER_INVOICE {
            get {
                return ResourceManager.GetString("SUPPLIER_INVOICE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Un paiement a déjà été enregistré pour cette facture fournisseur. Pour pouvoir modifier les imputations comptables il faut tout d&apos;abord supprimer le paiement de la facture..
        /// </summary>
        public static string SUPPLIER_INVOICE_ACC_ERROR_ALREADY_ACCOUNTED {
            get {
                return ResourceManager.GetString("SUPPLIER_INVOICE_ACC_ERROR_ALREADY_ACCOUNTED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Vous ne pouvez pas imputer la facture dans la mesure du paiement en cours. Si vous souhaitez imputer la facture, vous devrez &quot;Annuler le paiement&quot; manuellement dans les paiements fournisseurs..
        /// </summary>
        public static string SUPPLIER_INVOICE_ACC_ERROR_ALREADY_PAYED {
            get {
                return ResourceManager.GetString("SUPPLIER_INVOICE_ACC_ERROR_ALREADY_PAYED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Cette facture fournisseur est en litige, la comptabilisation n&apos;est pas autorisée.
        /// </summary>
        public static string SUPPLIER_INVOICE_ACC_ERROR_IS_IN_DISPUTE {
            get {
                return ResourceManager.GetString("SUPPLIER_INVOICE_ACC_ERROR_IS_IN_DISPUTE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Cette facture fournisseur est refusée, la comptabilisation n&apos;est pas autorisée.
        /// </summary>
        public static string SUPPLIER_INVOICE_ACC_ERROR_IS_REFUSED {
            get {
                return ResourceManager.GetString("SUPPLIER_INVOICE_ACC_ERROR_IS_REFUSED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Veuillez renseigner le compte comptable fournisseur pour pouvoir comptabiliser la facture..
        /// </summary>
        public static string SUPPLIER_INVOICE_ACC_ERROR_MISSING_SUPPLIER_AUXILIARY_ACCOUNT {
            get {
                return ResourceManager.GetString("SUPPLIER_INVOICE_ACC_ERROR_MISSING_SUPPLIER_AUXILIARY_ACCOUNT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Veuillez renseigner le compte comptable fournisseur pour pouvoir comptabiliser la facture..
        /// </summary>
        public static string SUPPLIER_INVOICE_ACC_ERROR_MISSING_SUPPLIER_AUXILIARY_ACCOUNT_V2 {
            get {
                return ResourceManager.GetString("SUPPLIER_INVOICE_ACC_ERROR_MISSING_SUPPLIER_AUXILIARY_ACCOUNT_V2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Veuillez renseigner le compte bancaire fournisseur pour pouvoir comptabiliser la facture..
        /// </summary>
        public static string SUPPLIER_INVOICE_ACC_ERROR_MISSING_SUPPLIER_BANK_INFO {
            get {
                return ResourceManager.GetString("SUPPLIER_INVOICE_ACC_ERROR_MISSING_SUPPLIER_BANK_INFO", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Veuillez renseigner les informations bancaires fournisseur pour pouvoir comptabiliser la facture..
        /// </summary>
        public static string SUPPLIER_INVOICE_ACC_ERROR_MISSING_SUPPLIER_BANK_INFO_V2 {
            get {
                return ResourceManager.GetString("SUPPLIER_INVOICE_ACC_ERROR_MISSING_SUPPLIER_BANK_INFO_V2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Veuillez renseigner le compte comptable de contrepartie fournisseur pour pouvoir comptabiliser la facture..
        /// </summary>
        public static string SUPPLIER_INVOICE_ACC_ERROR_MISSING_SUPPLIER_COUNTERPART_ACCOUNT {
            get {
                return ResourceManager.GetString("SUPPLIER_INVOICE_ACC_ERROR_MISSING_SUPPLIER_COUNTERPART_ACCOUNT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Veuillez renseigner le compte comptable de contrepartie fournisseur pour pouvoir comptabiliser la facture..
        /// </summary>
        public static string SUPPLIER_INVOICE_ACC_ERROR_MISSING_SUPPLIER_COUNTERPART_ACCOUNT_V2 {
            get {
                return ResourceManager.GetString("SUPPLIER_INVOICE_ACC_ERROR_MISSING_SUPPLIER_COUNTERPART_ACCOUNT_V2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Veuillez renseigner le compte comptable de contrepartie actif fournisseur pour pouvoir comptabiliser la facture..
        /// </summary>
        public static string SUPPLIER_INVOICE_ACC_ERROR_MISSING_SUPPLIER_COUNTERPART_ASSET_ACCOUNT {
            get {
                return ResourceManager.GetString("SUPPLIER_INVOICE_ACC_ERROR_MISSING_SUPPLIER_COUNTERPART_ASSET_ACCOUNT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Veuillez renseigner le compte comptable actif fournisseur pour pouvoir comptabiliser la facture..
        /// </summary>
        public static string SUPPLIER_INVOICE_ACC_ERROR_MISSING_SUPPLIER_SUBLEDGER_ASSET_ACCOUNT {
            get {
                return ResourceManager.GetString("SUPPLIER_INVOICE_ACC_ERROR_MISSING_SUPPLIER_SUBLEDGER_ASSET_ACCOUNT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Variable actif.
        /// </summary>
        public static string SUPPLIER_INVOICE_ACCOUNT_AXE_HIDDEN_CAN_APPLY_DEFAULT_VALUE {
            get {
                return ResourceManager.GetString("SUPPLIER_INVOICE_ACCOUNT_AXE_HIDDEN_CAN_APPLY_DEFAULT_VALUE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Décocher la case depuis la page d&apos;administration des axes comptables.
        /// </summary>
        public static string SUPPLIER_INVOICE_ACCOUNT_AXE_HIDDEN_CAN_APPLY_DEFAULT_VALUE_HINT {
            get {
                return ResourceManager.GetString("SUPPLIER_INVOICE_ACCOUNT_AXE_HIDDEN_CAN_APPLY_DEFAULT_VALUE_HINT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Masquage par défaut non activé pour cet axe.
        /// </summary>
        public static string SUPPLIER_INVOICE_ACCOUNT_AXE_HIDDEN_CAN_NOT_APPLY_DEFAULT_VALUE {
            get {
                return ResourceManager.GetString("SUPPLIER_INVOICE_ACCOUNT_AXE_HIDDEN_CAN_NOT_APPLY_DEFAULT_VALUE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Relance comptable.
        /// </summary>
        public static string SUPPLIER_INVOICE_ACCOUNTER_REMINDER {
            get {
                return ResourceManager.GetString("SUPPLIER_INVOICE_ACCOUNTER_REMINDER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Ecrire un message adressé aux comptables pour accélérer l&apos;imputation de cette facture dans la comptabilité.
        /// </summary>
        public static string SUPPLIER_INVOICE_ACCOUNTER_REMINDER_DESC {
            get {
                return ResourceManager.GetString("SUPPLIER_INVOICE_ACCOUNTER_REMINDER_DESC", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Envoyer un message au(x) comptable(s) dans le cadre de l&apos;imputation comptable de la facture.
        /// </summary>
        public static string SUPPLIER_INVOICE_ACCOUNTER_REMINDER_HINT {
            get {
                return ResourceManager.GetString("SUPPLIER_INVOICE_ACCOUNTER_REMINDER_HINT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Infos saisie de la facture.
        /// </summary>
        public static string SUPPLIER_INVOICE_AMOUNT_ENTRY_DATA {
            get {
                return ResourceManager.GetString("SUPPLIER_INVOICE_AMOUNT_ENTRY_DATA", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à TVA entité légale.
        /// </summary>
        public static string SUPPLIER_INVOICE_AMOUNT_LEGAL_ENTITY {
            get {
                return ResourceManager.GetString("SUPPLIER_INVOICE_AMOUNT_LEGAL_ENTITY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Vous pouvez ici saisir un valideur pour cette facture fournisseur. Ce valideur est indépendant du valideur de l&apos;entité..
        /// </summary>
        public static string SUPPLIER_INVOICE_APPROVE_INFO {
            get {
                return ResourceManager.GetString("SUPPLIER_INVOICE_APPROVE_INFO", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Relance du valideur.
        /// </summary>
        public static string SUPPLIER_INVOICE_APPROVER_REMINDER {
            get {
                return ResourceManager.GetString("SUPPLIER_INVOICE_APPROVER_REMINDER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Ecrire un message adressé au valideur de cette facture pour l&apos;inciter à valider la dite facture.
        /// </summary>
        public static string SUPPLIER_INVOICE_APPROVER_REMINDER_DESC {
            get {
                return ResourceManager.GetString("SUPPLIER_INVOICE_APPROVER_REMINDER_DESC", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Entités.
        /// </summary>
        public static string SUPPLIER_INVOICE_COMPANIES {
            get {
                return ResourceManager.GetString("SUPPLIER_INVOICE_COMPANIES", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Cette facture contient des éléments incomplets: le compte comptable fournisseur ne peut pas être déterminé. Veuillez utiliser un autre moyen de paiement..
        /// </summary>
        public static string SUPPLIER_INVOICE_CONTAINS_INCOMPLETE_ELEMENT {
            get {
                return ResourceManager.GetString("SUPPLIER_INVOICE_CONTAINS_INCOMPLETE_ELEMENT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Créateur.
        /// </summary>
        public static string SUPPLIER_INVOICE_CREATOR {
            get {
                return ResourceManager.GetString("SUPPLIER_INVOICE_CREATOR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Date de facturation.
        /// </summary>
        public static string SUPPLIER_INVOICE_DATE {
            get {
                return ResourceManager.GetString("SUPPLIER_INVOICE_DATE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Valider la comptabilisation.
        /// </summary>
        public static string SUPPLIER_INVOICE_DEFAULT_APPROVE {
            get {
                return ResourceManager.GetString("SUPPLIER_INVOICE_DEFAULT_APPROVE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Impossible de supprimer la facture fournisseur. Raisons possibles: la facture est déjà validée, ou elle a déjà été synchronisée en comptabilité, ou elle a déjà été payée..
        /// </summary>
        public static string SUPPLIER_INVOICE_DELETE_ERROR {
            get {
                return ResourceManager.GetString("SUPPLIER_INVOICE_DELETE_ERROR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à La facture a été supprimée avec succès..
        /// </summary>
        public static string SUPPLIER_INVOICE_DELETE_SUCCESS {
            get {
                return ResourceManager.GetString("SUPPLIER_INVOICE_DELETE_SUCCESS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Date d&apos;échéance.
        /// </summary>
        public static string SUPPLIER_INVOICE_DUE_DATE {
            get {
                return ResourceManager.GetString("SUPPLIER_INVOICE_DUE_DATE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à L&apos;IBAN &quot;{0}&quot;ne comporte pas {1} caractères, il est donc invalide. Veuillez vérifier l&apos;exactitude de votre code IBAN..
        /// </summary>
        public static string SUPPLIER_INVOICE_ERROR_IBAN_LENGTH {
            get {
                return ResourceManager.GetString("SUPPLIER_INVOICE_ERROR_IBAN_LENGTH", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à You hold a statement from your bank indicating really exists the bank account owned by &apos;{0}&apos;. This is your responsibility be aware of this risk of fraud. Do not sent the payment if you did not reach your bank..
        /// </summary>
        public static string SUPPLIER_INVOICE_FRAUD_SECURITY_POLICY {
            get {
                return ResourceManager.GetString("SUPPLIER_INVOICE_FRAUD_SECURITY_POLICY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Attention ce paiement semble être frauduleux.
        /// </summary>
        public static string SUPPLIER_INVOICE_FRAUD_SUSPICION {
            get {
                return ResourceManager.GetString("SUPPLIER_INVOICE_FRAUD_SUSPICION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à ALERT!.
        /// </summary>
        public static string SUPPLIER_INVOICE_FRAUD_SUSPICION_ALERT {
            get {
                return ResourceManager.GetString("SUPPLIER_INVOICE_FRAUD_SUSPICION_ALERT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à ALERT!. 
        /// </summary>
        public static string SUPPLIER_INVOICE_FRAUD_SUSPICION_ALERT_HTML {
            get {
                return ResourceManager.GetString("SUPPLIER_INVOICE_FRAUD_SUSPICION_ALERT_HTML", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Généré par.
        /// </summary>
        public static string SUPPLIER_INVOICE_GENERATED_BY {
            get {
                return ResourceManager.GetString("SUPPLIER_INVOICE_GENERATED_BY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à N° Facture.
        /// </summary>
        public static string SUPPLIER_INVOICE_INVOICE_NO {
            get {
                return ResourceManager.GetString("SUPPLIER_INVOICE_INVOICE_NO", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Nom de la facture.
        /// </summary>
        public static string SUPPLIER_INVOICE_NAME {
            get {
                return ResourceManager.GetString("SUPPLIER_INVOICE_NAME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Supprimer le paiement.
        /// </summary>
        public static string SUPPLIER_INVOICE_PAYMENT_DELETE {
            get {
                return ResourceManager.GetString("SUPPLIER_INVOICE_PAYMENT_DELETE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Le paiement &quot;{0}&quot; du fournisseur &quot;{1}&quot; sur la facture &quot;{2}&quot; va être supprimé. Confirmez vous cette suppression?.
        /// </summary>
        public static string SUPPLIER_INVOICE_PAYMENT_DELETE_MESSAGE_LINE1 {
            get {
                return ResourceManager.GetString("SUPPLIER_INVOICE_PAYMENT_DELETE_MESSAGE_LINE1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Le statut de la facture fournisseur sera modifié en &quot;validé&quot;..
        /// </summary>
        public static string SUPPLIER_INVOICE_PAYMENT_DELETE_MESSAGE_LINE2 {
            get {
                return ResourceManager.GetString("SUPPLIER_INVOICE_PAYMENT_DELETE_MESSAGE_LINE2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Moyen de paiement.
        /// </summary>
        public static string SUPPLIER_INVOICE_PAYMENT_METHODE {
            get {
                return ResourceManager.GetString("SUPPLIER_INVOICE_PAYMENT_METHODE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Résumé du règlement.
        /// </summary>
        public static string SUPPLIER_INVOICE_PAYMENT_SUMMARY {
            get {
                return ResourceManager.GetString("SUPPLIER_INVOICE_PAYMENT_SUMMARY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à You hold a statement from your bank indicating really exists the bank account owned by this supplier. This is your responsibility be aware of this risk of fraud. Do not sent the payment if you did not reach your bank..
        /// </summary>
        public static string SUPPLIER_INVOICE_SECURITY_POLICY_DEFAULT_TEXT {
            get {
                return ResourceManager.GetString("SUPPLIER_INVOICE_SECURITY_POLICY_DEFAULT_TEXT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à You hold a statement from your bank indicating really exists the bank account owned by &apos;{0}&apos;. This is your responsibility be aware of this risk of fraud. Do not sent the payment if you did not reach your bank..
        /// </summary>
        public static string SUPPLIER_INVOICE_SECURITY_POLICY_YOUR_COMPANY {
            get {
                return ResourceManager.GetString("SUPPLIER_INVOICE_SECURITY_POLICY_YOUR_COMPANY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Statut.
        /// </summary>
        public static string SUPPLIER_INVOICE_STATUS {
            get {
                return ResourceManager.GetString("SUPPLIER_INVOICE_STATUS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Info bulle marge de TVA.
        /// </summary>
        public static string SUPPLIER_INVOICE_SUBMIT_ERROR_TITLE {
            get {
                return ResourceManager.GetString("SUPPLIER_INVOICE_SUBMIT_ERROR_TITLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Résumé.
        /// </summary>
        public static string SUPPLIER_INVOICE_SUMMARY {
            get {
                return ResourceManager.GetString("SUPPLIER_INVOICE_SUMMARY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Montant total TTC.
        /// </summary>
        public static string SUPPLIER_INVOICE_TOTAL_AMOUNT_TAX_INCLUDED {
            get {
                return ResourceManager.GetString("SUPPLIER_INVOICE_TOTAL_AMOUNT_TAX_INCLUDED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Approuver la facture.
        /// </summary>
        public static string SUPPLIER_INVOICE_TRANSFER_APPROVE_BUTTON {
            get {
                return ResourceManager.GetString("SUPPLIER_INVOICE_TRANSFER_APPROVE_BUTTON", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à La validation du fournisseur est nécessaire dans le but d&apos;obtenir la certification NFS de ce fournisseur..
        /// </summary>
        public static string SUPPLIER_INVOICE_TRANSFER_APPROVE_NOTIFICATION_TEXT {
            get {
                return ResourceManager.GetString("SUPPLIER_INVOICE_TRANSFER_APPROVE_NOTIFICATION_TEXT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Enregistrement(s) pourraient être rejeté(s)..
        /// </summary>
        public static string SUPPLIER_INVOICE_TRANSFER_APPROVE_NOTIFICATION_TITLE {
            get {
                return ResourceManager.GetString("SUPPLIER_INVOICE_TRANSFER_APPROVE_NOTIFICATION_TITLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à La certification NFS de ce fournisseur est obtenue suite à la validation du fournisseur..
        /// </summary>
        public static string SUPPLIER_INVOICE_TRANSFER_APPROVE_SUCCESS {
            get {
                return ResourceManager.GetString("SUPPLIER_INVOICE_TRANSFER_APPROVE_SUCCESS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Validation fournisseur.
        /// </summary>
        public static string SUPPLIER_INVOICE_TRANSFER_APPROVE_TITLE {
            get {
                return ResourceManager.GetString("SUPPLIER_INVOICE_TRANSFER_APPROVE_TITLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Liste des factures fournisseurs.
        /// </summary>
        public static string SUPPLIER_INVOICES {
            get {
                return ResourceManager.GetString("SUPPLIER_INVOICES", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Paramètres comptables des entités.
        /// </summary>
        public static string SUPPLIER_INVOICES_COMPANY_SETTINGS {
            get {
                return ResourceManager.GetString("SUPPLIER_INVOICES_COMPANY_SETTINGS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Affichez la liste des factures fournisseurs saisies et/ou transférées pour votre entité. Vous pouvez consulter et accéder directement aux factures à partir de cette page..
        /// </summary>
        public static string SUPPLIER_INVOICES_DESC {
            get {
                return ResourceManager.GetString("SUPPLIER_INVOICES_DESC", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Factures fournisseurs.
        /// </summary>
        public static string SUPPLIER_INVOICES_PAYMENT_ACTION {
            get {
                return ResourceManager.GetString("SUPPLIER_INVOICES_PAYMENT_ACTION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Nom du fournisseur.
        /// </summary>
        public static string SUPPLIER_NAME {
            get {
                return ResourceManager.GetString("SUPPLIER_NAME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Le nom du fournisseur &apos;{0}&apos; est déjà utilisé. Veuillez saisir un nom unique..
        /// </summary>
        public static string SUPPLIER_NAME_TAKEN {
            get {
                return ResourceManager.GetString("SUPPLIER_NAME_TAKEN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Fournisseur introuvable.
        /// </summary>
        public static string SUPPLIER_NOT_FOUND {
            get {
                return ResourceManager.GetString("SUPPLIER_NOT_FOUND", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Conditions de paiement.
        /// </summary>
        public static string SUPPLIER_PAYMENT_CONDITION {
            get {
                return ResourceManager.GetString("SUPPLIER_PAYMENT_CONDITION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Conditions de paiement.
        /// </summary>
        public static string SUPPLIER_PAYMENT_CONDITIONS {
            get {
                return ResourceManager.GetString("SUPPLIER_PAYMENT_CONDITIONS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Documents.
        /// </summary>
        public static string SUPPLIER_RELATED_DOCUMENTS {
            get {
                return ResourceManager.GetString("SUPPLIER_RELATED_DOCUMENTS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Ici vous pouvez gérer les documents officiels du fournisseur, exemples : kbis, .rib, assurance..
        /// </summary>
        public static string SUPPLIER_RELATED_DOCUMENTS_HINT {
            get {
                return ResourceManager.GetString("SUPPLIER_RELATED_DOCUMENTS_HINT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Comptabilité.
        /// </summary>
        public static string SUPPLIER_SECTION_ACCOUNTING {
            get {
                return ResourceManager.GetString("SUPPLIER_SECTION_ACCOUNTING", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Identification.
        /// </summary>
        public static string SUPPLIER_SECTION_IDENTIFICATION {
            get {
                return ResourceManager.GetString("SUPPLIER_SECTION_IDENTIFICATION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Paiement.
        /// </summary>
        public static string SUPPLIER_SECTION_PAYMENT {
            get {
                return ResourceManager.GetString("SUPPLIER_SECTION_PAYMENT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Ici vous pouvez consulter les informations de paiement, y-compris les modes de paiement qui seront utilisés pour des règlements emis..
        /// </summary>
        public static string SUPPLIER_SECTION_PAYMENT_HINT {
            get {
                return ResourceManager.GetString("SUPPLIER_SECTION_PAYMENT_HINT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Champ spécifique pour les immatriculables..
        /// </summary>
        public static string SUPPLIER_SIRET {
            get {
                return ResourceManager.GetString("SUPPLIER_SIRET", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Numéro SIRET pour la France..
        /// </summary>
        public static string SUPPLIER_SIRET_FR {
            get {
                return ResourceManager.GetString("SUPPLIER_SIRET_FR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Numéro de immatriculation du fournisseur autre que 12345678912345.
        /// </summary>
        public static string SUPPLIER_SIRET_OTHER {
            get {
                return ResourceManager.GetString("SUPPLIER_SIRET_OTHER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Compte spécifique.
        /// </summary>
        public static string SUPPLIER_SPECIFIC_ACCOUNT {
            get {
                return ResourceManager.GetString("SUPPLIER_SPECIFIC_ACCOUNT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Code compte spécifique.
        /// </summary>
        public static string SUPPLIER_SPECIFIC_ACCOUNTS {
            get {
                return ResourceManager.GetString("SUPPLIER_SPECIFIC_ACCOUNTS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Veuillez renseigner les informations comptables du fournisseur..
        /// </summary>
        public static string SUPPLIER_SPECIFIC_ACCOUNTS_HINT {
            get {
                return ResourceManager.GetString("SUPPLIER_SPECIFIC_ACCOUNTS_HINT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Compte de charges spécifique.
        /// </summary>
        public static string SUPPLIER_SPECIFIC_CHARGE_ACCOUNT {
            get {
                return ResourceManager.GetString("SUPPLIER_SPECIFIC_CHARGE_ACCOUNT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Administration des fournisseurs.
        /// </summary>
        public static string SUPPLIER_TITLE {
            get {
                return ResourceManager.GetString("SUPPLIER_TITLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Numéro unique de TVA pour la France..
        /// </summary>
        public static string SUPPLIER_TVA {
            get {
                return ResourceManager.GetString("SUPPLIER_TVA", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Gestion des fournisseurs.
        /// </summary>
        public static string SUPPLIERS {
            get {
                return ResourceManager.GetString("SUPPLIERS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Suspendre la carte.
        /// </summary>
        public static string SUSPEND_CARD {
            get {
                return ResourceManager.GetString("SUSPEND_CARD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Bloquez votre carte bancaire.
        /// </summary>
        public static string SUSPEND_MY_CARD {
            get {
                return ResourceManager.GetString("SUSPEND_MY_CARD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Vous ne pouvez pas modifier la date d&apos;une note de frais remboursée..
        /// </summary>
        public static string SWITCH_IMPOSSIBLE_ON_REIMBURSED_REPORT {
            get {
                return ResourceManager.GetString("SWITCH_IMPOSSIBLE_ON_REIMBURSED_REPORT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Vous ne pouvez pas modifier la date d&apos;une note de frais soumise..
        /// </summary>
        public static string SWITCH_IMPOSSIBLE_ON_SUBMITED_REPORT {
            get {
                return ResourceManager.GetString("SWITCH_IMPOSSIBLE_ON_SUBMITED_REPORT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Impossible de changer de date, le calcul de la distance n&apos;est pas disponible entre deux pays différents..
        /// </summary>
        public static string SWITCH_IMPOSSIBLE_REPORT {
            get {
                return ResourceManager.GetString("SWITCH_IMPOSSIBLE_REPORT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Synchroniser maintenant.
        /// </summary>
        public static string SYNCHRONIZE_NOW_2 {
            get {
                return ResourceManager.GetString("SYNCHRONIZE_NOW_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Le montant TVA doit être indiqué (Et/ou) Le montant HT doit être indiqué.
        /// </summary>
        public static string TAX_AMOUNT_MUST_BE_EQUAL {
            get {
                return ResourceManager.GetString("TAX_AMOUNT_MUST_BE_EQUAL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Numéro d&apos;identification fiscal.
        /// </summary>
        public static string TAX_PAYER_IDENTIFICATION_NUMBER_LINK {
            get {
                return ResourceManager.GetString("TAX_PAYER_IDENTIFICATION_NUMBER_LINK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Compte comptable.
        /// </summary>
        public static string TAXE_ACCOUNTING_ACCOUNT {
            get {
                return ResourceManager.GetString("TAXE_ACCOUNTING_ACCOUNT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Active.
        /// </summary>
        public static string TAXE_ACTIVATED {
            get {
                return ResourceManager.GetString("TAXE_ACTIVATED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Réel.
        /// </summary>
        public static string TAXE_ACTUAL_RATE {
            get {
                return ResourceManager.GetString("TAXE_ACTUAL_RATE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Ajouter une ligne.
        /// </summary>
        public static string TAXE_ADD_LINE {
            get {
                return ResourceManager.GetString("TAXE_ADD_LINE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Ajouter un taux.
        /// </summary>
        public static string TAXE_ADD_RATE {
            get {
                return ResourceManager.GetString("TAXE_ADD_RATE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Standard.
        /// </summary>
        public static string TAXE_DEFAULT_NAME {
            get {
                return ResourceManager.GetString("TAXE_DEFAULT_NAME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Un autre taux de TVA porte déjà ce nom..
        /// </summary>
        public static string TAXE_ERROR_DUPLICATE_NAME {
            get {
                return ResourceManager.GetString("TAXE_ERROR_DUPLICATE_NAME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Un autre taux possède les mêmes paramètres..
        /// </summary>
        public static string TAXE_ERROR_DUPLICATE_RATE {
            get {
                return ResourceManager.GetString("TAXE_ERROR_DUPLICATE_RATE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Informations générales.
        /// </summary>
        public static string TAXE_GENERAL_INFO {
            get {
                return ResourceManager.GetString("TAXE_GENERAL_INFO", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Entités imputables.
        /// </summary>
        public static string TAXE_IMPUTABLE_COMPANY {
            get {
                return ResourceManager.GetString("TAXE_IMPUTABLE_COMPANY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Liste des taux de TVA actifs et/ou historisés..
        /// </summary>
        public static string TAXE_LIST_TIPS1 {
            get {
                return ResourceManager.GetString("TAXE_LIST_TIPS1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Taux de TVA actifs et historisés..
        /// </summary>
        public static string TAXE_LIST_TIPS1_V2 {
            get {
                return ResourceManager.GetString("TAXE_LIST_TIPS1_V2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Si vous désactivez un taux ce dernier ne sera plus disponible sur vos notes de frais..
        /// </summary>
        public static string TAXE_LIST_TIPS2 {
            get {
                return ResourceManager.GetString("TAXE_LIST_TIPS2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Si vous désactivez un taux ce dernier ne sera plus disponible sur vos factures fournisseurs..
        /// </summary>
        public static string TAXE_LIST_TIPS2_SUPPLIER_INVOICES {
            get {
                return ResourceManager.GetString("TAXE_LIST_TIPS2_SUPPLIER_INVOICES", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Nom du taux de TVA.
        /// </summary>
        public static string TAXE_NAME {
            get {
                return ResourceManager.GetString("TAXE_NAME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Ni Franchise de TVA, ni Exonération à la TVA, juste &quot;0%&quot;..
        /// </summary>
        public static string TAXE_NAME_HINT {
            get {
                return ResourceManager.GetString("TAXE_NAME_HINT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Ce type &quot;Sans aucune taxe&quot; permet au client de saisir le montant de la note de frais sans appliquer de taux de TVA. Attention, pour pouvoir saisir un montant &quot;Sans aucune taxe&quot;, assurez-vous d&apos;avoir choisi &quot;Sans aucune taxe&quot; comme type de TVA sur la catégorie de la note de frais..
        /// </summary>
        public static string TAXE_NO_TAX_HINT {
            get {
                return ResourceManager.GetString("TAXE_NO_TAX_HINT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Ce type &quot;Sans aucune taxe&quot; permet d&apos;appliquer des opérations sur factures sans appliquer de taux de TVA. Attention, pour pouvoir appliquer un &quot;Sans aucune taxe&quot;, assurez-vous d&apos;avoir choisi &quot;Sans aucune taxe&quot; comme taux de TVA dans les lignes de la facture fournisseur..
        /// </summary>
        public static string TAXE_NO_TAX_HINT_SUPPLIER_INVOICES {
            get {
                return ResourceManager.GetString("TAXE_NO_TAX_HINT_SUPPLIER_INVOICES", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Comptes comptables autres taux de TVA.
        /// </summary>
        public static string TAXE_OTHER_RATES_ACCOUNTING_ACCOUNT {
            get {
                return ResourceManager.GetString("TAXE_OTHER_RATES_ACCOUNTING_ACCOUNT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Ce type permet de saisir des taux différents de la liste des taux fournis ci-contre, par exemple pour imputer 6,4% au lieu de 6,5%..
        /// </summary>
        public static string TAXE_OTHER_RATES_HINT {
            get {
                return ResourceManager.GetString("TAXE_OTHER_RATES_HINT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Active.
        /// </summary>
        public static string TAXE_RATE_ACTIVATED {
            get {
                return ResourceManager.GetString("TAXE_RATE_ACTIVATED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Date d&apos;application.
        /// </summary>
        public static string TAXE_RATE_APPLY_DATE {
            get {
                return ResourceManager.GetString("TAXE_RATE_APPLY_DATE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Nom de la règle.
        /// </summary>
        public static string TAXE_RATE_NAME {
            get {
                return ResourceManager.GetString("TAXE_RATE_NAME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Déclaration du taux TVA.
        /// </summary>
        public static string TAXE_RATES {
            get {
                return ResourceManager.GetString("TAXE_RATES", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Nom des taux.
        /// </summary>
        public static string TAXE_RATES_NAME {
            get {
                return ResourceManager.GetString("TAXE_RATES_NAME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Compte comptable TVA récup..
        /// </summary>
        public static string TAXE_RECOVERABLE_ACCOUNTING_ACCOUNT {
            get {
                return ResourceManager.GetString("TAXE_RECOVERABLE_ACCOUNTING_ACCOUNT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Modification d&apos;un taux de TVA.
        /// </summary>
        public static string TAXE_TITLE_EDIT {
            get {
                return ResourceManager.GetString("TAXE_TITLE_EDIT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Liste des taux de TVA.
        /// </summary>
        public static string TAXE_TITLE_LIST {
            get {
                return ResourceManager.GetString("TAXE_TITLE_LIST", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Ne tenir compte que de la TVA déductible.
        /// </summary>
        public static string TAXE_TYPE_INTERMEDIATE {
            get {
                return ResourceManager.GetString("TAXE_TYPE_INTERMEDIATE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Sans aucune taxe.
        /// </summary>
        public static string TAXE_TYPE_NO_TAXE {
            get {
                return ResourceManager.GetString("TAXE_TYPE_NO_TAXE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Hors taux officiel.
        /// </summary>
        public static string TAXE_TYPE_OTHER_RATES {
            get {
                return ResourceManager.GetString("TAXE_TYPE_OTHER_RATES", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Entre taux normal et super réduit.
        /// </summary>
        public static string TAXE_TYPE_REDUCE {
            get {
                return ResourceManager.GetString("TAXE_TYPE_REDUCE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Taux normal.
        /// </summary>
        public static string TAXE_TYPE_STANDARD {
            get {
                return ResourceManager.GetString("TAXE_TYPE_STANDARD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Taux super réduit.
        /// </summary>
        public static string TAXE_TYPE_SUPER_REDUCE {
            get {
                return ResourceManager.GetString("TAXE_TYPE_SUPER_REDUCE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Compte comptable TVA non récup..
        /// </summary>
        public static string TAXE_UNRECOVERABLE_ACCOUNTING_ACCOUNT {
            get {
                return ResourceManager.GetString("TAXE_UNRECOVERABLE_ACCOUNTING_ACCOUNT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à TVA.
        /// </summary>
        public static string TAXES {
            get {
                return ResourceManager.GetString("TAXES", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Cette règle de TVA est en cours d&apos;utilisation..
        /// </summary>
        public static string TAXES_USED {
            get {
                return ResourceManager.GetString("TAXES_USED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Numéro d&apos;identification fiscal.
        /// </summary>
        public static string TAXPAYER_IDENTIFICATION_NUMBER {
            get {
                return ResourceManager.GetString("TAXPAYER_IDENTIFICATION_NUMBER", resourceCulture);
            }
        }
    }
}
