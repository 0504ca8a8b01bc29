/*
 * Holds a company's invoice settings as a sync entity whose SQL predicate compares CompanyID with
 * the {CompanyID} placeholder. It covers expiry-date alerts, mail-import acknowledgement and
 * empty-answer messages, report types for imports, and reverse-charge accounts and rate. Two
 * recipient lists are stored as JSON strings and exposed through lazily deserialized, cached
 * properties.
 */
using Newtonsoft.Json;
using obsario.Attributes;

namespace obsario.Model
{
    [SyncEntity]
    [SyncInitialCondition("CompanyID = {CompanyID}")]
    public class CompanyInvoiceParameterModel : obsarioModel
    {
        [SyncEntityField]
        public bool? AlertAfterExpiryDate { get; set; }

        [SyncEntityField]
        public bool? AlertBeforeExpiryDate { get; set; }

        [SyncEntityField]
        public string AliasImportMailInvoice { get; set; }

        [SyncEntityField]
        [SyncEntityReference(typeof(CompanyModel))]
        public int CompanyID { get; set; }

        [SyncEntityField]
        public string DateTypeAfterExpiryDate { get; set; }

        [SyncEntityField]
        public string DateTypeBeforeExpiryDate { get; set; }

        [SyncEntityField]
        public int? DelayAfterExpiryDate { get; set; }

        [SyncEntityField]
        public int? DelayBeforeExpiryDate { get; set; }

        [SyncEntityField]
        [SyncEntityIdentifier]
        public int ID { get; set; }

        [SyncEntityField]
        public bool? ImportAknowledgementEnabled { get; set; }

        [SyncEntityField]
        public string ImportAknowledgementExcludedDomains { get; set; }

        [SyncEntityField]
        public bool? ImportAknowledgementInternalEnabled { get; set; }

        [SyncEntityField]
        public string ImportAknowledgementInternalRecipients { get; set; }

        [SyncEntityField]
        public string ImportAknowledgementMailBody { get; set; }

        [SyncEntityField]
        public bool? ImportEmptyAnswerEnabled { get; set; }

        [SyncEntityField]
        public string ImportEmptyAnswerMailBody { get; set; }

        [SyncEntityField]
        public bool? ImportEmptyTransferEnabled { get; set; }

        [SyncEntityField]
        public string ImportEmptyTransferRecipients { get; set; }

        [SyncEntityField]
        [SyncEntityReference(typeof(ExpenseReportTypeModel))]
        public int? MailImportReportTypeID { get; set; }

        [SyncEntityField]
        [SyncEntityReference(typeof(ExpenseReportTypeModel))]
        public int? PurchaseRequestImportReportTypeID { get; set; }

        [SyncEntityField]
        public string ReverseChargeCreditAccount { get; set; }

        [SyncEntityField]
        public string ReverseChargeDebitAccount { get; set; }

        [SyncEntityField]
        public bool? ReverseChargeEnabled { get; set; }

        /// <summary>
        /// A nullable decimal, so null is distinct from a zero rate.
        /// </summary>
        [SyncEntityField]
        public decimal? ReverseChargeRate { get; set; }

        [SyncEntityField]
        public int? ToleranceBeforeExpiryDate { get; set; }

        /// <summary>
        /// ImportMailEnvironment and the properties after it carry no SyncEntityField attribute,
        /// unlike the columns above.
        /// </summary>
        public string ImportMailEnvironment { get; set; }

        private InternalRecipientsModel importAknowledgementInternalRecipientsMapped;
        public InternalRecipientsModel ImportAknowledgementInternalRecipientsMapped
        {
            get
            {
                // Deserializes the JSON string on the first read and caches the result; while the
                // string is null, null is returned and nothing is cached. Once cached, later
                // changes to ImportAknowledgementInternalRecipients are not seen, and malformed
                // JSON throws from JsonConvert on read.
                if (importAknowledgementInternalRecipientsMapped == null && ImportAknowledgementInternalRecipients != null)
                {
                    importAknowledgementInternalRecipientsMapped = JsonConvert.DeserializeObject<InternalRecipientsModel>(ImportAknowledgementInternalRecipients);
                }
                return importAknowledgementInternalRecipientsMapped;
            }

            set
            {
                // Replaces only the cached object; the JSON string is not rewritten, so the two
                // can disagree.
                importAknowledgementInternalRecipientsMapped = value;
            }
        }

        private InternalRecipientsModel importEmptyTransferRecipientsMapped;
        public InternalRecipientsModel ImportEmptyTransferRecipientsMapped
        {
            get
            {
                // Uses the same lazy cache as above, fed by ImportEmptyTransferRecipients; a JSON
                // value of null deserializes to null and so is parsed again on each read.
                if (importEmptyTransferRecipientsMapped == null && ImportEmptyTransferRecipients != null)
                {
                    importEmptyTransferRecipientsMapped = JsonConvert.DeserializeObject<InternalRecipientsModel>(ImportEmptyTransferRecipients);
                }
                return importEmptyTransferRecipientsMapped;
            }

            set
            {
                // Sets the cache only and leaves ImportEmptyTransferRecipients untouched.
                importEmptyTransferRecipientsMapped = value;
            }
        }

        public bool? EnableReverseChargeOnSupplier { get; set; }

        /// <summary>
        /// Both attributes keep TaxActivated out of Newtonsoft.Json and System.Text.Json
        /// serialization alike.
        /// </summary>
        [JsonIgnore]
        [System.Text.Json.Serialization.JsonIgnore]
        public bool? TaxActivated { get; set; }
    }
}
