/*
 * Maps rows of the BudgetTransactions table keyed by ID.
 */
using System;
using SQLite;

namespace obsario.Mobile.Provider.DbEntities
{
    [Table("BudgetTransactions")]
    public class BudgetTransaction
    {
	    [PrimaryKey]
	    public int ID { get; set; }

	    /// <summary>
	    /// BudgetID is nullable, so a transaction row can exist without a budget.
	    /// </summary>
	    public int? BudgetID { get; set; }

	    public decimal Amount { get; set; }

	    public DateTime CreationDate { get; set; }

	    public DateTime? Deleted { get; set; }

	    public decimal ReimbursableBeforeBudget { get; set; }

	    public string UniqueID { get; set; }

	    /// <summary>
	    /// ExpenseID is a nullable long, wider than the int BudgetID.
	    /// </summary>
	    public long? ExpenseID { get; set; }
    }
}
