namespace obsario.Resources {
    using System;
    
    
    /// <summary>
    ///   Une classe de ressource fortement typée destinée, entre autres, à la consultation des chaînes localisées.
    /// </summary>
    // Cette classe a été générée automatiquement par la classe StronglyTypedResourceBuilder
    // à l'aide d'un outil, tel que ResGen ou Visual Studio.
    // Pour ajouter ou supprimer un membre, modifiez votre fichier .ResX, puis relancez ResGen
    // avec l'option /str ou régénérez votre projet VS.
    public partial class obsarioApp {

        /// <summary>
        ///   Recherche une chaîne localisée semblable à {OPTION_PROBATINGARCHIVING_HINT}.
        /// </summary>
        public static string OPTION_PROBATINGARCHIVING_HINT {
            get {
                return ResourceManager.GetString("OPTION_PROBATINGARCHIVING_HINT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à {OPTIONAL}.
        /// </summary>
        public static string OPTIONAL {
            get {
                return ResourceManager.GetString("OPTIONAL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à {OR}.
        /// </summary>
        public static string OR {
            get {
                return ResourceManager.GetString("OR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à {OTHER}.
        /// </summary>
        public static string OTHER {
            get {
                return ResourceManager.GetString("OTHER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à {Other Analytics}.
        /// </summary>
        public static string OTHER_ANALYTICS {
            get {
                return ResourceManager.GetString("OTHER_ANALYTICS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à &apos;Other&apos; Currency.
        /// </summary>
        public static string OTHER_CURRENCY {
            get {
                return ResourceManager.GetString("OTHER_CURRENCY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Other fees.
        /// </summary>
        public static string OTHER_FEES {
            get {
                return ResourceManager.GetString("OTHER_FEES", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à These parameters are related to currency fees and all the different sources linked with the Currency Server mode..
        /// </summary>
        public static string OTHER_FEES_HINT {
            get {
                return ResourceManager.GetString("OTHER_FEES_HINT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Other fees matching rules.
        /// </summary>
        public static string OTHER_FEES_MATCH_HINT {
            get {
                return ResourceManager.GetString("OTHER_FEES_MATCH_HINT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Other Merchant Categories.
        /// </summary>
        public static string OTHER_MERCHANT_CATEGORIES {
            get {
                return ResourceManager.GetString("OTHER_MERCHANT_CATEGORIES", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Other parameters.
        /// </summary>
        public static string OTHER_PARAMETERS {
            get {
                return ResourceManager.GetString("OTHER_PARAMETERS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Other Periods.
        /// </summary>
        public static string OTHER_PERIODS {
            get {
                return ResourceManager.GetString("OTHER_PERIODS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Others.
        /// </summary>
        public static string OTHERS {
            get {
                return ResourceManager.GetString("OTHERS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Out of Budget.
        /// </summary>
        public static string OUT_OF_BUDGET {
            get {
                return ResourceManager.GetString("OUT_OF_BUDGET", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Out of Dispute.
        /// </summary>
        public static string OUT_OF_DISPUTE {
            get {
                return ResourceManager.GetString("OUT_OF_DISPUTE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à This version of your browser is not supported.
        /// </summary>
        public static string OUTDATED_BROWSER {
            get {
                return ResourceManager.GetString("OUTDATED_BROWSER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à The Traveler Web Console uses the latest Internet Explorer distribution and will work best in this browser environment: Version 10 or later. You may continue to use your current browser (however some features may not work as expected). Click here to continue..
        /// </summary>
        public static string OUTDATED_BROWSER_ALLOWED {
            get {
                return ResourceManager.GetString("OUTDATED_BROWSER_ALLOWED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à For an optimal experience with our application, we recommend that you use one of the following browsers: Microsoft Edge Google Chrome Mozilla Firefox Flock Safari Chrome Frame.
        /// </summary>
        public static string OUTDATED_BROWSER_SUGESTION {
            get {
                return ResourceManager.GetString("OUTDATED_BROWSER_SUGESTION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Overheads.
        /// </summary>
        public static string OVERHEADS {
            get {
                return ResourceManager.GetString("OVERHEADS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à paid by.
        /// </summary>
        public static string PAID_BY {
            get {
                return ResourceManager.GetString("PAID_BY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à ) :.
        /// </summary>
        public static string PAID_INVOICE_TOOLTIP_END {
            get {
                return ResourceManager.GetString("PAID_INVOICE_TOOLTIP_END", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à ) :.
        /// </summary>
        public static string PAID_INVOICE_TOOLTIP_OVERDUE_END {
            get {
                return ResourceManager.GetString("PAID_INVOICE_TOOLTIP_OVERDUE_END", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Paid invoices for period (which paiement date is included in this period) : .
        /// </summary>
        public static string PAID_INVOICE_TOOLTIP_START {
            get {
                return ResourceManager.GetString("PAID_INVOICE_TOOLTIP_START", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à paid on.
        /// </summary>
        public static string PAID_ON {
            get {
                return ResourceManager.GetString("PAID_ON", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Paid Selected Invoices.
        /// </summary>
        public static string PAID_SELECTED_INVOICES {
            get {
                return ResourceManager.GetString("PAID_SELECTED_INVOICES", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Show alert for supplier invoices in Paiement section.
        /// </summary>
        public static string PAIEMENT_ALERT_SUPPLIER_INVOICES {
            get {
                return ResourceManager.GetString("PAIEMENT_ALERT_SUPPLIER_INVOICES", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à You can&apos;t modify this permission if this functionality is disabled for the profile.
        /// </summary>
        public static string PARENT_PERMISSION_DETAIL_IS_CHECKED {
            get {
                return ResourceManager.GetString("PARENT_PERMISSION_DETAIL_IS_CHECKED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à The invoice has been fully paid by several payments .
        /// </summary>
        public static string PARTIAL_F {
            get {
                return ResourceManager.GetString("PARTIAL_F", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Passfile.
        /// </summary>
        public static string PASSFILE {
            get {
                return ResourceManager.GetString("PASSFILE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Password.
        /// </summary>
        public static string PASSWORD {
            get {
                return ResourceManager.GetString("PASSWORD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Your password has been successfully changed.
        /// </summary>
        public static string PASSWORD_CHANGED {
            get {
                return ResourceManager.GetString("PASSWORD_CHANGED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Confirm password.
        /// </summary>
        public static string PASSWORD_CONFIRM {
            get {
                return ResourceManager.GetString("PASSWORD_CONFIRM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Confirm new password.
        /// </summary>
        public static string PASSWORD_CONFIRM_NEW {
            get {
                return ResourceManager.GetString("PASSWORD_CONFIRM_NEW", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Passwords don&apos;t match.
        /// </summary>
        public static string PASSWORD_DONT_MATCH {
            get {
                return ResourceManager.GetString("PASSWORD_DONT_MATCH", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à - At least one capital and one minuscule character.
        /// </summary>
        public static string PASSWORD_FORCE_MAJ_MIN {
            get {
                return ResourceManager.GetString("PASSWORD_FORCE_MAJ_MIN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à - At least one digit.
        /// </summary>
        public static string PASSWORD_FORCE_NUMBER {
            get {
                return ResourceManager.GetString("PASSWORD_FORCE_NUMBER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à - At least one special character (ex : $, *, @, =, /, #).
        /// </summary>
        public static string PASSWORD_FORCE_SPE_CHAR {
            get {
                return ResourceManager.GetString("PASSWORD_FORCE_SPE_CHAR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à - At least 8 characters in length.
        /// </summary>
        public static string PASSWORD_MIN_LENGTH {
            get {
                return ResourceManager.GetString("PASSWORD_MIN_LENGTH", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à New password.
        /// </summary>
        public static string PASSWORD_NEW {
            get {
                return ResourceManager.GetString("PASSWORD_NEW", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à The passwords don&apos;t match.
        /// </summary>
        public static string PASSWORD_NOT_MATCH {
            get {
                return ResourceManager.GetString("PASSWORD_NOT_MATCH", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à An error occurred during the change password.
        /// </summary>
        public static string PASSWORD_RESET_ERROR {
            get {
                return ResourceManager.GetString("PASSWORD_RESET_ERROR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Password rules.
        /// </summary>
        public static string PASSWORD_RULES {
            get {
                return ResourceManager.GetString("PASSWORD_RULES", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Pay invoices.
        /// </summary>
        public static string PAY_INVOICES {
            get {
                return ResourceManager.GetString("PAY_INVOICES", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Invoices awaiting prior payment authorization..
        /// </summary>
        public static string PAY_INVOICES_SECTION_TIP {
            get {
                return ResourceManager.GetString("PAY_INVOICES_SECTION_TIP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Payment transfer export type.
        /// </summary>
        public static string PAYEMENT_TRANSFER_EXPORT_TYPE_TITLE {
            get {
                return ResourceManager.GetString("PAYEMENT_TRANSFER_EXPORT_TYPE_TITLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Paying.
        /// </summary>
        public static string PAYING {
            get {
                return ResourceManager.GetString("PAYING", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à End of next month.
        /// </summary>
        public static string PAYMENT_CONDITION_ENDOFMONTH {
            get {
                return ResourceManager.GetString("PAYMENT_CONDITION_ENDOFMONTH", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à From invoice date.
        /// </summary>
        public static string PAYMENT_CONDITION_INVOICEDATE {
            get {
                return ResourceManager.GetString("PAYMENT_CONDITION_INVOICEDATE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à From invoice received date.
        /// </summary>
        public static string PAYMENT_CONDITION_INVOICERECEIVEDDATE {
            get {
                return ResourceManager.GetString("PAYMENT_CONDITION_INVOICERECEIVEDDATE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Payment date.
        /// </summary>
        public static string PAYMENT_DATE {
            get {
                return ResourceManager.GetString("PAYMENT_DATE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Filtering by payment date.
        /// </summary>
        public static string PAYMENT_DATE_FILTER {
            get {
                return ResourceManager.GetString("PAYMENT_DATE_FILTER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à paid on.
        /// </summary>
        public static string PAYMENT_DATE_SHORT_LABEL {
            get {
                return ResourceManager.GetString("PAYMENT_DATE_SHORT_LABEL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à From payment date of paid invoice.
        /// </summary>
        public static string PAYMENT_DELAY_ALERT {
            get {
                return ResourceManager.GetString("PAYMENT_DELAY_ALERT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à If this option is activated, the payment delay alert will be based on actual payment date, instead of invoice date..
        /// </summary>
        public static string PAYMENT_DELAY_ALERT_HELP_PART1 {
            get {
                return ResourceManager.GetString("PAYMENT_DELAY_ALERT_HELP_PART1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à If the expense is not paid, delay will still to be calculated from invoice date.
        /// </summary>
        public static string PAYMENT_DELAY_ALERT_HELP_PART2 {
            get {
                return ResourceManager.GetString("PAYMENT_DELAY_ALERT_HELP_PART2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Payement in foreign currency received.
        /// </summary>
        public static string PAYMENT_FOREIGN {
            get {
                return ResourceManager.GetString("PAYMENT_FOREIGN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à (amount in foreign currency).
        /// </summary>
        public static string PAYMENT_FOREIGN_CURRENCY {
            get {
                return ResourceManager.GetString("PAYMENT_FOREIGN_CURRENCY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à The expense was paid in a foreign currency..
        /// </summary>
        public static string PAYMENT_HISTORY_TIPS {
            get {
                return ResourceManager.GetString("PAYMENT_HISTORY_TIPS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à If this option is checked, the invoice hasn&apos;t be paid by a Debit Company method, and thus has to be paid by bank transfer..
        /// </summary>
        public static string PAYMENT_INTERNET {
            get {
                return ResourceManager.GetString("PAYMENT_INTERNET", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à The Payment section summarizes all outstanding supplier invoices for this period. It will be empty if all invoices have been paid. Tip : Payments to be avoided.
        /// </summary>
        public static string PAYMENT_INVOICES_TIPS {
            get {
                return ResourceManager.GetString("PAYMENT_INVOICES_TIPS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Credit account to be charged in case of unauthorized expense.
        /// </summary>
        public static string PAYMENT_METHOD_ACCOUNT_TO_CHARGED_WHEN_UNAUTHORIZED_EXPENSE {
            get {
                return ResourceManager.GetString("PAYMENT_METHOD_ACCOUNT_TO_CHARGED_WHEN_UNAUTHORIZED_EXPENSE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Additional Informations.
        /// </summary>
        public static string PAYMENT_METHOD_ADDITIONAL_INFO {
            get {
                return ResourceManager.GetString("PAYMENT_METHOD_ADDITIONAL_INFO", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à connectors.
        /// </summary>
        public static string PAYMENT_METHOD_ADDITIONAL_INFO_CONNECTORS {
            get {
                return ResourceManager.GetString("PAYMENT_METHOD_ADDITIONAL_INFO_CONNECTORS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à DESCRIPTION.
        /// </summary>
        public static string PAYMENT_METHOD_ADDITIONAL_INFO_DESCRIPTION {
            get {
                return ResourceManager.GetString("PAYMENT_METHOD_ADDITIONAL_INFO_DESCRIPTION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à probleme for the selected payment method : .
        /// </summary>
        public static string PAYMENT_METHOD_ADDITIONAL_INFO_ERROR {
            get {
                return ResourceManager.GetString("PAYMENT_METHOD_ADDITIONAL_INFO_ERROR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à You can use this intern field as a green field to integrate other falcotenn field.
        /// </summary>
        public static string PAYMENT_METHOD_ADDITIONAL_INFO_HINT {
            get {
                return ResourceManager.GetString("PAYMENT_METHOD_ADDITIONAL_INFO_HINT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à none set.
        /// </summary>
        public static string PAYMENT_METHOD_ADDITIONAL_INFO_NOCONNECTOR {
            get {
                return ResourceManager.GetString("PAYMENT_METHOD_ADDITIONAL_INFO_NOCONNECTOR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Payment Method &amp; Vehicle.
        /// </summary>
        public static string PAYMENT_METHOD_AND_VEHICLE {
            get {
                return ResourceManager.GetString("PAYMENT_METHOD_AND_VEHICLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à The unit identifier used for reconciliation with your payment method.
        /// </summary>
        public static string PAYMENT_METHOD_CARD_NUMBER_FOR_RECONCILIATION {
            get {
                return ResourceManager.GetString("PAYMENT_METHOD_CARD_NUMBER_FOR_RECONCILIATION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Debit Credit Card number mustbe unique.
        /// </summary>
        public static string PAYMENT_METHOD_CARDNUMBER_ERROR_NOT_UNIQUE {
            get {
                return ResourceManager.GetString("PAYMENT_METHOD_CARDNUMBER_ERROR_NOT_UNIQUE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Headquarter Account to be charged in case of unauthorized expense.
        /// </summary>
        public static string PAYMENT_METHOD_COUNTER_PART_ACCOUNT_CORP {
            get {
                return ResourceManager.GetString("PAYMENT_METHOD_COUNTER_PART_ACCOUNT_CORP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Debit company .
        /// </summary>
        public static string PAYMENT_METHOD_DEBIT_COMPANY {
            get {
                return ResourceManager.GetString("PAYMENT_METHOD_DEBIT_COMPANY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Debit Company.
        /// </summary>
        public static string PAYMENT_METHOD_DEBIT_COMPANY_LABEL {
            get {
                return ResourceManager.GetString("PAYMENT_METHOD_DEBIT_COMPANY_LABEL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à If this option is checked, invoice will be set to paid by the Debit Company of the payment method. If this option is not checked, payment is left pending, and invoice will be set  to paid manually from invoices pending paiements.
        /// </summary>
        public static string PAYMENT_METHOD_DEBIT_COMPANY_TIPS {
            get {
                return ResourceManager.GetString("PAYMENT_METHOD_DEBIT_COMPANY_TIPS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à If this option is checked, invoice will be set to paid by debit company. If this option is not checked, payment is left pending, and will be set either to bank transfer. If method is checked as corporate or pro, you need to fill in the additional information. For example if you use a corporate credit card, it could be the card number for automatic reconciliation. In the case of pro method, fill in the corresponding pro account number..
        /// </summary>
        public static string PAYMENT_METHOD_DEBIT_COMPANY_TIPS2 {
            get {
                return ResourceManager.GetString("PAYMENT_METHOD_DEBIT_COMPANY_TIPS2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Professional Method.
        /// </summary>
        public static string PAYMENT_METHOD_IS_PRO_METHOD {
            get {
                return ResourceManager.GetString("PAYMENT_METHOD_IS_PRO_METHOD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Pers.
        /// </summary>
        public static string PAYMENT_METHOD_PERSO_SHORT {
            get {
                return ResourceManager.GetString("PAYMENT_METHOD_PERSO_SHORT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Personal Payment.
        /// </summary>
        public static string PAYMENT_METHOD_PERSO_SHORT_TOTAL {
            get {
                return ResourceManager.GetString("PAYMENT_METHOD_PERSO_SHORT_TOTAL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Professional.
        /// </summary>
        public static string PAYMENT_METHOD_PRO {
            get {
                return ResourceManager.GetString("PAYMENT_METHOD_PRO", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Pro.
        /// </summary>
        public static string PAYMENT_METHOD_PRO_SHORT {
            get {
                return ResourceManager.GetString("PAYMENT_METHOD_PRO_SHORT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Professional Payment.
        /// </summary>
        public static string PAYMENT_METHOD_PRO_SHORT_TOTAL {
            get {
                return ResourceManager.GetString("PAYMENT_METHOD_PRO_SHORT_TOTAL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Professional payment.
        /// </summary>
        public static string PAYMENT_METHOD_PRO_TIPS {
            get {
                return ResourceManager.GetString("PAYMENT_METHOD_PRO_TIPS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à My default method.
        /// </summary>
        public static string PAYMENT_METHOD_SET_DEFAULT_ME {
            get {
                return ResourceManager.GetString("PAYMENT_METHOD_SET_DEFAULT_ME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Company default method.
        /// </summary>
        public static string PAYMENT_METHOD_SET_DEFAULT_OTHER {
            get {
                return ResourceManager.GetString("PAYMENT_METHOD_SET_DEFAULT_OTHER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Payment Method Type.
        /// </summary>
        public static string PAYMENT_METHOD_TYPE {
            get {
                return ResourceManager.GetString("PAYMENT_METHOD_TYPE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Bank Transfer.
        /// </summary>
        public static string PAYMENT_METHOD_TYPE_BANKTRANSFER {
            get {
                return ResourceManager.GetString("PAYMENT_METHOD_TYPE_BANKTRANSFER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Breakinsure.
        /// </summary>
        public static string PAYMENT_METHOD_TYPE_BREDCARD {
            get {
                return ResourceManager.GetString("PAYMENT_METHOD_TYPE_BREDCARD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Card.
        /// </summary>
        public static string PAYMENT_METHOD_TYPE_CARDN2F {
            get {
                return ResourceManager.GetString("PAYMENT_METHOD_TYPE_CARDN2F", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Cash.
        /// </summary>
        public static string PAYMENT_METHOD_TYPE_CASH {
            get {
                return ResourceManager.GetString("PAYMENT_METHOD_TYPE_CASH", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Check.
        /// </summary>
        public static string PAYMENT_METHOD_TYPE_CHECK {
            get {
                return ResourceManager.GetString("PAYMENT_METHOD_TYPE_CHECK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Personal Credit Card.
        /// </summary>
        public static string PAYMENT_METHOD_TYPE_CREDITCARD {
            get {
                return ResourceManager.GetString("PAYMENT_METHOD_TYPE_CREDITCARD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Direct Debit.
        /// </summary>
        public static string PAYMENT_METHOD_TYPE_DIRECTDEBIT {
            get {
                return ResourceManager.GetString("PAYMENT_METHOD_TYPE_DIRECTDEBIT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Electronic Tolling.
        /// </summary>
        public static string PAYMENT_METHOD_TYPE_ELECTRONICTOLLING {
            get {
                return ResourceManager.GetString("PAYMENT_METHOD_TYPE_ELECTRONICTOLLING", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Other.
        /// </summary>
        public static string PAYMENT_METHOD_TYPE_OTHER {
            get {
                return ResourceManager.GetString("PAYMENT_METHOD_TYPE_OTHER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à PayPal.
        /// </summary>
        public static string PAYMENT_METHOD_TYPE_PAYPAL {
            get {
                return ResourceManager.GetString("PAYMENT_METHOD_TYPE_PAYPAL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Virtual Credit Card.
        /// </summary>
        public static string PAYMENT_METHOD_TYPE_VIRTUALCARD {
            get {
                return ResourceManager.GetString("PAYMENT_METHOD_TYPE_VIRTUALCARD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Virtual Credit Card.
        /// </summary>
        public static string PAYMENT_METHOD_TYPE_VIRTUALCARDN2F {
            get {
                return ResourceManager.GetString("PAYMENT_METHOD_TYPE_VIRTUALCARDN2F", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à One transaction virtual card.
        /// </summary>
        public static string PAYMENT_METHOD_TYPE_VIRTUALUNIQUECARDN2F {
            get {
                return ResourceManager.GetString("PAYMENT_METHOD_TYPE_VIRTUALUNIQUECARDN2F", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Payment Methods.
        /// </summary>
        public static string PAYMENT_METHODS {
            get {
                return ResourceManager.GetString("PAYMENT_METHODS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Payment Mode.
        /// </summary>
        public static string PAYMENT_MODE {
            get {
                return ResourceManager.GetString("PAYMENT_MODE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Payment Number.
        /// </summary>
        public static string PAYMENT_NUMBER {
            get {
                return ResourceManager.GetString("PAYMENT_NUMBER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à History.
        /// </summary>
        public static string PAYMENT_TAB_HISTORY {
            get {
                return ResourceManager.GetString("PAYMENT_TAB_HISTORY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à All payments for this expense are OK. The expense can be processed for payment..
        /// </summary>
        public static string PAYMENT_VERIF_OK {
            get {
                return ResourceManager.GetString("PAYMENT_VERIF_OK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Refund.
        /// </summary>
        public static string PAYMENT_WIDTHDRAWAL {
            get {
                return ResourceManager.GetString("PAYMENT_WIDTHDRAWAL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à payment summary.
        /// </summary>
        public static string PaymentSummary {
            get {
                return ResourceManager.GetString("PaymentSummary", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à You are going to pay by PayPal but currency of this amount differs from your account currency. The payment by PayPal may change  this amount. You can zoom on the foreign amount you want to pay (click on legend) and select it to pay directly another currency.
        ///Your PayPal account currency : .
        /// </summary>
        public static string PAYPAL_AMOUNT_CONVERTED_WARNING {
            get {
                return ResourceManager.GetString("PAYPAL_AMOUNT_CONVERTED_WARNING", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Cat..
        /// </summary>
        public static string PDF_CATEGORY {
            get {
                return ResourceManager.GetString("PDF_CATEGORY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Accounting.
        /// </summary>
        public static string PDF_CATEGORY_ACCOUNTING {
            get {
                return ResourceManager.GetString("PDF_CATEGORY_ACCOUNTING", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Category of expenses summary.
        /// </summary>
        public static string PDF_CATEGORY_SUMMARIZE {
            get {
                return ResourceManager.GetString("PDF_CATEGORY_SUMMARIZE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à n° of exp..
        /// </summary>
        public static string PDF_DEPENSES_COUNT {
            get {
                return ResourceManager.GetString("PDF_DEPENSES_COUNT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Employee Number.
        /// </summary>
        public static string PDF_EMPLOYEE_NUMBER {
            get {
                return ResourceManager.GetString("PDF_EMPLOYEE_NUMBER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Re-billable Report of Expenses.
        /// </summary>
        public static string PDF_EXPENSE_REBILLABLE_REPORT_TITLE {
            get {
                return ResourceManager.GetString("PDF_EXPENSE_REBILLABLE_REPORT_TITLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Report for period : .
        /// </summary>
        public static string PDF_EXPENSE_REPORT_SUBTITLE {
            get {
                return ResourceManager.GetString("PDF_EXPENSE_REPORT_SUBTITLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Report of Expenses.
        /// </summary>
        public static string PDF_EXPENSE_REPORT_TITLE {
            get {
                return ResourceManager.GetString("PDF_EXPENSE_REPORT_TITLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Statement of Expenses.
        /// </summary>
        public static string PDF_EXPENSE_REPORT_TITLE_2 {
            get {
                return ResourceManager.GetString("PDF_EXPENSE_REPORT_TITLE_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Statement of Expenses for period : .
        /// </summary>
        public static string PDF_EXPENSE_REPORT_TITLE_3 {
            get {
                return ResourceManager.GetString("PDF_EXPENSE_REPORT_TITLE_3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Non-reimb..
        /// </summary>
        public static string PDF_LIMIT_NON_REIMBURSABLE {
            get {
                return ResourceManager.GetString("PDF_LIMIT_NON_REIMBURSABLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Reimb..
        /// </summary>
        public static string PDF_LIMIT_REIMBURSABLE {
            get {
                return ResourceManager.GetString("PDF_LIMIT_REIMBURSABLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Mileage and Fixed.
        /// </summary>
        public static string PDF_MILEAGE_TYPE_SUM {
            get {
                return ResourceManager.GetString("PDF_MILEAGE_TYPE_SUM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à No vehicle used.
        /// </summary>
        public static string PDF_NO_VEHICLE_USED {
            get {
                return ResourceManager.GetString("PDF_NO_VEHICLE_USED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Page.
        /// </summary>
        public static string PDF_PAGE {
            get {
                return ResourceManager.GetString("PDF_PAGE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Payment Method.
        /// </summary>
        public static string PDF_PAIEMENT_METHOD {
            get {
                return ResourceManager.GetString("PDF_PAIEMENT_METHOD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Payment Method Summary.
        /// </summary>
        public static string PDF_PAIEMENT_METHOD_SUMMARIZE {
            get {
                return ResourceManager.GetString("PDF_PAIEMENT_METHOD_SUMMARIZE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Professional pmnt.
        /// </summary>
        public static string PDF_PRO_PAIEMENT {
            get {
                return ResourceManager.GetString("PDF_PRO_PAIEMENT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Total rebillable to clients.
        /// </summary>
        public static string PDF_REBILLABLE {
            get {
                return ResourceManager.GetString("PDF_REBILLABLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à No re-billable expense.
        /// </summary>
        public static string PDF_REBILLABLE_NO_EXPENSE {
            get {
                return ResourceManager.GetString("PDF_REBILLABLE_NO_EXPENSE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à For the period .
        /// </summary>
        public static string PDF_SUBTITLE_AUTOMATIC {
            get {
                return ResourceManager.GetString("PDF_SUBTITLE_AUTOMATIC", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à For the month of .
        /// </summary>
        public static string PDF_SUBTITLE_FULLMONTH {
            get {
                return ResourceManager.GetString("PDF_SUBTITLE_FULLMONTH", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à for the period.
        /// </summary>
        public static string PDF_SUBTITLE_NONE {
            get {
                return ResourceManager.GetString("PDF_SUBTITLE_NONE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Tax rate (%).
        /// </summary>
        public static string PDF_TAXE_RATE {
            get {
                return ResourceManager.GetString("PDF_TAXE_RATE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Reimburs. Tax..
        /// </summary>
        public static string PDF_TAXE_RECOVERABLE {
            get {
                return ResourceManager.GetString("PDF_TAXE_RECOVERABLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Reimbursement Tax.
        /// </summary>
        public static string PDF_TAXE_RECOVERABLE_2 {
            get {
                return ResourceManager.GetString("PDF_TAXE_RECOVERABLE_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Tax summarization per rate.
        /// </summary>
        public static string PDF_TAXE_SUMMARIZE {
            get {
                return ResourceManager.GetString("PDF_TAXE_SUMMARIZE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Total reimbursable.
        /// </summary>
        public static string PDF_TOTAL_REIMBURSABLE {
            get {
                return ResourceManager.GetString("PDF_TOTAL_REIMBURSABLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Total reimbursable before cash advance.
        /// </summary>
        public static string PDF_TOTAL_REIMBURSABLE_BEFORE_ADVANCE {
            get {
                return ResourceManager.GetString("PDF_TOTAL_REIMBURSABLE_BEFORE_ADVANCE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Date.
        /// </summary>
        public static string PDF_VALIDATION_DATE {
            get {
                return ResourceManager.GetString("PDF_VALIDATION_DATE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Signature.
        /// </summary>
        public static string PDF_VALIDATION_SIGNATURE {
            get {
                return ResourceManager.GetString("PDF_VALIDATION_SIGNATURE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Distance : .
        /// </summary>
        public static string PDF_VEHICLE_DISTANCE_IN_REPORT {
            get {
                return ResourceManager.GetString("PDF_VEHICLE_DISTANCE_IN_REPORT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à km for the year 
        ///.
        /// </summary>
        public static string PDF_VEHICLE_KM_IN_YEAR {
            get {
                return ResourceManager.GetString("PDF_VEHICLE_KM_IN_YEAR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Mile for the year .
        /// </summary>
        public static string PDF_VEHICLE_MILES_IN_YEAR {
            get {
                return ResourceManager.GetString("PDF_VEHICLE_MILES_IN_YEAR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à N.S. vehicle.
        /// </summary>
        public static string PDF_VEHICLE_NON_SPECIFIED {
            get {
                return ResourceManager.GetString("PDF_VEHICLE_NON_SPECIFIED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Mileage of this report .
        /// </summary>
        public static string PDF_VEHICLE_REPORT_LAST_MILEAGE {
            get {
                return ResourceManager.GetString("PDF_VEHICLE_REPORT_LAST_MILEAGE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Vehicle Report.
        /// </summary>
        public static string PDF_VEHICLE_REPORT_TITLE {
            get {
                return ResourceManager.GetString("PDF_VEHICLE_REPORT_TITLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Vehicles summary.
        /// </summary>
        public static string PDF_VEHICLE_SUMMARIZE {
            get {
                return ResourceManager.GetString("PDF_VEHICLE_SUMMARIZE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à No category.
        /// </summary>
        public static string PDF_WITHOUT_CATEGORY {
            get {
                return ResourceManager.GetString("PDF_WITHOUT_CATEGORY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à per expense.
        /// </summary>
        public static string PER_EXPENSE {
            get {
                return ResourceManager.GetString("PER_EXPENSE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à per guest.
        /// </summary>
        public static string PER_GUEST {
            get {
                return ResourceManager.GetString("PER_GUEST", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à per guest.
        /// </summary>
        public static string PER_GUEST_PLURAL {
            get {
                return ResourceManager.GetString("PER_GUEST_PLURAL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à of.
        /// </summary>
        public static string PERCENTAGE_OF {
            get {
                return ResourceManager.GetString("PERCENTAGE_OF", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Period ..
        /// </summary>
        public static string PERIOD {
            get {
                return ResourceManager.GetString("PERIOD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Latest data..
        /// </summary>
        public static string PERIOD_ALL_DATA {
            get {
                return ResourceManager.GetString("PERIOD_ALL_DATA", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Period.
        /// </summary>
        public static string PERIOD_FILTER_LABEL {
            get {
                return ResourceManager.GetString("PERIOD_FILTER_LABEL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à First half year.
        /// </summary>
        public static string PERIOD_FIRST_HALF_YEAR {
            get {
                return ResourceManager.GetString("PERIOD_FIRST_HALF_YEAR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à First quarter.
        /// </summary>
        public static string PERIOD_FIRST_QUARTER {
            get {
                return ResourceManager.GetString("PERIOD_FIRST_QUARTER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Fourth quarter.
        /// </summary>
        public static string PERIOD_FOURTH_QUARTER {
            get {
                return ResourceManager.GetString("PERIOD_FOURTH_QUARTER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à From last month.
        /// </summary>
        public static string PERIOD_FROM_LAST_MONTH {
            get {
                return ResourceManager.GetString("PERIOD_FROM_LAST_MONTH", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Last 12 months.
        /// </summary>
        public static string PERIOD_LAST_12_MONTHS {
            get {
                return ResourceManager.GetString("PERIOD_LAST_12_MONTHS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Last 3 Months.
        /// </summary>
        public static string PERIOD_LAST_3_MONTHS {
            get {
                return ResourceManager.GetString("PERIOD_LAST_3_MONTHS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Last 30 days.
        /// </summary>
        public static string PERIOD_LAST_30_DAYS {
            get {
                return ResourceManager.GetString("PERIOD_LAST_30_DAYS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Last 6 Months.
        /// </summary>
        public static string PERIOD_LAST_6_MONTHS {
            get {
                return ResourceManager.GetString("PERIOD_LAST_6_MONTHS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Last 7 days.
        /// </summary>
        public static string PERIOD_LAST_7_DAYS {
            get {
                return ResourceManager.GetString("PERIOD_LAST_7_DAYS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Last half year.
        /// </summary>
        public static string PERIOD_LAST_HALF_YEAR {
            get {
                return ResourceManager.GetString("PERIOD_LAST_HALF_YEAR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Last Month.
        /// </summary>
        public static string PERIOD_LAST_MONTH {
            get {
                return ResourceManager.GetString("PERIOD_LAST_MONTH", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Last quarter.
        /// </summary>
        public static string PERIOD_LAST_QUARTER {
            get {
                return ResourceManager.GetString("PERIOD_LAST_QUARTER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Last week.
        /// </summary>
        public static string PERIOD_LAST_WEEK {
            get {
                return ResourceManager.GetString("PERIOD_LAST_WEEK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Last Year.
        /// </summary>
        public static string PERIOD_LAST_YEAR {
            get {
                return ResourceManager.GetString("PERIOD_LAST_YEAR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Second half year.
        /// </summary>
        public static string PERIOD_SECOND_HALF_YEAR {
            get {
                return ResourceManager.GetString("PERIOD_SECOND_HALF_YEAR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Second quarter.
        /// </summary>
        public static string PERIOD_SECOND_QUARTER {
            get {
                return ResourceManager.GetString("PERIOD_SECOND_QUARTER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Third quarter.
        /// </summary>
        public static string PERIOD_THIRD_QUARTER {
            get {
                return ResourceManager.GetString("PERIOD_THIRD_QUARTER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Current half year.
        /// </summary>
        public static string PERIOD_THIS_HALF_YEAR {
            get {
                return ResourceManager.GetString("PERIOD_THIS_HALF_YEAR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Current Month.
        /// </summary>
        public static string PERIOD_THIS_MONTH {
            get {
                return ResourceManager.GetString("PERIOD_THIS_MONTH", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Current quarter.
        /// </summary>
        public static string PERIOD_THIS_QUARTER {
            get {
                return ResourceManager.GetString("PERIOD_THIS_QUARTER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Current week.
        /// </summary>
        public static string PERIOD_THIS_WEEK {
            get {
                return ResourceManager.GetString("PERIOD_THIS_WEEK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Current Year.
        /// </summary>
        public static string PERIOD_THIS_YEAR {
            get {
                return ResourceManager.GetString("PERIOD_THIS_YEAR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Today.
        /// </summary>
        public static string PERIOD_TODAY {
            get {
                return ResourceManager.GetString("PERIOD_TODAY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Yesterday.
        /// </summary>
        public static string PERIOD_YESTERDAY {
            get {
                return ResourceManager.GetString("PERIOD_YESTERDAY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Periodicity.
        /// </summary>
        public static string PERIODICITY {
            get {
                return ResourceManager.GetString("PERIODICITY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Accounting Counting Elements.
        /// </summary>
        public static string PERM__ACCOUNTING_COUNT_ELEMENTS {
            get {
                return ResourceManager.GetString("PERM__ACCOUNTING_COUNT_ELEMENTS", resourceCulture);
            }
        }
    }
}
