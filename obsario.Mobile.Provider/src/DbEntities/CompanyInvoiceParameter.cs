/*
 * Maps rows of the CompanyInvoiceParameters table keyed by ID; the TableName constant repeats the
 * [Table] name, so both must change together.
 */
using SQLite;

namespace obsario.Mobile.Provider.DbEntities
{
    [Table("CompanyInvoiceParameters")]
    public class CompanyInvoiceParameter
    {
        public const string TableName = "CompanyInvoiceParameters";
	    [PrimaryKey]
	    public int ID { get; set; }

	    /// <summary>
	    /// The before-expiry group is a tolerance, a flag, a date type string and a delay, each
	    /// able to be NULL on its own.
	    /// </summary>
	    public int? ToleranceBeforeExpiryDate { get; set; }

	    public bool? AlertBeforeExpiryDate { get; set; }

	    public string DateTypeBeforeExpiryDate { get; set; }

	    public int? DelayBeforeExpiryDate { get; set; }

	    /// <summary>
	    /// The after-expiry group mirrors it with an alert flag, a date type and a delay, but no
	    /// tolerance column.
	    /// </summary>
	    public bool? AlertAfterExpiryDate { get; set; }

	    public string DateTypeAfterExpiryDate { get; set; }

	    public int? DelayAfterExpiryDate { get; set; }

	    public int CompanyID { get; set; }

	    public int? MailImportReportTypeID { get; set; }

	    public string AliasImportMailInvoice { get; set; }

	    public bool? ImportAknowledgementEnabled { get; set; }

	    public bool? ImportAknowledgementInternalEnabled { get; set; }

	    public string ImportAknowledgementMailBody { get; set; }

	    /// <summary>
	    /// ImportAknowledgementExcludedDomains and ImportAknowledgementInternalRecipients are
	    /// single strings, so lists of domains or recipients are held as text.
	    /// </summary>
	    public string ImportAknowledgementExcludedDomains { get; set; }

	    public string ImportAknowledgementInternalRecipients { get; set; }

	    public bool? ImportEmptyAnswerEnabled { get; set; }

	    public string ImportEmptyAnswerMailBody { get; set; }

	    public bool? ImportEmptyTransferEnabled { get; set; }

	    public string ImportEmptyTransferRecipients { get; set; }

	    public bool? ReverseChargeEnabled { get; set; }

	    public string ReverseChargeDebitAccount { get; set; }

	    public string ReverseChargeCreditAccount { get; set; }

	    /// <summary>
	    /// ReverseChargeRate is a nullable decimal, stored by sqlite-net as a floating-point value.
	    /// </summary>
	    public decimal? ReverseChargeRate { get; set; }

	    public int? PurchaseRequestImportReportTypeID { get; set; }
    }
}
