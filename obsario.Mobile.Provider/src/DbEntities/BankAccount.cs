/*
 * Maps rows of the BankAccounts table keyed by ID.
 */
using System;
using SQLite;

namespace obsario.Mobile.Provider.DbEntities
{
    [Table("BankAccounts")]
    public class BankAccount
    {
	    [PrimaryKey]
	    public int ID { get; set; }

	    public string Name { get; set; }

	    public string AggregatorId { get; set; }

		/// <summary>
		/// CreationDate is non-nullable, so it holds DateTime.MinValue unless set before insert.
		/// </summary>
		public DateTime CreationDate { get; set; }

	    public DateTime? RefreshDate { get; set; }

	    public DateTime? Deleted { get; set; }

	    public int BankConnectionID { get; set; }

	    public int CreationUserID { get; set; }

	    /// <summary>
	    /// AffectedUserID and CreditCardID are optional links stored as NULL when absent, unlike
	    /// BankConnectionID and CreationUserID.
	    /// </summary>
	    public int? AffectedUserID { get; set; }

	    public int? CreditCardID { get; set; }

	    public string ManualFileType { get; set; }

	    public int? DayOffset { get; set; }

	    public string TemplateSettingMapping { get; set; }
    }
}
