/*
 * Serves localized text as static read-only string properties of the partial obsarioApp class.
 * Each getter looks up one key through the shared ResourceManager, using whatever resourceCulture
 * holds at the moment of the call. No value is stored or cached, so every read is a fresh lookup,
 * and a change to resourceCulture affects all later reads at once. Every getter passes its own
 * property name, spelled the same, as the key. Members run in alphabetical order of key, with an
 * underscore sorting ahead of letters, so NOTIF_WINGMAN_ keys come before NOTIFICATION_.
 */
namespace obsario.Resources {
    public partial class obsarioApp {
        
        /// <summary>
        /// Opens the NOTIF_CARD_ISSUING_PAYMENT_REFUSED_BODY_ group, in which each getter reads one
        /// body text. The only title key with this prefix is
        /// NOTIF_CARD_ISSUING_PAYMENT_REFUSED_TITLE further down, so showing a refusal takes two
        /// separate reads.
        /// </summary>
        public static string NOTIF_CARD_ISSUING_PAYMENT_REFUSED_BODY_CONTACTLESSSINCELASTPIN {
            get {
                // The literal must match the resource entry name exactly. Renaming the property
                // alone leaves the lookup as it was. Editing only the literal makes the getter
                // read an entry other than the one its name says.
                return ResourceManager.GetString("NOTIF_CARD_ISSUING_PAYMENT_REFUSED_BODY_CONTACTLESSSINCELASTPIN", resourceCulture);
            }
        }
        
        /// <summary>
        /// This getter and the other ..._TRANSACTIONRULEFAILED getters differ only in the key
        /// suffix. A caller that maps a refusal reason to text must pick the exact property itself,
        /// because no getter here falls back to ..._GENERIC.
        /// </summary>
        public static string NOTIF_CARD_ISSUING_PAYMENT_REFUSED_BODY_CONTACTLESSTRANSACTIONRULEFAILED {
            get {
                // resourceCulture is read when this line runs, not when the class is first
                // touched. A caller that sets the culture first and then reads this property gets
                // the text for that culture.
                return ResourceManager.GetString("NOTIF_CARD_ISSUING_PAYMENT_REFUSED_BODY_CONTACTLESSTRANSACTIONRULEFAILED", resourceCulture);
            }
        }
        
        /// <summary>
        /// The DAILYLIMIT, WEEKLYLIMIT, MONTHLYLIMIT and PERTRANSACTIONLIMIT texts are four
        /// separate keys rather than one key with a period argument. Each period is therefore its
        /// own entry to add and translate.
        /// </summary>
        public static string NOTIF_CARD_ISSUING_PAYMENT_REFUSED_BODY_DAILYLIMITTRANSACTIONRULEFAILED {
            get {
                return ResourceManager.GetString("NOTIF_CARD_ISSUING_PAYMENT_REFUSED_BODY_DAILYLIMITTRANSACTIONRULEFAILED", resourceCulture);
            }
        }
        
        /// <summary>
        /// This body key has no TRANSACTIONRULEFAILED suffix, unlike its rule-failure neighbours. A
        /// caller that builds property choices from a naming pattern would not reach it and must
        /// name it directly.
        /// </summary>
        public static string NOTIF_CARD_ISSUING_PAYMENT_REFUSED_BODY_DISTANCEBETWEENTRANSACTION {
            get {
                return ResourceManager.GetString("NOTIF_CARD_ISSUING_PAYMENT_REFUSED_BODY_DISTANCEBETWEENTRANSACTION", resourceCulture);
            }
        }
        
        /// <summary>
        /// ERRORCAVV and ERRORCVC2 are passed with their suffix letters exactly as written.
        /// Altering the spelling in either the property or the literal breaks the tie between name
        /// and entry.
        /// </summary>
        public static string NOTIF_CARD_ISSUING_PAYMENT_REFUSED_BODY_ERRORCAVV {
            get {
                return ResourceManager.GetString("NOTIF_CARD_ISSUING_PAYMENT_REFUSED_BODY_ERRORCAVV", resourceCulture);
            }
        }
        
        /// <summary>
        /// Like every getter in the group, this one takes no arguments. Any values the text needs
        /// are for the caller to fill in after the read.
        /// </summary>
        public static string NOTIF_CARD_ISSUING_PAYMENT_REFUSED_BODY_ERRORCVC2 {
            get {
                return ResourceManager.GetString("NOTIF_CARD_ISSUING_PAYMENT_REFUSED_BODY_ERRORCVC2", resourceCulture);
            }
        }
        
        /// <summary>
        /// This key ends in ERRORINPUTEXPIRYDATECHECK as one run of letters, with no underscores
        /// inside the suffix. It must be matched verbatim when entries are added for another
        /// culture.
        /// </summary>
        public static string NOTIF_CARD_ISSUING_PAYMENT_REFUSED_BODY_ERRORINPUTEXPIRYDATECHECK {
            get {
                return ResourceManager.GetString("NOTIF_CARD_ISSUING_PAYMENT_REFUSED_BODY_ERRORINPUTEXPIRYDATECHECK", resourceCulture);
            }
        }
        
        /// <summary>
        /// ERRORPIN is a leading part of ERRORPININVALID below, but the two are distinct keys. This
        /// getter passes the shorter name in full, so it reads only its own entry.
        /// </summary>
        public static string NOTIF_CARD_ISSUING_PAYMENT_REFUSED_BODY_ERRORPIN {
            get {
                return ResourceManager.GetString("NOTIF_CARD_ISSUING_PAYMENT_REFUSED_BODY_ERRORPIN", resourceCulture);
            }
        }
        
