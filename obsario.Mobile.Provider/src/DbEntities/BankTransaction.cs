/*
 * Maps rows of the BankTransactions table keyed by ID, one property per column.
 */
using System;
using SQLite;

namespace obsario.Mobile.Provider.DbEntities
{
    [Table("BankTransactions")]
    public class BankTransaction
    {
	    [PrimaryKey]
	    public int ID { get; set; }

	    public string UniqueID { get; set; }

	    public string AggregatorId { get; set; }

		public DateTime CreationDate { get; set; }

	    public string SourceType { get; set; }

	    public string SourceName { get; set; }

	    /// <summary>
	    /// Amount and OriginalAmount are nullable decimals, which sqlite-net keeps in a
	    /// floating-point column.
	    /// </summary>
	    public decimal? Amount { get; set; }

	    public decimal? OriginalAmount { get; set; }

	    public DateTime? ExpenseDate { get; set; }

	    public string Comment { get; set; }

	    public string CategoryType { get; set; }

	    public string Status { get; set; }

	    /// <summary>
	    /// CompanyDeviseConvRate is likewise a nullable decimal held as floating point.
	    /// </summary>
	    public decimal? CompanyDeviseConvRate { get; set; }

	    public string ConnectorCreditCardNumber { get; set; }

	    public DateTime? Deleted { get; set; }

	    public int AccountID { get; set; }

	    /// <summary>
	    /// BankAccountID, UserID and CreditCardID are optional, so a row can exist with only
	    /// AccountID set among its links.
	    /// </summary>
	    public int? BankAccountID { get; set; }

	    public int? UserID { get; set; }

	    public int? CreditCardID { get; set; }

	    /// <summary>
	    /// DeviseID is required, while OriginalDeviseID may be NULL.
	    /// </summary>
	    public long DeviseID { get; set; }

	    public long? OriginalDeviseID { get; set; }

	    public bool? IsCommission { get; set; }

	    public string AdditionalMatchingInfo { get; set; }
    }
}
