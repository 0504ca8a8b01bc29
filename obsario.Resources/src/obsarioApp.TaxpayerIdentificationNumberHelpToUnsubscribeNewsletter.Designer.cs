namespace obsario.Resources {
    /// <summary>
    ///   Une classe de ressource fortement typée destinée, entre autres choses, à la consultation des chaînes localisées.
    /// </summary>
    public partial class obsarioApp {

        /// <summary>
        ///   Recherche une chaîne localisée semblable à The registration number given = Inconnu or undefinedference is a field of 26 alphanumeric characters..
        /// </summary>
        public static string TAXPAYER_IDENTIFICATION_NUMBER_HELP {
            get {
                return ResourceManager.GetString("TAXPAYER_IDENTIFICATION_NUMBER_HELP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Technical Information.
        /// </summary>
        public static string TECHNICAL_INFO {
            get {
                return ResourceManager.GetString("TECHNICAL_INFO", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Le modèle envoyé est composé de ligne(s) de deux types différents. \nLa 3ème ligne contient des champs de structure de &apos;Id. masque&apos; ..
        /// </summary>
        public static string TEMPLATE_CHANGE_MASTER_TYPE_ERROR {
            get {
                return ResourceManager.GetString("TEMPLATE_CHANGE_MASTER_TYPE_ERROR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Etes-vous sur de vouloir supprimer ce modèle ?.
        /// </summary>
        public static string TEMPLATE_DELETE_MESSAGE {
            get {
                return ResourceManager.GetString("TEMPLATE_DELETE_MESSAGE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Modèle du fichier d&apos;import.
        /// </summary>
        public static string TEMPLATE_OF_THE_IMPORT_FILE {
            get {
                return ResourceManager.GetString("TEMPLATE_OF_THE_IMPORT_FILE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à List of templates.
        /// </summary>
        public static string TEMPLATE_TITLE_LIST {
            get {
                return ResourceManager.GetString("TEMPLATE_TITLE_LIST", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche le modèle localisé du mot de passe temporaire générique.
        /// </summary>
        public static string TEMPORARY_GENERIC_PWD {
            get {
                return ResourceManager.GetString("TEMPORARY_GENERIC_PWD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Test.
        /// </summary>
        public static string TEST {
            get {
                return ResourceManager.GetString("TEST", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Test connection.
        /// </summary>
        public static string TEST_CONNECTION {
            get {
                return ResourceManager.GetString("TEST_CONNECTION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à The test is running.
        /// </summary>
        public static string TEST_RUNNING {
            get {
                return ResourceManager.GetString("TEST_RUNNING", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à This is equivalent to.
        /// </summary>
        public static string THAT_IS_EQUIVALENT_TO {
            get {
                return ResourceManager.GetString("THAT_IS_EQUIVALENT_TO", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à The amount.
        /// </summary>
        public static string THE_AMOUNT {
            get {
                return ResourceManager.GetString("THE_AMOUNT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à The attachment format is not valid.
        /// </summary>
        public static string THE_ATTACHMENT_FORMAT_IS_NOT_VALID {
            get {
                return ResourceManager.GetString("THE_ATTACHMENT_FORMAT_IS_NOT_VALID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Only pdf,png and jpeg files are supported.
        /// </summary>
        public static string THE_ATTACHMENT_FORMAT_IS_NOT_VALID_DESCRIPTION {
            get {
                return ResourceManager.GetString("THE_ATTACHMENT_FORMAT_IS_NOT_VALID_DESCRIPTION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à The text.
        /// </summary>
        public static string THE_TEXT {
            get {
                return ResourceManager.GetString("THE_TEXT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Third month.
        /// </summary>
        public static string THIRD_MONTH {
            get {
                return ResourceManager.GetString("THIRD_MONTH", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à CETTE MOIS.
        /// </summary>
        public static string THIS_MONTH {
            get {
                return ResourceManager.GetString("THIS_MONTH", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche le séparateur de milliers localisé.
        /// </summary>
        public static string THOUSANDSPLIT {
            get {
                return ResourceManager.GetString("THOUSANDSPLIT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Thursday.
        /// </summary>
        public static string THURSDAY {
            get {
                return ResourceManager.GetString("THURSDAY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Thu.
        /// </summary>
        public static string THURSDAY_SHORT {
            get {
                return ResourceManager.GetString("THURSDAY_SHORT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Time.
        /// </summary>
        public static string TIME {
            get {
                return ResourceManager.GetString("TIME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Time from.
        /// </summary>
        public static string TIME_FROM {
            get {
                return ResourceManager.GetString("TIME_FROM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Time to.
        /// </summary>
        public static string TIME_TO {
            get {
                return ResourceManager.GetString("TIME_TO", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Administrative Action Timeline.
        /// </summary>
        public static string TIMELINE_ADMIN_CAPTION {
            get {
                return ResourceManager.GetString("TIMELINE_ADMIN_CAPTION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à fully rejected.
        /// </summary>
        public static string TIMELINE_FULLYREJECTED {
            get {
                return ResourceManager.GetString("TIMELINE_FULLYREJECTED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Next step.
        /// </summary>
        public static string TIMELINE_NEXT_STEP {
            get {
                return ResourceManager.GetString("TIMELINE_NEXT_STEP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à recall.
        /// </summary>
        public static string TIMELINE_RECALL {
            get {
                return ResourceManager.GetString("TIMELINE_RECALL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Step of approval.
        /// </summary>
        public static string TIMELINE_WAIT_STEP {
            get {
                return ResourceManager.GetString("TIMELINE_WAIT_STEP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Timezone.
        /// </summary>
        public static string TIMEZONE {
            get {
                return ResourceManager.GetString("TIMEZONE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur de paramétrage du SSO.
        /// </summary>
        public static string TITLE_NOT_DEFINE_GENERIC_PWD {
            get {
                return ResourceManager.GetString("TITLE_NOT_DEFINE_GENERIC_PWD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Alerte de sécurité.
        /// </summary>
        public static string TITLE_WARNING_GENERIC_PWD_SECURITY {
            get {
                return ResourceManager.GetString("TITLE_WARNING_GENERIC_PWD_SECURITY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à To.
        /// </summary>
        public static string TO {
            get {
                return ResourceManager.GetString("TO", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à List of the transactions to be accounted.
        /// </summary>
        public static string TO_BE_ACCOUNTED_BY_FILTER {
            get {
                return ResourceManager.GetString("TO_BE_ACCOUNTED_BY_FILTER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à To be approved.
        /// </summary>
        public static string TO_BE_APPROVED_BY_FILTER {
            get {
                return ResourceManager.GetString("TO_BE_APPROVED_BY_FILTER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Today.
        /// </summary>
        public static string TODAY {
            get {
                return ResourceManager.GetString("TODAY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Tolerance.
        /// </summary>
        public static string TOLERANCE_LABEL {
            get {
                return ResourceManager.GetString("TOLERANCE_LABEL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Too many results to show (max 100).
        /// </summary>
        public static string TOO_MANY_RESULT {
            get {
                return ResourceManager.GetString("TOO_MANY_RESULT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Total.
        /// </summary>
        public static string TOTAL {
            get {
                return ResourceManager.GetString("TOTAL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Total amount to pay (TTC).
        /// </summary>
        public static string TOTAL_AMOUNT_TO_PAY {
            get {
                return ResourceManager.GetString("TOTAL_AMOUNT_TO_PAY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Total à régler (Partie exigible).
        /// </summary>
        public static string TOTAL_OVERDUE_AMOUNT_TO_PAY {
            get {
                return ResourceManager.GetString("TOTAL_OVERDUE_AMOUNT_TO_PAY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Total price tax excluded (HT).
        /// </summary>
        public static string TOTAL_PRICE_TAX_EXCLUDED {
            get {
                return ResourceManager.GetString("TOTAL_PRICE_TAX_EXCLUDED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Total price (TTC).
        /// </summary>
        public static string TOTAL_PRICE_TTC {
            get {
                return ResourceManager.GetString("TOTAL_PRICE_TTC", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Tracking number.
        /// </summary>
        public static string TRACKING_NUMBER {
            get {
                return ResourceManager.GetString("TRACKING_NUMBER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Transaction amount (TTC).
        /// </summary>
        public static string TRANSACTION_AMOUNT_TTC {
            get {
                return ResourceManager.GetString("TRANSACTION_AMOUNT_TTC", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Transaction amount.
        /// </summary>
        public static string TRANSACTION_AMOUT {
            get {
                return ResourceManager.GetString("TRANSACTION_AMOUT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à {Transaction_count, plural, =0 {Aucune transaction} =1 {1 transaction} other {# transactions}}.
        /// </summary>
        public static string TRANSACTION_COUNT {
            get {
                return ResourceManager.GetString("TRANSACTION_COUNT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à 1 transaction.
        /// </summary>
        public static string TRANSACTION_COUNT_SINGULAR {
            get {
                return ResourceManager.GetString("TRANSACTION_COUNT_SINGULAR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Transaction expense splitted {additionnal_transaction, plural, =0 {} other {pour # notes de frais - vous avez accès à données uniquement de note(s) de frais}}.
        /// </summary>
        public static string TRANSACTION_EXPENSES_SPLITTED_OTHER_PLURAL {
            get {
                return ResourceManager.GetString("TRANSACTION_EXPENSES_SPLITTED_OTHER_PLURAL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Transaction expense splitted {additionnal_transaction, plural, =0 {} other {pour # note de frais - vous avez accès à données uniquement de note(s) de frais}}.
        /// </summary>
        public static string TRANSACTION_EXPENSES_SPLITTED_OTHER_SINGULAR {
            get {
                return ResourceManager.GetString("TRANSACTION_EXPENSES_SPLITTED_OTHER_SINGULAR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Limit.
        /// </summary>
        public static string TRANSACTION_LIMIT {
            get {
                return ResourceManager.GetString("TRANSACTION_LIMIT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Current month of {month_name}.
        /// </summary>
        public static string TRANSACTION_PERIOD_THIS_MONTH_TOOLTIP {
            get {
                return ResourceManager.GetString("TRANSACTION_PERIOD_THIS_MONTH_TOOLTIP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Today&apos;s transaction.
        /// </summary>
        public static string TRANSACTION_PERIOD_TODAY_TOOLTIP {
            get {
                return ResourceManager.GetString("TRANSACTION_PERIOD_TODAY_TOOLTIP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Authentication error (PIN).
        /// </summary>
        public static string TRANSACTION_REFUSAL_REASON_BYPASSPIN {
            get {
                return ResourceManager.GetString("TRANSACTION_REFUSAL_REASON_BYPASSPIN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Authentication error (CAVV decline).
        /// </summary>
        public static string TRANSACTION_REFUSAL_REASON_CAVVDECLINE {
            get {
                return ResourceManager.GetString("TRANSACTION_REFUSAL_REASON_CAVVDECLINE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Transaction refused by policy (contactless per transaction).
        /// </summary>
        public static string TRANSACTION_REFUSAL_REASON_CONTACTLESSPERTRANSACTION {
            get {
                return ResourceManager.GetString("TRANSACTION_REFUSAL_REASON_CONTACTLESSPERTRANSACTION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Transaction refused by policy (contactless since the last PIN).
        /// </summary>
        public static string TRANSACTION_REFUSAL_REASON_CONTACTLESSSINCELASTPIN {
            get {
                return ResourceManager.GetString("TRANSACTION_REFUSAL_REASON_CONTACTLESSSINCELASTPIN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Transaction refused by policy (contactless).
        /// </summary>
        public static string TRANSACTION_REFUSAL_REASON_CONTACTLESSTRANSACTIONRULEFAILED {
            get {
                return ResourceManager.GetString("TRANSACTION_REFUSAL_REASON_CONTACTLESSTRANSACTIONRULEFAILED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Transaction refused by policy (daily limit).
        /// </summary>
        public static string TRANSACTION_REFUSAL_REASON_DAILYLIMITTRANSACTIONRULEFAILED {
            get {
                return ResourceManager.GetString("TRANSACTION_REFUSAL_REASON_DAILYLIMITTRANSACTIONRULEFAILED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Transaction refused by policy (distance between transaction).
        /// </summary>
        public static string TRANSACTION_REFUSAL_REASON_DISTANCEBETWEENTRANSACTION {
            get {
                return ResourceManager.GetString("TRANSACTION_REFUSAL_REASON_DISTANCEBETWEENTRANSACTION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Cryptographic error (CVC2).
        /// </summary>
        public static string TRANSACTION_REFUSAL_REASON_ERRORCVC2 {
            get {
                return ResourceManager.GetString("TRANSACTION_REFUSAL_REASON_ERRORCVC2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Incorrect validity date.
        /// </summary>
        public static string TRANSACTION_REFUSAL_REASON_ERRORINPUTEXPIRYDATECHECK {
            get {
                return ResourceManager.GetString("TRANSACTION_REFUSAL_REASON_ERRORINPUTEXPIRYDATECHECK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Authentication error (PIN).
        /// </summary>
        public static string TRANSACTION_REFUSAL_REASON_ERRORPIN {
            get {
                return ResourceManager.GetString("TRANSACTION_REFUSAL_REASON_ERRORPIN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Authentication error (PIN).
        /// </summary>
        public static string TRANSACTION_REFUSAL_REASON_ERRORPININVALID {
            get {
                return ResourceManager.GetString("TRANSACTION_REFUSAL_REASON_ERRORPININVALID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Transaction refused by policy (transactions abroad).
        /// </summary>
        public static string TRANSACTION_REFUSAL_REASON_FOREIGNTRANSACTIONRULEFAILED {
            get {
                return ResourceManager.GetString("TRANSACTION_REFUSAL_REASON_FOREIGNTRANSACTIONRULEFAILED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Transactions at a high frequency.
        /// </summary>
        public static string TRANSACTION_REFUSAL_REASON_HIGHFREQUENCY {
            get {
                return ResourceManager.GetString("TRANSACTION_REFUSAL_REASON_HIGHFREQUENCY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Transaction refused by policy (hours).
        /// </summary>
        public static string TRANSACTION_REFUSAL_REASON_HOURSTRANSACTIONRULEFAILED {
            get {
                return ResourceManager.GetString("TRANSACTION_REFUSAL_REASON_HOURSTRANSACTIONRULEFAILED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Closed or blocked card.
        /// </summary>
        public static string TRANSACTION_REFUSAL_REASON_INACTIVECARD {
            get {
                return ResourceManager.GetString("TRANSACTION_REFUSAL_REASON_INACTIVECARD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Insufficient available balance.
        /// </summary>
        public static string TRANSACTION_REFUSAL_REASON_INSUFFICIENTAVAILABLEBALANCE {
            get {
                return ResourceManager.GetString("TRANSACTION_REFUSAL_REASON_INSUFFICIENTAVAILABLEBALANCE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Transaction refused by policy (internet).
        /// </summary>
        public static string TRANSACTION_REFUSAL_REASON_INTERNETTRANSACTIONRULEFAILED {
            get {
                return ResourceManager.GetString("TRANSACTION_REFUSAL_REASON_INTERNETTRANSACTIONRULEFAILED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Magnetic stripe card not authorized.
        /// </summary>
        public static string TRANSACTION_REFUSAL_REASON_MAGSTRIPE {
            get {
                return ResourceManager.GetString("TRANSACTION_REFUSAL_REASON_MAGSTRIPE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Authentication error (PIN).
        /// </summary>
        public static string TRANSACTION_REFUSAL_REASON_MAXPINOFFLINE {
            get {
                return ResourceManager.GetString("TRANSACTION_REFUSAL_REASON_MAXPINOFFLINE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Authentication error (PIN).
        /// </summary>
        public static string TRANSACTION_REFUSAL_REASON_MAXPINONLINE {
            get {
                return ResourceManager.GetString("TRANSACTION_REFUSAL_REASON_MAXPINONLINE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Missing MCC.
        /// </summary>
        public static string TRANSACTION_REFUSAL_REASON_MCC_NOVALUE {
            get {
                return ResourceManager.GetString("TRANSACTION_REFUSAL_REASON_MCC_NOVALUE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Transaction refused by policy (merchant activity).
        /// </summary>
        public static string TRANSACTION_REFUSAL_REASON_MCCTRANSACTIONRULEFAILED {
            get {
                return ResourceManager.GetString("TRANSACTION_REFUSAL_REASON_MCCTRANSACTIONRULEFAILED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Transaction refused by policy (monthly limit).
        /// </summary>
        public static string TRANSACTION_REFUSAL_REASON_MONTHLYLIMITTRANSACTIONRULEFAILED {
            get {
                return ResourceManager.GetString("TRANSACTION_REFUSAL_REASON_MONTHLYLIMITTRANSACTIONRULEFAILED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Missing CVC2 code.
        /// </summary>
        public static string TRANSACTION_REFUSAL_REASON_NOCVCSENT {
            get {
                return ResourceManager.GetString("TRANSACTION_REFUSAL_REASON_NOCVCSENT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à No exemption.
        /// </summary>
        public static string TRANSACTION_REFUSAL_REASON_NOEXEMPTION {
            get {
                return ResourceManager.GetString("TRANSACTION_REFUSAL_REASON_NOEXEMPTION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à One-shot card used.
        /// </summary>
        public static string TRANSACTION_REFUSAL_REASON_ONETIMECARDALREADYUSED {
            get {
                return ResourceManager.GetString("TRANSACTION_REFUSAL_REASON_ONETIMECARDALREADYUSED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Transaction refused by policy (transaction ceiling).
        /// </summary>
        public static string TRANSACTION_REFUSAL_REASON_PERTRANSACTIONLIMITTRANSACTIONRULEFAILED {
            get {
                return ResourceManager.GetString("TRANSACTION_REFUSAL_REASON_PERTRANSACTIONLIMITTRANSACTIONRULEFAILED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Transaction refused by bank.
        /// </summary>
        public static string TRANSACTION_REFUSAL_REASON_REFUSED {
            get {
                return ResourceManager.GetString("TRANSACTION_REFUSAL_REASON_REFUSED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Transaction refused by policy (daily transactions).
        /// </summary>
        public static string TRANSACTION_REFUSAL_REASON_TODAYTRANSACTIONRULEFAILED {
            get {
                return ResourceManager.GetString("TRANSACTION_REFUSAL_REASON_TODAYTRANSACTIONRULEFAILED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Transaction refused by policy (unjustified expenses).
        /// </summary>
        public static string TRANSACTION_REFUSAL_REASON_UNJUSTIFIEDTRANSACTIONRULEFAILED {
            get {
                return ResourceManager.GetString("TRANSACTION_REFUSAL_REASON_UNJUSTIFIEDTRANSACTIONRULEFAILED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Transaction refused by policy (weekly limit).
        /// </summary>
        public static string TRANSACTION_REFUSAL_REASON_WEEKLYLIMITTRANSACTIONRULEFAILED {
            get {
                return ResourceManager.GetString("TRANSACTION_REFUSAL_REASON_WEEKLYLIMITTRANSACTIONRULEFAILED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Transaction refused by policy (transactions in CASH).
        /// </summary>
        public static string TRANSACTION_REFUSAL_REASON_WITHDRAWTRANSACTIONRULEFAILED {
            get {
                return ResourceManager.GetString("TRANSACTION_REFUSAL_REASON_WITHDRAWTRANSACTIONRULEFAILED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Without justification.
        /// </summary>
        public static string TRANSACTION_WITHOUT_JUSTIFICATION {
            get {
                return ResourceManager.GetString("TRANSACTION_WITHOUT_JUSTIFICATION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Without justification after the deadline.
        /// </summary>
        public static string TRANSACTION_WITHOUT_JUSTIFICATION_TOOLTIP {
            get {
                return ResourceManager.GetString("TRANSACTION_WITHOUT_JUSTIFICATION_TOOLTIP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Card transactions.
        /// </summary>
        public static string TRANSACTIONS_LIST_TITLE {
            get {
                return ResourceManager.GetString("TRANSACTIONS_LIST_TITLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à My transactions.
        /// </summary>
        public static string TRANSACTIONS_MY_LIST_TITLE {
            get {
                return ResourceManager.GetString("TRANSACTIONS_MY_LIST_TITLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à This expense is not ready to approve..
        /// </summary>
        public static string TRANSFER_APPROVE_ERROR {
            get {
                return ResourceManager.GetString("TRANSFER_APPROVE_ERROR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à The expense needs to have been transferred before you can approve.
        /// </summary>
        public static string TRANSFER_APPROVE_TOOLTIP {
            get {
                return ResourceManager.GetString("TRANSFER_APPROVE_TOOLTIP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à E-mail.
        /// </summary>
        public static string TRANSFER_EMAIL {
            get {
                return ResourceManager.GetString("TRANSFER_EMAIL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Each E-mail is associated to a unique entry. .
        /// </summary>
        public static string TRANSFER_EMAIL_HELP_PART_1 {
            get {
                return ResourceManager.GetString("TRANSFER_EMAIL_HELP_PART_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à If you have multiple destinations, please contact your administrator..
        /// </summary>
        public static string TRANSFER_EMAIL_HELP_PART_2 {
            get {
                return ResourceManager.GetString("TRANSFER_EMAIL_HELP_PART_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Traducteur.
        /// </summary>
        public static string TRANSLATE {
            get {
                return ResourceManager.GetString("TRANSLATE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Translate selected document.
        /// </summary>
        public static string TRANSLATE_SELECTED_DOCUMENT {
            get {
                return ResourceManager.GetString("TRANSLATE_SELECTED_DOCUMENT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à An error is occurred during the translation. We apologize and  try again..
        /// </summary>
        public static string TRANSLATE_SELECTED_DOCUMENT_ERROR {
            get {
                return ResourceManager.GetString("TRANSLATE_SELECTED_DOCUMENT_ERROR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Translation unavailable..
        /// </summary>
        public static string TRANSLATION_UNAVAILABLE {
            get {
                return ResourceManager.GetString("TRANSLATION_UNAVAILABLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Travel agencies.
        /// </summary>
        public static string TRAVEL_AGENCIES {
            get {
                return ResourceManager.GetString("TRAVEL_AGENCIES", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Travel Connector.
        /// </summary>
        public static string TRAVEL_CONNECTOR {
            get {
                return ResourceManager.GetString("TRAVEL_CONNECTOR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à From {0} to {1}.
        /// </summary>
        public static string TRAVEL_PERIOD_FROM_TO {
            get {
                return ResourceManager.GetString("TRAVEL_PERIOD_FROM_TO", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Please note that invoices for the travel must be added to the Travel Perk E.R.N file. Please contact the Travel Perk support for more details..
        /// </summary>
        public static string TRAVEL_PERK_CONNECTOR_HINT {
            get {
                return ResourceManager.GetString("TRAVEL_PERK_CONNECTOR_HINT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Travelers.
        /// </summary>
        public static string TRAVELERS {
            get {
                return ResourceManager.GetString("TRAVELERS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Use project axis label (Not recommended by TP).
        /// </summary>
        public static string TRAVELPERK_USE_PROJECT_AXE_LABEL {
            get {
                return ResourceManager.GetString("TRAVELPERK_USE_PROJECT_AXE_LABEL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Some manager of Travel Connector may ask this field activated (TP limitation)..
        /// </summary>
        public static string TRAVELPERK_USE_PROJECT_AXE_LABEL_HINT {
            get {
                return ResourceManager.GetString("TRAVELPERK_USE_PROJECT_AXE_LABEL_HINT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à End.
        /// </summary>
        public static string TRIP_END {
            get {
                return ResourceManager.GetString("TRIP_END", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Name.
        /// </summary>
        public static string TRIP_NAME {
            get {
                return ResourceManager.GetString("TRIP_NAME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Nouveau déplacement.
        /// </summary>
        public static string TRIP_NEW {
            get {
                return ResourceManager.GetString("TRIP_NEW", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Stages.
        /// </summary>
        public static string TRIP_STEPS {
            get {
                return ResourceManager.GetString("TRIP_STEPS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Trusted device.
        /// </summary>
        public static string TRUSTED_DEVICE {
            get {
                return ResourceManager.GetString("TRUSTED_DEVICE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Trust this device and do not ask me the code for 30 days.
        /// </summary>
        public static string TRUSTED_DEVICE_INFO {
            get {
                return ResourceManager.GetString("TRUSTED_DEVICE_INFO", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Tuesday.
        /// </summary>
        public static string TUESDAY {
            get {
                return ResourceManager.GetString("TUESDAY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Tues.
        /// </summary>
        public static string TUESDAY_SHORT {
            get {
                return ResourceManager.GetString("TUESDAY_SHORT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Après avoir vérifié la visuel d&apos;un justificatif, cliquez là pour ouvrir les détails.
        /// </summary>
        public static string TUTO_ACCOUNTING_STEP1 {
            get {
                return ResourceManager.GetString("TUTO_ACCOUNTING_STEP1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Vérifiez que les lignes du détail sont correctes et cliquez sur le bouton valider..
        /// </summary>
        public static string TUTO_ACCOUNTING_STEP2 {
            get {
                return ResourceManager.GetString("TUTO_ACCOUNTING_STEP2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Ici vous pourrez demander une avance..
        /// </summary>
        public static string TUTO_ADVANCE_PAYMENT {
            get {
                return ResourceManager.GetString("TUTO_ADVANCE_PAYMENT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Une fois votre premier justificatif téléversé, cliquez sur ajouter une note de frais pour continuer..
        /// </summary>
        public static string TUTO_AFTER_FIRST_EXPENSE_STEP1 {
            get {
                return ResourceManager.GetString("TUTO_AFTER_FIRST_EXPENSE_STEP1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Après avoir téléversé les justificatifs, vous pourrez choisir d&apos;ajouter les transactions de votre carte corporate à votre note de frais..
        /// </summary>
        public static string TUTO_AFTER_SECOND_EXPENSE_STEP1_NO_PRO {
            get {
                return ResourceManager.GetString("TUTO_AFTER_SECOND_EXPENSE_STEP1_NO_PRO", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Après avoir téléversé les justificatifs, vous pourrez choisir d&apos;ajouter les transactions de votre carte entreprise à votre note de frais..
        /// </summary>
        public static string TUTO_AFTER_SECOND_EXPENSE_STEP1_PRO {
            get {
                return ResourceManager.GetString("TUTO_AFTER_SECOND_EXPENSE_STEP1_PRO", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Pour continuer sans attendre l&apos;intégration de transaction, vous pourrez passer à l&apos;étape Catégorisation..
        /// </summary>
        public static string TUTO_AFTER_SECOND_EXPENSE_STEP2_NO_PRO {
            get {
                return ResourceManager.GetString("TUTO_AFTER_SECOND_EXPENSE_STEP2_NO_PRO", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Soumettez votre demande d&apos;avance dans la section &quot;Soumission&quot;. Vous n&apos;avez pas à soumettre de justificatifs, ni à catégoriser de transaction. Il vous suffit de justifier votre demande auprès de votre hiérarchie..
        /// </summary>
        public static string TUTO_AFTER_SUBMISSION_STEP1 {
            get {
                return ResourceManager.GetString("TUTO_AFTER_SUBMISSION_STEP1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Une fois votre deuxième note de frais ajoutée, cliquez sur &quot;Aller à la première note de frais&quot; pour continuer..
        /// </summary>
        public static string TUTO_AFTER_THIRD_EXPENSE_STEP1 {
            get {
                return ResourceManager.GetString("TUTO_AFTER_THIRD_EXPENSE_STEP1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Commencez par créer votre première note de frais pour constituer votre premier rapport..
        /// </summary>
        public static string TUTO_CREATE_NEW_EXPENSE_STEP1 {
            get {
                return ResourceManager.GetString("TUTO_CREATE_NEW_EXPENSE_STEP1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Créez un nouveau rapport dans la section &quot;Rapport&quot;. Affectez un titre au rapport..
        /// </summary>
        public static string TUTO_CREATE_NEW_REPORT_STEP1 {
            get {
                return ResourceManager.GetString("TUTO_CREATE_NEW_REPORT_STEP1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Visualisez ici les d&apos;états des demandes d&apos;avance et des notes de frais que vous avez soumises..
        /// </summary>
        public static string TUTO_DASHBOARD_STEP1 {
            get {
                return ResourceManager.GetString("TUTO_DASHBOARD_STEP1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Ici apparaissent les éléments que vous devez justifier, et dont l&apos;échéance est encore possible..
        /// </summary>
        public static string TUTO_DASHBOARD_STEP2 {
            get {
                return ResourceManager.GetString("TUTO_DASHBOARD_STEP2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Ici apparaissent les éléments que vous devez corriger, selon les commentaires visibles sur votre note de frais..
        /// </summary>
        public static string TUTO_DASHBOARD_STEP3 {
            get {
                return ResourceManager.GetString("TUTO_DASHBOARD_STEP3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à D&apos;abord, créez-la avec sa description. Vous pourrez ensuite y joindre les justificatifs liés..
        /// </summary>
        public static string TUTO_FIRST_EXPENSE_PENDING {
            get {
                return ResourceManager.GetString("TUTO_FIRST_EXPENSE_PENDING", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Plus qu&apos;à la rattacher à un rapport..
        /// </summary>
        public static string TUTO_FIRST_EXPENSE_PENDING_TITLE {
            get {
                return ResourceManager.GetString("TUTO_FIRST_EXPENSE_PENDING_TITLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Votre profil et vos préférences sont accessibles via&lt;br /&gt;le menu situé en haut à droite (Sur smartphone le menu est en bas de l&apos;écran)..
        /// </summary>
        public static string TUTO_PERSONAL_SETTINGS_STEP1 {
            get {
                return ResourceManager.GetString("TUTO_PERSONAL_SETTINGS_STEP1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Site mobile détecté..
        /// </summary>
        public static string TUTO_REFUS_STEP1 {
            get {
                return ResourceManager.GetString("TUTO_REFUS_STEP1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Besoin d&apos;aide ? Cliquez moi..
        /// </summary>
        public static string TUTO_REFUS_STEP2 {
            get {
                return ResourceManager.GetString("TUTO_REFUS_STEP2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Voici les transactions en attente de justification. Cliquez sur le coeur pour marquer vos transactions favorites..
        /// </summary>
        public static string TUTO_REFUS_STEP3 {
            get {
                return ResourceManager.GetString("TUTO_REFUS_STEP3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Tutorial.
        /// </summary>
        public static string TUTORIAL {
            get {
                return ResourceManager.GetString("TUTORIAL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Confirm to set this tutorial as done..
        /// </summary>
        public static string TUTORIAL_INFO {
            get {
                return ResourceManager.GetString("TUTORIAL_INFO", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Tva.
        /// </summary>
        public static string TVA_NUMBER {
            get {
                return ResourceManager.GetString("TVA_NUMBER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à TVA recoverable.
        /// </summary>
        public static string TVA_RECOVERABLE_TAX_AMOUNT {
            get {
                return ResourceManager.GetString("TVA_RECOVERABLE_TAX_AMOUNT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Double receipt settings.
        /// </summary>
        public static string TWO_RECEIPT_SETTINGS {
            get {
                return ResourceManager.GetString("TWO_RECEIPT_SETTINGS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à New pair.
        /// </summary>
        public static string TWO_RECEIPT_SETTINGS_ADD_NEW {
            get {
                return ResourceManager.GetString("TWO_RECEIPT_SETTINGS_ADD_NEW", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Type.
        /// </summary>
        public static string TYPE {
            get {
                return ResourceManager.GetString("TYPE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Supplier invoice.
        /// </summary>
        public static string TYPE_SUPPLIER_INVOICES {
            get {
                return ResourceManager.GetString("TYPE_SUPPLIER_INVOICES", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Unable to automatically retrieve the logo. A default image has been used instead..
        /// </summary>
        public static string UNABLE_AUTOMATICALLY_RETRIEVE_LOGO {
            get {
                return ResourceManager.GetString("UNABLE_AUTOMATICALLY_RETRIEVE_LOGO", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Please accept the new Terms of service to continue to use obsario..
        /// </summary>
        public static string UNCHECKED_CGV {
            get {
                return ResourceManager.GetString("UNCHECKED_CGV", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à An unexpected error has occured. Please retry..
        /// </summary>
        public static string UNEXPECTED_ERROR {
            get {
                return ResourceManager.GetString("UNEXPECTED_ERROR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Unique field.
        /// </summary>
        public static string UNIQUE_FIELD {
            get {
                return ResourceManager.GetString("UNIQUE_FIELD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Id.
        /// </summary>
        public static string UNIQUE_ID {
            get {
                return ResourceManager.GetString("UNIQUE_ID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Unique identifier to update transaction.
        /// </summary>
        public static string UNIQUE_IDENTIFIER_TO_UPDATE_TRANSACTION {
            get {
                return ResourceManager.GetString("UNIQUE_IDENTIFIER_TO_UPDATE_TRANSACTION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Unit.
        /// </summary>
        public static string UNIT {
            get {
                return ResourceManager.GetString("UNIT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Unit price tax excluded (HT).
        /// </summary>
        public static string UNIT_PRICE_TAX_EXCLUDED {
            get {
                return ResourceManager.GetString("UNIT_PRICE_TAX_EXCLUDED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Unit price TTC.
        /// </summary>
        public static string UNIT_PRICE_TTC {
            get {
                return ResourceManager.GetString("UNIT_PRICE_TTC", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Unjustifedrule.
        /// </summary>
        public static string UNJUSTIFED_RULE_PROPERTY_NAME {
            get {
                return ResourceManager.GetString("UNJUSTIFED_RULE_PROPERTY_NAME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Unjustified rule seniority.
        /// </summary>
        public static string UNJUSTIFIED_RULE_WITH_SENIORITY {
            get {
                return ResourceManager.GetString("UNJUSTIFIED_RULE_WITH_SENIORITY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Unjustified rule without seniority.
        /// </summary>
        public static string UNJUSTIFIED_RULE_WITHOUT_SENIORITY {
            get {
                return ResourceManager.GetString("UNJUSTIFIED_RULE_WITHOUT_SENIORITY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à unlink purchase request.
        /// </summary>
        public static string UNLINK_PURCHASE_REQUEST {
            get {
                return ResourceManager.GetString("UNLINK_PURCHASE_REQUEST", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à This transaction will be available again at the employee level..
        /// </summary>
        public static string UNLOCK_MESSAGE {
            get {
                return ResourceManager.GetString("UNLOCK_MESSAGE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Confirm to unpin this transaction..
        /// </summary>
        public static string UNLOCK_TITLE {
            get {
                return ResourceManager.GetString("UNLOCK_TITLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Unnamed.
        /// </summary>
        public static string UNNAMED {
            get {
                return ResourceManager.GetString("UNNAMED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à This action will deconsolidate this transaction.
        ///The download receipt will be impossible as no receipt will be available until its re-consolidation by the card provider..
        /// </summary>
        public static string UNPIN_MESSAGE {
            get {
                return ResourceManager.GetString("UNPIN_MESSAGE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à You have modified some expenses notes or transactions without saving.
        ///Are you sure you want to continue?.
        /// </summary>
        public static string UNSAVED_CHANGE_NAVIGATE {
            get {
                return ResourceManager.GetString("UNSAVED_CHANGE_NAVIGATE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à You have modified some expenses notes or transactions without saving.
        ///Are you sure you want to leave this page?.
        /// </summary>
        public static string UNSAVED_CHANGE_UNLOAD_PAGE {
            get {
                return ResourceManager.GetString("UNSAVED_CHANGE_UNLOAD_PAGE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à unsubcribe.
        /// </summary>
        public static string UNSUBCRIBE {
            get {
                return ResourceManager.GetString("UNSUBCRIBE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Unsubscribe.
        /// </summary>
        public static string UNSUBSCRIBE_NEWSLETTER_CHECKBOX {
            get {
                return ResourceManager.GetString("UNSUBSCRIBE_NEWSLETTER_CHECKBOX", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à An error occurred during processing. Your unsubscribe request is not confirmed. We apologize. Please send us an email to request the unsubscribe..
        /// </summary>
        public static string UNSUBSCRIBE_NEWSLETTER_ERROR_MESSAGE {
            get {
                return ResourceManager.GetString("UNSUBSCRIBE_NEWSLETTER_ERROR_MESSAGE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Unsubscribe to newsletter.
        /// </summary>
        public static string UNSUBSCRIBE_NEWSLETTER_FORM {
            get {
                return ResourceManager.GetString("UNSUBSCRIBE_NEWSLETTER_FORM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à No problem: your unsubscription has been taken into account. You will not receive any more newsletters..
        /// </summary>
        public static string UNSUBSCRIBE_NEWSLETTER_SUCCESS_MESSAGE {
            get {
                return ResourceManager.GetString("UNSUBSCRIBE_NEWSLETTER_SUCCESS_MESSAGE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Unsubscription successful !.
        /// </summary>
        public static string UNSUBSCRIBE_NEWSLETTER_SUCCESS_TITLE {
            get {
                return ResourceManager.GetString("UNSUBSCRIBE_NEWSLETTER_SUCCESS_TITLE", resourceCulture);
            }
        }
    }
}