        /// <summary>
        /// This is the longer of the two PIN error keys. Swapping the literal with the one above
        /// would exchange the texts without any compile-time sign.
        /// </summary>
        public static string NOTIF_CARD_ISSUING_PAYMENT_REFUSED_BODY_ERRORPININVALID {
            get {
                return ResourceManager.GetString("NOTIF_CARD_ISSUING_PAYMENT_REFUSED_BODY_ERRORPININVALID", resourceCulture);
            }
        }
        
        /// <summary>
        /// This is one of the ..._TRANSACTIONRULEFAILED family, alongside the contactless, MCC,
        /// hours, internet, withdraw, today and unjustified variants. Each is read independently,
        /// so adding a new rule means adding both an entry and a property.
        /// </summary>
        public static string NOTIF_CARD_ISSUING_PAYMENT_REFUSED_BODY_FOREIGNTRANSACTIONRULEFAILED {
            get {
                return ResourceManager.GetString("NOTIF_CARD_ISSUING_PAYMENT_REFUSED_BODY_FOREIGNTRANSACTIONRULEFAILED", resourceCulture);
            }
        }
        
        /// <summary>
        /// The name reads as a catch-all, but nothing in these getters routes to it. A caller that
        /// wants a default when a specific reason has no property must read this one itself.
        /// </summary>
        public static string NOTIF_CARD_ISSUING_PAYMENT_REFUSED_BODY_GENERIC {
            get {
                return ResourceManager.GetString("NOTIF_CARD_ISSUING_PAYMENT_REFUSED_BODY_GENERIC", resourceCulture);
            }
        }
        
        /// <summary>
        /// HIGHFREQUENCY sits alphabetically between GENERIC and HOURS…, which keeps the
        /// underscore-before-letters ordering. New members should be inserted to keep that order.
        /// </summary>
        public static string NOTIF_CARD_ISSUING_PAYMENT_REFUSED_BODY_HIGHFREQUENCY {
            get {
                return ResourceManager.GetString("NOTIF_CARD_ISSUING_PAYMENT_REFUSED_BODY_HIGHFREQUENCY", resourceCulture);
            }
        }
        
        /// <summary>
        /// This getter is static and touches no instance state, so it can be read before any
        /// obsarioApp object exists. Its result depends only on the stored entry and the current
        /// resourceCulture.
        /// </summary>
        public static string NOTIF_CARD_ISSUING_PAYMENT_REFUSED_BODY_HOURSTRANSACTIONRULEFAILED {
            get {
                return ResourceManager.GetString("NOTIF_CARD_ISSUING_PAYMENT_REFUSED_BODY_HOURSTRANSACTIONRULEFAILED", resourceCulture);
            }
        }
        
        /// <summary>
        /// INACTIVECARD and ONETIMECARDALREADYUSED both concern the card itself rather than a rule.
        /// Like the rest, each is a plain keyed read, and nothing here checks card state.
        /// </summary>
        public static string NOTIF_CARD_ISSUING_PAYMENT_REFUSED_BODY_INACTIVECARD {
            get {
                return ResourceManager.GetString("NOTIF_CARD_ISSUING_PAYMENT_REFUSED_BODY_INACTIVECARD", resourceCulture);
            }
        }
        
        /// <summary>
        /// The returned text is whatever the entry holds for the current culture. No balance figure
        /// is inserted by this getter.
        /// </summary>
        public static string NOTIF_CARD_ISSUING_PAYMENT_REFUSED_BODY_INSUFFICIENTAVAILABLEBALANCE {
            get {
                return ResourceManager.GetString("NOTIF_CARD_ISSUING_PAYMENT_REFUSED_BODY_INSUFFICIENTAVAILABLEBALANCE", resourceCulture);
            }
        }
        
        /// <summary>
        /// This belongs to the rule-failure family. Choosing it over FOREIGN… or CONTACTLESS… is
        /// entirely up to the caller, since the getters share no selection logic.
        /// </summary>
        public static string NOTIF_CARD_ISSUING_PAYMENT_REFUSED_BODY_INTERNETTRANSACTIONRULEFAILED {
            get {
                return ResourceManager.GetString("NOTIF_CARD_ISSUING_PAYMENT_REFUSED_BODY_INTERNETTRANSACTIONRULEFAILED", resourceCulture);
            }
        }
        
        /// <summary>
        /// This key ends in a single word, MAGSTRIPE, with no rule suffix. It is read exactly like
        /// the others.
        /// </summary>
        public static string NOTIF_CARD_ISSUING_PAYMENT_REFUSED_BODY_MAGSTRIPE {
            get {
                return ResourceManager.GetString("NOTIF_CARD_ISSUING_PAYMENT_REFUSED_BODY_MAGSTRIPE", resourceCulture);
            }
        }
        
        /// <summary>
        /// MAXPINOFFLINE and MAXPINONLINE differ only in OFF/ON. A typo that drops the F would
        /// silently point this getter at the online entry.
        /// </summary>
        public static string NOTIF_CARD_ISSUING_PAYMENT_REFUSED_BODY_MAXPINOFFLINE {
            get {
                return ResourceManager.GetString("NOTIF_CARD_ISSUING_PAYMENT_REFUSED_BODY_MAXPINOFFLINE", resourceCulture);
            }
        }
        
        /// <summary>
        /// This is the ONLINE half of the pair above, and it resolves on its own. Reading one never
        /// reads the other.
        /// </summary>
        public static string NOTIF_CARD_ISSUING_PAYMENT_REFUSED_BODY_MAXPINONLINE {
            get {
                return ResourceManager.GetString("NOTIF_CARD_ISSUING_PAYMENT_REFUSED_BODY_MAXPINONLINE", resourceCulture);
            }
        }
        
        /// <summary>
        /// MCC is kept as written in the key and is not expanded. The entry name in each culture's
        /// table must carry the same letters.
        /// </summary>
        public static string NOTIF_CARD_ISSUING_PAYMENT_REFUSED_BODY_MCCTRANSACTIONRULEFAILED {
            get {
                return ResourceManager.GetString("NOTIF_CARD_ISSUING_PAYMENT_REFUSED_BODY_MCCTRANSACTIONRULEFAILED", resourceCulture);
            }
        }
        
