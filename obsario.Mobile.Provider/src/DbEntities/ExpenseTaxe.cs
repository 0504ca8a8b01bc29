/*
 * One tax row of an ExpenseID: Rate and Amount are required decimals, AmountTTC is nullable, and
 * the key is a long.
 */
using obsario.Model;
using SQLite;
using System.Dynamic;

namespace obsario.Mobile.Provider.DbEntities
{
	[Table("ExpenseTaxes")]
	public class ExpenseTaxe
	{
		[PrimaryKey]
		public long ID { get; set; }
		public decimal Rate { get; set; }
		public decimal Amount { get; set; }
		public long ExpenseID { get; set; }
		public decimal? AmountTTC { get; set; }
	}
}
