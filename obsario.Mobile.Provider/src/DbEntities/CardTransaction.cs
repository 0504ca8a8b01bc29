/*
 * Maps rows of the CardTransactions table keyed by Id, with one property per column and no logic.
 */
using System;
using SQLite;

namespace obsario.Mobile.Provider.DbEntities
{
    [Table("CardTransactions")]
    public class CardTransaction
    {
	    [PrimaryKey]
	    public int Id { get; set; }

	    public string UniqueID { get; set; }

	    public string Reference { get; set; }

	    public string ExternalID { get; set; }

	    public DateTime CreationDate { get; set; }

	    public string Source { get; set; }

	    /// <summary>
	    /// Amount, OriginalAmount and ReservedAmount are non-nullable decimals that sqlite-net
	    /// keeps in a floating-point column, so each defaults to zero.
	    /// </summary>
	    public decimal Amount { get; set; }

	    /// <summary>
	    /// ReceivedDate, AuthorizationDate and ValueDate may each be NULL, while CreationDate is
	    /// required.
	    /// </summary>
	    public DateTime? ReceivedDate { get; set; }

	    public DateTime? AuthorizationDate { get; set; }

	    public DateTime? ValueDate { get; set; }

	    public string Status { get; set; }

	    public string Description { get; set; }

	    public decimal OriginalAmount { get; set; }

	    public long? OriginalDeviseID { get; set; }

	    public string Category { get; set; }

	    public string Direction { get; set; }

	    public string Type { get; set; }

	    public string MCC { get; set; }

	    public string MerchantID { get; set; }

	    public string MerchantName { get; set; }

	    public string MerchantCity { get; set; }

	    public string MerchantCountry { get; set; }

	    public string MerchantPostalCode { get; set; }

	    /// <summary>
	    /// SequenceNumber is a long, wide enough for values past the int range.
	    /// </summary>
	    public long SequenceNumber { get; set; }

	    public string JustificationStatus { get; set; }

	    public int IssuedCardId { get; set; }

	    public int BalanceAccountId { get; set; }

	    public long DeviseID { get; set; }

	    /// <summary>
	    /// ExpenseID is a nullable long; OriginalDeviseID is also nullable while DeviseID is
	    /// required.
	    /// </summary>
	    public long? ExpenseID { get; set; }

	    public decimal ReservedAmount { get; set; }

	    public string RefusalReason { get; set; }

	    public string AuthorisationType { get; set; }
    }
}