        /// <summary>
        /// This is the monthly counterpart of the DAILYLIMIT and WEEKLYLIMIT keys. The three are
        /// read separately, so a caller showing all three periods makes three lookups.
        /// </summary>
        public static string NOTIF_CARD_ISSUING_PAYMENT_REFUSED_BODY_MONTHLYLIMITTRANSACTIONRULEFAILED {
            get {
                return ResourceManager.GetString("NOTIF_CARD_ISSUING_PAYMENT_REFUSED_BODY_MONTHLYLIMITTRANSACTIONRULEFAILED", resourceCulture);
            }
        }
        
        /// <summary>
        /// NOCVCSENT and NOEXEMPTION begin with the same NO letters but are unrelated keys. Each
        /// getter reads only its own.
        /// </summary>
        public static string NOTIF_CARD_ISSUING_PAYMENT_REFUSED_BODY_NOCVCSENT {
            get {
                return ResourceManager.GetString("NOTIF_CARD_ISSUING_PAYMENT_REFUSED_BODY_NOCVCSENT", resourceCulture);
            }
        }
        
        public static string NOTIF_CARD_ISSUING_PAYMENT_REFUSED_BODY_NOEXEMPTION {
            get {
                return ResourceManager.GetString("NOTIF_CARD_ISSUING_PAYMENT_REFUSED_BODY_NOEXEMPTION", resourceCulture);
            }
        }
        
        /// <summary>
        /// Each read goes through ResourceManager.GetString again. Callers that read this in a loop
        /// repeat the lookup every time rather than reusing a stored copy.
        /// </summary>
        public static string NOTIF_CARD_ISSUING_PAYMENT_REFUSED_BODY_ONETIMECARDALREADYUSED {
            get {
                return ResourceManager.GetString("NOTIF_CARD_ISSUING_PAYMENT_REFUSED_BODY_ONETIMECARDALREADYUSED", resourceCulture);
            }
        }
        
        public static string NOTIF_CARD_ISSUING_PAYMENT_REFUSED_BODY_PERTRANSACTIONLIMITTRANSACTIONRULEFAILED {
            get {
                return ResourceManager.GetString("NOTIF_CARD_ISSUING_PAYMENT_REFUSED_BODY_PERTRANSACTIONLIMITTRANSACTIONRULEFAILED", resourceCulture);
            }
        }
        
        /// <summary>
        /// TODAYTRANSACTIONRULEFAILED and DAILYLIMITTRANSACTIONRULEFAILED are distinct keys with
        /// their own entries. One is not an alias of the other.
        /// </summary>
        public static string NOTIF_CARD_ISSUING_PAYMENT_REFUSED_BODY_TODAYTRANSACTIONRULEFAILED {
            get {
                return ResourceManager.GetString("NOTIF_CARD_ISSUING_PAYMENT_REFUSED_BODY_TODAYTRANSACTIONRULEFAILED", resourceCulture);
            }
        }
        
        /// <summary>
        /// This rule-failure key shares the word UNJUSTIFIED with the NOTIF_UNJUSTIFIED_RULE_ALERT_
        /// keys further down. They are separate entries with no link between them.
        /// </summary>
        public static string NOTIF_CARD_ISSUING_PAYMENT_REFUSED_BODY_UNJUSTIFIEDTRANSACTIONRULEFAILED {
            get {
                return ResourceManager.GetString("NOTIF_CARD_ISSUING_PAYMENT_REFUSED_BODY_UNJUSTIFIEDTRANSACTIONRULEFAILED", resourceCulture);
            }
        }
        
        public static string NOTIF_CARD_ISSUING_PAYMENT_REFUSED_BODY_WEEKLYLIMITTRANSACTIONRULEFAILED {
            get {
                return ResourceManager.GetString("NOTIF_CARD_ISSUING_PAYMENT_REFUSED_BODY_WEEKLYLIMITTRANSACTIONRULEFAILED", resourceCulture);
            }
        }
        
        /// <summary>
        /// This is the last body key in the card-refusal group before the title. Alphabetical order
        /// puts WITHDRAW… after WEEKLY….
        /// </summary>
        public static string NOTIF_CARD_ISSUING_PAYMENT_REFUSED_BODY_WITHDRAWTRANSACTIONRULEFAILED {
            get {
                return ResourceManager.GetString("NOTIF_CARD_ISSUING_PAYMENT_REFUSED_BODY_WITHDRAWTRANSACTIONRULEFAILED", resourceCulture);
            }
        }
        
        /// <summary>
        /// As an example, reading the title and then a body makes two lookups. If resourceCulture
        /// changes between them, the title and the body come from different cultures. Callers
        /// should read both under one culture setting.
        /// </summary>
        public static string NOTIF_CARD_ISSUING_PAYMENT_REFUSED_TITLE {
            get {
                return ResourceManager.GetString("NOTIF_CARD_ISSUING_PAYMENT_REFUSED_TITLE", resourceCulture);
            }
        }
        
        /// <summary>
        /// ..._TITLE/..._BODY pairs such as this one and the next are independent keys. Nothing
        /// here links a title to its body, so each half is read and translated on its own.
        /// </summary>
        public static string NOTIF_EXPENSE_CREATED_IN_VALIDATION_BODY {
            get {
                return ResourceManager.GetString("NOTIF_EXPENSE_CREATED_IN_VALIDATION_BODY", resourceCulture);
            }
        }
        
        public static string NOTIF_EXPENSE_CREATED_IN_VALIDATION_TITLE {
            get {
                return ResourceManager.GetString("NOTIF_EXPENSE_CREATED_IN_VALIDATION_TITLE", resourceCulture);
            }
        }
        
