namespace obsario.Resources {
    using System;
    
    
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    public partial class obsarioApp {
        
        /// <summary>
        ///   Le fichier rempli n&apos;est pas conforme au modèle, il manque au moins une colonne (identifiée en rouge ci-dessus)..
        /// </summary>
        public static string USER_MASS_IMPORT_FILE_ERROR {
            get {
                return ResourceManager.GetString("USER_MASS_IMPORT_FILE_ERROR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Fichier trouvé, vos données ont bien été récupérées.
        /// </summary>
        public static string USER_MASS_IMPORT_FILE_FOUND {
            get {
                return ResourceManager.GetString("USER_MASS_IMPORT_FILE_FOUND", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Bravo ! Votre fichier est conforme, tous les collaborateurs peuvent être importés.
        /// </summary>
        public static string USER_MASS_IMPORT_FILE_FOUND_RIGHT {
            get {
                return ResourceManager.GetString("USER_MASS_IMPORT_FILE_FOUND_RIGHT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Attention ! Certaines lignes de votre fichier ne sont pas au bon format et ne seront pas importées.
        /// </summary>
        public static string USER_MASS_IMPORT_FILE_FOUND_WRONG {
            get {
                return ResourceManager.GetString("USER_MASS_IMPORT_FILE_FOUND_WRONG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Commencer l&apos;import.
        /// </summary>
        public static string USER_MASS_IMPORT_FILE_START_IMPORT {
            get {
                return ResourceManager.GetString("USER_MASS_IMPORT_FILE_START_IMPORT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Votre fichier a été mis à jour.
        /// </summary>
        public static string USER_MASS_IMPORT_FILE_UPDATED {
            get {
                return ResourceManager.GetString("USER_MASS_IMPORT_FILE_UPDATED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cliquez sur &quot;Template d&apos;import&quot; pour télécharger la liste des champs dont vous devez impérativement disposer pour un import réussi..
        /// </summary>
        public static string USER_MASS_IMPORT_STEP1_BODY {
            get {
                return ResourceManager.GetString("USER_MASS_IMPORT_STEP1_BODY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Template d&apos;import.
        /// </summary>
        public static string USER_MASS_IMPORT_STEP1_BODY_LINK {
            get {
                return ResourceManager.GetString("USER_MASS_IMPORT_STEP1_BODY_LINK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Télécharger le modèle d&apos;import.
        /// </summary>
        public static string USER_MASS_IMPORT_STEP1_TITLE {
            get {
                return ResourceManager.GetString("USER_MASS_IMPORT_STEP1_TITLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ajouter vos données.
        /// </summary>
        public static string USER_MASS_IMPORT_STEP2_TITLE {
            get {
                return ResourceManager.GetString("USER_MASS_IMPORT_STEP2_TITLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Une fois que votre modèle d&apos;import est rempli, cliquez sur &quot;Vérifier la conformité&quot; pour vérifier que toute les cellules sont remplies avec les formats de données adéquats..
        /// </summary>
        public static string USER_MASS_IMPORT_STEP3_BODY {
            get {
                return ResourceManager.GetString("USER_MASS_IMPORT_STEP3_BODY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vérifier la conformité du fichier rempl.
        /// </summary>
        public static string USER_MASS_IMPORT_STEP3_TITLE {
            get {
                return ResourceManager.GetString("USER_MASS_IMPORT_STEP3_TITLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Importer les lignes valides, puis corrigez votre fichier et recommencez l&apos;opération..
        /// </summary>
        public static string USER_MASS_IMPORT_STEP4_BODY {
            get {
                return ResourceManager.GetString("USER_MASS_IMPORT_STEP4_BODY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Résultat de l&apos;import - erreurs.
        /// </summary>
        public static string USER_MASS_IMPORT_STEP4_ERROR_TITLE {
            get {
                return ResourceManager.GetString("USER_MASS_IMPORT_STEP4_ERROR_TITLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Importer les lignes valides.
        /// </summary>
        public static string USER_MASS_IMPORT_STEP4_TITLE {
            get {
                return ResourceManager.GetString("USER_MASS_IMPORT_STEP4_TITLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Importer.
        /// </summary>
        public static string USER_MASS_IMPORT_UPLOAD {
            get {
                return ResourceManager.GetString("USER_MASS_IMPORT_UPLOAD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vous pouvez importer vos données à tout moment.
        /// </summary>
        public static string USER_MASS_IMPORT_UPLOAD_BODY {
            get {
                return ResourceManager.GetString("USER_MASS_IMPORT_UPLOAD_BODY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Tickets restaurant
        /// </summary>
        public static string USER_MEAL_TICKET {
            get {
                return ResourceManager.GetString("USER_MEAL_TICKET", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Notification mobile
        /// </summary>
        public static string USER_MOBILE_NOTIFICATION {
            get {
                return ResourceManager.GetString("USER_MOBILE_NOTIFICATION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Permet d&apos;afficher la fenêtre de notification d&apos;alertes et messages sur l&apos;appareil mobile.
        /// </summary>
        public static string USER_MOBILE_NOTIFICATION_HINT {
            get {
                return ResourceManager.GetString("USER_MOBILE_NOTIFICATION_HINT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Nom grisé car la dépense est affectée à un fournisseur
        /// </summary>
        public static string USER_NAME_DISABLED {
            get {
                return ResourceManager.GetString("USER_NAME_DISABLED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Nouvel utilisateur
        /// </summary>
        public static string USER_NEW {
            get {
                return ResourceManager.GetString("USER_NEW", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Utilisateur par défaut non trouvé
        /// </summary>
        public static string USER_NOT_FOUND_DEFAULT_USER {
            get {
                return ResourceManager.GetString("USER_NOT_FOUND_DEFAULT_USER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   La ligne est rejetée car on ne dispose pas de l&apos;e-mail de l&apos;utilisateur et de l&apos;utilisateur par défaut pour la société.
        /// </summary>
        public static string USER_NOT_FOUND_REJECT_ROW {
            get {
                return ResourceManager.GetString("USER_NOT_FOUND_REJECT_ROW", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ces ajustements influenceront les notifications instantanées ne figurant pas dans le récapitulatif.
        /// </summary>
        public static string USER_NOTIFICATION_GEN_MAIL_INFORMATION {
            get {
                return ResourceManager.GetString("USER_NOTIFICATION_GEN_MAIL_INFORMATION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Paramètres de notifications
        /// </summary>
        public static string USER_NOTIFICATION_SETTING {
            get {
                return ResourceManager.GetString("USER_NOTIFICATION_SETTING", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sélectionner l&apos;établissement du déclarant.
        /// </summary>
        public static string USER_PARENT_ENTITY_HINT {
            get {
                return ResourceManager.GetString("USER_PARENT_ENTITY_HINT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Aucun parent.
        /// </summary>
        public static string USER_PARENT_NONE {
            get {
                return ResourceManager.GetString("USER_PARENT_NONE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Filiales effectives
        /// </summary>
        public static string USER_PARENT_STRUCTURES {
            get {
                return ResourceManager.GetString("USER_PARENT_STRUCTURES", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Un lien de changement de mot de passe va être envoyé à l&apos;adresse e-mail de l&apos;utilisateur
        /// </summary>
        public static string USER_PASSWORD_RESET_REQUESTED {
            get {
                return ResourceManager.GetString("USER_PASSWORD_RESET_REQUESTED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Mobile
        /// </summary>
        public static string USER_PHONE_MOBILE {
            get {
                return ResourceManager.GetString("USER_PHONE_MOBILE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Téléphone
        /// </summary>
        public static string USER_PHONE_PRO {
            get {
                return ResourceManager.GetString("USER_PHONE_PRO", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Téléphone
        /// </summary>
        public static string USER_PHONE_PRO_OPTIONAL {
            get {
                return ResourceManager.GetString("USER_PHONE_PRO_OPTIONAL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Identité et adresse
        /// </summary>
        public static string USER_PROFILE {
            get {
                return ResourceManager.GetString("USER_PROFILE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Les informations d&apos;adresses sont obligatoires pour les utilisateurs autorisés à utiliser la fonctionnalité de décompte des indemnités kilométriques.
        /// </summary>
        public static string USER_PROFILE_HELP {
            get {
                return ResourceManager.GetString("USER_PROFILE_HELP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Les coordonnées bancaires sont nécessaires afin que votre fournisseur puisse procéder à votre règlement.
        /// </summary>
        public static string USER_PROFILE_HELP_SUPPLIER {
            get {
                return ResourceManager.GetString("USER_PROFILE_HELP_SUPPLIER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Crédit temporaire
        /// </summary>
        public static string USER_RAISE_LIMITS {
            get {
                return ResourceManager.GetString("USER_RAISE_LIMITS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Les avances seront débitées directement sur les cartes bancaires et non pas sur les notes de frais.
        /// </summary>
        public static string USER_RAISE_LIMITS_CARDS {
            get {
                return ResourceManager.GetString("USER_RAISE_LIMITS_CARDS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Avances de trésorerie en pourcentage du total de la note de frais (avec TVA)
        /// </summary>
        public static string USER_RAISE_LIMITS_V2 {
            get {
                return ResourceManager.GetString("USER_RAISE_LIMITS_V2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Référence externe
        /// </summary>
        public static string USER_REFERENCE {
            get {
                return ResourceManager.GetString("USER_REFERENCE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Identifiant unique de l&apos;utilisateur (matricule de l&apos;utilisateur dans la base tierce). Cet identifiant doit être unique , ne peut pas contenir d&apos;espace et doit être écrit en majuscules. Cet identifiant permet de faire le lien avec votre base de données externe et facilite vos imports / exports.
        /// </summary>
        public static string USER_REFERENCE_HELP {
            get {
                return ResourceManager.GetString("USER_REFERENCE_HELP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Supprimer mon domicile/travail
        /// </summary>
        public static string USER_REMOVE_HOME_WORK_DISTANCE {
            get {
                return ResourceManager.GetString("USER_REMOVE_HOME_WORK_DISTANCE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   L&apos;administrateur est actuellement le seul profil à disposer de tous les droits possibles. Tout nouveau profil ne pourra disposer des mêmes droits. Nous vous invitons intégralement les profils métiers ci-dessous de manière à ce qu&apos;ils puissent disposer de tous les droits.
        /// </summary>
        public static string USER_ROLE_HELP {
            get {
                return ResourceManager.GetString("USER_ROLE_HELP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Capable d&apos;éditer le récapitulatif des cartes bancaires équipant les salariés.
        /// </summary>
        public static string USER_ROLE_HELP_ISSUED_CARDS {
            get {
                return ResourceManager.GetString("USER_ROLE_HELP_ISSUED_CARDS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ne peut pas traiter les ODM et les commandes, ni proposer des DA aux utilisateurs.
        /// </summary>
        public static string USER_ROLE_HELP_MINI {
            get {
                return ResourceManager.GetString("USER_ROLE_HELP_MINI", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Acteur de la politique de déplacement, capable de traiter les ODM soumises par les salariés. A mettre en place seulement si dispose d&apos;une carte Pass restauration.
        /// </summary>
        public static string USER_ROLE_HELP_MISSION_ORDER {
            get {
                return ResourceManager.GetString("USER_ROLE_HELP_MISSION_ORDER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Acteur de la politique achat, capable de gérer les DA soumises par les salariés, (étape de renseignement des informations comptables).
        /// </summary>
        public static string USER_ROLE_HELP_PROCUREMENT_REQUEST {
            get {
                return ResourceManager.GetString("USER_ROLE_HELP_PROCUREMENT_REQUEST", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Acteur de la politique achat, capable de gérer les DA earndées et éditer les BC. Nous vous invitons à mattre en place seulement les utilisateurs que vous souhaitez intégralement autoriser à traiter des commandes.
        /// </summary>
        public static string USER_ROLE_HELP_PURCHASE_REQUEST {
            get {
                return ResourceManager.GetString("USER_ROLE_HELP_PURCHASE_REQUEST", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Capaxble d&apos;importer les factures fournisseurs et de réconcilier les commandes.
        /// </summary>
        public static string USER_ROLE_HELP_SUPPLIER_INVOICE {
            get {
                return ResourceManager.GetString("USER_ROLE_HELP_SUPPLIER_INVOICE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Catégorie de l&apos;utilisateur, il peut s&apos;agir d&apos;un employé salarié, d&apos;un fournisseur, d&apos;un acheteur régulièrement une fois qu&apos;un lien entre le parc Avion est activé entre votre SI et celui du fournisseur. Enfin, il peut s&apos;agir d&apos;un acheteur qui valide les commandes.
        /// </summary>
        public static string USER_ROLE_HINT {
            get {
                return ResourceManager.GetString("USER_ROLE_HINT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vous pouvez ajouter un RIB pour ne plus avoir besoin de procéder à un virement à chaque fois que vous créez un remboursement de note de frais
        /// </summary>
        public static string USER_ROUTING_NUMBER_HELP {
            get {
                return ResourceManager.GetString("USER_ROUTING_NUMBER_HELP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sauvegarder et envoyer l&apos;invitation
        /// </summary>
        public static string USER_SAVE_AND_SEND_INVIT {
            get {
                return ResourceManager.GetString("USER_SAVE_AND_SEND_INVIT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Désactiver le changement d&apos;établissement
        /// </summary>
        public static string USER_SCHEDULED_CHANGE_COMPANY_CANCELLATION_CONFIRMATION {
            get {
                return ResourceManager.GetString("USER_SCHEDULED_CHANGE_COMPANY_CANCELLATION_CONFIRMATION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Désactiver le changement d&apos;adresse
        /// </summary>
        public static string USER_SCHEDULED_CHANGE_PROFILE_CANCELLATION_CONFIRMATION {
            get {
                return ResourceManager.GetString("USER_SCHEDULED_CHANGE_PROFILE_CANCELLATION_CONFIRMATION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Le changement d&apos;établissement programmé et pris en compte à partir du
        /// </summary>
        public static string USER_SCHEDULED_COMPANY_CHANGE_INFO {
            get {
                return ResourceManager.GetString("USER_SCHEDULED_COMPANY_CHANGE_INFO", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Le changement d&apos;adresse programmé et pris en compte à partir du
        /// </summary>
        public static string USER_SCHEDULED_PROFILE_CHANGE_INFO {
            get {
                return ResourceManager.GetString("USER_SCHEDULED_PROFILE_CHANGE_INFO", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Envoyer l&apos;invitation
        /// </summary>
        public static string USER_SEND_INVITATION {
            get {
                return ResourceManager.GetString("USER_SEND_INVITATION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Paramètres
        /// </summary>
        public static string USER_SETTINGS {
            get {
                return ResourceManager.GetString("USER_SETTINGS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Afficher
        /// </summary>
        public static string USER_SHOW_ACCOUNTING_ACCOUNT {
            get {
                return ResourceManager.GetString("USER_SHOW_ACCOUNTING_ACCOUNT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Afficher les axes analytique sur l&apos;écran de saisie d&apos;une dépense
        /// </summary>
        public static string USER_SHOW_AXES {
            get {
                return ResourceManager.GetString("USER_SHOW_AXES", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Affiche l&apos;axe paramétré agence sur l&apos;écran de saisie d&apos;une dépense auprès du déclarant. Ils sont éditables dans la dépense.
        /// </summary>
        public static string USER_SHOW_AXES_HELP {
            get {
                return ResourceManager.GetString("USER_SHOW_AXES_HELP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Afficher les mémos collaborateurs
        /// </summary>
        public static string USER_SHOW_COMMENTS {
            get {
                return ResourceManager.GetString("USER_SHOW_COMMENTS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Le mémo est configurable dans la dépense.
        /// </summary>
        public static string USER_SHOW_COMMENTS_HELP {
            get {
                return ResourceManager.GetString("USER_SHOW_COMMENTS_HELP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Saisie des justificatifs
        /// </summary>
        public static string USER_SHOW_PROOFS {
            get {
                return ResourceManager.GetString("USER_SHOW_PROOFS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Lorsque cette fonctionnalité est activée, les saisies de justificatifs sur la plateforme sont autorisées. Si cette fonctionnalité n&apos;est pas activée, seul l&apos;envoi des justificatifs par e-mail est possible.
        /// </summary>
        public static string USER_SHOW_PROOFS_HELP {
            get {
                return ResourceManager.GetString("USER_SHOW_PROOFS_HELP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Afficher les champs de validation
        /// </summary>
        public static string USER_SHOW_VALIDATION {
            get {
                return ResourceManager.GetString("USER_SHOW_VALIDATION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Identifiant SSO
        /// </summary>
        public static string USER_SSO_USERNAME {
            get {
                return ResourceManager.GetString("USER_SSO_USERNAME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Identifiant de connexion via notre service SSO dans le cas où vous avez demandé une connexion SSO de votre Annuaire LDAP à Syvetor.
        /// </summary>
        public static string USER_SSO_USERNAME_HELP {
            get {
                return ResourceManager.GetString("USER_SSO_USERNAME_HELP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Bloqué
        /// </summary>
        public static string USER_STATE_BLOCKED {
            get {
                return ResourceManager.GetString("USER_STATE_BLOCKED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Désactivé
        /// </summary>
        public static string USER_STATE_DISABLED {
            get {
                return ResourceManager.GetString("USER_STATE_DISABLED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Activé
        /// </summary>
        public static string USER_STATE_ENABLED {
            get {
                return ResourceManager.GetString("USER_STATE_ENABLED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Invitation non envoyée
        /// </summary>
        public static string USER_STATE_INVITATION_NOT_SENT {
            get {
                return ResourceManager.GetString("USER_STATE_INVITATION_NOT_SENT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   En attente d&apos;activation
        /// </summary>
        public static string USER_STATE_WAITING_ACTIVATION {
            get {
                return ResourceManager.GetString("USER_STATE_WAITING_ACTIVATION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cet utilisateur a reçu l&apos;invitation mais n&apos;a pas encore cliqué sur le lien de création de son mot de passe.
        /// </summary>
        public static string USER_STATE_WAITING_ACTIVATION_TIPS {
            get {
                return ResourceManager.GetString("USER_STATE_WAITING_ACTIVATION_TIPS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Mes informations personnelles sont complétées par les gestionnaires des utilisateurs et employés.
        /// </summary>
        public static string USER_SUBTITLE {
            get {
                return ResourceManager.GetString("USER_SUBTITLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Identifiant fiscal manquant.
        /// </summary>
        public static string USER_TAX_PAYER_IDENTIFICATION_MISSING {
            get {
                return ResourceManager.GetString("USER_TAX_PAYER_IDENTIFICATION_MISSING", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Modifier l&apos;utilisateur
        /// </summary>
        public static string USER_TITLE_EDIT {
            get {
                return ResourceManager.GetString("USER_TITLE_EDIT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Liste de vos utilisateurs
        /// </summary>
        public static string USER_TITLE_LIST {
            get {
                return ResourceManager.GetString("USER_TITLE_LIST", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Valider les dépenses au préalable par un collaborateur de l&apos;entreprise avant de les envoyer au comptable
        /// </summary>
        public static string USER_VALIDATION_ACCOUNTANT {
            get {
                return ResourceManager.GetString("USER_VALIDATION_ACCOUNTANT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   L&apos;approbation d&apos;un collaborateur sera mentionnée sur l&apos;ordre de virement et la liasse des justificatifs envoyés au comptable
        /// </summary>
        public static string USER_VALIDATION_ACCOUNTANT_DEFAULT_VALUE {
            get {
                return ResourceManager.GetString("USER_VALIDATION_ACCOUNTANT_DEFAULT_VALUE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Valider les dépenses au préalable par un employé interne à l&apos;entreprise
        /// </summary>
        public static string USER_VALIDATION_EMPLOYEE {
            get {
                return ResourceManager.GetString("USER_VALIDATION_EMPLOYEE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   L&apos;approbation d&apos;un collaborateur sera mentionnée sur l&apos;ordre de virement et la liasse des justificatifs
        /// </summary>
        public static string USER_VALIDATION_EMPLOYEE_DEFAULT_VALUE {
            get {
                return ResourceManager.GetString("USER_VALIDATION_EMPLOYEE_DEFAULT_VALUE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Valider les dépenses au préalable par un manager de cet utilisateur
        /// </summary>
        public static string USER_VALIDATION_MANAGER {
            get {
                return ResourceManager.GetString("USER_VALIDATION_MANAGER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   L&apos;approbation par un manager sera mentionnée sur l&apos;ordres de virement et la liasse des justificatifs envoyés au comptable
        /// </summary>
        public static string USER_VALIDATION_MANAGER_DEFAULT_VALUE {
            get {
                return ResourceManager.GetString("USER_VALIDATION_MANAGER_DEFAULT_VALUE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vous n&apos;avez pas parcouru toutes les instructions nécessaires pour chacunes des étapes..
        /// </summary>
        public static string USER_VALIDATION_STEP_ERROR_MESSAGE_END {
            get {
                return ResourceManager.GetString("USER_VALIDATION_STEP_ERROR_MESSAGE_END", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Une erreur de paramétrage semble être survenue sur l&apos;étape .
        /// </summary>
        public static string USER_VALIDATION_STEP_ERROR_MESSAGE_HEAD {
            get {
                return ResourceManager.GetString("USER_VALIDATION_STEP_ERROR_MESSAGE_HEAD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Étape du traitement de la facture..
        /// </summary>
        public static string USER_VALIDATION_STEP_ERROR_MESSAGE_INVOICE {
            get {
                return ResourceManager.GetString("USER_VALIDATION_STEP_ERROR_MESSAGE_INVOICE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Étape du traitement des commande..
        /// </summary>
        public static string USER_VALIDATION_STEP_ERROR_MESSAGE_ORDERS {
            get {
                return ResourceManager.GetString("USER_VALIDATION_STEP_ERROR_MESSAGE_ORDERS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Acceptez-vous de conserver l&apos;ensemble des valeurs enregistrées, ou souhaitez-vous revenir sur l&apos;étape du choix des types de montants.
        /// </summary>
        public static string USER_VALIDATION_STEP_ERROR_MESSAGE_PURCHASE_REQUEST {
            get {
                return ResourceManager.GetString("USER_VALIDATION_STEP_ERROR_MESSAGE_PURCHASE_REQUEST", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Étape du traitement des notes de frais..
        /// </summary>
        public static string USER_VALIDATION_STEP_ERROR_MESSAGE_REPORTS {
            get {
                return ResourceManager.GetString("USER_VALIDATION_STEP_ERROR_MESSAGE_REPORTS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Informations
        /// </summary>
        public static string USER_VEHICLE_INFO {
            get {
                return ResourceManager.GetString("USER_VEHICLE_INFO", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Le véhicule de l&apos;utilisateur nécessite une approbation
        /// </summary>
        public static string USER_VEHICLE_NEED_APPROVAL {
            get {
                return ResourceManager.GetString("USER_VEHICLE_NEED_APPROVAL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Lorsque l&apos;approbation est nécessaire, l&apos;ajout du véhicule sera toujours possible pour le collaborateur mais celui-ci n&apos;aura pas la possibilité de s&apos;en servir avant d&apos;avoir reçu une validation.
        /// </summary>
        public static string USER_VEHICLE_NEED_APPROVAL_TIPS {
            get {
                return ResourceManager.GetString("USER_VEHICLE_NEED_APPROVAL_TIPS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Le véhicule de l&apos;utilisateur nécessite une approbation pour être finalisé
        /// </summary>
        public static string USER_VEHICLE_NEED_APPROVAL_V2 {
            get {
                return ResourceManager.GetString("USER_VEHICLE_NEED_APPROVAL_V2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   En tenant compte des paramètres géographiques, ces ajustements influenceront les notifications immédiates ne figurant pas dans le récapitulatif.
        /// </summary>
        public static string USER_VOLUME_UNIT {
            get {
                return ResourceManager.GetString("USER_VOLUME_UNIT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Utilisateurs
        /// </summary>
        public static string USERS {
            get {
                return ResourceManager.GetString("USERS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Un fichier son envoyé quotidiennement avec comme objet &laquo;; Rapport d&apos;import des utilisateurs &raquo;.
        /// </summary>
        public static string USERS_AUTOMATIC_IMPORT_EMAIL_HINT {
            get {
                return ResourceManager.GetString("USERS_AUTOMATIC_IMPORT_EMAIL_HINT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Notifier par e-mail
        /// </summary>
        public static string USERS_AUTOMATIC_IMPORT_EMAIL_NOTIFY {
            get {
                return ResourceManager.GetString("USERS_AUTOMATIC_IMPORT_EMAIL_NOTIFY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Destinataires du rapport
        /// </summary>
        public static string USERS_AUTOMATIC_IMPORT_EMAIL_RECIPIENTS {
            get {
                return ResourceManager.GetString("USERS_AUTOMATIC_IMPORT_EMAIL_RECIPIENTS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ajouter les utilisateurs à pré-importer.
        /// </summary>
        public static string USERS_AUTOMATIC_IMPORT_HINT {
            get {
                return ResourceManager.GetString("USERS_AUTOMATIC_IMPORT_HINT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Importé chaque soir à 20h, les utilisateurs ajoutés seront importés le lendemain à 8h du matin.
        /// </summary>
        public static string USERS_AUTOMATIC_IMPORT_HINT_POPOVER {
            get {
                return ResourceManager.GetString("USERS_AUTOMATIC_IMPORT_HINT_POPOVER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Les emails ci-dessous ont étés ignorés à cause de leurs domaines suivant {0}
        /// </summary>
        public static string USERS_AUTOMATIC_IMPORT_INVALID_EMAILS {
            get {
                return ResourceManager.GetString("USERS_AUTOMATIC_IMPORT_INVALID_EMAILS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Dernier résultat d&apos;import
        /// </summary>
        public static string USERS_AUTOMATIC_IMPORT_LAST_RESULT {
            get {
                return ResourceManager.GetString("USERS_AUTOMATIC_IMPORT_LAST_RESULT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Utilisateur sélectionné
        /// </summary>
        public static string USERS_AUTOMATIC_IMPORT_SELECTED_COUNT {
            get {
                return ResourceManager.GetString("USERS_AUTOMATIC_IMPORT_SELECTED_COUNT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Création/Modification Utilisateur - pré-import
        /// </summary>
        public static string USERS_AUTOMATIC_IMPORT_TITLE {
            get {
                return ResourceManager.GetString("USERS_AUTOMATIC_IMPORT_TITLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Import automatique des utilisateurs dans l&apos;application Syvetor.
        /// </summary>
        public static string USERS_AUTOMATIC_IMPORT_TRANSFER_MODULE {
            get {
                return ResourceManager.GetString("USERS_AUTOMATIC_IMPORT_TRANSFER_MODULE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Import automatique des utilisateurs
        /// </summary>
        public static string USERS_AUTOMATIC_TRANSFER_MODULE {
            get {
                return ResourceManager.GetString("USERS_AUTOMATIC_TRANSFER_MODULE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Utilisateurs en attente d&apos;activation
        /// </summary>
        public static string USERS_AWAITING_ACTIVATION {
            get {
                return ResourceManager.GetString("USERS_AWAITING_ACTIVATION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Possible de filtrer via les entrées suivantes&nbsp;: GENERATED &amp; ACTIVE &amp; INACTIVE 
        /// </summary>
        public static string USERS_FILTER_LABEL {
            get {
                return ResourceManager.GetString("USERS_FILTER_LABEL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Période d&apos;éligibilité
        /// </summary>
        public static string USING_PERIOD {
            get {
                return ResourceManager.GetString("USING_PERIOD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Valider
        /// </summary>
        public static string VALIDATE {
            get {
                return ResourceManager.GetString("VALIDATE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pour appliquer votre modification Validez.
        /// </summary>
        public static string VALIDATE_TO_APPLY_CHANGE {
            get {
                return ResourceManager.GetString("VALIDATE_TO_APPLY_CHANGE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Tout Valider avec vérification
        /// </summary>
        public static string VALIDATE_WITH_CHECK {
            get {
                return ResourceManager.GetString("VALIDATE_WITH_CHECK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Tout Valider sans vérification
        /// </summary>
        public static string VALIDATE_WITHOUT_CHECK {
            get {
                return ResourceManager.GetString("VALIDATE_WITHOUT_CHECK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Enregistrée
        /// </summary>
        public static string VALIDATED {
            get {
                return ResourceManager.GetString("VALIDATED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Enregistrée avec modification
        /// </summary>
        public static string VALIDATED_WITH_MODIFICATION {
            get {
                return ResourceManager.GetString("VALIDATED_WITH_MODIFICATION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Validation
        /// </summary>
        public static string VALIDATION {
            get {
                return ResourceManager.GetString("VALIDATION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Une approbation est requise par votre entreprise
        /// </summary>
        public static string VALIDATION_NOT_POSSIBLE {
            get {
                return ResourceManager.GetString("VALIDATION_NOT_POSSIBLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Période de validité
        /// </summary>
        public static string VALIDITY_RANGE {
            get {
                return ResourceManager.GetString("VALIDITY_RANGE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Valeur
        /// </summary>
        public static string VALUE {
            get {
                return ResourceManager.GetString("VALUE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Des répartitions sont utilisées dans les ODM. Vous ne pouvez pas modifier la valeur Parent.
        /// </summary>
        public static string VALUE_USED_IN_REPARTITION_PARENT_VALUE_CANNOT_BE_CHANGE {
            get {
                return ResourceManager.GetString("VALUE_USED_IN_REPARTITION_PARENT_VALUE_CANNOT_BE_CHANGE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Compte comptable
        /// </summary>
        public static string VARIATION_ACCOUNTING_ACCOUNT {
            get {
                return ResourceManager.GetString("VARIATION_ACCOUNTING_ACCOUNT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   activation du Compte Comptable
        /// </summary>
        public static string VARIATION_ACCOUNTING_ACCOUNT_MODAL {
            get {
                return ResourceManager.GetString("VARIATION_ACCOUNTING_ACCOUNT_MODAL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Méthode comptable de paiement de TVA
        /// </summary>
        public static string VAT_ACCOUNTING_MODE {
            get {
                return ResourceManager.GetString("VAT_ACCOUNTING_MODE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Numéro tva
        /// </summary>
        public static string VAT_NUMBER {
            get {
                return ResourceManager.GetString("VAT_NUMBER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ajouter le numéro de TVA du fournisseur
        /// </summary>
        public static string VAT_NUMBER_NEW_INFO {
            get {
                return ResourceManager.GetString("VAT_NUMBER_NEW_INFO", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Véhicule
        /// </summary>
        public static string VEHICLE {
            get {
                return ResourceManager.GetString("VEHICLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Tous les véhicules
        /// </summary>
        public static string VEHICLE_ALL_VEHICLES {
            get {
                return ResourceManager.GetString("VEHICLE_ALL_VEHICLES", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Gestion des barèmes
        /// </summary>
        public static string VEHICLE_ALLOWANCE {
            get {
                return ResourceManager.GetString("VEHICLE_ALLOWANCE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Barèmes - besoin de personnalisation
        /// </summary>
        public static string VEHICLE_ALLOWANCE_BAREM {
            get {
                return ResourceManager.GetString("VEHICLE_ALLOWANCE_BAREM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Barèmes métiers
        /// </summary>
        public static string VEHICLE_ALLOWANCE_CLIENT {
            get {
                return ResourceManager.GetString("VEHICLE_ALLOWANCE_CLIENT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Modifiez les paramètres du véhicule(s) personnalisé(s) pour que  le CV corresponde à la puissance fiscale standard.
        /// </summary>
        public static string VEHICLE_ALLOWANCE_CLIENT_EDIT {
            get {
                return ResourceManager.GetString("VEHICLE_ALLOWANCE_CLIENT_EDIT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Véhicules employé indemnités kilomérique
        /// </summary>
        public static string VEHICLE_ALLOWANCE_EMPLOYEE {
            get {
                return ResourceManager.GetString("VEHICLE_ALLOWANCE_EMPLOYEE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   En attente d&apos;approbation
        /// </summary>
        public static string VEHICLE_APPROVAL_NEEDED {
            get {
                return ResourceManager.GetString("VEHICLE_APPROVAL_NEEDED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Approuvé
        /// </summary>
        public static string VEHICLE_APPROVED {
            get {
                return ResourceManager.GetString("VEHICLE_APPROVED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Dans le cas contraire, pensez à informer votre responsable.
        /// </summary>
        public static string VEHICLE_APPROVED_HELP {
            get {
                return ResourceManager.GetString("VEHICLE_APPROVED_HELP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Au moins un de vos justificatif a été modifié car il ne répondait pas à nos exigences.
        /// </summary>
        public static string VEHICLE_AT_LEAST_ONE_DOCUMENT_HAS_BEEN_CHANGED {
            get {
                return ResourceManager.GetString("VEHICLE_AT_LEAST_ONE_DOCUMENT_HAS_BEEN_CHANGED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Taux fixe
        /// </summary>
        public static string VEHICLE_BAREM_FIX {
            get {
                return ResourceManager.GetString("VEHICLE_BAREM_FIX", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Le barème légal défini en fonction du type de véhicule au sein de la fiscalité française n&apos;est pas pris en charge.
        /// </summary>
        public static string VEHICLE_BAREM_HINT {
            get {
                return ResourceManager.GetString("VEHICLE_BAREM_HINT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Barème legal
        /// </summary>
        public static string VEHICLE_BAREM_NEW {
            get {
                return ResourceManager.GetString("VEHICLE_BAREM_NEW", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Les données utilisées pour déterminer les montants du barème légal ne peuvent pas être modifiés (puissance fiscale) car ils sont définis au sein de la fiscalité française et sont mis à jour étape par étape.
        /// </summary>
        public static string VEHICLE_BAREM_NEW_TIPS {
            get {
                return ResourceManager.GetString("VEHICLE_BAREM_NEW_TIPS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Taux variable
        /// </summary>
        public static string VEHICLE_BAREM_VARIABLE {
            get {
                return ResourceManager.GetString("VEHICLE_BAREM_VARIABLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Marque du vehicule
        /// </summary>
        public static string VEHICLE_BRAND {
            get {
                return ResourceManager.GetString("VEHICLE_BRAND", resourceCulture);
            }
        }
        
        /// <summary>
        ///   La marque est nécessaire pour les véhicules utilisés dans la procédure d&apos;importation
        /// </summary>
        public static string VEHICLE_BRAND_HINT {
            get {
                return ResourceManager.GetString("VEHICLE_BRAND_HINT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Catégorie
        /// </summary>
        public static string VEHICLE_CATEGORY {
            get {
                return ResourceManager.GetString("VEHICLE_CATEGORY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   La catégorie est nécessaire pour les véhicules utilisés dans la procédure d&apos;importation
        /// </summary>
        public static string VEHICLE_CATEGORY_HINT {
            get {
                return ResourceManager.GetString("VEHICLE_CATEGORY_HINT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Classification
        /// </summary>
        public static string VEHICLE_CLASSIFICATION {
            get {
                return ResourceManager.GetString("VEHICLE_CLASSIFICATION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Tourisme ou utilitaire
        /// </summary>
        public static string VEHICLE_CLASSIFICATION_HELP {
            get {
                return ResourceManager.GetString("VEHICLE_CLASSIFICATION_HELP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Le véhicule doit être classé en tourisme ou utilitaire
        /// </summary>
        public static string VEHICLE_CLASSIFICATION_HINT {
            get {
                return ResourceManager.GetString("VEHICLE_CLASSIFICATION_HINT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Tourisme
        /// </summary>
        public static string VEHICLE_CLASSIFICATION_TOURISM {
            get {
                return ResourceManager.GetString("VEHICLE_CLASSIFICATION_TOURISM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Utilitaire
        /// </summary>
        public static string VEHICLE_CLASSIFICATION_UTIL {
            get {
                return ResourceManager.GetString("VEHICLE_CLASSIFICATION_UTIL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   La création de véhicule n&apos;est plus autorisée à partir du 01/11/2020. Conformément aux nouvelles normes WLTP (worldwide harmonized light duty vehicle test procedure) seuls les véhicule immatriculés à partir du 01/11/2020 peuvent être associés aux barèmes en vigueur. 
        ///Rapprochez-vous de votre DRH pour plus d&apos;informations. Nous restons à votre écoute pour tout complément d&apos;information. 
        ///L&apos;équipe Syvetor
        /// </summary>
        public static string VEHICLE_CREATION_NOT_ALLOWED {
            get {
                return ResourceManager.GetString("VEHICLE_CREATION_NOT_ALLOWED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Autorisation que le collaborateur détermine ou non le carburant utilisé
        /// </summary>
        public static string VEHICLE_DEFAULT_USER_CAN_CHANGE_FUEL {
            get {
                return ResourceManager.GetString("VEHICLE_DEFAULT_USER_CAN_CHANGE_FUEL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Type de remboursement
        /// </summary>
        public static string VEHICLE_DEFAULT_USER_CAN_CHANGE_REIMBURSMENT_METHOD {
            get {
                return ResourceManager.GetString("VEHICLE_DEFAULT_USER_CAN_CHANGE_REIMBURSMENT_METHOD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Autorisation que le collaborateur détermine le kilométrage du véhicule
        /// </summary>
        public static string VEHICLE_DEFAULT_USER_CAN_CHANGE_YEAR_KM {
            get {
                return ResourceManager.GetString("VEHICLE_DEFAULT_USER_CAN_CHANGE_YEAR_KM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ajout de justificatifs
        /// </summary>
        public static string VEHICLE_DOCUMENT_ADD_TITLE {
            get {
                return ResourceManager.GetString("VEHICLE_DOCUMENT_ADD_TITLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Choisissez votre(vos) document(s) à importer
        /// </summary>
        public static string VEHICLE_DOCUMENT_CHOICE_TITLE {
            get {
                return ResourceManager.GetString("VEHICLE_DOCUMENT_CHOICE_TITLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Commentaire
        /// </summary>
        public static string VEHICLE_DOCUMENT_COMMENT {
            get {
                return ResourceManager.GetString("VEHICLE_DOCUMENT_COMMENT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vous pouvez préciser ici la date de début ou date de fin de validité de votre justificatif, ou bien des commentaires.
        /// </summary>
        public static string VEHICLE_DOCUMENT_COMMENT_INFO {
            get {
                return ResourceManager.GetString("VEHICLE_DOCUMENT_COMMENT_INFO", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Justificatif(s)
        /// </summary>
        public static string VEHICLE_DOCUMENT_COUNT {
            get {
                return ResourceManager.GetString("VEHICLE_DOCUMENT_COUNT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Commentaires
        /// </summary>
        public static string VEHICLE_DOCUMENT_INFO_TITLE {
            get {
                return ResourceManager.GetString("VEHICLE_DOCUMENT_INFO_TITLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Type de justificatif
        /// </summary>
        public static string VEHICLE_DOCUMENT_TYPE {
            get {
                return ResourceManager.GetString("VEHICLE_DOCUMENT_TYPE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Permis de conduire
        /// </summary>
        public static string VEHICLE_DOCUMENT_TYPE_DRIVERSLICENSE {
            get {
                return ResourceManager.GetString("VEHICLE_DOCUMENT_TYPE_DRIVERSLICENSE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Justificatif d&apos;assurance
        /// </summary>
        public static string VEHICLE_DOCUMENT_TYPE_INSURANCECERTIFICATE {
            get {
                return ResourceManager.GetString("VEHICLE_DOCUMENT_TYPE_INSURANCECERTIFICATE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vérification du compteur
        /// </summary>
        public static string VEHICLE_DOCUMENT_TYPE_ODOMETERREADING {
            get {
                return ResourceManager.GetString("VEHICLE_DOCUMENT_TYPE_ODOMETERREADING", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Autres
        /// </summary>
        public static string VEHICLE_DOCUMENT_TYPE_OTHER {
            get {
                return ResourceManager.GetString("VEHICLE_DOCUMENT_TYPE_OTHER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Certificat d&apos;immatriculation
        /// </summary>
        public static string VEHICLE_DOCUMENT_TYPE_VEHICLEREGISTRATIONDOCUMENT {
            get {
                return ResourceManager.GetString("VEHICLE_DOCUMENT_TYPE_VEHICLEREGISTRATIONDOCUMENT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Justificatifs
        /// </summary>
        public static string VEHICLE_DOCUMENTS {
            get {
                return ResourceManager.GetString("VEHICLE_DOCUMENTS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vide
        /// </summary>
        public static string VEHICLE_EMPTY_CELL {
            get {
                return ResourceManager.GetString("VEHICLE_EMPTY_CELL", resourceCulture);
            }
        }
    }
}
