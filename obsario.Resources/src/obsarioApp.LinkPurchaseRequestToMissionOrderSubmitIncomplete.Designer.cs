#pragma warning disable IDE0001 
#pragma warning disable IDE0008 
#pragma warning disable IDE0011 
#pragma warning disable IDE1006
namespace obsario.Resources {
    using System;
    
    
    /// <summary>
    ///   Une classe de ressource fortement typée, destinée, entre autres, à la consultation des chaînes localisées.
    /// </summary>
    // Cette classe a été générée automatiquement par la classe StronglyTypedResourceBuilder
    // à l'aide d'un outil, tel que ResGen ou Visual Studio.
    // Pour ajouter ou supprimer un membre, modifiez votre fichier .ResX, puis réexécutez ResGen
    // avec l'option /str ou régénérez votre projet VS.
    public partial class obsarioApp {
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Me transmettre la demande d&apos;achat en question.
        /// </summary>
        public static string LINK_PURCHASE_REQUEST {
            get {
                return ResourceManager.GetString("LINK_PURCHASE_REQUEST", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Me transmettre la note de crédit en question.
        /// </summary>
        public static string LINK_PURCHASE_REQUEST_TO_CREDIT_NOTE {
            get {
                return ResourceManager.GetString("LINK_PURCHASE_REQUEST_TO_CREDIT_NOTE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Me transmettre la factureNuméro .
        /// </summary>
        public static string LINK_PURCHASE_REQUEST_TO_INVOICE {
            get {
                return ResourceManager.GetString("LINK_PURCHASE_REQUEST_TO_INVOICE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Lier cette demande d&apos;achat.
        /// </summary>
        public static string LINK_THIS_PULL_REQUEST {
            get {
                return ResourceManager.GetString("LINK_THIS_PULL_REQUEST", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Factures associées.
        /// </summary>
        public static string LINKED_INVOICES {
            get {
                return ResourceManager.GetString("LINKED_INVOICES", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Demande d&apos;achat liée.
        /// </summary>
        public static string LINKED_PURCHASE_REQUEST {
            get {
                return ResourceManager.GetString("LINKED_PURCHASE_REQUEST", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Une demande d&apos;achat est liée à cette dépense.
        /// </summary>
        public static string LINKED_PURCHASE_REQUEST_DISPLAY {
            get {
                return ResourceManager.GetString("LINKED_PURCHASE_REQUEST_DISPLAY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Attention, la demande d&apos;achat sera automatiquement associée à la facture associée à la dépense uniquement une fois cette dernière enregistrée!.
        /// </summary>
        public static string LINKED_PURCHASE_REQUEST_NEED_SAVED_INVOICE {
            get {
                return ResourceManager.GetString("LINKED_PURCHASE_REQUEST_NEED_SAVED_INVOICE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Litre.
        /// </summary>
        public static string LITER {
            get {
                return ResourceManager.GetString("LITER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à L.
        /// </summary>
        public static string LITER_SHORT {
            get {
                return ResourceManager.GetString("LITER_SHORT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Loading....
        /// </summary>
        public static string LOADING {
            get {
                return ResourceManager.GetString("LOADING", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à hh:mm.
        /// </summary>
        public static string LOCALE_TIME {
            get {
                return ResourceManager.GetString("LOCALE_TIME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Gestion du verrouillage.
        /// </summary>
        public static string LOCK_MANAGEMENT {
            get {
                return ResourceManager.GetString("LOCK_MANAGEMENT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Sélectionner tous les pictogrammes.
        /// </summary>
        public static string LOCK_MANAGEMENT_HINT {
            get {
                return ResourceManager.GetString("LOCK_MANAGEMENT_HINT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Connexion.
        /// </summary>
        public static string LOGIN {
            get {
                return ResourceManager.GetString("LOGIN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Identifiants.
        /// </summary>
        public static string LOGIN_CREDENTIALS {
            get {
                return ResourceManager.GetString("LOGIN_CREDENTIALS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Se souvenir de moi.
        /// </summary>
        public static string LOGIN_REMEMBER_ME {
            get {
                return ResourceManager.GetString("LOGIN_REMEMBER_ME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Logo.
        /// </summary>
        public static string LOGO {
            get {
                return ResourceManager.GetString("LOGO", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Impossible de récupérer le logo.
        /// </summary>
        public static string LOGO_NOT_FOUND {
            get {
                return ResourceManager.GetString("LOGO_NOT_FOUND", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Veuillez ajouter le logo manuellement via le 1er bouton de téléchargement ci-dessus.
        /// </summary>
        public static string LOGO_NOT_FOUND_ADD_MANUALLY {
            get {
                return ResourceManager.GetString("LOGO_NOT_FOUND_ADD_MANUALLY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Veuillez ajouter le logo manuellement via le 1er bouton de téléchargement ou votre site internet.
        /// </summary>
        public static string LOGO_NOT_FOUND_ADD_WEBSITE {
            get {
                return ResourceManager.GetString("LOGO_NOT_FOUND_ADD_WEBSITE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Logo retiré avec succès.
        /// </summary>
        public static string LOGO_SUCCESSFULLY_REMOVED {
            get {
                return ResourceManager.GetString("LOGO_SUCCESSFULLY_REMOVED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Se déconnecter.
        /// </summary>
        public static string LOGOUT {
            get {
                return ResourceManager.GetString("LOGOUT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Email.
        /// </summary>
        public static string MAIL {
            get {
                return ResourceManager.GetString("MAIL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Impossible de modifier le Type de contrôle car il y a différentes Catégories de dépenses pour les Produits sélectionnés.
        /// </summary>
        public static string MAIL_CHANGE_FORBIDDEN_MULTPIPLE_PRODUCTS {
            get {
                return ResourceManager.GetString("MAIL_CHANGE_FORBIDDEN_MULTPIPLE_PRODUCTS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à L&apos;email n&apos;a pas pu être envoyé.
        /// </summary>
        public static string MAIL_SEND_ERROR {
            get {
                return ResourceManager.GetString("MAIL_SEND_ERROR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à L&apos;email a été envoyé avec succès.
        /// </summary>
        public static string MAIL_SEND_SUCCESS {
            get {
                return ResourceManager.GetString("MAIL_SEND_SUCCESS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Je valide.
        /// </summary>
        public static string MailApprovalButtonText {
            get {
                return ResourceManager.GetString("MailApprovalButtonText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Pour contacter votre SAV.
        /// </summary>
        public static string MailLinkContact {
            get {
                return ResourceManager.GetString("MailLinkContact", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à FAQ pour les approbateurs.
        /// </summary>
        public static string MailLinkFAQ {
            get {
                return ResourceManager.GetString("MailLinkFAQ", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à &lt;br/&gt;&lt;br /&gt;À bientôt.
        ///&lt;br /&gt;Équipe obsario France.
        /// </summary>
        public static string MailSignature {
            get {
                return ResourceManager.GetString("MailSignature", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Logo obsario.
        /// </summary>
        public static string MailUrlLogoAlt {
            get {
                return ResourceManager.GetString("MailUrlLogoAlt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Déclarer non remboursable.
        /// </summary>
        public static string MAKE_NOT_REIMBURSABLE {
            get {
                return ResourceManager.GetString("MAKE_NOT_REIMBURSABLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Gérer.
        /// </summary>
        public static string MANAGE {
            get {
                return ResourceManager.GetString("MANAGE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Gérer les allocations du compte comptable.
        /// </summary>
        public static string MANAGE_ACCOUNTING_ALLOCATION {
            get {
                return ResourceManager.GetString("MANAGE_ACCOUNTING_ALLOCATION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Gérer le compte bancaire.
        /// </summary>
        public static string MANAGE_BALANCE_ACCOUNT {
            get {
                return ResourceManager.GetString("MANAGE_BALANCE_ACCOUNT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Gérer la délivrance de cartes.
        /// </summary>
        public static string MANAGE_CARD_ISSUING {
            get {
                return ResourceManager.GetString("MANAGE_CARD_ISSUING", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Catégorie utilisée pour générer les écritures comptables des avances négatives sauvegardées.
        /// </summary>
        public static string MANAGE_NEGATIVE_EXPENSES_AVANCE_CATEGORY_HINT {
            get {
                return ResourceManager.GetString("MANAGE_NEGATIVE_EXPENSES_AVANCE_CATEGORY_HINT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Ajouter un profil.
        /// </summary>
        public static string MANAGE_PROFILE_ADD {
            get {
                return ResourceManager.GetString("MANAGE_PROFILE_ADD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Gérer les profils.
        /// </summary>
        public static string MANAGE_PROFILE_TITLE {
            get {
                return ResourceManager.GetString("MANAGE_PROFILE_TITLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Ajouter un rôle.
        /// </summary>
        public static string MANAGE_ROLE_ADD {
            get {
                return ResourceManager.GetString("MANAGE_ROLE_ADD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Le rôle administrateur ne peut être retiré au dernier utilisateur authorisé.
        /// </summary>
        public static string MANAGE_ROLE_ADMIN_ERROR {
            get {
                return ResourceManager.GetString("MANAGE_ROLE_ADMIN_ERROR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Le rôle ne peut être retiré au dernier utilisateur authorisé.
        /// </summary>
        public static string MANAGE_ROLE_ERROR {
            get {
                return ResourceManager.GetString("MANAGE_ROLE_ERROR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Compte administrateur avec accès limité.
        /// </summary>
        public static string MANAGE_ROLE_LIMITED_ACCESS {
            get {
                return ResourceManager.GetString("MANAGE_ROLE_LIMITED_ACCESS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Les utilisateurs avec ce rôle auront uniquement la possibilité de visualiser et d’exporter les données suivantes:
        ///- Ordres de mission;
        ///- Dépenses;
        ///- Factures fournisseurs;
        ///
        ///Ce rôle pourra néanmoins bénéficier d'autres droits permettant d&apos;approuver les informations de ces types de données.
        ///Il n&apos;aura la possibilité d&apos;éditer, approuver, payer ou exporter aucune de ces informations.
        ///
        ///Tous les autres documents et toutes autres gestions de l’application ne seront pas disponibles..
        /// </summary>
        public static string MANAGE_ROLE_LIMITED_ACCESS_INFO {
            get {
                return ResourceManager.GetString("MANAGE_ROLE_LIMITED_ACCESS_INFO", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Les utilisateurs avec ce rôle auront uniquement la possibilité de visualiser et d’exporter les données suivantes:
        ///- Ordres de mission
        ///- Généraux
        ///- Factures fournisseur
        ///- Dépenses avec remise
        ///
        ///Ce rôle pourra néanmoins bénéficier d’autres droits permettant d’approuver les informations de ces types de données et de filtrer sur le nom du service fonctionnel.
        ///Il n’aura la possibilité d’éditer, approuver ou payer aucune de ces informations.
        ///
        ///Tous les autres documents et toutes autres gestions de l’application ne seront pas disponibles..
        /// </summary>
        public static string MANAGE_ROLE_LIMITED_ACCESS_INFO_V2 {
            get {
                return ResourceManager.GetString("MANAGE_ROLE_LIMITED_ACCESS_INFO_V2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Compte enregistré avec accès limité.
        /// </summary>
        public static string MANAGE_ROLE_LIMITED_ACCESS_V2 {
            get {
                return ResourceManager.GetString("MANAGE_ROLE_LIMITED_ACCESS_V2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Identifiés comme rôle verrouillé.
        /// </summary>
        public static string MANAGE_ROLE_LOCKED_NAME {
            get {
                return ResourceManager.GetString("MANAGE_ROLE_LOCKED_NAME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Gérer les roles.
        /// </summary>
        public static string MANAGE_ROLE_TITLE {
            get {
                return ResourceManager.GetString("MANAGE_ROLE_TITLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Demandes générales et Notes de frais.
        /// </summary>
        public static string MANAGE_ROLE_TYPE_GENERAL_AND_EXPENSE_REPORTS {
            get {
                return ResourceManager.GetString("MANAGE_ROLE_TYPE_GENERAL_AND_EXPENSE_REPORTS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Cartes délivrées.
        /// </summary>
        public static string MANAGE_ROLE_TYPE_ISSUED_CARDS {
            get {
                return ResourceManager.GetString("MANAGE_ROLE_TYPE_ISSUED_CARDS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Ordres de mission.
        /// </summary>
        public static string MANAGE_ROLE_TYPE_MISSON_ORDERS {
            get {
                return ResourceManager.GetString("MANAGE_ROLE_TYPE_MISSON_ORDERS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Commande fournisseur.
        /// </summary>
        public static string MANAGE_ROLE_TYPE_PURCHASE_REQUESTS {
            get {
                return ResourceManager.GetString("MANAGE_ROLE_TYPE_PURCHASE_REQUESTS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à FActure fournisseur.
        /// </summary>
        public static string MANAGE_ROLE_TYPE_SUPPLIER_INVOICE {
            get {
                return ResourceManager.GetString("MANAGE_ROLE_TYPE_SUPPLIER_INVOICE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Identifiés comme rôle déverrouillé.
        /// </summary>
        public static string MANAGE_ROLE_UNLOCKED_NAME {
            get {
                return ResourceManager.GetString("MANAGE_ROLE_UNLOCKED_NAME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Obligatoire.
        /// </summary>
        public static string MANDATORY {
            get {
                return ResourceManager.GetString("MANDATORY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Toujours.
        /// </summary>
        public static string MANDATORY_OPTION_ALWAYS {
            get {
                return ResourceManager.GetString("MANDATORY_OPTION_ALWAYS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à En fonction du montant de la dépense.
        /// </summary>
        public static string MANDATORY_OPTION_AMOUNT {
            get {
                return ResourceManager.GetString("MANDATORY_OPTION_AMOUNT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Relance Manager.
        /// </summary>
        public static string MANGER_REMINDER {
            get {
                return ResourceManager.GetString("MANGER_REMINDER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Relancer l&apos;approbateur des ordres de mission deux jours après que l&apos;ordre a été envoyé pour approbation si aucune action n&apos;a été entreprise par l&apos;approbateur..
        /// </summary>
        public static string MANGER_REMINDER_DESC {
            get {
                return ResourceManager.GetString("MANGER_REMINDER_DESC", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Retardateur (en jours).
        /// </summary>
        public static string MANGER_REMINDER_ELEMENT_DESC {
            get {
                return ResourceManager.GetString("MANGER_REMINDER_ELEMENT_DESC", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Premier délai de notification (en jours).
        /// </summary>
        public static string MANGER_REMINDER_FIRST_DELAY {
            get {
                return ResourceManager.GetString("MANGER_REMINDER_FIRST_DELAY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Délai de notification suivant (en jours).
        /// </summary>
        public static string MANGER_REMINDER_NEXT_DELAY {
            get {
                return ResourceManager.GetString("MANGER_REMINDER_NEXT_DELAY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Si la détection automatique de votre logo ne vous convient pas, vous pouvez le télécharger manuellement.
        /// </summary>
        public static string MANUALLY_DRAG_AND_DROP_LOGO {
            get {
                return ResourceManager.GetString("MANUALLY_DRAG_AND_DROP_LOGO", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Ajouter un point de passage.
        /// </summary>
        public static string MAPS_ADD_CHECKPOINT {
            get {
                return ResourceManager.GetString("MAPS_ADD_CHECKPOINT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Aller-retour.
        /// </summary>
        public static string MAPS_BACK_AND_FORTH {
            get {
                return ResourceManager.GetString("MAPS_BACK_AND_FORTH", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Point de passage.
        /// </summary>
        public static string MAPS_CHECKPOINT {
            get {
                return ResourceManager.GetString("MAPS_CHECKPOINT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Position actuelle.
        /// </summary>
        public static string MAPS_CURRENT_LOCATION {
            get {
                return ResourceManager.GetString("MAPS_CURRENT_LOCATION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Définir.
        /// </summary>
        public static string MAPS_DEFINE {
            get {
                return ResourceManager.GetString("MAPS_DEFINE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à F.
        /// </summary>
        public static string MAPS_END {
            get {
                return ResourceManager.GetString("MAPS_END", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Domicile.
        /// </summary>
        public static string MAPS_HOME {
            get {
                return ResourceManager.GetString("MAPS_HOME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Intégré.
        /// </summary>
        public static string MAPS_INTEGRATED {
            get {
                return ResourceManager.GetString("MAPS_INTEGRATED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Aucune correspondance trouvée.
        /// </summary>
        public static string MAPS_NO_MATCH_FOUND {
            get {
                return ResourceManager.GetString("MAPS_NO_MATCH_FOUND", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à D.
        /// </summary>
        public static string MAPS_START {
            get {
                return ResourceManager.GetString("MAPS_START", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Vers.
        /// </summary>
        public static string MAPS_TO {
            get {
                return ResourceManager.GetString("MAPS_TO", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Adresse inconnue.
        /// </summary>
        public static string MAPS_UNKONWN_ADDRESS {
            get {
                return ResourceManager.GetString("MAPS_UNKONWN_ADDRESS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Travail.
        /// </summary>
        public static string MAPS_WORK {
            get {
                return ResourceManager.GetString("MAPS_WORK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Via la liste des codes catégories marchands ou via ma liste de commerçants.
        /// </summary>
        public static string MARCHANT_CATEGORY_CODE_LIST_OR_OBSARIO {
            get {
                return ResourceManager.GetString("MARCHANT_CATEGORY_CODE_LIST_OR_OBSARIO", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Supprimer en masse.
        /// </summary>
        public static string MASS_DELETE {
            get {
                return ResourceManager.GetString("MASS_DELETE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Fichier de suppression en masse détecté avec succès.
        /// </summary>
        public static string MASS_DELETE_FILE_FOUND_RIGHT {
            get {
                return ResourceManager.GetString("MASS_DELETE_FILE_FOUND_RIGHT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur lors de la détection du fichier de suppression en masse.
        /// </summary>
        public static string MASS_DELETE_FILE_FOUND_WRONG {
            get {
                return ResourceManager.GetString("MASS_DELETE_FILE_FOUND_WRONG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à 1.	Recherchez et sélectionnez le fichier Excel de suppression en masse en cliquant sur le bouton ci-dessous.
        ///2.	La suppression en masse sera à votre disposition dans la minute qui suit. Vous recevez un email lorsque le fichier est disponible et le processus peut être relancé si vous avez oublié une saisie.
        ///5.	Pour terminer la suppression, téléchargez le fichier de confirmation et lancez la dernière vérification.
        ///4.	Cliquez sur valider afin de confirmer la suppression en masse. Un rapport d&apos;erreurs est à votre disposition en cas de problème sur le fichier envoyé..
        /// </summary>
        public static string MASS_DELETE_STEP1_BODY {
            get {
                return ResourceManager.GetString("MASS_DELETE_STEP1_BODY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à 5. Confirmer la suppression (facultatif).
        /// </summary>
        public static string MASS_DELETE_STEP3_TITLE {
            get {
                return ResourceManager.GetString("MASS_DELETE_STEP3_TITLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à 4. Valider la suppression en masse.
        /// </summary>
        public static string MASS_DELETE_STEP4_TITLE {
            get {
                return ResourceManager.GetString("MASS_DELETE_STEP4_TITLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Exporter en masse.
        /// </summary>
        public static string MASS_EXPORT {
            get {
                return ResourceManager.GetString("MASS_EXPORT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Les paramètres de recherche ne vous affichent pas de résultats! Revérifiez les paramètres d&apos;entrée ou veuillez contacter le service support.
        /// </summary>
        public static string MASS_EXPORT_PDF_REPORT_SEARCH_NO_DATA {
            get {
                return ResourceManager.GetString("MASS_EXPORT_PDF_REPORT_SEARCH_NO_DATA", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à La suppression n&apos;est pas autorisée: en attente mais non vérifiée.
        /// </summary>
        public static string MASS_IMPORT_ALREADY_PENDING_NO_CHECK {
            get {
                return ResourceManager.GetString("MASS_IMPORT_ALREADY_PENDING_NO_CHECK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Votre suppression en masse sera visible dans &lt;b&gt;{0} {1}&lt;/b&gt;. Vous recevrez un email dès que le traitement sera terminé.&lt;br /&gt;&lt;br /&gt;Attention: Afin d&apos;avoir un accès immédiatement à la suppression en masse, contactez notre service support..
        /// </summary>
        public static string MASS_IMPORT_DELAYED_MESSAGE {
            get {
                return ResourceManager.GetString("MASS_IMPORT_DELAYED_MESSAGE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Taille de fichier trop  grande veuillez sélectionner un fichier plus léger 10Mo maximum.
        /// </summary>
        public static string MAX_ATTACHMENT_FILE_SIZE_ERROR {
            get {
                return ResourceManager.GetString("MAX_ATTACHMENT_FILE_SIZE_ERROR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à La période maximum autorisée est de 18 mois.
        /// </summary>
        public static string MAX_DATE_RANGE_EIGHTEEN_MONTHS {
            get {
                return ResourceManager.GetString("MAX_DATE_RANGE_EIGHTEEN_MONTHS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à La période maximum autorisée est de 12 mois.
        /// </summary>
        public static string MAX_DATE_RANGE_ONE_YEAR {
            get {
                return ResourceManager.GetString("MAX_DATE_RANGE_ONE_YEAR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Maximum de {0} caractères.
        /// </summary>
        public static string MAX_LENGTH_REQUIRED {
            get {
                return ResourceManager.GetString("MAX_LENGTH_REQUIRED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Taille de fichier trop  grande veuillez sélectionner un fichier plus léger 2Mo maximum.
        /// </summary>
        public static string MAX_SUPPLIER_RELATED_DOCUMENT_FILE_SIZE_ERROR {
            get {
                return ResourceManager.GetString("MAX_SUPPLIER_RELATED_DOCUMENT_FILE_SIZE_ERROR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Déclarer en restant.
        /// </summary>
        public static string MAY_BE_OVERDUE {
            get {
                return ResourceManager.GetString("MAY_BE_OVERDUE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Tous les groupes de catégories ne sont plus libres mais en liste fermée. Seuls les groupes de catégories autorisées et activées sont à votre disposition..
        /// </summary>
        public static string MCC_CATEGORIES_AUTHORISED {
            get {
                return ResourceManager.GetString("MCC_CATEGORIES_AUTHORISED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Toutes les catégories ne sont plus libres mais en liste fermée. Seules les catégories autorisées et activées sont à votre disposition..
        /// </summary>
        public static string MCC_CATEGORIES_AUTHORISED_FEMININE {
            get {
                return ResourceManager.GetString("MCC_CATEGORIES_AUTHORISED_FEMININE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Petit-déjeuner.
        /// </summary>
        public static string MEAL_TYPE_BREAKFAST {
            get {
                return ResourceManager.GetString("MEAL_TYPE_BREAKFAST", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Dîner.
        /// </summary>
        public static string MEAL_TYPE_EVENING_MEAL {
            get {
                return ResourceManager.GetString("MEAL_TYPE_EVENING_MEAL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Déjeuner.
        /// </summary>
        public static string MEAL_TYPE_LUNCH {
            get {
                return ResourceManager.GetString("MEAL_TYPE_LUNCH", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Les contributeurs du service comptabilité.
        /// </summary>
        public static string MENTION_GROUP_ACCOUNTING {
            get {
                return ResourceManager.GetString("MENTION_GROUP_ACCOUNTING", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Si vous mentionnez ces contributeurs, ils seront systèmatiquement notifiés via e-mail, et ils verront – le cas échéant – cette mention dans votre message et leur nom sera surligné dans la conversation.
        ///
        ///*NB: Le nombre maximal de personnes notifiées via cette option est de {0} personnes..
        /// </summary>
        public static string MENTION_GROUP_ACCOUNTING_DESC {
            get {
                return ResourceManager.GetString("MENTION_GROUP_ACCOUNTING_DESC", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Tous les contributeurs.
        /// </summary>
        public static string MENTION_GROUP_ALL {
            get {
                return ResourceManager.GetString("MENTION_GROUP_ALL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Si vous mentionnez tous les contributeurs, ils seront systèmatiquement notifiés via e-mail, et ils verront – le cas échéant – cette mention dans votre message et leur nom sera surligné dans la conversation.
        ///
        ///*NB: Le nombre maximal de personnes notifiées via cette option est de {0} personnes..
        /// </summary>
        public static string MENTION_GROUP_ALL_DESC {
            get {
                return ResourceManager.GetString("MENTION_GROUP_ALL_DESC", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Les approbateurs.
        /// </summary>
        public static string MENTION_GROUP_APPROVERS {
            get {
                return ResourceManager.GetString("MENTION_GROUP_APPROVERS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Si vous mentionnez ces contributeurs, ils seront systèmatiquement notifiés via e-mail, et ils verront – le cas échéant – cette mention dans votre message et leur nom sera surligné dans la conversation.
        ///
        ///*NB: Le nombre maximal de personnes notifiées via cette option est de {0} personnes..
        /// </summary>
        public static string MENTION_GROUP_APPROVERS_DESC {
            get {
                return ResourceManager.GetString("MENTION_GROUP_APPROVERS_DESC", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à ({0} contributeurs seront notifiés).
        /// </summary>
        public static string MENTION_USERS_COUNTER_PLURAL {
            get {
                return ResourceManager.GetString("MENTION_USERS_COUNTER_PLURAL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à ({0} contributeur sera notifié).
        /// </summary>
        public static string MENTION_USERS_COUNTER_SINGULAR {
            get {
                return ResourceManager.GetString("MENTION_USERS_COUNTER_SINGULAR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Gestion des axes.
        /// </summary>
        public static string MENU_SETTINGS_AXE_MANAGMENT {
            get {
                return ResourceManager.GetString("MENU_SETTINGS_AXE_MANAGMENT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Changer de mot de passe.
        /// </summary>
        public static string MENU_SETTINGS_CHANGE_PASSWORD {
            get {
                return ResourceManager.GetString("MENU_SETTINGS_CHANGE_PASSWORD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Mon entreprise.
        /// </summary>
        public static string MENU_SETTINGS_COMPANY {
            get {
                return ResourceManager.GetString("MENU_SETTINGS_COMPANY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Mes appareils.
        /// </summary>
        public static string MENU_SETTINGS_DEVICES {
            get {
                return ResourceManager.GetString("MENU_SETTINGS_DEVICES", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Groupes d&apos;axes.
        /// </summary>
        public static string MENU_SETTINGS_GROUP_AXES {
            get {
                return ResourceManager.GetString("MENU_SETTINGS_GROUP_AXES", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Modes de paiements des factures fournisseur.
        /// </summary>
        public static string MENU_SETTINGS_GROUP_AXES_SUPPLIER_INVOICES {
            get {
                return ResourceManager.GetString("MENU_SETTINGS_GROUP_AXES_SUPPLIER_INVOICES", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Mon profil.
        /// </summary>
        public static string MENU_SETTINGS_ME {
            get {
                return ResourceManager.GetString("MENU_SETTINGS_ME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Mes véhicules.
        /// </summary>
        public static string MENU_SETTINGS_MY_VEHICLES {
            get {
                return ResourceManager.GetString("MENU_SETTINGS_MY_VEHICLES", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Véhicules.
        /// </summary>
        public static string MENU_SETTINGS_VEHICLES {
            get {
                return ResourceManager.GetString("MENU_SETTINGS_VEHICLES", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Mes boîtes de réception électroniques.
        /// </summary>
        public static string MENU_WINGMAN_TITLE_LIST {
            get {
                return ResourceManager.GetString("MENU_WINGMAN_TITLE_LIST", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Catégorie marchand.
        /// </summary>
        public static string MERCHANT_CATEGORY {
            get {
                return ResourceManager.GetString("MERCHANT_CATEGORY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Corps de message.
        /// </summary>
        public static string MESSAGE_BODY {
            get {
                return ResourceManager.GetString("MESSAGE_BODY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Message envoyé.
        /// </summary>
        public static string MESSAGE_SENT {
            get {
                return ResourceManager.GetString("MESSAGE_SENT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Titre du message.
        /// </summary>
        public static string MESSAGE_TITLE {
            get {
                return ResourceManager.GetString("MESSAGE_TITLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Modification impossible : ce véhicule est déjà utilisé dans une dépense..
        /// </summary>
        public static string MESSAGE_UPDATE_VEHICLE_IS_ALREADY_USED_IN_EXPENSE {
            get {
                return ResourceManager.GetString("MESSAGE_UPDATE_VEHICLE_IS_ALREADY_USED_IN_EXPENSE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Messages envoyés.
        /// </summary>
        public static string MESSAGES_SENT {
            get {
                return ResourceManager.GetString("MESSAGES_SENT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Exception inattendu !.
        /// </summary>
        public static string MFA_CANNOT_REQUEST_MFA {
            get {
                return ResourceManager.GetString("MFA_CANNOT_REQUEST_MFA", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à l&apos;envoi d&apos;email !.
        /// </summary>
        public static string MFA_CANNOT_SEND_MAIL {
            get {
                return ResourceManager.GetString("MFA_CANNOT_SEND_MAIL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Un code de confirmation vous a été envoyé par email (Pensez à vérifier si vous n&apos;avez rien dans votre boite mail, ou dans vos spams et dans vos courriers indésirables)..
        /// </summary>
        public static string MFA_CODE_MAIL_INFO {
            get {
                return ResourceManager.GetString("MFA_CODE_MAIL_INFO", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Le code de confirmation a expiré. Assurez-vous que ceux du dernier email que vous avez reçu ou cliquez sur &apos;Renvoyer le code&apos;..
        /// </summary>
        public static string MFA_ERROR_CODE_HAS_EXPIRED {
            get {
                return ResourceManager.GetString("MFA_ERROR_CODE_HAS_EXPIRED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Le code de confirmation est invalide. Assurez-vous que ceux du dernier email que vous avez reçu ou cliquez sur &apos;Renvoyer le code&apos;..
        /// </summary>
        public static string MFA_ERROR_CODE_IS_INVALID {
            get {
                return ResourceManager.GetString("MFA_ERROR_CODE_IS_INVALID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Un code de confirmation vient déjà d&apos;être envoyé. Veuillez recommencer dans quelques minutes..
        /// </summary>
        public static string MFA_ERROR_CODE_IS_REQUESTED {
            get {
                return ResourceManager.GetString("MFA_ERROR_CODE_IS_REQUESTED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Nous n&apos;avons pas pu trouver votre identité. Assurez-vous d&apos;avoir correctement rempli le formulaire..
        /// </summary>
        public static string MFA_ERROR_ENTITY_NOT_FOUND {
            get {
                return ResourceManager.GetString("MFA_ERROR_ENTITY_NOT_FOUND", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Oups! Une erreur est survenue. Veuillez nous contacter pour réessayer plus tard..
        /// </summary>
        public static string MFA_ERROR_ENTITYID_IS_REQUIRED {
            get {
                return ResourceManager.GetString("MFA_ERROR_ENTITYID_IS_REQUIRED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Le système de vérification n&apos;a pas été configuré pour votre identité. Veuillez contacter quelqu&apos;un de chez obsario ou votre responsable comptable pour réactiver le système..
        /// </summary>
        public static string MFA_ERROR_NO_MFA_FOR_ENTITY {
            get {
                return ResourceManager.GetString("MFA_ERROR_NO_MFA_FOR_ENTITY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Vous avez fait trop de tentatives. Patientez quelques minutes avant de refaire une tentative supplémentaire..
        /// </summary>
        public static string MFA_ERROR_USER_IS_BLOCKED {
            get {
                return ResourceManager.GetString("MFA_ERROR_USER_IS_BLOCKED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Confirmation de l&apos;identité.
        /// </summary>
        public static string MFA_HEADER {
            get {
                return ResourceManager.GetString("MFA_HEADER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Email envoyé avec le code de vérification!.
        /// </summary>
        public static string MFA_MAIL_SENT {
            get {
                return ResourceManager.GetString("MFA_MAIL_SENT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Vous n&apos;avez pas reçu l&apos;email ?.
        /// </summary>
        public static string MFA_NOT_RECEIVED_YET {
            get {
                return ResourceManager.GetString("MFA_NOT_RECEIVED_YET", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Un code de confirmation vous a été envoyé par email. Pensez à vérifier si vous n&apos;avez rien dans votre boite mail, ou dans vos spams et dans vos courriers indésirables..
        /// </summary>
        public static string MFA_REQUEST_SUCCESS {
            get {
                return ResourceManager.GetString("MFA_REQUEST_SUCCESS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Renvoyer le code.
        /// </summary>
        public static string MFA_RESEND {
            get {
                return ResourceManager.GetString("MFA_RESEND", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Authentification à deux facteurs.
        /// </summary>
        public static string MFA_TITLE {
            get {
                return ResourceManager.GetString("MFA_TITLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Montant forfaitaire d&apos;indemnité kilométrique.
        /// </summary>
        public static string MILEAGE_ALLOWANCE_FIXED_AMOUNT {
            get {
                return ResourceManager.GetString("MILEAGE_ALLOWANCE_FIXED_AMOUNT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Indemnité km.
        /// </summary>
        public static string MILEAGE_RATE {
            get {
                return ResourceManager.GetString("MILEAGE_RATE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Miles.
        /// </summary>
        public static string MILES {
            get {
                return ResourceManager.GetString("MILES", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Minimum de {0} caractères.
        /// </summary>
        public static string MIN_LENGTH_REQUIRED {
            get {
                return ResourceManager.GetString("MIN_LENGTH_REQUIRED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Reçu manquant.
        /// </summary>
        public static string MISSING_PROOF {
            get {
                return ResourceManager.GetString("MISSING_PROOF", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Ordre de mission.
        /// </summary>
        public static string MISSION_ORDER {
            get {
                return ResourceManager.GetString("MISSION_ORDER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Toutes les dépenses sont ajoutées. Si vous avez visité la carte, mettez la date spécifique ou cliquez sur &apos;clear&apos; lorsque vous avez fini..
        /// </summary>
        public static string MISSION_ORDER_ALL_EXPENSES_PROCESSED {
            get {
                return ResourceManager.GetString("MISSION_ORDER_ALL_EXPENSES_PROCESSED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Montant autorisé.
        /// </summary>
        public static string MISSION_ORDER_AMOUNT {
            get {
                return ResourceManager.GetString("MISSION_ORDER_AMOUNT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Approuver l&apos;ordre de mission et autoriser le paiement des avances.
        /// </summary>
        public static string MISSION_ORDER_APPROVE_HINT_5 {
            get {
                return ResourceManager.GetString("MISSION_ORDER_APPROVE_HINT_5", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à L&apos;ordre de mission nécessite d&apos;autres informations. Veuillez contacter votre approbateur.
        ///
        ///Ouverture du document...
        ///
        ///.
        /// </summary>
        public static string MISSION_ORDER_BLOCKING_LINE1 {
            get {
                return ResourceManager.GetString("MISSION_ORDER_BLOCKING_LINE1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Annuler.
        /// </summary>
        public static string MISSION_ORDER_CANCEL {
            get {
                return ResourceManager.GetString("MISSION_ORDER_CANCEL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Ordre de mission non annulé, demande d&apos;avance automatiquement créée associée.
        ///
        ///Ouverture du document...
        ///
        ///.
        /// </summary>
        public static string MISSION_ORDER_CANCEL_ADVANCE_REQUEST_AUTO_ERROR {
            get {
                return ResourceManager.GetString("MISSION_ORDER_CANCEL_ADVANCE_REQUEST_AUTO_ERROR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Demande d&apos;avance automatique non annulée, demande d&apos;avance non créée automatiquement associée.
        ///
        ///Ouverture du document...
        ///
        ///.
        /// </summary>
        public static string MISSION_ORDER_CANCEL_ADVANCE_REQUEST_ERROR {
            get {
                return ResourceManager.GetString("MISSION_ORDER_CANCEL_ADVANCE_REQUEST_ERROR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Vous devez soumettre l&apos;ordre de mission à vos approbateurs pour pouvoir effectuer cette opération..
        /// </summary>
        public static string MISSION_ORDER_CANCEL_LAST_STEP_ERROR {
            get {
                return ResourceManager.GetString("MISSION_ORDER_CANCEL_LAST_STEP_ERROR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Suppression de l&apos;ordre de mission annulée, créations des dépenses associées&apos;détail annulées.
        ///
        ///Ouverture du document...
        ///
        ///.
        /// </summary>
        public static string MISSION_ORDER_CANCEL_LINKED_TO_EXPENSES_DETAIL_ERROR {
            get {
                return ResourceManager.GetString("MISSION_ORDER_CANCEL_LINKED_TO_EXPENSES_DETAIL_ERROR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Suppression de l&apos;ordre de mission annulée, création des dépenses associées annulée.
        ///
        ///Ouverture du document...
        ///
        ///.
        /// </summary>
        public static string MISSION_ORDER_CANCEL_LINKED_TO_EXPENSES_ERROR {
            get {
                return ResourceManager.GetString("MISSION_ORDER_CANCEL_LINKED_TO_EXPENSES_ERROR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Etes-vous sûr de vouloir annuler votre ordre de mission ?.
        /// </summary>
        public static string MISSION_ORDER_CANCEL_MESSAGE {
            get {
                return ResourceManager.GetString("MISSION_ORDER_CANCEL_MESSAGE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Montant annulé, ordre de mission envoyé.
        ///
        ///Ouverture du document...
        ///
        ///.
        /// </summary>
        public static string MISSION_ORDER_CANCEL_ROLE_ERROR {
            get {
                return ResourceManager.GetString("MISSION_ORDER_CANCEL_ROLE_ERROR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Demandé le.
        /// </summary>
        public static string MISSION_ORDER_DATE {
            get {
                return ResourceManager.GetString("MISSION_ORDER_DATE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à L&apos;ordre de mission contient des dépenses sur deux types de catégories différentes, une demande d&apos;avance et une demande de paiement seront soumises..
        /// </summary>
        public static string MISSION_ORDER_DIFF_CATEGORY_TYPES_LINK_ALERT {
            get {
                return ResourceManager.GetString("MISSION_ORDER_DIFF_CATEGORY_TYPES_LINK_ALERT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Liste des dépenses.
        /// </summary>
        public static string MISSION_ORDER_EXPENSES {
            get {
                return ResourceManager.GetString("MISSION_ORDER_EXPENSES", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Dépenses demandées.
        /// </summary>
        public static string MISSION_ORDER_EXPENSES_REQUEST_COUNT {
            get {
                return ResourceManager.GetString("MISSION_ORDER_EXPENSES_REQUEST_COUNT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Créer un ordre de mission incomplet.
        /// </summary>
        public static string MISSION_ORDER_INCOMPLETE_COUNT {
            get {
                return ResourceManager.GetString("MISSION_ORDER_INCOMPLETE_COUNT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Créer des ordres de mission incomplets.
        /// </summary>
        public static string MISSION_ORDER_INCOMPLETE_COUNT_S {
            get {
                return ResourceManager.GetString("MISSION_ORDER_INCOMPLETE_COUNT_S", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Ordres de mission.
        /// </summary>
        public static string MISSION_ORDER_LINK_LABEL_COLUMN_NAME {
            get {
                return ResourceManager.GetString("MISSION_ORDER_LINK_LABEL_COLUMN_NAME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Cliquez ici pour soumettre en mode réel.
        /// </summary>
        public static string MISSION_ORDER_MODE_CHANGE {
            get {
                return ResourceManager.GetString("MISSION_ORDER_MODE_CHANGE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Au moins une dépense doit être ajoutée à cet ordre de mission avant de pouvoir être soumis. Si vous souhaitez simplement réserver le slot d&apos;un ordre de mission, vous pouvez enregistrer un ordre de mission sans le soumettre..
        /// </summary>
        public static string MISSION_ORDER_NO_EXPENSES {
            get {
                return ResourceManager.GetString("MISSION_ORDER_NO_EXPENSES", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Ordres de mission.
        /// </summary>
        public static string MISSION_ORDER_PLURAL_NAME {
            get {
                return ResourceManager.GetString("MISSION_ORDER_PLURAL_NAME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Ordre de mission.
        /// </summary>
        public static string MISSION_ORDER_SINGULAR_NAME {
            get {
                return ResourceManager.GetString("MISSION_ORDER_SINGULAR_NAME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à L&apos;ordre de mission nécessite d&apos;autres informations. Veuillez contacter votre approbateur pour plus d&apos;informations (Ouverture du document). Cliquez pour approuver..
        /// </summary>
        public static string MISSION_ORDER_SUBMIT_BLOCKING_LINE1 {
            get {
                return ResourceManager.GetString("MISSION_ORDER_SUBMIT_BLOCKING_LINE1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à L&apos;ordre de mission nécessite d&apos;autres informations. Veuillez contacter votre approbateur pour plus d&apos;informations (Ouverture du document). Cliquez pour approuver..
        /// </summary>
        public static string MISSION_ORDER_SUBMIT_BLOCKING_LINE2 {
            get {
                return ResourceManager.GetString("MISSION_ORDER_SUBMIT_BLOCKING_LINE2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à L&apos;ordre de mission nécessite d&apos;autres informations. Veuillez contacter votre approbateur pour plus d&apos;informations (Ouverture du document). Cliquez pour approuver..
        /// </summary>
        public static string MISSION_ORDER_SUBMIT_BLOCKING_LINE3 {
            get {
                return ResourceManager.GetString("MISSION_ORDER_SUBMIT_BLOCKING_LINE3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à L&apos;ordre de mission nécessite d&apos;autres informations. Veuillez contacter votre approbateur pour plus d&apos;informations..
        /// </summary>
        public static string MISSION_ORDER_SUBMIT_BLOCKINGS_LINE1 {
            get {
                return ResourceManager.GetString("MISSION_ORDER_SUBMIT_BLOCKINGS_LINE1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Ouverture du document!.
        /// </summary>
        public static string MISSION_ORDER_SUBMIT_ERROR_TITLE {
            get {
                return ResourceManager.GetString("MISSION_ORDER_SUBMIT_ERROR_TITLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à L&apos;ordre de mission nécessite d&apos;autres informations. Veuillez contacter votre approbateur pour plus d&apos;informations (Ouverture du document). Cliquez pour approuver..
        /// </summary>
        public static string MISSION_ORDER_SUBMIT_INCOMPLETE_LINE1 {
            get {
                return ResourceManager.GetString("MISSION_ORDER_SUBMIT_INCOMPLETE_LINE1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à L&apos;ordre de mission ne peut pas avoir le statut ci-dessous.
        ///.
        /// </summary>
        public static string MISSION_ORDER_SUBMIT_INCOMPLETE_LINE3 {
            get {
                return ResourceManager.GetString("MISSION_ORDER_SUBMIT_INCOMPLETE_LINE3", resourceCulture);
            }
        }
    }
}