        /// <summary>
        /// The deleted-expense pair follows the same two-key pattern. Dropping either entry affects
        /// only the property that names it.
        /// </summary>
        public static string NOTIF_EXPENSE_DELETED_BODY {
            get {
                return ResourceManager.GetString("NOTIF_EXPENSE_DELETED_BODY", resourceCulture);
            }
        }
        
        public static string NOTIF_EXPENSE_DELETED_TITLE {
            get {
                return ResourceManager.GetString("NOTIF_EXPENSE_DELETED_TITLE", resourceCulture);
            }
        }
        
        /// <summary>
        /// Unlike its neighbours, this key has no _BODY suffix, while its partner below does end in
        /// _TITLE. The literal is the property name verbatim, so any rename must keep both in step.
        /// </summary>
        public static string NOTIF_INCREASE_LIMIT_REQUEST_TREATED {
            get {
                return ResourceManager.GetString("NOTIF_INCREASE_LIMIT_REQUEST_TREATED", resourceCulture);
            }
        }
        
        public static string NOTIF_INCREASE_LIMIT_REQUEST_TREATED_TITLE {
            get {
                return ResourceManager.GetString("NOTIF_INCREASE_LIMIT_REQUEST_TREATED_TITLE", resourceCulture);
            }
        }
        
        /// <summary>
        /// Because an underscore sorts ahead of letters, REQUEST_TREATED… comes before REQUESTED…
        /// in this file. A new key in this range must follow that order.
        /// </summary>
        public static string NOTIF_INCREASE_LIMIT_REQUESTED_BODY {
            get {
                return ResourceManager.GetString("NOTIF_INCREASE_LIMIT_REQUESTED_BODY", resourceCulture);
            }
        }
        
        public static string NOTIF_INCREASE_LIMIT_REQUESTED_TITLE {
            get {
                return ResourceManager.GetString("NOTIF_INCREASE_LIMIT_REQUESTED_TITLE", resourceCulture);
            }
        }
        
        /// <summary>
        /// The NOTIF_INTERNAL_MAIL_ keys come in title/body pairs for a closed conversation, a new
        /// conversation and a new message. Each half is a separate lookup.
        /// </summary>
        public static string NOTIF_INTERNAL_MAIL_CONVERSATION_CLOSED_BODY {
            get {
                return ResourceManager.GetString("NOTIF_INTERNAL_MAIL_CONVERSATION_CLOSED_BODY", resourceCulture);
            }
        }
        
        public static string NOTIF_INTERNAL_MAIL_CONVERSATION_CLOSED_TITLE {
            get {
                return ResourceManager.GetString("NOTIF_INTERNAL_MAIL_CONVERSATION_CLOSED_TITLE", resourceCulture);
            }
        }
        
        public static string NOTIF_INTERNAL_MAIL_NEW_CONVERSATION_BODY {
            get {
                return ResourceManager.GetString("NOTIF_INTERNAL_MAIL_NEW_CONVERSATION_BODY", resourceCulture);
            }
        }
        
        public static string NOTIF_INTERNAL_MAIL_NEW_CONVERSATION_TITLE {
            get {
                return ResourceManager.GetString("NOTIF_INTERNAL_MAIL_NEW_CONVERSATION_TITLE", resourceCulture);
            }
        }
        
        /// <summary>
        /// NEW_EXPENSE_OWNER_MESSAGE is a leading part of the key below that adds _BODY. They are
        /// two distinct entries, and neither getter returns the other's text.
        /// </summary>
        public static string NOTIF_INTERNAL_MAIL_NEW_EXPENSE_OWNER_MESSAGE {
            get {
                return ResourceManager.GetString("NOTIF_INTERNAL_MAIL_NEW_EXPENSE_OWNER_MESSAGE", resourceCulture);
            }
        }
        
        public static string NOTIF_INTERNAL_MAIL_NEW_EXPENSE_OWNER_MESSAGE_BODY {
            get {
                return ResourceManager.GetString("NOTIF_INTERNAL_MAIL_NEW_EXPENSE_OWNER_MESSAGE_BODY", resourceCulture);
            }
        }
        
        public static string NOTIF_INTERNAL_MAIL_NEW_MESSAGE_BODY {
            get {
                return ResourceManager.GetString("NOTIF_INTERNAL_MAIL_NEW_MESSAGE_BODY", resourceCulture);
            }
        }
        
        public static string NOTIF_INTERNAL_MAIL_NEW_MESSAGE_TITLE {
            get {
                return ResourceManager.GetString("NOTIF_INTERNAL_MAIL_NEW_MESSAGE_TITLE", resourceCulture);
            }
        }
        
        /// <summary>
        /// The manager and submission reminder keys each come as a title/body pair. The getters do
        /// not insert any names or counts into the text they return.
        /// </summary>
        public static string NOTIF_MANAGER_REMINDER_BODY {
            get {
                return ResourceManager.GetString("NOTIF_MANAGER_REMINDER_BODY", resourceCulture);
            }
        }
        
        public static string NOTIF_MANAGER_REMINDER_TITLE {
            get {
                return ResourceManager.GetString("NOTIF_MANAGER_REMINDER_TITLE", resourceCulture);
            }
        }
        
        /// <summary>
        /// This is a single key with no title or body partner. It is read the same way as the
        /// paired ones.
        /// </summary>
        public static string NOTIF_MOBILE_VERSION_HELP {
            get {
                return ResourceManager.GetString("NOTIF_MOBILE_VERSION_HELP", resourceCulture);
            }
        }
        
        /// <summary>
        /// The modified-vehicle pair is read independently, title and body, through the same shared
        /// culture.
        /// </summary>
        public static string NOTIF_MODIFIED_VEHICLE_BODY {
            get {
                return ResourceManager.GetString("NOTIF_MODIFIED_VEHICLE_BODY", resourceCulture);
            }
        }
        
