/*
 * Maps payment transactions for a plan subscription to the PlanSubWebTransactions table. A row
 * holds the creation date, payment method and status, then optional acknowledgement or error
 * details and card and alias data.
 */
using SQLite;

namespace obsario.Mobile.Provider.DbEntities;


[Table("PlanSubWebTransactions")]
public class PlanSubWebTransaction
{
    [PrimaryKey]
    public int ID { get; set; }

    /// <summary>
    /// A plain integer with no foreign-key constraint, so the database accepts a value that matches
    /// no subscription row.
    /// </summary>
    public int PlanSubscriptionID { get; set; }


    public string TransactionNumber { get; set; }


    public bool IsGeneratedByRobot { get; set; }


    public bool? IsTemporary { get; set; }

    public DateTime CreationDate { get; set; }
    public string PaymentMethod { get; set; }
    public string PaymentTransStatus { get; set; }


    /// <summary>
    /// These dates and strings can stay null, so a row can exist before any acknowledgement or
    /// error is recorded.
    /// </summary>
    public DateTime? AcknowledgeDate { get; set; }
    public DateTime? ErrorDate { get; set; }
    public string ErrorNumber { get; set; }
    public string ErrorMessage { get; set; }


    public string PaymentCardNumber { get; set; }
    public string PaymentCardBrand { get; set; }
    public string PaymentCardExpirationMonth { get; set; }
    public string PaymentCardExpirationYear { get; set; }
    public string PaymentIdentifierStatus { get; set; }
    public string PaymentAliasToken { get; set; }
}
