#pragma warning disable 1591

namespace obsario.Resources {
    using System.Reflection;

    /// <summary>
    ///   Classe de ressource fortement typée destinée, entre autres, à la consultation des chaînes localisées.
    /// </summary>
    // Cette classe a été générée automatiquement par la classe StronglyTypedResourceBuilder
    // à l'aide d'un outil, tel que ResGen ou Visual Studio.
    // Pour ajouter ou supprimer un membre, modifiez votre fichier .ResX, puis réexécutez ResGen
    // avec l'option /str ou régénérez votre projet VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
    [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA2243:AttributeStringLiteralsShouldParseCorrectly")]
    public class ErrorMessages {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal ErrorMessages() {
        }
        
        /// <summary>
        ///   Retourne l'instance ResourceManager mise en cache utilisée par cette classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("obsario.Resources.ErrorMessages", typeof(ErrorMessages).GetTypeInfo().Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Remplace la propriété CurrentUICulture du thread actuel pour toutes
        ///   les recherches de ressources à l'aide de cette classe de ressource fortement typée.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        public static string AccessForbidden {
            get {
                return ResourceManager.GetString("AccessForbidden", resourceCulture);
            }
        }
        
        public static string ACCOUNT_LOCKED_LOGIN_ATTEMPTS {
            get {
                return ResourceManager.GetString("ACCOUNT_LOCKED_LOGIN_ATTEMPTS", resourceCulture);
            }
        }
        
        public static string AccountCanceled {
            get {
                return ResourceManager.GetString("AccountCanceled", resourceCulture);
            }
        }
        
        public static string AccountNeedWizard {
            get {
                return ResourceManager.GetString("AccountNeedWizard", resourceCulture);
            }
        }
        
        public static string AccountNotActivated {
            get {
                return ResourceManager.GetString("AccountNotActivated", resourceCulture);
            }
        }
        
        public static string BadLogin {
            get {
                return ResourceManager.GetString("BadLogin", resourceCulture);
            }
        }
        
        public static string BadPassword {
            get {
                return ResourceManager.GetString("BadPassword", resourceCulture);
            }
        }
        
        public static string BadSsoIdpForUser {
            get {
                return ResourceManager.GetString("BadSsoIdpForUser", resourceCulture);
            }
        }
        
        public static string BadSsoLogin {
            get {
                return ResourceManager.GetString("BadSsoLogin", resourceCulture);
            }
        }
        
        public static string BANK_ERROR_DIRECT_CONNECTION_ALREADY_ENABLED {
            get {
                return ResourceManager.GetString("BANK_ERROR_DIRECT_CONNECTION_ALREADY_ENABLED", resourceCulture);
            }
        }
        
        public static string BANK_ERROR_UNKNOWN_CONNECTION_TYPE {
            get {
                return ResourceManager.GetString("BANK_ERROR_UNKNOWN_CONNECTION_TYPE", resourceCulture);
            }
        }
        
        public static string CARD_ISSUING_ISSUED_CARD_CONFIGURATION_ERROR {
            get {
                return ResourceManager.GetString("CARD_ISSUING_ISSUED_CARD_CONFIGURATION_ERROR", resourceCulture);
            }
        }
        
        public static string CommunicationFailure {
            get {
                return ResourceManager.GetString("CommunicationFailure", resourceCulture);
            }
        }
        
        public static string DeviceDisabled {
            get {
                return ResourceManager.GetString("DeviceDisabled", resourceCulture);
            }
        }
        
        public static string DeviceRegisteredToAnotherUser {
            get {
                return ResourceManager.GetString("DeviceRegisteredToAnotherUser", resourceCulture);
            }
        }
        
        public static string ERROR_CANT_PAY_INVOICE {
            get {
                return ResourceManager.GetString("ERROR_CANT_PAY_INVOICE", resourceCulture);
            }
        }
        
        public static string ERROR_CONTEXT_ADVANCE_PAYMENT_MANUAL_LINK {
            get {
                return ResourceManager.GetString("ERROR_CONTEXT_ADVANCE_PAYMENT_MANUAL_LINK", resourceCulture);
            }
        }
        
        public static string ERROR_CONTEXT_AXE_VALUE_DELETE {
            get {
                return ResourceManager.GetString("ERROR_CONTEXT_AXE_VALUE_DELETE", resourceCulture);
            }
        }
        
        public static string ERROR_CONTEXT_AXE_VALUE_SAVE {
            get {
                return ResourceManager.GetString("ERROR_CONTEXT_AXE_VALUE_SAVE", resourceCulture);
            }
        }
        
        public static string ERROR_CONTEXT_DAILY_ALLOWANCE_DELETE {
            get {
                return ResourceManager.GetString("ERROR_CONTEXT_DAILY_ALLOWANCE_DELETE", resourceCulture);
            }
        }
        
        public static string ERROR_CONTEXT_DAILY_ALLOWANCE_MOVE {
            get {
                return ResourceManager.GetString("ERROR_CONTEXT_DAILY_ALLOWANCE_MOVE", resourceCulture);
            }
        }
        
        public static string ERROR_CONTEXT_DAILY_ALLOWANCE_SAVE {
            get {
                return ResourceManager.GetString("ERROR_CONTEXT_DAILY_ALLOWANCE_SAVE", resourceCulture);
            }
        }
        
        public static string ERROR_CONTEXT_DOCUMENT_ADD {
            get {
                return ResourceManager.GetString("ERROR_CONTEXT_DOCUMENT_ADD", resourceCulture);
            }
        }
        
        public static string ERROR_CONTEXT_DOCUMENT_UPDATE {
            get {
                return ResourceManager.GetString("ERROR_CONTEXT_DOCUMENT_UPDATE", resourceCulture);
            }
        }
        
        public static string ERROR_CONTEXT_EXPENSE_DELETE {
            get {
                return ResourceManager.GetString("ERROR_CONTEXT_EXPENSE_DELETE", resourceCulture);
            }
        }
        
        public static string ERROR_CONTEXT_EXPENSE_SAVE {
            get {
                return ResourceManager.GetString("ERROR_CONTEXT_EXPENSE_SAVE", resourceCulture);
            }
        }
        
        public static string ERROR_CONTEXT_FAVTRIP_SAVE {
            get {
                return ResourceManager.GetString("ERROR_CONTEXT_FAVTRIP_SAVE", resourceCulture);
            }
        }
        
        public static string ERROR_CONTEXT_RECALL_VALIDATION {
            get {
                return ResourceManager.GetString("ERROR_CONTEXT_RECALL_VALIDATION", resourceCulture);
            }
        }
        
        public static string ERROR_CONTEXT_REPORT_DELETE {
            get {
                return ResourceManager.GetString("ERROR_CONTEXT_REPORT_DELETE", resourceCulture);
            }
        }
        
        public static string ERROR_CONTEXT_REPORT_NEWSTATUS {
            get {
                return ResourceManager.GetString("ERROR_CONTEXT_REPORT_NEWSTATUS", resourceCulture);
            }
        }
        
        public static string ERROR_CONTEXT_REPORT_RECALL {
            get {
                return ResourceManager.GetString("ERROR_CONTEXT_REPORT_RECALL", resourceCulture);
            }
        }
        
        public static string ERROR_CONTEXT_REPORT_SAVE {
            get {
                return ResourceManager.GetString("ERROR_CONTEXT_REPORT_SAVE", resourceCulture);
            }
        }
        
        public static string ERROR_CONTEXT_REPORT_SUBMIT {
            get {
                return ResourceManager.GetString("ERROR_CONTEXT_REPORT_SUBMIT", resourceCulture);
            }
        }
        
        public static string ERROR_CONTEXT_REQUEST_ADVANCE_PAYMENT {
            get {
                return ResourceManager.GetString("ERROR_CONTEXT_REQUEST_ADVANCE_PAYMENT", resourceCulture);
            }
        }
        
        public static string ERROR_CONTEXT_USER_SAVE {
            get {
                return ResourceManager.GetString("ERROR_CONTEXT_USER_SAVE", resourceCulture);
            }
        }
        
        public static string ERROR_CONTEXT_VEHICLE_DELETE {
            get {
                return ResourceManager.GetString("ERROR_CONTEXT_VEHICLE_DELETE", resourceCulture);
            }
        }
        
        public static string ERROR_CONTEXT_VEHICLE_SAVE {
            get {
                return ResourceManager.GetString("ERROR_CONTEXT_VEHICLE_SAVE", resourceCulture);
            }
        }
        
        public static string ERROR_CONTEXT_VEHICLES_SAVE {
            get {
                return ResourceManager.GetString("ERROR_CONTEXT_VEHICLES_SAVE", resourceCulture);
            }
        }
        
        public static string ERROR_DISK_FULL {
            get {
                return ResourceManager.GetString("ERROR_DISK_FULL", resourceCulture);
            }
        }
        
        public static string ERROR_ISSUED_CARD_HAS_ACTIVE_CARD {
            get {
                return ResourceManager.GetString("ERROR_ISSUED_CARD_HAS_ACTIVE_CARD", resourceCulture);
            }
        }
        
        public static string ERROR_ISSUED_CARD_HAS_ACTIVE_CARD_DELETE_USER {
            get {
                return ResourceManager.GetString("ERROR_ISSUED_CARD_HAS_ACTIVE_CARD_DELETE_USER", resourceCulture);
            }
        }
        
        public static string ERROR_ISSUED_CARD_HAS_TRANSACTIONS_WITH_EXPENSES_REPORTS_NOT_REIMBURSED {
            get {
                return ResourceManager.GetString("ERROR_ISSUED_CARD_HAS_TRANSACTIONS_WITH_EXPENSES_REPORTS_NOT_REIMBURSED", resourceCulture);
            }
        }
        
        public static string ERROR_ISSUED_CARD_HAS_TRANSACTIONS_WITHOUT_EXPENSE {
            get {
                return ResourceManager.GetString("ERROR_ISSUED_CARD_HAS_TRANSACTIONS_WITHOUT_EXPENSE", resourceCulture);
            }
        }
        
        public static string ERROR_ISSUED_CARD_HAS_TRANSACTIONS_WITHOUT_EXPENSE_DELETE_USER {
            get {
                return ResourceManager.GetString("ERROR_ISSUED_CARD_HAS_TRANSACTIONS_WITHOUT_EXPENSE_DELETE_USER", resourceCulture);
            }
        }
        
        public static string ERROR_MESSAGE_CONVERSATION_ADD_ELEMENT_STATUS_CHANGED {
            get {
                return ResourceManager.GetString("ERROR_MESSAGE_CONVERSATION_ADD_ELEMENT_STATUS_CHANGED", resourceCulture);
            }
        }
        
        public static string ERROR_MESSAGE_CONVERSATION_CLOSED {
            get {
                return ResourceManager.GetString("ERROR_MESSAGE_CONVERSATION_CLOSED", resourceCulture);
            }
        }
        
        public static string ERROR_MESSAGE_CONVERSATION_DELETED {
            get {
                return ResourceManager.GetString("ERROR_MESSAGE_CONVERSATION_DELETED", resourceCulture);
            }
        }
        
        public static string ERROR_MESSAGE_CONVERSATION_DOES_NOT_EXIST {
            get {
                return ResourceManager.GetString("ERROR_MESSAGE_CONVERSATION_DOES_NOT_EXIST", resourceCulture);
            }
        }
        
        public static string ERROR_MESSAGE_DELETE_USER_IS_DIRECT_MANAGER {
            get {
                return ResourceManager.GetString("ERROR_MESSAGE_DELETE_USER_IS_DIRECT_MANAGER", resourceCulture);
            }
        }
        
        public static string ERROR_MESSAGE_DELETE_USER_LAST_ADMIN {
            get {
                return ResourceManager.GetString("ERROR_MESSAGE_DELETE_USER_LAST_ADMIN", resourceCulture);
            }
        }
        
        public static string ERROR_MESSAGE_DELETE_USER_USER_LINKED_TO_VALIDATION_STEP {
            get {
                return ResourceManager.GetString("ERROR_MESSAGE_DELETE_USER_USER_LINKED_TO_VALIDATION_STEP", resourceCulture);
            }
        }
        
        public static string ERROR_MESSAGE_DELETE_USER_USER_LINKED_TO_WORKFLOW {
            get {
                return ResourceManager.GetString("ERROR_MESSAGE_DELETE_USER_USER_LINKED_TO_WORKFLOW", resourceCulture);
            }
        }
        
        public static string ERROR_MESSAGE_DELETE_USER_USER_LINKED_TO_WORKFLOW_DETAIL {
            get {
                return ResourceManager.GetString("ERROR_MESSAGE_DELETE_USER_USER_LINKED_TO_WORKFLOW_DETAIL", resourceCulture);
            }
        }
        
        public static string ERROR_MESSAGE_ELEMENT_DELETED {
            get {
                return ResourceManager.GetString("ERROR_MESSAGE_ELEMENT_DELETED", resourceCulture);
            }
        }
        
        public static string ERROR_MESSAGE_ELEMENT_NO_EXPENSE {
            get {
                return ResourceManager.GetString("ERROR_MESSAGE_ELEMENT_NO_EXPENSE", resourceCulture);
            }
        }
        
        public static string ERROR_MESSAGE_ELEMENT_RECALL_UNTIL_STATUS_LIMITED {
            get {
                return ResourceManager.GetString("ERROR_MESSAGE_ELEMENT_RECALL_UNTIL_STATUS_LIMITED", resourceCulture);
            }
        }
        
        public static string ERROR_MESSAGE_ELEMENT_RECALL_UNTIL_STATUS_UNAUTHORIZED {
            get {
                return ResourceManager.GetString("ERROR_MESSAGE_ELEMENT_RECALL_UNTIL_STATUS_UNAUTHORIZED", resourceCulture);
            }
        }
        
        public static string ERROR_MESSAGE_ELEMENT_RECALL_WITH_OPENED_CONVERSATIONS {
            get {
                return ResourceManager.GetString("ERROR_MESSAGE_ELEMENT_RECALL_WITH_OPENED_CONVERSATIONS", resourceCulture);
            }
        }
        
        public static string ERROR_MESSAGE_ELEMENT_REJECT_WITH_OPENED_CONVERSATIONS {
            get {
                return ResourceManager.GetString("ERROR_MESSAGE_ELEMENT_REJECT_WITH_OPENED_CONVERSATIONS", resourceCulture);
            }
        }
        
        public static string ERROR_MESSAGE_ELEMENT_SUBMITTED {
            get {
                return ResourceManager.GetString("ERROR_MESSAGE_ELEMENT_SUBMITTED", resourceCulture);
            }
        }
        
        public static string ERROR_MESSAGE_EXPENSE_CARD_TRANSACTION_ALREADY_LINKED_TO_EXPENSE {
            get {
                return ResourceManager.GetString("ERROR_MESSAGE_EXPENSE_CARD_TRANSACTION_ALREADY_LINKED_TO_EXPENSE", resourceCulture);
            }
        }
        
        public static string ERROR_MESSAGE_EXPENSE_PENDING_CREATED {
            get {
                return ResourceManager.GetString("ERROR_MESSAGE_EXPENSE_PENDING_CREATED", resourceCulture);
            }
        }
        
        public static string ERROR_MESSAGE_MASS_ELEMENT_VALIDATE_WITH_OPENED_CONVERSATIONS {
            get {
                return ResourceManager.GetString("ERROR_MESSAGE_MASS_ELEMENT_VALIDATE_WITH_OPENED_CONVERSATIONS", resourceCulture);
            }
        }
        
        public static string ERROR_MESSAGE_MISSION_ORDER_REIMBURSED {
            get {
                return ResourceManager.GetString("ERROR_MESSAGE_MISSION_ORDER_REIMBURSED", resourceCulture);
            }
        }
        
        public static string ERROR_MESSAGE_REPORT_DELETED {
            get {
                return ResourceManager.GetString("ERROR_MESSAGE_REPORT_DELETED", resourceCulture);
            }
        }
        
        public static string ERROR_MESSAGE_REPORT_NO_EXPENSE {
            get {
                return ResourceManager.GetString("ERROR_MESSAGE_REPORT_NO_EXPENSE", resourceCulture);
            }
        }
        
        public static string ERROR_MESSAGE_REPORT_RECALL_UNTIL_STATUS_LIMITED {
            get {
                return ResourceManager.GetString("ERROR_MESSAGE_REPORT_RECALL_UNTIL_STATUS_LIMITED", resourceCulture);
            }
        }
        
        public static string ERROR_MESSAGE_REPORT_RECALL_UNTIL_STATUS_UNAUTHORIZED {
            get {
                return ResourceManager.GetString("ERROR_MESSAGE_REPORT_RECALL_UNTIL_STATUS_UNAUTHORIZED", resourceCulture);
            }
        }
        
        public static string ERROR_MESSAGE_REPORT_RECALL_WITH_OPENED_CONVERSATIONS {
            get {
                return ResourceManager.GetString("ERROR_MESSAGE_REPORT_RECALL_WITH_OPENED_CONVERSATIONS", resourceCulture);
            }
        }
        
        public static string ERROR_MESSAGE_REPORT_REIMBURSED {
            get {
                return ResourceManager.GetString("ERROR_MESSAGE_REPORT_REIMBURSED", resourceCulture);
            }
        }
        
        public static string ERROR_MESSAGE_REPORT_REJECT_WITH_OPENED_CONVERSATIONS {
            get {
                return ResourceManager.GetString("ERROR_MESSAGE_REPORT_REJECT_WITH_OPENED_CONVERSATIONS", resourceCulture);
            }
        }
        
        public static string ERROR_MESSAGE_REPORT_SUBMITTED {
            get {
                return ResourceManager.GetString("ERROR_MESSAGE_REPORT_SUBMITTED", resourceCulture);
            }
        }
        
        public static string ERROR_MESSAGE_REPORT_WITHOUT_TITLE {
            get {
                return ResourceManager.GetString("ERROR_MESSAGE_REPORT_WITHOUT_TITLE", resourceCulture);
            }
        }
        
        public static string ERROR_MESSAGE_USER_CANNOT_DELETE_BRED_USER {
            get {
                return ResourceManager.GetString("ERROR_MESSAGE_USER_CANNOT_DELETE_BRED_USER", resourceCulture);
            }
        }
        
        public static string ERROR_MESSAGE_USER_DELETED {
            get {
                return ResourceManager.GetString("ERROR_MESSAGE_USER_DELETED", resourceCulture);
            }
        }
        
        public static string ERROR_MESSAGE_USER_HAS_NO_MANAGER {
            get {
                return ResourceManager.GetString("ERROR_MESSAGE_USER_HAS_NO_MANAGER", resourceCulture);
            }
        }
        
        public static string ERROR_MESSAGE_USER_LAST_ADMIN {
            get {
                return ResourceManager.GetString("ERROR_MESSAGE_USER_LAST_ADMIN", resourceCulture);
            }
        }
        
        public static string ERROR_MESSAGE_USER_UNSUBMITTED_REPORT {
            get {
                return ResourceManager.GetString("ERROR_MESSAGE_USER_UNSUBMITTED_REPORT", resourceCulture);
            }
        }
        
        public static string ERROR_MESSAGE_USER_UNSUBMITTED_REPORT_BAD_PROFILE {
            get {
                return ResourceManager.GetString("ERROR_MESSAGE_USER_UNSUBMITTED_REPORT_BAD_PROFILE", resourceCulture);
            }
        }
        
        public static string ERROR_MESSAGE_USER_UNSUBMITTED_REPORT_BAD_PROFILE_V2 {
            get {
                return ResourceManager.GetString("ERROR_MESSAGE_USER_UNSUBMITTED_REPORT_BAD_PROFILE_V2", resourceCulture);
            }
        }
        
        public static string ERROR_MESSAGE_USER_UNSUBMITTED_REPORT_OR_MISSION_ORDER {
            get {
                return ResourceManager.GetString("ERROR_MESSAGE_USER_UNSUBMITTED_REPORT_OR_MISSION_ORDER", resourceCulture);
            }
        }
        
        public static string ERROR_MESSAGE_USER_UNSUBMITTED_REPORT_OR_MISSION_ORDER_BAD_PROFILE_V2 {
            get {
                return ResourceManager.GetString("ERROR_MESSAGE_USER_UNSUBMITTED_REPORT_OR_MISSION_ORDER_BAD_PROFILE_V2", resourceCulture);
            }
        }
        
        public static string ERROR_MESSAGE_USER_UNSUBMITTED_REPORT_OR_MISSION_ORDER_BAD_PROFILE_V3 {
            get {
                return ResourceManager.GetString("ERROR_MESSAGE_USER_UNSUBMITTED_REPORT_OR_MISSION_ORDER_BAD_PROFILE_V3", resourceCulture);
            }
        }
        
        public static string ERROR_MESSAGE_USER_UNSUBMITTED_REPORT_OR_MISSION_ORDER_V2 {
            get {
                return ResourceManager.GetString("ERROR_MESSAGE_USER_UNSUBMITTED_REPORT_OR_MISSION_ORDER_V2", resourceCulture);
            }
        }
        
        public static string ERROR_MESSAGE_USER_UNSUBMITTED_REPORT2 {
            get {
                return ResourceManager.GetString("ERROR_MESSAGE_USER_UNSUBMITTED_REPORT2", resourceCulture);
            }
        }
        
        public static string ERROR_MESSAGE_USERS_LAST_ADMIN {
            get {
                return ResourceManager.GetString("ERROR_MESSAGE_USERS_LAST_ADMIN", resourceCulture);
            }
        }
        
        public static string ERROR_MESSAGE_VALIDATE_ACTION_WITH_OPENED_CONVERSATIONS {
            get {
                return ResourceManager.GetString("ERROR_MESSAGE_VALIDATE_ACTION_WITH_OPENED_CONVERSATIONS", resourceCulture);
            }
        }
        
        public static string ERROR_USER_CHANGE_COMPANY_ALREADY_SCHEDULED {
            get {
                return ResourceManager.GetString("ERROR_USER_CHANGE_COMPANY_ALREADY_SCHEDULED", resourceCulture);
            }
        }
        
        public static string ERROR_USER_CHANGE_PROFILE_ALREADY_SCHEDULED {
            get {
                return ResourceManager.GetString("ERROR_USER_CHANGE_PROFILE_ALREADY_SCHEDULED", resourceCulture);
            }
        }
        
        public static string ERROR_USER_COMPANY_CHANGE_SAME_COMPANY {
            get {
                return ResourceManager.GetString("ERROR_USER_COMPANY_CHANGE_SAME_COMPANY", resourceCulture);
            }
        }
        
        public static string ERROR_USER_PROFILE_CHANGE_SAME_PROFILE {
            get {
                return ResourceManager.GetString("ERROR_USER_PROFILE_CHANGE_SAME_PROFILE", resourceCulture);
            }
        }
        
        public static string ExcludedDomainName {
            get {
                return ResourceManager.GetString("ExcludedDomainName", resourceCulture);
            }
        }
        
        public static string EXPENSE_REPORT_ERROR_CAN_NOT_VERIFY_WHEN_RECALLED {
            get {
                return ResourceManager.GetString("EXPENSE_REPORT_ERROR_CAN_NOT_VERIFY_WHEN_RECALLED", resourceCulture);
            }
        }
        
        public static string EXPENSE_REPORT_ERROR_CANT_SUBMIT {
            get {
                return ResourceManager.GetString("EXPENSE_REPORT_ERROR_CANT_SUBMIT", resourceCulture);
            }
        }
        
        public static string EXPENSE_REPORT_ERROR_ELT_PROBATING_NOT_DONE {
            get {
                return ResourceManager.GetString("EXPENSE_REPORT_ERROR_ELT_PROBATING_NOT_DONE", resourceCulture);
            }
        }
        
        public static string EXPENSE_REPORT_ERROR_PROBATING_NOT_DONE {
            get {
                return ResourceManager.GetString("EXPENSE_REPORT_ERROR_PROBATING_NOT_DONE", resourceCulture);
            }
        }
        
        public static string INCORRECT_MANAGER_ASSIGNMENT {
            get {
                return ResourceManager.GetString("INCORRECT_MANAGER_ASSIGNMENT", resourceCulture);
            }
        }
        
        public static string InternalError {
            get {
                return ResourceManager.GetString("InternalError", resourceCulture);
            }
        }
        
        public static string InvalidAuthentifiationToken {
            get {
                return ResourceManager.GetString("InvalidAuthentifiationToken", resourceCulture);
            }
        }
        
        public static string InvalidMailFormat {
            get {
                return ResourceManager.GetString("InvalidMailFormat", resourceCulture);
            }
        }
        
        public static string InvalidPasswordFormat {
            get {
                return ResourceManager.GetString("InvalidPasswordFormat", resourceCulture);
            }
        }
        
        public static string InvalidResetPasswordToken {
            get {
                return ResourceManager.GetString("InvalidResetPasswordToken", resourceCulture);
            }
        }
        
        public static string InvalidValidationToken {
            get {
                return ResourceManager.GetString("InvalidValidationToken", resourceCulture);
            }
        }
        
        public static string ISSUED_CARD_HAS_ACTIVE_CARD {
            get {
                return ResourceManager.GetString("ISSUED_CARD_HAS_ACTIVE_CARD", resourceCulture);
            }
        }
        
        public static string MailAlreadyRegistered {
            get {
                return ResourceManager.GetString("MailAlreadyRegistered", resourceCulture);
            }
        }
        
        public static string MissingDatabase {
            get {
                return ResourceManager.GetString("MissingDatabase", resourceCulture);
            }
        }
        
        public static string MISSION_ORDER_ALREADY_COMPLETE {
            get {
                return ResourceManager.GetString("MISSION_ORDER_ALREADY_COMPLETE", resourceCulture);
            }
        }
        
        public static string MISSION_ORDER_ERROR_CAN_NOT_VERIFY_WHEN_RECALLED {
            get {
                return ResourceManager.GetString("MISSION_ORDER_ERROR_CAN_NOT_VERIFY_WHEN_RECALLED", resourceCulture);
            }
        }
        
        public static string NetworkUnreachable {
            get {
                return ResourceManager.GetString("NetworkUnreachable", resourceCulture);
            }
        }
        
        public static string OPEN_ID_INVALID_SETTINGS {
            get {
                return ResourceManager.GetString("OPEN_ID_INVALID_SETTINGS", resourceCulture);
            }
        }
        
        public static string OutdatedDeviceVersion {
            get {
                return ResourceManager.GetString("OutdatedDeviceVersion", resourceCulture);
            }
        }
        
        public static string PasswordsDontMatch {
            get {
                return ResourceManager.GetString("PasswordsDontMatch", resourceCulture);
            }
        }
        
        public static string REPORT_SUBMIT_ERROR_CAN_NOT_SUBMIT_MAX_LIMIT_MONTH {
            get {
                return ResourceManager.GetString("REPORT_SUBMIT_ERROR_CAN_NOT_SUBMIT_MAX_LIMIT_MONTH", resourceCulture);
            }
        }
        
        public static string REPORT_SUBMIT_ERROR_CAN_NOT_SUBMIT_MAX_LIMIT_SUBMIT_PERIOD {
            get {
                return ResourceManager.GetString("REPORT_SUBMIT_ERROR_CAN_NOT_SUBMIT_MAX_LIMIT_SUBMIT_PERIOD", resourceCulture);
            }
        }
        
        public static string REPORT_SUBMIT_ERROR_CAN_NOT_SUBMIT_MAX_LIMIT_WEEK {
            get {
                return ResourceManager.GetString("REPORT_SUBMIT_ERROR_CAN_NOT_SUBMIT_MAX_LIMIT_WEEK", resourceCulture);
            }
        }
        
        public static string REPORT_SUBMIT_ERROR_SUBMISSION_NOT_AUTHORIZE_BY_MONTH {
            get {
                return ResourceManager.GetString("REPORT_SUBMIT_ERROR_SUBMISSION_NOT_AUTHORIZE_BY_MONTH", resourceCulture);
            }
        }
        
        public static string REPORT_SUBMIT_ERROR_SUBMISSION_NOT_AUTHORIZE_GENERAL {
            get {
                return ResourceManager.GetString("REPORT_SUBMIT_ERROR_SUBMISSION_NOT_AUTHORIZE_GENERAL", resourceCulture);
            }
        }
        
        public static string SAML_INVALID_SETTINGS {
            get {
                return ResourceManager.GetString("SAML_INVALID_SETTINGS", resourceCulture);
            }
        }
        
        public static string SSO_LOGIN_NOT_ALLOWED {
            get {
                return ResourceManager.GetString("SSO_LOGIN_NOT_ALLOWED", resourceCulture);
            }
        }
        
        public static string SSO_NO_USER_FOUND {
            get {
                return ResourceManager.GetString("SSO_NO_USER_FOUND", resourceCulture);
            }
        }
        
        public static string SsoLoginNeeded {
            get {
                return ResourceManager.GetString("SsoLoginNeeded", resourceCulture);
            }
        }
        
        public static string STEP_ALREADY_VALIDATED {
            get {
                return ResourceManager.GetString("STEP_ALREADY_VALIDATED", resourceCulture);
            }
        }
        
        public static string SubscriptionExpired {
            get {
                return ResourceManager.GetString("SubscriptionExpired", resourceCulture);
            }
        }
        
        public static string SubscriptionExpiredUser {
            get {
                return ResourceManager.GetString("SubscriptionExpiredUser", resourceCulture);
            }
        }
        
        public static string SUPPLIER_INVOICE_ACC_ERROR_PROBATING_NOT_DONE {
            get {
                return ResourceManager.GetString("SUPPLIER_INVOICE_ACC_ERROR_PROBATING_NOT_DONE", resourceCulture);
            }
        }
        
        public static string TermsAndConditionsNotAccepted {
            get {
                return ResourceManager.GetString("TermsAndConditionsNotAccepted", resourceCulture);
            }
        }
        
        public static string Timeout {
            get {
                return ResourceManager.GetString("Timeout", resourceCulture);
            }
        }
        
        public static string UnknownDevice {
            get {
                return ResourceManager.GetString("UnknownDevice", resourceCulture);
            }
        }
        
        public static string UserCanceled {
            get {
                return ResourceManager.GetString("UserCanceled", resourceCulture);
            }
        }
    }
}

#pragma warning restore 1591