        public static string NOTIF_MODIFIED_VEHICLE_TITLE {
            get {
                return ResourceManager.GetString("NOTIF_MODIFIED_VEHICLE_TITLE", resourceCulture);
            }
        }
        
        /// <summary>
        /// NOTIF_PAID_APPROVAL_ and NOTIF_PAID_APPROVAL_SINGLE_ are separate title/body pairs.
        /// Which pair applies is decided by the caller, not by anything in these getters.
        /// </summary>
        public static string NOTIF_PAID_APPROVAL_BODY {
            get {
                return ResourceManager.GetString("NOTIF_PAID_APPROVAL_BODY", resourceCulture);
            }
        }
        
        public static string NOTIF_PAID_APPROVAL_SINGLE_BODY {
            get {
                return ResourceManager.GetString("NOTIF_PAID_APPROVAL_SINGLE_BODY", resourceCulture);
            }
        }
        
        public static string NOTIF_PAID_APPROVAL_SINGLE_TITLE {
            get {
                return ResourceManager.GetString("NOTIF_PAID_APPROVAL_SINGLE_TITLE", resourceCulture);
            }
        }
        
        public static string NOTIF_PAID_APPROVAL_TITLE {
            get {
                return ResourceManager.GetString("NOTIF_PAID_APPROVAL_TITLE", resourceCulture);
            }
        }
        
        /// <summary>
        /// ODM is kept as written in these key names and is not expanded. The approval keys below
        /// use it the same way, always as its own underscore-delimited word.
        /// </summary>
        public static string NOTIF_REJECT_APPROVAL_ODM_BODY {
            get {
                return ResourceManager.GetString("NOTIF_REJECT_APPROVAL_ODM_BODY", resourceCulture);
            }
        }
        
        public static string NOTIF_REJECT_APPROVAL_ODM_TITLE {
            get {
                return ResourceManager.GetString("NOTIF_REJECT_APPROVAL_ODM_TITLE", resourceCulture);
            }
        }
        
        /// <summary>
        /// This body key is read on its own. Its literal, like every other, is exactly the property
        /// name.
        /// </summary>
        public static string NOTIF_REJECT_APPROVAL_REPORT_BODY {
            get {
                return ResourceManager.GetString("NOTIF_REJECT_APPROVAL_REPORT_BODY", resourceCulture);
            }
        }
        
        public static string NOTIF_SUBMISSION_REMINDER_BODY {
            get {
                return ResourceManager.GetString("NOTIF_SUBMISSION_REMINDER_BODY", resourceCulture);
            }
        }
        
        public static string NOTIF_SUBMISSION_REMINDER_TITLE {
            get {
                return ResourceManager.GetString("NOTIF_SUBMISSION_REMINDER_TITLE", resourceCulture);
            }
        }
        
        public static string NOTIF_SUBMIT_APPROVAL_MISSION_ORDERS_BODY {
            get {
                return ResourceManager.GetString("NOTIF_SUBMIT_APPROVAL_MISSION_ORDERS_BODY", resourceCulture);
            }
        }
        
        public static string NOTIF_SUBMIT_APPROVAL_MISSION_ORDERS_TITLE {
            get {
                return ResourceManager.GetString("NOTIF_SUBMIT_APPROVAL_MISSION_ORDERS_TITLE", resourceCulture);
            }
        }
        
        /// <summary>
        /// In this key REJECT sits after SUBMIT_APPROVAL, whereas the keys just above begin with
        /// REJECT_APPROVAL. Searching by either word order finds only some of them.
        /// </summary>
        public static string NOTIF_SUBMIT_APPROVAL_REJECT_REPORT_TITLE {
            get {
                return ResourceManager.GetString("NOTIF_SUBMIT_APPROVAL_REJECT_REPORT_TITLE", resourceCulture);
            }
        }
        
        public static string NOTIF_SUBMIT_APPROVAL_REPORT_BODY {
            get {
                return ResourceManager.GetString("NOTIF_SUBMIT_APPROVAL_REPORT_BODY", resourceCulture);
            }
        }
        
        public static string NOTIF_SUBMIT_APPROVAL_REPORT_TITLE {
            get {
                return ResourceManager.GetString("NOTIF_SUBMIT_APPROVAL_REPORT_TITLE", resourceCulture);
            }
        }
        
        /// <summary>
        /// The transfer-approval keys and their ODM variant form two title/body pairs, each looked
        /// up separately.
        /// </summary>
        public static string NOTIF_TRANSFER_APPROVAL_BODY {
            get {
                return ResourceManager.GetString("NOTIF_TRANSFER_APPROVAL_BODY", resourceCulture);
            }
        }
        
        public static string NOTIF_TRANSFER_APPROVAL_TITLE {
            get {
                return ResourceManager.GetString("NOTIF_TRANSFER_APPROVAL_TITLE", resourceCulture);
            }
        }
        
        public static string NOTIF_TRANSFER_ODM_APPROVAL_BODY {
            get {
                return ResourceManager.GetString("NOTIF_TRANSFER_ODM_APPROVAL_BODY", resourceCulture);
            }
        }
        
        public static string NOTIF_TRANSFER_ODM_APPROVAL_TITLE {
            get {
                return ResourceManager.GetString("NOTIF_TRANSFER_ODM_APPROVAL_TITLE", resourceCulture);
            }
        }
        
        /// <summary>
        /// The NOTIF_UNJUSTIFIED_RULE_ALERT_ keys come as a plain form and a _DAY form. Picking
        /// between them is left to the caller, because each getter reads a fixed key.
        /// </summary>
        public static string NOTIF_UNJUSTIFIED_RULE_ALERT_LAST_TRANSACTION_REMAINING {
            get {
                return ResourceManager.GetString("NOTIF_UNJUSTIFIED_RULE_ALERT_LAST_TRANSACTION_REMAINING", resourceCulture);
            }
        }
        
        public static string NOTIF_UNJUSTIFIED_RULE_ALERT_LAST_TRANSACTION_REMAINING_DAY {
            get {
                return ResourceManager.GetString("NOTIF_UNJUSTIFIED_RULE_ALERT_LAST_TRANSACTION_REMAINING_DAY", resourceCulture);
            }
        }
        
        public static string NOTIF_UNJUSTIFIED_RULE_ALERT_QUOTA_EXCEEDED {
            get {
                return ResourceManager.GetString("NOTIF_UNJUSTIFIED_RULE_ALERT_QUOTA_EXCEEDED", resourceCulture);
            }
        }
        
        public static string NOTIF_UNJUSTIFIED_RULE_ALERT_QUOTA_EXCEEDED_DAY {
            get {
                return ResourceManager.GetString("NOTIF_UNJUSTIFIED_RULE_ALERT_QUOTA_EXCEEDED_DAY", resourceCulture);
            }
        }
        
        /// <summary>
        /// This is the only title key among the unjustified-rule alert keys shown here. The other
        /// keys in the group are message texts.
        /// </summary>
        public static string NOTIF_UNJUSTIFIED_RULE_ALERT_TITLE {
            get {
                return ResourceManager.GetString("NOTIF_UNJUSTIFIED_RULE_ALERT_TITLE", resourceCulture);
            }
        }
        
        /// <summary>
        /// The word DAYS here sits before ALERT, unlike the _DAY suffix on the neighbouring keys.
        /// It is therefore a separate entry and not a variant built from them.
        /// </summary>
        public static string NOTIF_UNJUSTIFIED_RULE_DAYS_ALERT_QUOTA_EXCEEDED {
            get {
                return ResourceManager.GetString("NOTIF_UNJUSTIFIED_RULE_DAYS_ALERT_QUOTA_EXCEEDED", resourceCulture);
            }
        }
        
        /// <summary>
        /// The VERIF approval keys keep VERIF as written, distinct from the VERIFY in the WINGMAN
        /// keys below. Matching by text pattern must account for both spellings.
        /// </summary>
        public static string NOTIF_VERIF_APPROVAL_ODM_BODY {
            get {
                return ResourceManager.GetString("NOTIF_VERIF_APPROVAL_ODM_BODY", resourceCulture);
            }
        }
        
        public static string NOTIF_VERIF_APPROVAL_ODM_TITLE {
            get {
                return ResourceManager.GetString("NOTIF_VERIF_APPROVAL_ODM_TITLE", resourceCulture);
            }
        }
        
        public static string NOTIF_VERIF_APPROVAL_REPORT_BODY {
            get {
                return ResourceManager.GetString("NOTIF_VERIF_APPROVAL_REPORT_BODY", resourceCulture);
            }
        }
        
        public static string NOTIF_VERIF_APPROVAL_REPORT_TITLE {
            get {
                return ResourceManager.GetString("NOTIF_VERIF_APPROVAL_REPORT_TITLE", resourceCulture);
            }
        }
        
        /// <summary>
        /// The WINGMAN keys cover submit and verify cases for ODM and report. Each has its own
        /// getter, and none of them shares a key with the non-WINGMAN approval texts.
        /// </summary>
        public static string NOTIF_WINGMAN_SUBMIT_ODM_APPROVAL_BODY {
            get {
                return ResourceManager.GetString("NOTIF_WINGMAN_SUBMIT_ODM_APPROVAL_BODY", resourceCulture);
            }
        }
        
        public static string NOTIF_WINGMAN_SUBMIT_ODM_APPROVAL_TITLE {
            get {
                return ResourceManager.GetString("NOTIF_WINGMAN_SUBMIT_ODM_APPROVAL_TITLE", resourceCulture);
            }
        }
        
        public static string NOTIF_WINGMAN_SUBMIT_REPORT_APPROVAL_BODY {
            get {
                return ResourceManager.GetString("NOTIF_WINGMAN_SUBMIT_REPORT_APPROVAL_BODY", resourceCulture);
            }
        }
        
        public static string NOTIF_WINGMAN_SUBMIT_REPORT_APPROVAL_TITLE {
            get {
                return ResourceManager.GetString("NOTIF_WINGMAN_SUBMIT_REPORT_APPROVAL_TITLE", resourceCulture);
            }
        }
        
        /// <summary>
        /// NEW sits before ODM in these keys, after VERIFY_APPROVAL. The report keys below order
        /// NEW differently.
        /// </summary>
        public static string NOTIF_WINGMAN_VERIFY_APPROVAL_NEW_ODM_BODY {
            get {
                return ResourceManager.GetString("NOTIF_WINGMAN_VERIFY_APPROVAL_NEW_ODM_BODY", resourceCulture);
            }
        }
        
        public static string NOTIF_WINGMAN_VERIFY_APPROVAL_NEW_ODM_TITLE {
            get {
                return ResourceManager.GetString("NOTIF_WINGMAN_VERIFY_APPROVAL_NEW_ODM_TITLE", resourceCulture);
            }
        }
        
        public static string NOTIF_WINGMAN_VERIFY_APPROVAL_NEW_REPORT_BODY {
            get {
                return ResourceManager.GetString("NOTIF_WINGMAN_VERIFY_APPROVAL_NEW_REPORT_BODY", resourceCulture);
            }
        }
        
        public static string NOTIF_WINGMAN_VERIFY_APPROVAL_ODM_BODY {
            get {
                return ResourceManager.GetString("NOTIF_WINGMAN_VERIFY_APPROVAL_ODM_BODY", resourceCulture);
            }
        }
        
        public static string NOTIF_WINGMAN_VERIFY_APPROVAL_ODM_TITLE {
            get {
                return ResourceManager.GetString("NOTIF_WINGMAN_VERIFY_APPROVAL_ODM_TITLE", resourceCulture);
            }
        }
        
        public static string NOTIF_WINGMAN_VERIFY_APPROVAL_REPORT_BODY {
            get {
                return ResourceManager.GetString("NOTIF_WINGMAN_VERIFY_APPROVAL_REPORT_BODY", resourceCulture);
            }
        }
        
        /// <summary>
        /// Here the word order is REPORT_NEW_TITLE, while the matching body key is NEW_REPORT_BODY.
        /// A caller building names by pattern would miss one of them, so each must be referenced
        /// through its own property.
        /// </summary>
        public static string NOTIF_WINGMAN_VERIFY_APPROVAL_REPORT_NEW_TITLE {
            get {
                return ResourceManager.GetString("NOTIF_WINGMAN_VERIFY_APPROVAL_REPORT_NEW_TITLE", resourceCulture);
            }
        }
        
        public static string NOTIF_WINGMAN_VERIFY_APPROVAL_REPORT_TITLE {
            get {
                return ResourceManager.GetString("NOTIF_WINGMAN_VERIFY_APPROVAL_REPORT_TITLE", resourceCulture);
            }
        }
        
        /// <summary>
        /// This key begins with NOTIFICATION_ rather than NOTIF_. A search for the NOTIF_ prefix
        /// that includes the underscore skips it.
        /// </summary>
        public static string NOTIFICATION_IMPERSONATION_MESSAGE {
            get {
                return ResourceManager.GetString("NOTIFICATION_IMPERSONATION_MESSAGE", resourceCulture);
            }
        }
        
        /// <summary>
        /// The NUMBER keys hold plain text like the rest. These getters do no number formatting, so
        /// any use of the text as a format is for the caller to apply.
        /// </summary>
        public static string NUMBER {
            get {
                return ResourceManager.GetString("NUMBER", resourceCulture);
            }
        }
        
        public static string NUMBER_FORMAT {
            get {
                return ResourceManager.GetString("NUMBER_FORMAT", resourceCulture);
            }
        }
        
        /// <summary>
        /// GREATER_OR_EQUAL and LESS_OR_EQUAL are separate entries. No bound value is passed in or
        /// inserted here.
        /// </summary>
        public static string NUMBER_GREATER_OR_EQUAL {
            get {
                return ResourceManager.GetString("NUMBER_GREATER_OR_EQUAL", resourceCulture);
            }
        }
        
        public static string NUMBER_LESS_OR_EQUAL {
            get {
                return ResourceManager.GetString("NUMBER_LESS_OR_EQUAL", resourceCulture);
            }
        }
        
        public static string NUMBER_OVERFLOW {
            get {
                return ResourceManager.GetString("NUMBER_OVERFLOW", resourceCulture);
            }
        }
        
        public static string NUMBER_SHORT {
            get {
                return ResourceManager.GetString("NUMBER_SHORT", resourceCulture);
            }
        }
        
        /// <summary>
        /// The four OCR_AUTO_DETECT_CATEGORIES_ states combine ACTIVE or INACTIVE with
        /// AND_SWITCHABLE_BY_USER or FOR_ALL, giving four keys. Each state is read through its own
        /// getter.
        /// </summary>
        public static string OCR_AUTO_DETECT_CATEGORIES_ACTIVE_AND_SWITCHABLE_BY_USER {
            get {
                return ResourceManager.GetString("OCR_AUTO_DETECT_CATEGORIES_ACTIVE_AND_SWITCHABLE_BY_USER", resourceCulture);
            }
        }
        
        public static string OCR_AUTO_DETECT_CATEGORIES_ACTIVE_FOR_ALL {
            get {
                return ResourceManager.GetString("OCR_AUTO_DETECT_CATEGORIES_ACTIVE_FOR_ALL", resourceCulture);
            }
        }
        
        public static string OCR_AUTO_DETECT_CATEGORIES_INACTIVE_AND_SWITCHABLE_BY_USER {
            get {
                return ResourceManager.GetString("OCR_AUTO_DETECT_CATEGORIES_INACTIVE_AND_SWITCHABLE_BY_USER", resourceCulture);
            }
        }
        
        public static string OCR_AUTO_DETECT_CATEGORIES_INACTIVE_FOR_ALL {
            get {
                return ResourceManager.GetString("OCR_AUTO_DETECT_CATEGORIES_INACTIVE_FOR_ALL", resourceCulture);
            }
        }
        
        /// <summary>
        /// The INFO and TITLE keys close the OCR_AUTO_DETECT_CATEGORIES_ group. The OCR_CATEG_AUTO_
        /// keys below use a different prefix and are not part of it.
        /// </summary>
        public static string OCR_AUTO_DETECT_CATEGORIES_INFO {
            get {
                return ResourceManager.GetString("OCR_AUTO_DETECT_CATEGORIES_INFO", resourceCulture);
            }
        }
        
        public static string OCR_AUTO_DETECT_CATEGORIES_TITLE {
            get {
                return ResourceManager.GetString("OCR_AUTO_DETECT_CATEGORIES_TITLE", resourceCulture);
            }
        }
        
        public static string OCR_CATEG_AUTO_INFO_MESSAGE {
            get {
                return ResourceManager.GetString("OCR_CATEG_AUTO_INFO_MESSAGE", resourceCulture);
            }
        }
        
        public static string OCR_CATEG_AUTO_SWITCH_LABEL {
            get {
                return ResourceManager.GetString("OCR_CATEG_AUTO_SWITCH_LABEL", resourceCulture);
            }
        }
        
        public static string ODOMETER {
            get {
                return ResourceManager.GetString("ODOMETER", resourceCulture);
            }
        }
        
        public static string OF_MONTH {
            get {
                return ResourceManager.GetString("OF_MONTH", resourceCulture);
            }
        }
        
        public static string OF_THE_EXPENSE {
            get {
                return ResourceManager.GetString("OF_THE_EXPENSE", resourceCulture);
            }
        }
        
        /// <summary>
        /// This is one of the shortest keys in the class. It is still passed verbatim and read with
        /// the current culture like every other.
        /// </summary>
        public static string OK {
            get {
                return ResourceManager.GetString("OK", resourceCulture);
            }
        }
        
        /// <summary>
        /// OLD_VALIDITY_RANGE and OLD_VALUE share the OLD_ prefix but are separate entries.
        /// </summary>
        public static string OLD_VALIDITY_RANGE {
            get {
                return ResourceManager.GetString("OLD_VALIDITY_RANGE", resourceCulture);
            }
        }
        
        public static string OLD_VALUE {
            get {
                return ResourceManager.GetString("OLD_VALUE", resourceCulture);
            }
        }
        
        /// <summary>
        /// ON_REPORT and ON_REPORTS are singular and plural keys with their own entries. A caller
        /// choosing by count must read the right property itself.
        /// </summary>
        public static string ON_REPORT {
            get {
                return ResourceManager.GetString("ON_REPORT", resourceCulture);
            }
        }
        
        public static string ON_REPORTS {
            get {
                return ResourceManager.GetString("ON_REPORTS", resourceCulture);
            }
        }
        
        /// <summary>
        /// The ONBOARDING_ keys sort after ON_REPORTS because an underscore comes before letters.
        /// </summary>
        public static string ONBOARDING_CANDIDATE_COUNTRY {
            get {
                return ResourceManager.GetString("ONBOARDING_CANDIDATE_COUNTRY", resourceCulture);
            }
        }
        
        public static string ONBOARDING_NOT_ONBOARDABLE {
            get {
                return ResourceManager.GetString("ONBOARDING_NOT_ONBOARDABLE", resourceCulture);
            }
        }
        
        public static string ONBOARDING_NOT_READY_YET {
            get {
                return ResourceManager.GetString("ONBOARDING_NOT_READY_YET", resourceCulture);
            }
        }
        
        public static string ONCE {
            get {
                return ResourceManager.GetString("ONCE", resourceCulture);
            }
        }
        
        /// <summary>
        /// The ONE_ keys each cover a fixed case. The getters insert no count or amount into them.
        /// </summary>
        public static string ONE_INTERNAL_MESSAGE {
            get {
                return ResourceManager.GetString("ONE_INTERNAL_MESSAGE", resourceCulture);
            }
        }
        
        public static string ONE_INVOICE_LINKED_AND_REMAINING_AMOUNT {
            get {
                return ResourceManager.GetString("ONE_INVOICE_LINKED_AND_REMAINING_AMOUNT", resourceCulture);
            }
        }
        
        public static string ONE_OVERDUE_INVOICE {
            get {
                return ResourceManager.GetString("ONE_OVERDUE_INVOICE", resourceCulture);
            }
        }
        
        public static string ONE_SELECTED_INVOICE {
            get {
                return ResourceManager.GetString("ONE_SELECTED_INVOICE", resourceCulture);
            }
        }
        
        public static string ONE_SELECTED_OVERDUE_INVOICE {
            get {
                return ResourceManager.GetString("ONE_SELECTED_OVERDUE_INVOICE", resourceCulture);
            }
        }
        
        /// <summary>
        /// ONLY_ONE_LIMIT_PER_PERIOD sits after the ONE_ keys in the alphabetical order, L
        /// following E.
        /// </summary>
        public static string ONLY_ONE_LIMIT_PER_PERIOD {
            get {
                return ResourceManager.GetString("ONLY_ONE_LIMIT_PER_PERIOD", resourceCulture);
            }
        }
        
        public static string OPEN_ID_AUTHORITY_HINT {
            get {
                return ResourceManager.GetString("OPEN_ID_AUTHORITY_HINT", resourceCulture);
            }
        }
        
        /// <summary>
        /// The OPTION_ keys run through to the end of the file. The INSTALLFORFEIT and
        /// PROBATINGARCHIVING names each come with a matching _DESC key.
        /// </summary>
        public static string OPTION_ADDED {
            get {
                return ResourceManager.GetString("OPTION_ADDED", resourceCulture);
            }
        }
        
        public static string OPTION_BANKINGCONNECTOR {
            get {
                return ResourceManager.GetString("OPTION_BANKINGCONNECTOR", resourceCulture);
            }
        }
        
        /// <summary>
        /// IBIZACONNECTOR is kept exactly as written in the key, as one word after OPTION_.
        /// </summary>
        public static string OPTION_IBIZACONNECTOR {
            get {
                return ResourceManager.GetString("OPTION_IBIZACONNECTOR", resourceCulture);
            }
        }
        
        public static string OPTION_INSTALLFORFEIT {
            get {
                return ResourceManager.GetString("OPTION_INSTALLFORFEIT", resourceCulture);
            }
        }
        
        public static string OPTION_INSTALLFORFEIT_DESC {
            get {
                return ResourceManager.GetString("OPTION_INSTALLFORFEIT_DESC", resourceCulture);
            }
        }
        
        /// <summary>
        /// OPTION_PROBATINGARCHIVING and its _DESC partner below are two lookups. A caller that
        /// shows both reads each under the current resourceCulture.
        /// </summary>
        public static string OPTION_PROBATINGARCHIVING {
            get {
                return ResourceManager.GetString("OPTION_PROBATINGARCHIVING", resourceCulture);
            }
        }
        
        /// <summary>
        /// This is the last property in this part of the class. A new OPTION_ key that sorts later
        /// belongs after it.
        /// </summary>
        public static string OPTION_PROBATINGARCHIVING_DESC {
            get {
                return ResourceManager.GetString("OPTION_PROBATINGARCHIVING_DESC", resourceCulture);
            }
        }
    }
}
